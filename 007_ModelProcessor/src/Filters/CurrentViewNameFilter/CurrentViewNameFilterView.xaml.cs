/*
 * Builds a WPF user control for a CurrentViewNameFilterVM, loading its XAML first and then binding
 * the view model as DataContext.
 */
using ModelProcessor.Filters.CurrentViewNameFilter;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Filters.CurrentViewNameFilter {
	/// <summary>
	/// Interaction logic for CurrentViewNameFilterView.xaml
	/// </summary>
	public partial class CurrentViewNameFilterView : UserControl {

		public CurrentViewNameFilterView(CurrentViewNameFilterVM vm) : base() {
			InitializeComponent();
			// A null argument throws ArgumentNullException, but only after InitializeComponent has
			// run.
			DataContext = vm ?? throw new ArgumentNullException(nameof(vm), "Argument cannot be null.");
		}


	}
}
