/*
 * Five execution scopes, Prt, Asm, Drw, Instance and CurrentModel, each tagged with a
 * GTXmlEnumValue string matching its name.
 */
using CyraRel.Attributes;
// ReSharper disable InconsistentNaming

namespace ModelProcessor.CommonSource.Enums
{
    [GTXmlType("MpuExecuteScope")]
    public enum MpuExecuteScope
    {
        [GTXmlEnumValue("Prt")]
        Prt,

        [GTXmlEnumValue("Asm")]
        Asm,

        [GTXmlEnumValue("Drw")]
        Drw,

        [GTXmlEnumValue("Instance")]
        Instance,

        [GTXmlEnumValue("CurrentModel")]
        CurrentModel
    }
}
