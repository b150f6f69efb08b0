/*
 * A user control for choosing a filter: a named filter from the project tree (stored as a link to
 * its relative path), an anonymous inline filter, or no filter. Each choice runs a command that
 * replaces SelectedFilter with a new view model. The control raises OpenFilterEditor when an
 * anonymous filter is created or the edit button is clicked, passing the current selection. A
 * messenger registration keeps a linked selection in step with the project tree: deleting the
 * target resets to no filter, and moving or renaming it rewrites the stored path.
 */
using CommunityToolkit.Mvvm.Input;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Filters;
using ModelProcessor.Filters.ComplexFilters;
using ModelProcessor.Filters.EmptyFilter;
using ModelProcessor.Filters.LinkedFilter;
using ModelProcessorControls.Translator;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;
using ModelProcessor.CommonSource;
using System.IO;
using ModelProcessor.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using ModelProcessor.Messages;

namespace ModelProcessor.UI.Controls.LinkedFilterSelector
{
    /// <summary>
    /// Interaction logic for LinkedFilterSelector.xaml
    /// </summary>
    public partial class LinkedFilterSelector : UserControl
    {
        /// <summary>
        /// Raised with the current SelectedFilter; if no handler is attached, nothing happens.
        /// </summary>
        public event FilterEditorOpenedEventHandler OpenFilterEditor;

        /// <summary>
        /// Holds the chosen filter. Each selection command replaces the whole view model rather
        /// than changing the existing one, so bindings see a new value.
        /// </summary>
        public static readonly DependencyProperty SelectedFilterProperty =
            DependencyProperty.Register(
                "SelectedFilter",
                typeof(MPZFilterVM),
                typeof(LinkedFilterSelector),
                new PropertyMetadata(null));

        /// <summary>
        /// Folder whose Children collection view is refreshed each time the drop-down opens.
        /// </summary>
        public static readonly DependencyProperty RootFilterFolderProperty =
            DependencyProperty.Register(
                "RootFilterFolder",
                typeof(MPZFilterSubfolderVM),
                typeof(LinkedFilterSelector),
                new PropertyMetadata(null));

        public static readonly DependencyProperty SelectorContextMenuHeaderProperty =
            DependencyProperty.Register(
                nameof(SelectorContextMenuHeader),
                typeof(string),
                typeof(LinkedFilterSelector),
                new PropertyMetadata(null));


        public static readonly DependencyProperty SelectorContextMenuDescriptionProperty =
            DependencyProperty.Register(
                nameof(SelectorContextMenuDescription),
                typeof(string),
                typeof(LinkedFilterSelector),
                new PropertyMetadata(null));

        /// <summary>
        /// Defaults to false and is only stored here.
        /// </summary>
        public static readonly DependencyProperty HasEditButtonProperty =
            DependencyProperty.Register(
                nameof(HasEditButton),
                typeof(bool),
                typeof(LinkedFilterSelector),
                new PropertyMetadata(false));

        /// <summary>
        /// Defaults to true and is exposed for bindings. The no-filter command's CanExecute returns
        /// true regardless of it.
        /// </summary>
        public static readonly DependencyProperty CanSelectNoFilterProperty =
            DependencyProperty.Register(
                nameof(CanSelectNoFilter),
                typeof(bool),
                typeof(LinkedFilterSelector),
                new PropertyMetadata(true));



        public bool HasEditButton
        {
            get { return (bool)GetValue(HasEditButtonProperty); }
            set { SetValue(HasEditButtonProperty, value); }
        }


        public LinkedFilterSelector()
        {
            InitializeComponent();
            // WeakReferenceMessenger holds the recipient weakly, so this registration alone does
            // not keep a closed control alive.
            WeakReferenceMessenger.Default.Register<GTTreeViewItemChangedMessage>(this, (r, msg) =>
            {
                // Only a linked selection with a path reacts. A named, anonymous or empty
                // selection ignores every tree change.
                if(SelectedFilter?.FilterRoot is LinkedFilterVM vm && vm.LinkedPath is not null)
                {
                    // Uses an exact string comparison, so a change to another node, or to a path
                    // differing only in case, is ignored.
                    if(!vm.LinkedPath.Equals(msg.Path))
                    {
                        return;
                    }

                    switch (msg.Type)
                    {
                        case GTTreeViewItemChangedMessage.ChangeType.NODE_DELETED:
                            {
                                // The linked target is gone, so the selection falls back to an
                                // empty filter.
                                SelectNoFilter();
                            }
                            break;

                        case GTTreeViewItemChangedMessage.ChangeType.NODE_MOVED:
                        case GTTreeViewItemChangedMessage.ChangeType.NODE_RENAMED:
                            {
                                // The view model is updated in place, so SelectedFilter keeps the
                                // same instance but with the new path.
                                vm.LinkedPath = msg.NewPath;
                            }
                            break;

                        default:
                            break;
                    }
                }
                
                
            });
        }

