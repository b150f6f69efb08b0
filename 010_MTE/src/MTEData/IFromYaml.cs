/*
 * Contract for types that fill their own state from a parsed YAML node.
 */
using YamlDotNet.RepresentationModel;

namespace MTE.MTEData
{
    public interface IFromYaml
    {
        void FromYaml(YamlNode node);
    }
}
