/*
 * Three option sets for applying an RGB appearance: when colored surfaces are overwritten, which
 * scope is covered, and whether the model, bodies or surfaces get the color. Each member's
 * GTXmlEnumValue string equals its name, and the first member of each enum is its value 0 default.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.SetAppearanceFromRGBTask {
  [GTXmlType("SetAppearanceOverwriteColoredSurfaces")]
  public enum SetAppearanceOverwriteColoredSurfaces {
    [GTXmlEnumValue("Always")]
    Always,

    [GTXmlEnumValue("OverwriteIfAlreadyColored")]
    OverwriteIfAlreadyColored,

    [GTXmlEnumValue("DoNotOverwrite")]
    DoNotOverwrite
  }

  [GTXmlType("SetAppearanceScope")]
  public enum SetAppearanceScope {
    [GTXmlEnumValue("CompleteModel")]
    CompleteModel,

    [GTXmlEnumValue("AllBodies")]
    AllBodies,

    [GTXmlEnumValue("AllModelSurfaces")]
    AllModelSurfaces,

    [GTXmlEnumValue("AllFeatureSurfaces")]
    AllFeatureSurfaces
  }

  [GTXmlType("SetAppearanceTo")]
  public enum SetAppearanceTo {
    [GTXmlEnumValue("Model")]
    Model,

    [GTXmlEnumValue("Bodies")]
    Bodies,

    [GTXmlEnumValue("Surfaces")]
    Surfaces
  }


}
