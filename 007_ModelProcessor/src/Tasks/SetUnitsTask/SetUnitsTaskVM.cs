/*
 * Exposes the unit task's data model to its settings view, one property per setting. Each getter
 * reads straight from DataModel, and each setter passes three things to SetDmProperty: a lambda
 * that writes the data model, the current value and the new value. The view model keeps no copy of
 * its own, so the view and the data model always see the same values.
 */
using System.Windows;
using CommunityToolkit.Mvvm.Input;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls;

namespace ModelProcessor.Tasks.SetUnitsTask
{
    [SettingsView(typeof(SetUnitsTaskView))]
    public sealed partial class SetUnitsTaskVM : AbsTaskVM
    {
        /// <summary>
        /// Narrowed to SetUnitsTaskDM so the properties reach its members without casts; it is
        /// assigned only in the constructor.
        /// </summary>
        public override SetUnitsTaskDM DataModel { get; }

        public SetUnitsTaskVM(SetUnitsTaskDM dm) : base(dm)
        {
            // The base class receives the same instance, so both refer to one data model.
            DataModel = dm;
        }

        public ConversionKind Conversion
        {
            get => DataModel.Conversion;
            set => SetDmProperty(val => DataModel.Conversion = val, Conversion, value);
        }

        public SystemKind CustomSystem
        {
            get => DataModel.CustomSystem;
            set => SetDmProperty(val => DataModel.CustomSystem = val, CustomSystem, value);
        }

		/// <summary>
		/// Binds under the name UnitsSystem, while the data model stores the value as System, so
		/// bindings must use this name.
		/// </summary>
		public UnitSystemKind UnitsSystem
        {
			get => DataModel.System;
			// Passes DataModel.System as the current value, which is the same value the getter
			// returns.
			set => SetDmProperty(val => DataModel.System = val, DataModel.System, value);
		}
        public LengthKind CustomLength
        {
            get => DataModel.CustomLength;
            set => SetDmProperty(val => DataModel.CustomLength = val, CustomLength, value);
        }

        public MassKind CustomMass
        {
            get => DataModel.CustomMass;
            set => SetDmProperty(val => DataModel.CustomMass = val, CustomMass, value);
        }

        public ForceKind CustomForce
        {
            get => DataModel.CustomForce;
            set => SetDmProperty(val => DataModel.CustomForce = val, CustomForce, value);
        }

        public TimeKind CustomTime
        {
            get => DataModel.CustomTime;
            set => SetDmProperty(val => DataModel.CustomTime = val, CustomTime, value);
        }

        public TempKind CustomTemp
        {
            get => DataModel.CustomTemp;
            set => SetDmProperty(val => DataModel.CustomTemp = val, CustomTemp, value);
        }

        public string CustomUnitSystemName
        {
            get => DataModel.CustomUnitSystemName;
            set => SetDmProperty(val => DataModel.CustomUnitSystemName = val, CustomUnitSystemName, value);
        }
    }
}
