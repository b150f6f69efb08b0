/*
 * Three categories, Input, Panels and Labels; unlike the other enums here, it carries no XML
 * attributes.
 */
namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor {
  public enum UIDCategory {
    Input,
    Panels,
    Labels
  }

}
