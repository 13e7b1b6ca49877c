// Stand-in for the outside library FirstFloor.ModernUI, written from the callers in this program.
// The channel grid's Append Data column; used exactly as WPF's check box column.
namespace FirstFloor.ModernUI.Windows.Controls
{
    public class DataGridCheckBoxColumn : System.Windows.Controls.DataGridCheckBoxColumn
    {
    }
}
