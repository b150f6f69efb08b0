/*
 * A user control exposing DarkIconKey as a bindable string dependency property, which defaults to
 * null and has no change callback; its layout comes from the XAML that InitializeComponent loads.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.CreateFeatureTask;

public partial class MteUi : UserControl
{
    public static readonly DependencyProperty DarkIconKeyProperty =
        DependencyProperty.Register(
            nameof(DarkIconKey),
            typeof(string),
            typeof(MteUi),
            new PropertyMetadata(null));

    public MteUi()
    {
        InitializeComponent();
    }

    public string DarkIconKey
    {
        get => (string)GetValue(DarkIconKeyProperty);
        set => SetValue(DarkIconKeyProperty, value);
    }
}
