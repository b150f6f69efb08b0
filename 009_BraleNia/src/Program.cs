/*
 * Command-line entry point that converts a classic MPZ file to MPX. It sets up logging, titles the
 * console, declares the language, input and output options, and runs the converter inside the
 * command's action. The action reads the whole input before writing the output. A failure there is
 * logged as fatal and sets a -1 exit code before the exception is rethrown.
 */
using BraleNia.Converter;
using ReportUtil;
using System;
using System.CommandLine;
using System.CommandLine.Parsing;
using System.IO;
using System.Threading.Tasks;

namespace BraleNia
{
	public static class Program
	{
		private static async Task<int> Main(string[] args)
		{
			int returnCode = 0;
			ModelProcessor.App.InitLoggers("BraleNia.log");
			NLog.Targets.ConsoleTarget? consoleTarget = NLog.LogManager.Configuration.FindTargetByName<NLog.Targets.ConsoleTarget>("ConsoleTarget");
			// Routes every level from Trace to Fatal to the target named ConsoleTarget, so log
			// messages also appear on the console. ReconfigExistingLoggers applies the new rule to
			// loggers that were already created.
			NLog.LogManager.Configuration.AddRule(NLog.LogLevel.Trace, NLog.LogLevel.Fatal, consoleTarget);
			NLog.LogManager.ReconfigExistingLoggers();
			NLog.Logger logger = NLog.LogManager.GetLogger("BraleNia");
			string version = ConsoleApplicationHelper.GetAssemblyVersion();
			string copyright = ConsoleApplicationHelper.GetAssemblyCopyright();

			Console.Title = $"ModelProcessor MPZ Converter {version}";
			ConsoleApplicationHelper.SetConsoleIcon("BraleNia.BraleNia.ico");
			// The log file name resolves to the user's profile folder.
			LogConsole.SetLogFileName("BraleNia.log");
			
			RootCommand rootCommand = new("Convert Model Processor Classic MPZ files to the new MPX File Format");

			// The option is not required; when it is not given, the default factory supplies "en".
			Option<string> langOption = new("--language", "-s")
			{
				Description = "Load the specified language translations to generate files and folders in the converted MPX file.",
				DefaultValueFactory = r => "en",
			};
			
			Option<FileInfo> inFileOption = new("--in-file", "-i")
			{
				Description = "Select the input MPZ file to convert to MPX.",
				Required = true,
				HelpName = "in.mpx"
			};
			
			Option<FileInfo> outFileOption = new("--out-file", "-o")
			{
				Description = "Select the output MPX file to store the converted MPZ file.",
				Required = true,
				HelpName = "out.mpx"
			};

			rootCommand.Add(langOption);
			rootCommand.Add(inFileOption);
			rootCommand.Add(outFileOption);

			rootCommand.SetAction(async context =>
			{
				try
				{
					await Console.Out.WriteLineAsync($"{Console.Title} {copyright}");
					// Both file options are marked Required, so parsing reports an error instead
					// of running this action when either one is absent.
					if (context.GetValue(inFileOption) is FileInfo inFile && context.GetValue(outFileOption) is FileInfo outFile)
					{
						// GTLangUtil translates from the application's resources, so the application
						// object and the chosen language come before anything is named.
						_ = new System.Windows.Application();
						ModelProcessorControls.Translator.GTLangUtil.SwitchLanguage(context.GetValue(langOption) ?? "en");
						Converter.BraleNia converter = new Converter.BraleNia(logger);
						converter.ReadMPZ(inFile);
						converter.WriteMPX(outFile);
					}
				}
				catch (Exception ex)
				{
					returnCode = -1;
					logger.Fatal("An unhandled {exctype} occurred: {exc}", ex.GetType().Name, ex);
					// Rethrowing lets the invocation handle the exception as well, after
					// returnCode has already been set to -1.
					throw;
				}
			});
			
			int invokeCode = await rootCommand.Parse(args).InvokeAsync();
			// returnCode is -1 when the action's catch block ran; else the invocation's exit code is
			// returned, which is not 0 when the arguments could not be parsed.
			return returnCode != 0 ? returnCode : invokeCode;
		}
	}
}
