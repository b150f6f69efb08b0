using ModelProcessor.CommonSource;
using GTDispatcher;
using ModelProcessor.Notification;
using ModelProcessor.ViewModels;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using NLog;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;
using NLog.Targets.Wrappers;
using ModelProcessor.CommonSource.Exceptions;
using ModelProcessor.Messages.Default;
using ModelProcessor.Tasks;
using MTE;
using CommunityToolkit.Mvvm.Messaging;
using MTE.MTEData;
using ModelProcessor.License;
using ModelProcessorControls.Translator;
using System.CommandLine;
using ModelProcessor.CommonSource.Managers.Server;
using GTColor = System.Windows.Media.Color;
using ModelProcessor.MPMessageBox;
using MahApps.Metro.Controls.Dialogs;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks.CallPluginTask;

namespace ModelProcessor {
    public partial class App : Application {
        private static readonly Logger Logger = LogManager.GetLogger("App");
        private const string LightThemeXml = "pack://application:,,,/ModelProcessor;component/Themes/LightThemeXml.xaml";
        private const string DarkThemeXml = "pack://application:,,,/ModelProcessor;component/Themes/DarkThemeXml.xaml";
        public static MainWindow Wnd { get; private set; }
        private ViewModels.MainViewModel _vm { get; set; }

        [DllImport("kernel32.dll")] private static extern int AllocConsole();
        /// <summary>
        /// -11 reinterpreted as uint is the Win32 STD_OUTPUT_HANDLE id used with GetStdHandle and
        /// SetStdHandle.
        /// </summary>
        private const uint StdOutputHandle = unchecked((uint)-11);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int AttachConsole(uint dwProcessId);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int FreeConsole();

        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString", CharSet = CharSet.Unicode)]
        private static extern long WritePrivateProfileString(string Section, string Key, string Value, string FilePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string Section, string Key, string Default, StringBuilder RetVal, int Size, string FilePath);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr GetStdHandle(uint nStdHandle);
        
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern void SetStdHandle(uint nStdHandle, IntPtr handle);
        
        protected override void OnStartup(StartupEventArgs e) {
            DispatcherUnhandledException += HandleRenameExceptions;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            GTGlobals.Init(LightThemeXml, DarkThemeXml);
            // This guard prevents a second registration of the same recipient.
            if (!WeakReferenceMessenger.Default.IsRegistered<GTShutdownMessage>(this)) {
                MessengerExtensions.RegisterAsync<GTShutdownMessage>(WeakReferenceMessenger.Default, this, HandleCloseWindowAsync);
            }

            // base.OnStartup raises the Startup event that calls Init. The handlers and the
            // messenger registration above are therefore in place before the window is created.
            base.OnStartup(e);

        }

        private void HandleRenameExceptions(object sender, DispatcherUnhandledExceptionEventArgs e) {
            // Only InvalidFileNameException is handled here. Every other dispatcher exception
            // stays unhandled and reaches CurrentDomain_UnhandledException.
            if (e.Exception is InvalidFileNameException rename) {
                MessageBox.Show(rename.Message, "Error TODO TRANSLATE ME", MessageBoxButton.OK, MessageBoxImage.Error);
                e.Handled = true;
            }
        }

        private static async Task HandleCloseWindowAsync(object recipient, GTShutdownMessage obj) {
            // The file target buffers up to 64 KiB with AutoFlush off behind an async wrapper.
            // Shutting NLog down here flushes it before Environment.Exit can end the process. This
            // runs even if the user later cancels closing.
            LogManager.Shutdown();
            try {
                string saveStr = GTLangUtil.GetTranslation("Global_Save");
                string dialogTitle = GTLangUtil.GetTranslation("Global_Save_Dialog_Title");
                if (Current.MainWindow?.DataContext is MainViewModel { HasUnsavedChanges: true }) {
                    // ConfigureAwait(false) means the code after this may run off the UI thread.
                    // That is why the view-model work below is marshalled through the dispatcher.
                    SaveState state = await ShowDialog(dialogTitle, saveStr, MessageDialogStyle.AffirmativeAndNegativeAndSingleAuxiliary).ConfigureAwait(false);
                    // FAILED, CANCELED and ABANDONED keep the application open. SAVED, ABORTED
                    // (the user declined to save) and UNKNOWN fall through to cleanup and exit.
                    switch (state) {
                        case SaveState.FAILED:
                        case SaveState.CANCELED:
                        case SaveState.ABANDONED:
                            return;
                    }
                }

                // Cleanup touches view-model state, so it must run on the UI thread.
                await Current.Dispatcher.InvokeAsync(delegate {
                    if (Current.MainWindow?.DataContext is MainViewModel o) {
                        o.Manager.CleanCurrentTempDirectory();
                        o.CheckScheduling();
                    }
                }).Task.ConfigureAwait(false);

                // This ends the process directly with code 0 instead of returning through
                // Application.Run.
                Environment.Exit(0);
            } catch (InvalidOperationException e) {
                LogManager.GetLogger("SaveDialog").Warn(e);
            }
        }

