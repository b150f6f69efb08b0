/*
 * Passes a template store, set through the bindable TemplatesStore property, on to whichever view
 * model is the control's data context. A change goes from the static callback to the instance
 * handler, which tries CreateFeatureTaskVM first, then CallPluginTaskVM, and calls UpdateDataStore
 * on the first match. The data-context handler replays the current store, so a store set before
 * the view model arrives still reaches it.
 */
using System.Windows;
using System.Windows.Controls;
using MTE;
using ModelProcessor.Tasks.CallPluginTask;

namespace ModelProcessor.Tasks.CreateFeatureTask
{
    public partial class FeatureTemplateSelector : UserControl
    {
        public static readonly DependencyProperty TemplatesStoreProperty =
            DependencyProperty.Register(
                nameof(TemplatesStore),
                typeof(MTEStore),
                typeof(FeatureTemplateSelector),
                new PropertyMetadata(null, StoreChanged));

        public FeatureTemplateSelector()
        {
            InitializeComponent();
        }

        private static void StoreChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Routed to the ViewModel via UpdateDataStore
            if (d is FeatureTemplateSelector s) s.StoreChanged(e);
        }

        private void StoreChanged(DependencyPropertyChangedEventArgs e)
        {
            // If the new value is null, or the data context is neither view model, nothing is
            // called, so clearing the store never reaches a view model.
            if (DataContext is CreateFeatureTaskVM cvm && e.NewValue is MTEStore store)
            {
                cvm.UpdateDataStore(store);
                return;
            }

            if (DataContext is CallPluginTaskVM callpVM && e.NewValue is MTEStore store2)
            {
                callpVM.UpdateDataStore(store2);
            }
        }

        public MTEStore TemplatesStore
        {
            get => (MTEStore)GetValue(TemplatesStoreProperty);
            set => SetValue(TemplatesStoreProperty, value);
        }

        private void FeatureTemplateSelector_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The old value is given as null because only the new value is read.
            StoreChanged(new DependencyPropertyChangedEventArgs(TemplatesStoreProperty, null, TemplatesStore));
        }
    }
}
