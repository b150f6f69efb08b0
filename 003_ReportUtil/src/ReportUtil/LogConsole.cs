/*
 * Logs timestamped lines to the console and appends them to a file in the user's profile folder.
 * Log and LogS write to both, while LogToFileOnly and LogToFileOnlyS write to the file only.
 * SetLogFileName must be called first, since every file write uses the stored path. Console lines
 * carry a short time stamp and file lines carry the full date and time. Out and Error expose one
 * shared writer that collects characters and sends each finished line to Log.
 */
using System.Text;

namespace ReportUtil;

internal sealed class LogConsole
{
    #region Fields

    private sealed class LogStreamWriter : TextWriter
    {
        private StringBuilder _sb = new();

        /// <summary>
        /// Characters are buffered until '\n'; the line is then logged synchronously with its
        /// newline still attached, and Log adds its own line end after it.
        /// </summary>
        public override void Write(char value)
        {
            _ = _sb.Append(value);

            if (value == '\n')
            {
                Log(_sb.ToString()).GetAwaiter().GetResult();

                _ = _sb.Clear();
            }
        }

        public override Encoding Encoding => Encoding.Default;
    }

    private static string? LogFile;
    private static readonly TextWriter Writer = new LogStreamWriter();

    #endregion

    #region Properties

    public static TextWriter Out => Writer;
    public static TextWriter Error => Writer;

    #endregion

    #region Methods

    public static async Task Log(string fmt, params object[] args)
    {
        // Empty or whitespace-only text is dropped without writing anything.
        if (string.IsNullOrWhiteSpace(fmt))
        {
            return;
        }

        // Formatting happens only when args are given, so "{0}" with no args is written literally.
        string text = $"{DateTime.Now:T} - {(args.Length == 0 ? fmt : string.Format(fmt, args))}{Environment.NewLine}";

        Task consoleTask = Console.Out.WriteAsync(text);
        // Both writes start before either is awaited, so they run at the same time; the file write
        // formats fmt and args again with its own time stamp.
        Task fileTask = LogToFileOnly(fmt, args);

#pragma warning disable S6966 // Awaitable method should be used
        await Task.WhenAll([
            consoleTask,
                fileTask
        ]);
#pragma warning restore S6966 // Awaitable method should be used
    }

    public static void LogS(string fmt, params object[] args)
    {
        if (string.IsNullOrWhiteSpace(fmt))
        {
            return;
        }

        string text = $"{DateTime.Now:T} - {(args.Length == 0 ? fmt : string.Format(fmt, args))}{Environment.NewLine}";

            Console.Out.Write(text);
            LogToFileOnlyS(fmt, args);
    }

    public static async Task LogToFileOnly(string fmt, params object[] args)
    {
        if (string.IsNullOrWhiteSpace(fmt))
        {
            return;
        }

        string text = $"{DateTime.Now:F} - {(args.Length == 0 ? fmt : string.Format(fmt, args))}{Environment.NewLine}";

        // Writes to the path set by SetLogFileName, creating the file if needed and appending
        // otherwise.
        await File.AppendAllTextAsync(LogFile!, text).ConfigureAwait(false);
    }

    public static void LogToFileOnlyS(string fmt, params object[] args)
    {
        if (string.IsNullOrWhiteSpace(fmt))
        {
            return;
        }

        string text = $"{DateTime.Now:F} - {(args.Length == 0 ? fmt : string.Format(fmt, args))}{Environment.NewLine}";

        File.AppendAllText(LogFile!, text);
    }

    public static void SetLogFileName(string logFile)
    {
        // The name is placed in the user's profile folder; for example "MPLauncher.log" becomes
        // that folder joined with MPLauncher.log.
        LogFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), logFile);
    }

    public static string GetLogFileName()
    {
        // "<null>" is only for display, when SetLogFileName has not been called.
        return LogFile ?? "<null>";
    }

    #endregion
}
