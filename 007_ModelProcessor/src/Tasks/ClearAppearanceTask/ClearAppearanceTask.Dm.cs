using System;

using GTViewModelPalette;
using GTViewModelPalette.Attributes;

using CyraRel.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.SetAppearanceFromRGBTask;

using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.ClearAppearanceTask;
/// <summary>
///   Selects the data template for a clear appearance scope
/// </summary>
public class ClearAppearanceScopeDataTemplateSelector : System.Windows.Controls.DataTemplateSelector
{
    /// <summary>
    ///   Gets or sets the template for everything
    /// </summary>
    public System.Windows.DataTemplate EverythingTemplate { get; set; }

    /// <summary>
    ///   Gets or sets the template for only the selected color
    /// </summary>
    public System.Windows.DataTemplate OnlySelectedColorTemplate { get; set; }

    /// <summary>
    ///   Gets or sets the template for only the matching name
    /// </summary>
    public System.Windows.DataTemplate OnlyMatchingNameTemplate { get; set; }

    /// <inheritdoc/>
    public override System.Windows.DataTemplate SelectTemplate ( object item ,
																System.Windows.DependencyObject container )
	{
        // Unboxing throws if the item is not a ClearAppearanceScope. An enum value outside the
        // three cases throws ArgumentOutOfRangeException, so adding a scope requires adding a
        // template here.
        return (ClearAppearanceScope)item switch
            {
                ClearAppearanceScope.Everything => EverythingTemplate,
                ClearAppearanceScope.OnlySelectedColor => OnlySelectedColorTemplate,
                ClearAppearanceScope.OnlyMatchingName => OnlyMatchingNameTemplate,
                _ => throw new ArgumentOutOfRangeException ( item?.ToString () ?? "NULL" )
            };
	}
}
