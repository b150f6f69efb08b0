/*
 * Nine feature modes, each tagged with a GTXml string equal to its name.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.EditSimplifiedRepresentationTask;

[GTXmlType("SimplifiedRepresentationFeatureMode")]
public enum SimplifiedRepresentationFeatureMode
{
	[GTXmlEnumValue("Derived")]
	Derived,

	[GTXmlEnumValue("Exclude")]
	Exclude,

	[GTXmlEnumValue("Geometry")]
	Geometry,

	[GTXmlEnumValue("Graphics")]
	Graphics,

	[GTXmlEnumValue("Include")]
	Include,

	/// <summary>
	/// None sits in the middle with value 5, so an unset field is Derived (0), and inserting a
	/// member above None would renumber it.
	/// </summary>
	[GTXmlEnumValue("None")]
	None,

	[GTXmlEnumValue("Symbolic")]
	Symbolic,

	[GTXmlEnumValue("UserDefined")]
	UserDefined,

	[GTXmlEnumValue("DefaultEnvelope")]
	DefaultEnvelope
}
