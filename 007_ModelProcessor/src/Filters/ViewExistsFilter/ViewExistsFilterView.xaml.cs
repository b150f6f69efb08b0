/*
 * Settings control for the view-exists filter. It loads its XAML first, then binds the view model,
 * and throws ArgumentNullException when the view model is null.
 */
using System;
using System.Windows.Controls;

namespace ModelProcessor.Filters.ViewExistsFilter;

public partial class ViewExistsFilterView : UserControl
{

    public ViewExistsFilterView(ViewExistsFilterVM vm)
    {
        InitializeComponent();
            
        DataContext = vm ?? throw new ArgumentNullException(nameof(vm), "Argument cannot be null.");
    }
}