        private static async Task<SaveState> ShowDialog(string title, string msg, MessageDialogStyle style) {
            var mpMessageBox = new MPMessageBox.MPMessageBox() { CurrentSetting = IMPMessageBox.MPMessageBoxDialogSettings.YesNoCancel };
            var result = await mpMessageBox.ShowMessageAsync(msg, title, style).ConfigureAwait(false);
            var state = SaveState.UNKNOWN;
            switch (result) {
                case MessageDialogResult.Affirmative:
                    // Save runs synchronously on the UI thread. The closure writes state before
                    // Invoke returns. If the window has no MainViewModel, state stays UNKNOWN.
                    Current.Dispatcher.Invoke(delegate {
                        if (Current.MainWindow?.DataContext is MainViewModel o) {
                            var currentFileName = o.Manager.CurrentMpxFileName;
                            try {
                                o.Save(currentFileName, true);
                                state = SaveState.SAVED;
                            } catch (OperationCanceledException e) {
                                state = SaveState.ABANDONED;
                            } catch (IOException ioException) {
                                state = SaveState.FAILED;
                            } catch (Exception) {
                                state = SaveState.FAILED;
                            }
                        }
                    });
                    break;
                // Negative means "don't save": the caller still closes the application.
                case MessageDialogResult.Negative:
                    state = SaveState.ABORTED;
                    break;
                // The auxiliary button and any other dialog result count as cancel, which keeps
                // the application open.
                default:
                    state = SaveState.CANCELED;
                    break;
            }
            return state;
        }

        private static AsyncTargetWrapper CreateAsyncLogger(string file, string name) {
            FileTarget target = new FileTarget(name + "FileLogger") {
                FileName = file,
                MaxArchiveFiles = 2,
                ArchiveNumbering = ArchiveNumberingMode.Rolling,
                Layout = new SimpleLayout("[${level}] ${date:format=yyyy-MM-dd HH\\:mm\\:ss.fff}: ${message:withexception=true}"),
                ArchiveOldFileOnStartup = true,
                AutoFlush = false,
                BufferSize = 65536,
                DeleteOldFileOnStartup = true,
            };
            // Target names derive from name, so "Program" yields "ProgramFileLogger",
            // "ProgramRetry" and "ProgramAsyncWrapper". ReconfigureLoggers looks up
            // "ProgramAsyncWrapper" by that exact name. Each failed write is retried up to 5
            // times, 100 ms apart.
            var retry = new RetryingTargetWrapper(name + "Retry", target, 5, 100);
            return new AsyncTargetWrapper(name + "AsyncWrapper", retry);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            // A non-zero code makes PrintExceptionToFile show a message box and terminate the
            // process with -100.
            PrintExceptionToFile((Exception)e.ExceptionObject, -100);
        }

