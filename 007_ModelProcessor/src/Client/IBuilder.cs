/*
 * Contract for building an IGenericObject from an id, user variables, a graphic-value flag, object
 * type, document and data.
 */
using System.Collections.Generic;

namespace ModelProcessor.Client
{
    internal interface IBuilder
    {
        internal IGenericObject Build(
            int id,
            Dictionary<string, string> userVariable,
            bool isGraphicValue,
            MPClient.NativeGenObject.Types.ObjectType type,
            MPClient.Document doc,
            MPClient.Data data);
    }
}
