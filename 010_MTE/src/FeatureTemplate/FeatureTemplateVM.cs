/*
 * Wraps a feature template for the view and mirrors its step list as a collection of step view
 * models. MTEStepsFactory builds that collection by mapping each step data model to the matching
 * view model type.
 */
using System;
using MTE.MTEData;
using ModelProcessorControls.DataClasses;

namespace MTE.FeatureTemplate
{
    public sealed class FeatureTemplateVM : AbsMTEDataVM
    {
        private readonly FeatureTemplateDM cr;

        public FeatureTemplateVM(FeatureTemplateDM dm) : base(dm)
        {
            cr = dm;
            Steps = new(dm.Steps, MTEStepsFactory, (vm) => vm.DataModel, null, null, true);
        }

        public static AbsMTEFeatureGenerationStepVM MTEStepsFactory(AbsMTEFeatureGenerationStepDM dm)
        {
            // Any step data model type other than the four listed throws NotSupportedException.
            // The if step view model uses this same factory for its nested steps.
            return dm switch
            {
                MTEFeatureCreateStepDM mcs => new MTEFeatureCreateStepVM(mcs),
                MTEFeatureMoveStepDM mms => new MTEFeatureMoveStepVM(mms),
                MTEFeatureIfStepDM mifs => new MTEFeatureIfStepVM(mifs),
                MTEFeatureRenameStepDM mrs => new MTEFeatureRenameStepVM(mrs),
                _ => throw new NotSupportedException("Type " + dm.GetType().Name + " not supported."),
            };
        }

        public override FeatureTemplateDM DataModel { get => cr; }

        public ViewModelObservableCollection<AbsMTEFeatureGenerationStepVM, AbsMTEFeatureGenerationStepDM> Steps { get; init; }
    }
}