        [STAThread]
        public static void Main(string[] args) {
            // -1 cast to uint is ATTACH_PARENT_PROCESS, which attaches to the console of the
            // launching process so headless output appears there.
            if (AttachConsole(unchecked((uint)-1)) != 0) {
                AllocConsole();
            }

            try {
                InitializeLogging();
                Option<string> executeOption = new("--execute", "-e") {
                    Description = "Execute the task list located at the specified relative path inside the MPX file. This will start ModelProcessor in headless mode. If an integer n is given, execute the n-th task list instead."
                };
                Option<string> executeBatchListOption = new("--execute-batch-list", "-l") {
                    Description = $"Execute the batch list with the" +
                        $" given relative path or index. " +
                        $"Must be given together with the {executeOption.Aliases.First()} option to specify the task list to execute. " +
                        $"If an integer n is given, execute the n-th " +
                        $"action list instead."
                };
                Option<string> pathToCreoOption = new("--parametric-path", "-c") {
                    Description = "Launch a new Creo Parametric session automatically at the given path when executing action lists."
                };
                Option<string> modelFileOption = new("--model-file", "-m") {
                    Description = $"Open the given model file inside the working dir on " +
                        $"the server and run the action list given with {executeOption.Aliases.First()}," +
                        $" reworking the given file. Cannot be given " +
                        $"together with {executeBatchListOption.Aliases.First()}."
                };
                Option<string> workingDirOption = new("--working-dir", "-w") {
                    Description = "Change the Creo working directory to the given path and search the given path for model files."
                };
                // A nullable bool separates "flag absent" from an explicit false. Absent and false
                // both give Info level, and only true gives Trace.
                Option<bool?> verboseLoggingOption = new("--verbose", "-v") {
                    Description = "Enable Verbose Logging in headless mode."
                };
                Argument<string> openFileArgument = new("fileToOpen") {
                    Arity = ArgumentArity.ZeroOrOne,
                    Description = "Path to a MPX file that should be opened on startup, or path to a Task List XML file that should be imported into a new MPX file."
                };

                RootCommand cmd = new("Launch ModelProcessor");
                cmd.Add(executeOption);
                cmd.Add(executeBatchListOption);
                cmd.Add(pathToCreoOption);
                cmd.Add(modelFileOption);
                cmd.Add(workingDirOption);
                cmd.Add(verboseLoggingOption);
                cmd.Add(openFileArgument);

                cmd.SetAction(context => {
                    GTLicenseManager lm;
                    try {
                        lm = InitLicenseManager();
                    } catch (AccessViolationException e) {
                        Logger.Fatal(e, "The License Manager is corrupted");
                        MessageBox.Show(e.Message, $"The license manager is corrupted: {e.Message}", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    } catch (IOException e) {
                        Logger.Fatal(e, "A required DLL is missing");
                        MessageBox.Show(e.Message, $"A required DLL is missing: {e.Message}", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    } catch (Exception e) {
                        Logger.Fatal(e, "Could not initialize license manager");
                        MessageBox.Show(e.Message, $"Could not initialize license manager: {e.Message}", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }

                    ViewModels.MainViewModel? ex = null;
                    string? launchHeadless = null;
                    string? launchBatchList = null;
                    try {
                        Logger.Info($"Launching ModelProcessor with arguments: {string.Join(", ", args.Select(arg => $"\"{arg}\""))}");

                        Assembly.GetExecutingAssembly().GetCustomAttribute<VersionChannelAttribute>();
                        
                        // Headless mode starts only when --execute is given. Without it, the other
                        // headless options are ignored.
                        if (context.GetValue(executeOption) != null) {
                            ex = PrepareHeadlessMode(context, openFileArgument, executeOption,
                                executeBatchListOption, pathToCreoOption, workingDirOption, out launchHeadless,
                                ref launchBatchList, lm);
                        }
                    } catch (Exception e) {
                        Logger.Fatal(e, "An Exception occurred!");
                        throw;
                    }

                    if (launchHeadless != null) {
                        // Loud must be set before CheckLicenseMode, because it decides whether a
                        // missing license shows a dialog.
                        lm.Loud = false; //ensure that no Message boxes are shown when licenses are not available
                        if (!lm.CheckLicenseMode()) {
                            throw new AccessViolationException("No valid license has been found on " + lm.LicServer);
                        }
                        LaunchHeadless(ex, context, verboseLoggingOption, launchHeadless, launchBatchList, modelFileOption);
                        // ReSharper disable once RedundantJumpStatement
                        return;
                    } else {
                        try {
                            lm.Loud = true; //show a message box when licenses are not available
                            if (!lm.CheckLicenseMode()) {
                                throw new AccessViolationException("No valid license has been found on " + lm.LicServer);
                            }
                        } catch (Exception e) {
                            MessageBox.Show(e.Message, "License Validation Error", MessageBoxButton.OK, MessageBoxImage.Error);
                            throw;
                        }
                    }
                    // Main creates App only here, after the headless branch has returned. Headless
                    // runs therefore never have an Application instance.
                    var application = new App();
                    
                    ex = new ViewModels.MainViewModel(new DispatcherWrapper(application.Dispatcher), false, null) {
                        ShouldCreateNew = true,
                        License = lm,
                        ErrorHandler = new ErrorHandler(),
                    };

                    // Update logger(s) entry
                    ReconfigureLoggers(ex);
                    // Parse the open file argument here:
                    ParseOpenFileArgument(context, openFileArgument, ex);

                    // _vm must be set before Run, because Init, the XAML Startup handler, builds
                    // MainWindow from it.
                    application._vm = ex;
                    application.InitializeComponent();
                    // Run blocks until the UI shuts down. The temp directory is cleaned only after
                    // that.
                    application.Run();
                    ex.Manager.CleanCurrentTempDirectory();
                });

                cmd.Parse(args).Invoke();
            } catch (Exception e) {
                Logger.Fatal(e, "An unhandled exception occurred!");
            } finally {
                // This finally block always runs Environment.Exit(0), so the process reports exit
                // code 0 even after a fatal error or a failed headless run. The server shutdown
                // and FreeConsole must stay ahead of the exit.
                ServerManager.ShutdownServer();
                FreeConsole();
                Environment.Exit(0);
            }
        }

        private static GTLicenseManager InitLicenseManager() {
            var licenseFile = new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "license.ini"));
            // FileNotFoundException derives from IOException, so the caller handles it in its
            // IOException branch.
            if (!File.Exists(licenseFile.FullName)) {
                throw new FileNotFoundException($"The License Server Configuration File at {licenseFile.FullName} does not exist!", licenseFile.FullName);
            }

