/*
 * Exposes the drawing-data task's options to its settings view, one property per current model
 * option. Each getter reads straight from the data model, and each setter writes through the base
 * class's SetDmProperty, so no separate copy of the values exists here. The constructor passes the
 * model to the base and keeps it in DataModel, which every wrapper uses. The SettingsView
 * attribute names the view for this view model, and that view makes the view model its
 * DataContext. The seven obsolete model properties have no wrapper, so the page cannot change
 * them.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using GTViewModelPalette.Controls;

namespace ModelProcessor.Tasks.ReportDrawingDataTask
{
    [SettingsView( typeof( ReportDrawingDataTaskView ) )]
    public sealed class ReportDrawingDataTaskVM : AbsReportTaskVM
    {

        /// <summary>
        /// Set once by the constructor.
        /// </summary>
        public override ReportDrawingDataTaskDM DataModel { get; }

        /// <summary>
        /// DataModel is assigned only after the base constructor returns, so it is set for every
        /// call made on the finished object.
        /// </summary>
        public ReportDrawingDataTaskVM( ReportDrawingDataTaskDM dm ) : base( dm )
        {
            DataModel = dm;
        }

        public bool ReportActualSolid
        {
            get => DataModel.ReportActualSolid;
            // Every setter passes SetDmProperty three things: a lambda that writes the model, the
            // model's current value and the incoming value. Comparison and change handling are
            // left to that one base method, which all wrappers share.
            set => SetDmProperty( val => DataModel.ReportActualSolid = val,
                DataModel.ReportActualSolid, value );
        }

        public bool ReportActualSolidSetColumnToFileName
        {
            get => DataModel.ReportActualSolidSetColumnToFileName;
            set => SetDmProperty( val => DataModel.ReportActualSolidSetColumnToFileName = val,
                DataModel.ReportActualSolidSetColumnToFileName, value );
        }

        public bool ReportAllModels
        {
            get => DataModel.ReportAllModels;
            set => SetDmProperty( val => DataModel.ReportAllModels = val,
                DataModel.ReportAllModels, value );
        }

        public bool ReportAllModelsNotDisplayed
        {
            get => DataModel.ReportAllModelsNotDisplayed;
            set => SetDmProperty( val => DataModel.ReportAllModelsNotDisplayed = val,
                DataModel.ReportAllModelsNotDisplayed, value );
        }

        public bool ReportNumberOfSheets
        {
            get => DataModel.ReportNumberOfSheets;
            set => SetDmProperty( val => DataModel.ReportNumberOfSheets = val,
                DataModel.ReportNumberOfSheets, value );
        }
        public bool ReportNumberOfSheetsPerSize
        {
            get => DataModel.ReportNumberOfSheetsPerSize;
            set => SetDmProperty( val => DataModel.ReportNumberOfSheetsPerSize = val,
                DataModel.ReportNumberOfSheetsPerSize, value );
        }

        public bool ReportNumberOfShownDimensions
        {
            get => DataModel.ReportNumberOfShownDimensions;
            set => SetDmProperty( val => DataModel.ReportNumberOfShownDimensions = val,
                DataModel.ReportNumberOfShownDimensions, value );
        }

        public bool ReportNumberOfViews
        {
            get => DataModel.ReportNumberOfViews;
            set => SetDmProperty( val => DataModel.ReportNumberOfViews = val,
                DataModel.ReportNumberOfViews, value );
        }

        public bool ReportNumberOfSymbols
        {
            get => DataModel.ReportNumberOfSymbols;
            set => SetDmProperty( val => DataModel.ReportNumberOfSymbols = val,
                DataModel.ReportNumberOfSymbols, value );
        }

        public bool ReportViewLineDisplayStyle
        {
            get => DataModel.ReportViewLineDisplayStyle;
            set => SetDmProperty( val => DataModel.ReportViewLineDisplayStyle = val,
                DataModel.ReportViewLineDisplayStyle, value );
        }

        /// <summary>
        /// The filter's enabled flag and its value are separate wrappers. Setting one leaves the
        /// other untouched, matching the model, where both are stored independently.
        /// </summary>
        public bool ReportViewLineDisplayStyleFilterEnabled
        {
            get => DataModel.ReportViewLineDisplayStyleFilterEnabled;
            set => SetDmProperty( val => DataModel.ReportViewLineDisplayStyleFilterEnabled = val,
                DataModel.ReportViewLineDisplayStyleFilterEnabled, value );
        }

        /// <summary>
        /// This is the only wrapper that is not a bool. It passes the ViewLineDisplayStyleFilter
        /// value through to the model unchanged, in the same pattern as the flags.
        /// </summary>
        public ViewLineDisplayStyleFilter ReportViewLineDisplayStyleFilter
        {
            get => DataModel.ReportViewLineDisplayStyleFilter;
            set => SetDmProperty( val => DataModel.ReportViewLineDisplayStyleFilter = val,
                DataModel.ReportViewLineDisplayStyleFilter, value );
        }

        public bool ReportViewOutsideSheet
        {
            get => DataModel.ReportViewOutsideSheet;
            set => SetDmProperty( val => DataModel.ReportViewOutsideSheet = val,
                DataModel.ReportViewOutsideSheet, value );
        }

        public bool ReportDimensionOutsideSheet
        {
            get => DataModel.ReportDimensionOutsideSheet;
            set => SetDmProperty( val => DataModel.ReportDimensionOutsideSheet = val,
                DataModel.ReportDimensionOutsideSheet, value );
        }
        public bool ReportUsedSymbols
        {
            get => DataModel.ReportUsedSymbols;
            set => SetDmProperty( val => DataModel.ReportUsedSymbols = val,
                DataModel.ReportUsedSymbols, value );
        }

        public bool ReportSymbolPaths
        {
            get => DataModel.ReportSymbolPaths;
            set => SetDmProperty( val => DataModel.ReportSymbolPaths = val,
                DataModel.ReportSymbolPaths, value );
        }

        public bool ReportDetailNotes
        {
            get => DataModel.ReportDetailNotes;
            set => SetDmProperty( val => DataModel.ReportDetailNotes = val,
                DataModel.ReportDetailNotes, value );
        }

        public bool ReportDetailNotesFonts
        {
            get => DataModel.ReportDetailNotesFonts;
            set => SetDmProperty( val => DataModel.ReportDetailNotesFonts = val,
                DataModel.ReportDetailNotesFonts, value );
        }

        public bool ReportDetailNotesOutsideSheet
        {
            get => DataModel.ReportDetailNotesOutsideSheet;
            set => SetDmProperty( val => DataModel.ReportDetailNotesOutsideSheet = val,
                DataModel.ReportDetailNotesOutsideSheet, value );
        }

        /// <summary>
        /// Any new model option needs a wrapper like this one with the same name, besides its
        /// entries in the model's clone, equality and text members.
        /// </summary>
        public bool ReportDetailNotesFontsWithoutDefault
        {
            get => DataModel.ReportDetailNotesFontsWithoutDefault;
            set => SetDmProperty( val => DataModel.ReportDetailNotesFontsWithoutDefault = val,
                DataModel.ReportDetailNotesFontsWithoutDefault, value );
        }
    }
}
