/*
 * View model over one body filter model, exposing its fields for binding with every read going to
 * the model and every write going through SetDmProperty. For the visible, active and construction
 * checks it adds a three-state property that joins the pair of model booleans: null when the
 * check's IsFiltered flag is off, otherwise the check's value. Writing null turns only the flag
 * off and leaves the stored value untouched, so switching back on with a concrete value overwrites
 * it. Because the three-state properties have no storage, each underlying setter announces its
 * three-state property as changed whenever SetDmProperty returns true. The name, material and
 * state properties have no derived property and only update the model.
 */
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.CommonSource.BodyFilter
{
    public sealed class BodyFilterVM : ModelBase
    {
        private readonly BodyFilterDM dm;

        public BodyFilterVM(BodyFilterDM dm)
        {
            this.dm = dm;
        }

        public BodyFilterDM DataModel => dm;

        public bool BodyIsVisibleIsFiltered
        {
            get
            {
                return dm.BodyIsVisibleIsFiltered;
            }
            set
            {
                // The three-state property is computed from this flag, so it is announced only
                // when the write actually changed something.
                if (SetDmProperty(val => dm.BodyIsVisibleIsFiltered = val, BodyIsVisibleIsFiltered, value))
                {
                    OnPropertyChanged(nameof(BindThreeStateBodyIsVisible));
                }
            }
        }

        public bool BodyIsVisible
        {
            get
            {
                return dm.BodyIsVisible;
            }
            set
            {
                if (SetDmProperty(val => dm.BodyIsVisible = val, BodyIsVisible, value))
                {
                    OnPropertyChanged(nameof(BindThreeStateBodyIsVisible));
                }
            }
        }

        public bool? BindThreeStateBodyIsVisible
        {
            get
            {
                // With the flag off the stored value is ignored and null is returned, e.g. flag
                // false and value true reads as null.
                if (!BodyIsVisibleIsFiltered)
                    return null;
                else
                    return BodyIsVisible;
            }
            set
            {
                // Null clears only the flag; BodyIsVisible keeps its last value in the model.
                if (value == null)
                    BodyIsVisibleIsFiltered = false;
                else
                {
                    // The flag is set before the value, so a change from null to false goes
                    // through two setters, and each may announce the three-state property.
                    BodyIsVisibleIsFiltered = true;
                    BodyIsVisible = (bool)value;
                }
            }
        }

        public bool BodyIsConstructionIsFiltered
        {
            get
            {
                return dm.BodyIsConstructionIsFiltered;
            }
            set
            {
                // Keeps the construction three-state property in step when its flag changes.
                if (SetDmProperty(val => dm.BodyIsConstructionIsFiltered = val, BodyIsConstructionIsFiltered, value))
                {
                    OnPropertyChanged(nameof(BindThreeStateBodyIsConstruction));
                }
            }
        }

        public bool BodyIsConstruction
        {
            get
            {
                return dm.BodyIsConstruction;
            }
            set
            {
                // Keeps the construction three-state property in step when the required value
                // changes.
                if (SetDmProperty(val => dm.BodyIsConstruction = val, BodyIsConstruction, value))
                {
                    OnPropertyChanged(nameof(BindThreeStateBodyIsConstruction));
                }
            }
        }

        public bool? BindThreeStateBodyIsConstruction
        {
            get
            {
                // Flag off reads as null regardless of the stored construction value.
                if (!BodyIsConstructionIsFiltered)
                    return null;
                else
                    return BodyIsConstruction;
            }
            set
            {
                // Null clears only the flag, keeping the stored construction value.
                if (value == null)
                    BodyIsConstructionIsFiltered = false;
                else
                {
                    // Flag first, then value, the same order as the visible check.
                    BodyIsConstructionIsFiltered = true;
                    BodyIsConstruction = (bool)value;
                }
            }
        }

        public bool BodyIsActiveIsFiltered
        {
            get
            {
                return dm.BodyIsActiveIsFiltered;
            }
            set
            {
                // Keeps the active three-state property in step when its flag changes.
                if (SetDmProperty(val => dm.BodyIsActiveIsFiltered = val, BodyIsActiveIsFiltered, value))
                {
                    OnPropertyChanged(nameof(BindThreeStateBodyIsActive));
                }
            }
        }

        public bool BodyIsActive
        {
            get
            {
                return dm.BodyIsActive;
            }
            set
            {
                // Keeps the active three-state property in step when the required value changes.
                if (SetDmProperty(val => dm.BodyIsActive = val, BodyIsActive, value))
                {
                    OnPropertyChanged(nameof(BindThreeStateBodyIsActive));
                }
            }
        }

        public bool? BindThreeStateBodyIsActive
        {
            get
            {
                // Flag off reads as null regardless of the stored active value.
                if (!BodyIsActiveIsFiltered)
                    return null;
                else
                    return BodyIsActive;
            }
            set
            {
                // Null clears only the flag, keeping the stored active value.
                if (value == null)
                    BodyIsActiveIsFiltered = false;
                else
                {
                    // Flag first, then value; when both already match, neither setter reports a
                    // change.
                    BodyIsActiveIsFiltered = true;
                    BodyIsActive = (bool)value;
                }
            }
        }

        public FilterBodyState BodyState
        {
            get
            {
                return dm.BodyState;
            }
            set
            {
                // Plain pass-through to the model; no derived property depends on the state.
                SetDmProperty(val => dm.BodyState = val, BodyState, value);
            }
        }

        public RegexValue BodyName
        {
            get
            {
                return dm.BodyName;
            }
            set
            {
                // Replaces the whole RegexValue reference in the model rather than copying into
                // the existing one.
                SetDmProperty(val => dm.BodyName = val, BodyName, value);
            }
        }

        public RegexValue BodyMaterialName
        {
            get
            {
                return dm.BodyMaterialName;
            }
            set
            {
                // Replaces the material pattern reference in the model, as with the body name.
                SetDmProperty(val => dm.BodyMaterialName = val, BodyMaterialName, value);
            }
        }
    }
}
