/*
 * Uses the main view model as its data context and turns WPF routed commands (new, open, save,
 * edit, run, close) into calls on that view model or on the page view model behind the selected
 * menu item. Messages from the weak reference messenger drive language rebinding, theme redraws,
 * notification toasts and the about flyout. New, open and open example first ask to save when
 * there are unsaved changes. The dialog helper signals an abort by throwing
 * OperationCanceledException, which the command handlers swallow. Closing saves settings, is
 * always cancelled, and becomes a shutdown message.
 */
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using CommunityToolkit.Mvvm.Messaging;

using MahApps.Metro.Controls;

using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Messages;
using ModelProcessor.Messages.Default;
using ModelProcessor.Notification;
using ModelProcessor.Tasks;
using ModelProcessor.ViewModels;

using ModelProcessorControls.Translator;

using ApplicationCommands = System.Windows.Input.ApplicationCommands;

namespace ModelProcessor;

/// <summary>
/// MainWindow.xaml 的交互逻辑
/// </summary>
public partial class MainWindow : MetroWindow,
	IRecipient<GTLangChangedMessage>,
	IRecipient<SpawnNotificationMessage>,
	IRecipient<GTThemeChangedMessage>,
	IRecipient<GTShowFlyout>
{
	/// <summary>
	/// The order matters: saved window values are corrected before InitializeComponent so the
	/// bindings read the corrected values, and language and theme are applied once the visual tree
	/// exists. The language message is registered only after that setup.
	/// </summary>
	public MainWindow(MainViewModel vm)
	{
		WeakReferenceMessenger.Default.Register<GTThemeChangedMessage>(this);
		WeakReferenceMessenger.Default.Register<SpawnNotificationMessage>(this);
		WeakReferenceMessenger.Default.Register<GTShowFlyout>(this);

		DataContext = vm;

		// The bindings apply the saved window settings; bounds that lie off the screens (a detached
		// monitor) or a minimized state are not restored, the window opens at the defaults instead.
		var window = vm.Settings.WindowSettings;
		// The title bar strip is the top of the saved bounds at caption height; bounds (100, 50,
		// 800, 600) give a strip at (100, 50) that is 800 wide and caption height tall.
		var bounds = new Rect(window.WindowX, window.WindowY, window.WindowWidth, window.WindowHeight);
		var titleBar = bounds with { Height = SystemParameters.WindowCaptionHeight };
		// The whole virtual desktop spanning all monitors is passed as the single screen
		// rectangle.
		var screens = new Rect(SystemParameters.VirtualScreenLeft, SystemParameters.VirtualScreenTop,
			SystemParameters.VirtualScreenWidth, SystemParameters.VirtualScreenHeight);
		if (window.WindowState == WindowState.Minimized || !UI.WindowBoundsValidator.IsValid(bounds, titleBar, [screens]))
		{
			// A fresh settings object supplies the defaults; all five values are replaced
			// together, so position, size and state stay consistent.
			var defaults = new Settings.WindowSettingsDM();
			window.WindowX = defaults.WindowX;
			window.WindowY = defaults.WindowY;
			window.WindowWidth = defaults.WindowWidth;
			window.WindowHeight = defaults.WindowHeight;
			window.WindowState = defaults.WindowState;
		}

		InitializeComponent();
		vm.Settings.UpdateLanguageAndTheme();

		// The flag is cleared after use, so this path creates the new document only once.
		if (vm.ShouldCreateNew)
		{
			vm.CreateNew();
			vm.ShouldCreateNew = false;
		}

		// ApplicationCommands.SaveAs is a static command, so this gesture is added to the shared
		// command and applies to every window that binds it.
		ApplicationCommands.SaveAs.InputGestures.Add(
			new KeyGesture(Key.S, ModifierKeys.Control | ModifierKeys.Shift));
		WeakReferenceMessenger.Default.Register<GTLangChangedMessage>(this);

		if (!vm.Viewless)
			vm.UpdateExplorer();
	}

	protected override void OnActivated(EventArgs e)
	{
		base.OnActivated(e);
		// this is a hack to ensure this windows is always at the top when it first shows
		// this was needed when the MainWindow show was delayed.
		Topmost = true;
		// Setting Topmost to true and then straight back to false brings the window to the front
		// without leaving it pinned above other windows.
		Topmost = false;
	}

	private void Window_Closing(object sender, CancelEventArgs e)
	{
		// Settings are written only when the data context implements IDataManagerConnection.
		if (DataContext is IDataManagerConnection vmWithConnection)
			vmWithConnection.SaveSettingsToDisk();

		// Close is always cancelled, so the window stays open and ending the application is left
		// to the handlers of GTShutdownMessage. Close() in CloseCommand_OnExecuted also ends up
		// here.
		e.Cancel = true;
		WeakReferenceMessenger.Default.Send<GTShutdownMessage>(new GTShutdownMessage());
	}

	private void SaveCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
	{
		e.CanExecute = true; // Always true, as we always have something to save
	}

	/// <summary>
	/// Moving focus away and then back makes the focused control lose focus, so bindings that
	/// update on lost focus push pending text into the view model before it is saved.
	/// </summary>
	public static void UpdateFocusedBindingOnSave()
	{
		if (Keyboard.FocusedElement is Control control)
		{
			control.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
			control.Focus();
		}
	}

	private void SaveCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
	{
		// Only cancellation from Save is swallowed; any other exception propagates out of the
		// command.
		UpdateFocusedBindingOnSave();
		try
		{
			((MainViewModel)DataContext).Save(null, false);
		}
		catch (OperationCanceledException)
		{
			/* nop */
		}
	}

	/// <summary>
	/// Because this is async void and nothing awaits it, all exceptions are caught here. A cancel
	/// or a failed save in the prompt stops the load.
	/// </summary>
	private async void OpenCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
	{
		try
		{
			if (Application.Current.MainWindow?.DataContext is MainViewModel mainVm && mainVm.HasUnsavedChanges)
			{
				await PromptSaveBeforeOpen();
			}

			// A FileInfo parameter loads that file; any other parameter, or none, passes null to
			// Load.
			if (e.Parameter is FileInfo param)
				((MainViewModel)DataContext).Load(param.FullName);
			else
				((MainViewModel)DataContext).Load(null);
		}
		catch (OperationCanceledException)
		{
			/* nop */
		}
		catch
		{
			// ignore
		}
	}

	/// <summary>
	/// Same flow as opening a file: prompt if there are unsaved changes, then load the example; any
	/// cancel or error is ignored.
	/// </summary>
	private async void OpenExampleCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
	{
		try
		{
			if (Application.Current.MainWindow?.DataContext is MainViewModel mainVm && mainVm.HasUnsavedChanges)
			{
				await PromptSaveBeforeOpen();
			}

			((MainViewModel)DataContext).LoadExample();
		}
		catch (OperationCanceledException)
		{
			/* nop */
		}
		catch
		{
			// ignore
		}
	}

	// Prompt to save before proceeding
	private static async Task PromptSaveBeforeOpen()
	{
		// If showing the dialog throws InvalidOperationException, the open goes ahead without
		// asking. OperationCanceledException passes up to the command handler.
		try
		{
			// The translated Global_Save text becomes the dialog message.
			string verYes = GTLangUtil.GetTranslation($"Global_Save");
			await ShowSaveBeforeOpenDialog(GTLangUtil.GetTranslation("Global_Save_Dialog_Title"),
				verYes,
				MahApps.Metro.Controls.Dialogs.MessageDialogStyle.AffirmativeAndNegativeAndSingleAuxiliary);
		}
		catch (InvalidOperationException)
		{
			// ignore if main window does not exist
		}
	}

	private static async Task ShowSaveBeforeOpenDialog(string title, string msg, MahApps.Metro.Controls.Dialogs.MessageDialogStyle style)
	{
		MPMessageBox.MPMessageBox dlg = new()
		{
			CurrentSetting = MPMessageBox.IMPMessageBox.MPMessageBoxDialogSettings.YesNoCancel
		};

		// The dialog is built with the YesNoCancel setting and shown with the style passed in.
		Task<MahApps.Metro.Controls.Dialogs.MessageDialogResult> result = dlg.ShowMessageAsync(msg, title, style);
		// ConfigureAwait(false) may resume off the UI thread, which is why the save below runs
		// through Application.Current.Dispatcher.Invoke.
		await result.ConfigureAwait(false);

		// Affirmative saves first, FirstAuxiliary aborts, and any other result, such as Negative,
		// returns normally so the caller continues without saving.
		if (result.Result == MahApps.Metro.Controls.Dialogs.MessageDialogResult.Affirmative)
		{
			// prompt Save
			Application.Current.Dispatcher.Invoke(() =>
			{
				if (Application.Current.MainWindow?.DataContext is MainViewModel mainVm)
				{
					// The save targets the current file name of the model manager.
					string fileName = mainVm.Manager.CurrentMpxFileName;
					try
					{
						mainVm.Save(fileName, true);
					}
					catch (OperationCanceledException)
					{
						// Dispatcher.Invoke rethrows this on the calling thread, so a cancelled
						// save also aborts the open.
						throw;
					}
					catch (Exception ex)
					{
						// Any other save error also aborts the open, so the unsaved changes are kept.
						throw new OperationCanceledException(ex.Message, ex);
					}
				}
			});
		}
		else if (result.Result == MahApps.Metro.Controls.Dialogs.MessageDialogResult.FirstAuxiliary)
		{
			// Cancel - abort the operation
			throw new OperationCanceledException();
		}
	}

	/// <summary>
	/// Open and New are disabled while the run page is running; without a MainViewModel, CanExecute
	/// keeps its default of false.
	/// </summary>
	private void OpenCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
	{
		if (DataContext is MainViewModel mainViewModel)
			e.CanExecute = !mainViewModel.RunPage.IsRunning;
	}

	private void SaveAsCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
	{
		e.CanExecute = true; // Always true, as we always have something to save
	}

	private void SaveCopyCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = true;

	/// <summary>
	/// Unlike Save, cancellation from SaveAs and SaveAsCopy is not caught here.
	/// </summary>
	private void SaveAsCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
	{
		UpdateFocusedBindingOnSave();
		((MainViewModel)DataContext).SaveAs(null);
	}

	private void SaveCopyCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
	{
		UpdateFocusedBindingOnSave();
		((MainViewModel)DataContext).SaveAsCopy(null);
	}

	private void NewCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
	{
		if (DataContext is MainViewModel mainViewModel)
			e.CanExecute = !mainViewModel.RunPage.IsRunning;
	}
	/// <summary>
	/// Same prompt flow as Open: a cancel or a failed save means CreateNew is never reached.
	/// </summary>
	private async void NewCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
	{
		try
		{
			if (Application.Current.MainWindow?.DataContext is MainViewModel mainVm && mainVm.HasUnsavedChanges)
			{
				await PromptSaveBeforeOpen();
			}
			((MainViewModel)DataContext).CreateNew();
		}
		catch (OperationCanceledException)
		{
			/* nop */
		}
		catch
		{
			// ignore
		}
	}

	/// <summary>
	/// Toggles the notifications flyout, which is found by name in the window hosting this one; it
	/// throws if there is no hosting window.
	/// </summary>
	private void OnExecuted_DisplayNotifications(object sender, ExecutedRoutedEventArgs e)
	{
		if (Window.GetWindow(this) is null)
			throw new ArgumentNullException();

		Flyout flyout = (Flyout)Window.GetWindow(this)!.FindName(nameof(NotificationsFlyOut))!;
		flyout.IsOpen = !flyout.IsOpen;
	}

	/// <summary>
	/// Enabled only when the selected menu item's Tag is an element whose data context is a page
	/// view model. The folder command then decides, using the parameter or else the page's selected
	/// tree node.
	/// </summary>
	private void CanExecute_CreateNewSubfolder(object sender, CanExecuteRoutedEventArgs e)
	{
		if (DataContext is MainViewModel mainViewModel && mainViewModel.SelectedMenuItem?.Tag is FrameworkElement fe &&
		    fe.DataContext is AbsPageVM absTaskPageVm)
		{
			if (e.Parameter is not null)
			{
				e.CanExecute = absTaskPageVm.AddFolderCommand.CanExecute(e.Parameter);
			}
			else
			{
				e.CanExecute = absTaskPageVm.AddFolderCommand.CanExecute(absTaskPageVm.CurrentSelectedTreeNode);
			}
			return;
		}

		e.CanExecute = false;
	}

	private void OnExecuted_CreateNewSubfolder(object sender, ExecutedRoutedEventArgs e)
	{
		if (DataContext is MainViewModel mainViewModel && mainViewModel.SelectedMenuItem?.Tag is FrameworkElement fe &&
		    fe.DataContext is AbsPageVM absTaskPageVm)
		{
			if (e.Parameter is not null)
			{
				absTaskPageVm.AddFolderCommand.Execute(e.Parameter);
			}
			else
			{
				absTaskPageVm.AddFolderCommand.Execute(absTaskPageVm.CurrentSelectedTreeNode);
			}

			// The event is marked handled only when a page view model was found.
			e.Handled = true;
		}
	}


	/// <summary>
	/// Edit is enabled for task list roots, filters and batch items. The item checked is the
	/// parameter if it is a tree item, else the current page's selected node; every other case
	/// leaves CanExecute false.
	/// </summary>
	private void CanExecute_EditCommand(object sender, CanExecuteRoutedEventArgs e)
	{
		TreeViewItemVM? tVM = e.Parameter as TreeViewItemVM ??
		                      (((DataContext as MainViewModel)?.SelectedMenuItem?.Tag as FrameworkElement)?.DataContext is
		                      AbsPageVM absTaskPageVm
			                      ? absTaskPageVm.CurrentSelectedTreeNode
			                      : null);
		if (tVM is null)
			return;

		if (tVM is MPZTaskListRootVM || tVM is MPZFilterVM || tVM is AbsMPZBatchItemVM)
		{
			e.CanExecute = true;
			return;
		}
	}

	/// <summary>
	/// Returns at once when no page view model is found. currentTreeItem is the page's selected
	/// node, which can differ from the item being edited when a tree item was passed as the
	/// parameter.
	/// </summary>
	private void OnExecuted_EditCommand(object sender, ExecutedRoutedEventArgs e)
	{
		TreeViewItemVM? senderTreeItem = e.Parameter as TreeViewItemVM;
		TreeViewItemVM? currentTreeItem = null;

		if (DataContext is MainViewModel mainViewModel && mainViewModel.SelectedMenuItem?.Tag is FrameworkElement fe &&
		    fe.DataContext is AbsPageVM absTaskPageVm)
		{
			if (absTaskPageVm.CurrentSelectedTreeNode is { } parameter)
			{
				if (senderTreeItem is null)
				{
					senderTreeItem = parameter;
				}

				currentTreeItem = parameter;
			}
		}
		else
		{
			return;
		}

		if (senderTreeItem is null)
			return;

		// Checked in order: a task list root opens the task page, a filter opens the filters page,
		// and a batch item opens the batch page; any other type does nothing.
		if (senderTreeItem is MPZTaskListRootVM taskListRootVM)
		{
			absTaskPageVm.OnSwitchPage(typeof(TaskPageVM), taskListRootVM, currentTreeItem);
			return;
		}

		if (senderTreeItem is MPZFilterVM filterVM)
		{
			absTaskPageVm.OnSwitchPage(typeof(FiltersPageVM), filterVM, currentTreeItem);
			return;
		}

		if (senderTreeItem is AbsMPZBatchItemVM batchVM)
		{
			absTaskPageVm.OnSwitchPage(typeof(BatchPageVM), batchVM, currentTreeItem);
		}
	}

	private void CloseCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
	{
		e.CanExecute = true;
	}

	private void CloseCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
	{
		// This raises Closing, which cancels the close and sends the shutdown message.
		Close();
	}

	/// <summary>
	/// Setting DataContext to null and back forces every binding to re-evaluate, so translated
	/// texts pick up the new language.
	/// </summary>
	public void Receive(GTLangChangedMessage message)
	{
		object? dc = DataContext;
		DataContext = null;
		DataContext = dc;
	}

	public void Receive(GTThemeChangedMessage message)
	{
		// Queued on the dispatcher at Render priority, so the message can arrive on any thread;
		// the window is then invalidated and laid out again to show the new theme.
		this.Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(() =>
		{
			MainMetroWindow.InvalidateVisual();
			MainMetroWindow.UpdateLayout();
		}));
	}

	private void OnCloseNotification(object sender, RoutedEventArgs e)
	{
		// Only the view model list is changed; the notification to remove is taken from the data
		// context of the sender control.
		if (sender is Control { DataContext: NotificationMessageVM notificationMessageVm } &&
		    this.DataContext is MainViewModel mainViewModel)
		{
			mainViewModel.Notifications.Remove(notificationMessageVm);
		}
	}

	public void Receive(SpawnNotificationMessage message)
	{
		// Marshalled onto the UI thread; each notification stays in the window's notification area
		// for ten seconds.
		this.Dispatcher.BeginInvoke(async () =>
		{
			// Show our notification with specific lifetime
			await this.WindowNotificationArea
				.ShowAsync(Guid.Empty, message.Notification, TimeSpan.FromSeconds(10), null, null, default);
		});
	}

	/// <summary>
	/// Enabled only when a page has a selected tree node and the task page's run command accepts
	/// it; otherwise CanExecute stays false.
	/// </summary>
	private void RunImmediately_CanExecute(object sender, CanExecuteRoutedEventArgs e)
	{
		if (DataContext is MainViewModel mainViewModel && mainViewModel.SelectedMenuItem?.Tag is FrameworkElement
		    fe
		    &&
		    fe.DataContext is AbsPageVM absTaskPageVm && absTaskPageVm.CurrentSelectedTreeNode is { } parameter
		    &&
		    mainViewModel.TaskPage is { } taskPage && taskPage.RunImmediateCommand.CanExecute(parameter))
		{
			e.CanExecute = true;
		}
	}

	private void RunImmediately_OnExecuted(object sender, ExecutedRoutedEventArgs e)
	{
		if (DataContext is MainViewModel mainViewModel && mainViewModel.SelectedMenuItem?.Tag is FrameworkElement
			    fe
		    &&
		    fe.DataContext is AbsPageVM absTaskPageVm && absTaskPageVm.CurrentSelectedTreeNode is { } parameter &&
		    mainViewModel.TaskPage is { } taskPage)
		{
			// The node's editor page is opened through the edit handler first, and then the task
			// page's command runs the same selected node.
			OnExecuted_EditCommand(sender, e);
			taskPage.RunImmediateCommand.Execute(parameter);
		}
	}

	/// <summary>
	/// Opens or closes the flyout at the position (the about page is the top flyout); the about page
	/// loads its browser when it opens.
	/// </summary>
	public void Receive(GTShowFlyout message)
	{
		// Only IsOpen is read; the position carried by the message is not used here.
		AboutFlyOut.IsOpen = message.IsOpen;
		if (message.IsOpen)
			AboutPage.ShowBrowser();
	}

	private void OnShowAbout(object sender, RoutedEventArgs e)
	{
		// This goes through the messenger instead of opening the flyout directly, so every
		// registered GTShowFlyout recipient receives it, including this window.
		WeakReferenceMessenger.Default.Send(new GTShowFlyout(GTShowFlyout.GTFlyoutPosition.Top, true));
	}
}
