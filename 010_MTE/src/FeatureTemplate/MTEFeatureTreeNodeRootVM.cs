/*
 * Wraps a root feature-tree data model in a view model whose Children collection mirrors the
 * model's children, building each child view model through the static factory, which picks the
 * view-model type matching the data-model type, so nested roots build their own subtrees.
 */
using System;
using MTE.MTEData;
using ModelProcessorControls.DataClasses;
using NLog;

namespace MTE.FeatureTemplate
{
    public sealed class MTEFeatureTreeNodeRootVM : AbsMTEFeatureTreeNodeVM
    {
        private readonly MTEFeatureTreeNodeRootDM dr;

        public MTEFeatureTreeNodeRootVM(MTEFeatureTreeNodeRootDM dm) : base(dm)
        {
            dr = dm;
            // The selector vm => vm.DataModel maps each child view model back to the data model it
            // wraps.
            Children = new ViewModelObservableCollection<AbsMTEFeatureTreeNodeVM, AbsMTEFeatureTreeNodeDM>(
                dm.Children,
                MTEFeatureTreeNodeFactory,
                vm => vm.DataModel
                );
        }

        public static AbsMTEFeatureTreeNodeVM MTEFeatureTreeNodeFactory(AbsMTEFeatureTreeNodeDM dm)
        {
            return dm switch
            {
                MTEFeatureTreeNodeReferenceDM tr => new MTEFeatureTreeNodeReferenceVM(tr),
                MTEFeatureTreeNodeArrayDM tr => new MTEFeatureTreeNodeArrayVM(tr),
                MTEFeatureTreeNodeIntDM tr => new MTEFeatureTreeNodeIntVM(tr),
                MTEFeatureTreeNodeDoubleDM tr => new MTEFeatureTreeNodeDoubleVM(tr),
                MTEFeatureTreeNodeRootDM tr => new MTEFeatureTreeNodeRootVM(tr),
                _ => throw new NotSupportedException($"Type {dm.GetType().Name} not supported.")
            };
        }

        public override MTEFeatureTreeNodeRootDM DataModel => dr;

        public ViewModelObservableCollection<AbsMTEFeatureTreeNodeVM, AbsMTEFeatureTreeNodeDM> Children { get; init; }
    }
}
