/*
 * Exposes an if step to the view and writes its condition through to the data model.
 * FeatureTemplateVM.MTEStepsFactory mirrors the nested steps as view models, and each nested if
 * step builds its own nested collection in the same way.
 */
using ModelProcessorControls.DataClasses;

namespace MTE.FeatureTemplate
{
    public sealed class MTEFeatureIfStepVM : AbsMTEFeatureGenerationStepVM
    {
        private readonly MTEFeatureIfStepDM cx;

        public MTEFeatureIfStepVM(MTEFeatureIfStepDM dm) : base(dm)
        {
            cx = dm;
            Steps = new(dm.Steps, FeatureTemplateVM.MTEStepsFactory, (vm) => vm.DataModel, null, null, true);
        }

        public override MTEFeatureIfStepDM DataModel { get => cx; }

        public string Condition
        {
            get
            {
                return DataModel.Condition;
            }
            set
            {
                this.SetDmProperty(set => DataModel.Condition = set, Condition, value);
            }
        }

        public ViewModelObservableCollection<AbsMTEFeatureGenerationStepVM, AbsMTEFeatureGenerationStepDM> Steps { get; init; }
    }
}
