using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;
using System.Linq;


namespace ModelProcessor.Tasks.AddFileToWorkspaceTask;

/// <summary>
/// Data model for the configuration of an add file to workspace task.
/// </summary>
[TaskColor(TaskColor.Adding)]
[TitleKey("Tasks_AddFileToWorkspaceTask_Title")]
[DescriptionKey("Tasks_AddFileToWorkspaceTask_Description")]
[HelpKey("mp_Task_AddFileToWorkspace")]
[Since(2024, 10, 15)]
[Attributes.TaskScope(Scope.Body)]
[GTXmlType("AddFileToWorkspace")]
[Categorized(Category.Windchill)]
[TaskViewModel(typeof(AddFileToWorkspaceTaskVM))]
public sealed class AddFileToWorkspaceTaskDM : AbsTaskDM, IEquatable<AddFileToWorkspaceTaskDM>, IDeepCopyable<AddFileToWorkspaceTaskDM>
{
   #region Constructor
   #endregion Constructor

   #region public methods

   /// <summary>
   /// Both settings are strings, so assigning them is enough for an independent copy.
   /// </summary>
   public override void CloneFrom(object instance)
   {
      var data = (AddFileToWorkspaceTaskDM)instance;
      base.CloneFrom(data);
      FileToAdd = data.FileToAdd;
      PrimaryModel = data.PrimaryModel;
   }


   /// <inheritdoc />
   public override AbsTaskNodeDM Clone()
   {
      var retval = new AddFileToWorkspaceTaskDM();
      retval.CloneFrom(this);
      return retval;
   }

   /// <inheritdoc />
   AddFileToWorkspaceTaskDM IDeepCopyable<AddFileToWorkspaceTaskDM>.Clone()
   {
      return (AddFileToWorkspaceTaskDM)Clone();
   }

   public bool Equals(AddFileToWorkspaceTaskDM? other)
   {
      if(other is null)
         return false;
      if( ReferenceEquals( this, other ) )
         return true;

      // The string comparisons are ordinal and case-sensitive, so paths that differ only in case
      // make the tasks unequal.
      return base.Equals(other)
             && FileToAdd.Equals(other.FileToAdd)
             && PrimaryModel.Equals(other.PrimaryModel);
   }


   /// <summary>
   /// Representation of this object. Used to show summary in UI.
   /// </summary>
   /// <returns>This object as a string.</returns>
   public override string ToString()
   {
      return $"{base.ToString()} - Add file {FileToAdd} to workspace under primary model {PrimaryModel}";
   }

   /// <summary>
   /// Equal only to another AddFileToWorkspaceTaskDM; any other type, or null, gives false.
   /// </summary>
   public override bool Equals( object? obj )
   {
      if( ReferenceEquals( this, obj ) ) return true;
      return obj is AddFileToWorkspaceTaskDM data && Equals( data );
   }
   #endregion public methods

   #region private fields

   #endregion private fields

   #region Serialized fields
   [field: GTXmlField("FileToAdd")]
   #region Property FileToAdd
   /// <summary>
   /// The file to add to the folder with the name given by primary model.
   /// </summary>
   public string FileToAdd { get; set; } = "";
   #endregion // FileToAdd

   /// <summary>
   /// It defaults to an empty string instead of null, so Equals and ToString can use it without a
   /// null check.
   /// </summary>
   [field: GTXmlField("PrimaryModel")]
   #region Property PrimaryModel
   /// <summary>
   /// The name of the workspace folder where we want to add the file.
   /// </summary>
   public string PrimaryModel { get; set; } = "";
   #endregion // PrimaryModel

   /// <summary>
   /// Stored information of the creo model scope.
   /// </summary>
   [field: GTXmlField("CreoScope")]
   internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; }
      = new( CreoModelKindExtensions.AllCreoModelKinds().Select( v => new CreoModelTypes( v ) ) );
   #endregion Serialized fields
}
