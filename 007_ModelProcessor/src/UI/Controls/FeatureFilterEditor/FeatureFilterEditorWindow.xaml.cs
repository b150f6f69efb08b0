/*
 * A window that holds one filter node view model in a bindable Filter property and closes when its
 * close handler runs.
 */
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.Filters;
using ModelProcessor.Filters.EmptyFilter;
using ModelProcessorControls.Translator;
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.UI.Controls.FeatureFilterEditor
{
    /// <summary>
    /// Interaction logic for FeatureFilterEditorWindow.xaml
    /// </summary>
    public partial class FeatureFilterEditorWindow : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>
        /// Dependency property backing Filter, so the value can be set through a binding. It starts
        /// as null.
        /// </summary>
        public static readonly DependencyProperty FilterProperty =
            DependencyProperty.Register(
                "Filter",
                typeof(AbsFilterNodeVM),
                typeof(FeatureFilterEditorWindow),
                new PropertyMetadata(null));




        public FeatureFilterEditorWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only closes the window; no Filter value is saved or cleared here.
        /// </summary>
        private void CloseClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public AbsFilterNodeVM Filter
        {
            get { return (AbsFilterNodeVM)GetValue(FilterProperty); }
            set { SetValue(FilterProperty, value); }
        }
    }
}
