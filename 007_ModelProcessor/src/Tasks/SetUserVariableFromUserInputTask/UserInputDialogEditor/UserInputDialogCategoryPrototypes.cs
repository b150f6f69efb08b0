using System;
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using GTViewModelPalette;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor;

/// <summary>
/// A category of the user input dialog palette, holding the prototypes of its elements. Added items
/// show in Elements after UpdateCache.
/// </summary>
public class UserInputDialogCategoryPrototypes : ObservableObject, IPaletteContainerObject
{
	private readonly List<IPaletteObject> _children = [];
	private IReadOnlyCollection<IPaletteObject> _elements = [];
	private bool _isExpanded;

	public UserInputDialogCategoryPrototypes(string titleKey, string descriptionKey, string iconKey, IPaletteObject parent)
	{
		DisplayTitleKey = titleKey;
		DisplayDescriptionKey = descriptionKey;
		IconKey = iconKey;
		Parent = parent;
	}

	public string DisplayTitleKey { get; }

	public string DisplayDescriptionKey { get; }

	public string IconKey { get; }

	public Type ElementType => typeof(UserInputDialogPrototype);

	public IReadOnlyCollection<IPaletteObject> Elements => _elements;

	public string BorderBrushKey => "";

	public string BackgroundBrushKey => "";

	public IPaletteObject Parent { get; }

	public bool IsExpanded
	{
		get => _isExpanded;
		set => SetProperty(ref _isExpanded, value);
	}

	public void Add(IPaletteObject paletteObject) => _children.Add(paletteObject);

	public void UpdateCache()
	{
		_elements = _children.ToList().AsReadOnly();
		OnPropertyChanged(nameof(Elements));
	}

	/// <summary>
	/// The copy has the same keys and no elements, so a search can fill it with the matches only.
	/// </summary>
	public object Clone() => new UserInputDialogCategoryPrototypes(DisplayTitleKey, DisplayDescriptionKey, IconKey, Parent);
}
