using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.UndoRedo;

namespace ModelProcessor.Tasks.AddViewTask
{
	/// <summary>
	/// Task data model that stores the names of the standard views to add, the view name preset and
	/// the view orientation. Every field is serialized by its GTXmlField name, so renaming one of
	/// those names stops saved tasks from loading that value.
	/// </summary>
	[ModelProcessor.CommonSource.Categorized(ModelProcessor.CommonSource.Category.ModelViews)]
	[TaskViewModel(typeof (AddViewTaskVM))]
	[GTXmlType("ViewInserterTask")]
	[TaskScope(Scope.Body)]
	[TaskColorAttribute(TaskColor.Adding)]
	[TitleKey("Tasks_ViewInserterTask_Title")]
	[DescriptionKey("Tasks_ViewInserterTask_Description")]
	[HelpKeyAttribute("mp_Task_AddView")]
	[SinceAttribute(2024, 5, 17)]
	public sealed class AddViewTaskDM : AbsTaskDM, IEquatable<AddViewTaskDM>, IDeepCopyable<AddViewTaskDM>
	{
		#region Data Model Member

		/// <summary>
		/// Name of the view in the front
		/// </summary>
		[field: GTXmlField("FrontView")]
		public string FrontView { get; set; } = "";

		/// <summary>
		/// Name of the view facing the top
		/// </summary>
		[field: GTXmlField("TopView")]
		public string TopView { get; set; } = "";

		/// <summary>
		/// Name of the view facing the bottom
		/// </summary>
		[field: GTXmlField("BottomView")]
		public string BottomView { get; set; } = "";

		/// <summary>
		/// Name of the view facing the back
		/// </summary>
		[field: GTXmlField("BackView")]
		public string BackView { get; set; } = "";

		/// <summary>
		/// Nameof the view facing the left
		/// </summary>
		[field: GTXmlField("LeftView")]
		public string LeftView { get; set; } = "";

		/// <summary>
		/// Name of the view facing the right
		/// </summary>
		[field: GTXmlField("RightView")]
		public string RightView { get; set; } = "";

		/// <summary>
		/// Standard view selected by the user
		/// </summary>
		[field: GTXmlField("Standard")] 
		public string Standard { get; set; } = "";

		/// <summary>
		/// Name of the Sheet Metal Flat view
		/// </summary>
		[field: GTXmlField("SheetMetalFlat")] 
		public string SheetMetalFlat { get; set; } = "";

		/// <summary>
		/// Name of the custom view entered by the user as a string
		/// </summary>
		[field: GTXmlField("CustomViewName")]
		public string CustomViewName { get; set; } = "";

		/// <summary>
		/// Rotation angle around X-axis in the view orientation
		/// </summary>
		[field: GTXmlField("RotationAngleAroundXAxisInDegree")] 
		public string RotationAngleAroundXAxisInDegree { get; set; } = "0";

		/// <summary>
		/// Rotation angle around Y-axis in the view orientation
		/// </summary>
		[field: GTXmlField("RotationAngleAroundYAxisInDegree")]
		public string RotationAngleAroundYAxisInDegree { get; set; } = "0";

		/// <summary>
		/// Rotation angle around Z-axis in the view orientation
		/// </summary>
		[field: GTXmlField("RotationAngleAroundZAxisInDegree")]
		public string RotationAngleAroundZAxisInDegree { get; set; } = "0";

		#endregion

		#region Constructor

		public AddViewTaskDM() : base()
		{
			// By default every solid model kind is in scope, matching the task's Body scope.
			_creoMdlScope = new ObservableCollection<CreoModelTypes>(
				CreoModelKindExtensions.AllSolidCreoModelKinds().Select(kind => new CreoModelTypes(kind)));
			// A new task starts with user-defined names, so the name text boxes start out
			// editable.
			ModelViewNameSetting = ModelViewNameSetting.UserDef;
		}

		#endregion Constructor

		#region Properties
		/// <summary>
		/// Holds the user selected models in scope using the UI controls
		/// </summary>
		[GTXmlField("CreoScope")]
		private ObservableCollection<CreoModelTypes> _creoMdlScope;
		/// <summary>
		/// This property hands out the stored collection itself, not a copy. Changes made through
		/// it change this task's scope.
		/// </summary>
		internal override ObservableCollection<CreoModelTypes> CreoModelScope
		{
			get => _creoMdlScope;
			set => _creoMdlScope = value;
		}

