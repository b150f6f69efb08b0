/*
 * Turns YAML template files into feature-template and plugin-call data models, yielding one result
 * per YAML document in the stream. The FileInfo overload loads the whole file and reports a load
 * failure as a single result; the YamlStream overload then reads each document's optional
 * metadata, inputs, generator and functionCall sections in that order. Each document stops at its
 * first error, which becomes a result whose message gives the line and column. The static helpers
 * parse scalars, language maps, booleans and string lists, and report bad nodes by returning null
 * or by throwing YamlParseException with the offending node.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using MTE.FeatureTemplate;
using MTE.MTEData;
using MTE.PluginCallTemplate;
using ModelProcessorControls.DataClasses;
using YamlDotNet.RepresentationModel;

namespace MTE;

/// <summary>
/// Exception that carries the YAML node where parsing failed, so a caller can turn it into a line
/// and column.
/// </summary>
public class YamlParseException : Exception
{
	/// <summary>
	/// Shared placeholder used by the constructors that take no node, so those constructors never
	/// leave Position null.
	/// </summary>
	private static readonly YamlScalarNode defaultPos = new YamlScalarNode();

	private YamlNode pos;

	public YamlNode Position => pos;

	public YamlParseException() : this("", defaultPos)
	{
	}

	public YamlParseException(string message)
		: this(message, defaultPos)
	{
	}

	public YamlParseException(string message, YamlNode position, Exception innerException = null)
		: base(message, innerException)
	{
		pos = position;
	}

	public YamlParseException(string message, Exception innerException)
		: this(message, defaultPos, innerException)
	{
	}

	public YamlParseException(YamlNode pos)
		: this("Could not parse Yaml Node", pos)
	{
	}

	public YamlParseException(Exception innerException)
		: this("", defaultPos, innerException)
	{
	}
}

public static class MTEParser
{
	private static readonly YamlScalarNode MetadataName = new YamlScalarNode("metadata");

	private static readonly YamlScalarNode InputsName = new YamlScalarNode("inputs");

	private static readonly YamlScalarNode FeatureTemplateName = new YamlScalarNode("generator");

	private static readonly YamlScalarNode PluginCallTemplateName = new YamlScalarNode("functionCall");

	private static readonly YamlScalarNode MetadataNameName = new YamlScalarNode("title");

	private static readonly YamlScalarNode MetadataDescriptionName = new YamlScalarNode("description");

	private static readonly YamlScalarNode MetadataProgramNameName = new YamlScalarNode("programName");

	private static readonly YamlScalarNode MetadataProgramVersionName = new YamlScalarNode("programVersion");

	private static readonly YamlScalarNode MetadataModuleName = new YamlScalarNode("tool");

	private static readonly YamlScalarNode DefaultLangName = new YamlScalarNode("en");

	/// <summary>
	/// A missing key leaves the target untouched; a present key must parse as a translated string,
	/// otherwise this throws with the bad node as position.
	/// </summary>
	public static void MaybeLoadTranslatedString(YamlMappingNode map, Action<TranslatedString> property, YamlScalarNode propertyName)
	{
		if (!map.Children.TryGetValue(propertyName, out var value))
		{
			return;
		}
		TranslatedString translatedString = ParseTranslatedString(value);
		if (translatedString != null)
		{
			property(translatedString);
			return;
		}
		throw new YamlParseException("Invalid " + propertyName.Value + " node", value);
	}

	/// <summary>
	/// ParseBoolean already throws for non-scalars and for text that is not a bool, so only a
	/// scalar with a null value reaches the throw below.
	/// </summary>
	public static void MaybeLoadBoolean(YamlMappingNode map, Action<bool> property, YamlScalarNode propertyName)
	{
		if (!map.Children.TryGetValue(propertyName, out var value))
		{
			return;
		}
		bool? flag = ParseBoolean(value);
		if (flag.HasValue)
		{
			bool value2 = flag.GetValueOrDefault();
			property(value2);
			return;
		}
		throw new YamlParseException("Invalid " + propertyName.Value + " node", value);
	}

	/// <summary>
	/// A null or whitespace-only scalar is stored as an empty string, e.g. "programName:" with no
	/// value gives "".
	/// </summary>
	public static void MaybeLoadString(YamlMappingNode map, Action<string> property, YamlScalarNode propertyName)
	{
		if (!map.Children.TryGetValue(propertyName, out var value))
		{
			return;
		}
		if (value.NodeType == YamlNodeType.Scalar)
		{
			string value2 = ((YamlScalarNode)value).Value;
			if (string.IsNullOrWhiteSpace(value2))
			{
				property("");
			}
			else
			{
				property(value2);
			}
			return;
		}
		throw new YamlParseException("The " + propertyName.Value + " value must be a scalar string", value);
	}

	/// <summary>
	/// Lazy iterator: nothing is parsed until enumeration, and each document yields exactly one
	/// result, either the parsed templates or an error.
	/// </summary>
	public static IEnumerable<MTEParseResult> ParseMTEFile(YamlStream yaml, string filePath)
	{
		string errMsg = null;
		foreach (YamlDocument document in yaml.Documents)
		{
			// errMsg is shared across documents, so it is cleared before each new one.
			errMsg = null;
			if (document.RootNode.NodeType != YamlNodeType.Mapping)
			{
				yield return new MTEParseResult
				{
					FeatureTemplate = null,
					PluginCallTemplate = null,
					What = $"Expected mapping as root node, got {document.RootNode.NodeType}"
				};
				continue;
			}
			YamlMappingNode rootMapping = (YamlMappingNode)document.RootNode;
			// Defaults when metadata gives none: "dir/a.yaml" gets the title "a.yaml" and its full
			// path as description.
			TranslatedString metadataName = new TranslatedString(Path.GetFileName(filePath));
			TranslatedString metadataDescription = new TranslatedString(Path.GetFullPath(filePath));
			string programName = "";
			string programVersion = "";
			string toolName = "";
			if (rootMapping.Children.TryGetValue(MetadataName, out var metadata))
			{
				if (metadata.NodeType == YamlNodeType.Mapping)
				{
					YamlMappingNode metadataMap = (YamlMappingNode)metadata;
					if (metadataMap.Children.TryGetValue(MetadataNameName, out var nameNode))
					{
						TranslatedString name = ParseTranslatedString(nameNode);
						if (name != null)
						{
							metadataName = name;
						}
						else
						{
							yield return ErrorResult("Got invalid metadata " + MetadataNameName.Value, nameNode);
							// Abandons only this document; the outer loop moves on to the next
							// one.
							continue;
						}
					}
					if (metadataMap.Children.TryGetValue(MetadataDescriptionName, out var descriptionNode))
					{
						TranslatedString descr = ParseTranslatedString(descriptionNode);
						if (descr != null)
						{
							metadataDescription = descr;
						}
						else
						{
							yield return ErrorResult("Got invalid metadata " + MetadataDescriptionName.Value, descriptionNode);
							continue;
						}
					}
					// The delegates write straight into the locals above, so any fields loaded
					// before a throw keep their values, but the document is abandoned anyway.
					YamlNode errorPosition = null;
					try
					{
						MaybeLoadString(metadataMap, delegate(string val)
						{
							programName = val;
						}, MetadataProgramNameName);
						MaybeLoadString(metadataMap, delegate(string val)
						{
							programVersion = val;
						}, MetadataProgramVersionName);
						MaybeLoadString(metadataMap, delegate(string val)
						{
							toolName = val;
						}, MetadataModuleName);
					}
					catch (YamlParseException ex)
					{
						errMsg = ex.Message;
						errorPosition = ex.Position;
					}
					// errorPosition is declared anew in each section and set only in the catch, so
					// a stale errMsg from an earlier step cannot trigger this branch.
					if (errMsg != null && errorPosition != null)
					{
						yield return ErrorResult(errMsg, errorPosition);
						continue;
					}
				}
				else
				{
					yield return ErrorResult($"Expected mapping as metadata node, got {metadata.NodeType}", metadata);
					continue;
				}
			}
			// Stays empty when the document has no inputs section.
			MTEInputsDM inputs = new MTEInputsDM();
			if (rootMapping.Children.TryGetValue(InputsName, out var inputsNode))
			{
				YamlNode errorPosition = null;
				try
				{
					// Only YamlParseException is turned into an error result; any other exception
					// ends the whole enumeration.
					inputs.FromYaml(inputsNode);
				}
				catch (YamlParseException ex)
				{
					errMsg = ex.Message;
					errorPosition = ex.Position;
				}
				if (errMsg != null && errorPosition != null)
				{
					yield return ErrorResult(errMsg, errorPosition);
					continue;
				}
			}
			FeatureTemplateDM feature = null;
			PluginCallTemplateDM pluginCall = null;
			if (rootMapping.Children.TryGetValue(FeatureTemplateName, out var featureNode))
			{
				YamlNode errorPosition = null;
				try
				{
					feature = new FeatureTemplateDM();
					feature.FromYaml(featureNode);
				}
				catch (YamlParseException ex)
				{
					errMsg = ex.Message;
					errorPosition = ex.Position;
				}
				if (errMsg != null && errorPosition != null)
				{
					yield return ErrorResult(errMsg, errorPosition);
					continue;
				}
			}
			if (rootMapping.Children.TryGetValue(PluginCallTemplateName, out var pluginNode))
			{
				YamlNode errorPosition = null;
				try
				{
					pluginCall = new PluginCallTemplateDM();
					pluginCall.FromYaml(pluginNode);
				}
				catch (YamlParseException ex)
				{
					errMsg = ex.Message;
					errorPosition = ex.Position;
				}
				if (errMsg != null && errorPosition != null)
				{
					yield return ErrorResult(errMsg, errorPosition);
					continue;
				}
			}
			// Either entry may be null when its section is absent; the loop below skips those.
			Collection<AbsMTEDataDM> col = new Collection<AbsMTEDataDM> { feature, pluginCall };
			foreach (AbsMTEDataDM doacc in col)
			{
				if (doacc != null)
				{
					// Each template gets Clone() results rather than the shared title, description
					// and inputs objects.
					doacc.Title = metadataName.Clone();
					doacc.Description = metadataDescription.Clone();
					doacc.Inputs = inputs.Clone();
					doacc.ProgramName = programName;
					doacc.ProgramVersion = programVersion;
					doacc.ModuleName = toolName;
				}
			}
			// When neither generator nor functionCall is present, both templates are null and What
			// is left unset.
			yield return new MTEParseResult
			{
				FeatureTemplate = feature,
				PluginCallTemplate = pluginCall
			};
		}
	}

	/// <summary>
	/// Any exception while opening or loading, such as a missing file or YAML syntax error, becomes
	/// one result holding the exception message, with no position.
	/// </summary>
	public static IEnumerable<MTEParseResult> ParseMTEFile(FileInfo filePath)
	{
		string errMsg = null;
		YamlStream yaml = new YamlStream();
		try
		{
			using StreamReader input = File.OpenText(filePath.FullName);
			yaml.Load(input);
		}
		catch (Exception e)
		{
			errMsg = e.Message;
		}
		if (errMsg != null)
		{
			return new MTEParseResult[]
			{
				new MTEParseResult
				{
					What = errMsg,
					FeatureTemplate = null,
					PluginCallTemplate = null
				}
			};
		}
		// Per-document parsing is deferred until the caller enumerates the returned sequence.
		return ParseMTEFile(yaml, filePath.FullName);
	}

	private static MTEParseResult ErrorResult(string error, YamlNode at)
	{
		return new MTEParseResult
		{
			FeatureTemplate = null,
			PluginCallTemplate = null,
			What = $"{error} at line {at.Start.Line} column {at.Start.Column}"
		};
	}

	/// <summary>
	/// A scalar becomes a string with only its default text. A mapping must have an "en" scalar;
	/// every entry, "en" included, is then added with AddLang. For example, {en: Hello, de: Hallo}
	/// is built from "Hello", then gets AddLang("en","Hello") and AddLang("de","Hallo"). Any
	/// non-scalar or null key or value returns null.
	/// </summary>
	public static TranslatedString ParseTranslatedString(YamlNode node)
	{
		if (node is YamlScalarNode yamlScalarNode)
		{
			if (yamlScalarNode.Value == null)
			{
				return null;
			}
			return new TranslatedString(yamlScalarNode.Value);
		}
		if (!(node is YamlMappingNode yamlMappingNode))
		{
			return null;
		}
		if (!yamlMappingNode.Children.TryGetValue(DefaultLangName, out var value))
		{
			return null;
		}
		if (!(value is YamlScalarNode yamlScalarNode2) || yamlScalarNode2.Value == null)
		{
			return null;
		}
		TranslatedString translatedString = new TranslatedString(yamlScalarNode2.Value);
		// Returning null mid-loop discards the languages already added.
		foreach (KeyValuePair<YamlNode, YamlNode> child in yamlMappingNode.Children)
		{
			child.Deconstruct(out var key, out var value2);
			YamlNode yamlNode = key;
			YamlNode yamlNode2 = value2;
			if (!(yamlNode is YamlScalarNode yamlScalarNode3) || yamlScalarNode3.Value == null)
			{
				return null;
			}
			if (!(yamlNode2 is YamlScalarNode yamlScalarNode4) || yamlScalarNode4.Value == null)
			{
				return null;
			}
			translatedString.AddLang(yamlScalarNode3.Value, yamlScalarNode4.Value);
		}
		return translatedString;
	}

	/// <summary>
	/// Uses bool.TryParse, which accepts only "true" or "false" in any letter case, so "yes" or "1"
	/// throws; a null scalar value returns null instead.
	/// </summary>
	public static bool? ParseBoolean(YamlNode node)
	{
		if (node is YamlScalarNode yamlScalarNode)
		{
			if (yamlScalarNode.Value == null)
			{
				return null;
			}
			if (bool.TryParse(yamlScalarNode.Value, out var result))
			{
				return result;
			}
			throw new YamlParseException("Not a valid bool: " + yamlScalarNode.Value, node);
		}
		throw new YamlParseException("Not a scalar bool", node);
	}

	/// <summary>
	/// Lazy iterator, so the exceptions below surface while the caller enumerates, not at the call
	/// itself.
	/// </summary>
	public static IEnumerable<string> ParseStringListOrSingleString(YamlNode node)
	{
		if (node is YamlScalarNode yamlScalarNode)
		{
			string value = yamlScalarNode.Value;
			// A null scalar yields an empty sequence, while a null item inside a list yields ""
			// and keeps its place.
			if (value != null)
			{
				yield return value;
			}
		}
		else if (node is YamlSequenceNode yamlSequenceNode)
		{
			foreach (YamlNode child in yamlSequenceNode.Children)
			{
				if (child is YamlScalarNode yamlScalarNode2)
				{
					string value2 = yamlScalarNode2.Value;
					if (value2 != null)
					{
						yield return value2;
					}
					else
					{
						yield return "";
					}
					continue;
				}
				throw new YamlParseException($"Expected string in list, got {child.NodeType}", child);
			}
		}
		else
		{
			throw new YamlParseException($"Expected string or list of strings, got {node.NodeType}", node);
		}
	}
}
