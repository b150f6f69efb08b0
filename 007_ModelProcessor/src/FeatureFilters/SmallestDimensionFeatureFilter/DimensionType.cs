/*
 * Four dimension kinds with explicit values 0 to 3, each tagged with an uppercase GTXmlEnumValue
 * string matching its name.
 */
using CyraRel.Attributes;

namespace ModelProcessor.FeatureFilters.SmallestDimensionFeatureFilter
{
    [GTXmlType("DimensionType")]
    public enum DimensionType
    {
        [GTXmlEnumValue("LINEAR")]
        LINEAR = 0,

        [GTXmlEnumValue("RADIAL")]
        RADIAL = 1,

        [GTXmlEnumValue("DIAMETER")]
        DIAMETER = 2,
        
        [GTXmlEnumValue("ANGULAR")]
        ANGULAR = 3,
    }
}
