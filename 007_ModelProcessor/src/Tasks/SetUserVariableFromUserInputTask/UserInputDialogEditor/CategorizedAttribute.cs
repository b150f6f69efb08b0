/*
 * Class-level attribute that tags a dialog element data model with a UIDCategory, which
 * AbsUserInputDialogElementVM reads to choose the element's icon key.
 */
using System;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor
{
	[AttributeUsage(AttributeTargets.Class)]
	public class CategorizedAttribute : Attribute, CategoryAttribute<UIDCategory>
	{
		private UIDCategory _category;
		public CategorizedAttribute(UIDCategory category)
		{
			_category = category;
		}
		public UIDCategory Category => _category;
	}
}
