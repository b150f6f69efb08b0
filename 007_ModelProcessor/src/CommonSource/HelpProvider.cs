/*
 * Builds the address of a help page from a base path or URL, a topic key, the current UI language
 * and the assembly's version and channel, then opens it. OpenHelp reads the version and the
 * VersionChannelAttribute from its own assembly and passes them to ResolveHelpAddress. It stops
 * quietly when a resolved local file is missing, and otherwise hands the address to
 * CreateHelpStartInfo. Web addresses go to the shell, while local files go to the executable that
 * Windows associates with the https protocol, which AssocQueryString looks up. Every exception
 * inside OpenHelp is logged to the "Help" logger instead of propagating.
 */
using NLog;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;

namespace ModelProcessor.CommonSource
{
    internal static class HelpProvider
    {
        #region External Methods

        /// <summary>
        /// Win32 association query that returns an HRESULT; it is called once with a null buffer to
        /// learn the needed length, then again with a buffer of that size.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode, SetLastError = false)]
        private static extern int AssocQueryString(
            AssocFlags flags,
            AssocString str,
            string association,
            string? extra,
            [Out] StringBuilder? output,
            ref uint length);

        #endregion External Methods

        #region Nested Types, Enums

        private enum AssocFlags : uint
        {
            /// <summary>
            /// Treats the association string as a protocol name such as "https" rather than a file
            /// extension.
            /// </summary>
            IsProtocol = 0x00001000,
        }

        private enum AssocString : uint
        {
            /// <summary>
            /// Requests the path of the executable registered for the association.
            /// </summary>
            Executable = 2,
        }

        #endregion Nested Types, Enums

        #region Methods

        internal static void OpenHelp(string basePath, string helpKey)
        {
            try
            {
                // A null key opens nothing and logs nothing.
                if (helpKey is null)
                {
                    return;
                }

                var assembly = typeof(HelpProvider).Assembly;
                var versionNumber = assembly.GetName().Version!;
                // If the assembly carries no VersionChannelAttribute, this throws and the catch
                // below logs it.
                var channel = assembly.GetCustomAttribute<VersionChannelAttribute>()!.Channel;
                // The key is lowercased before it becomes the page fragment, so keys that differ
                // only in case open the same topic.
                var helpAddress = ResolveHelpAddress(
                    basePath,
                    helpKey.ToLowerInvariant(),
                    ModelProcessorControls.Translator.GTLangUtil.CurrentLang,
                    channel,
                    versionNumber.Major,
                    versionNumber.Minor);

                // A local address whose file is absent ends here without a log entry; web
                // addresses are not checked.
                if (helpAddress.IsFile && !File.Exists(helpAddress.LocalPath))
                    return;

                // The browser lookup is passed as a delegate, so the registry query runs only for
                // local files.
                var startInfo = CreateHelpStartInfo(helpAddress, GetDefaultBrowserExecutable);
                LogManager.GetLogger("Help").Trace("Opening help: {url}", helpAddress.AbsoluteUri);
                Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger("Help")
                    .Error(ex, "Could not open Help - Please check if the given Help Base URL is correct: {url}", basePath);
            }
        }

