/*
 * Parses the command line for a single "update" subcommand and, when it is given, runs a setup
 * bootstrapper in passive mode to update ModelProcessor. Main sets up logging and the console
 * window, then defines the options. The subcommand's action hands the parsed values to
 * UpdatePassive and passes its result back to Main through the captured exitCode variable.
 * UpdatePassive checks its inputs and can wait for a given process to exit before it runs the
 * installer and waits for it. If a relaunch program is given, it then deletes the setup file,
 * starts that program and ends the process. Input errors give negative exit codes, while a failing
 * installer's own code is passed through.
 */
using System.CommandLine;
using System.Diagnostics;

using static ReportUtil.ConsoleApplicationHelper;
using static ReportUtil.LogConsole;

namespace MPLauncher
{
    /// <summary>
    /// A very small utility to provide auto updates for ModelProcessor.exe
    /// Can launch an executable or update ModelProcessor in the given directory
    /// </summary>
    public class Program
    {
        private static async Task<int> Main(string[] args)
        {
            // Must come before any logging call, because every file write appends to the path
            // stored here.
            SetLogFileName("MPLauncher.log");

            try
            {
                // Arguments go to the file only, and before parsing, so they are on record even
                // when parsing or the update fails.
                foreach (string arg in args)
                {
                    await LogToFileOnly("Received Arg: {0}", arg);
                }

                string version = GetAssemblyVersion();
                string copyright = GetAssemblyCopyright();
                string assemblyName = GetAssemblyDescription();

                Console.Title = assemblyName + " " + version;

                // Does nothing off Windows; a missing resource throws NotSupportedException, which
                // the outer catch turns into exit code -1.
                SetConsoleIcon("MPLauncher.MPLauncher.ico");

                await PrintInfo(assemblyName, version, copyright, GetLogFileName());

                Option<string> licenseServerOption = new("--mplicenseserver")
                {
                    Description = "The full license server string"
                };
                Option<string> licenseKindOption = new("--mplicensekind")
                {
                    Description = "The full license kind string"
                };

                // When the option is omitted, the install directory is the launcher's own base
                // directory.
                Option<DirectoryInfo> installDirectoryOption = new("--mpdirectory")
                {
                    Description = "The root path where ModelProcessor is installed, containing the ModelProcessor.exe",
                    DefaultValueFactory = r => new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory)
                };

                Option<FileInfo> setupExeLocationOption = new("--setup")
                {
                    Description = "The full path to the setup.exe bootstrapper application used to update ModelProcessor"
                };

                // A null default means UpdatePassive starts the installer without waiting for any
                // process.
                Option<int?> pidOption = new("--pid")
                {
                    Description = "The PID of a running ModelProcessor instance. If given, wait until ModelProcessor is closed before updating.",
                    DefaultValueFactory = r => null
                };

                Option<FileInfo?> relaunchOption = new("--relaunch")
                {
                    Description = "Relaunch the given program after a successful update.",
                    DefaultValueFactory = r => null
                };



                Command updatePassiveCommand = new("update", "Update ModelProcessor in passive mode");
                updatePassiveCommand.Add(installDirectoryOption);
                updatePassiveCommand.Add(licenseKindOption);
                updatePassiveCommand.Add(licenseServerOption);
                updatePassiveCommand.Add(setupExeLocationOption);
                updatePassiveCommand.Add(pidOption);
                updatePassiveCommand.Add(relaunchOption);

                RootCommand rootCommand = new($"{assemblyName} v{version} {copyright}")
                {
                    updatePassiveCommand
                };

                // Main returns this value rather than the result of InvokeAsync, so only the
                // update action sets a non-zero exit code; any other invocation leaves it at 0.
                int exitCode = 0;

                updatePassiveCommand.SetAction(async context =>
                {
                    DirectoryInfo? installDirectory = context.GetValue(installDirectoryOption);
                    string? licenseServer = context.GetValue(licenseServerOption);
                    string? licenseKind = context.GetValue(licenseKindOption);
                    FileInfo? setupExe = context.GetValue(setupExeLocationOption);
                    int? pid = context.GetValue(pidOption);
                    FileInfo? relaunchExe = context.GetValue(relaunchOption);

                    // Options without defaults can still be null here; UpdatePassive checks each
                    // one itself and returns -1 when one is missing.
                    exitCode = await UpdatePassive(installDirectory!, setupExe!, pid, relaunchExe, licenseServer!, licenseKind!);
                });

                ParseResult parseResult = rootCommand.Parse(args);

                // Awaiting the invocation also awaits the async action, so exitCode is set before
                // it is returned below.
                _ = await parseResult.InvokeAsync();

                return exitCode;
            }
            catch (Exception e)
            {
                // Any exception escaping the steps above, including one from icon loading or
                // logging, is logged and ends the program with -1.
                await Log($"MPLauncher encountered a {e.GetType().Name}:\n{e.Message}\n\n");
                return -1;
            }
        }

        /// <summary>
        /// Output errors are logged and swallowed, so a failing console write does not stop the
        /// update.
        /// </summary>
        private static async Task PrintInfo(string assemblyName, string version, string copyright, string logPath)
        {
            try
            {
                await Console.Out.WriteLineAsync($"{assemblyName} v{version} {copyright}");
                await Console.Out.WriteLineAsync("Please do not close this window, it will close automatically once ModelProcessor has been updated successfully.\n");
                await Console.Out.WriteLineAsync("Logging to " + logPath + " - The Log will be enabled after this line.\n\n");
            }
            catch (Exception e)
            {
                await Log("{0}", e);
            }
        }