        private void DropDownButton_OpenContextMenu(object sender, RoutedEventArgs e)
        {
            if (sender is Button btn)
            {
                var contextMenu = btn.ContextMenu;

                #region Workaround Refresh problem of the filter selector
                // Refresh re-applies sorting and filtering to the folder's children, and
                // UpdateTarget re-reads each MenuItem header binding so translated text is
                // current. Any failure is swallowed and the menu still opens.
                try
                {
                    // --- refresh MPZFilter collection view when it exists
                    if (RootFilterFolder?.Children != null) CollectionViewSource.GetDefaultView(RootFilterFolder.Children)?.Refresh();

                    // --- also refresh per-item bindings for MenuItem headers (fixes translation updates)
                    foreach (var item in contextMenu.Items)
                    {
                        if (item is MenuItem mi)
                        {
                            mi.GetBindingExpression(HeaderedItemsControl.HeaderProperty)?.UpdateTarget();
                        }
                    }
                }
                catch { /* best-effort only */ }
                #endregion

                // Placing the menu against the button positions it there rather than at the mouse.
                // Marking the event handled stops the click from bubbling further.
                contextMenu.PlacementTarget = btn;
                contextMenu.IsOpen = true;
                e.Handled = true;
            }
        }

        // ---------------------------
        //  Filtering from Projecttree
        // ---------------------------
        private void SelectFilter(TreeViewItemVM arg)
        {
            // The tree item itself is not stored. Instead a new filter is built around a
            // LinkedFilterDM whose LinkedPath is the item's relative path, which the messenger
            // handler later matches against tree changes. Items of other types leave the selection
            // unchanged.
            if (arg is MPZFilterVM mpzFilterVM)
            {
                this.SelectedFilter = new MPZFilterVM(new MPZFilterDM(mpzFilterVM.FileName,
                                                            new LinkedFilterDM() { 
                                                                DisplayName = mpzFilterVM.FileName,
                                                                IsSelected = false,
                                                                LinkedPath = mpzFilterVM.DataModel.RelativePath,
                                                                UserDefinedDescription = mpzFilterVM.Description
                                                            }));
            }

            return;
        }

        private bool CanSelectFilter(TreeViewItemVM arg)
        {
            return true;
        }

        private RelayCommand<TreeViewItemVM>? _selectedFilterCommand;
        /// <summary>
        /// Created on first read and cached, so bindings always get the same command instance.
        /// </summary>
        public RelayCommand<TreeViewItemVM> SelectedFilterCommand => _selectedFilterCommand ??= new RelayCommand<TreeViewItemVM>(SelectFilter, CanSelectFilter);

        private void SelectAnonymousFilter()
        {
            // Starts from an AnyFilterDM under a translated name, then raises OpenFilterEditor so
            // the new filter can be edited straight away.
            this.SelectedFilter = new MPZFilterVM(new MPZFilterDM(GTLangUtil.GetTranslation("ProjectScreen_AnonymousFilter_AnonymousFilter"),
                                                 new AnyFilterDM()));
            OpenFilterEditor?.Invoke(this, new FilterEditorOpenedEventHandlerArgs(this.SelectedFilter));
        }

        private bool CanSelectAnonymousFilter()
        {
            return true;
        }

        private RelayCommand? _selectedAnonymousFilterCommand;
        public RelayCommand SelectedAnonymousFilterCommand => _selectedAnonymousFilterCommand ??= new RelayCommand(SelectAnonymousFilter, CanSelectAnonymousFilter);

        private void SelectNoFilter()
        {
            // An EmptyFilterDM stands for no filter. The messenger handler also lands here when a
            // linked target is deleted.
            this.SelectedFilter = new MPZFilterVM(new MPZFilterDM(GTLangUtil.GetTranslation("ProjectScreen_AnonymousFilter_NoFilter_Button_Title"),
                                                                    new EmptyFilterDM()));
        }

        private bool CanSelectNoFilterCommand()
        {
            return true;
        }

        public bool CanSelectNoFilter
        {
            get { return (bool)GetValue(CanSelectNoFilterProperty); }
            set { SetValue(CanSelectNoFilterProperty, value); }
        }

        private RelayCommand? _selectedNoFilterCommand;
        public RelayCommand SelectedNoFilterCommand => _selectedNoFilterCommand ??= new RelayCommand(SelectNoFilter, CanSelectNoFilterCommand);

        // ---------------------------

        public string SelectorContextMenuHeader
        {
            get { return (string)GetValue(SelectorContextMenuHeaderProperty); }
            set { SetValue(SelectorContextMenuHeaderProperty, value); }
        }

        public string SelectorContextMenuDescription
        {
            get { return (string)GetValue(SelectorContextMenuDescriptionProperty); }
            set { SetValue(SelectorContextMenuDescriptionProperty, value); }
        }

        public MPZFilterVM SelectedFilter
        {
            get { return (MPZFilterVM)GetValue(SelectedFilterProperty ); }
            set { SetValue(SelectedFilterProperty, value); }
        }

        public MPZFilterSubfolderVM RootFilterFolder
        {
            get { return (MPZFilterSubfolderVM)GetValue(RootFilterFolderProperty); }
            set { SetValue(RootFilterFolderProperty, value); }
        }

        /// <summary>
        /// Raises OpenFilterEditor with whatever filter is currently selected, which may be null or
        /// an empty filter.
        /// </summary>
        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            OpenFilterEditor?.Invoke(this, new FilterEditorOpenedEventHandlerArgs(this.SelectedFilter));
        }
    }

    /// <summary>
    /// Carries the filter passed when OpenFilterEditor is raised. The reference cannot be changed
    /// after construction.
    /// </summary>
    public class FilterEditorOpenedEventHandlerArgs
    {
        public FilterEditorOpenedEventHandlerArgs(MPZFilterVM filter)
        {
            Filter = filter;
        }

        public MPZFilterVM Filter { get; }
    }
}
