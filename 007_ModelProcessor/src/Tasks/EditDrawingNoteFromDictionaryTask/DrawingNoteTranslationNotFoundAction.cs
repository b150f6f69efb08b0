/*
 * Three actions for a note with no translation: DoNothing = 0, which is the default value,
 * DeleteNote = 1 and UseFallbackValue = 2.
 */
using System.Security.Cryptography.X509Certificates;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.EditDrawingNoteFromDictionaryTask;

[GTXmlType("DrawingNoteTranslationNotFoundAction")]
public enum DrawingNoteTranslationNotFoundAction
{
	[GTXmlEnumValue("DoNothing")]
	DoNothing,

	[GTXmlEnumValue("DeleteNote")]
	DeleteNote,

	[GTXmlEnumValue("UseFallbackValue")]
	UseFallbackValue
}
