/*
 * Sixteen import file types with explicit values 0 to 15, each tagged with a GTXmlEnumValue string
 * matching its name. Because every integer is written out, reordering the lines leaves each
 * member's value unchanged, and a new member must take the next free number, 16, rather than rely
 * on its position.
 */
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource
{
    [GTXmlType("ImportFileTypes")]
    public enum ImportFileTypes
    {
        [GTXmlEnumValue("Creo_Part")] Creo_Part = 0,
        [GTXmlEnumValue("Creo_Assembly")] Creo_Assembly = 1,
        [GTXmlEnumValue("Creo_Drawing")] Creo_Drawing = 2,
        [GTXmlEnumValue("SolidWorks_Part")] SolidWorks_Part = 3,
        [GTXmlEnumValue("SolidWorks_Assembly")] SolidWorks_Assembly = 4,
        [GTXmlEnumValue("Catia_Part")] Catia_Part = 5,
        [GTXmlEnumValue("Catia_Product")] Catia_Product = 6,
       
        [GTXmlEnumValue("Step")] Step = 7,
        [GTXmlEnumValue("Iges")] Iges = 8,
        [GTXmlEnumValue("Inventor")] Inventor = 9,
        [GTXmlEnumValue("Parasolid")] Parasolid = 10,
        [GTXmlEnumValue("Dwg")] Dwg = 11,
        [GTXmlEnumValue("Dxf")] Dxf = 12,
        [GTXmlEnumValue("Creo_Element")] Creo_Element = 13, 
        [GTXmlEnumValue("Solid_Edge")] Solid_Edge = 14,
        [GTXmlEnumValue("Zip")] Zip = 15
    }
}
