// Stand-in for the outside library Xceed.Wpf.Toolkit, written from the callers in this program.
// Maps the XAML namespace the program's markup uses (xmlns:xctk) to the stand-in's types.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]
[assembly: XmlnsPrefix("http://schemas.xceed.com/wpf/xaml/toolkit", "xctk")]
