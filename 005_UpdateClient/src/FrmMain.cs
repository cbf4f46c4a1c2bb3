/*
 * Runs one update as a chain of steps on the form's thread. Load enters VerifyConnection and
 * starts the proxy check. Its success starts the download, a finished download starts the deploy,
 * and a finished deploy sets Finished and closes the form. Each step is tracked in _state, which
 * the timer uses to poll progress from the active worker and which the cancel button and closing
 * handler use to pick the worker to stop. Closing after success relaunches the owner program.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace UpdateClient
{
    public partial class FrmMain : Form
    {
        private ProxyVerifier _proxyVerifier;
        private PackDownloader _packDownloader;
        private PackDeployer _packDeploy;

        /// <summary>
        /// Changed only through ChangeState, which resets the progress bar and writes a console
        /// line only when the new state differs from the current one.
        /// </summary>
        private States _state;
        private string _localPacks;
        private string _ownerProcess;
        /// <summary>
        /// Set to true only when ChangeState enters Finished; OnClosing reads it to decide whether
        /// to relaunch the owner program.
        /// </summary>
        private bool _success = false;
        private string _processesToClose;
        private string _ownerProcessArgs;

        public FrmMain(string localPacks, string ownerProcess, string ownerProcessArgs, string processesToClose)
        {
            _localPacks = localPacks;
            _ownerProcess = ownerProcess;
            _ownerProcessArgs = ownerProcessArgs;
            _processesToClose = processesToClose;
            InitializeComponent();

            // The indexer throws if the "unconditional" key was never set, so it must be stored
            // before this form is built. When it is true, hiding the button, clearing CancelButton
            // and removing the ControlBox leave the user no way to abort.
            if (Convert.ToBoolean(GlobalOptions.Instance["unconditional"])) 
            {
                btnCancel.Hide();
                CancelButton = null;
                ControlBox = false;
            }

            // Must run before the downloader is created, because its constructor reads
            // ApplicationNamespace and InfoKey from this configuration.
            UpdateConfiguration.Instance.Load();

            _proxyVerifier = new ProxyVerifier();
            // Each verifier event is marshalled to the form's thread. BeginInvoke queues the
            // handler and returns at once; Invoke blocks the raising thread until the handler has
            // finished.
            _proxyVerifier.ProxyConfigCancelled += (sender, e) =>
            {
                BeginInvoke(new EventHandler(_proxyVerifier_ProxyConfigCancelled), new object[] { sender, e });
            };
            _proxyVerifier.ProxyConfigNeeded += (sender, e) =>
            {
                Invoke(new ProxyVerifier.ProxyConfigHandler(_proxyVerifier_ProxyConfigNeeded), new object[] { sender, e });
            };
            _proxyVerifier.ProxyErrorMessage += (sender, e) =>
            {
                Invoke(new ProxyVerifier.ProxyConfigHandler(_proxyVerifier_ProxyErrorMessage), new object[] { sender, e });
            };
            _proxyVerifier.VerificationSuccess += (sender, e) =>
            {
                BeginInvoke(new EventHandler(_proxyVerifier_VerificationSuccess), new object[] { sender, e });
            };

            _packDownloader = new PackDownloader(UpdateConfiguration.Instance.ApplicationNamespace, UpdateConfiguration.Instance.InfoKey, _localPacks);

            _packDownloader.DownloadStarted += new UIEventHandler(this, PackDownloader_DownloadStarted);
            _packDownloader.DownloadFinished += new UIEventHandler(this, PackDownloader_DownloadFinished);
            _packDownloader.DownloadCancelled += new UIEventHandler(this, PackDownloader_DownloadCancelled);
            _packDownloader.ExceptionHappened += new UIEventHandler(this, ExceptionHappened);
        }

        public static string BaseDirectory
        { get; set; }

        /// <summary>
        /// The state changes before Start, so timer ticks poll the downloader's lengths from the
        /// beginning.
        /// </summary>
        void _proxyVerifier_VerificationSuccess(object? sender, EventArgs e)
        {
            ChangeState(States.Downloading);
            _packDownloader.Start();
        }

        void _proxyVerifier_ProxyErrorMessage(object? sender, ProxyVerifier.ProxyConfigArgs e)
        {
            WriteLine("Erro ao verificar conexão: " + e.ErrorMessage);
        }

        void _proxyVerifier_ProxyConfigNeeded(object? sender, ProxyVerifier.ProxyConfigArgs e)
        {
        }

        /// <summary>
        /// The executable path is BaseDirectory plus the owner name plus ".exe", and each "xxx" in
        /// the arguments becomes a double quote. For example, xxxC:\a bxxx is passed as "C:\a b".
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (_success && _ownerProcess != string.Empty)
            {
                Process.Start(BaseDirectory + _ownerProcess + ".exe", _ownerProcessArgs.Replace("xxx", "\""));
            }
        }

        void _proxyVerifier_ProxyConfigCancelled(object? sender, EventArgs e)
        {
            picAnimation.Hide();
            picUpdateError.Show();
            picUpdateOk.Hide();
            MessageBox.Show(this, "Operação cancelada pelo usuário.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Close();
        }

        /// <summary>
        /// The source is found by comparing sender with the two workers, and its InnerException
        /// provides the message. The error image is then shown and the form closes; _success stays
        /// false, so no relaunch follows.
        /// </summary>
        void ExceptionHappened(object? sender, EventArgs e)
        {
            Exception ex = null;

            if (sender == _packDeploy)
            {
                ex = _packDeploy.InnerException;
            }
            else if (sender == _packDownloader)
            {
                ex = _packDownloader.InnerException;
            }

            picAnimation.Hide();
            picUpdateError.Show();
            picUpdateOk.Hide();
            MessageBox.Show(this, "Erro na Atualização: \r\n\r\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            Close();
        }

        void PackDownloader_DownloadStarted(object? sender, EventArgs e)
        {
            ChangeState(States.Downloading);
        }

        /// <summary>
        /// Builds the ignore list from the configured string split on ';' with blank entries
        /// dropped, so "a.dll; ;b.cfg" yields a.dll and b.cfg. The downloader's own IgnoreList is
        /// then appended. Processes to close join the argument and the configured list with ';'.
        /// </summary>
        void PackDownloader_DownloadFinished(object? sender, EventArgs e)
        {
            SoftwarePack softwarePack = new SoftwarePack(_packDownloader.FileName);

            ChangeState(States.Expanding);

            string[] ignoreParams = UpdateConfiguration.Instance.IgnoreFiles.Split(';');

            List<string> ignoreList = new List<string>();

            ignoreParams.ToList().ForEach(item=> { if (item != null && item.Trim() != "") { ignoreList.Add(item); } });

            ignoreList.AddRange(_packDownloader.IgnoreList);

            _packDeploy = new PackDeployer(softwarePack, BaseDirectory, ignoreList.ToArray(), _ownerProcess, _processesToClose + ";" + UpdateConfiguration.Instance.ProcessesToClose);                        

            // Trace lines are queued with BeginInvoke, so the deployer does not wait for the
            // console to update.
            _packDeploy.OnTrace += traceLine =>
            {
                this.BeginInvoke(new PackDeployer.TraceHandler(PackDeploy_OnTrace), new object[] { traceLine });
            };
            _packDeploy.ExceptionHappened += new UIEventHandler(this, ExceptionHappened);
            _packDeploy.DeployFinished += new UIEventHandler(this, PackDeploy_DeployFinished);
            // All handlers are attached before the deploy starts, so no early event is missed.
            _packDeploy.StartDeploy();
        }

        /// <summary>
        /// The message box appears only when there is no owner program to relaunch. Because
        /// Finished set _success, Close then triggers the relaunch in OnClosing.
        /// </summary>
        void PackDeploy_DeployFinished(object? sender, EventArgs e)
        {
            ChangeState(States.Finished);
            if (_ownerProcess == string.Empty)
            {
                MessageBox.Show(this, "Atualização finalizada com sucesso!", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            Close();
        }

        void PackDeploy_OnTrace(string traceLine)
        {
            WriteLine(traceLine);
        }

        /// <summary>
        /// The form stays open here; the button handler that led to this cancel closes it.
        /// </summary>
        void PackDownloader_DownloadCancelled(object? sender, EventArgs e)
        {
            picAnimation.Hide();
            picUpdateError.Show();
            picUpdateOk.Hide();
            WriteLine("Atualização cancelada pelo usuário.");
        }

        /// <summary>
        /// Draws an etched line along the top edge of whichever panel raised the event, separating
        /// the docked panels.
        /// </summary>
        private void Panels_Paint(object? sender, PaintEventArgs e)
        {
            Panel p = (Panel)sender;

            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, p.Width, p.Height), Border3DStyle.Etched, Border3DSide.Top);
        }

        void WriteLine(string line)
        {
            txtConsole.AppendText(line + "\r\n");
        }

        void DoProxyTest()
        {
        }

        private void FrmMain_Load(object? sender, EventArgs e)
        {
            ChangeState(States.VerifyConnection);
            _proxyVerifier.Start();
            tmrProgress.Start();
        }

        /// <summary>
        /// Every 10 ms, reads live totals from the worker that matches the current state. Finished
        /// leaves the bar untouched, and every other state keeps it at zero.
        /// </summary>
        private void tmrProgress_Tick(object? sender, EventArgs e)
        {
            switch (_state)
            {
                case States.Downloading:
                    xProgress.Maximum = _packDownloader.Length;
                    xProgress.Current = _packDownloader.DownloadedLength;
                    break;
                case States.Expanding:
                    xProgress.Maximum = _packDeploy.MaxProgress;
                    xProgress.Current = _packDeploy.Progress;
                    break;
                case States.Finished:
                    break;
                default:
                    xProgress.Current = 0;
                    break;
            }
        }

        /// <summary>
        /// Stops the active worker and marks the state Cancelled, then closes in every state. In
        /// Finished the same button reads "Fechar" and simply closes.
        /// </summary>
        private void btnCancel_Click(object? sender, EventArgs e)
        {
            switch (_state)
            {
                case States.Downloading:
                    _packDownloader.Cancel();
                    ChangeState(States.Cancelled);
                    break;

                case States.Expanding:
                    _packDeploy.Cancel();
                    ChangeState(States.Cancelled);
                    break;

                case States.Cancelled:
                    break;

                case States.Finished:
                    break;
            }
            Close();
        }

        /// <summary>
        /// Also stops the active worker when the form is closed by other means. After
        /// btnCancel_Click the state is Cancelled, so this handler does not cancel a second time.
        /// </summary>
        private void FrmMain_FormClosing(object? sender, FormClosingEventArgs e)
        {
            switch (_state)
            {
                case States.Downloading:
                    _packDownloader.Cancel();
                    break;

                case States.Expanding:
                    _packDeploy.Cancel();
                    break;
            }
        }
    }
}
