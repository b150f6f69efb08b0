using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Interop;
using NLog.Targets;

namespace ReportUtil
{
	internal static class ConsoleApplicationHelper
	{
		private const int WM_SETICON = 0x0080;
		private const int ICON_BIG = 1;
		private const int ICON_SMALL = 0;
		private const int MAX_PATH = 255;

		[DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		private static extern nint SendMessage(nint hWnd, int msg, int wParam, nint lParam);
		
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		private static extern uint GetModuleFileName(
			[In] nint hModule,
			StringBuilder? lpFilename,
			int nSize);

		/// <summary>
		/// Sets both the small and large icon on the current process's main window.
		/// </summary>
		private static void SetWindowIcon(Icon icon)
		{
			nint consoleWnd = Process.GetCurrentProcess().MainWindowHandle;
			SendMessage(consoleWnd, WM_SETICON, ICON_SMALL, icon.Handle);
			SendMessage(consoleWnd, WM_SETICON, ICON_BIG, icon.Handle);
		}
		
		/// <summary>
		/// The window only holds the icon's handle, so the icon is kept alive for the whole process.
		/// </summary>
		private static Icon? ConsoleIcon;

		public static void SetConsoleIcon(string resourceKey)
		{
			// The icon is only applied on Windows NT platforms; elsewhere the call does nothing.
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				using Stream? stream = typeof(ConsoleApplicationHelper).GetTypeInfo().Assembly.GetManifestResourceStream(resourceKey);
				if (stream == null)
					throw new NotSupportedException($"Resource not found: {resourceKey} - Please build the project in ReleaseStandalone mode");
				Icon icon = ConsoleIcon = new Icon(stream);
				SetWindowIcon(icon);
			}
		}

		/// <summary>
		/// On Windows the path comes from the native module name, read into a buffer that starts at MAX_PATH
		/// characters and grows until the name fits; elsewhere from the main module, or "NULL" when that is unavailable.
		/// </summary>
		public static string GetExecutablePath()
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				int capacity = MAX_PATH;
				StringBuilder fileNameBuilder = new StringBuilder(capacity);
				while (GetModuleFileName(nint.Zero, fileNameBuilder, capacity) >= capacity)
				{
					capacity *= 2;
					fileNameBuilder = new StringBuilder(capacity);
				}
				return fileNameBuilder.ToString();
			}
			else
			{
				return Process.GetCurrentProcess().MainModule?.FileName ?? "NULL";
			}
		}

		public static string GetAssemblyVersion()
		{
			// Returns "?" when the file has no product version.
			return FileVersionInfo.GetVersionInfo(GetExecutablePath()).ProductVersion ?? "?";
		}

		public static string GetAssemblyCopyright()
		{
			return typeof(ConsoleApplicationHelper).GetTypeInfo().Assembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright ?? "?";
		}

		public static string GetAssemblyDescription()
		{
			return typeof(ConsoleApplicationHelper).GetTypeInfo().Assembly.GetCustomAttribute<AssemblyDescriptionAttribute>()?.Description ?? "?";
		}
		
		public static string GetAssemblyName()
		{
			return typeof(ConsoleApplicationHelper).GetTypeInfo().Assembly.GetName().Name ?? "NULL";
		}
	}
}
