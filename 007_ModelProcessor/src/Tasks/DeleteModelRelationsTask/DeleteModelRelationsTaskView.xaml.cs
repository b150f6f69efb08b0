/*
 * Binds the relation-deletion settings to a WPF view. The view model wraps one
 * DeleteModelRelationsTaskDM: each getter reads the DM, and each setter passes SetDmProperty a
 * lambda that writes the DM, together with the current and new values. The view takes that view
 * model as its DataContext.
 */
using ModelProcessor.Tasks.Attributes;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.DeleteModelRelationsTask
{
  [SettingsView(typeof(DeleteModelRelationsTaskView))]
  public sealed class DeleteModelRelationsTaskVM : AbsTaskVM
  {
    /// <summary>
    /// This is the same instance handed to the base constructor, and no values are copied out of
    /// it, so every edit goes straight into this DM.
    /// </summary>
    private DeleteModelRelationsTaskDM dm;

    public DeleteModelRelationsTaskVM(DeleteModelRelationsTaskDM dm) : base(dm)
    {
        this.dm = dm;
    }

    public Filters.SolidRelationExistsFilter.SolidRelationExistsFilterSearchIn SearchIn
    {
      get => dm.SearchIn;
      // The current value comes from the getter, so SetDmProperty receives the DM's value as it
      // was before the write.
      set => this.SetDmProperty(val => dm.SearchIn = val, SearchIn, value);
    }

    public bool CommentOutInsteadOfDeleting
    {
      get => dm.CommentOutInsteadOfDeleting;
      set => this.SetDmProperty(val => dm.CommentOutInsteadOfDeleting = val, CommentOutInsteadOfDeleting, value);
    }

    public bool DisableFailureCheck
    {
      get => dm.DisableFailureCheck;
      set => this.SetDmProperty(val => dm.DisableFailureCheck = val, DisableFailureCheck, value);
    }

    public System.Collections.ObjectModel.ObservableCollection<ModelProcessorControls.DataClasses.RegexValue> Lines
    {
      // The getter returns the DM's own collection, so items added or removed in the UI change the
      // DM directly without passing through SetDmProperty.
      get => dm.Lines;
      set => this.SetDmProperty(val => dm.Lines = val, Lines, value);
    }

    public ModelProcessorControls.DataClasses.RegexValue DeleteBlockBegin
    {
      get => dm.DeleteBlockBegin;
      set => this.SetDmProperty(val => dm.DeleteBlockBegin = val, DeleteBlockBegin, value);
    }

    public ModelProcessorControls.DataClasses.RegexValue DeleteBlockEnd
    {
      get => dm.DeleteBlockEnd;
      set => this.SetDmProperty(val => dm.DeleteBlockEnd = val, DeleteBlockEnd, value);
    }

    public bool AutoFindEndIf
    {
      get => dm.AutoFindEndIf;
      set => this.SetDmProperty(val => dm.AutoFindEndIf = val, AutoFindEndIf, value);
    }
  }

  /// <summary>
  /// Interaction logic for DeleteModelRelationsTaskView.xaml
  /// </summary>
  public partial class DeleteModelRelationsTaskView : UserControl
  {
    public DeleteModelRelationsTaskView(DeleteModelRelationsTaskVM viewModel)
    {
      // The view model is set as the DataContext before InitializeComponent runs.
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
