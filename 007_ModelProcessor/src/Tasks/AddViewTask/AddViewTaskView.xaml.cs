/*
 * Shows a 3D preview of the view orientation and keeps it in step with three rotation sliders and
 * a scale slider. Each rotation value-changed handler stores the slider value as the preview angle
 * in AnglesRotationVM and writes it to the task's angle string unless a drag is in progress. It
 * then rebuilds a single rotation-and-scale transform from all three preview angles and redraws
 * the viewport. The drag handlers set and clear the view model's dragging flags and, on
 * completion, write the final slider value, so a drag yields one stored angle change rather than
 * one per step.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ModelProcessor.Tasks.AddViewTask
{
	public partial class AddViewTaskView : UserControl
	{
		public AddViewTaskView(AddViewTaskVM vm)
		{
			this.InitializeComponent();

			// The first transform is built from the preview values AnglesRotationVM holds at
			// construction, before DataContext is assigned, so the model appears at the start
			// angles and scale before any slider moves.
			var rotationMatrix = CalculateRotationMatrix(vm.AnglesRotationVM.CurrentXAngle, vm.AnglesRotationVM.CurrentYAngle, vm.AnglesRotationVM.CurrentZAngle);
			rotationMatrix.Scale(new System.Windows.Media.Media3D.Vector3D(vm.AnglesRotationVM.Current3DModelScale, vm.AnglesRotationVM.Current3DModelScale, vm.AnglesRotationVM.Current3DModelScale));
			var initialTransform = new System.Windows.Media.Media3D.MatrixTransform3D(rotationMatrix);
			// Clearing first keeps the group to exactly one child, so transforms never stack; each
			// handler below repeats this replace step.
			this.Transform3DGroup.Children.Clear();
			this.Transform3DGroup.Children.Add(initialTransform);

			this.DataContext = vm ?? throw new ArgumentNullException(nameof(vm), "Argument cannot be null.");
		}

		private void SlXAxis_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (sender is Slider slider)
			{
				// Does nothing while DataContext is not an AddViewTaskVM, for example if the
				// slider raises the event before the constructor assigns it.
				if ((this.DataContext is AddViewTaskVM dataModel))
				{
					// Apply rotation to the 3d model when slider value changes
					double modelAngle = slider.Value;
					// The live preview angle is stored without an undo entry. The data model angle
					// is written when the drag completes, or at once when no drag is in progress.
					dataModel.AnglesRotationVM.CurrentXAngle = modelAngle;
					if (!dataModel.IsXAngleDragging)
					{
						// F2 with the invariant culture gives two decimals and a point separator
						// in any locale, so 30.456 becomes "30.46".
						dataModel.RotationAngleAroundXAxisInDegree = modelAngle.ToString("F2", CultureInfo.InvariantCulture);
					}
					// The matrix is recomputed from all three preview angles, not only the one
					// that changed, so Y and Z settings made earlier are kept.
					var rotationMatrix = CalculateRotationMatrix(dataModel.AnglesRotationVM.CurrentXAngle, dataModel.AnglesRotationVM.CurrentYAngle, dataModel.AnglesRotationVM.CurrentZAngle);
					rotationMatrix.Scale(new System.Windows.Media.Media3D.Vector3D(dataModel.AnglesRotationVM.Current3DModelScale, dataModel.AnglesRotationVM.Current3DModelScale, dataModel.AnglesRotationVM.Current3DModelScale));
					var rotationTransform = new System.Windows.Media.Media3D.MatrixTransform3D(rotationMatrix);
					this.Transform3DGroup.Children.Clear();
					this.Transform3DGroup.Children.Add(rotationTransform);
					this.viewport.InvalidateVisual();					
				}
			}
		}

		private System.Windows.Media.Media3D.Matrix3D CalculateRotationMatrix(double x, double y, double z)
		{
			// A new Matrix3D is the identity, and each Rotate appends a rotation whose quaternion
			// takes its angle in degrees, in the order X, then Y, then Z. The Y and Z axes are
			// first multiplied by the matrix built so far, so each later turn is about the axis as
			// already rotated. With x = 90, for example, the Y turn is about the tilted Y axis
			// rather than the world Y axis.
			System.Windows.Media.Media3D.Matrix3D rotationMatrix = new System.Windows.Media.Media3D.Matrix3D();;
			// Apply rotation based on X angle
			rotationMatrix.Rotate(new System.Windows.Media.Media3D.Quaternion(new System.Windows.Media.Media3D.Vector3D(1, 0, 0), x));
			// Apply rotation based on Y angle
			rotationMatrix.Rotate(new System.Windows.Media.Media3D.Quaternion(new System.Windows.Media.Media3D.Vector3D(0, 1, 0) * rotationMatrix, y));
			// Apply rotation based on Z angle
			rotationMatrix.Rotate(new System.Windows.Media.Media3D.Quaternion((new System.Windows.Media.Media3D.Vector3D(0, 0, 1)) * rotationMatrix, z));
			return rotationMatrix;
		}

		private void SlYAxis_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (sender is Slider slider)
			{
				if ((this.DataContext is AddViewTaskVM dataModel))
				{
					// Apply rotation to the 3d model when roation around Y-Axis changes

					double modelAngle = slider.Value;
					dataModel.AnglesRotationVM.CurrentYAngle = modelAngle;
					if (!dataModel.IsYAngleDragging)
					{
						dataModel.RotationAngleAroundYAxisInDegree = modelAngle.ToString("F2", CultureInfo.InvariantCulture);
					}
					var rotationMatrix = CalculateRotationMatrix(dataModel.AnglesRotationVM.CurrentXAngle, dataModel.AnglesRotationVM.CurrentYAngle, dataModel.AnglesRotationVM.CurrentZAngle);
					rotationMatrix.Scale(new System.Windows.Media.Media3D.Vector3D(dataModel.AnglesRotationVM.Current3DModelScale, dataModel.AnglesRotationVM.Current3DModelScale, dataModel.AnglesRotationVM.Current3DModelScale));
					var rotationTransform = new System.Windows.Media.Media3D.MatrixTransform3D(rotationMatrix);
					this.Transform3DGroup.Children.Clear();
					this.Transform3DGroup.Children.Add(rotationTransform);
					this.viewport.InvalidateVisual();					
				}
			}
		}

		private void SlZAxis_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (sender is Slider slider)
			{
				if ((this.DataContext is AddViewTaskVM dataModel))
				{
					// Apply rotation to the 3d model when slider value changes
					double modelAngle = slider.Value;
					dataModel.AnglesRotationVM.CurrentZAngle = modelAngle;
					if (!dataModel.IsZAngleDragging)
					{
						dataModel.RotationAngleAroundZAxisInDegree = modelAngle.ToString("F2", CultureInfo.InvariantCulture);
					}
					var rotationMatrix = CalculateRotationMatrix(dataModel.AnglesRotationVM.CurrentXAngle, dataModel.AnglesRotationVM.CurrentYAngle, dataModel.AnglesRotationVM.CurrentZAngle);
					rotationMatrix.Scale(new System.Windows.Media.Media3D.Vector3D(dataModel.AnglesRotationVM.Current3DModelScale, dataModel.AnglesRotationVM.Current3DModelScale, dataModel.AnglesRotationVM.Current3DModelScale));
					var rotationTransform = new System.Windows.Media.Media3D.MatrixTransform3D(rotationMatrix);
					this.Transform3DGroup.Children.Clear();
					this.Transform3DGroup.Children.Add(rotationTransform);
					this.viewport.InvalidateVisual();					
				}
			}
		}

		/// <summary>
		/// The scale is read from AnglesRotationVM, not from the slider, so this handler depends on
		/// that property having been updated already. A value outside its accepted range leaves the
		/// earlier scale in the rebuilt matrix.
		/// </summary>
		private void SlScaleModel_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (sender is Slider)
			{
				if ((this.DataContext is AddViewTaskVM dataModel))
				{
					var rotationMatrix = CalculateRotationMatrix(dataModel.AnglesRotationVM.CurrentXAngle, dataModel.AnglesRotationVM.CurrentYAngle, dataModel.AnglesRotationVM.CurrentZAngle);
					rotationMatrix.Scale(new System.Windows.Media.Media3D.Vector3D(dataModel.AnglesRotationVM.Current3DModelScale, dataModel.AnglesRotationVM.Current3DModelScale, dataModel.AnglesRotationVM.Current3DModelScale));
					var rotationTransform = new System.Windows.Media.Media3D.MatrixTransform3D(rotationMatrix);
					this.Transform3DGroup.Children.Clear();
					this.Transform3DGroup.Children.Add(rotationTransform);
					this.viewport.InvalidateVisual();					
				}
			}
		}

		/// <summary>
		/// Marks the X drag as active, so SlXAxis_OnValueChanged stops writing the stored angle
		/// string until the drag completes.
		/// </summary>
		private void SlXAxis_OnDragStarted(object sender, DragStartedEventArgs e)
		{
			if (sender is Slider)
			{
				if (this.DataContext is AddViewTaskVM viewModel)
				{
					viewModel.IsXAngleDragging = true;
				}
			}
		}
		
		private void SlXAxis_OnDragCompleted(object sender, DragCompletedEventArgs e)
		{
			if (sender is Slider slider)
			{
				if (this.DataContext is AddViewTaskVM viewModel)
				{
					viewModel.IsXAngleDragging = false;
					// Value changes during the drag only moved the preview, so this single write
					// stores the final position, such as "-45.00".
					viewModel.RotationAngleAroundXAxisInDegree = slider.Value.ToString("F2", CultureInfo.InvariantCulture);
				}
			}
		}

		private void SlYAxis_OnDragStarted(object sender, DragStartedEventArgs e)
		{
			if (sender is Slider)
			{
				if (this.DataContext is AddViewTaskVM viewModel)
				{
					viewModel.IsYAngleDragging = true;
				}
			}
		}
		
		private void SlYAxis_OnDragCompleted(object sender, DragCompletedEventArgs e)
		{
			if (sender is Slider slider)
			{
				if (this.DataContext is AddViewTaskVM viewModel)
				{
					viewModel.IsYAngleDragging = false;
					// Same pattern as the X axis: clear the flag, then store the final slider
					// value once.
					viewModel.RotationAngleAroundYAxisInDegree = slider.Value.ToString("F2", CultureInfo.InvariantCulture);
				}
			}
		}

		private void SlZAxis_OnDragStarted(object sender, DragStartedEventArgs e)
		{
			if (sender is Slider)
			{
				if (this.DataContext is AddViewTaskVM viewModel)
				{
					viewModel.IsZAngleDragging = true;
				}
			}
		}
		
		private void SlZAxis_OnDragCompleted(object sender, DragCompletedEventArgs e)
		{
			if (sender is Slider slider)
			{
				if (this.DataContext is AddViewTaskVM viewModel)
				{
					viewModel.IsZAngleDragging = false;
					// The flag is cleared before the write, so later slider changes outside a drag
					// store their values again at once.
					viewModel.RotationAngleAroundZAxisInDegree = slider.Value.ToString("F2", CultureInfo.InvariantCulture);
				}
			}
		}
	}
}
