/*
 * Wraps a view-deletion task model so its Name pattern can be edited in the settings view. Each
 * change goes through SetDmProperty, and the property is tagged with an UndoRedo attribute
 * labelled Name changed.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;
using ModelProcessorControls.UndoRedo;

using Newtonsoft.Json.Linq;


using static ModelProcessor.CommonSource.CreoModelKindExtensions;
namespace ModelProcessor.Tasks.ModelViews.DeleteView;

[SettingsView(typeof(DeleteViewTaskView))]
public sealed class DeleteViewTaskVM : AbsTaskVM
{
    private readonly DeleteViewTaskDM _dataModel;

    /// <summary>
    /// Any call from code raises an obsolete warning. The constructor builds a fresh data model so
    /// the editor has something to bind to.
    /// </summary>
    [Obsolete(message: "Constructor for the UI editor ONLY")]
    public DeleteViewTaskVM() : this(new DeleteViewTaskDM())
    {
    }

    public DeleteViewTaskVM(DeleteViewTaskDM dm) : base(dm)
    {
        _dataModel = dm;
    }



    [UndoRedo("Name changed")]
    public RegexValue Name
    {
        get => _dataModel.Name;
        set
        {
            SetDmProperty(val => _dataModel.Name = val, _dataModel.Name, value);
        }
    }
}
