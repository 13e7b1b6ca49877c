// Stand-in for the outside library Xceed.Wpf.Toolkit, written from the callers in this program.
// The "?" help buttons of APIConguration.xaml and Watlow/WatlowConfiguration.xaml; they set
// only Button members (Content, Click, size, margin), so IconButton is a Button.
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    public class IconButton : Button
    {
    }
}
