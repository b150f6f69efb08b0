/*
 * Exposes an add-view task's data model to the settings view. Each name and angle property reads
 * straight from the wrapped AddViewTaskDM and writes back through SetDmProperty, and choosing a
 * naming scheme fills in all six direction names at once. A separate AnglesRotationViewModel holds
 * the live preview angles and scale that the view's sliders drive. The three dragging flags, set
 * by the view, tell it to hold back the stored angle strings until a drag ends.
 */
using System.ComponentModel;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Exceptions;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessorControls.UndoRedo;

namespace ModelProcessor.Tasks.AddViewTask
{
	[SettingsView(typeof(AddViewTaskView))]
	public sealed class AddViewTaskVM : AbsTaskVM
	{
		/// <summary>
		/// This is the same instance passed to the base constructor, and every property below reads
		/// and writes it directly, so these values are not copied into the view model.
		/// </summary>
		private readonly AddViewTaskDM _dataModel;

		public AddViewTaskVM(AddViewTaskDM dm) : base(dm)
		{
			_dataModel = dm;
			// The preview state starts at zero angles and scale 4, whatever angle strings the data
			// model already holds.
			AnglesRotationVM = new AnglesRotationViewModel();
		}

		public AnglesRotationViewModel AnglesRotationVM { get; }
		public ModelViewNameSetting CurrentModelViewNameSetting
		{
			get => _dataModel.ModelViewNameSetting;
			set
			{
				 // The names are assigned before the setting itself is stored, each through its
				 // own property setter. UserDef only unlocks the text boxes and keeps the names
				 // already present, so switching from German to UserDef leaves VORNE, HINTEN and
				 // the rest in place for editing.
				 switch (value)
				 {
					 case ModelViewNameSetting.UserDef:
						 EnableUserInputText = true;
						 break;
					 case ModelViewNameSetting.English:
						 EnableUserInputText = false;
						 FrontViewName = "FRONT";
						 BackViewName = "BACK";
						 TopViewName = "TOP";
						 BottomViewName = "BOTTOM";
						 RightViewName = "RIGHT";
						 LeftViewName = "LEFT";
						 break;
					 case ModelViewNameSetting.German:
						 EnableUserInputText = false;
						 FrontViewName = "VORNE";
						 BackViewName = "HINTEN";
						 TopViewName = "OBEN";
						 BottomViewName = "UNTEN";
						 RightViewName = "RECHTS";
						 LeftViewName = "LINKS";
						 break;
					 case ModelViewNameSetting.International:
						 EnableUserInputText = false;
						 FrontViewName = "XY_FRONT";
						 BackViewName = "-XY_BACK";
						 TopViewName = "-ZX_TOP";
						 BottomViewName = "ZX_BOTTOM";
						 RightViewName = "-ZY_RIGHT";
						 LeftViewName = "ZY_LEFT";
						 break;
					 default:
						 // An unknown value throws here, before any data model field has been
						 // touched.
						 throw new InvalidEnumArgumentException<ModelViewNameSetting>(value);
				 }

				SetDmProperty(value => _dataModel.ModelViewNameSetting = value, _dataModel.ModelViewNameSetting, value);
			}
		}

		/// <summary>
		/// Starts true to match the UserDef setting chosen by the data model constructor; it is
		/// held only here and changes only through the naming scheme setter.
		/// </summary>
		private bool _enableUserInputText = true;

		public bool EnableUserInputText
		{
			get => _enableUserInputText;
			set => SetProperty(ref _enableUserInputText, value);
		}

		[UndoRedo("Front view name changed")]
		public string FrontViewName
		{
			get => _dataModel.FrontView;
			// Every text property follows this pattern: the getter reads the data model field, and
			// the setter passes SetDmProperty a writer lambda, the current value and the new
			// value.
			set => SetDmProperty(value => _dataModel.FrontView = value, _dataModel.FrontView, value);
		}

		[UndoRedo("Back view name changed")]
		public string BackViewName
		{
			get => _dataModel.BackView;
			set => SetDmProperty(value => _dataModel.BackView = value, _dataModel.BackView, value);
		}

		[UndoRedo("Left view name changed")]
		public string LeftViewName
		{
			get => _dataModel.LeftView;
			set => SetDmProperty(value => _dataModel.LeftView = value, _dataModel.LeftView, value);
		}

		[UndoRedo("Right view name changed")]
		public string RightViewName
		{
			get => _dataModel.RightView;
			set => SetDmProperty(value => _dataModel.RightView = value, _dataModel.RightView, value);
		}

