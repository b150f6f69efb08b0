/*
 * Command-line entry point that turns an intermediate JSON report file into reports in the format
 * picked by a subcommand: CSV, CSV list or SQLite. Main sets the console title, icon and log file
 * and declares the shared options. It gives each subcommand an action that builds its format from
 * the parse result, stores it and a factory in captured locals, and then runs the shared
 * rootAction. rootAction reads all entries and, for each output file name, builds a fresh format,
 * optionally loads the old file, appends that file's entries and saves. The exit code travels in
 * ret: 0 success, 1 no format, -1 missing input, -2 processing error, -3 format setup error, -4
 * other failure.
 */
using System;
using System.CommandLine;
using System.IO;
using System.Threading.Tasks;
using ReportUtil.Formats;
using ReportUtil.Reports;

namespace ReportUtil;

public class Program
{
    private static async Task<int> Main(string[] args)
    {
        int ret = 0;
        try
        {
            var version = ConsoleApplicationHelper.GetAssemblyVersion();
            var name = ConsoleApplicationHelper.GetAssemblyName();
            Console.Title = $"ModelProcessor {name} {version}";
            ConsoleApplicationHelper.SetConsoleIcon("ReportUtil.ReportUtil.ico");
            // The name is joined to the user profile folder. It has to be set before the first
            // LogConsole.Log call, which appends to that file.
            LogConsole.SetLogFileName("ReportUtil.log");

            var root = new RootCommand("Convert intermediate reports to a desired report format");

            var inputFileLocation = new Option<FileInfo>("--input-file", "-i")
            {
                Description = "The full path to the intermediate input file.",
                Required = true
            };
            var appendExisting = new Option<bool>("--append-existing", "-a")
            {
                Description = "If given, append to existing reports.",
                DefaultValueFactory = _ => false
            };
            var includeModelNames = new Option<bool>("--include-model-names", "-n")
            {
                Description = "If given, include the name of each reported model in the generated report.",
                DefaultValueFactory = _ => false
            };
            var overrideOutFileNames = new Option<FileInfo>("--override-out-file-names", "-0")
            {
                Description = "If given, override all output files that occur inside the given report entries and write everything to the single output file. Useful for testing or format conversions."
            };

            root.Add(inputFileLocation);
            root.Add(appendExisting);
            root.Add(includeModelNames);
            root.Add(overrideOutFileNames);

            // Set by the chosen subcommand's action before rootAction runs; it stays null when no
            // subcommand was given. newFormat makes a fresh format with the same options.
            AbsReportFormat? myFormat = null;
            Func<AbsReportFormat>? newFormat = null;

            // Shared by every subcommand action, which sets myFormat and newFormat before calling
            // it. Any exception thrown inside is caught here and turned into exit code -2.
            Func<ParseResult, Task> rootAction = async context =>
            {
                try
                {
                    if (myFormat == null)
                    {
                        await LogConsole.Log("No report format has been given! Exiting");
                        ret = 1;
                        return;
                    }

                    await LogConsole.Log($"Generating {myFormat} reports");
                    // Option values are stored on myFormat and copied from there to each per-file
                    // format below.
                    myFormat.Append = context.GetValue(appendExisting);
                    myFormat.IncludeFileNameInReport = context.GetValue(includeModelNames);
                    var overrideFileName = context.GetValue(overrideOutFileNames);

                    var inFile = context.GetValue(inputFileLocation);
                    // A null or missing input file ends the run with exit code -1 before any
                    // report file is touched.
                    if (inFile == null || !inFile.Exists)
                    {
                        await LogConsole.Log($"The file does not exist: {inFile?.FullName}");
                        ret = -1;
                        return;
                    }

                    await LogConsole.Log($"Reading all report entries from {inFile.FullName}");
                    var entries = new ReportEntries();
                    entries.ReadFromJson(inFile);

                    // A format object takes the entries of one output file only, so every file
                    // gets its own.
                    foreach (var filename in entries.AllFileNames)
                    {
                        // newFormat is set together with myFormat in each subcommand action, so it
                        // is not null once the check above has passed.
                        var fileFormat = newFormat!();
                        // Formats that implement IDisposable are disposed at the end of each
                        // iteration. For other formats the cast gives null and the using does
                        // nothing.
                        using var disposableFormat = fileFormat as IDisposable;
                        fileFormat.Append = myFormat.Append;
                        fileFormat.IncludeFileNameInReport = myFormat.IncludeFileNameInReport;

                        // Old report content is loaded only when --append-existing is given and
                        // the file already exists.
                        if (fileFormat.Append && File.Exists(filename))
                        {
                            fileFormat.LoadFromPreviousFile(filename);
                        }

                        await LogConsole.Log($"Processing Report {Path.GetFullPath(filename)}");
                        var reportEntries = entries.GetReportEntriesFor(filename);
                        fileFormat.AppendReportEntries(reportEntries);

                        // The entry's own folder is created even when the report goes to the
                        // override path.
                        Directory.GetParent(filename)?.Create();
                        if (overrideFileName != null)
                        {
                            // With an override, every file's report is written to the same path,
                            // so the last one written stays there.
                            var overrideFile = overrideFileName;
                            await LogConsole.Log($"Writing report to overridden path {overrideFile.FullName}");
                            fileFormat.SaveToFile(overrideFile.FullName);
                        }
                        else
                        {
                            await LogConsole.Log($"Writing report to {filename}");
                            fileFormat.SaveToFile(filename);
                        }
                    }

                    await LogConsole.Log($"Successfully processed all report entries from {inFile.FullName}");
                }
                catch (AggregateException ae)
                {
                    ret = -2;
                    // Returning true marks each inner exception as handled, so none is rethrown,
                    // and each one is printed to both error and standard output.
                    ae.Handle(ex =>
                    {
                        Console.Error.WriteLine($"{ex}");
                        Console.Out.WriteLine($"{ex}");
                        return true;
                    });
                }
                catch (Exception e)
                {
                    ret = -2;
                    await Console.Error.WriteLineAsync($"{e}");
                    await Console.Out.WriteLineAsync($"{e}");
                }
            };

            await LogConsole.Log($"Starting ReportUtil {version}");

            var csvCommand = CSV.BuildCommand();
            csvCommand.SetAction(async context =>
            {
                try
                {
                    // The stored instance and the factory both use the same parse result, so the
                    // per-file formats get the same subcommand options.
                    myFormat = new CSV(context);
                    newFormat = () => new CSV(context);
                    await LogConsole.Log($"Initialized CSV format: {myFormat}");
                    await rootAction(context);
                }
                catch (Exception ex)
                {
                    await LogConsole.Log($"Could not initialize CSV format: {ex}");
                    // An exception while building the format or logging lands here and gives exit
                    // code -3.
                    ret = -3;
                }
            });
            root.Subcommands.Add(csvCommand);

            var csvListCommand = CSVList.BuildCommand();
            csvListCommand.SetAction(async context =>
            {
                try
                {
                    myFormat = new CSVList(context);
                    newFormat = () => new CSVList(context);
                    await LogConsole.Log($"Initialized CSV List format: {myFormat}");
                    await rootAction(context);
                }
                catch (Exception ex)
                {
                    await LogConsole.Log($"Could not initialize CSVList format: {ex}");
                    ret = -3;
                }
            });
            root.Subcommands.Add(csvListCommand);

            var sqliteCommand = SQLite.BuildCommand();
            sqliteCommand.SetAction(async context =>
            {
                try
                {
                    var sqlite = new SQLite(context);
                    myFormat = sqlite;
                    newFormat = () => new SQLite(context);
                    try
                    {
                        await LogConsole.Log($"Initialized SQLite format: {myFormat}");
                        await rootAction(context);
                    }
                    finally
                    {
                        // The SQLite instance held in myFormat is disposed once rootAction ends,
                        // whether it returned or threw.
                        sqlite.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    await LogConsole.Log($"Could not initialize SQLite format: {ex}");
                    ret = -3;
                }
            });
            root.Subcommands.Add(sqliteCommand);

            // Parsing picks the subcommand, whose action then runs, and ret holds its outcome when
            // this call returns.
            await root.Parse(args).InvokeAsync();
        }
        catch (Exception ex)
        {
            await LogConsole.Log($"An unhandled fatal exception occurred: {ex}");
            ret = -4;
        }

        return ret;
    }
}
