/*
 * Target display style a view's model display is replaced with, serialized to XML under the member
 * names.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.ReplaceViewModelDisplay
{
    [GTXmlType("ViewModelDisplayTo")]
    public enum ViewModelDisplayTo
    {
        /// <summary>
        /// Without All, values start at 0, one lower than the same names in ViewModelDisplayFrom.
        /// </summary>
        [GTXmlEnumValue("Default")] Default = 0,
        [GTXmlEnumValue("FollowEnvironment")] FollowEnvironment = 1,
        [GTXmlEnumValue("Wireframe")] Wireframe = 2,
        [GTXmlEnumValue("HiddenLine")] HiddenLine = 3,
        [GTXmlEnumValue("NoHidden")] NoHidden = 4,
        [GTXmlEnumValue("Shaded")] Shaded = 5,
    }
}
