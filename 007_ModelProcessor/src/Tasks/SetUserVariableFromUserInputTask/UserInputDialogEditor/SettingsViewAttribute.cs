/*
 * Class-level attribute that names the view type for a dialog element; MappedType returns the same
 * type through TypeMappingAttribute.
 */
using System;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor
{
	[AttributeUsage(AttributeTargets.Class)]
	public class SettingsViewAttribute : Attribute, TypeMappingAttribute
	{
		public Type ViewType { get; }
		public SettingsViewAttribute(Type viewType)
		{
			ViewType = viewType;
		}

		public Type MappedType => ViewType;
	}
}
