using System.Configuration;
using System.Diagnostics;
using System.ServiceModel;
using Selrivo.Core.AppCommons;
using UpdateService;

namespace Selrivo.Core.Application.Updates
{
    /// <summary>
    /// Asks the update service for a newer version and hands the update to UpdateClient.exe.
    /// </summary>
    public class UpdateManager
    {
        private const string UPDATER_FILE_NAME = "UpdateClient.exe";

        /// <summary>
        /// The update service's client, at the address of the setting UpdateServiceAddress when set.
        /// </summary>
        public static UpdaterSoapClient CreateServiceClient()
        {
            string address = ConfigurationManager.AppSettings["UpdateServiceAddress"];
            if (string.IsNullOrEmpty(address))
            {
                return new UpdaterSoapClient(UpdaterSoapClient.EndpointConfiguration.UpdaterSoap);
            }
            var client = new UpdaterSoapClient(UpdaterSoapClient.EndpointConfiguration.UpdaterSoap, address);
            // The default address is reached over https only; a plain http address from the setting
            // (the service on this machine) is reached without transport security.
            if (client.Endpoint.Address.Uri.Scheme == Uri.UriSchemeHttp)
                ((BasicHttpBinding)client.Endpoint.Binding).Security.Mode = BasicHttpSecurityMode.None;
            return client;
        }

        /// <summary>
        /// verifyBeta stays unused: no operation of the service tells beta versions apart.
        /// </summary>
        public bool HaveNewVersion(string appNamespace, string infoKey, bool autoAccept, bool showDialogDescriptionAndChangeLog, bool verifyBeta)
        {
            UpdaterSoapClient client = CreateServiceClient();
            string lastVersion = Task.Run(() => client.GetLastVersionAsync(appNamespace, infoKey)).Result.Body.GetLastVersionResult;
            if (string.IsNullOrEmpty(lastVersion) || new Version(lastVersion) <= new Version(ApplicationConfig.ProductVersion))
            {
                return false;
            }

            if (showDialogDescriptionAndChangeLog && !autoAccept)
            {
                string extraInfos = Task.Run(() => client.GetExtraInfosAsync(appNamespace, infoKey)).Result.Body.GetExtraInfosResult;
                MessageBox.Show(extraInfos, $"Nova versão {lastVersion}", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return true;
        }

        /// <summary>
        /// Starts the updater beside the app, unless the user refuses a conditional update.
        /// </summary>
        public bool ProcessUpdate(string appNamespace, string infoKey, bool autoAccept, ref bool refusedUpdate)
        {
            bool unconditional = Task.Run(() => CreateServiceClient().HaveUnconditionalUpdateAsync(appNamespace, infoKey)).Result.Body.HaveUnconditionalUpdateResult;
            if (!autoAccept && !unconditional &&
                MessageBox.Show("Existe uma nova versão do aplicativo. Deseja atualizar agora?", "Atualização", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                refusedUpdate = true;
                return false;
            }

            string localPacks = Path.Combine(Path.GetTempPath(), appNamespace);
            string ownerProcess = Path.GetFileNameWithoutExtension(System.Windows.Forms.Application.ExecutablePath);
            // The updater turns each xxx back into a double quote when it restarts the owner.
            string ownerProcessArgs = string.Join(" ", Environment.GetCommandLineArgs().Skip(1).Select(arg => "xxx" + arg + "xxx"));
            Process.Start(AppDomain.CurrentDomain.BaseDirectory + UPDATER_FILE_NAME,
                $"\"{localPacks}\" \"{ownerProcess}\" \"{ownerProcessArgs}\" \"\" {unconditional}");
            return true;
        }
    }
}
