/*
 * Adds no members of its own and passes its data model straight to AbsFilterWithNameVM for the
 * settings view.
 */
namespace ModelProcessor.Filters.SymbolExistsInDrawingFilter;

[FilterSettingsView(typeof(SymbolExistsInDrawingFilterView))]
public sealed class SymbolExistsInDrawingFilterVM : AbsFilterWithNameVM {
  public SymbolExistsInDrawingFilterVM(SymbolExistsInDrawingFilterDM dataModel) : base(dataModel) { }
}
