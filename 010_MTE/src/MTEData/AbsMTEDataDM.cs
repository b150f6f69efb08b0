using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using System;
using System.Linq;
using YamlDotNet.RepresentationModel;

namespace MTE.MTEData;

/// <summary>
/// An abstract MTE Data object, which holds the inputs and outputs of the process.
/// </summary>
public abstract class AbsMTEDataDM : ICloneable
{
	/// <summary>
	/// Shared default for Title and Description; CloneFrom replaces it with a copy, so instances
	/// stop sharing it once cloned.
	/// </summary>
	private static readonly TranslatedString UNINIT = new("Uninitialized");
	public static readonly YamlScalarNode StepsName = new YamlScalarNode("steps");

	/// <summary>
	/// The title and description of the MTE.
	/// </summary>
	[field: GTXmlField("Title")]
	public TranslatedString Title { get; set; } = UNINIT;

	[field: GTXmlField("Description")]
	public TranslatedString Description { get; set; } = UNINIT;

	/// <summary>
	/// The name of the program using the MTE data, as reported by the run-time program.
	/// </summary>
	[field: GTXmlField("ProgramName")]
	public string ProgramName { get; set; } = "";

	/// <summary>
	/// The version of the program using the MTE data, as reported by the run-time program.
	/// </summary>
	[field: GTXmlField("ProgramVersion")]
	public string ProgramVersion { get; set; } = "";

	/// <summary>
	/// The name of the module using the MTE data, reported by the run-time program.
	/// </summary>
	[field: GTXmlField("ModuleName")]
	public string ModuleName { get; set; } = "";

	/// <summary>
	/// The object holding the MTE inputs and outputs.
	/// </summary>
	[field: GTXmlField("Inputs")]
	public MTEInputsDM Inputs { get; set; } = new();

	/// <summary>
	/// Create a new object
	/// </summary>
	protected AbsMTEDataDM()
	{
	}

	/// <inheritdoc/>
	public abstract AbsMTEDataDM Clone();

	/// <summary>
	/// Copy the content of a model data element from another instance, making it equal.
	/// </summary>
	/// <param name="instance">the model data to copy the content from.</param>
	public virtual void CloneFrom(object instance)
	{
		// Title, Description and Inputs are cloned rather than shared, so the copy can be edited
		// independently; the strings need no copy since they are immutable.
		Title = ((AbsMTEDataDM)instance).Title.Clone();
		Description = ((AbsMTEDataDM)instance).Description.Clone();

		Inputs = ((AbsMTEDataDM)instance).Inputs.Clone();

		ProgramName = ((AbsMTEDataDM)instance).ProgramName;
		ProgramVersion = ((AbsMTEDataDM)instance).ProgramVersion;
		ModuleName = ((AbsMTEDataDM)instance).ModuleName;
	}

	object ICloneable.Clone()
	{
		return Clone();
	}

	/// <summary>
	/// Compares only the common fields; derived classes call this and add their own fields.
	/// </summary>
	protected bool Equals(AbsMTEDataDM other)
	{
		return
			Title.Equals(other.Title) &&
			Description.Equals(other.Description) &&
			Inputs.Equals(other.Inputs) &&
			ProgramName == other.ProgramName &&
			ProgramVersion == other.ProgramVersion &&
			ModuleName == other.ModuleName;
	}

	public override string ToString()
	{
		return $@"MTE Title ""{Title}"" Description ""{Description}"" with inputs: {Inputs}. Program {ProgramName} v{ProgramVersion} Module {ModuleName}";
	}
}
