/*
 * Holds the settings of a model-body task that stores two factor texts, Facmin and Facmax, with a
 * scope that defaults to assemblies. CloneFrom copies the base state and both strings, and Clone
 * creates a new instance and fills it through CloneFrom. Equals and ToString use the same two
 * values.
 */
using System.Collections.ObjectModel;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI;
using ModelProcessorControls.DataClasses;
using System.Numerics;
using System.Windows.Controls;
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using System;
namespace ModelProcessor.Tasks.RescaleFeaturePositionsTask;

[GTXmlType("RescaleFeaturePositions")]
[Categorized(Category.Model)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(RescaleFeaturePositionsTaskVM))]
[TitleKey("Tasks_RescaleFeaturePositionsTask_Title")]
[DescriptionKey("Tasks_RescaleFeaturePositionsTask_Description")]
[TaskScope(Scope.Body)]
[HelpKey("mp_Task_RescaleFeaturePositions")]
[Since(2026,01,13)]
public sealed class RescaleFeaturePositionsTaskDM : AbsTaskDM, IDeepCopyable<RescaleFeaturePositionsTaskDM>, IEquatable<RescaleFeaturePositionsTaskDM> {
    /// <summary>
    /// The default scope lists only the Assembly kind, unlike tasks that default to every kind.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope {
        get;
        set;
    } = new([
        new(CreoModelKind.Assembly),
    ]);

    /// <summary>
    /// Kept as text and not parsed here, so any string, including an empty or non-numeric one, is
    /// stored as is.
    /// </summary>
    [field: GTXmlField("Facmin")]
    public string Facmin { get; set; } = "1";

    [field: GTXmlField("Facmax")]
    public string Facmax { get; set; } = "16";

    /// <inheritdoc />
#pragma warning disable CS8765
    public override void CloneFrom(object instance) {
        // Cast throws InvalidCastException for any other type; the base state is copied before the
        // two factors.
        RescaleFeaturePositionsTaskDM input = (RescaleFeaturePositionsTaskDM) instance;
        base.CloneFrom(input);
        Facmin = input.Facmin;
        Facmax = input.Facmax;
}
#pragma warning restore CS8765

    /// <inheritdoc />
    public override AbsTaskNodeDM Clone() {
        RescaleFeaturePositionsTaskDM newDm = new RescaleFeaturePositionsTaskDM();
        newDm.CloneFrom(this);
        return newDm;
    }

    RescaleFeaturePositionsTaskDM IDeepCopyable<RescaleFeaturePositionsTaskDM>.Clone() {
        return (RescaleFeaturePositionsTaskDM) Clone();
    }

    /// <inheritdoc />
    public bool Equals(RescaleFeaturePositionsTaskDM? other) {
        if (other is null) {
            return false;
        }

        // Factors compare as ordinal strings, so "1" and "1.0" count as different values.
        return ReferenceEquals(this, other) || base.Equals(other) && Facmin.Equals(other.Facmin) && Facmax.Equals(other.Facmax);
    }

    /// <inheritdoc />
    public override bool Equals(object? obj) {
        return ReferenceEquals(this, obj) || obj is RescaleFeaturePositionsTaskDM other && Equals(other);
    }

    /// <inheritdoc />
    public override string ToString() {
        // With the defaults this ends in "- Rescale feature positions with 1 / 16".
        return $"{base.ToString()} - Rescale feature positions with {Facmin} / {Facmax}";
    }
}
