/*
 * Applies a downloaded zip to the app's folder on a background thread. StartDeploy runs Deploy,
 * which first closes the owner and the listed processes, then extracts each file entry, counting
 * Progress against MaxProgress. Events fire on that worker thread, so UI handlers must marshal
 * themselves. DeployFinished or ExceptionHappened ends a run, unless Cancel stopped it, in which
 * case neither fires.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;

namespace UpdateClient
{
    /// <summary>
    /// Extracts, off the UI thread, the files of a pack into the app's folder, once the owner and
    /// the listed processes are closed; ignored files are left as they are.
    /// </summary>
    public class PackDeployer
    {
        public delegate void TraceHandler(string traceLine);

        private const int CLOSE_TIMEOUT = 5000;
        private readonly SoftwarePack _pack;
        private readonly string _baseDirectory;
        private readonly string[] _ignoreFiles;
        private readonly string _ownerProcess;
        private readonly string _processesToClose;
        /// <summary>
        /// Volatile because Cancel sets it from another thread while Deploy reads it between
        /// entries; an entry already being extracted still completes.
        /// </summary>
        private volatile bool _cancelled;

        public event TraceHandler OnTrace;
        public event EventHandler DeployFinished;
        public event EventHandler ExceptionHappened;

        public PackDeployer(SoftwarePack pack, string baseDirectory, string[] ignoreFiles, string ownerProcess, string processesToClose)
        {
            _pack = pack;
            _baseDirectory = baseDirectory;
            _ignoreFiles = ignoreFiles;
            _ownerProcess = ownerProcess;
            _processesToClose = processesToClose;
        }

        public long Progress { get; private set; }
        public long MaxProgress { get; private set; }
        public Exception InnerException { get; private set; }

        public void StartDeploy()
        {
            new Thread(Deploy) { IsBackground = true }.Start();
        }

        public void Cancel()
        {
            _cancelled = true;
        }

        private void Deploy()
        {
            try
            {
                // Processes are closed before any file is overwritten, so running copies are gone
                // first.
                CloseProcesses();
                using (ZipArchive archive = ZipFile.OpenRead(_pack.FileName))
                {
                    // Entries with an empty Name are folder entries, whose paths end in '/';
                    // dropping them keeps MaxProgress a count of files only.
                    var files = archive.Entries.Where(entry => entry.Name != "").ToList();
                    MaxProgress = files.Count;
                    foreach (ZipArchiveEntry file in files)
                    {
                        if (_cancelled)
                        {
                            return;
                        }
                        // Matched against the entry's path as stored in the zip, ignoring case, so
                        // an ignore item must use that same path form.
                        if (_ignoreFiles.Contains(file.FullName, StringComparer.OrdinalIgnoreCase))
                        {
                            OnTrace?.Invoke("Ignorado: " + file.FullName);
                        }
                        else
                        {
                            string target = Path.Combine(_baseDirectory, file.FullName);
                            Directory.CreateDirectory(Path.GetDirectoryName(target));
                            file.ExtractToFile(target, true);
                            OnTrace?.Invoke("Atualizado: " + file.FullName);
                        }
                        // Ignored entries count too, so Progress reaches MaxProgress once every
                        // entry is walked.
                        Progress++;
                    }
                }
                DeployFinished?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                InnerException = ex;
                ExceptionHappened?.Invoke(this, EventArgs.Empty);
            }
        }

        private void CloseProcesses()
        {
            // Owner and list are joined with ';' and blank names dropped: owner 'App' with list
            // 'A;;B' closes App, A and B, each given as a process name without extension.
            foreach (string name in (_ownerProcess + ";" + _processesToClose).Split(';').Where(name => name.Trim() != ""))
            {
                foreach (Process process in Process.GetProcessesByName(name.Trim()))
                {
                    OnTrace?.Invoke("Fechando " + name.Trim() + "...");
                    // A process with no main window, or one still running CLOSE_TIMEOUT ms after
                    // being asked to close, is killed.
                    if (!process.CloseMainWindow() || !process.WaitForExit(CLOSE_TIMEOUT))
                    {
                        process.Kill();
                    }
                }
            }
        }
    }
}
