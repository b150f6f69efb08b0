/*
 * Menu item that carries a UI object, stored untyped as object.
 */
namespace ModelProcessor.ViewModels.MenuItem {
  interface IGTMenuHasUi {
    public object Ui {get; set; } 
  }
}
