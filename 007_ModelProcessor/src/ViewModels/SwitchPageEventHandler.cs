/*
 * Handler signature for page switch events, which carry a SwitchPageEventArgs.
 */
namespace ModelProcessor.ViewModels {
  public delegate void SwitchPageEventHandler(object sender, SwitchPageEventArgs args);
}
