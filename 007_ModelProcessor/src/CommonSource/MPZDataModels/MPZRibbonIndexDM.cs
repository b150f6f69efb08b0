/*
 * Holds a ribbon index as a list of entries, each pairing an action-list key string with a ribbon
 * model, tagged with the XML names RibbonIndex, Entry, ActionList and Ribbon; the field-targeted
 * attributes go on the auto-properties' backing fields.
 */
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource.MPZDataModels
{
    [GTXmlType("RibbonIndex")]
    public sealed class MPZRibbonIndexDM
    {
        [field: GTXmlField("Entry")]
        public List<Entry> Entries { get; } = [];
        
        public MPZRibbonIndexDM()
        {
        }
        
        [GTXmlType("Entry")]
        public sealed class Entry
        {
            [field: GTXmlField("ActionList")]
            public string ActionListKey { get; set; } = "";
            
            [field: GTXmlField("Ribbon")]
            public MPZRibbonDM Ribbon { get; set; } = new MPZRibbonDM();
            
            public Entry()
            {
            }
        }
    }
}
