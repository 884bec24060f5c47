using System.Windows;

// Generic.xaml in Themes/ holds the default styles of the controls.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
