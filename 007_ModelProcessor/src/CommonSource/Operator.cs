using CyraRel.Attributes;
// ReSharper disable InconsistentNaming

namespace ModelProcessor.CommonSource
{
    /// <summary>
    /// Serialized as operator symbols, not member names, so stored filters contain text such as
    /// "&lt;=" or "&amp;&amp;".
    /// </summary>
    [GTXmlType("Operator")]
    public enum Operator
    {
        /// <summary>
        /// The symbol strings must stay unique, or a stored operator could not be read back
        /// unambiguously.
        /// </summary>
        [GTXmlEnumValue("=")]
        Equal,
        [GTXmlEnumValue("<=")]
        LessEqual,
        [GTXmlEnumValue("<")]
        Less,
        [GTXmlEnumValue(">")]
        Greater,
        [GTXmlEnumValue(">=")]
        GreaterEqual,
        [GTXmlEnumValue("&&")]
        And,
        [GTXmlEnumValue("||")]
        Or,
        [GTXmlEnumValue("!=")]
        NotEqual
    }
}
