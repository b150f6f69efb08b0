/*
 * Exposes a combined-state deletion task to its settings view and fills its name list from Creo.
 * GetCreoRequestNode turns an AllCombinedViews request into a report task, and
 * SetCreoRequestNodeAnswer later reads the answer CSV file and merges the view names into Names.
 * Any other request kind makes either method throw ArgumentException.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.CompilerServices;

using NLog;

using nietras.SeparatedValues;

using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.ReportCombinedViewsTask;
using ModelProcessor.ViewModels;

using ModelProcessorControls.DataClasses;

using ReportUtil.Requests;

namespace ModelProcessor.Tasks.DeleteCombinedStateTask
{
    [SettingsView( typeof( DeleteCombinedStateTaskView ) )]
    public sealed class DeleteCombinedStateTaskVM : AbsTaskVM, ICreoRequestable
    {
        private DeleteCombinedStateTaskDM dm;

        public DeleteCombinedStateTaskVM( DeleteCombinedStateTaskDM dm ) : base( dm )
        {
            this.dm = dm;
        }

        public ObservableCollection<RegexValue> Names
        {
            get => dm.Names;
            set => SetDmProperty( val => dm.Names = val, Names, value, nameof( Names ), true );
        }

        public AbsTaskNodeDM GetCreoRequestNode( RequestKind request )
        {
            if( request == RequestKind.AllCombinedViews )
            {
                return new ReportCombinedViewsTaskDM() { ReportName = "internalMPNGReport", ReportNames = true };
            }
            else
            {
                throw new ArgumentException( $"Invalid Request: {request}", nameof( request ) );
            }
        }

        public void SetCreoRequestNodeAnswer( RequestKind request, FileInfo answerFile, Logger logger )
        {
            if( request == RequestKind.AllCombinedViews )
            {
                if( Names.Count > 0 )
                {
                    ObservableCollection<RegexValue> names2 = Names;
                    // A blank trailing entry is removed first so imported names are not placed
                    // after it; the end of the method puts a single blank entry back.
                    if( names2[names2.Count - 1].IsEmpty() )
                    {
                        // Edits go straight into the data model's collection, not through the
                        // Names setter.
                        Names.RemoveAt( Names.Count - 1 );
                    }
                }
                // A failure while opening or reading the file is only logged, which leaves
                // whatever names were already added.
                try
                {
                    using SepReader sepReader = Sep.Reader( opts => opts with { Unescape = true, DisableQuotesParsing = false } ).FromFile( answerFile.FullName );
                    foreach( SepReader.Row item in sepReader )
                    {
                        RegexValue regex = new();
                        regex.SetString( item["Comb View"].ToString() );
                        ModelBaseHelper.AddUniqueIgnoringCase( Names, regex );
                    }
                }
                catch( Exception e )
                {
                    logger.Error( e, "Could not read combined views from Creo!" );
                }
                // Worked case: Names A plus a blank, and a file row B, give A, then A, B if B is
                // added, then A, B and a blank. An empty result gets just one blank entry.
                if( Names.Count == 0 )
                {
                    Names.Add( new() );
                }
                else
                {
                    ObservableCollection<RegexValue> names = Names;
                    if( names[names.Count - 1].IsEmpty() )
                    {
                        return;
                    }
                    Names.Add( new() );
                }
            }
            else
            {
                throw new ArgumentException( $"Invalid Request: {request}", nameof( request ) );
            }
        }
    }
}
