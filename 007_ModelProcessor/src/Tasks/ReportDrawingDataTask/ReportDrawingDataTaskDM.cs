/*
 * Holds the settings of the drawing-data report task as plain flags plus one filter value, each
 * tagged with an XML name so the task can be stored and read back. The view model in the next file
 * reads and writes these properties. CloneFrom, Clone, Equals and ToString each hand inherited
 * state to the base class and then walk the same twenty current options. The seven underscored
 * properties exist only so older saved data still has somewhere to load, and they are left out of
 * copying, comparison and text output. A new instance starts with every flag false and its model
 * scope set to drawings.
 */
using System;
using System.Linq;
using System.Text;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.ReportDrawingDataTask
{
    /// <summary>
    /// The XML mapping uses the GTXmlType string and the GTXmlField strings below, not the C#
    /// member names, as the legacy "_ReportModelName" stored under "ReportModelName" shows.
    /// Changing one of these strings therefore matters for stored data, while renaming a member
    /// alone does not.
    /// </summary>
    [GTXmlType( "ReportDrawingData" )]
    [Categorized( Category.Report )]
    [TaskColor( TaskColor.Report )]
    [TaskViewModel( typeof( ReportDrawingDataTaskVM ) )]
    [TitleKey( "Tasks_ReportDrawingDataTask_Title" )]
    [DescriptionKey( "Tasks_ReportDrawingDataTask_Description" )]
    [TaskScope( Scope.Body )]
    [HelpKey( "mp_Task_ReportDrawingData" )]
    [Since( 2024, 04, 22 )]
    public sealed class ReportDrawingDataTaskDM : AbsReportTaskDM, IDeepCopyable<ReportDrawingDataTaskDM>, IEquatable<ReportDrawingDataTaskDM>
    {

        #region Report File Data Options

        /// <summary>
        /// Legacy XML Serialzation property, this property has been moved to ReportFileDataDM and can safely be ignored
        /// </summary>
        [Obsolete( "This property has been moved to ReportFileDataDM" )]
        [field: GTXmlField( "ReportModelName" )]
        public bool _ReportModelName { get; set; }


        /// <summary>
        /// Legacy XML Serialzation property, this property has been moved to ReportFileDataDM and can safely be ignored
        /// </summary>
        [Obsolete( "This property has been moved to ReportFileDataDM" )]
        [field: GTXmlField( "ReportCommonName" )]
        public bool _ReportCommonName { get; set; }


        /// <summary>
        /// Legacy XML Serialzation property, this property has been moved to ReportFileDataDM and can safely be ignored
        /// </summary>
        [Obsolete( "This property has been moved to ReportFileDataDM" )]
        [field: GTXmlField( "ReportFileName" )]
        public bool _ReportFileName { get; set; }


        /// <summary>
        /// Legacy XML Serialzation property, this property has been moved to ReportFileDataDM and can safely be ignored
        /// </summary>
        [Obsolete( "This property has been moved to ReportFileDataDM" )]
        [field: GTXmlField( "ReportPath" )]
        public bool _ReportPath { get; set; }


        /// <summary>
        /// Legacy XML Serialzation property, this property has been moved to ReportFileDataDM and can safely be ignored
        /// </summary>
        [Obsolete( "This property has been moved to ReportFileDataDM" )]
        [field: GTXmlField( "ReportSize" )]
        public bool _ReportSize { get; set; }


        /// <summary>
        /// Legacy XML Serialzation property, this property has been moved to ReportFileDataDM and can safely be ignored
        /// </summary>
        [Obsolete( "This property has been moved to ReportFileDataDM" )]
        [field: GTXmlField( "ReportDate" )]
        public bool _ReportDate { get; set; }


        /// <summary>
        /// Legacy XML Serialzation property, this property has been moved to ReportFileDataDM and can safely be ignored
        /// </summary>
        [Obsolete( "This property has been moved to ReportFileDataDM" )]
        [field: GTXmlField( "ReportIsModified" )]
        public bool _ReportIsModified { get; set; }

        #endregion

        #region Drawing Report Options

        /// <summary>
        /// Each option is a plain auto-property, false by default. The field: target puts the XML
        /// attribute on the property's backing field, the same way as the legacy properties above.
        /// The settings page changes these values through the view model's wrappers of the same
        /// name.
        /// </summary>
        [field: GTXmlField( "ReportActualSolid" )]
        public bool ReportActualSolid { get; set; }

        [field: GTXmlField( "ReportActualSolidSetColumnToFileName" )]
        public bool ReportActualSolidSetColumnToFileName { get; set; }

        [field: GTXmlField( "ReportAllModels" )]
        public bool ReportAllModels { get; set; }

        [field: GTXmlField( "ReportAllModelsNotDisplayed" )]
        public bool ReportAllModelsNotDisplayed { get; set; }


        [field: GTXmlField( "ReportNumberOfSheets" )]
        public bool ReportNumberOfSheets { get; set; }

        [field: GTXmlField( "ReportNumberOfSheetsPerSize" )]
        public bool ReportNumberOfSheetsPerSize { get; set; }

        [field: GTXmlField( "ReportNumberOfShownDimensions" )]
        public bool ReportNumberOfShownDimensions { get; set; }

        [field: GTXmlField( "ReportNumberOfViews" )]
        public bool ReportNumberOfViews { get; set; }

        [field: GTXmlField( "ReportNumberOfSymbols" )]
        public bool ReportNumberOfSymbols { get; set; }


        [field: GTXmlField( "ReportViewLineDisplayStyle" )]
        public bool ReportViewLineDisplayStyle { get; set; }

        /// <summary>
        /// The enabled flag and the filter value below are stored independently. The filter keeps
        /// its value while the flag is off, and ToString prints it either way.
        /// </summary>
        [field: GTXmlField( "ReportViewLineDisplayStyleFilterEnabled" )]
        public bool ReportViewLineDisplayStyleFilterEnabled { get; set; }

        [field: GTXmlField( "ReportViewLineDisplayStyleFilter" )]
        public ViewLineDisplayStyleFilter ReportViewLineDisplayStyleFilter { get; set; }


        [field: GTXmlField( "ReportViewOutsideSheet" )]
        public bool ReportViewOutsideSheet { get; set; }

        [field: GTXmlField( "ReportDimensionOutsideSheet" )]
        public bool ReportDimensionOutsideSheet { get; set; }

        [field: GTXmlField( "ReportUsedSymbols" )]
        public bool ReportUsedSymbols { get; set; }

        [field: GTXmlField( "ReportSymbolPaths" )]
        public bool ReportSymbolPaths { get; set; }


        [field: GTXmlField( "ReportDetailNotes" )]
        public bool ReportDetailNotes { get; set; }

        [field: GTXmlField( "ReportDetailNotesFonts" )]
        public bool ReportDetailNotesFonts { get; set; }

        [field: GTXmlField( "ReportDetailNotesFontsWithoutDefault" )]
        public bool ReportDetailNotesFontsWithoutDefault { get; set; }

        [field: GTXmlField( "ReportDetailNotesOutsideSheet" )]
        public bool ReportDetailNotesOutsideSheet { get; set; }
        #endregion
        /// <summary>
        /// Overrides the base scope with a fresh collection per instance holding one Drawing entry.
        /// Every new task, including the one Clone starts from, is therefore limited to drawings
        /// until the collection is changed.
        /// </summary>
        [field: GTXmlField( "CreoScope" )]
        internal override System.Collections.ObjectModel.ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new System.Collections.ObjectModel.ObservableCollection<CreoModelTypes>() { new CreoModelTypes( CreoModelKind.Drawing ) };



        #region Cloning

        /// <summary>
        /// Clone contents of given instance. The given instance must be the same type.
        /// State from inherited classes is only copied if all involved objects are of the same type.
        /// </summary>
        /// <param name="instance">Instance to clone from</param>
        public override void CloneFrom( object instance )
        {
            // This is a direct cast, so an instance of any other type throws InvalidCastException.
            // A null argument passes the cast and fails no later than the first property read
            // below.
            ReportDrawingDataTaskDM instanceToCloneFrom = (ReportDrawingDataTaskDM)instance;
            // The base copies inherited state before this class copies its own options. The
            // assignments below read only the source, so their order among themselves does not
            // matter.
            base.CloneFrom( instanceToCloneFrom );
            // Only the twenty current options are copied; the obsolete underscored properties are
            // not, so a clone starts with them at false.
            this.ReportActualSolid = instanceToCloneFrom.ReportActualSolid;
            this.ReportActualSolidSetColumnToFileName = instanceToCloneFrom.ReportActualSolidSetColumnToFileName;
            this.ReportAllModels = instanceToCloneFrom.ReportAllModels;
            this.ReportAllModelsNotDisplayed = instanceToCloneFrom.ReportAllModelsNotDisplayed;
            this.ReportNumberOfSheets = instanceToCloneFrom.ReportNumberOfSheets;
            this.ReportNumberOfSheetsPerSize = instanceToCloneFrom.ReportNumberOfSheetsPerSize;
            this.ReportNumberOfShownDimensions = instanceToCloneFrom.ReportNumberOfShownDimensions;
            this.ReportNumberOfViews = instanceToCloneFrom.ReportNumberOfViews;
            this.ReportNumberOfSymbols = instanceToCloneFrom.ReportNumberOfSymbols;
            this.ReportViewLineDisplayStyle = instanceToCloneFrom.ReportViewLineDisplayStyle;
            this.ReportViewLineDisplayStyleFilterEnabled = instanceToCloneFrom.ReportViewLineDisplayStyleFilterEnabled;
            this.ReportViewLineDisplayStyleFilter = instanceToCloneFrom.ReportViewLineDisplayStyleFilter;
            this.ReportViewOutsideSheet = instanceToCloneFrom.ReportViewOutsideSheet;
            this.ReportDimensionOutsideSheet = instanceToCloneFrom.ReportDimensionOutsideSheet;
            this.ReportUsedSymbols = instanceToCloneFrom.ReportUsedSymbols;
            this.ReportSymbolPaths = instanceToCloneFrom.ReportSymbolPaths;
            this.ReportDetailNotes = instanceToCloneFrom.ReportDetailNotes;
            this.ReportDetailNotesFonts = instanceToCloneFrom.ReportDetailNotesFonts;
            this.ReportDetailNotesOutsideSheet = instanceToCloneFrom.ReportDetailNotesOutsideSheet;
            // Any option added to the class has to be added here, in Equals, in ToString and as a
            // view-model wrapper. An option left out of this list is silently dropped from copies.
            this.ReportDetailNotesFontsWithoutDefault = instanceToCloneFrom.ReportDetailNotesFontsWithoutDefault;
        }

        /// <inheritdoc />
        public override AbsTaskNodeDM Clone()
        {
            // Starts from a fresh default instance and overwrites it through CloneFrom. The copy
            // ends up with the same options plus whatever the base class copies.
            ReportDrawingDataTaskDM clone = new ReportDrawingDataTaskDM();
            clone.CloneFrom( this );
            return clone;
        }

        /// <summary>
        /// Explicit implementation for IDeepCopyable. The cast cannot fail, because Clone above
        /// always builds a ReportDrawingDataTaskDM and the class is sealed.
        /// </summary>
        ReportDrawingDataTaskDM IDeepCopyable<ReportDrawingDataTaskDM>.Clone()
        {
            return (ReportDrawingDataTaskDM)this.Clone();
        }


        /// <summary>
        /// Compares inherited state first, then each current option in turn, and returns false at
        /// the first difference. Two instances that differ only in the obsolete properties compare
        /// equal.
        /// </summary>
        public bool Equals( ReportDrawingDataTaskDM other )
        {
            // A null argument is never equal.
            if( other == null )
                return false;

            // The same reference is equal without comparing any field.
            if( ReferenceEquals( this, other ) )
                return true;

            if( !base.Equals( other ) )
                return false;

            if( !this.ReportActualSolid.Equals( other.ReportActualSolid ) )
                return false;
            if( !this.ReportActualSolidSetColumnToFileName.Equals( other.ReportActualSolidSetColumnToFileName ) )
                return false;
            if( !this.ReportAllModels.Equals( other.ReportAllModels ) )
                return false;
            if( !this.ReportAllModelsNotDisplayed.Equals( other.ReportAllModelsNotDisplayed ) )
                return false;
            if( !this.ReportNumberOfSheets.Equals( other.ReportNumberOfSheets ) )
                return false;
            if( !this.ReportNumberOfSheetsPerSize.Equals( other.ReportNumberOfSheetsPerSize ) )
                return false;
            if( !this.ReportNumberOfShownDimensions.Equals( other.ReportNumberOfShownDimensions ) )
                return false;
            if( !this.ReportNumberOfViews.Equals( other.ReportNumberOfViews ) )
                return false;
            if( !this.ReportNumberOfSymbols.Equals( other.ReportNumberOfSymbols ) )
                return false;
            if( !this.ReportViewLineDisplayStyle.Equals( other.ReportViewLineDisplayStyle ) )
                return false;
            // The filter is compared with its own Equals. It is checked before its enabled flag;
            // since every check must pass, the order only decides which check ends the comparison
            // first.
            if( !this.ReportViewLineDisplayStyleFilter.Equals( other.ReportViewLineDisplayStyleFilter ) )
                return false;
            if( !this.ReportViewLineDisplayStyleFilterEnabled.Equals( other.ReportViewLineDisplayStyleFilterEnabled ) )
                return false;
            if( !this.ReportViewOutsideSheet.Equals( other.ReportViewOutsideSheet ) )
                return false;
            if( !this.ReportDimensionOutsideSheet.Equals( other.ReportDimensionOutsideSheet ) )
                return false;
            if( !this.ReportUsedSymbols.Equals( other.ReportUsedSymbols ) )
                return false;
            if( !this.ReportSymbolPaths.Equals( other.ReportSymbolPaths ) )
                return false;
            if( !this.ReportDetailNotes.Equals( other.ReportDetailNotes ) )
                return false;
            if( !this.ReportDetailNotesOutsideSheet.Equals( other.ReportDetailNotesOutsideSheet ) )
                return false;
            if( !this.ReportDetailNotesFonts.Equals( other.ReportDetailNotesFonts ) )
                return false;
            if( !this.ReportDetailNotesFontsWithoutDefault.Equals( other.ReportDetailNotesFontsWithoutDefault ) )
                return false;

            // Reached only when the base state and all twenty options match.
            return true;
        }

        /// <inheritdoc />
        public override bool Equals( object obj )
        {
            // In this object overload, the same reference is equal. Null or any object that is not
            // a ReportDrawingDataTaskDM becomes null through "as" and is unequal; otherwise the
            // typed overload decides.
            if( ReferenceEquals( this, obj ) )
                return true;

            ReportDrawingDataTaskDM other = obj as ReportDrawingDataTaskDM;
            return other != null && Equals( other );
        }

        #endregion

        /// <inheritdoc />
        public override string ToString()
        {
            // Builds a one-line summary: the base text, a heading, then the name of each option
            // that is true, each followed by ", ". The result therefore always ends with a
            // trailing separator.
            StringBuilder sb = new StringBuilder();
            sb.Append( $"{base.ToString()} - Report Drawing Data: " );
            if( this.ReportActualSolid )
            {
                sb.Append( $"{nameof( ReportActualSolid )}, " );
            }
            if( this.ReportActualSolidSetColumnToFileName )
            {
                sb.Append( $"{nameof( ReportActualSolidSetColumnToFileName )}, " );
            }
            if( this.ReportAllModels )
            {
                sb.Append( $"{nameof( ReportAllModels )}, " );
            }
            if( this.ReportAllModelsNotDisplayed )
            {
                sb.Append( $"{nameof( ReportAllModelsNotDisplayed )}, " );
            }
            if( this.ReportNumberOfSheets )
            {
                sb.Append( $"{nameof( ReportNumberOfSheets )}, " );
            }
            if( this.ReportNumberOfSheetsPerSize )
            {
                sb.Append( $"{nameof( ReportNumberOfSheetsPerSize )}, " );
            }
            if( this.ReportNumberOfShownDimensions )
            {
                sb.Append( $"{nameof( ReportNumberOfShownDimensions )}, " );
            }
            if( this.ReportNumberOfViews )
            {
                sb.Append( $"{nameof( ReportNumberOfViews )}, " );
            }
            if( this.ReportNumberOfSymbols )
            {
                sb.Append( $"{nameof( ReportNumberOfSymbols )}, " );
            }
            if( this.ReportViewLineDisplayStyle )
            {
                sb.Append( $"{nameof( ReportViewLineDisplayStyle )}, " );
            }
            if( this.ReportViewLineDisplayStyleFilterEnabled )
            {
                // This adds only a prefix marking the filter entry below as enabled, with no name
                // or separator of its own.
                sb.Append( $"Enabled Filter: " );
            }
            // The filter is printed whatever its state. For example, with only ReportActualSolid
            // and ReportUsedSymbols true, the text is the base text + " - Report Drawing Data:
            // ReportActualSolid, ReportViewLineDisplayStyleFilter: {filter}, ReportUsedSymbols, ".
            sb.Append( $"{nameof( ReportViewLineDisplayStyleFilter )}: {ReportViewLineDisplayStyleFilter}, " );
            if( this.ReportViewOutsideSheet )
            {
                sb.Append( $"{nameof( ReportViewOutsideSheet )}, " );
            }
            if( this.ReportDimensionOutsideSheet )
            {
                sb.Append( $"{nameof( ReportDimensionOutsideSheet )}, " );
            }
            if( this.ReportUsedSymbols )
            {
                sb.Append( $"{nameof( ReportUsedSymbols )}, " );
            }
            if( this.ReportSymbolPaths )
            {
                sb.Append( $"{nameof( ReportSymbolPaths )}, " );
            }
            if( this.ReportDetailNotes )
            {
                sb.Append( $"{nameof( ReportDetailNotes )}, " );
            }
            if( this.ReportDetailNotesFonts )
            {
                sb.Append( $"{nameof( ReportDetailNotesFonts )}, " );
            }
            if( this.ReportDetailNotesOutsideSheet )
            {
                sb.Append( $"{nameof( ReportDetailNotesOutsideSheet )}, " );
            }
            if( this.ReportDetailNotesFontsWithoutDefault )
            {
                sb.Append( $"{nameof( ReportDetailNotesFontsWithoutDefault )}, " );
            }
            // Even with no option true, the text ends with the filter entry, never with the bare
            // heading.
            return sb.ToString();
        }
    }
}
