/*
 * Code-behind that only sets the rule set as the data context before the XAML content is built.
 */
using ModelProcessor.CommonSource.MPZViewModels;

namespace ModelProcessor.Settings.MPZSettingsPages;

/// <summary>
/// Interaction logic for MPZBatchRulesSettingsPage.xaml
/// </summary>
public partial class MPZBatchRulesSettingsPage
{
  public MPZBatchRulesSettingsPage(MPZBatchRulesVM ruleSet)
  {
    DataContext = ruleSet;

    this.InitializeComponent();
  }
}
