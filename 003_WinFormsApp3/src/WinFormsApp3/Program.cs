namespace WinFormsApp3
{
    static class Program
    {
        /// <summary>
        /// Optional arguments: a lottery id and a file of bets for the Geral tab.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args));
        }
    }
}