            const int BUFFER_SIZE = 255;
            StringBuilder serverName = new StringBuilder(BUFFER_SIZE);
            StringBuilder licenseTypeName = new StringBuilder(BUFFER_SIZE);

            // If a key is missing, the empty default is returned. An empty LicenseKind then fails
            // the switch below. Values longer than 254 characters are cut to fit the 255-character
            // buffer.
            if (GetPrivateProfileString("License", "Server", "", serverName, BUFFER_SIZE, licenseFile.FullName) < 0) {
                throw new IOException($"Could not load Server Name from {licenseFile.Name} - Expected Server key in License section!");
            }
            if (GetPrivateProfileString("License", "LicenseKind", "", licenseTypeName, BUFFER_SIZE, licenseFile.FullName) < 0) {
                throw new IOException($"Could not load Server Port from {licenseFile.Name} - Expected LicenseKind key in License section!");
            }

            // The kind is compared case-insensitively after trimming, so " License_MP_Rework "
            // matches.
            LicenseKind lKind = licenseTypeName.ToString().ToLower().Trim() switch {
                "license_mp_report" => LicenseKind.Report,
                "license_mp_rework" => LicenseKind.Rework,
                _ => throw new IOException($"Unexpected License Kind: {licenseTypeName}! Expected one of 'license_mp_report', 'license_mp_rework'. " +
                    $"Please change your license.ini to include a valid license kind!")
            };

            GTLicenseManager lm = new GTLicenseManager(true, "12.0") {
                LicServer = $"{serverName}",
                ExpectedLicense = lKind
            };
            return lm;
        }

