using System;
using System.Globalization;
using System.IO;
using System.Threading;
using ModelProcessorControls;
using System.Windows;

namespace ModelProcessorControls.Translator
{
    public static class GTLangUtil
    {
        private const string LANG_CONFIG_KEY = "lang";
        private const string GLOBALIZE_DIR = "i18N";
        public static string CurrentLang { get; private set; }


        /// <summary>
        /// Returns the culture name of the current culture (ex: en-US)
        /// </summary>
        /// <returns>current culture name</returns>
        public static string GetCurrentCultureName()
        {
            return CultureInfo.CurrentUICulture.Name;
        }

        /// <summary>
        /// Sets the UI language
        /// </summary>
        public static void SetDefaultLanguage()
        {
            string ulang = GetCurrentCultureName();
            // For a culture name like "de-DE", only the part before the dash is used, giving
            // "lang.de.xaml".
            string langFile = GetLocXamlFilePath(LANG_CONFIG_KEY, ulang);
            SetLanguageResourceDictionary(langFile);
        }

        /// <summary>
        /// Changes the language of the current culture (ex: en-US)
        /// </summary>
        /// <param name="inFiveCharLang">String of five characters representing the current culture (ex: en-US)</param>
        public static void SwitchLanguage(string inFiveCharLang)
        {
            try
            {
                // An unknown culture name is logged, but the file lookup and CurrentLang update
                // still run with that name.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(inFiveCharLang);
            }
            catch (CultureNotFoundException)
            {
                Console.Error.WriteLine("Culture not found: " + inFiveCharLang);
            }
            string langFile = GetLocXamlFilePath(LANG_CONFIG_KEY, inFiveCharLang);
            SetLanguageResourceDictionary(langFile);
            CurrentLang = inFiveCharLang;
            Console.Error.WriteLine("Set language to: " + inFiveCharLang);
        }

        public static string GetTranslation(string key, params object[] values)
        {
            // A missing key returns a marker text instead of throwing, so an untranslated key
            // shows up in the interface.
            if (Application.Current?.TryFindResource(key) == null)
            {
                return "No translation found for " + key;
            }
            else
            {
                // Only the formatted branch turns a literal backslash-n into a newline; a plain
                // lookup returns the resource text unchanged.
                return values?.Length > 0 ? string.Format(Application.Current.TryFindResource(key).ToString(),values).Replace("\\n", "\n", StringComparison.Ordinal) : Application.Current.TryFindResource(key).ToString();
            }

        }

        /// <summary>
        /// Returns the full file path of a file (currently only supports 'lang' file.) This internal function is called by
        /// SwitchLanguage() to find the desired language.
        /// The files are in the application folder i18N.
        /// </summary>
        /// <param name="element">The name of the element requiring a resource dictionary</param>
        /// <param name="inFiveCharLang">String of five characters representing the language</param>
        /// <returns>Full XAML file path containing locale-specific string</returns>
        private static string GetLocXamlFilePath(string element, string inFiveCharLang)
        {
            string xamlFileName = element + "." + inFiveCharLang + ".xaml";
            // A dash at index 0 is not treated as a separator, so such a name keeps its full text
            // in the file name.
            if (inFiveCharLang.IndexOf('-', StringComparison.Ordinal) > 0)
            {
                xamlFileName =
                    element + "." + inFiveCharLang.Substring(0, inFiveCharLang.IndexOf('-', StringComparison.Ordinal)) + ".xaml";
            }
            return Path.Combine(
                            Path.Combine(AppContext.BaseDirectory, GLOBALIZE_DIR),
                            xamlFileName);
        }

        private static void SetLanguageResourceDictionary(string inFile)
        {
            if (File.Exists(inFile))
            {
                var rsDict = new ResourceDictionary { Source = new Uri(inFile) };
                int currentDictIndex = -1;

                // Finds the loaded language dictionary by its "ResourceDictionaryName" marker: a
                // name starting with "Loc-" and not ending in "default". The default dictionary is
                // thus never replaced and stays as a fallback for missing keys.
                for (int i = 0; i < Application.Current?.Resources.MergedDictionaries.Count; i++)
                {
                    ResourceDictionary resourceDictionary = Application.Current?.Resources.MergedDictionaries[i] ?? new ResourceDictionary();

                    if (resourceDictionary.Contains("ResourceDictionaryName"))
                    {
                        if (resourceDictionary["ResourceDictionaryName"].ToString().StartsWith("Loc-", StringComparison.Ordinal) &&
                            !resourceDictionary["ResourceDictionaryName"].ToString().EndsWith("default", StringComparison.Ordinal))
                        {
                            currentDictIndex = i;
                            break;
                        }
                    }
                }


                // Replacing in place keeps the dictionary's position in the merge order; if none
                // is found, the new one is appended last, where it takes precedence over earlier
                // dictionaries.
                if (Application.Current is not null && currentDictIndex != -1)
                {
                    Application.Current.Resources.MergedDictionaries[currentDictIndex] = rsDict;
                }
                else
                {
                    Application.Current?.Resources.MergedDictionaries.Add(rsDict);
                }
            }
            else
            {
                // A missing language file shows a message box and leaves the current resources
                // untouched.
                MessageBox.Show("'" + inFile + "' not found.");
            }
        }
    }
}
