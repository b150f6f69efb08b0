/*
 * Exposes the family-table report task's options to its settings view, one property per option.
 * Each getter reads from the data model and each setter writes through the base class's
 * SetDmProperty. The model is kept in a private field set by the constructor and returned by the
 * overridden DataModel, which every wrapper goes through. Besides the bool flags, it carries the
 * report mode and the instance limit, and the limit is held as a string and passed through without
 * parsing. The SettingsView attribute ties this view model to its view.
 */
using System.Windows.Controls;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ReportFamilyTableTask
{
    [SettingsView(typeof(ReportFamilyTableTaskView))]
    public sealed class ReportFamilyTableTaskVM : AbsReportTaskVM
    {
        /// <summary>
        /// Set by the constructor; every property below reads through it.
        /// </summary>
        private ReportFamilyTableTaskDM dataModel;

        /// <summary>
        /// The model goes to the base constructor first and into the field afterwards, so the field
        /// is set for every call made on the finished object.
        /// </summary>
        public ReportFamilyTableTaskVM(ReportFamilyTableTaskDM dm) : base(dm)
        {
            dataModel = dm;
        }

        /// <summary>
        /// Read-only override with a narrower return type that returns the field. The class never
        /// reassigns the field after construction, so the model cannot be swapped.
        /// </summary>
        public override ReportFamilyTableTaskDM DataModel
        {
            get
            {
                return dataModel;
            }
        }

        public bool ReportNumberOfInstancesFirstLevel
        {
            get
            {
                return DataModel.ReportNumberOfInstancesFirstLevel;
            }
            set
            {
                // As in every setter here, SetDmProperty gets a lambda that writes the model, the
                // model's current value and the new value. It decides what happens on a change,
                // and the getter reads the model directly.
                SetDmProperty(val => DataModel.ReportNumberOfInstancesFirstLevel = val, 
                    DataModel.ReportNumberOfInstancesFirstLevel, value);
            }
        }

        public bool ReportNumberOfInstancesRecursively
        {
            get
            {
                return DataModel.ReportNumberOfInstancesRecursively;
            }
            set
            {
                SetDmProperty(val => DataModel.ReportNumberOfInstancesRecursively = val,
                    DataModel.ReportNumberOfInstancesRecursively, value);
            }
        }

        public bool ReportNumberOfLockedInstances
        {
            get
            {
                return DataModel.ReportNumberOfLockedInstances;
            }
            set
            {
                SetDmProperty(val => DataModel.ReportNumberOfLockedInstances = val,
                    DataModel.ReportNumberOfLockedInstances, value);
            }
        }

        public bool ReportNumberOfUnregeneratedInstances
        {
            get
            {
                return DataModel.ReportNumberOfUnregeneratedInstances;
            }
            set
            {
                SetDmProperty(val => DataModel.ReportNumberOfUnregeneratedInstances = val,
                    DataModel.ReportNumberOfUnregeneratedInstances, value);
            }
        }
        /// <summary>
        /// ReportIsRecursive is a separate flag from ReportNumberOfInstancesRecursively. Each has
        /// its own wrapper, and setting one leaves the other as is.
        /// </summary>
        public bool ReportIsRecursive
        {
            get
            {
                return DataModel.ReportIsRecursive;
            }
            set
            {
                SetDmProperty(val => DataModel.ReportIsRecursive = val,
                    DataModel.ReportIsRecursive, value);
            }
        }
        public bool ReportInstanceNames
        {
            get
            {
                return DataModel.ReportInstanceNames;
            }
            set
            {
                SetDmProperty(val => DataModel.ReportInstanceNames = val,
                    DataModel.ReportInstanceNames, value);
            }
        }
        public bool ReportInstanceFullNames
        {
            get
            {
                return DataModel.ReportInstanceFullNames;
            }
            set
            {
                SetDmProperty(val => DataModel.ReportInstanceFullNames = val,
                    DataModel.ReportInstanceFullNames, value);
            }
        }
        public bool ReportInstanceIsGeneric
        {
            get
            {
                return DataModel.ReportInstanceIsGeneric;
            }
            set
            {
                SetDmProperty(val => DataModel.ReportInstanceIsGeneric = val,
                    DataModel.ReportInstanceIsGeneric, value);
            }
        }
        public bool ReportInstanceNumberOfSubFamilyTables
        {
            get
            {
                return DataModel.ReportInstanceNumberOfSubFamilyTables;
            }
            set
            {
                SetDmProperty(val => DataModel.ReportInstanceNumberOfSubFamilyTables = val,
                    DataModel.ReportInstanceNumberOfSubFamilyTables, value);
            }
        }
        public bool ReportInstanceIsUnregenerated
        {
            get
            {
                return DataModel.ReportInstanceIsUnregenerated;
            }
            set
            {
                SetDmProperty(val => DataModel.ReportInstanceIsUnregenerated = val,
                    DataModel.ReportInstanceIsUnregenerated, value);
            }
        }
        public bool ReportInstanceIsLocked
        {
            get
            {
                return DataModel.ReportInstanceIsLocked;
            }
            set
            {
                SetDmProperty(val => DataModel.ReportInstanceIsLocked = val,
                    DataModel.ReportInstanceIsLocked, value);
            }
        }

        /// <summary>
        /// The enum-typed report mode is passed through to the model in the same way as the flags.
        /// </summary>
        public ReportFamilyTableReportMode ReportMode
        {
            get
            {
                return DataModel.ReportMode;
            }
            set
            {
                SetDmProperty(val => DataModel.ReportMode = val,
                    DataModel.ReportMode, value);
            }
        }

        /// <summary>
        /// The limit is kept as text, not a number: any string, including empty or null, reaches
        /// the model as given, and this class does no parsing or range check.
        /// </summary>
        public string LimitNumberOfInstances
        {
            get
            {
                return DataModel.LimitNumberOfInstances;
            }
            set
            {
                SetDmProperty(val => DataModel.LimitNumberOfInstances = val,
                    DataModel.LimitNumberOfInstances, value);
            }
        }
    }
}
