using GTViewModelPalette;

namespace ModelProcessor.CommonSource.Palette;

/// <summary>
/// A category of the task palette, holding the prototypes of its tasks.
/// </summary>
public class TaskCategoryPrototypes(string titleKey, string descriptionKey, string iconKey, IPaletteObject parent)
    : CategoryPrototypes<TaskPrototype>(titleKey, descriptionKey, iconKey, parent);
