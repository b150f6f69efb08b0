/*
 * Builds image resource keys from a category's enum name: category X maps to
 * "UidCategoryInverted_X", or to "UidCategory_X" for the dark variant.
 */
using ModelProcessor.CommonSource;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor
{
	public static class UIDCategoryExtensions
	{
		public static string ImageKey(this UIDCategory category)
		{
			return $"UidCategoryInverted_{category}";
		}

		public static string ImageKeyDark(this UIDCategory category)
		{
			return $"UidCategory_{category}";
		}

	}
}
