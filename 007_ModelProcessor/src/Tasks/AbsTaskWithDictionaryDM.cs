/*
 * Holds a task's dictionary settings: the source file, its format, partial translation, and the
 * action and fallback value for entries with no translation. Defaults are a CSV format, a "-"
 * fallback and an empty path, and cloning, equality and text output each extend the base versions
 * with these fields.
 */
using CyraRel.Attributes;
using ModelProcessor.CommonSource.AbsFileFormats;
using ModelProcessor.CommonSource.AbsFileFormats.DictionaryInputFormats;

namespace ModelProcessor.Tasks;

public abstract class AbsTaskWithDictionaryDM : AbsTaskDM
{
    #region Properties

    [field: GTXmlField("TranslatePartsOfValue")]
    public bool TranslatePartsOfValue { get; set; } = false;

    [field: GTXmlField("ActionIfTranslationNotFound")]
    public EditParameterFromDictionaryTask.TranslationNotFoundAction ActionIfTranslationNotFound { get; set; }

    [field: GTXmlField("FallbackValue")]
    public string FallbackValue { get; set; } = "-";

    [field: GTXmlField("File")]
    public string File { get; set; } = "";

    [field: GTXmlField("Format")]
    public AbsFileFormatDM Format { get; set; } = new CSVDictionaryInputFormatDM();

    #endregion Properties

    #region Methods

    public override void CloneFrom(object instance)
    {
        // A direct cast, so passing another type throws InvalidCastException; base fields are
        // copied before the dictionary settings.
        AbsTaskWithDictionaryDM i = (AbsTaskWithDictionaryDM)instance;

        base.CloneFrom(i);

        TranslatePartsOfValue = i.TranslatePartsOfValue;
        ActionIfTranslationNotFound = i.ActionIfTranslationNotFound;
        FallbackValue = i.FallbackValue;
        File = i.File;
        // Only the format goes through Clone; the other four settings are strings, a bool and an
        // enum, copied as values.
        Format = i.Format.Clone();
    }

    /// <summary>
    /// Null gives false first; File and FallbackValue use string Equals, which compares ordinally
    /// and is case-sensitive.
    /// </summary>
    public bool Equals(AbsTaskWithDictionaryDM? other)
    {
        if (other == null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // All settings, including the format, are compared.
        bool r = true
            && base.Equals(other)
            && TranslatePartsOfValue.Equals(other.TranslatePartsOfValue)
            && ActionIfTranslationNotFound.Equals(other.ActionIfTranslationNotFound)
            && FallbackValue.Equals(other.FallbackValue)
            && File.Equals(other.File)
            && Format.Equals(other.Format)
            ;

        return r;
    }

    public override string ToString()
    {
        return $"{base.ToString()} from Dictionary {File} (if no translation found: {ActionIfTranslationNotFound} {FallbackValue}, Partial {TranslatePartsOfValue})";
    }

    #endregion Methods
}
