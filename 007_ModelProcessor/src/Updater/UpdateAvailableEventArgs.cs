using System;

namespace ModelProcessor.Updater;

/// <summary>
	/// Event args that specify if it was possible to download the new version.
	/// </summary>
	internal class UpdateAvailableEventArgs : EventArgs
	{
		#region constructor

		/// <summary>
		/// VersionUpdater passes a tempFile that has already been checked to resolve inside its
		/// download directory.
		/// </summary>
		public UpdateAvailableEventArgs(string fileName, string messageSuffix, string downloadUrl, string tempFile)
		{
			RemoteFileName = fileName;
			MessageSuffix = messageSuffix;
			DownloadUrl = downloadUrl;
			TempFile = tempFile;
		}

		#endregion


		#region properties

		internal string RemoteFileName { get; }

		internal string MessageSuffix { get; }

		internal string DownloadUrl { get; }

		internal string TempFile { get; }

		#endregion
	}
