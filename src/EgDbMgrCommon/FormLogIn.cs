/*
 * A login dialog: the designer's OK and Cancel buttons close it with their DialogResult, and the
 * three properties return the typed text afterwards.
 */
using System.Windows.Forms;

namespace EgDbMgrCommon
{
    public partial class FormLogIn : Form
    {
        public FormLogIn()
        {
            InitializeComponent();
        }

        public string StrUID
        {
            get { return tbUID.Text; }
        }

        public string StrPW
        {
            get { return tbPW.Text; }
        }

        public string StrServer
        {
            get { return tbServer.Text; }
        }
    }
}
