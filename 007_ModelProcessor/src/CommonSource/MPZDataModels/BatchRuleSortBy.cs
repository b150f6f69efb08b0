/*
 * Batch rule sort keys None, Name, Path or Date, each tagged with a GTXmlEnumValue string matching
 * its name.
 */
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource.MPZDataModels
{
    [GTXmlType("BatchRuleSortBy")]
    public enum BatchRuleSortBy
    {
        [GTXmlEnumValue("None")]
        None,

        [GTXmlEnumValue("Name")]
        Name,

        [GTXmlEnumValue("Path")]
        Path,

        [GTXmlEnumValue("Date")]
        Date
    }
}
