/*
 * Describes a conditional step made of a condition string and a nested list of steps. FromYaml
 * reads the condition from the if key and the nested steps from the same mapping through
 * FeatureTemplateDM.ParseSteps, so an if step can contain further if steps to any depth. CloneFrom
 * deep-copies the nested steps. Equals compares the condition ordinally and the steps in order.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System;
using CyraRel.Attributes;
using MTE.MTEData;
using ModelProcessorControls.DataClasses;
using YamlDotNet.RepresentationModel;

namespace MTE.FeatureTemplate
{


    [GTXmlType("MTEIfFeature")]
    public sealed class MTEFeatureIfStepDM : AbsMTEFeatureGenerationStepDM, IFromYaml, IEquatable<MTEFeatureIfStepDM>, IDeepCopyable<MTEFeatureIfStepDM>
    {
        [field: GTXmlField("Steps")] public ObservableCollection<AbsMTEFeatureGenerationStepDM> Steps { get; set; } = [];
        [field: GTXmlField("Condition")] public string Condition { get; set; } = "";
        public static readonly YamlScalarNode YamlKey = new("if");

        public void FromYaml(YamlNode node)
        {
            if (node.NodeType != YamlNodeType.Mapping)
            {
                throw new YamlParseException($"Expected mapping as move node, got {node.NodeType}", node);
            }
            YamlMappingNode map = (YamlMappingNode)node;
            // When this object comes from ParseSteps the if key is present, since that key
            // selected this type. A scalar with no value gives an empty condition.
            if (map.Children.TryGetValue(YamlKey, out YamlNode? nCond))
            {
                if (nCond.NodeType != YamlNodeType.Scalar)
                {
                    throw new YamlParseException($"Expected scalar if condition, got {nCond.NodeType}", nCond);
                }
                Condition = ((YamlScalarNode)nCond).Value ?? "";
            }
            // Steps is replaced with the parsed list, which is empty when the mapping has no steps
            // key.
            Steps = FeatureTemplateDM.ParseSteps(map);
        }

        public override MTEFeatureIfStepDM Clone()
        {
            MTEFeatureIfStepDM dm = new() { };
            dm.CloneFrom(this);
            return dm;
        }

        public override void CloneFrom(object instance)
        {
            Condition = ((MTEFeatureIfStepDM)instance).Condition;
            // Each nested step is cloned through its own Clone, which in turn recurses into any
            // nested if steps.
            Steps = new(((MTEFeatureIfStepDM)instance).Steps.Select(s => s.Clone()));
            base.CloneFrom(instance);
        }
        public bool Equals(MTEFeatureIfStepDM? other)
        {
            if (other is null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return base.Equals(other) && Condition.Equals(other.Condition, StringComparison.Ordinal) && Steps.SequenceEqual(other.Steps);
        }

        public override bool Equals(object? obj)
        {
            return ReferenceEquals(this, obj) || (obj is MTEFeatureIfStepDM dm && Equals(dm));
        }

        public override string ToString()
        {
            return $"{base.ToString()} - If {Condition}: {string.Join(", ", Steps.Select(s => s.ToString()))}";
        }
    }
}
