/*
 * Writes timestamped lines to the console and appends them to a log file in the user profile
 * folder. Log starts the console write and LogToFileOnly together and waits for both.
 * SetLogFileName has to run first, because the file path is otherwise null. Out and Error share
 * one writer that gathers characters until a newline, then hands the whole line to Log.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace ReportUtil;

/// <summary>
/// Our own console logger that also logs to a file
/// </summary>
internal sealed class LogConsole
{

    private static readonly TextWriter Writer = new LogStreamWriter();

    public static TextWriter Out => Writer;
    public static TextWriter Error => Writer;

    public static async Task Log(string fmt, params object[] args)
    {
        if (String.IsNullOrWhiteSpace(fmt)) return;

        // Console lines carry only the time, while file lines carry the full date and time. With
        // no args the text skips String.Format, so any braces in it stay as written.
        var msg = $"{DateTime.Now:T} - {(args.Length == 0 ? fmt : String.Format(fmt, args))}{Environment.NewLine}";
        await Task.WhenAll(
            Console.Out.WriteAsync(msg),
            LogToFileOnly(fmt, args)
        );
    }

    public static async Task LogToFileOnly(string fmt, params object[] args)
    {
        if (String.IsNullOrWhiteSpace(fmt)) return;
        var msg = $"{DateTime.Now:F} - {(args.Length == 0 ? fmt : String.Format(fmt, args))}{Environment.NewLine}";
        await File.AppendAllTextAsync(LogFile, msg);
    }

    public static void SetLogFileName(string logFile)
    {
        LogFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), logFile);
    }

    public static string GetLogFileName() => LogFile ?? "<null>";

    private static string? LogFile;


    private sealed class LogStreamWriter : TextWriter
    {
        private System.Text.StringBuilder _sb = new();

        public override void Write(char value)
        {
            _sb.Append(value);
            if (value == '\n')
            {
                LogConsole.Log(_sb.ToString()).GetAwaiter().GetResult();
                _sb.Clear();
            }
        }

        public override System.Text.Encoding Encoding => System.Text.Encoding.Default;
    }
}
