using System.Collections.ObjectModel;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;

namespace ModelProcessor.Tasks.MoveSymbolTask
{
  /// <summary>
  /// Task View Model for Move Symbol
  /// </summary>
  [SettingsView(typeof(MoveSymbolTaskView))]
  sealed public class MoveSymbolTaskVM : AbsTaskVM
  {
    private MoveSymbolTaskDM dataModel;

    public MoveSymbolTaskVM(MoveSymbolTaskDM dm) : base(dm)
    {
      dataModel = dm;
    }

    #region Public members
    /// <summary>
    /// SymbolId/value set (Symbol to Move)
    /// </summary>
    public ObservableCollection<RegexValueQuintuple> Symbols
    { 
      get { return dataModel.Symbols;}
      // Replacing the whole list goes through SetDmProperty; edits to items inside the list do not
      // pass through this setter.
      set {SetDmProperty(val => dataModel.Symbols = val, Symbols, value);}
    }
    #endregion Public members

  }
}
