

/*
 * Converts data models into view models, creates data model instances by type, and exposes the
 * full palette object tree.
 */
namespace GTViewModelPalette;

public interface IManager<in TDataModel,out TViewModel> where TDataModel : class where TViewModel : class
{
    public TViewModel DataModelToViewModel(TDataModel dataModel);

    public T CreateNewDmInstance<T>(Type instanceType)
        where T : class;

    public GenericPaletteObject<IPaletteObject> AllObjects { get; }
}
