using System;
using ModelProcessor.UI.Controls.DataGridPresets;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetLayerStatusTask
{
	/// <summary>
	/// Tuple that associates a layer and a status.
	/// </summary>
	[GTXmlType("LayerStatusTuple")]
	public sealed class LayerStatusTuple : RegexEnumTuple, IDeepCopyable<LayerStatusTuple>
	{
		/// <summary>
		/// Declare status of the layer.
		/// </summary>
		[GTXmlField("Second")] private LayerStatus _second = LayerStatus.Normal;
		
		#region Properties

		/// <summary>
		/// Implementation of the Second property.
		/// For TextBox... to allow to enumerate among possible values.
		/// </summary>
		public override Enum Second
		{
			get => _second;
			set
			{
				// Skipping equal values avoids raising PropertyChanged when nothing changed.
				if (Equals(value, _second)) return;
				// The cast throws if the value is an Enum of a type other than LayerStatus.
				_second = (LayerStatus)value;
				OnPropertyChanged(nameof(Second));
			}
		}

		#endregion

		#region Methods

		/// <inheritdoc />
		public override void CloneFrom(object instance)
		{
			base.CloneFrom(instance);
			// The copy goes through the Second setter, so it raises PropertyChanged on the target.
			Second = ((LayerStatusTuple)instance).Second;
		}

		/// <inheritdoc />
		public override LayerStatusTuple Clone()
		{
			var result = new LayerStatusTuple();
			result.CloneFrom(this);
			return result;
		}

		/// <inheritdoc />
		public bool Equals(LayerStatusTuple other)
		{
			if (other == null) return false;
			// Status is compared first, so base.Equals only runs when the statuses match.
			return ReferenceEquals(this, other) || (_second == other._second && base.Equals(other));
		}

		/// <inheritdoc />
		public override bool Equals(object? obj)
		{
			return (ReferenceEquals(this, obj)) || (obj is LayerStatusTuple dm && Equals(dm));
		}

		#endregion
	}
}
