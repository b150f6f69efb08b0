/*
 * Starts the MPServer.exe found next to the application as a hidden process, records its PID in
 * ProcessId, and later kills processes by name. IsServerManagerEnable gates StartServer and
 * ShutdownServer: when it is false, the user is expected to run the server and neither method
 * touches processes. ShutdownServer acts only after a successful start has set ProcessId, whereas
 * RestartServer kills whatever matches the given name and then calls StartServer.
 */
using NLog;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

namespace ModelProcessor.CommonSource.Managers.Server
{
    public static class ServerManager
    {
        private static readonly ILogger _logger = LogManager.GetLogger("ServerManager");

        /// <summary>
        /// PID of the MP server process started by the GUI.
        /// </summary>
        internal static int ProcessId = -1;
        private static bool _isServerManagerEnable = true;
        internal static string StartServer()
        {
            if (IsServerManagerEnable)
            {
                var serverExePath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MPServer.exe"));
                // Only Win32Exception, which Process.Start raises for example when the executable
                // is missing, becomes the failure message; other exceptions reach the caller.
                try
                {
                    // CreateNoWindow takes effect because UseShellExecute is left at its false
                    // default.
                    var serverProc = new Process { StartInfo = new ProcessStartInfo(serverExePath) { WindowStyle = ProcessWindowStyle.Hidden, CreateNoWindow = true } };
                    _logger.Info("Starting internal server.");
                    serverProc.Start();
                    ProcessId = serverProc.Id;
                }
                catch (Win32Exception ex)
                {
                    _logger.Fatal(ex, "Could not start internal server! Code {code} {hresult}, Message: {message}", ex.ErrorCode.ToString(), ex.NativeErrorCode.ToString(), ex.Message);
                    return "An exception occurred while trying to start server.";
                }
                return "Server started successfully.";
            }
            else
                return "Debug mode is active. Server should be started by user.";
        }

        /// <summary>
        /// Shuts down internal server. Should only be used before closing the program.
        /// </summary>
        internal static void ShutdownServer()
        {
            if (!IsServerManagerEnable)
                return;
            _logger.Trace("Shutting down server");
            // ProcessId stays -1 until StartServer succeeds, so without a successful start no
            // process is killed, not even a stray one.
            if (ProcessId > 0)
            {
                try
                {
                    // Find the server process by its name. Note that there should only be one process, but due to possible error
                    // we should close all instances to prevent the problem from persisting
                    var serverProc = Process.GetProcessesByName("MPServer");
                    foreach (var proc in serverProc)
                    {
                        // Kill(true) also ends the process's child processes.
                        proc.Kill(true);
                        _logger.Info("Killed Server Process {pid}", proc.Id);
                    }
                }
                catch (Exception e)
                {
                    _logger.Error(e, "Failed to shutdown server!");
                }
            }

        }

        public static void RestartServer(string processName)
        {

            var process = Process.GetProcessesByName(processName);

            foreach (var p in process)
            {
                try
                {
                    p.Kill();
                    // Waiting for exit keeps the old process from still running when the new one
                    // starts.
                    p.WaitForExit();
                    _logger.Info("Process " + processName + " killed successfully.");

                }
                catch (Exception e)
                {
                    _logger.Error(e, "Error killing process " + processName);
                }
            }

            // The status string is dropped, and StartServer always launches MPServer.exe whatever
            // processName was passed.
            StartServer();
        }

        internal static bool IsServerManagerEnable { get => _isServerManagerEnable; set => _isServerManagerEnable = value; }
    }
}
