// Small stand-in written for this project for the Xceed.Wpf.Toolkit library: maps its XAML namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]
