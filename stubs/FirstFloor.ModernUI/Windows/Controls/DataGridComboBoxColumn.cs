// Stand-in for the outside library FirstFloor.ModernUI, written from the callers in this program.
// The channel grid's Email Notifications column; used exactly as WPF's combo box column.
namespace FirstFloor.ModernUI.Windows.Controls
{
    public class DataGridComboBoxColumn : System.Windows.Controls.DataGridComboBoxColumn
    {
    }
}
