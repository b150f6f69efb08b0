using ModelProcessor.CommonSource.AbsFileFormats;

namespace ModelProcessor.Tasks;

/// <summary>
/// Base of the view models of tasks that translate values through a dictionary file.
/// </summary>
public abstract class AbsTaskWithDictionaryVM : AbsTaskVM
{
    private readonly AbsTaskWithDictionaryDM _dm;

    protected AbsTaskWithDictionaryVM(AbsTaskWithDictionaryDM dm) : base(dm)
    {
        _dm = dm;
    }

    public bool TranslatePartsOfValue
    {
        get => _dm.TranslatePartsOfValue;
        set => SetDmProperty(val => _dm.TranslatePartsOfValue = val, TranslatePartsOfValue, value);
    }

    public EditParameterFromDictionaryTask.TranslationNotFoundAction ActionIfTranslationNotFound
    {
        get => _dm.ActionIfTranslationNotFound;
        set => SetDmProperty(val => _dm.ActionIfTranslationNotFound = val, ActionIfTranslationNotFound, value);
    }

    public string FallbackValue
    {
        get => _dm.FallbackValue;
        set => SetDmProperty(val => _dm.FallbackValue = val, FallbackValue, value);
    }

    /// <summary>
    /// The dictionary file.
    /// </summary>
    public string File
    {
        get => _dm.File;
        set => SetDmProperty(val => _dm.File = val, File, value);
    }

    /// <summary>
    /// The format of the dictionary file.
    /// </summary>
    public AbsFileFormatDM Format
    {
        get => _dm.Format;
        set => SetDmProperty(val => _dm.Format = val, Format, value);
    }
}
