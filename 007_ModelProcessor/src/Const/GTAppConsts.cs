/*
 * Compile-time string constants shared by the app: identifiers, display name and abbreviation, the
 * theme config key with its light and dark values, and the globalization directory name. Because
 * they are const, their values are copied into every referencing assembly at compile time, so a
 * change takes effect only after those assemblies are rebuilt.
 */
namespace ModelProcessor.Const
{
    public static class GTAppConsts
    {
        #region App Specific Constants

        public const string GT = "GENIUS_TOOLS";
        public const string GALRORA = "GALRORA";
        public const string APP_NAME            = "Model Processor";
        public const string APP_ABBREVIATION    = "MP";
        public const string APP_TITLE           = "Model Processor";
        public const string THEME_CONFIG_KEY    = "theme";
        public const string LIGHT_THEME         = "LightTheme";
        public const string DARK_THEME          = "DarkTheme";
        public const string GLOBALIZE_DIR       = "i18N";
        #endregion
    }
}
