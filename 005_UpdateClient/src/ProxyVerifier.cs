/*
 * Probes the update service's address once on a background thread through the system proxy. Any
 * response counts as success, and the events fire on that worker thread.
 */
using System;
using System.Net;
using System.Threading;

namespace UpdateClient
{
    /// <summary>
    /// Checks, off the UI thread, that the update service can be reached through the system proxy.
    /// </summary>
    public class ProxyVerifier
    {
        public delegate void ProxyConfigHandler(object sender, ProxyConfigArgs e);

        public class ProxyConfigArgs : EventArgs
        {
            public ProxyConfigArgs(string errorMessage)
            {
                ErrorMessage = errorMessage;
            }

            public string ErrorMessage { get; private set; }
        }

        public event EventHandler VerificationSuccess;
        public event EventHandler ProxyConfigCancelled;
        public event ProxyConfigHandler ProxyConfigNeeded;
        public event ProxyConfigHandler ProxyErrorMessage;

        public void Start()
        {
            new Thread(Verify) { IsBackground = true }.Start();
        }

        private void Verify()
        {
            try
            {
                // Only the address comes from the service client; the probe is a plain request to
                // it, not a service operation.
                WebRequest request = WebRequest.Create(UpdateManager.CreateServiceClient().Endpoint.Address.Uri);
                request.Proxy = WebRequest.GetSystemWebProxy();
                using (request.GetResponse())
                {
                }
                VerificationSuccess?.Invoke(this, EventArgs.Empty);
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
            {
                // No proxy credentials are kept to retry with, so the verification ends here.
                ProxyConfigNeeded?.Invoke(this, new ProxyConfigArgs(ex.Message));
                ProxyConfigCancelled?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Any other failure is reported with its message, including an HTTP error status
                // that GetResponse turns into a WebException.
                ProxyErrorMessage?.Invoke(this, new ProxyConfigArgs(ex.Message));
                // ProxyConfigCancelled follows every failure, so a listener waiting for the end
                // must handle both it and VerificationSuccess.
                ProxyConfigCancelled?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
