#region

using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using CommunityToolkit.Mvvm.Messaging;
using GTDispatcher;
using ModelProcessor.Messages;

#endregion

namespace ModelProcessor.UI;

	/// <summary>
	/// Interaktionslogik für GTAbout.xaml
	/// </summary>
	/// <remarks>
	/// Global notes:
	/// - For HTML code for the GTAbout window see file "about.html" in the Application's directory.
	/// </remarks>
	public partial class GTAbout : UserControl
	{
		#region public

		/// <summary>
		/// The default constructor.
		/// </summary>
		public GTAbout()
		{
			InitializeComponent();
			// The title shows the product version of the executing assembly file, and the version
			// line shows its file version.
			FileVersionInfo info = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
			string fileVersion = info.FileVersion;
			string productVersion = info.ProductVersion;
			ApplName.Text = "Model Processor " + productVersion;
			Version.Text = "Version " + fileVersion;
		}
		
		/// <summary>
		/// Shows the browser. - Done to minimize the loading time of the whole window (the browser is the thing that has to load last).
		/// </summary>
		public void ShowBrowser()
		{
			// The browser is created 500 ms later so the rest of the window can load first. The
			// WPF control is built inside the UI-thread callback because the background thread
			// cannot own it.
			new Thread(delegate()
			{
				Thread.Sleep(500);
				GTDispatcherHelper.CheckBeginInvokeOnUI(delegate()
				{
					WebBrowser browser = new WebBrowser();
					WebBrowser.Content = browser;
					// about.html is always read from the application base directory, not the
					// working directory.
					Uri location = new Uri(Path.Combine(AppContext.BaseDirectory, "about.html"));
					browser.Navigate(location);
				});
			}).Start();
		}

		# endregion


		#region privates

		/// <summary>
		/// Event handler for the close button.
		/// </summary>
		private void Close(object sender, RoutedEventArgs e)
		{ WeakReferenceMessenger.Default.Send<GTShowFlyout>(new(GTShowFlyout.GTFlyoutPosition.Top, false)); }

		#endregion
	}
