/*
 * Registers up to two MahApps library themes from resource URIs and switches the whole application
 * between them. The constructor adds each non-blank theme to the shared ThemeManager and keeps the
 * Theme it returns. LightTheme and DarkTheme pass that stored theme to SwitchTheme, which routes
 * the change through GTDispatcherHelper so it is applied on the UI thread. They report failure by
 * logging the exception and returning false.
 */
using ControlzEx.Theming;
using GTDispatcher;
using MahApps.Metro.Theming;
using NLog;
using System;
using System.Windows;

namespace ModelProcessor.Themes
{
    public class GTThemeSwitcher
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly Theme? _darkTheme;
        private readonly Theme? _lightTheme;

        public GTThemeSwitcher(string lightThemeXml, string darkThemeXml)
        {
            // A blank string skips registration and leaves the field null; a non-blank string that
            // is not a valid absolute URI makes the Uri constructor throw out of this constructor.
            if (!string.IsNullOrWhiteSpace(darkThemeXml))
            {
                _darkTheme = ThemeManager.Current.AddLibraryTheme(new LibraryTheme(new Uri(darkThemeXml), MahAppsLibraryThemeProvider.DefaultInstance));
            }

            if (!string.IsNullOrWhiteSpace(lightThemeXml))
            {
                _lightTheme = ThemeManager.Current.AddLibraryTheme(new LibraryTheme(new Uri(lightThemeXml), MahAppsLibraryThemeProvider.DefaultInstance));
            }
        }

        public bool DarkTheme()
        {
            try
            {
                SwitchTheme(_darkTheme);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }

            return true;
        }

        public string GetCurrentTheme()
        {
            return "LightTheme";
        }

        public bool LightTheme()
        {
            try
            {
                SwitchTheme(_lightTheme);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }

            return true;
        }

        internal void SetDefaultTheme()
        {
            if (GetCurrentTheme() == "LightTheme")
            {
                LightTheme();
            }
            else
            {
                DarkTheme();
            }
        }

        private void SwitchTheme(Theme? theme)
        {
            GTDispatcherHelper.CheckBeginInvokeOnUI(new Action(() => ThemeManager.Current.ChangeTheme(Application.Current, theme)));
        }
    }
}
