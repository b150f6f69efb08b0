using ModelProcessor.CommonSource;

// The update channel this build belongs to; the main view model and the updater read it.
[assembly: VersionChannelAttribute(VersionChannel.Beta)]

// The default styles of the program's lookless controls are in Themes/Generic.xaml.
[assembly: System.Windows.ThemeInfo(System.Windows.ResourceDictionaryLocation.None, System.Windows.ResourceDictionaryLocation.SourceAssembly)]
