/*
 * Four fallbacks for when no translation is found, each tagged with a GTXml string matching its
 * name; DoNothing = 0 is the default value and CopySourceValue is 3.
 */
using ModelProcessorControls.DataClasses;
using ModelProcessor.MPMessageBox;
using CyraRel.Attributes;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.EditParameterFromDictionaryTask;

[GTXmlType("TranslationNotFoundAction")]
public enum TranslationNotFoundAction
{
	[GTXmlEnumValue("DoNothing")]
	DoNothing,

	[GTXmlEnumValue("UseFallbackValue")]
	UseFallbackValue,

	[GTXmlEnumValue("CreateEmpty")]
	CreateEmpty,

	[GTXmlEnumValue("CopySourceValue")]
	CopySourceValue
}
