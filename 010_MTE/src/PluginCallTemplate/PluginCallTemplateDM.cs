/*
 * Describes a call to a plugin function: the variable that will hold the plugin ID, the function
 * name, and a map from each argument name to its template string. FromYaml fills these from a YAML
 * mapping. Clone creates a fresh instance and CloneFrom copies these fields before handing over to
 * the base class for the shared MTE data. Equals adds these fields to the base comparison and
 * ignores the order of the inputs.
 */
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using MTE.MTEData;
using System;
using System.Collections.Generic;
using System.Linq;
using YamlDotNet.RepresentationModel;

namespace MTE.PluginCallTemplate;

[GTXmlType("MTEPluginCallTemplate")]
public sealed class PluginCallTemplateDM : AbsMTEDataDM, IFromYaml, IEquatable<PluginCallTemplateDM>, IDeepCopyable<PluginCallTemplateDM>
{
	private static readonly YamlScalarNode PluginIdVariableName = new YamlScalarNode("pluginIdVariable");
	private static readonly YamlScalarNode FunctionNameName = new YamlScalarNode("functionName");
	private static readonly YamlScalarNode FunctionInputsName = new YamlScalarNode("inputs");

	/// <summary>
	/// Marks an input entry that passes a form field through under its own name.
	/// </summary>
	private static readonly YamlScalarNode IdentityFieldName = new YamlScalarNode("pass");
	private static readonly YamlScalarNode InputKeyName = new YamlScalarNode("name");
	private static readonly YamlScalarNode InputValueName = new YamlScalarNode("value");

	/// <summary>
	/// The name of the variable that will contain the ID of the plugin to call.
	/// </summary>
	[field: GTXmlField("PluginIdVariable")]
	public string PluginIdVariable { get; set; } = "";

	/// <summary>
	/// The name of the plugin function to call.
	/// </summary>
	[field: GTXmlField("PluginFunctionName")]
	public string PluginFunctionName { get; set; } = "";

	/// <summary>
	/// The inputs.
	/// 
	/// Key: the name of the input as known by their MTE Template.
	/// Value: the MTE string template, supporting the usual variables.
	/// </summary>
	[field: GTXmlField("PluginFunctionInputs")]
	public Dictionary<string, string> PluginFunctionInputs { get; set; } = new();

