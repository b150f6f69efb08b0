/*
 * Menu item that holds language keys for its label and tool tip, not the texts themselves.
 */
namespace ModelProcessor.ViewModels.MenuItem {
  public interface IGTMenuItem {
    string LabelLangKey { get; set; }
    string ToolTipLangKey { get; set; }
  }
}
