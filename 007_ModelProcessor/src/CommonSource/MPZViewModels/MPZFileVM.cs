using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Tasks;

namespace ModelProcessor.CommonSource.MPZViewModels
{
    /// <summary>
    /// Any other file of the project, such as an icon or a script.
    /// </summary>
    public sealed class MPZFileVM : AbsMPZNodeVM
    {
        private readonly MPZFileDM _dm;

        public MPZFileVM(MPZFileDM dm) : base(dm)
        {
            _dm = dm;
        }

        public override MPZFileDM DataModel => _dm;

        public override string DefaultTitleKey => "ProjectScreen_File";

        public override string Description
        {
            get => _dm.Description;
            set => SetDmProperty(val => _dm.Description = val, _dm.Description, value);
        }

        public string RelativePath => _dm.RelativePath;
    }
}
