using ModelProcessorControls.Translator;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor;

/// <summary>
/// Helpers the dialog element data models import with <c>using static</c>.
/// </summary>
public static class UserInputDialogDM
{
	/// <summary>
	/// The translation of a key in the interface language in use, e.g. for the default texts of a
	/// new element.
	/// </summary>
	public static string GetTranslation(this string key) => GTLangUtil.GetTranslation(key);
}
