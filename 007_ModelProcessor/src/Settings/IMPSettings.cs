/*
 * Groups the license manager and three settings view models, and exposes all settings pages as an
 * ObservableCollection that raises change events.
 */
using System.Collections.ObjectModel;

namespace ModelProcessor.Settings;
public interface IMPSettings
{
	ModelProcessor.License.IGTLicenseManager License { get; set; }
	WindowSettingsVM WindowSettings { get; }
	UiSettingsVM UISettings { get; }
	ModelProcessorSettingsVM ModelProcessorSettings { get; }
	ObservableCollection<ISettingsVM> AllPages { get; }
	void UpdateLanguageAndTheme();
}
