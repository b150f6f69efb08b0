/*
 * Data model for the ExportUSD task, declared in the ExportUSDTask namespace under the class name
 * ExportURDFTaskDM. It adds no settings beyond a model scope of all solid kinds. Its TaskViewModel
 * attribute names ExportURDFTaskVM, which resolves to the view model in this same namespace.
 * Clone, CloneFrom and Equals leave all state to AbsExportTaskDM, and the constructor selects
 * ExportMode.FromProfile.
 */
using System;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.ExportUSDTask;

[GTXmlType( "ExportUSD" )]
[Categorized(Category.Export)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel( typeof( ExportURDFTaskVM ) )]
[TitleKey("Tasks_ExportUSDTask_Title")]
[DescriptionKey("Tasks_ExportUSDTask_Description")]
[HelpKey("mp_Task_ExportUSD")]
[TaskScope(Scope.Body)]
[HideFromPalette("IP Protected")]
[Since(2026, 6, 8)]
public sealed class ExportURDFTaskDM
    : AbsExportTaskDM
    , IEquatable<ExportURDFTaskDM>
    , IDeepCopyable<ExportURDFTaskDM>
{
    [field: GTXmlField( "CreoScope" )]
    internal sealed override ObservableCollection< CreoModelTypes > CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(kind => new CreoModelTypes(kind)));

    public ExportURDFTaskDM()
        : base( ExportMode.FromProfile )
    {
    }

    public override ExportURDFTaskDM Clone()
    {
        ExportURDFTaskDM copy = new();
        copy.CloneFrom( this );
        return copy;
    }

    public override void CloneFrom( object instance )
    {
        // An instance of another type throws InvalidCastException; a null instance reaches
        // base.CloneFrom as null.
        ExportURDFTaskDM dm = (ExportURDFTaskDM)instance;
        base.CloneFrom( dm );
    }

    ExportURDFTaskDM IDeepCopyable< ExportURDFTaskDM >.Clone()
    {
        return Clone();
    }

    public bool Equals( ExportURDFTaskDM? other )
    {
        if( other == null )
            return false;
        if( ReferenceEquals( this, other ) )
            return true;

        return base.Equals( other );
    }

    public override bool Equals( object? obj )
    {
        // A null obj fails the is pattern, so the method returns false.
        if( ReferenceEquals( this, obj ) )
            return true;

        return obj is ExportURDFTaskDM ape && Equals( ape );
    }

    public override string ToString()
    {
        // Joining a single string returns it unchanged, so the result is base.ToString().
        return string.Join( " ", $"{base.ToString()}");
    }
}
