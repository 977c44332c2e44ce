// Stand-in for MahApps.Metro's MetroWindow (a styled WPF window): a plain window. It lives in its own assembly
// because the XAML compiler maps the library's XAML namespace only to types of a referenced assembly.
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
    }
}