        private static ViewModels.MainViewModel PrepareHeadlessMode(ParseResult context, Argument<string> openFileArgument, Option<string> executeOption, Option<string> executeBatchListOption, Option<string> pathToCreoOption, Option<string> workingDirOption,
            out string? launchHeadless, ref string? launchBatchList, GTLicenseManager license) {
            // No WPF Application exists in headless mode, so a fake dispatcher and the headless
            // error handler are used.
            ViewModels.MainViewModel ex = new ViewModels.MainViewModel(new DispatcherWrapperFake(), true, null) {
                License = license,
                ErrorHandler = new ErrorHandlerHeadless(),
            };
            
            // Update logger(s) entry
            ReconfigureLoggers(ex);
            // Parse the open file argument here:
            ParseOpenFileArgument(context, openFileArgument, ex);

            // ParseOpenFileArgument must run before this, because an integer is resolved against
            // the task lists of the file just opened. "-e 0" picks the first child, and "-e
            // Lists/A" is used as a path. Any value that parses as an integer is always treated as
            // an index, never as a path.
            string launchOption = context.GetValue(executeOption);
            if (int.TryParse(launchOption, out int launchOptionAsInt)) {
                launchHeadless = ((AbsMPZNodeDM)ex.MPZRoot.TaskListRootFolder.Children[launchOptionAsInt].DataModel).RelativePath;
            } else {
                launchHeadless = launchOption;
            }

            if (context.GetValue(executeBatchListOption) != null) {
                string launchBatchListOption = context.GetValue(executeBatchListOption);
                // The same rule applies here: an integer is a zero-based index into the batch
                // rules folder, and anything else is a relative path.
                if (int.TryParse(launchBatchListOption, out int launchBatchOptionAsInt)) {
                    launchBatchList = ((AbsMPZNodeDM)ex.MPZRoot.BatchRulesRootFolder.Children[launchBatchOptionAsInt].DataModel).RelativePath;
                } else {
                    launchBatchList = launchBatchListOption;
                }
            }
            
            if (context.GetValue(pathToCreoOption) != null) {
                ex.Settings.ModelProcessorSettings.DataModel.CreoDir = context.GetValue(pathToCreoOption)!;
            }
            
            if (context.GetValue(workingDirOption) != null) {
                ex.CreoWorkingDir = context.GetValue(workingDirOption)!;
            }

            return ex;
        }

