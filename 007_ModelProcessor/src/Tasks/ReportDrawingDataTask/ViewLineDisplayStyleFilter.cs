/*
 * Seven view line display styles: Default and FollowEnvironment beside five named styles. Each
 * GTXmlEnumValue string matches its member name, and Default is value 0.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.ReportDrawingDataTask {
  [GTXmlType("ViewLineDisplayStyleFilter")]
  public enum ViewLineDisplayStyleFilter {
    [GTXmlEnumValue("Default")]
    Default,

    [GTXmlEnumValue("FollowEnvironment")]
    FollowEnvironment,

    [GTXmlEnumValue("HiddenLine")]
    HiddenLine,

    [GTXmlEnumValue("NoHidden")]
    NoHidden,

    [GTXmlEnumValue("Shaded")]
    Shaded,

    [GTXmlEnumValue("Wireframe")]
    Wireframe,

    [GTXmlEnumValue("ShadedWithEdges")]
    ShadedWithEdges
  }
}
