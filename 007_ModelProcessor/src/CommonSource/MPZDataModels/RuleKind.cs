/*
 * Include or exclude rule kinds; the XML type tag is BatchRuleKind, not RuleKind.
 */
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource.MPZDataModels
{
    [GTXmlType("BatchRuleKind")]
    public enum RuleKind
    {
        [GTXmlEnumValue("IncludeRule")]
        IncludeRule,

        [GTXmlEnumValue("ExcludeRule")]
        ExcludeRule
    }
}
