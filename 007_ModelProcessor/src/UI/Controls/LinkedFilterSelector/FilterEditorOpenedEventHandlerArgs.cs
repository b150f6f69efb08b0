/*
 * Handler signature for the filter editor opened event, taking the sender and a
 * FilterEditorOpenedEventHandlerArgs.
 */
namespace ModelProcessor.UI.Controls.LinkedFilterSelector {
  public delegate void FilterEditorOpenedEventHandler(object sender, FilterEditorOpenedEventHandlerArgs args);
}
