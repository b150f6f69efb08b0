using System.Windows;
using System.Windows.Input;

namespace GTTreeView.Commands;

/// <summary>
/// Asks the tree to add a node. The request is routed from the target element up to the first
/// ancestor with a CommandBinding for Command; without one, CanExecute is false.
/// </summary>
public static class AddNodeCommand
{
    public static RoutedCommand Command { get; } = new(nameof(AddNodeCommand), typeof(AddNodeCommand));

    public static bool CanExecute(object parameter, IInputElement target) => Command.CanExecute(parameter, target);

    public static void Execute(object parameter, IInputElement target) => Command.Execute(parameter, target);
}