        private static void LaunchHeadless(ViewModels.MainViewModel vm, ParseResult context, Option<bool?> verboseLoggingOption, string launchHeadless, string? launchBatchList, Option<string> modelFileOption) {
           var logConsole = LogManager.Configuration.FindTargetByName<ConsoleTarget>("ConsoleTarget");
            // Rules added here only take effect through the ReconfigureLoggers call below.
            if (context.GetValue(verboseLoggingOption) != null) {
                if (context.GetValue(verboseLoggingOption)!.Value) {
                    LogManager.Configuration.AddRule(LogLevel.Trace, LogLevel.Fatal, logConsole);
                } else {
                    LogManager.Configuration.AddRule(LogLevel.Info, LogLevel.Fatal, logConsole);
                }
            } else {
                LogManager.Configuration.AddRule(LogLevel.Info, LogLevel.Fatal, logConsole);
            }
            
            // Update logger(s) entry
            ReconfigureLoggers(vm);

            try {
                Logger.Info("Launching ModelProcessor in Headless Mode.");
                RunPageVM headless = vm.RunPage ?? throw new NotSupportedException("The Run Page must be initialized at this point!");
                // ResolvePath gives null for an unknown path. The error then lists the available
                // task list paths.
                headless.CurrentSelectedTreeNode = vm.MPZRoot.ResolvePath(launchHeadless);
                if (headless.CurrentSelectedTreeNode == null) {
                    throw new NotSupportedException($"Invalid task list: {launchHeadless}. Available: {
                        string.Join(", ", vm.MPZRoot.TaskListRootFolder.DataModel.Children.Select(child => child.RelativePath))
                    }");
                }
                // --execute-batch-list takes precedence. --model-file is used only without it and
                // becomes a one-entry batch list.
                if (launchBatchList == null) {
                    if(context.GetValue(modelFileOption) != null) {
                        MPZBatchFileListVM bVM = new MPZBatchFileListVM(new MPZBatchFileListDM() {
                            Files = {
                                new MPZBatchFileListEntryDM(context.GetValue(modelFileOption)!)
                            }
                        });
                        headless.CurrentSelectedBatchNode = bVM;
                    }
                } else {
                    // A path that resolves to something other than a batch list, or to nothing, is
                    // rejected with the type name or "NULL".
                    var res = vm.MPZRoot.ResolvePath(launchBatchList);
                    if (res is not MPZBatchFileListVM bVM) {
                        throw new Exception("Not a batch list: " + (res?.GetType().Name ?? "NULL"));
                    }
                    headless.CurrentSelectedBatchNode = bVM;
                }
                headless.SelectedRunMode = RunMode.BATCH_SINGLE_CREO_SESSION;

                // clear all file entries in preparation:
                foreach (MPZBatchFileListEntryVM entry in ((MPZTaskListRootVM)headless.CurrentSelectedTreeNode).FileHistory.Files) {
                    // ReSharper disable once IdentifierTypo
                    entry.FakeLogTree(new HeadlessLog());
                }

                if (!headless.RunCommand.CanExecute(headless.CurrentSelectedTreeNode)) {
                    throw new NotSupportedException($"Cannot run {launchHeadless} - Invalidated by RunCommand");
                }

                headless.RunCommand.Execute(headless.CurrentSelectedTreeNode);
            } catch (Exception e) {
                Logger.Fatal(e, "An Exception occurred!");
                throw;
            } finally {
                // This is logged on both success and failure, before any exception propagates.
                Logger.Info("Shutting down application in headless mode");
            }
        }
        private static void ParseOpenFileArgument(ParseResult context, Argument<string> openFileArgument, ViewModels.MainViewModel vm) {
            // This parses the open file argument to the main executor
            string? filename = context.GetValue(openFileArgument);
            if (filename == null)
                return;

            vm.Settings.UpdateLanguageAndTheme();
            // Dispatch depends only on the file extension. .mpz and .mpx are loaded as projects;
            // .mte, .yml and .yaml are treated as templates; anything else is imported as a task
            // list.
            if (filename.ToLowerInvariant().EndsWith(".mpz") ||
                filename.ToLowerInvariant().EndsWith(".mpx")) {
                Logger.Info($"Opening MPX project, as requested from ShellExecute: {filename}");
                // Open the given Workspace
                vm.Load(filename);
                vm.ShouldCreateNew = false;
            } else if(filename.EndsWith(".mte", StringComparison.InvariantCultureIgnoreCase) || filename.EndsWith(".yml", StringComparison.InvariantCultureIgnoreCase) || filename.EndsWith(".yaml", StringComparison.InvariantCultureIgnoreCase)) {
                Logger.Info($"Opening Model Processor Template, as requested from ShellExecute: {filename}");
                vm.CreateNew();
                
                var tmpl = new MPZTaskListRootDM(Path.GetFileNameWithoutExtension(filename));
                foreach (var parsedTemplate in MTEParser.ParseMTEFile(new FileInfo(filename)))
                {
                    // Only add if the template was parsed successfully
                    if (parsedTemplate is { Successful: true, FeatureTemplate: not null })
                    {
                        var t = new Tasks.CreateFeatureTask.CreateFeatureTaskDM() {
                            Template = parsedTemplate.FeatureTemplate,
                            Description = parsedTemplate.FeatureTemplate.Title.GetTranslation(GTLangUtil.CurrentLang ?? "en"),
                        };
                        tmpl.AddChildToBody(t);
                    } else if(parsedTemplate is { Successful: true, PluginCallTemplate: not null }) {
                        var t = new CallPluginTaskDM() {
                            Template = parsedTemplate.PluginCallTemplate,
                            Description = parsedTemplate.PluginCallTemplate.Title.GetTranslation(GTLangUtil.CurrentLang ?? "en"),
                        };
                        tmpl.AddChildToBody(t);
                    }
                }
                
                // Clear everything in preparation:
                while (vm.MPZRoot.TaskListRootFolder.Children.Count > 0)
                    vm.MPZRoot.TaskListRootFolder.Children.RemoveAt(vm.MPZRoot.TaskListRootFolder.Children.Count - 1);
                vm.MPZRoot.TaskListRootFolder.AddAndLinkChild(new ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM(tmpl));
                vm.ShouldCreateNew = false;
                // Set the current selected node to the first task, if available:
                if(tmpl.Body.Children.Count > 0) {
                    // After the clear above, the new task list is assumed to be the first child of
                    // the first root element. The Body count check guarantees there is a first
                    // task to select.
                    vm.TaskPage.OnSwitchPage(typeof(TaskPageVM), ((MPZTaskListRootVM)vm.TaskPage.ProjectTreeRootNodes.RootElements[0].Children[0]).TaskBody.Children[0]);
                }
            } else {
                // Create new and import the task list
                vm.CreateNew();
                Logger.Info($"Opening task list, as requested from ShellExecute: {filename}");
                // This imports and reprocesses the Task list:
                var taskList = vm.ImportTask(filename) ?? throw new NotSupportedException($"Not a valid Task List: {filename}");
                // Clean everything:
                while (vm.MPZRoot.TaskListRootFolder.Children.Count > 0)
                    vm.MPZRoot.TaskListRootFolder.Children.RemoveAt(vm.MPZRoot.TaskListRootFolder.Children.Count - 1);
                vm.MPZRoot.TaskListRootFolder.AddAndLinkChild(new MPZTaskListRootVM(taskList));
                vm.ShouldCreateNew = false;
            }
        }

