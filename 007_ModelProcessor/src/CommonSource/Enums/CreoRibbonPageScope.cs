/*
 * Four ribbon page scopes, each tagged with a GTXmlEnumValue string matching its name.
 */
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource.Enums
{
    [GTXmlType("CreoRibbonPageScope")]
    public enum CreoRibbonPageScope
    {
        [GTXmlEnumValue("Prt")]
        Prt,
        [GTXmlEnumValue("Asm")]
        Asm,
        [GTXmlEnumValue("Drw")]
        Drw,
        /// <summary>
        /// nameof yields the string LandingPage, so renaming the member also renames its tag.
        /// </summary>
        [GTXmlEnumValue(nameof(LandingPage))]
        LandingPage,
    }
}
