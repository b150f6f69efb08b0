/*
 * Exposes a create step to the view. The scalar fields and the options read from the data model
 * and write back to it through SetDmProperty. The tree is held as its own view model wrapper,
 * which is swapped together with the data model's tree.
 */
using System.Collections.ObjectModel;
using ModelProcessorControls.DataClasses;

namespace MTE.FeatureTemplate
{
    public sealed class MTEFeatureCreateStepVM : AbsMTEFeatureGenerationStepVM
    {

        private readonly MTEFeatureCreateStepDM cs;
        private MTEFeatureTreeNodeRootVM _tree;

        public MTEFeatureCreateStepVM(MTEFeatureCreateStepDM dm) : base(dm)
        {
            cs = dm;
            // The tree wrapper is built once here from the data model's tree and is replaced only
            // through the Tree setter.
            _tree = new(DataModel.Tree);
        }

        public override MTEFeatureCreateStepDM DataModel { get => cs; }

        public string FeatureType
        {
            get
            {
                return DataModel.FeatureType;
            }
            set
            {
                this.SetDmProperty(set => DataModel.FeatureType = set, FeatureType, value);
            }
        }

        public string Name
        {
            get
            {
                return DataModel.Name;
            }
            set
            {
                this.SetDmProperty(set => DataModel.Name = set, Name, value);
            }
        }

        public ObservableCollection<string> CreateOpts
        {
            get
            {
                return DataModel.CreateOpts;
            }
            set
            {
                this.SetDmProperty(set => DataModel.CreateOpts = set, CreateOpts, value);
            }
        }

        public bool SkipIfExist
        {
            get
            {
                return DataModel.SkipIfExist;
            }
            set
            {
                this.SetDmProperty(set => DataModel.SkipIfExist = set, SkipIfExist, value);
            }
        }

        public MTEFeatureTreeNodeRootVM Tree
        {
            get
            {
                return _tree;
            }
            set
            {
                // Returns early when the new tree's data equals the current one, so assigning an
                // equal tree records no undo entry.
                if (DataModel.Tree.Equals(value.DataModel))
                {
                    return;
                }
                // The undo entry is made before the data model and the wrapper change, so it still
                // sees the old tree as the previous value.
                CreateNewUndoRedoEntry(Tree, value, nameof(Tree));
                DataModel.Tree = value.DataModel;
                _tree = value;
            }
        }
    }
}
