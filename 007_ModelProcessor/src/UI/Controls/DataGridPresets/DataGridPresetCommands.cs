/*
 * Exposes a command that deletes the DataGrid row belonging to the element passed as parameter.
 * The row is found by walking up to the DataGrid and looking up the element's DataContext in the
 * grid's ItemsSource, which must be an IList. The last item of that list can never be deleted,
 * both in CanExecute and in Execute.
 */
namespace ModelProcessor.UI.Controls.DataGridPresets;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

public static class DataGridPresetCommands
{
    public static ICommand DeleteRow { get; } = new DeleteRowCommand();

    private sealed class DeleteRowCommand : ICommand
    {
        /// <summary>
        /// Tied to CommandManager.RequerySuggested, so WPF re-asks CanExecute whenever it
        /// re-queries commands.
        /// </summary>
        public event EventHandler? CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object? parameter)
        {
            var row = GetRow(parameter);
            if (row is null)
            {
                return false;
            }

            var (items, value) = row.Value;
            // Example: with 3 items, indexes 0 and 1 can be deleted, index 2 cannot.
            return items.IndexOf(value) < items.Count - 1;
        }

        public void Execute(object? parameter)
        {
            var row = GetRow(parameter);
            if (row is null)
            {
                return;
            }

            var (items, value) = row.Value;
            int index = items.IndexOf(value);
            // Checked again because the list may have changed since CanExecute last ran.
            if (index < 0 || index >= items.Count - 1)
            {
                return;
            }

            items.RemoveAt(index);
            // Asks WPF to re-query at once, since a different item may now be the last one.
            CommandManager.InvalidateRequerySuggested();
        }

        private static (System.Collections.IList Items, object Value)? GetRow(object? parameter)
        {
            if (parameter is not FrameworkElement element)
            {
                return null;
            }

            var dataGrid = FindParent<DataGrid>(element);
            if (dataGrid?.ItemsSource is not System.Collections.IList items || element.DataContext is null)
            {
                return null;
            }

            // An element whose DataContext is not in the list gives null, so the command stays
            // disabled for it.
            return items.IndexOf(element.DataContext) < 0 ? null : (items, element.DataContext);
        }

        private static T? FindParent<T>(DependencyObject? child) where T : DependencyObject
        {
            // The element itself is tested first, so a DataGrid passed directly is returned as its
            // own parent.
            while (child is not null)
            {
                if (child is T typedParent)
                {
                    return typedParent;
                }

                child = VisualTreeHelper.GetParent(child);
            }

            return null;
        }
    }
}
