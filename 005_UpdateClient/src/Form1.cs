/*
 * An empty form whose constructor only builds its designer layout.
 */
using System.Windows.Forms;

namespace UpdateClient
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }
    }
}
