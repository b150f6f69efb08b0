/*
 * Exposes where a solid relation filter searches, on top of what AbsFilterWithNameVM provides.
 * Reads come straight from the data model, and writes go through the base class's SetDmProperty.
 */
namespace ModelProcessor.Filters.SolidRelationExistsFilter;

[FilterSettingsView(typeof(SolidRelationExistsFilterView))]
public sealed class SolidRelationExistsFilterVM : AbsFilterWithNameVM {
  private SolidRelationExistsFilterDM dm;

  public SolidRelationExistsFilterVM(SolidRelationExistsFilterDM dataModel) : base(dataModel) {
    dm = dataModel;
  }

  public SolidRelationExistsFilterSearchIn SearchIn {
    get => dm.SearchIn;
    set => SetDmProperty(val => dm.SearchIn = val, dm.SearchIn, value);
  }
}
