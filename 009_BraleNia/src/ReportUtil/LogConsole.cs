/*
 * Mirrors log messages to the console and to a file in the user's profile folder. A TextWriter,
 * exposed as both Out and Error, buffers characters and hands each complete non-blank line to Log.
 * Log prefixes a time stamp and writes to the console and the file together. SetLogFileName has to
 * run before any logging, since the file path starts unset.
 */
using System.Text;

namespace ReportUtil
{
	internal sealed class LogConsole
	{
		class LogStreamWriter : System.IO.TextWriter 
        {
			/// <summary>
			/// Only '\n' ends a line, so a "\r\n" ending leaves the '\r' in the text. Text after
			/// the last newline stays in the buffer.
			/// </summary>
			public override void Write(char value)
			{
				_sb.Append(value);
				if (value == '\n')
				{
					string line = _sb.ToString();
					if (!string.IsNullOrWhiteSpace(line))
						Log("{0}", line).GetAwaiter().GetResult();
					_sb.Clear();
				}
			}
			
			public override Encoding Encoding 
			{
				get { return Encoding.Default; }
			}

			private StringBuilder _sb = new StringBuilder();
		}
		
		public static System.IO.TextWriter Out
		{
			get
			{
				return Writer;
			}
		}
		
		public static System.IO.TextWriter Error
		{
			get
			{
				return Writer;
			}
		}
		
		public static async Task Log(string fmt, params object[] args)
		{
			if (string.IsNullOrWhiteSpace(fmt))
				return;
			string message = $"{DateTime.Now:T} - {string.Format(fmt, args)}{Environment.NewLine}";
			// We have to wait for the file functions to complete, because of the exclusive lock, otherwise we might be locking us out.
			Task cwt = Console.Out.WriteAsync(message);
			Task awt = LogToFileOnly(fmt, args);
			await Task.WhenAll(cwt, awt);
		}
		
		public static async Task LogToFileOnly(string fmt, params object[] args)
		{
			if (string.IsNullOrWhiteSpace(fmt))
				return;
			// The file gets the full date and time (F format), while the console line gets only
			// the time (T).
			string message = $"{DateTime.Now:F} - {string.Format(fmt, args)}{Environment.NewLine}";
			await File.AppendAllTextAsync(LogFile, message);
		}

		public static void SetLogFileName(string logFile)
		{
			// A bare name such as "BraleNia.log" ends up directly in the profile folder.
			LogFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), logFile);
		}

		public static string GetLogFileName()
		{
			return LogFile ?? "<null>";
		}

		private static string? LogFile;

		private static readonly TextWriter Writer = new LogStreamWriter();
	}
}
