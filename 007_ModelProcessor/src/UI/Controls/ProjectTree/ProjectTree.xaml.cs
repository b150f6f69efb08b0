using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ModelProcessor.Tasks;

namespace ModelProcessor.UI.Controls.ProjectTree
{
    /// <summary>
    /// The tree of a page: the root elements of the page's ProjectTreeRootNodes with their
    /// children. Nodes in renaming mode show a text box; Enter or leaving it renames, Escape cancels.
    /// </summary>
    public partial class ProjectTree : UserControl
    {
        /// <summary>
        /// Shown after the name of every node that is not a folder (the run page puts its batch
        /// selection there).
        /// </summary>
        public static readonly DependencyProperty ItemExtraTemplateProperty =
            DependencyProperty.Register(nameof(ItemExtraTemplate), typeof(DataTemplate), typeof(ProjectTree), new PropertyMetadata(null));

        public ProjectTree()
        {
            InitializeComponent();
        }

        public DataTemplate? ItemExtraTemplate
        {
            get => (DataTemplate?)GetValue(ItemExtraTemplateProperty);
            set => SetValue(ItemExtraTemplateProperty, value);
        }

        public event EventHandler<TreeViewItemSelectionChangedEventArgs>? TreeViewItemSelectionChanged;

        private void TreeView_OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeViewItemSelectionChanged?.Invoke(this, new TreeViewItemSelectionChangedEventArgs(e.NewValue as TreeViewItemVM));
        }

        private void RenameBox_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is TextBox { IsVisible: true } box)
            {
                box.Text = (box.DataContext as TreeViewItemVM)?.FileName ?? "";
                box.Focus();
                box.SelectAll();
            }
        }

        private void RenameBox_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (sender is not TextBox { DataContext: TreeViewItemVM node } box)
            {
                return;
            }

            if (e.Key == Key.Enter)
            {
                Rename(box, node);
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                node.RenamingMode = false;
                e.Handled = true;
            }
        }

        private void RenameBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox { DataContext: TreeViewItemVM node } box)
            {
                Rename(box, node);
            }
        }

        /// <summary>
        /// An invalid name throws from the node; the application reports it.
        /// </summary>
        private static void Rename(TextBox box, TreeViewItemVM node)
        {
            if (!node.RenamingMode)
            {
                return;
            }

            node.RenamingMode = false;
            if (node.FileName != box.Text)
            {
                node.FileName = box.Text;
            }
        }
    }
}
