/*
 * Three presets for filling a combo box: all drawing models, all models in session or all combined
 * states. They are valued 0 to 2 and carry GTXmlEnumValue strings matching their names.
 */
using CyraRel.Attributes;
using ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.PresetComboBox;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.PresetComboBox {
  [GTXmlType("ComboBoxPreset")]
  public enum ComboBoxPreset {
    [GTXmlEnumValue("AllDrawingModels")]
    AllDrawingModels,

    [GTXmlEnumValue("AllModelsInSession")]
    AllModelsInSession,

    [GTXmlEnumValue("AllCombinedStates")]
    AllCombinedStates
  }


}
