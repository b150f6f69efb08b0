/*
 * A manager pairing MPZ node data models with tree view items, plus a factory building a settings
 * UI element for one tree view item.
 */
using System.Windows;
using GTViewModelPalette;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Tasks;

namespace ModelProcessor.CommonSource.Managers;

public interface IMpzVmManager : IManager<AbsMPZNodeDM, TreeViewItemVM>
{
    FrameworkElement CreateSettingsUi(TreeViewItemVM treeViewItem);
}
