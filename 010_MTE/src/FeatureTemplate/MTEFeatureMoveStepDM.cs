/*
 * Describes a step that moves a named feature, holding the feature name, a target and an after
 * position as plain strings. FromYaml reads them from a mapping with the keys move, to and after.
 * CloneFrom copies the three strings, and Equals compares them ordinally.
 */
using System;
using CyraRel.Attributes;
using MTE.MTEData;
using ModelProcessorControls.DataClasses;
using YamlDotNet.RepresentationModel;

namespace MTE.FeatureTemplate
{


    [GTXmlType("MTEMoveFeature")]
    public sealed class MTEFeatureMoveStepDM : AbsMTEFeatureGenerationStepDM, IFromYaml, IEquatable<MTEFeatureMoveStepDM>, IDeepCopyable<MTEFeatureMoveStepDM>
    {
        [field: GTXmlField("After")] public string After { get; set; } = "";
        [field: GTXmlField("Name")] public string Name { get; set; } = "";
        /// <summary>
        /// To is stored under the XML field name MoveTo, while its YAML key is to.
        /// </summary>
        [field: GTXmlField("MoveTo")] public string To { get; set; } = "";
        private static readonly YamlScalarNode AfterName = new("after");
        private static readonly YamlScalarNode ToName = new("to");
        /// <summary>
        /// The presence of this key marks a step entry as a move step in
        /// FeatureTemplateDM.ParseSteps. Its value is the name of the feature to move.
        /// </summary>
        public static readonly YamlScalarNode YamlKey = new("move");

        public void FromYaml(YamlNode node)
        {
            if (node.NodeType != YamlNodeType.Mapping)
            {
                throw new YamlParseException($"Expected mapping as move node, got {node.NodeType}", node);
            }
            YamlMappingNode map = (YamlMappingNode)node;
            // All three keys are optional. A missing key leaves the current value, which is empty
            // on a fresh instance, and a scalar with no value also gives an empty string. For
            // example, move: A with to: B gives Name A, To B and an empty After.
            if (map.Children.TryGetValue(ToName, out YamlNode? nTo))
            {
                if (nTo.NodeType != YamlNodeType.Scalar)
                {
                    throw new YamlParseException($"Expected scalar move-to target, got {nTo.NodeType}", nTo);
                }
                To = ((YamlScalarNode)nTo).Value ?? "";
            }
            if (map.Children.TryGetValue(AfterName, out YamlNode? nAfter))
            {
                if (nAfter.NodeType != YamlNodeType.Scalar)
                {
                    throw new YamlParseException($"Expected scalar move-after target, got {nAfter.NodeType}", nAfter);
                }
                After = ((YamlScalarNode)nAfter).Value ?? "";
            }
            // A non-scalar value under any of the three keys throws, and the offending node is
            // passed along for the error position.
            if (map.Children.TryGetValue(YamlKey, out YamlNode? nName))
            {
                if (nName.NodeType != YamlNodeType.Scalar)
                {
                    throw new YamlParseException($"Expected scalar name, got {nName.NodeType}", nName);
                }
                Name = ((YamlScalarNode)nName).Value ?? "";
            }
        }

        public override MTEFeatureMoveStepDM Clone()
        {
            MTEFeatureMoveStepDM dm = new() { };
            dm.CloneFrom(this);
            return dm;
        }

        public override void CloneFrom(object instance)
        {
            Name = ((MTEFeatureMoveStepDM)instance).Name;
            After = ((MTEFeatureMoveStepDM)instance).After;
            To = ((MTEFeatureMoveStepDM)instance).To;
            base.CloneFrom(instance);
        }
        public bool Equals(MTEFeatureMoveStepDM? other)
        {
            if (other is null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Name, After and To must all match exactly, including letter case.
            return base.Equals(other) && Name.Equals(other.Name, StringComparison.Ordinal) && After.Equals(other.After, StringComparison.Ordinal) && To.Equals(other.To, StringComparison.Ordinal);
        }

        public override bool Equals(object? obj)
        {
            return ReferenceEquals(this, obj) || (obj is MTEFeatureMoveStepDM dm && Equals(dm));
        }

        public override string ToString()
        {
            return $"{base.ToString()} - Move {Name} to {To} / after {After}";
        }
    }
}
