/*
 * Data model for the ExportSTL task. On top of the export settings of AbsExportTaskDM it holds an
 * output mode, a negative-values flag, three settings kept as strings (max chord height, angle
 * control, step size) and three flags. Clone creates a fresh instance and fills it through
 * CloneFrom, which copies the base state first and then each local field. Equals compares base
 * state first and then the same fields, so a new field must be added to CloneFrom, Equals and
 * ToString together. The constructor passes ExportMode.FromProfile to the base.
 */
using System;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.ExportSTLTask;

[GTXmlType( "ExportSTL" )]
[Categorized( Category.Export )]
[TaskColor( TaskColor.Environment )]
[TaskViewModel(typeof( ExportSTLTaskVM ) )]
[TitleKey("Tasks_ExportSTLTask_Title")]
[DescriptionKey("Tasks_ExportSTLTask_Description")]
[TaskScope( Scope.Body )]
[Since( 2025, 4, 24 )]
[HelpKey("mp_Task_ExportSTL")]
public sealed class ExportSTLTaskDM
    : AbsExportTaskDM
    , IEquatable< ExportSTLTaskDM >
    , IDeepCopyable< ExportSTLTaskDM >
{
    /// <summary>
    /// Defaults to one CreoModelTypes entry for each kind that AllSolidCreoModelKinds returns.
    /// </summary>
    [field: GTXmlField( "CreoScope" )]
    internal sealed override ObservableCollection< CreoModelTypes > CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v=>new CreoModelTypes(v)));

    [field: GTXmlField( "OutputMode" )]
    public STLOutputMode OutputMode { get; set; }

    /// <summary>
    /// Defaults to true, while every other flag here starts false.
    /// </summary>
    [field: GTXmlField("AllowNegativeValues")]
    public bool AllowNegativeValues { get; set; } = true;

    /// <summary>
    /// The string settings default to empty rather than null, so a new instance compares and prints
    /// as empty text.
    /// </summary>
    [field: GTXmlField("MaxChordHeight")]
    public string MaxChordHeight { get; set; } = "";

    [field: GTXmlField("AngleControl")]
    public string AngleControl { get; set; } = "";

    [field: GTXmlField("StepSize")]
    public string StepSize { get; set; } = "";

    [field: GTXmlField("AdjustStepSize")]
    public bool AdjustStepSize { get; set; }

    [field: GTXmlField("ProportionalChordHeight")]
    public bool ProportionalChordHeight { get; set; }

    [field: GTXmlField("ProportionalStepSize")]
    public bool ProportionalStepSize { get; set; }

    public override ExportSTLTaskDM Clone()
    {
        ExportSTLTaskDM copy = new();
        copy.CloneFrom( this );
        return copy;
    }

    public override void CloneFrom( object instance )
    {
        // Reports "CloneFrom" as the parameter name; an instance of another type fails the cast on
        // the next line with InvalidCastException.
        ArgumentNullException.ThrowIfNull( instance, "CloneFrom" );
        ExportSTLTaskDM dm = (ExportSTLTaskDM)instance;
        // Base state is copied before the local fields.
        base.CloneFrom( dm );

        OutputMode = ((ExportSTLTaskDM)instance).OutputMode;
        AllowNegativeValues = ((ExportSTLTaskDM)instance).AllowNegativeValues;
        MaxChordHeight = ((ExportSTLTaskDM)instance).MaxChordHeight;
        AngleControl = ((ExportSTLTaskDM)instance).AngleControl;
        StepSize = ((ExportSTLTaskDM)instance).StepSize;
        AdjustStepSize = ((ExportSTLTaskDM)instance).AdjustStepSize;
        ProportionalChordHeight = ((ExportSTLTaskDM)instance).ProportionalChordHeight;
        ProportionalStepSize = ((ExportSTLTaskDM)instance).ProportionalStepSize;
    }

    public bool Equals( ExportSTLTaskDM? other )
    {
        // Local fields are compared only when the base state already matches.
        bool eq = base.Equals( other );
        if( eq )
        {
            // Each && stops the chain at the first mismatch, so later fields are not compared.
            eq = eq && (OutputMode == other.OutputMode);
            eq = eq && (AllowNegativeValues == other.AllowNegativeValues);
            // Strings compare by exact text, so "0.5" and "0.50" count as different settings.
            eq = eq && (MaxChordHeight == other.MaxChordHeight);
            eq = eq && (AngleControl == other.AngleControl);
            eq = eq && (StepSize == other.StepSize);
            
            eq = eq && (AdjustStepSize == other.AdjustStepSize);
            eq = eq && (ProportionalChordHeight == other.ProportionalChordHeight);
            eq = eq && (ProportionalStepSize == other.ProportionalStepSize);
        }

        return eq;
    }

    /// <summary>
    /// Null gives false and the same reference gives true; any other object is equal only if it is
    /// an ExportSTLTaskDM and the typed overload agrees.
    /// </summary>
    public override bool Equals( object? obj )
    {
        if( obj == null )
            return false;
        if( ReferenceEquals( this, obj ) )
            return true;

        return obj is ExportSTLTaskDM expdm && Equals( expdm );
    }

    /// <summary>
    /// The typed interface copy forwards to the public Clone.
    /// </summary>
    ExportSTLTaskDM IDeepCopyable< ExportSTLTaskDM >.Clone()
    {
        return Clone();
    }

    public override string ToString()
    {
        // AdjustStepSize prints before StepSize, for example "step size True 0.2 (prop False)".
        return $"{base.ToString()} Export STL ({OutputMode}, Neg: {AllowNegativeValues}) - Max Chord Height {MaxChordHeight} (prop {ProportionalChordHeight}), angle {AngleControl}, step size {AdjustStepSize} {StepSize} (prop {ProportionalStepSize})";
    }

    public ExportSTLTaskDM()
        : base( ExportMode.FromProfile )
    {
    }
}
