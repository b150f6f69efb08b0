/*
 * Loads MTE templates from a directory tree, a single file or a YAML string, parsing each through
 * MTEParser. Each successful result is wrapped in view models and appended to the observable
 * collections. Failures are logged and kept in Errors, so one bad entry does not stop the rest
 * from loading. SetField and OnPropertyChanged give derived classes change notification.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using MTE.FeatureTemplate;
using MTE.PluginCallTemplate;
using NLog;
using YamlDotNet.RepresentationModel;

namespace MTE;

public class MTEStore : INotifyPropertyChanged {
	readonly Logger logger = LogManager.GetLogger("MTEStore");

	public ObservableCollection<FeatureTemplateVM> FeatureTemplates { get; set; } =
		new ObservableCollection<FeatureTemplateVM>();

	public ObservableCollection<PluginCallTemplateVM> PluginCallTemplates { get; set; } =
		new ObservableCollection<PluginCallTemplateVM>();

	public Collection<string> Errors { get; } = new Collection<string>();

	public event PropertyChangedEventHandler? PropertyChanged;

	public void LoadAllMTEFiles(string path) {
		// Subdirectories are loaded depth-first before the files of the current directory, and
		// every file goes to the parser with no filter on name or extension.
		foreach (DirectoryInfo diStat0 in new DirectoryInfo(path).EnumerateDirectories())
			LoadAllMTEFiles(diStat0.FullName);
		foreach (FileInfo fileInfo in new DirectoryInfo(path).EnumerateFiles())
			LoadMTEFile(fileInfo);
	}

	public void LoadMTEFile(FileInfo file) {
		foreach (MTEParseResult result in MTEParser.ParseMTEFile(file)) {
			if (!result.Successful) {
				Error(
					$"Could not load MTE {file.FullName}: {result.What!}");
				continue;
			}

			// One file can yield several results, and each successful one is added in order.
			LoadMTEFile(result);
		}
	}

	public void LoadMTEFile(string fileContent) {
		YamlStream yaml = new YamlStream();
		yaml.Load(new StringReader(fileContent));

		// With no file on disk, the application's base directory is passed as the parser's
		// directory argument.
		foreach (MTEParseResult result in MTEParser.ParseMTEFile(yaml, AppContext.BaseDirectory)) {
			if (!result.Successful) {
				Error(
					$"Could not load MTE from string: {result.What!}");
				continue;
			}

			LoadMTEFile(result);
		}
	}

	void LoadMTEFile(MTEParseResult parseResult) {
		if (!parseResult.Successful) {
			Error($"Could not load MTE: {parseResult.What}");
			return;
		}

		// A result may carry both templates, and each non-null one gets its own view model.
		if (parseResult.FeatureTemplate != null) {
			FeatureTemplates.Add(new FeatureTemplateVM(parseResult.FeatureTemplate));
		}

		if (parseResult.PluginCallTemplate != null) {
			PluginCallTemplates.Add(new PluginCallTemplateVM(parseResult.PluginCallTemplate));
		}
	}

	void Error(string what) {
		if (logger != null) {
			logger.Error(what);
		}

			// Errors only grows here, since nothing in this class clears it.
			Errors.Add(what);
	}


	protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
		PropertyChanged?.Invoke(this,
			new PropertyChangedEventArgs(propertyName));
	}

	protected bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null) {
		// When the value is unchanged, this returns false without raising PropertyChanged.
		if (EqualityComparer<T>.Default.Equals(field, value)) {
			return false;
		}

		field = value;
		OnPropertyChanged(propertyName);
		return true;
	}
}
