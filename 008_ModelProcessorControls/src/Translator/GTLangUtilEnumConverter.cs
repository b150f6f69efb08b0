namespace ModelProcessorControls.Translator;

/// <summary>
/// Translates an enum member under the key "EnumType_Member", the form of the tree's enum keys
/// (for example "DimensionType_" plus the member name).
/// </summary>
public static class GTLangUtilEnumConverter
{
	public static string Convert(Enum value)
	{
		return GTLangUtil.GetTranslation($"{value.GetType().Name}_{value}");
	}
}
