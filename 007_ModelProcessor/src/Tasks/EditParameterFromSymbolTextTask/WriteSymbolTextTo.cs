/*
 * Chooses whether symbol text is written to the drawing or its current model; XML names match
 * member names.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.EditParameterFromSymbolTextTask
{
    [GTXmlType("WriteSymbolTextTo")]
    public enum WriteSymbolTextTo
    {
        [GTXmlEnumValue("Drawing")] Drawing,
        [GTXmlEnumValue("CurrentDrawingModel")] CurrentDrawingModel,
    }
}
