/*
 * Turns one legacy filter element into a new filter node, with an out flag for conjunction.
 */
using System;
using System.Xml;

namespace BraleNia.Converter
{
    public interface ILegacyFilter
    {
        ModelProcessor.Filters.AbsFilterNodeVM Convert(XmlElement filterNode, out bool isConjunction);
    }
}
