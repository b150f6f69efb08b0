/*
 * Exposes the cell, position and sheet strings of a table-on-drawing filter's data model for
 * binding in its settings view. Each getter reads the data model directly, and each setter hands a
 * write lambda, the current value and the new value to the base class's SetDmProperty.
 */
namespace ModelProcessor.Filters.TableOnDrawingFilter;

using CommunityToolkit.Mvvm.ComponentModel;


[FilterSettingsView(typeof(TableOnDrawingFilterView))]
public sealed class TableOnDrawingFilterVM : AbsFilterVM {
  private TableOnDrawingFilterDM dm;

  public TableOnDrawingFilterVM(TableOnDrawingFilterDM dataModel) : base(dataModel) {
    dm = dataModel;
  }

  public string Cell {
    get => dm.Cell;
    set => SetDmProperty(val => dm.Cell = val, dm.Cell, value);
  }

  public string Position {
    get => dm.Position;
    set => SetDmProperty(val => dm.Position = val, dm.Position, value);
  }

  public string Sheet {
    get => dm.Sheet;
    set => SetDmProperty(val => dm.Sheet = val, dm.Sheet, value);
  }
}
