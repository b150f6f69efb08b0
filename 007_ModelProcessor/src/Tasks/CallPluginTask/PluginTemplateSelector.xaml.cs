/*
 * Forwards the template store bound to the TemplatesStore dependency property to the task view
 * model in DataContext, passing it through UpdateDataStore to a CallPluginTaskVM or a
 * CreateFeatureTaskVM. Both a change of the property and the DataContext-change handler go through
 * the same forwarding step, so the view model gets the store whichever of the two is set last.
 */
using System.Windows;
using System.Windows.Controls;
using MTE;
using ModelProcessor.Tasks.CreateFeatureTask;

namespace ModelProcessor.Tasks.CallPluginTask;

public partial class PluginTemplateSelector : UserControl
{

    #region Constructors

    public PluginTemplateSelector()
    {
        InitializeComponent();
    }

    #endregion Constructors

    #region DependencyProperties

    /// <summary>
    /// Default is null, and StoreChanged runs on every value change, including a reset to null,
    /// which neither view model branch passes on.
    /// </summary>
    public static readonly System.Windows.DependencyProperty TemplatesStoreProperty
        = System.Windows.DependencyProperty.Register("TemplatesStore", typeof(MTEStore), typeof(PluginTemplateSelector),
        new PropertyMetadata(null, StoreChanged));

    #endregion DependencyProperties

    #region Properties

    /// <summary>
    /// Get or set the store
    /// </summary>
    public MTEStore TemplatesStore
    {
        get => (MTEStore)GetValue(TemplatesStoreProperty);
        set => SetValue(TemplatesStoreProperty, value);
    }

    #endregion Properties

    #region EventHandling

    private static void StoreChanged(DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
    {
        if (d is PluginTemplateSelector ctrl)
            ctrl.StoreChanged(e);
    }

    private void StoreChanged(System.Windows.DependencyPropertyChangedEventArgs e)
    {
        if (DataContext is CallPluginTaskVM vm && e.NewValue is MTEStore store)
        {
            vm.UpdateDataStore(store);
        }
        else if (DataContext is CreateFeatureTaskVM createFeatureVM)
        {
            if (e.NewValue is MTEStore featureStore)
                createFeatureVM.UpdateDataStore(featureStore);
        }
    }

    private void PluginTemplateSelector_OnDataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
    {
        // Replays the current store as if it had just changed from null, so a view model that
        // arrives after the store was bound still receives it.
        StoreChanged(new System.Windows.DependencyPropertyChangedEventArgs(TemplatesStoreProperty, null, TemplatesStore));
    }

    #endregion EventHandling
}
