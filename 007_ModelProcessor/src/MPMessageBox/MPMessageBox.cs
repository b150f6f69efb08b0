using System.Threading.Tasks;
using System.Windows;
using MahApps.Metro.Controls.Dialogs;

namespace ModelProcessor.MPMessageBox
{
	/// <summary>
	/// Shows the question as a message box of the main window, on the UI thread. The setting picks
	/// the buttons: Yes/No, Yes/No/Cancel or, for a retry, OK/Cancel.
	/// </summary>
	public class MPMessageBox : IMPMessageBox
	{
		public IMPMessageBox.MPMessageBoxDialogSettings CurrentSetting { get; set; } = IMPMessageBox.MPMessageBoxDialogSettings.Default;

		public Task<MessageDialogResult> ShowMessageAsync(string message, string title, MessageDialogStyle dialogStyle)
		{
			MessageBoxButton buttons = CurrentSetting switch
			{
				IMPMessageBox.MPMessageBoxDialogSettings.YesNo => MessageBoxButton.YesNo,
				IMPMessageBox.MPMessageBoxDialogSettings.YesNoCancel => MessageBoxButton.YesNoCancel,
				IMPMessageBox.MPMessageBoxDialogSettings.RetryCancel => MessageBoxButton.OKCancel,
				_ => dialogStyle == MessageDialogStyle.AffirmativeAndNegativeAndSingleAuxiliary
					? MessageBoxButton.YesNoCancel
					: MessageBoxButton.OKCancel
			};

			return Application.Current.Dispatcher.InvokeAsync(() =>
			{
				Window? owner = Application.Current.MainWindow;
				MessageBoxResult answer = owner is { IsVisible: true }
					? MessageBox.Show(owner, message, title, buttons, MessageBoxImage.Question)
					: MessageBox.Show(message, title, buttons, MessageBoxImage.Question);

				// Cancel is the auxiliary answer next to Yes and No, and the negative one next to OK.
				return answer switch
				{
					MessageBoxResult.Yes or MessageBoxResult.OK => MessageDialogResult.Affirmative,
					MessageBoxResult.No => MessageDialogResult.Negative,
					_ => buttons == MessageBoxButton.YesNoCancel ? MessageDialogResult.FirstAuxiliary : MessageDialogResult.Negative
				};
			}).Task;
		}
	}
}
