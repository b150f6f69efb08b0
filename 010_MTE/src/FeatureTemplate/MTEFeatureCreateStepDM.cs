/*
 * Describes one step that creates a feature: the feature type, a name, creation options, a feature
 * tree and whether to skip when the feature already exists. FromYaml fills these from a mapping
 * whose create key gives the type, and MTEFeatureTreeNodeRootDM parses the tree. CloneFrom copies
 * every field, including a deep copy of the tree. Equals compares the fields, using ordinal
 * comparison for strings.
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


    [GTXmlType("MTEGenerateFeature")]
    public sealed class MTEFeatureCreateStepDM : AbsMTEFeatureGenerationStepDM, IFromYaml, IDeepCopyable<MTEFeatureCreateStepDM>, IEquatable<MTEFeatureCreateStepDM>
    {
        [field: GTXmlField("FeatureType")] public string FeatureType { get; set; } = "";
        [field: GTXmlField("Name")] public string Name { get; set; } = "";
        [field: GTXmlField("CreateOpts")] public ObservableCollection<string> CreateOpts { get; set; } = [];
        [field: GTXmlField("Tree")] public MTEFeatureTreeNodeRootDM Tree { get; set; } = new();
        [field: GTXmlField("SkipIfExists")] public bool SkipIfExist { get; set; } = false;

        private static readonly YamlScalarNode CreateOptsName = new("createOpts");
        private static readonly YamlScalarNode NameName = new("name");
        private static readonly YamlScalarNode TreeName = new("tree");
        private static readonly YamlScalarNode SkipExistsName = new("skipIfExist");
        /// <summary>
        /// The presence of this key marks a step entry as a create step in
        /// FeatureTemplateDM.ParseSteps. Its value is the feature type.
        /// </summary>
        public static readonly YamlScalarNode YamlKey = new("create");

        public void FromYaml(YamlNode node)
        {
            if (node.NodeType != YamlNodeType.Mapping)
            {
                throw new YamlParseException($"Expected mapping as create node, got {node.NodeType}", node);
            }
            YamlMappingNode map = (YamlMappingNode)node;
            // createOpts is optional and may be one string or a list. The old options are cleared
            // first, so a present key replaces them and a missing key keeps them.
            if (map.Children.TryGetValue(CreateOptsName, out YamlNode? nCreateOpts))
            {
                CreateOpts.Clear();
                foreach (string opt in MTEParser.ParseStringListOrSingleString(nCreateOpts))
                {
                    CreateOpts.Add(opt);
                }
            }
            // name is optional, and a scalar with no value gives an empty name.
            if (map.Children.TryGetValue(NameName, out YamlNode? nName))
            {
                if (nName.NodeType != YamlNodeType.Scalar)
                {
                    throw new YamlParseException($"Expected scalar name, got {nName.NodeType}", nName);
                }
                Name = ((YamlScalarNode)nName).Value ?? "";
            }
            // The create key and the tree key are required and throw when missing. Because
            // createOpts and name are handled first, a failure here can leave those two already
            // updated on this object.
            if (map.Children.TryGetValue(YamlKey, out YamlNode? nType))
            {
                if (nType.NodeType != YamlNodeType.Scalar)
                {
                    throw new YamlParseException($"Expected scalar type, got {nType.NodeType}", nType);
                }
                FeatureType = ((YamlScalarNode)nType).Value ?? throw new YamlParseException("Got a null feature type", nType);
            }
            else
            {
                throw new YamlParseException("Expected a feature type", map);
            }
            if (map.Children.TryGetValue(TreeName, out YamlNode? nTree))
            {
                // A fresh root is created before parsing, so no nodes from an earlier tree remain.
                Tree = new();
                Tree.FromYaml(nTree);
            }
            else
            {
                throw new YamlParseException("Expected a tree", map);
            }
            if (map.Children.TryGetValue(SkipExistsName, out YamlNode? nSkipIfExists))
            {
                if (nSkipIfExists.NodeType != YamlNodeType.Scalar)
                {
                    throw new YamlParseException($"Expected scalar skipIfExist, got {nSkipIfExists.NodeType}", nSkipIfExists);
                }
                string nSkipIfExistsStr = (((YamlScalarNode)nSkipIfExists).Value ?? throw new YamlParseException("Got a null feature type", nSkipIfExists));
                // bool.TryParse accepts true or false in any letter case, so skipIfExist: True
                // works while yes or 1 throws.
                if (bool.TryParse(nSkipIfExistsStr, out bool b))
                {
                    SkipIfExist = b;
                }
                else
                {
                    throw new YamlParseException("Not a valid bool: " + nSkipIfExistsStr, nSkipIfExists);
                }
            }
        }

        public override MTEFeatureCreateStepDM Clone()
        {
            MTEFeatureCreateStepDM dm = new() { };
            dm.CloneFrom(this);
            return dm;
        }

        public override void CloneFrom(object instance)
        {
            FeatureType = ((MTEFeatureCreateStepDM)instance).FeatureType;
            Name = ((MTEFeatureCreateStepDM)instance).Name;
            // Copies the option strings into a new collection, so edits to one step's options do
            // not reach the other.
            CreateOpts = new(((MTEFeatureCreateStepDM)instance).CreateOpts);
            SkipIfExist = ((MTEFeatureCreateStepDM)instance).SkipIfExist;
            // Tree.Clone gives the copy its own tree rather than sharing the source's.
            Tree = ((MTEFeatureCreateStepDM)instance).Tree.Clone();
            base.CloneFrom(instance);
        }
        public bool Equals(MTEFeatureCreateStepDM? other)
        {
            if (other is null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // With ordinal comparison, names or types that differ only in letter case are unequal.
            return base.Equals(other) && FeatureType.Equals(other.FeatureType, StringComparison.Ordinal) && Name.Equals(other.Name, StringComparison.Ordinal) && CreateOpts.SequenceEqual(other.CreateOpts) && FeatureType.Equals(other.FeatureType, StringComparison.Ordinal) && SkipIfExist == other.SkipIfExist && Tree.Equals(other.Tree);
        }

        public override bool Equals(object? obj)
        {
            return ReferenceEquals(this, obj) || (obj is MTEFeatureCreateStepDM dm && Equals(dm));
        }

        public override string ToString()
        {
            return $"{base.ToString()} - Create Feature \"{Name}\" type {FeatureType} with opts [{string.Join(", ", CreateOpts)}] (skip if exists {SkipIfExist}): Tree {Tree}";
        }
    }
}
