/*
 * Three body states, Any, Empty and NoGeometry, each tagged with a GTXmlEnumValue string matching
 * its name.
 */
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource.BodyFilter;

[GTXmlType("FilterBodyState")]
public enum FilterBodyState
{
    [GTXmlEnumValue("Any")]
    Any,
    
    [GTXmlEnumValue("Empty")]
    Empty,
    
    [GTXmlEnumValue("NoGeometry")]
    NoGeometry,
}
