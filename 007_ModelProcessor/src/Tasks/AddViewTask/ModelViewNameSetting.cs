/*
 * Chooses how views are named: a user-defined name or one of three language variants; UserDef is 0
 * and so is the default value.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.AddViewTask;

[GTXmlType("ModelViewNameSetting")]
public enum ModelViewNameSetting
{
	[GTXmlEnumValue("UserDef")]
	UserDef,

	[GTXmlEnumValue("German")]
	German,

	[GTXmlEnumValue("English")]
	English,

	[GTXmlEnumValue("International")]
	International
}
