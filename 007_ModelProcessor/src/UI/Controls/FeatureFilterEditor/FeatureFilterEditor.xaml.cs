/*
 * A scroll viewer that takes its look from a style keyed to its own type and handles the add-node
 * command for every instance. It exposes the shared feature filter manager.
 */
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.Filters;
using ModelProcessor.Filters.EmptyFilter;
using ModelProcessorControls.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ModelProcessor.UI.Controls.FeatureFilterEditor
{
    public class FeatureFilterEditor : ScrollViewer
    {
        
        static FeatureFilterEditor()
        {
            // Makes WPF look up a style keyed by this type instead of reusing the ScrollViewer
            // style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FeatureFilterEditor), new FrameworkPropertyMetadata(typeof(FeatureFilterEditor)));
            CommandManager.RegisterClassCommandBinding(typeof(FeatureFilterEditor), ComplexFilterEditor.ComplexFilterEditor.AddNodeCommandBinding());
        }

        public IFeatureFilterManager FilterManager
        {
            get {
                // Returns the shared instance on each read, so the control keeps no manager of its
                // own.
                return FeatureFilterManager.GetInstance();
                }
        }
    }
}
