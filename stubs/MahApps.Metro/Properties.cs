// Stand-in for MahApps.Metro (the library is not served by NuGet here): its control styles are in
// Themes/Generic.xaml.
using System.Windows;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
