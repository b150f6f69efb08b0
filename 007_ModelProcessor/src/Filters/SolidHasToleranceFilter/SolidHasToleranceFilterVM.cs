/*
 * Exposes the tolerance version and tolerance class of a solid tolerance filter's data model for
 * binding in its settings view. Each getter reads the data model directly, and each setter hands a
 * write lambda, the current value and the new value to the base class's SetDmProperty.
 */
namespace ModelProcessor.Filters.SolidHasToleranceFilter;

using ModelProcessor.Tasks.SetToleranceTask;


[FilterSettingsView(typeof(SolidHasToleranceFilterView))]
public sealed class SolidHasToleranceFilterVM : AbsFilterVM {
  private SolidHasToleranceFilterDM dm;

  public SolidHasToleranceFilterVM(SolidHasToleranceFilterDM dataModel) : base(dataModel) {
    dm = dataModel;
  }

  public ToleranceVersion ToleranceVersion {
    get => dm.ToleranceVersion;
    set => SetDmProperty(val => dm.ToleranceVersion = val, dm.ToleranceVersion, value);
  }

  public ToleranceClass ToleranceClass {
    get => dm.ToleranceClass;
    set => SetDmProperty(val => dm.ToleranceClass = val, dm.ToleranceClass, value);
  }
}
