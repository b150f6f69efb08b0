/*
 * Hosts the plugin-call settings and imports templates from a file the user picks. The handler
 * opens a single-select dialog for .mte, .yml and .yaml files, parses the chosen file, and for
 * each successful result that holds a plugin-call template adds a list item to the view model's
 * choices and selects it. Parse failures, files that yield no template and any exception are
 * logged to the MTEImport logger instead of being shown or rethrown.
 */
using MTE;
using MTE.PluginCallTemplate;
using ModelProcessorControls.Translator;
using NLog;
using System;
using System.Windows;
using ModelProcessor.Tasks.CreateFeatureTask;
using ModelProcessorControls.DataClasses;
using MTE.MTEData;
using ModelProcessorControls.Controls;

namespace ModelProcessor.Tasks.CallPluginTask
{
    /// <summary>
    /// Interaktionslogik für CallPluginTaskView.xaml
    /// </summary>
    public partial class CallPluginTaskView
    {
        public CallPluginTaskView(CallPluginTaskVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }

        private void SelectMteFileFromDisk(object sender, RoutedEventArgs e)
        {
            try
            {
                var mteFileType = GTLangUtil.GetTranslation("Tasks_CallPluginTask_ImportCallTemplate_MteFileType_Title");
                var mteDialogTitle = GTLangUtil.GetTranslation("Tasks_CallPluginTask_ImportCallTemplate_DialogTitle");

                var dialog = new Microsoft.Win32.OpenFileDialog()
                {
                    Filter = $"{mteFileType} (*.mte;*.yml;*.yaml)|*.mte;*.yml;*.yaml",
                    Multiselect = false,
                    Title = mteDialogTitle
                };

                var dialogResult = dialog.ShowDialog();
                // ShowDialog returns a nullable bool, so both a cancel (false) and null end the
                // import here.
                if (dialogResult != true)
                {
                    return;
                }

                // If the DataContext is not a CallPluginTaskVM, the chosen file is ignored.
                if (DataContext is CallPluginTaskVM vm)
                {
                    var parseResults = MTEParser.ParseMTEFile(new System.IO.FileInfo(dialog.FileName));

                    var hasAnythingImported = false;
                    foreach (var item in parseResults)
                    {
                        // A failed result is logged with its What text and skipped, so one bad
                        // entry does not stop the others.
                        if (!item.Successful)
                        {
                            LogManager
                                .GetLogger("MTEImport")
                                .Error("An error occurred when importing MTE file {file}: {error}", dialog.FileName, item.What);
                            continue;
                        }

                        if (item.PluginCallTemplate != null)
                        {
                            
                            var t = item.PluginCallTemplate;

                            var vc = new MTEItemVM(new PluginCallTemplateVM(t))
                            {
                                Description = t.Description,
                                Title = t.Title,
                                Location = MTELocation.InMpx,
                                Product = t.ProgramName,
                                Module = t.ModuleName,
                                Version = t.ProgramVersion,
                                ShowProductInfo = true
                            };

                            vm.AvailableTemplates.Add(vc);
                            // Each import goes through the SelectedTemplate setter, which records
                            // an undo entry and installs a clone of this template; when one file
                            // holds several templates, the last one ends up selected.
                            vm.SelectedTemplate = vc;

                            hasAnythingImported = true;
                            continue;
                        }
                    }

                    // Only results that carry a plugin-call template count as imported, so a file
                    // whose successful results hold none is reported here.
                    if (!hasAnythingImported)
                    {
                        LogManager
                            .GetLogger("MTEImport")
                            .Error("The MTE file {file} did not contain any feature templates!", dialog.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager
                    .GetLogger("MTEImport")
                    .Error(ex, "Could not import MTE file");
            }
        }
    }
}
