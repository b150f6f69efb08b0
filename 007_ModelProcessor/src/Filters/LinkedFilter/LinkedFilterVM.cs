using ModelProcessor.UI;

namespace ModelProcessor.Filters.LinkedFilter;

/// <summary>
/// The path is set when the link is made; there is nothing to edit, so the empty view is used.
/// </summary>
[FilterSettingsView(typeof(EmptyUi<LinkedFilterVM>))]
public sealed class LinkedFilterVM : AbsFilterVM
{
   private readonly LinkedFilterDM _dataModel;

   public LinkedFilterVM(LinkedFilterDM dataModel) : base(dataModel)
   {
      _dataModel = dataModel;
   }

   public override LinkedFilterDM DataModel => _dataModel;

   public string LinkedPath
   {
      get => DataModel.LinkedPath;
      set => SetDmProperty(val => DataModel.LinkedPath = val, DataModel.LinkedPath, value);
   }
}