		/// <summary>
		/// Holds the Creo model view setting
		/// </summary>
		[field: GTXmlField("ModelViewNameSetting")]
		public ModelViewNameSetting ModelViewNameSetting { get; set; }

		#endregion

		#region Interfaces Implementation
		///<inheritdoc/>
		AddViewTaskDM IDeepCopyable<AddViewTaskDM>.Clone()
		{
			// The typed interface clone reuses the virtual Clone, so both paths produce the same
			// copy.
			return (AddViewTaskDM) Clone();
		}

		///<inheritdoc/>
		public override AbsTaskNodeDM Clone()
		{
			var clone = new AddViewTaskDM();
			clone.CloneFrom(this);
			return clone;
		}

		///<inheritdoc/>
		public override void CloneFrom(object instance)
		{
			// The cast below throws for any object that is not an AddViewTaskDM, so callers must
			// pass the same type.
			ArgumentNullException.ThrowIfNull(instance);
			var other = (AddViewTaskDM)instance;

			// Base state is copied first, then the fields this class adds.
			base.CloneFrom(other);

			FrontView = other.FrontView;
			BackView = other.BackView;
			TopView = other.TopView;
			LeftView = other.LeftView;
			RightView = other.RightView;
			BottomView = other.BottomView;
			RotationAngleAroundXAxisInDegree = other.RotationAngleAroundXAxisInDegree;
			RotationAngleAroundYAxisInDegree = other.RotationAngleAroundYAxisInDegree;
			RotationAngleAroundZAxisInDegree = other.RotationAngleAroundZAxisInDegree;
			ModelViewNameSetting = other.ModelViewNameSetting;
			Standard = other.Standard;
			CustomViewName = other.CustomViewName;
			SheetMetalFlat = other.SheetMetalFlat;
		}

		///<inheritdoc/>
		public bool Equals(AddViewTaskDM? other)
		{
			if (other == null)
				return false;

			if (ReferenceEquals(this, other))
				return true;

			// Two tasks are equal only if the base task is equal and every name, the preset and
			// all three angle strings match. Angles compare as text, so "0" and "0.00" count as
			// different.
			return base.Equals(other) &&
			       FrontView == other.FrontView &&
			       TopView == other.TopView &&
			       BottomView == other.BottomView &&
			       BackView == other.BackView &&
			       LeftView == other.LeftView &&
			       RightView == other.RightView &&
				   ModelViewNameSetting == other.ModelViewNameSetting &&
				   Standard == other.Standard &&
				   CustomViewName == other.CustomViewName &&
				   RotationAngleAroundXAxisInDegree.Equals(other.RotationAngleAroundXAxisInDegree) &&
				   RotationAngleAroundYAxisInDegree.Equals(other.RotationAngleAroundYAxisInDegree) &&
				   RotationAngleAroundZAxisInDegree.Equals(other.RotationAngleAroundZAxisInDegree) &&
				   SheetMetalFlat == other.SheetMetalFlat;
		}

		///<inheritdoc/>
		public override bool Equals(object? obj) =>
			!ReferenceEquals(this, obj) ? obj is AddViewTaskDM other && Equals(other) : true;


		///<inheritdoc/>
		public override string ToString()
		{
			var sep = "";
			return string.Join(sep,
				base.ToString(),
				"{" +
				"{FrontView: " + FrontView + ", " +
				"TopView: " + TopView + ", " +
				"BottomView: " + BottomView + ", " +
				"BackView: " + BackView + ", " +
				"LeftView: " + LeftView + ", " +
				"RightView:" + RightView + ", " +
				"ModelViewNameSetting: " + ModelViewNameSetting + ", " +
				"Standard: " + Standard + ", " +
				"CustomViewName: " + CustomViewName + ", "+
				"RotationAngleAroundXAxisInDegree: " + RotationAngleAroundXAxisInDegree + ", " +
				"RotationAngleAroundYAxisInDegree: " + RotationAngleAroundYAxisInDegree + ", " +
				"RotationAngleAroundZAxisInDegree: " + RotationAngleAroundZAxisInDegree + ", " +
				"SheetMetalFlat: " + SheetMetalFlat + "}}");
		}
		#endregion
	}
}
