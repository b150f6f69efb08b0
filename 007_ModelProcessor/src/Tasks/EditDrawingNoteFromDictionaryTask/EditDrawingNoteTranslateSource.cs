/*
 * Chooses the note's text value or its ID as the translation source; TextValue = 0 is the default
 * value.
 */
using System.Transactions;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.EditDrawingNoteFromDictionaryTask;

[GTXmlType("EditDrawingNoteTranslateSource")]
public enum EditDrawingNoteTranslateSource
{
	[GTXmlEnumValue("TextValue")]
	TextValue,

	[GTXmlEnumValue("ID")]
	ID
}
