/*
 * Binds a ReplaceFormatTaskDM to its settings view. Every property reads the data model held in
 * _dmInstance and writes it only through SetDmProperty, with a writing lambda and the old and new
 * value. Replacements hands out the model's own collection, so row edits made through it land in
 * the data model without a setter call.
 */
using System.Collections.ObjectModel;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;

namespace ModelProcessor.Tasks.ReplaceFormatTask;

/// <summary>
/// View model for <see cref="ReplaceFormatTaskDM"/>.
/// </summary>
[SettingsView(typeof(ReplaceFormatTaskView))]
public sealed class ReplaceFormatTaskVM : AbsTaskVM
{
    private readonly ReplaceFormatTaskDM _dmInstance;

    public ReplaceFormatTaskVM(ReplaceFormatTaskDM dm) : base(dm)
    {
        _dmInstance = dm;
    }

    public ObservableCollection<RegexValueTriple> Replacements
    {
        get => _dmInstance.Replacements;
        set => SetDmProperty(val => _dmInstance.Replacements = val, Replacements, value);
    }

    public string FrameFolder
    {
        get => _dmInstance.FrameFolder;
        set => SetDmProperty(val => _dmInstance.FrameFolder = val, FrameFolder, value);
    }

    public ReplaceFormatMultiModelSelection MultiModelSelection
    {
        get => _dmInstance.MultiModelSelection;
        set => SetDmProperty(val => _dmInstance.MultiModelSelection = val, MultiModelSelection, value);
    }

    public bool OnlyOnCurrentSheet
    {
        get => _dmInstance.OnlyOnCurrentSheet;
        set => SetDmProperty(val => _dmInstance.OnlyOnCurrentSheet = val, OnlyOnCurrentSheet, value);
    }
}
