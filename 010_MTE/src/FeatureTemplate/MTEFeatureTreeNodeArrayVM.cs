/*
 * A view model for an array tree node. It wraps the data model's Children collection in a
 * view-model collection and builds each child's view model with the root view model's node
 * factory.
 */
using MTE.MTEData;
using YamlDotNet.RepresentationModel;
using ModelProcessorControls.DataClasses;

namespace MTE.FeatureTemplate;
public sealed class MTEFeatureTreeNodeArrayVM : AbsMTEFeatureTreeNodeVM
{
    public ViewModelObservableCollection<AbsMTEFeatureTreeNodeVM, AbsMTEFeatureTreeNodeDM> Children { get; init; }

    public MTEFeatureTreeNodeArrayVM(MTEFeatureTreeNodeArrayDM dm) : base(dm)
    {
        dataModel = dm;
        // The factory turns each child data model into its view model, and the lambda maps a child
        // view model back to its data model.
        Children = new (dm.Children, MTEFeatureTreeNodeRootVM.MTEFeatureTreeNodeFactory, vm => vm.DataModel);
    }

    private readonly MTEFeatureTreeNodeArrayDM dataModel;
    public override MTEFeatureTreeNodeArrayDM DataModel => dataModel;
}
