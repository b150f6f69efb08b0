using System.Linq;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;

namespace ModelProcessor.Settings.MPZSettingsPages;

/// <summary>
/// Interaction logic for BatchRuleSettingsPage.xaml
/// </summary>
public partial class BatchRuleSettingsPage
{
  /// <summary>
  /// The file types list starts with the rule's types selected; only then is it joined to the
  /// rule, so that selection is no change.
  /// </summary>
  public BatchRuleSettingsPage(BatchRuleVM rule)
  {
    DataContext = rule;

    this.InitializeComponent();

    foreach (var type in rule.ImportFileTypes)
    {
      FileTypesList.SelectedItems.Add(type);
    }

    FileTypesList.SelectionChanged += (_, _) =>
      rule.ImportFileTypes = FileTypesList.SelectedItems.Cast<ImportFileTypes>().Order().ToList();
  }
}
