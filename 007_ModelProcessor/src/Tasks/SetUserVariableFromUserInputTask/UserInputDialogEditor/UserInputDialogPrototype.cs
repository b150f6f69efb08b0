using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;
using GTViewModelPalette;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor;

/// <summary>
/// An element in the user input dialog palette: its title, description and icon, and the data model
/// type a new element is made of.
/// </summary>
public class UserInputDialogPrototype : ObservableObject, IPaletteObject
{
	private bool _isExpanded;

	public UserInputDialogPrototype(string titleKey, string descriptionKey, string iconKey, Type instanceType, IPaletteObject parent)
	{
		DisplayTitleKey = titleKey;
		DisplayDescriptionKey = descriptionKey;
		IconKey = iconKey;
		ElementType = instanceType;
		Parent = parent;
	}

	public string DisplayTitleKey { get; }

	public string DisplayDescriptionKey { get; }

	public string IconKey { get; }

	/// <summary>
	/// The data model type of the element.
	/// </summary>
	public Type ElementType { get; }

	public IReadOnlyCollection<IPaletteObject> Elements => [];

	public string BorderBrushKey => "";

	public string BackgroundBrushKey => "";

	public IPaletteObject Parent { get; }

	public bool IsExpanded
	{
		get => _isExpanded;
		set => SetProperty(ref _isExpanded, value);
	}

	public object Clone() => new UserInputDialogPrototype(DisplayTitleKey, DisplayDescriptionKey, IconKey, ElementType, Parent);
}
