/*
 * Adds no members of its own and passes its data model straight to AbsFilterWithNameVM.
 */
namespace ModelProcessor.Filters.StyleStateExistsFilter;

[FilterSettingsView(typeof(StyleStateExistsFilterView))]
public sealed class StyleStateExistsFilterVM : AbsFilterWithNameVM {
  public StyleStateExistsFilterVM(StyleStateExistsFilterDM dataModel) : base(dataModel) { }
}
