using GTViewModelPalette;
using ModelProcessor.CommonSource.Palette;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor;

/// <summary>
/// A category of the user input dialog palette, holding the prototypes of its elements.
/// </summary>
public class UserInputDialogCategoryPrototypes(string titleKey, string descriptionKey, string iconKey, IPaletteObject parent)
	: CategoryPrototypes<UserInputDialogPrototype>(titleKey, descriptionKey, iconKey, parent);
