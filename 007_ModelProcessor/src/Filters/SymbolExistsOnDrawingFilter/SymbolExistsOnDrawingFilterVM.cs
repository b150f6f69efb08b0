/*
 * Adds no members of its own and passes its data model straight to AbsFilterWithNameVM for the
 * settings view.
 */
namespace ModelProcessor.Filters.SymbolExistsOnDrawingFilter;

[FilterSettingsView(typeof(SymbolExistsOnDrawingFilterView))]
public sealed class SymbolExistsOnDrawingFilterVM : AbsFilterWithNameVM {
  public SymbolExistsOnDrawingFilterVM(SymbolExistsOnDrawingFilterDM dataModel) : base(dataModel) { }
}
