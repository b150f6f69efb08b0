using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace ReportUtil;

internal static class ConsoleApplicationHelper
{
    #region Imports

    /// <summary>
    /// Win32 message and icon-type values passed to SendMessage, plus the starting buffer size for
    /// GetModuleFileName.
    /// </summary>
    private const int WM_SETICON = 0x0080;
    private const int ICON_BIG = 1;
    private const int ICON_SMALL = 0;
    private const int MAX_PATH = 255;

    [DllImport("user32.dll", CharSet = CharSet.Auto)] private static extern nint SendMessage(nint hWnd, int msg, int wParam, nint lParam);
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)] private static extern uint GetModuleFileName(nint hModule, StringBuilder lpFilename, int nSize);

    #endregion

    #region Functions

    private static void SetWindowIcon(Icon icon)
    {
        nint handle = Process.GetCurrentProcess().MainWindowHandle;

        // Both sizes are set: the small icon is used in the title bar and the big one in task
        // switching.
        _ = SendMessage(handle, WM_SETICON, ICON_SMALL, icon.Handle);
        _ = SendMessage(handle, WM_SETICON, ICON_BIG, icon.Handle);
    }

    /// <summary>
    /// The window only holds the icon's handle, so the icon is kept alive for the whole process.
    /// </summary>
    private static Icon? ConsoleIcon;

    public static void SetConsoleIcon(string resourceKey)
    {
        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        {
            // The icon is stored in the static field before use; a missing resource stream throws
            // NotSupportedException, and this happens only on Win32NT.
            Icon icon = ConsoleIcon = new(typeof(ConsoleApplicationHelper).GetTypeInfo().Assembly.GetManifestResourceStream(resourceKey) ?? throw new NotSupportedException("Resource not found: " + resourceKey + " - Please build the project in ReleaseStandalone mode"));

            SetWindowIcon(icon);
        }
    }

    /// <summary>
    /// On Windows, GetModuleFileName with a zero module gives the path of the running executable,
    /// read into a buffer that starts at MAX_PATH characters and grows until the name fits.
    /// </summary>
    public static string GetExecutablePath()
    {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            int capacity = MAX_PATH;
            StringBuilder path = new(capacity);

            // GetModuleFileName returns the buffer size when the path was cut short, so a result
            // of at least capacity means retry with a larger buffer: 255, then 510, then 1020
            // characters, and so on.
            while (GetModuleFileName(nint.Zero, path, capacity) >= capacity)
            {
                capacity *= 2;
                path = new(capacity);
            }

            return path.ToString();
        }

        // On other platforms the main module's file name is used, or "NULL" when it is
        // unavailable.
        return Process.GetCurrentProcess().MainModule?.FileName ?? "NULL";
    }

    public static string GetAssemblyVersion()
    {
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

    #endregion
}
