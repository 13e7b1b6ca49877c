// Stand-in for the outside library FirstFloor.ModernUI, written from the callers in this program.
// The channel grid builds its text columns from this type; the cells take the theme's
// DataGridTextStyle and DataGridEditingTextStyle (Assets/ModernUI.xaml) when the application
// has merged it.
using System.Windows;

namespace FirstFloor.ModernUI.Windows.Controls
{
    public class DataGridTextColumn : System.Windows.Controls.DataGridTextColumn
    {
        public DataGridTextColumn()
        {
            if (Application.Current != null)
            {
                if (Application.Current.TryFindResource("DataGridTextStyle") is Style elementStyle)
                {
                    ElementStyle = elementStyle;
                }
                if (Application.Current.TryFindResource("DataGridEditingTextStyle") is Style editingStyle)
                {
                    EditingElementStyle = editingStyle;
                }
            }
        }
    }
}
