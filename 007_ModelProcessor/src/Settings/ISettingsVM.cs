/*
 * Settings page view model that exposes its title key, its description key and the ISettingsDM it
 * wraps, all read-only.
 */
using ModelProcessor.License;
using ModelProcessorControls.DataClasses;
using NLog;

namespace ModelProcessor.Settings;

public interface ISettingsVM
{
	public string SettingsPageTitleKey { get; }
	public string SettingsPageDescriptionKey { get; }
	public ISettingsDM DataModel { get; }
}
