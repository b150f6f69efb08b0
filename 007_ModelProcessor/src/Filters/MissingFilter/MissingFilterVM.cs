/*
 * Exposes a missing filter's MarkupText and LegacyType to its settings view; reads come from the
 * wrapped data model, and writes go through the inherited SetDmProperty, whose current value is
 * read back through the property getters.
 */
using GTViewModelPalette;
using ModelProcessor.CommonSource;

namespace ModelProcessor.Filters.MissingFilter;

/// <summary>
/// View model for the <see cref="MissingFilterDM"/> class.
/// </summary>
[FilterSettingsView(typeof(MissingFilterView))]
public sealed class MissingFilterVM : AbsFilterVM
{
   #region Model Wrappers
   private readonly MissingFilterDM _dataModel;

   public MissingFilterVM(MissingFilterDM dataModel) : base(dataModel)
   {
      _dataModel = dataModel;
   }

   public string MarkupText
   {
      get => _dataModel.MarkupText;
      set => SetDmProperty(val => _dataModel.MarkupText = val, MarkupText, value);
   }

   public string LegacyType
   {
      get => _dataModel.LegacyType;
      set => SetDmProperty(val => _dataModel.LegacyType = val, LegacyType, value);
   }
   #endregion
}
