using System;
using System.Windows.Forms;

namespace UpdateClient
{
    static class Program
    {
        /// <summary>
        /// Started by the app's UpdateManager with: localPacks ownerProcess ownerProcessArgs
        /// processesToClose unconditional.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            GlobalOptions.Instance["unconditional"] = args[4];
            // The app's folder, ending in a separator: the updater stands beside the app.
            FrmMain.BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain(args[0], args[1], args[2], args[3]));
        }
    }
}
