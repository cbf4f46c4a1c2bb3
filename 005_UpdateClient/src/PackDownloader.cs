/*
 * Fetches the newest pack on a background thread. Download asks the update service for the last
 * version and the ignore list, then streams the zip into FileName in BUFFER_SIZE chunks, raising
 * DownloadedLength toward Length. Events fire on that worker thread. DownloadStarted comes once
 * FileName and IgnoreList are set, and DownloadFinished or ExceptionHappened ends an uncancelled
 * run.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using UpdateService;

namespace UpdateClient
{
    /// <summary>
    /// Downloads, off the UI thread, the pack of the service's last version into localPacks; the
    /// pack lies at packs/{namespace}/{version}.zip beside the service's address.
    /// </summary>
    public class PackDownloader
    {
        private const int BUFFER_SIZE = 8192;
        private readonly string _appNamespace;
        private readonly string _infoKey;
        private readonly string _localPacks;
        /// <summary>
        /// Checked before each chunk is written; Cancel raises DownloadCancelled on the caller's
        /// thread at once, before the worker has stopped.
        /// </summary>
        private volatile bool _cancelled;

        public event EventHandler DownloadStarted;
        public event EventHandler DownloadFinished;
        public event EventHandler DownloadCancelled;
        public event EventHandler ExceptionHappened;

        public PackDownloader(string appNamespace, string infoKey, string localPacks)
        {
            _appNamespace = appNamespace;
            _infoKey = infoKey;
            _localPacks = localPacks;
        }

        public long Length { get; private set; }
        public long DownloadedLength { get; private set; }
        public string FileName { get; private set; }
        public string[] IgnoreList { get; private set; } = new string[0];
        public Exception InnerException { get; private set; }

        public void Start()
        {
            new Thread(Download) { IsBackground = true }.Start();
        }

        public void Cancel()
        {
            _cancelled = true;
            DownloadCancelled?.Invoke(this, EventArgs.Empty);
        }

        private void Download()
        {
            try
            {
                UpdaterSoapClient client = UpdateManager.CreateServiceClient();
                // Result blocks this worker thread; a failed call throws an AggregateException,
                // which GetBaseException unwraps below.
                string version = client.GetLastVersionAsync(_appNamespace, _infoKey).Result.Body.GetLastVersionResult;
                // A null list from the service becomes empty, so the deployer can search it.
                IgnoreList = client.GetIgnoreListAsync(_appNamespace, _infoKey).Result.Body.GetIgnoreListResult ?? new string[0];

                Directory.CreateDirectory(_localPacks);
                // For example, namespace App and version 1.2.0 give App-1.2.0.zip inside
                // localPacks.
                FileName = Path.Combine(_localPacks, $"{_appNamespace}-{version}.zip");
                DownloadStarted?.Invoke(this, EventArgs.Empty);

                // Resolved relative to the service address, so its last path segment is replaced:
                // a service at /svc/Updater.asmx gives /svc/packs/App/1.2.0.zip.
                WebRequest request = WebRequest.Create(new Uri(client.Endpoint.Address.Uri, $"packs/{_appNamespace}/{version}.zip"));
                using (WebResponse response = request.GetResponse())
                using (Stream source = response.GetResponseStream())
                using (FileStream target = File.Create(FileName))
                {
                    // ContentLength is -1 when the server sends no length.
                    Length = response.ContentLength;
                    var buffer = new byte[BUFFER_SIZE];
                    int read;
                    while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        if (_cancelled)
                        {
                            return;
                        }
                        target.Write(buffer, 0, read);
                        DownloadedLength += read;
                    }
                }
                DownloadFinished?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // An error after Cancel is swallowed, because DownloadCancelled has already been
                // raised.
                if (_cancelled)
                {
                    return;
                }
                InnerException = ex.GetBaseException();
                ExceptionHappened?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
