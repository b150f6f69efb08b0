/*
 * Binds the settings of an XSLT transform task for TransformXsltTaskView: the names of its input
 * and output variables and the stylesheet text. Each is read from and written to the
 * TransformXsltTaskDM.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.TransformXsltTask
{
    [SettingsView(typeof(TransformXsltTaskView))]
    public sealed class TransformXsltTaskVM : AbsTaskVM
    {
        private readonly TransformXsltTaskDM _dm;

        public TransformXsltTaskVM(TransformXsltTaskDM dm) : base(dm)
        {
            _dm = dm;
        }

        /// <summary>
        /// Returns the concrete data model type, so callers need no cast.
        /// </summary>
        public override TransformXsltTaskDM DataModel => _dm;

        public string InputVariableName
        {
            get => _dm.InputVariableName;
            set => SetDmProperty(val => _dm.InputVariableName = val, InputVariableName, value);
        }

        public string OutputVariableName
        {
            get => _dm.OutputVariableName;
            set => SetDmProperty(val => _dm.OutputVariableName = val, OutputVariableName, value);
        }

        public string Xslt
        {
            get => _dm.Xslt;
            set => SetDmProperty(val => _dm.Xslt = val, Xslt, value);
        }
    }
}
