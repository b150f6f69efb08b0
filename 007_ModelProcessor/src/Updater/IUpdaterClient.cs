/*
 * HTTP side of the updater. It sends a request to a URL, downloads a named file to a save path,
 * reports through the Status event, and holds an optional notification view model as Callback.
 */
using System.Net.Http;
using System.Reflection.Metadata;
using System.Threading.Tasks;
using System;
using ModelProcessor.Notification;

namespace ModelProcessor.Updater {
  internal interface IUpdaterClient {
    internal Task<HttpResponseMessage> SendRequest(string url);
    internal Task DownloadFileFromServer(string fileName, string savePath, string downloadUrl);
    public event EventHandler<ClientStatusArgs>? Status;
    public UpdateAvailableNotificationVM? Callback { get; set; }
  }
}