        private void Init(object? sender, StartupEventArgs e) {

            Wnd = new MainWindow(_vm);
            Wnd.Show();

            // If the window closed during Show, no MainWindow is left and the application shuts
            // down.
            if (Windows.OfType<MainWindow>().Any() == false) {
                Shutdown();
            }
        }

        private static void ReconfigureLoggers(ViewModels.MainViewModel vm) {
            var asyncWrapper = LogManager.Configuration.FindTargetByName<AsyncTargetWrapper>("ProgramAsyncWrapper");

            LogManager.ReconfigExistingLoggers();

            // This cast chain assumes the exact wrapping built in CreateAsyncLogger: async
            // wrapper, then retrying wrapper, then FileTarget. Changing the nesting or the
            // "Program" name makes this throw.
            Logger.Info($"Log started. Saving Log Output to {((FileTarget)((RetryingTargetWrapper)asyncWrapper.WrappedTarget).WrappedTarget).FileName}");
        }

        private static void InitializeLogging() {
            GTDispatcherHelper.Initialize();
            InitLoggers(GTGlobals.LogfileName);
        }

        public static void InitLoggers(string name) {
            // Step 1:
            LoggingConfiguration config = new LoggingConfiguration();

            // Step 2:
            string userHome = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

            // Without a user profile folder there is nowhere to write the log, so the process
            // exits with -99.
            if (!Directory.Exists(userHome)) {
                MessageBox.Show($"Path {userHome} does not exits.\nPlease contact your administrator", "Error User Home not exists", MessageBoxButton.OK, MessageBoxImage.Error);
                Environment.Exit(-99);
            }

            var asyncProgram = CreateAsyncLogger(Path.Combine(userHome, name), "Program");

            ConsoleTarget console = new ConsoleTarget {
                Layout = new SimpleLayout("[${level}] ${message:withexception=true}"),
                Name = "ConsoleTarget",
            };

            // Step 3:
            config.AddTarget(asyncProgram);
            config.AddTarget(console);

            // Step 4:
            config.AddRule(LogLevel.Trace, LogLevel.Fatal, asyncProgram, "*");
            config.AddRule(LogLevel.Info, LogLevel.Fatal, console, "*");

            // Step 5:
            LogManager.Configuration = config;
        }
        private static void PrintExceptionToFile(Exception ex , int exitCode = 0) {
            Logger.Fatal(ex, "An unhandled exception occurred");
            // z keeps the outermost exception for the message box, because ex is walked down the
            // InnerException chain.
            Exception z = ex;
    
            string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), $"mp_traceback.log");
            var infoVersion = FileVersionInfo.GetVersionInfo(typeof(App).Assembly.Location);
            // The traceback file is appended to, so earlier crash reports are kept.
            using (StreamWriter writer = new StreamWriter(filePath, true)) {
                writer.WriteLine("-----------------------------------------------------------------------------");
                writer.WriteLine($"Date : {DateTime.Now.ToString(CultureInfo.InvariantCulture)}");
                writer.WriteLine($"Version: {typeof(App).Assembly.GetName().Version}");
                writer.WriteLine($"Build: {infoVersion.FileVersion}");
                writer.WriteLine();

                while (ex != null) {
                    writer.WriteLine(ex.GetType().FullName);
                    writer.WriteLine($"Message : {ex.Message}");
                    writer.WriteLine($"StackTrace : {ex.StackTrace}");

                    ex = ex.InnerException;
                }
                writer.Flush();
                // With exit code 0 the report is only written. Any other code also shows a message
                // box and terminates the process with that code.
                if (exitCode == 0) {
                    return;
                }

                MessageBox.Show($"Unexpected error occurred: {z?.GetType().Name ?? "NULL"}. See {filePath} for more information. Model Processor will terminate.", "Error occurred", MessageBoxButton.OK);
                Current.Shutdown(exitCode);
                Environment.Exit(exitCode);
            }
        }

    }
}
