using System.Collections.ObjectModel;
using ModelProcessor.License;
using ModelProcessor.ViewModels;

namespace ModelProcessor.Settings;

/// <summary>
/// The settings pages of the program (each saved in its own config file) and the license in use.
/// </summary>
public sealed class MPSettings : IMPSettings
{
  public MPSettings()
  {
    WindowSettings = new WindowSettingsVM(new WindowSettingsDM());
    UISettings = new UiSettingsVM(new UiSettingsDM());
    ModelProcessorSettings = new ModelProcessorSettingsVM(new ModelProcessorSettingsDM());
    AllPages = [WindowSettings, UISettings, ModelProcessorSettings];
  }

  public IGTLicenseManager? License { get; set; }

  public WindowSettingsVM WindowSettings { get; }

  public UiSettingsVM UISettings { get; }

  public ModelProcessorSettingsVM ModelProcessorSettings { get; }

  public ObservableCollection<ISettingsVM> AllPages { get; }

  /// <summary>
  /// Switches the program to the language and theme of the UI settings.
  /// </summary>
  public void UpdateLanguageAndTheme()
  {
    MainViewModel.ChangeLang(UISettings.UILanguage == Language.German ? "de" : "en");
    MainViewModel.ChangeTheme(UISettings.UITheme == Theme.Dark ? "DarkTheme" : "LightTheme");
  }
}
