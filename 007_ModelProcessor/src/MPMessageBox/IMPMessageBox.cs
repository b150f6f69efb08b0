/*
 * Async message box contract that returns the MahApps MessageDialogResult and keeps its button-set
 * choice in an internal property.
 */
using System.Threading.Tasks;
using MahApps.Metro.Controls.Dialogs;

namespace ModelProcessor.MPMessageBox
{
	public interface IMPMessageBox
	{
		/// <summary>
		/// Nested in the interface, so outside code names it
		/// IMPMessageBox.MPMessageBoxDialogSettings.
		/// </summary>
		public enum MPMessageBoxDialogSettings
		{
			YesNo,
			Default,
			YesNoCancel,
			RetryCancel
		}

		internal MPMessageBoxDialogSettings CurrentSetting { get; set; }

		Task<MessageDialogResult> ShowMessageAsync(string message, string title, MessageDialogStyle dialogStyle);
	}
}
