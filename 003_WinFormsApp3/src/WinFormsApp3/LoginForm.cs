using LoteriasOnlineHelper.SelrivoApi;

namespace WinFormsApp3
{
    public partial class LoginForm : Form
    {
        /// <summary>
        /// Set only by a successful login, which closes the dialog with OK.
        /// </summary>
        internal LoginResult LoginResult { get; private set; }

        public LoginForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A refused login shows the server's message and keeps the dialog open.
        /// </summary>
        private async void btnOk_Click(object sender, EventArgs e)
        {
            btnOk.Enabled = false;
            LoginResult result = await new SelrivoApiManager().Login(tbUser.Text, tbPassword.Text);
            btnOk.Enabled = true;

            if (result.Success)
            {
                LoginResult = result;
                DialogResult = DialogResult.OK;
                return;
            }

            MessageBox.Show(this, result.Message ?? "Não foi possível entrar.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
