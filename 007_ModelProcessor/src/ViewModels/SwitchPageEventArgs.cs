/*
 * Carries the data for a page switch: the type of the target page, plus the tree items selected
 * after and before the switch.
 */
using CommunityToolkit.Mvvm.Input;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.CommonSource.SerializerFactories;
using ModelProcessor.Notification;
using ModelProcessor.Settings;
using ModelProcessor.Tasks;
using ModelProcessor.UI.Controls.StatusBar;
using ModelProcessorControls.Translator;
using ModelProcessorControls.UndoRedo;
using System;

// Disable "warning CA1416: This call site is reachable on all platforms. 'Clipboard' is unsupported on: 'ios'"
#pragma warning disable CA1416

namespace ModelProcessor.ViewModels;

/// <summary>
/// The primary constructor parameters are stored in get-only properties, so the values are fixed
/// once the object is built. The type does not derive from EventArgs.
/// </summary>
public class SwitchPageEventArgs(Type pageType, TreeViewItemVM newSelectedItem, TreeViewItemVM previouslySelectedItem) {
    public Type PageType { get; } = pageType;
    public TreeViewItemVM NewSelectedItem { get; } = newSelectedItem;
    public TreeViewItemVM PreviouslySelectedItem { get; } = previouslySelectedItem;
}
