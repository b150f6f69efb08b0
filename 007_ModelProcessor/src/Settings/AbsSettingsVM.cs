using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Settings;

/// <summary>
/// Base of the settings pages: each page reads and writes one settings data model, which is loaded
/// from and saved to its own config file.
/// </summary>
public abstract class AbsSettingsVM : ModelBase, ISettingsVM
{
  public abstract string SettingsPageTitleKey { get; }

  public abstract string SettingsPageDescriptionKey { get; }

  public abstract ISettingsDM DataModel { get; }
}
