/*
 * Exposes the layer-status task's SaveStatus flag and its Layers collection of LayerStatusTuple
 * rows to the settings view; the getter hands out the data model's own collection, and setters go
 * through SetDmProperty.
 */
using System.Collections.ObjectModel;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetLayerStatusTask
{
	[SettingsView(typeof(SetLayerStatusTaskView))]
	public sealed class SetLayerStatusTaskVM : AbsTaskVM
	{
		private readonly SetLayerStatusTaskDM _dm;

		public SetLayerStatusTaskVM(SetLayerStatusTaskDM dm) : base(dm)
		{
			_dm = dm;
		}

		public override SetLayerStatusTaskDM DataModel => _dm;

		public bool SaveStatus
		{
			get => _dm.SaveStatus;
			set => SetDmProperty(val => _dm.SaveStatus = val, SaveStatus, value);
		}

		public ObservableCollection<LayerStatusTuple> Layers
		{
			get => _dm.Layers;
			set => SetDmProperty(val => _dm.Layers = val, Layers, value);
		}
	}
}
