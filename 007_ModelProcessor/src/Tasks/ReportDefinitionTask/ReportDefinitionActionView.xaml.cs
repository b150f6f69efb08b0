/*
 * Code-behind for the report definition settings view. It binds the view model as data context and
 * keeps the report file name's extension in step with the chosen file format.
 */
using ModelProcessor.CommonSource.AbsFileFormats;

using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReportDefinitionTask
{
	/// <summary>
	/// Interaction logic for ReportDefinitionActionView.xaml
	/// </summary>
	public partial class ReportDefinitionActionView : UserControl
	{
		public ReportDefinitionActionView(ReportDefinitionTaskVM viewModel)
		{
			DataContext = viewModel;
			InitializeComponent();
		}

		private void OnFileFormatChanged(object sender, SelectionChangedEventArgs e)
		{
			// An empty removed list means the first selection, so the loaded name is left as it
			// is.
			if(e.RemovedItems.Count == 0) { return; }

			var addedItemObj = e.AddedItems.Count > 0
							   ? e.AddedItems[0]
							   : null;
			var removedItemObj = e.RemovedItems.Count > 0
								 ? e.RemovedItems[0]
								 : null;

			if(addedItemObj is AbsFileFormatVM addedItem &&
			   DataContext is ReportDefinitionTaskVM task)
			{
				if(removedItemObj is AbsFileFormatVM removedItem)
				{
					var fileExt = removedItem.Extension;
					// Example: for the name "out.CSV", old extension "csv" and new extension
					// "xlsx", ".csv" is stripped to give "out", and ".xlsx" is appended below. A
					// name that does not end in the old extension is treated as the user's own, so
					// handling stops.
					if(task.ReportFileName.ToLowerInvariant().EndsWith($".{fileExt.ToLowerInvariant()}"))
					{
						task.ReportFileName = task.ReportFileName.Substring(0, task.ReportFileName.Length - (fileExt.Length + 1));
					} else
					{
						return;
					}
				}

				// A blank name gets no extension.
				if(task.ReportFileName.Trim().Length > 0 &&
					!task.ReportFileName.ToLowerInvariant().EndsWith($".{addedItem.Extension.ToLowerInvariant()}"))
				{
					task.ReportFileName += $".{addedItem.Extension.ToLowerInvariant()}";
				}
			}
		}
	}
}
