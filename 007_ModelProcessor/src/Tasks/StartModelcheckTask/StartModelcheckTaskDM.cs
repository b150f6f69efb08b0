/*
 * Data model for a task that starts ModelCHECK, with three options: whether to show the report,
 * the config file name, and whether submodels are checked too. By default it applies to every Creo
 * model kind. CloneFrom copies the base state before the three options, and both Clone forms
 * create a fresh instance filled by it. Equals compares the base state first, then each option.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using System.ComponentModel;

namespace ModelProcessor.Tasks.StartModelcheckTask;

[GTXmlType("StartModelcheck")]
[Categorized(Category.Model)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(StartModelcheckTaskVM))]
[TitleKey("Tasks_StartModelcheckTask_Title")]
[DescriptionKey("Tasks_StartModelcheckTask_Description")]
[TaskScope(Scope.Body)]
[Since(2025, 8, 5)]
[HelpKey("mp_Task_StartModelCheck")]
public sealed class StartModelcheckTaskDM : AbsTaskDM
, IDeepCopyable<StartModelcheckTaskDM>, IEquatable<StartModelcheckTaskDM>
{
    /// <summary>
    /// Show the comparison report after running ModelCHECK. 
    /// </summary>
    [field: GTXmlField("ShowReport")]
    public bool ShowReport { get; set; } = false;

    /// <summary>
    /// The name of the config file
    /// </summary>
    [field: GTXmlField("ConfigFile")]
    public string ConfigFile { get; set; } = "";

    /// <summary>
    /// Also check dependent submodels
    /// </summary>
    [field: GTXmlField("CheckSubmodels")]
    public bool CheckSubmodels { get; set; } = false;

    /// <summary>
    /// AllCreoModelKinds is mapped to one CreoModelTypes per kind and copied into a new
    /// ObservableCollection for each instance.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
        new(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

    public override void CloneFrom(object instance)
    {
        // Throws InvalidCastException for any other task type.
        var from = (StartModelcheckTaskDM) instance;
        base.CloneFrom(from);
        ShowReport = from.ShowReport;
        ConfigFile = from.ConfigFile;
        CheckSubmodels = from.CheckSubmodels;
    }

    public override AbsTaskNodeDM Clone()
    {
        var dm = new StartModelcheckTaskDM();
        dm.CloneFrom(this);
        return dm;
    }

    StartModelcheckTaskDM IDeepCopyable<StartModelcheckTaskDM>.Clone() => (StartModelcheckTaskDM) Clone();

    public bool Equals(StartModelcheckTaskDM other)
    {
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // ConfigFile.Equals is called on this instance's value, so that value must not be null
        // here (it starts as an empty string). A null on the other side simply compares unequal.
        return 
            base.Equals(other) && 
            ShowReport.Equals(other.ShowReport) && 
            ConfigFile.Equals(other.ConfigFile) && 
            CheckSubmodels.Equals(other.CheckSubmodels);
    }

    public override bool Equals(object obj)
    {
        return ReferenceEquals(this, obj) || obj is StartModelcheckTaskDM other && Equals(other);
    }

    public override string ToString()
    {
        // For example, config a.mch with the report on and submodels off gives "(Config a.mch)
        // (Show Report True, Check Submodels False)" after the base text.
        return $"{base.ToString()} - Start ModelCHECK (Config {ConfigFile}) (Show Report {ShowReport}, Check Submodels {CheckSubmodels})";
    }
}
