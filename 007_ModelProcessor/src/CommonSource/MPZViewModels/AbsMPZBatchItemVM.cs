using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Tasks;

namespace ModelProcessor.CommonSource.MPZViewModels
{
    /// <summary>
    /// Base of the items of the batch rules folder that name the models of a batch run: rule sets
    /// and file lists.
    /// </summary>
    public abstract class AbsMPZBatchItemVM : AbsMPZNodeVM
    {
        protected AbsMPZBatchItemVM(AbsMPZBatchItemDM dm) : base(dm)
        {
        }

        public abstract override AbsMPZBatchItemDM DataModel { get; }

        public override string Description
        {
            get => DataModel.Description;
            set => SetDmProperty(val => DataModel.Description = val, DataModel.Description, value);
        }
    }
}
