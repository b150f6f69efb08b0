/*
 * Settings data model that must implement both IDeepCopyable and ICloneable; of its four
 * properties, only CreoDir is settable.
 */
using ModelProcessorControls.DataClasses;
using System;

namespace ModelProcessor.Settings;

public interface ISettingsDM : IDeepCopyable<ISettingsDM>, ICloneable
{
	public string FileName { get; }
	public string SettingsPageTitleKey { get; }
	public string SettingsPageDescriptionKey { get; }
	public string CreoDir { get; set; }
}