		[UndoRedo("Top view name changed")]
		public string TopViewName
		{
			get => _dataModel.TopView;
			set => SetDmProperty(value => _dataModel.TopView = value, _dataModel.TopView, value);
		}

		[UndoRedo("Bottom view name changed")]
		public string BottomViewName
		{
			get => _dataModel.BottomView;
			set => SetDmProperty(value => _dataModel.BottomView = value, _dataModel.BottomView, value);
		}

		[UndoRedo("Standard name changed")]
		public string StandardName
		{
			get => _dataModel.Standard;
			set => SetDmProperty(value => _dataModel.Standard = value, _dataModel.Standard, value);
		}

		[UndoRedo("Custom view name changed")]
		public string CustomViewName
		{
			get => _dataModel.CustomViewName;
			set => SetDmProperty(value => _dataModel.CustomViewName = value, _dataModel.CustomViewName, value);
		}

		[UndoRedo("Sheet metal flat name changed")]
		public string SheetMetalFlat
		{
			get => _dataModel.SheetMetalFlat;
			set => SetDmProperty(value => _dataModel.SheetMetalFlat = value, _dataModel.SheetMetalFlat, value);
		}
		
		[UndoRedo("Rotation angle around X-axis changed")]
		public string RotationAngleAroundXAxisInDegree
		{
			get => _dataModel.RotationAngleAroundXAxisInDegree;
			// The angle is kept as text, which the view writes with two decimals in invariant
			// culture, such as "45.50".
			set => SetDmProperty(value => _dataModel.RotationAngleAroundXAxisInDegree = value, _dataModel.RotationAngleAroundXAxisInDegree, value);
		}
		
		[UndoRedo("Rotation angle around Y-axis changed")]
		public string RotationAngleAroundYAxisInDegree
		{
			get => _dataModel.RotationAngleAroundYAxisInDegree;
			set => SetDmProperty(value => _dataModel.RotationAngleAroundYAxisInDegree = value, _dataModel.RotationAngleAroundYAxisInDegree, value);
		}

		[UndoRedo("Rotation angle around Z-axis changed")]
		public string RotationAngleAroundZAxisInDegree
		{
			get => _dataModel.RotationAngleAroundZAxisInDegree;
			set => SetDmProperty(value => _dataModel.RotationAngleAroundZAxisInDegree = value, _dataModel.RotationAngleAroundZAxisInDegree, value);
		}

		/// <summary>
		/// The view sets each flag when a slider drag starts and clears it when the drag ends;
		/// while it is set, the view updates only the preview angle and leaves the matching stored
		/// string unchanged.
		/// </summary>
		public bool IsXAngleDragging { get; set; }
		public bool IsYAngleDragging { get; set; }
		public bool IsZAngleDragging { get; set; }
	}

	public class AnglesRotationViewModel : ModelBase
	{
		private double _xAngle;
		public double CurrentXAngle
		{
			get => _xAngle;
			set
			{
				if (ValidateRange(value))
				{
					SetPropertyWithoutUndoEntry(ref _xAngle, value);
				}
			}
		}

		/// <summary>
		/// The bounds are inclusive, so -180 and 180 pass and 180.01 fails. A setter that gets
		/// false drops the value silently, and the previous angle stays.
		/// </summary>
		private bool ValidateRange(double value)
		{
			if (value < -180 || value > 180)
			{
				return false;
			}

			return true;
		}
		
		private double _yAngle;
		public double CurrentYAngle
		{
			get => _yAngle;
			set
			{
				if (ValidateRange(value))
				{
					SetPropertyWithoutUndoEntry(ref _yAngle, value);
				}		
			}
		}
		
		private double _zAngle;
		public double CurrentZAngle
		{
			get => _zAngle;
			set 
			{
				if (ValidateRange(value))
				{
					SetPropertyWithoutUndoEntry(ref _zAngle, value);
				}	
			}
		}
		
		/// <summary>
		/// Accepted scales lie strictly between 2.5 and 4.1, so the start value 4 is inside, while
		/// 2.5 or 4.1 themselves are ignored.
		/// </summary>
		private double _scale = 4;
		public double Current3DModelScale
		{
			get => _scale; 
			set
			{
				if (value > 2.5 && value < 4.1)
				{
					SetPropertyWithoutUndoEntry(ref _scale, value);
				}
			}	
		}
	}
}
