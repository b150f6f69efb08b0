/*
 * Creates the theme switcher from the light and dark theme XML and sets the default language, once
 * per process; later calls do nothing and return true.
 */
using ModelProcessor.Messages.Default;
using ModelProcessor.Themes;

using ModelProcessorControls.Translator;

namespace ModelProcessor;

public class GTGlobals
{
	private static bool _isInit;
	public static GTThemeSwitcher? ThemeManager { get; set; }
	public static string LogfileName { get; } = "MP.log";

	protected GTGlobals() {}

	public static bool Init(string lightThemeXml, string darkThemeXml)
	{
		if (_isInit)
			return true;

		try
		{
			ThemeManager = new GTThemeSwitcher(lightThemeXml, darkThemeXml);
			GTLangUtil.SetDefaultLanguage();
		}
		catch {}

		// This is set even when setup threw, so a failed setup is never retried and Init still
		// reports success.
		_isInit = true;
		return true;
	}
}
