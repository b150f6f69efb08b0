/*
 * Data model for the ExportTIFF task: sheet options and a variable-size flag on top of
 * AbsExportTaskDM, with a model scope of drawings only. Clone fills a new instance through
 * CloneFrom, which copies the base state and then both fields. Equals checks the base state and
 * then each field, stopping at the first difference. The constructor passes
 * ExportMode.FromSettings to the base.
 */
using System;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel;
using CyraRel.Attributes;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;
using ModelProcessor.CommonSource;

namespace ModelProcessor.Tasks.ExportTIFFTask;

[GTXmlType( "ExportTIFF" )]
[Categorized( Category.Export )]
[TaskColor( TaskColor.Environment )]
[TaskViewModel( typeof( ExportTIFFTaskVM ) )]
[TitleKey("Tasks_ExportTIFF_Title")]
[DescriptionKey("Tasks_ExportTIFF_Description")]
[TaskScope( Scope.Body )]
[Since( 2025, 4, 25 )]
[HelpKey("mp_Task_ExportTIFF")]
public sealed class ExportTIFFTaskDM
    : AbsExportTaskDM
    , IEquatable< ExportTIFFTaskDM >
    , IDeepCopyable< ExportTIFFTaskDM >
{
    /// <summary>
    /// Scope defaults to a single Drawing entry, unlike the STL and URDF tasks, which start with
    /// every solid kind.
    /// </summary>
    [field: GTXmlField( "CreoScope" )]
    internal sealed override ObservableCollection< CreoModelTypes > CreoModelScope { get; set; } = [new CreoModelTypes( CreoModelKind.Drawing )];

    [field: GTXmlField( "SheetOptions" )]
    public TIFFSheetOptions SheetOptions { get; set; }

    [field: GTXmlField( "VariableSize" )]
    public bool VariableSize { get; set; }

    public override ExportTIFFTaskDM Clone()
    {
        ExportTIFFTaskDM copy = new();
        copy.CloneFrom( this );
        return copy;
    }

    public override void CloneFrom( object instance )
    {
        // Reports "CloneFrom" as the parameter name; an instance of another type fails the cast
        // with InvalidCastException.
        ArgumentNullException.ThrowIfNull( instance, "CloneFrom" );
        ExportTIFFTaskDM dm = (ExportTIFFTaskDM)instance;
        base.CloneFrom( dm );

        SheetOptions = dm.SheetOptions;
        VariableSize = dm.VariableSize;
    }

    public bool Equals( ExportTIFFTaskDM? other )
    {
        bool eq = base.Equals( other );
        if( eq ) 
            eq = eq && SheetOptions.Equals( other?.SheetOptions );
        if( eq )
            eq = eq && VariableSize.Equals( other?.VariableSize );

        return eq;
    }

    public override bool Equals( object? obj )
    {
        if( obj == null )
            return false;
        if( ReferenceEquals( this, obj ) )
            return true;

        return obj is ExportTIFFTaskDM expdm && Equals( expdm );
    }

    ExportTIFFTaskDM IDeepCopyable< ExportTIFFTaskDM >.Clone()
    {
        return Clone();
    }

    public override string ToString()
    {
        return $"{base.ToString()} Export TIFF (Options {SheetOptions}, Variable {VariableSize})";
    }

    /// <summary>
    /// Selects ExportMode.FromSettings, where the STL and URDF tasks pass FromProfile.
    /// </summary>
    public ExportTIFFTaskDM()
        : base( ExportMode.FromSettings )
    {
    }
}
