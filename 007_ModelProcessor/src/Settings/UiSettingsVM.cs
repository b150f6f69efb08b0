/*
 * Settings page view model that wraps a UiSettingsDM. Each setter passes a storing lambda, the old
 * value, the new value and the property name to SetDmPropertyWithoutUndoEntry.
 */
using System;

namespace ModelProcessor.Settings;

/// <summary>
/// Settings page of the user interface language and theme. The values take effect through
/// IMPSettings.UpdateLanguageAndTheme.
/// </summary>
public sealed class UiSettingsVM : AbsSettingsVM
{
  private readonly UiSettingsDM _dm;

  internal UiSettingsVM(UiSettingsDM dm)
  {
    // A null data model fails at construction, so the getters never meet a null.
    _dm = dm ?? throw new ArgumentNullException(nameof(dm), "Argument cannot be null.");
  }

  public Language UILanguage
  {
    get => _dm.UILanguage;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.UILanguage = val, UILanguage, value, nameof(UILanguage));
  }

  public Theme UITheme
  {
    get => _dm.UITheme;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.UITheme = val, UITheme, value, nameof(UITheme));
  }

  public override string SettingsPageTitleKey => _dm.SettingsPageTitleKey;

  public override string SettingsPageDescriptionKey => _dm.SettingsPageDescriptionKey;

  /// <summary>
  /// Returned as ISettingsDM rather than as the concrete type.
  /// </summary>
  public override ISettingsDM DataModel => _dm;
}
