/*
 * WPF converters that turn an enum value into a display string through a translation key built
 * from the value's name; the shared base class looks the key up. For example,
 * ConversionKind.ChangeValues through ConversionKindTitleConverter gives the key
 * "Tasks_SetUnitsTask_Conversion_ChangeValues_Title".
 */
using System;
using System.Windows.Data;
using ModelProcessorControls.Converters;

namespace ModelProcessor.Tasks.SetUnitsTask
{
    [ValueConversion(typeof(Enum), typeof(string))]
    public class UnitsKindTitleConverter : AbsEnumTranslationConverter
    {
        protected override string KeyForEnum(Enum e) => $"Tasks_SetUnitsTask_SetTo_{e}_Title";
    }

    [ValueConversion(typeof(Enum), typeof(string))]
    public class UnitsKindDescriptionConverter : AbsEnumTranslationConverter
    {
        protected override string KeyForEnum(Enum e) => $"Tasks_SetUnitsTask_SetTo_{e}_Description";
    }

    [ValueConversion(typeof(Enum), typeof(string))]
    public class ConversionKindTitleConverter : AbsEnumTranslationConverter
    {
        protected override string KeyForEnum(Enum e) => $"Tasks_SetUnitsTask_Conversion_{e}_Title";
    }

    [ValueConversion(typeof(Enum), typeof(string))]
    public class ConversionKindDescriptionConverter : AbsEnumTranslationConverter
    {
        protected override string KeyForEnum(Enum e) => $"Tasks_SetUnitsTask_Conversion_{e}_Description";
    }

    [ValueConversion(typeof(Enum), typeof(string))]
    public class KindTitleConverter : AbsEnumTranslationConverter
	{
		/// <summary>
		/// Must be set wherever the converter is created; with prefix P and value V the key becomes
		/// "Tasks_SetUnitsTask_P_V_Title".
		/// </summary>
		public required string Prefix { get; init; }
		protected override string KeyForEnum(Enum e) => $"Tasks_SetUnitsTask_{Prefix}_{e}_Title";
	}
}
