/*
 * Four simplified representation kinds, UserDefined, Graphics, Geometric and Symbolic, valued 0 to
 * 3. UserDefined is the default value, and each GTXmlEnumValue string matches its name.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.SetSimplifiedRepresentationTask {
  [GTXmlType("SetSimpRepKind")]
  public enum SetSimpRepKind {
                   [GTXmlEnumValue("UserDefined")]
                   UserDefined,
                   [GTXmlEnumValue("Graphics")]
                   Graphics,
                   [GTXmlEnumValue("Geometric")]
                   Geometric,
                   [GTXmlEnumValue("Symbolic")]
                   Symbolic
  }


}
