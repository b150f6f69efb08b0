/*
 * Model kinds for XML mapping. GTXmlType names the enum, and each GTXmlEnumValue gives a member's
 * three-letter XML value, for example Assembly as "Asm".
 */
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource
{
    [GTXmlType("CreoModelKind")]
    public enum CreoModelKind
    {
        [GTXmlEnumValue("Prt")]
        Part = 0,

        [GTXmlEnumValue("Asm")]
        Assembly = 1,

        [GTXmlEnumValue("Drw")]
        Drawing = 2,

        [GTXmlEnumValue("Frm")]
        Frame = 3,

        [GTXmlEnumValue("Lay")]
        Notebook = 4,

        [GTXmlEnumValue("Mfg")]
        Manufacturing = 5,

        [GTXmlEnumValue("S2d")]
        Sketch = 6,
    }
}