	/// <summary>
	/// Keys that are absent leave the current values unchanged. Inputs are added to the existing
	/// dictionary, so a name that appears again overwrites the earlier entry.
	/// </summary>
	public void FromYaml(YamlNode node)
	{
		if (node.NodeType != YamlNodeType.Mapping)
		{
			throw new YamlParseException($"Expected Mapping as feature generator node, got {node.NodeType}", node);
		}

		YamlMappingNode mapping = (YamlMappingNode)node;

		if (mapping.Children.TryGetValue(PluginIdVariableName, out YamlNode? nameNode))
		{
			if (nameNode.NodeType != YamlNodeType.Scalar)
			{
				throw new YamlParseException($"Expected scalar name of ID variable, got {nameNode.NodeType}", nameNode);
			}

			// A scalar without a value is stored as an empty string instead of null.
			PluginIdVariable = ((YamlScalarNode)nameNode).Value ?? "";
		}

		if (mapping.Children.TryGetValue(FunctionNameName, out YamlNode? featureList))
		{
			if (featureList.NodeType != YamlNodeType.Scalar)
			{
				throw new YamlParseException($"Expected scalar name of Plugin Function, got {featureList.NodeType}", featureList);
			}

			PluginFunctionName = ((YamlScalarNode)featureList).Value ?? "";
		}

		// If an "inputs" key is present but is not a sequence, it is silently ignored.
		if (mapping.Children.TryGetValue(FunctionInputsName, out YamlNode? inputList) && inputList.NodeType == YamlNodeType.Sequence)
		{
			foreach (YamlNode child in ((YamlSequenceNode)inputList).Children)
			{
				// Shorthand form: "- path" becomes PluginFunctionInputs["path"] = "%field:path%".
				if (child.NodeType == YamlNodeType.Scalar)
				{
					string? scalarValue = ((YamlScalarNode)child).Value;
					if (scalarValue is not null && !string.IsNullOrWhiteSpace(scalarValue))
					{
						PluginFunctionInputs[scalarValue] = "%field:" + scalarValue + "%";
					}
					else
					{
						throw new YamlParseException("Expected not-null not-empty value of identity field", child);
					}
				}
				else if (child.NodeType == YamlNodeType.Mapping)
				{
					YamlMappingNode childMap = (YamlMappingNode)child;

					// "pass" is checked before "name", so a mapping holding both is treated as a
					// pass-through and its name and value are ignored.
					if (childMap.Children.TryGetValue(IdentityFieldName, out var identityFieldNode))
					{
						if (identityFieldNode.NodeType != YamlNodeType.Scalar)
						{
							throw new YamlParseException($"Expected scalar field input, got {identityFieldNode.NodeType}", identityFieldNode);
						}

						string? scalarValue = ((YamlScalarNode)identityFieldNode).Value;
						if (scalarValue is not null && !string.IsNullOrWhiteSpace(scalarValue))
						{
							PluginFunctionInputs[scalarValue] = "%field:" + scalarValue + "%";
						}
						else
						{
							throw new YamlParseException("Expected not-null not-empty value of identity field", child);
						}
					}
					else if (childMap.Children.TryGetValue(InputKeyName, out var keyNode))
					{
						if (keyNode.NodeType != YamlNodeType.Scalar)
						{
							throw new YamlParseException($"Expected scalar function argument name, got {keyNode.NodeType}", keyNode);
						}

						string? keyValue = ((YamlScalarNode)keyNode).Value;
						if (keyValue is not null && !string.IsNullOrWhiteSpace(keyValue))
						{
							if (childMap.Children.TryGetValue(InputValueName, out var valueNode))
							{
								if (valueNode.NodeType != YamlNodeType.Scalar)
								{
									throw new YamlParseException($"Expected scalar function argument value, got {valueNode.NodeType}", valueNode);
								}

								// A value key with no content stores an empty string.
								PluginFunctionInputs[keyValue] = ((YamlScalarNode)valueNode).Value ?? "";
							}
							else
							{
								throw new YamlParseException($"Missing value for function argument {keyValue}", keyNode);
							}
						}
						else
						{
							throw new YamlParseException("Expected not-null not-empty function argument name", keyNode);
						}

					}
				}
			}
		}
	}

	/// <summary>
	/// The base constructor is protected, so cloning goes through a new instance filled by
	/// CloneFrom.
	/// </summary>
	public override PluginCallTemplateDM Clone()
	{
		PluginCallTemplateDM other = new();
		other.CloneFrom(this);
		return other;
	}

	public override void CloneFrom(object instance)
	{
		PluginIdVariable = ((PluginCallTemplateDM)instance).PluginIdVariable;
		PluginFunctionName = ((PluginCallTemplateDM)instance).PluginFunctionName;
		// Builds a new dictionary so that later edits to either copy's inputs do not show up in
		// the other.
		PluginFunctionInputs = ((PluginCallTemplateDM)instance).PluginFunctionInputs.ToDictionary(e => e.Key, e => e.Value);
		// Runs last, after the fields specific to plugin calls, and copies title, description,
		// inputs and program details.
		base.CloneFrom(instance);
	}

	public bool Equals(PluginCallTemplateDM? other)
	{
		if (other is null)
		{
			return false;
		}

		if (ReferenceEquals(this, other))
			return true;

		// Sorting both input sets by key makes insertion order irrelevant; for example {a: 1, b:
		// 2} equals {b: 2, a: 1}.
		return base.Equals(other)
			&& PluginIdVariable == other.PluginIdVariable
			&& PluginFunctionName == other.PluginFunctionName
			&& PluginFunctionInputs.OrderBy(e => e.Key).SequenceEqual(other.PluginFunctionInputs.OrderBy(e => e.Key))
			;
	}

	public override bool Equals(object? obj)
	{
		if (ReferenceEquals(this, obj))
			return true;

		return obj is PluginCallTemplateDM other && Equals(other);
	}

	public override string ToString()
	{
		return $@"MTE Plugin Call ({PluginFunctionName}) Template {base.ToString()} from Plugin Id %{PluginIdVariable}% with inputs: {string.Join(", ", PluginFunctionInputs.Select(e => e.Key + @" """ + e.Value + @""""))}";
	}
}
