// Stand-in for the outside library FirstFloor.ModernUI, written from the callers in this program.
// The program's main and tool windows derive from ModernWindow (code and XAML root
// mui:ModernWindow) and use it only as a Window.
using System.Windows;

namespace FirstFloor.ModernUI.Windows.Controls
{
    public class ModernWindow : Window
    {
    }
}
