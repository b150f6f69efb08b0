/*
 * Gives a console program its window icon, its executable path and its assembly details. On
 * Windows only, SetConsoleIcon loads an embedded icon stream and keeps the icon in a static field,
 * then SetWindowIcon sends it to the process's main window as both small and big icon.
 * GetAssemblyVersion relies on GetExecutablePath and reads the product version from the executable
 * file's version data, while the other getters read assembly attributes. Each getter returns "?"
 * or "NULL" text in place of a missing value.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace ReportUtil;

internal static class ConsoleApplicationHelper
{
    private const int WM_SETICON = 0x0080;
    private const int ICON_BIG = 1;
    private const int ICON_SMALL = 0;
    /// <summary>
    /// First buffer size passed to GetModuleFileName; the buffer grows while a longer path comes
    /// back truncated to its size.
    /// </summary>
    private const int MAX_PATH = 255;

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    private static extern uint GetModuleFileName(IntPtr hModule, StringBuilder lpFilename, int nSize);

    /// <summary>
    /// Sends WM_SETICON twice with the same handle, once as the small and once as the big icon, so
    /// both sizes show the embedded icon.
    /// </summary>
    private static void SetWindowIcon(System.Drawing.Icon icon)
    {
        var consoleWnd = Process.GetCurrentProcess().MainWindowHandle;
        SendMessage(consoleWnd, WM_SETICON, ICON_SMALL, icon.Handle);
        SendMessage(consoleWnd, WM_SETICON, ICON_BIG, icon.Handle);
    }

    /// <summary>
    /// The window only holds the icon's handle, so the icon is kept alive for the whole process.
    /// </summary>
    private static System.Drawing.Icon? ConsoleIcon;

    public static void SetConsoleIcon(string resourceKey)
    {
        // only supported on windows
        if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;

        // load embedded icon
        var assembly = typeof(ConsoleApplicationHelper).GetTypeInfo().Assembly;
        // A missing resource throws, so the caller sees the failure instead of the window keeping
        // its default icon.
        var rsc = assembly.GetManifestResourceStream(resourceKey) ?? throw new NotSupportedException($"Resource not found: {resourceKey} - Please build the project in ReleaseStandalone mode");
        var icon = ConsoleIcon = new System.Drawing.Icon(rsc);
        SetWindowIcon(icon);
    }

    public static string GetExecutablePath()
    {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) // the common platform
        {
            var capacity = MAX_PATH;
            var sb = new StringBuilder(capacity);
            // With a zero module handle the call names the running executable. A return equal to
            // the capacity means the path was cut short, so the buffer doubles and the call
            // repeats, e.g. 255, then 510, then 1020 characters.
            while (GetModuleFileName(IntPtr.Zero, sb, capacity) >= capacity)
            {
                capacity *= 2;
                sb = new StringBuilder(capacity);
            }
            return sb.ToString();
        }
        else
        {
            return Process.GetCurrentProcess().MainModule?.FileName ?? "NULL";
        }
    }

    public static string GetAssemblyVersion()
    {
        return FileVersionInfo.GetVersionInfo(ConsoleApplicationHelper.GetExecutablePath()).ProductVersion ?? "?";
    }

    public static string? GetAssemblyCopyright()
    {
        var assembly = typeof(ConsoleApplicationHelper).GetTypeInfo().Assembly;
        var attribute = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>();
        return attribute?.Copyright ?? "?";
    }
    public static string? GetAssemblyDescription()
    {
        var assembly = typeof(ConsoleApplicationHelper).GetTypeInfo().Assembly;
        var attribute = assembly.GetCustomAttribute<AssemblyDescriptionAttribute>();
        return attribute?.Description ?? "?";
    }
    public static string GetAssemblyName()
    {
        var assembly = typeof(ConsoleApplicationHelper).GetTypeInfo().Assembly;
        return assembly.GetName().Name ?? "NULL";
    }
}
