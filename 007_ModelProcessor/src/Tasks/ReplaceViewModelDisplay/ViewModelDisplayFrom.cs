/*
 * Source display styles to match when replacing a view's model display, serialized to XML under
 * the member names.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.ReplaceViewModelDisplay
{
    [GTXmlType("ViewModelDisplayFrom")]
    public enum ViewModelDisplayFrom
    {
        /// <summary>
        /// All exists only here, so every other member is one higher than its namesake in
        /// ViewModelDisplayTo.
        /// </summary>
        [GTXmlEnumValue("All")] All = 0,
        [GTXmlEnumValue("Default")] Default = 1,
        [GTXmlEnumValue("FollowEnvironment")] FollowEnvironment = 2,
        [GTXmlEnumValue("Wireframe")] Wireframe = 3,
        [GTXmlEnumValue("HiddenLine")] HiddenLine = 4,
        [GTXmlEnumValue("NoHidden")] NoHidden = 5,
        [GTXmlEnumValue("Shaded")] Shaded = 6,
    }
}