        /// <summary>
        /// Removes every double quote and any trailing backslashes so the value can be wrapped in
        /// quotes on the installer command line; for example "\\srv\lic\" becomes \\srv\lic, and
        /// the closing quote is not escaped by a backslash.
        /// </summary>
        private static string StripQuoting(string value)
        {
            return value.Replace("\"", string.Empty).TrimEnd('\\');
        }

        /// <summary>
        /// Returns -1 for a missing argument, -2 when the setup file does not exist, -3 for a
        /// directory or an invalid relaunch target, or a non-zero installer exit code unchanged.
        /// </summary>
        private static async Task<int> UpdatePassive(DirectoryInfo installDirectory, FileInfo setupExe, int? pid, FileInfo? relaunchExe, string licenseServer, string licenseKind)
        {
            if (setupExe == null)
            {
                await Log("To update ModelProcessor, a Setup.exe bootstrapper executable must be given!");
                return -1;
            }
            if (installDirectory == null)
            {
                await Log("To update ModelProcessor, a valid installation path must be given!");
                return -1;
            }
            if (licenseServer == null)
            {
                await Log("To update ModelProcessor, a valid license server must be given!");
                return -1;
            }
            if (licenseKind == null)
            {
                await Log("To update ModelProcessor, a valid license kind must be given!");
                return -1;
            }

            if (!setupExe.Exists)
            {
                await Log($"The bootstrapper executable at {setupExe} did not exist!");
                return -2;
            }
            if ((setupExe.Attributes & FileAttributes.Directory) != 0)
            {
                await Log($"The bootstrapper executable at {setupExe} is a directory and not a valid bootstrapper file!");
                return -3;
            }

            // Blocks until that process exits; a PID with no running process is treated as already
            // ended.
            if (pid != null)
            {
                await WaitForPidToEnd(pid.Value);
            }

            using Process installerProcess = new();

            installerProcess.StartInfo.FileName = setupExe.FullName;
            // The install folder loses its trailing backslash for the same quoting reason as
            // StripQuoting, so C:\Apps\MP\ becomes InstallFolder="C:\Apps\MP"; the other
            // properties are passed as they stand.
            installerProcess.StartInfo.Arguments =  $"/i /passive InstallFolder=\"{installDirectory.FullName.TrimEnd('\\')}\" LicenseServer=\"{StripQuoting(licenseServer)}\" ChosenLicense=\"{StripQuoting(licenseKind)}\" EulaAcceptCheckbox=1 LANGUAGE=de StartMenuFolderName=GALRORA REINSTALLMODE=vemus REINSTALL=all";
            installerProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;

            await Log($"Launching Setup with command line: {installerProcess.StartInfo.FileName} {installerProcess.StartInfo.Arguments} as {installerProcess.StartInfo.WindowStyle} window.");

            installerProcess.Start();

            // ExitCode can only be read after the process has ended, so this wait must come first.
            await installerProcess.WaitForExitAsync();

            int exitCode = installerProcess.ExitCode;

            if (exitCode != 0)
            {
                // Printed as eight hex digits, so an exit code of -1 appears as 0xFFFFFFFF.
                await Log($"The bootstrapper executable exited with code 0x{exitCode:X8}!");

                return exitCode;
            }

            // Without a relaunch target, a successful update returns 0 and leaves the setup file
            // in place.
            if (relaunchExe == null)
            {
                return 0;
            }

            // Checked before the setup file is deleted, so an invalid target keeps the setup file
            // and returns -3.
            if (!relaunchExe.Exists || (relaunchExe.Attributes & FileAttributes.Directory) != 0)
            {
                await Log($"The relaunch executable at {relaunchExe} is not a valid executable!");

                return -3;
            }

            if (File.Exists(setupExe.FullName))
            {
                await Log("Deleting setup archive " + setupExe.FullName);

                // A failed delete is only logged, and the relaunch still happens.
                try
                {
                    File.Delete(setupExe.FullName);
                }
                catch (Exception e)
                {
                    await Log("Could not delete setup archive " + setupExe.FullName + ": " + e.Message);
                }
            }

            using Process relaunchProcess = new();

            relaunchProcess.StartInfo.FileName = relaunchExe.FullName;
            // Starts the program through the shell, so it runs as a separate program rather than a
            // child with redirected streams.
            relaunchProcess.StartInfo.UseShellExecute = true;
            relaunchProcess.Start();

            await Log("Launched " + relaunchProcess.StartInfo.FileName + ". Exiting MPLauncher");

            // Ends the process at once with code 0, so control does not return to Main's action.
            Environment.Exit(0);

            return 0;
        }

        /// <summary>
        /// Returns 0 on both paths; Process.GetProcessById throws ArgumentException when no process
        /// has that PID.
        /// </summary>
        private static async Task<int> WaitForPidToEnd(int pid)
        {
            Process p;
            try
            {
                p = Process.GetProcessById(pid);
            }
            catch (ArgumentException)
            {
                await Log($"The process with PID {pid} has already been terminated!");

                // Assume process has already been terminated/not started in some form - Start update ASAP
                return 0;
            }

            await p.WaitForExitAsync();

            return 0;
        }
    }
}
