/*
 * Serializable set of criteria for selecting bodies: regex patterns for body and material name, a
 * body state, and three boolean checks. Each check is a pair: a value (BodyIsVisible,
 * BodyIsActive, BodyIsConstruction) and an IsFiltered flag saying whether that check is in use;
 * the view model presents each pair as one three-state value. Equality compares the base part and
 * then every field, including the stored value of a check whose flag is off. CloneFrom copies
 * every field, cloning both RegexValue properties instead of sharing them, and Clone builds a new
 * instance through it.
 */
using System;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.CommonSource.BodyFilter
{
    [GTXmlType("BodyFilter")]
    [Since(2026,3,12)]
    public sealed class BodyFilterDM : AbsBaseDM<BodyFilterDM>, IEquatable<BodyFilterDM>, IDeepCopyable<BodyFilterDM>, ICloneable
    {
        [field: GTXmlField("BodyName")]
        public RegexValue BodyName { get; set; } = new RegexValue();

        [field: GTXmlField("BodyState")]
        public FilterBodyState BodyState { get; set; }

        [field: GTXmlField("BodyIsVisible")]
        public bool BodyIsVisible { get; set; }

        [field: GTXmlField("BodyIsVisibleIsFiltered")]
        public bool BodyIsVisibleIsFiltered { get; set; }

        [field: GTXmlField("BodyIsActive")]
        public bool BodyIsActive { get; set; }

        [field: GTXmlField("BodyIsActiveIsFiltered")]
        public bool BodyIsActiveIsFiltered { get; set; }

        [field: GTXmlField("BodyIsConstruction")]
        public bool BodyIsConstruction { get; set; }

        [field: GTXmlField("BodyIsConstructionIsFiltered")]
        public bool BodyIsConstructionIsFiltered { get; set; }

        [field: GTXmlField("BodyMaterialName")]
        public RegexValue BodyMaterialName { get; set; } = new RegexValue();

        public bool Equals(BodyFilterDM? other)
        {
            // Null is rejected first, and the base comparison runs before the fields.
            return other != null &&
                   base.Equals(other) &&
                   BodyName.Equals(other.BodyName) &&
                   BodyState.Equals(other.BodyState) &&
                   BodyIsVisible.Equals(other.BodyIsVisible) &&
                   BodyIsVisibleIsFiltered.Equals(other.BodyIsVisibleIsFiltered) &&
                   BodyIsActive.Equals(other.BodyIsActive) &&
                   BodyIsActiveIsFiltered.Equals(other.BodyIsActiveIsFiltered) &&
                   BodyIsConstruction.Equals(other.BodyIsConstruction) &&
                   BodyIsConstructionIsFiltered.Equals(other.BodyIsConstructionIsFiltered) &&
                   BodyMaterialName.Equals(other.BodyMaterialName);
        }

        public override bool Equals(object? obj)
        {
            // Same instance short-circuits; otherwise only a BodyFilterDM can be equal.
            return ReferenceEquals(this, obj) || obj is BodyFilterDM other && Equals(other);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public void CloneFrom(object instance)
        {
            var other = (BodyFilterDM)instance;
            // Takes a Clone of the RegexValue rather than the reference, so editing the copy's
            // pattern object does not reach the source.
            this.BodyName = other.BodyName.Clone();
            this.BodyState = other.BodyState;
            this.BodyIsVisible = other.BodyIsVisible;
            this.BodyIsVisibleIsFiltered = other.BodyIsVisibleIsFiltered;
            this.BodyIsActive = other.BodyIsActive;
            this.BodyIsActiveIsFiltered = other.BodyIsActiveIsFiltered;
            this.BodyIsConstruction = other.BodyIsConstruction;
            this.BodyIsConstructionIsFiltered = other.BodyIsConstructionIsFiltered;
            this.BodyMaterialName = other.BodyMaterialName.Clone();
        }

        /// <summary>
        /// New instance filled through CloneFrom, so it carries every field.
        /// </summary>
        public BodyFilterDM Clone()
        {
            var clone = new BodyFilterDM();
            clone.CloneFrom(this);
            return clone;
        }

        public override string? ToString()
        {
            // Each check prints its IsFiltered flag in parentheses before its value, e.g. "Visible
            // (False) True".
            return $"{base.ToString()}: Name {BodyName} State {BodyState} Visible ({BodyIsVisibleIsFiltered}) {BodyIsVisible} Active ({BodyIsActiveIsFiltered}) {BodyIsActive} Construction ({BodyIsConstructionIsFiltered}) {BodyIsConstruction} Material {BodyMaterialName}";
        }
    }
}
