/*
 * Exposes the model-options task's DtlFile string to its settings view, reading from the wrapped
 * data model and writing through SetDmProperty.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetModelOptionsDtlTask
{
	[SettingsView(typeof(SetModelOptionsDtlView))]
	public sealed class SetModelOptionsDtlVM : AbsTaskVM
	{
		private readonly SetModelOptionsDtlDM _dm;

		public SetModelOptionsDtlVM(SetModelOptionsDtlDM dm) : base(dm)
		{
			_dm = dm;
		}

		public override SetModelOptionsDtlDM DataModel => _dm;

		public string DtlFile
		{
			get => _dm.DtlFile;
			set => SetDmProperty(val => _dm.DtlFile = val, DtlFile, value);
		}
	}
}
