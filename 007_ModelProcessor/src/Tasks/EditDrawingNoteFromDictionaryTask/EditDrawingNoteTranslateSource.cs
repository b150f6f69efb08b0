using GTProtoGen.areas.ModelProcessor;
using MTE.DataClasses.ConversionTableSupply;
using System.Transactions;
using CyraRel.Attributes;
using ModelProcessor.TempStructureString;

namespace ModelProcessor.Tasks.EditDrawingNoteFromDictionaryTask;

/// <summary>
/// Chooses whether the lookup key is the note text or its ID.
/// </summary>
[GTXmlType("EditDrawingNoteTranslateSource")]
public enum EditDrawingNoteTranslateSource
{
	[GTXmlEnumValue("TextValue")]
	TextValue,

	[GTXmlEnumValue("ID")]
	ID
}
