/*
 * Base for the nodes of the MTE input tree read from YAML. A subclass's FromYaml can call
 * ParseName to read the required "name" key and ChildrenFromYaml to turn a "fields" sequence into
 * typed child nodes. Each child chooses its class from its "type" string and then parses itself.
 * CloneFrom deep-copies the child list by cloning each child, and Equals compares children in
 * order together with the name.
 */
using CyraRel.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using YamlDotNet.RepresentationModel;

namespace MTE.MTEData;

/// <summary>
/// Abstract class for all input definitions and structures from MTE Yaml.
/// </summary>
public abstract class AbsMTEInputNodeDM : IFromYaml, ICloneable
{
	/// <summary>
	/// Shared key nodes used to look up entries in YAML mapping children.
	/// </summary>
	public static readonly YamlScalarNode FieldsName = new YamlScalarNode("fields");
	public static readonly YamlScalarNode TypeName = new YamlScalarNode("type");
	public static readonly YamlScalarNode CaptionName = new YamlScalarNode("caption");
	public static readonly YamlScalarNode TooltipName = new YamlScalarNode("tooltip");
	public static readonly YamlScalarNode WatermarkName = new YamlScalarNode("watermark");
	public static readonly YamlScalarNode DialogTitleName = new YamlScalarNode("dialogTitle");
	public static readonly YamlScalarNode SaveDialogName = new YamlScalarNode("saveDialog");
	public static readonly YamlScalarNode FileExtensionName = new YamlScalarNode("fileExtension");
	public static readonly YamlScalarNode NameName = new YamlScalarNode("name");
	public static readonly YamlScalarNode DefaultValueName = new YamlScalarNode("default");

	[field: GTXmlField("Name")]
	public string? Name { get; set; }

	/// <summary>
	/// A list of sub-definitions.
    /// e.g., fields of a group that has multiple fields inside.
	/// </summary>
	[field: GTXmlField("Children")]
	public List<AbsMTEInputNodeDM> Children { get; set; } = new();

	protected AbsMTEInputNodeDM() { }

	/// <inheritdoc/>
	public abstract void FromYaml(YamlNode node);
	public abstract AbsMTEInputNodeDM Clone();

	/// <summary>
	/// Throws if the name key is missing, is not a scalar, or is blank; for example "name: '  '"
	/// fails with "must not be empty". typeName is used only in the message for a missing key.
	/// </summary>
	protected void ParseName(YamlMappingNode node, string typeName)
	{
		if (node.Children.TryGetValue(NameName, out YamlNode? nameNode))
		{
			if (nameNode.NodeType != YamlNodeType.Scalar)
			{
				throw new YamlParseException("The name must be a scalar string", nameNode);
			}

			string nameValue = ((YamlScalarNode)nameNode).Value;
			if (string.IsNullOrWhiteSpace(nameValue))
			{
				throw new YamlParseException("The name must not be empty", nameNode);
			}

			Name = nameValue;
		}
		else
		{
			throw new YamlParseException($"All {typeName} fields must have a name!", node);
		}
	}


	/// <summary>
	/// Appends to Children without clearing it, so calling this twice adds the same fields twice.
	/// Children are added in sequence order, and only after their own FromYaml succeeds. If a later
	/// element throws, the children already parsed stay in the list.
	/// </summary>
	protected void ChildrenFromYaml(YamlNode fieldsNode)
	{
		if (fieldsNode.NodeType != YamlNodeType.Sequence)
		{
			throw new YamlParseException($"Expected a list of fields, got a {fieldsNode.NodeType}", fieldsNode);
		}

		foreach (YamlNode child in ((YamlSequenceNode)fieldsNode).Children)
		{
			if (child.NodeType != YamlNodeType.Mapping)
			{
				throw new YamlParseException($"Expected a mapping as list element in fields, got a {child.NodeType}", child);
			}

			YamlMappingNode childMapping = (YamlMappingNode)child;
			if (childMapping.Children.TryGetValue(TypeName, out YamlNode? valueTypeNode))
			{
				if (valueTypeNode.NodeType != YamlNodeType.Scalar)
				{
					throw new YamlParseException($"Expected a scalar string as type node, got a {valueTypeNode.NodeType}", valueTypeNode);
				}

				string valueType = ((YamlScalarNode)valueTypeNode).Value;
				// For example "type: group" creates an MTEGroupInputDM, while "type: number" hits
				// the non-null catch-all arm and throws "Unknown type: number". The null arm
				// catches a scalar with no value.
				AbsMTEInputNodeDM dmChild = valueType switch
				{
	                "string" => new MTEStringInputDM(),
					"filePath" => new MTEFilePathInputDM(),
					"folderPath" => new MTEFolderPathInputDM(),
					"label" => new MTELabelInputDM(),
					"group" => new MTEGroupInputDM(),
					"checkGroup" => new MTECheckGroupInputDM(),
					{ } => throw new YamlParseException($"Unknown type: {valueType}", valueTypeNode),
					null => throw new YamlParseException($"Null type", valueTypeNode)
				};

				// The child receives its whole mapping, including the type key.
				dmChild.FromYaml(child);
				Children.Add(dmChild);
			}
			else
			{
				throw new YamlParseException($"Missing {TypeName.Value} in field", child);
			}
		}
	}

	/// <summary>
	/// Clears before copying, so any existing children are discarded rather than merged.
	/// </summary>
	public virtual void CloneFrom(object instance)
	{
		Children.Clear();
		Children.AddRange(((AbsMTEInputNodeDM)instance).Children.Select(c => c.Clone()));

		Name = ((AbsMTEInputNodeDM)instance).Name;
	}

	object ICloneable.Clone()
	{
		return Clone();
	}

	/// <summary>
	/// Child order matters because SequenceEqual calls each child's Equals pairwise. Names count as
	/// equal when both are null, or when a non-null name matches the other character by character.
	/// </summary>
	protected bool Equals(AbsMTEInputNodeDM other)
	{
		return Children.SequenceEqual(other.Children)
			&& (Name is null && other.Name is null || Name?.SequenceEqual(other.Name) == true);
	}

	public override string ToString()
	{
		return $@"Name ""{Name}"" with children: [{string.Join(", ", Children.Select(c => c.ToString()))}]";
	}
}
