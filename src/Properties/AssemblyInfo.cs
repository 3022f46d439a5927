using System.Windows;

// The default styles of NavFrame, Pane, HeaderedList and LinkBox are in Themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
