using ModelProcessorControls.DataClasses;
using Microsoft.Win32;
using ModelProcessor.Tasks.Attributes;
using MTE;
using MTE.FeatureTemplate;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using ModelProcessorControls.Translator;

namespace ModelProcessor.Tasks.CreateFeatureTask;

/// <summary>
/// Interaction logic for CreateFeatureTaskView.xaml
/// </summary>
public partial class CreateFeatureTaskView : UserControl
{
    /// <summary>
    /// Constructor of the task view.
    /// </summary>
    /// <param name="viewModel">The viewmodel that should be initialized.</param>
    public CreateFeatureTaskView(CreateFeatureTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }

    private void SelectMteFileFromDisk(object sender, RoutedEventArgs e)
    {
        try
        {
            string mteFilterText = GTLangUtil.GetTranslation("Tasks_CreateFeatureTask_ImportFeatureTemplate_MteFileType_Title");
            string openFileDialogTitle = GTLangUtil.GetTranslation("Tasks_CreateFeatureTask_ImportFeatureTemplate_DialogTitle");
            // Filter for mte, yaml and yml files
            OpenFileDialog fileDialog = new()
            {
                Filter = $"{mteFilterText} (*.mte;*.yml;*.yaml)|*.mte;*.yml;*.yaml",
                Multiselect = false,
                Title = openFileDialogTitle,
            };
            // ShowDialog returns a nullable bool, so a cancelled or closed dialog imports nothing.
            if (fileDialog.ShowDialog() == true)
            {
                if (this.DataContext is CreateFeatureTaskVM viewModel)
                {
                    // MTE import
                    // Parse files (supporting chunked MTEs, resulting in several FTT/DMs from one single file)
                    IEnumerable<MTEParseResult> results = MTEParser.ParseMTEFile(new FileInfo(fileDialog.FileName));
                    // Throw out all unused results (Baselines/FTT/...)

                    // Only support displaying one feature template per imported file
                    // Previously, Feature templates were imported and then displayed in a list (regardless of how many files were imported at the same time), so that the user can select one of the templates. However, the MTE Task can only support one feature template, making this whole selection pointless.
                    bool alreadyParsed = false;
                    // Only the first successful feature template is used; later ones are logged
                    // and skipped, and results without a template are ignored.
                    foreach (var result in results)
                    {
                        if (result.Successful)
                        {
                            if(result.FeatureTemplate != null)
                            {
                                if (alreadyParsed)
                                {
                                    // The skipped template is named by its English title in the
                                    // log.
                                    LogManager.GetLogger("MTEImport").Warn("The MTE file {file} contained multiple feature templates! Skipping {skipped}", fileDialog.FileName, result.FeatureTemplate.Title.GetTranslation("en"));
                                    continue;
                                }
                                else
                                {
                                    // Wrap Feature Template into MTE Item
                                    FeatureTemplateVM newTemplate = new(result.FeatureTemplate);
                                    // The data model must be the template, but we need to interact with an MTEItem in the interface (to support all development stages). Thus, the MTEStore is filled with a MTEItem, while the template is stored in the DM of the task.
                                    MTEItemVM mteItem = new(newTemplate)
                                    {
                                        Description = result.FeatureTemplate.Description,
                                        Title = result.FeatureTemplate.Title,
                                        Location = MTELocation.InMpx,
                                    };
                                    // Add feature template to selector
                                    viewModel.AvailableTemplates.Add(mteItem);
                                    // Selecting the new item triggers the SelectedTemplate setter,
                                    // which clones the template into the data model and records
                                    // undo.
                                    viewModel.SelectedTemplate = mteItem;
                                    alreadyParsed = true;
                                }
                            }
                        }
                        else
                        {
                            // PPR General/Definitions not supported
                            LogManager.GetLogger("MTEImport").Error("An error occurred when importing MTE file {file}: {error}", fileDialog.FileName, result.What);
                        }
                    }
                    // Also reached when every result failed or held no template, so the user's
                    // selection stays unchanged.
                    if (!alreadyParsed)
                    {
                        LogManager.GetLogger("MTEImport").Error("The MTE file {file} did not contain any feature templates!", fileDialog.FileName);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Parse and file errors are logged rather than rethrown, so a bad file cannot break
            // the settings view.
            LogManager.GetLogger("MTEImport").Error(ex, "Could not import MTE file");
        }
    }
}
