/*
 * Holds a feature template as an ordered list of generation steps, which can be built from YAML,
 * deep-copied and compared as a value. ParseSteps reads the steps list from a mapping and picks a
 * step type by the key each entry carries. FromYaml runs ParseSteps on the template's own mapping,
 * and the if step runs it again on its own mapping, so if steps can hold further steps. Clone and
 * CloneFrom copy each step through its own Clone, and Equals compares the base data and then the
 * steps in order.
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
    [GTXmlType("MTEFeatureTemplate")]
    public sealed class FeatureTemplateDM : AbsMTEDataDM, IFromYaml, IEquatable<FeatureTemplateDM>, IDeepCopyable<FeatureTemplateDM>
    {
        [field: GTXmlField("Steps")] public ObservableCollection<AbsMTEFeatureGenerationStepDM> Steps { get; set; } = [];

        /// <summary>
        /// Returns an empty collection when the mapping has no steps key. A steps value that is not
        /// a list, or an entry that is not a mapping, throws, and the offending node is passed
        /// along for the error position.
        /// </summary>
        public static ObservableCollection<AbsMTEFeatureGenerationStepDM> ParseSteps(YamlMappingNode map)
        {
            ObservableCollection<AbsMTEFeatureGenerationStepDM> rVal = [];
            if (map.Children.TryGetValue(StepsName, out YamlNode? sNodes))
            {
                if (sNodes.NodeType != YamlNodeType.Sequence)
                {
                    throw new YamlParseException($"Expected a list of steps, got a {sNodes.NodeType}", sNodes);
                }
                YamlSequenceNode steps = (YamlSequenceNode)sNodes;
                foreach (YamlNode step in steps.Children)
                {
                    if (step.NodeType != YamlNodeType.Mapping)
                    {
                        throw new YamlParseException($"Expected mapping as step, got a {step.NodeType}", step);
                    }
                    YamlMappingNode stepMap = (YamlMappingNode)step;
                    // Step types are tried in the order create, rename, move, if, and the first
                    // key found wins. So an entry that holds both a create key and an if key
                    // becomes a create step.
                    if (stepMap.Children.ContainsKey(MTEFeatureCreateStepDM.YamlKey))
                    {
                        MTEFeatureCreateStepDM dm = new();
                        dm.FromYaml(step);
                        rVal.Add(dm);
                    }
                    else if (stepMap.Children.ContainsKey(MTEFeatureRenameStepDM.YamlKey))
                    {
                        MTEFeatureRenameStepDM dm = new();
                        dm.FromYaml(step);
                        rVal.Add(dm);
                    }
                    else if (stepMap.Children.ContainsKey(MTEFeatureMoveStepDM.YamlKey))
                    {
                        MTEFeatureMoveStepDM dm = new();
                        dm.FromYaml(step);
                        rVal.Add(dm);
                    }
                    else if (stepMap.Children.ContainsKey(MTEFeatureIfStepDM.YamlKey))
                    {
                        MTEFeatureIfStepDM dm = new();
                        dm.FromYaml(step);
                        rVal.Add(dm);
                    }
                    else
                    {
                        // Names the first key of the entry in the message, or <Empty> when the
                        // mapping has no keys at all.
                        throw new YamlParseException("Unknown Step \"" + stepMap.Children.Keys.Select(n => n.ToString() ?? "").FirstOrDefault("<Empty>") + "\"", step);
                    }
                }
            }
            return rVal;
        }
        public void FromYaml(YamlNode node)
        {
            if (node.NodeType != YamlNodeType.Mapping)
            {
                throw new YamlParseException($"Expected Mapping as feature generator node, got {node.NodeType}", node);
            }
            YamlMappingNode map = (YamlMappingNode)node;
            // Replaces Steps with a new collection rather than adding to it, so parsing twice
            // leaves only the second list.
            Steps = ParseSteps(map);
        }

        public override FeatureTemplateDM Clone()
        {
            FeatureTemplateDM dm = new() { };
            dm.CloneFrom(this);
            return dm;
        }

        public override void CloneFrom(object instance)
        {
            // Each step is cloned, so the copy and the source share no step objects. Steps is set
            // before the base class copies its own data.
            Steps = new(((FeatureTemplateDM)instance).Steps.Select(s => s.Clone()));
            base.CloneFrom(instance);
        }
        public bool Equals(FeatureTemplateDM? other)
        {
            if (other is null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // SequenceEqual compares the steps pairwise through each step's Equals, so the same
            // steps in a different order count as different.
            return base.Equals(other) && Steps.SequenceEqual(other.Steps);
        }

        public override bool Equals(object? obj)
        {
            return ReferenceEquals(this, obj) || (obj is FeatureTemplateDM dm && Equals(dm));
        }

        public override string ToString()
        {
            return $"MTE Feature Template {base.ToString()} with steps [{string.Join(", ", Steps.Select(s => s.ToString()))}]";
        }
    }
}
