using CommunityToolkit.Mvvm.Input;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.ReportLayersTask;
using ModelProcessor.ViewModels;
using ModelProcessorControls.DataClasses;
using NLog;
using nietras.SeparatedValues;
using ReportUtil.Requests;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media.Animation;


namespace ModelProcessor.Tasks.AddLayerTask;

/// <summary>
/// A ViewModel for the <see cref="AddLayerTaskDM"/> and its view.
/// </summary>
[SettingsView( typeof( AddLayerTaskView ) )]
public sealed class AddLayerTaskVM : AbsTaskVM, ICreoRequestable
{
   #region Fields
   private AddLayerTaskDM mData;
   #endregion Fields

   #region Constructors
   public AddLayerTaskVM( AddLayerTaskDM dm ) : base( dm )
   {
      mData = dm;
   }
   #endregion

   #region Properties
   #region Property Names
   /// <summary>
   /// The names of the new layers.
   /// </summary>
   public ObservableCollection<RegexValue> Names
   {
      get => mData.Names;
      set => SetDmProperty( val => mData.Names = val, Names, value );
   }
   #endregion Property Names

   #region Property RegenAndRemove
   /// <summary>
   /// Whether to regenerate and remove independent
   /// </summary>
   public bool RegenAndRemove
   {
      get => mData.RegenAndRemove;
      set => SetDmProperty( val => mData.RegenAndRemove = val, RegenAndRemove, value );
   }
   #endregion Property RegenAndRemove

   #region Property TemplateFile
   /// <summary>
   /// The file name to load new layer template from
   /// </summary>
   public string TemplateFile
   {
      get => mData.TemplateFile;
      set => SetDmProperty( val => mData.TemplateFile = val, TemplateFile, value );
   }
   #endregion Property TemplateFile

   #endregion Properties

   #region Public Methods

   /// <inheritdoc/>
   public AbsTaskNodeDM GetCreoRequestNode( RequestKind request )
   {

      // Only AllLayers is supported: a layer report listing named layers is run, and its output
      // comes back through SetCreoRequestNodeAnswer.
      if( request == RequestKind.AllLayers )
         return new ReportLayersTaskDM() { ReportName = "internalMPNGReport", ReportNames = true, ReportMode = ReportLayersReportMode.OnlyLayersWithName };

      throw new ArgumentException( $"Invalid Request: {request}", nameof( request ) );
   }

   /// <inheritdoc/>
   public void SetCreoRequestNodeAnswer( RequestKind request, FileInfo answerFile, Logger logger )
   {
      // The list keeps one trailing empty entry as the input row for a new name. It is removed
      // before import so imported layers don't land after it, and restored afterwards.
      if( request == RequestKind.AllLayers )
      {
         if( Names.Count > 0 )
            if( Names[^1].IsEmpty() )
               Names.RemoveAt( Names.Count - 1 );
         try
         {
            // The report is read as a header-based CSV. Quote parsing stays on so quoted fields
            // are unescaped; layer names can't contain quotes, so this doesn't alter them.
            using var reader = Sep.Reader( opts => opts with
            {
               Unescape = true,
               DisableQuotesParsing = false // it will be as important as " is not allowed in layers.
            } ).FromFile( answerFile.FullName );
            foreach( SepReader.Row row in reader )
            {
               var layer = new RegexValue();
               layer.SetString( row["Layer"].ToString() );
               // Names already in the list, ignoring case, are skipped, so importing twice adds no
               // duplicates.
               Names.AddUniqueIgnoringCase( layer );
            }
         }
         catch( Exception e )
         {
            // A missing or malformed report is only logged; names read before the failure stay,
            // and the trailing empty entry is still restored below.
            logger.Error( e, "Could not read layers from Creo!" );
         }

         // Adds the empty input row when the list is empty or its last entry holds a name.
         if( Names.Count == 0 || !Names[^1].IsEmpty() )
            Names.Add( new RegexValue() );
      }
      else
      {
         // Any request other than AllLayers is rejected, matching GetCreoRequestNode.
         throw new ArgumentException( $"Invalid Request: {request}", nameof( request ) );
      }
   }
   #endregion Public Methods
}
