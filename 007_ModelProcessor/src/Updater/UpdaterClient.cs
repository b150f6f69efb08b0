using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using ModelProcessor.Notification;
using NLog;

namespace ModelProcessor.Updater;

/// <summary>
/// HTTP access to the update server: the channel files and the download of a setup, whose progress
/// is reported through Status on the UI thread.
/// </summary>
internal class UpdaterClient : IUpdaterClient
{
	private static readonly Logger Logger = LogManager.GetLogger("UpdaterClient");
	private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromMinutes(30) };

	private readonly IDispatcherWrapper _dispatcher;

	internal UpdaterClient(IDispatcherWrapper dispatcher)
	{
		_dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));
	}

	public event EventHandler<ClientStatusArgs>? Status;

	/// <summary>
	/// The notification of the update being downloaded; a download stops when it is canceled
	/// there.
	/// </summary>
	public UpdateAvailableNotificationVM? Callback { get; set; }

	async Task<HttpResponseMessage> IUpdaterClient.SendRequest(string url)
	{
		return await Http.GetAsync(url).ConfigureAwait(false);
	}

	/// <summary>
	/// A failed or canceled download leaves no file behind.
	/// </summary>
	async Task IUpdaterClient.DownloadFileFromServer(string fileName, string savePath, string downloadUrl)
	{
		RaiseStatus(UpdaterState.Downloading, 0);
		try
		{
			using HttpResponseMessage response = await Http.GetAsync(downloadUrl, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false);
			response.EnsureSuccessStatusCode();
			long? total = response.Content.Headers.ContentLength;
			await using (Stream source = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
			await using (FileStream target = File.Create(savePath))
			{
				var buffer = new byte[81920];
				long received = 0;
				int read;
				while ((read = await source.ReadAsync(buffer).ConfigureAwait(false)) > 0)
				{
					if (Callback?.State == UpdaterState.Canceled)
					{
						break;
					}

					await target.WriteAsync(buffer.AsMemory(0, read)).ConfigureAwait(false);
					received += read;
					if (total is > 0)
					{
						RaiseStatus(UpdaterState.Downloading, 100.0 * received / total.Value);
					}
				}
			}

			if (Callback?.State == UpdaterState.Canceled)
			{
				Logger.Info("Download of {file} canceled", fileName);
				File.Delete(savePath);
				RaiseStatus(UpdaterState.Canceled, 0);
				return;
			}

			Logger.Info("Downloaded {file} to {path}", fileName, savePath);
			RaiseStatus(UpdaterState.ReadyToInstall, 100);
		}
		catch (Exception ex)
		{
			Logger.Error(ex, "Could not download {file} from {url}", fileName, downloadUrl);
			if (File.Exists(savePath))
			{
				File.Delete(savePath);
			}

			RaiseStatus(UpdaterState.Failure, 0);
		}
	}

	private void RaiseStatus(UpdaterState state, double progress)
	{
		_dispatcher.BeginInvoke(() => Status?.Invoke(this, new ClientStatusArgs(state, progress)),
			System.Windows.Threading.DispatcherPriority.Background);
	}
}