        internal static Uri ResolveHelpAddress(
            string basePath,
            string helpKey,
            string language,
            VersionChannel channel,
            int majorVersion,
            int minorVersion)
        {
            // A null, empty or whitespace base throws ArgumentException, which OpenHelp catches
            // and logs.
            ArgumentException.ThrowIfNullOrWhiteSpace(basePath);

            basePath = basePath.Trim();

            Uri baseUri;
            // Rooted paths and URLs parse as absolute; any scheme other than http, https or file
            // is rejected.
            if (Uri.TryCreate(basePath, UriKind.Absolute, out var absoluteUri))
            {
                if (absoluteUri.Scheme != Uri.UriSchemeHttp &&
                    absoluteUri.Scheme != Uri.UriSchemeHttps &&
                    !absoluteUri.IsFile)
                {
                    throw new ArgumentException("Unsupported help URL scheme.", nameof(basePath));
                }

                baseUri = absoluteUri;
            }
            else
            {
                // Relative paths are resolved against the process's current directory and become
                // file URIs.
                baseUri = new Uri(Path.GetFullPath(basePath));
            }

            // Any query or fragment on the base is dropped, so only the topic fragment set below
            // appears.
            var builder = new UriBuilder(baseUri)
            {
                Query = "",
                Fragment = "",
            };

            // Trailing slashes are cut so the last segment is the final name. For a bare host the
            // path becomes empty, LastIndexOf yields -1, the slice starts at 0 and lastSegment is
            // empty, which falls through to the last branch.
            var path = builder.Path.TrimEnd('/');
            // Unescaped so that percent-encoded names still match the comparisons below.
            var lastSegment = Uri.UnescapeDataString(path[(path.LastIndexOf('/') + 1)..]);
            var majorMinorVersion = majorVersion.ToString(CultureInfo.InvariantCulture) + "." + minorVersion.ToString(CultureInfo.InvariantCulture);
            string baseAndLanguageSegment;

            // The branches are tried in order and the first match wins; a local folder that
            // already holds DE or EN language folders needs no extra segment.
            if (baseUri.IsFile && (Directory.Exists(Path.Combine(baseUri.LocalPath, "DE")) ||
                Directory.Exists(Path.Combine(baseUri.LocalPath, "EN"))))
            {
                baseAndLanguageSegment = "";
            }
            else if (lastSegment.Equals("html", StringComparison.OrdinalIgnoreCase))
            {
                baseAndLanguageSegment = "";
            }
            else if (baseUri.IsFile && (Directory.Exists(Path.Combine(baseUri.LocalPath, "html", "DE")) ||
                Directory.Exists(Path.Combine(baseUri.LocalPath, "html", "EN"))))
            {
                // A local folder with html/DE or html/EN inside needs only the html segment.
                baseAndLanguageSegment = "/html";
            }
            else if (int.TryParse(lastSegment, NumberStyles.None, CultureInfo.InvariantCulture, out _) ||
                Version.TryParse(lastSegment, out _))
            {
                // If the URL ends with a version number, we assume /html is needed.
                baseAndLanguageSegment = "/html";
            }
            else if (lastSegment.Equals("mp", StringComparison.OrdinalIgnoreCase))
            {
                // A base ending in "mp" lacks the version, so version 3.2 adds "/3.2/html".
                baseAndLanguageSegment = "/" + majorMinorVersion + "/html";
            }
            else if (Enum.TryParse<VersionChannel>(lastSegment, ignoreCase: true, out var parsedChannel) && Enum.IsDefined(parsedChannel))
            {
                baseAndLanguageSegment = "/mp/" + majorMinorVersion + "/html";
            }
            else
            {
                // Otherwise the full layout is appended; Release gets no channel folder, while
                // other channels are prefixed with their channel name.
                baseAndLanguageSegment = channel == VersionChannel.Release
                    ? "/mp/" + majorMinorVersion + "/html"
                    : $"/{VersionChannelHelper.ToChannelName(channel)}/mp/{majorMinorVersion}/html";
            }

            // Only a language whose part before the first '-' is "de" (for example "de-AT")
            // selects DE; null, empty or any other language selects EN.
            string languageSegment =
                language?.Split('-')[0].Equals("de", StringComparison.OrdinalIgnoreCase) == true ? "DE" : "EN";
            builder.Path = $"{path}{baseAndLanguageSegment}/{languageSegment}/index.html";
            // The page is index.html in every case; the escaped key plus ".html" in the fragment
            // selects the topic.
            builder.Fragment = Uri.EscapeDataString(helpKey) + ".html";
            return builder.Uri;
        }

        /// <summary>
        /// Web addresses open through the shell; local files are passed as one argument to the
        /// executable from getBrowserExecutable, with shell execution off.
        /// </summary>
        internal static ProcessStartInfo CreateHelpStartInfo(Uri helpAddress, Func<string> getBrowserExecutable)
        {
            if (!helpAddress.IsFile)
            {
                return new ProcessStartInfo
                {
                    FileName = helpAddress.AbsoluteUri,
                    UseShellExecute = true,
                };
            }

            return new ProcessStartInfo
            {
                FileName = getBrowserExecutable(),
                UseShellExecute = false,
                ArgumentList = { helpAddress.AbsoluteUri },
            };
        }

        private static string GetDefaultBrowserExecutable()
        {
            var outputLength = 0u;
            // ThrowExceptionForHR throws only for failure HRESULTs, so the length query without a
            // buffer passes and leaves the required size, terminator included, in outputLength.
            Marshal.ThrowExceptionForHR(AssocQueryString(
                AssocFlags.IsProtocol,
                AssocString.Executable,
                "https",
                "open",
                output: null,
                ref outputLength));

            // checked makes a length above int.MaxValue throw OverflowException instead of
            // wrapping.
            var output = new StringBuilder(checked((int)outputLength));
            Marshal.ThrowExceptionForHR(AssocQueryString(
                AssocFlags.IsProtocol,
                AssocString.Executable,
                "https",
                "open",
                output,
                ref outputLength));
            var executable = output.ToString();
            // An empty result throws, and OpenHelp logs it.
            if (string.IsNullOrWhiteSpace(executable))
            {
                throw new InvalidOperationException("No default browser executable was found.");
            }

            return executable;
        }

        #endregion Methods
    }
}
