using System.Windows;

// The default styles of the controls are in Themes/generic.xaml of this assembly; there are no
// per-theme dictionaries.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
