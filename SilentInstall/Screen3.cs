/*
 * A wizard page that carries five settings forward unchanged: shared folder, language, serial
 * number, serial message and a flag. Next passes them to a new Screen4 and hides this page.
 * Closing this page by any route ends the application.
 */
using System;
using System.Windows.Forms;

namespace SilentInstall
{
    public partial class Screen3 : Form
    {
        public string strSharedFr = string.Empty;
        public string strLang = string.Empty;
        public string strSerialNumber = string.Empty;
        public string strSerialMsg = string.Empty;
        public bool pref;

        public Screen3(string SharedFldr, string Lang, string SerialNumber, string SerialMsg, Boolean Pref)
        {
            InitializeComponent();
            strSharedFr = SharedFldr;
            strLang = Lang;
            strSerialNumber = SerialNumber;
            strSerialMsg = SerialMsg;
            pref = Pref;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            Form S4 = new Screen4(strSharedFr, strLang, strSerialNumber, strSerialMsg, pref);
            S4.Show();
            this.Hide();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Screen3_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Hiding on Next does not raise FormClosing. Only Cancel or the close box get here,
            // and Exit then closes every open form.
            Application.Exit();
        }
    }
}
