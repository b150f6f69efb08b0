namespace GTViewModelPalette;

/// <summary>
/// Translation keys of this library; each value is its own key, which the translator looks up.
/// </summary>
public static class Resources
{
    public const string GlobalSettings_UiSettingsPage_Title = nameof(GlobalSettings_UiSettingsPage_Title);

    public const string GlobalSettings_UiSettingsPage_Description = nameof(GlobalSettings_UiSettingsPage_Description);
}
