/*
 * Collects a serial number and a message as one step in a chain of installer screens. The shared
 * folder, language, serial, message and preference values are passed forward to Screen5 or back to
 * Screen3 through their constructors. Keys typed into the serial box are filtered one at a time,
 * and the text is then reformatted into five hyphen-separated groups on every change, with a flag
 * stopping the change event from re-entering itself. Next validates both boxes and moves on only
 * when no error was found, while Back moves without validating. Closing this form by Cancel,
 * Escape or the window exits the whole application, whereas moving to another screen only hides
 * it.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using SilentInstall.Utilities;
namespace SilentInstall
{
    public partial class Screen4 : Form
    {
        /// <summary>
        /// These values travel between screens: each navigation copies the current boxes into them
        /// and hands them to the next screen's constructor.
        /// </summary>
        public string strSharedFr = string.Empty;
        public string strLang = string.Empty;
        public string strSerialNumber = string.Empty;
        public string strSerialMsg = string.Empty;        
        public bool pref;
        /// <summary>
        /// Set while the serial text is being rewritten, so the TextChanged event raised by that
        /// rewrite is skipped instead of recursing.
        /// </summary>
        bool ignore = false;
        private bool lastKeyDownHadSelection;
        public Screen4(string SharedFldr, string Lang, string SerialNumber, string SerialMsg, Boolean Pref)
        {
            InitializeComponent();

            // An empty argument keeps the field's empty default; a non-empty serial or message is
            // also shown in its box.
            if (SharedFldr != string.Empty)
            {
                strSharedFr = SharedFldr;
            }
            if (Lang != string.Empty)
            {
                this.strLang = Lang;
            }
            if (SerialNumber != string.Empty)
            {
                strSerialNumber = SerialNumber;
                txtSerialNumber.Text = SerialNumber;
            }
            if (SerialMsg != string.Empty)
            {
                strSerialMsg = SerialMsg;
                txtSerialMsg.Text = SerialMsg;
            }           
            if (Pref)
            {
                pref = true;
            }

            // Attached after the box is prefilled, so a preset serial is shown exactly as given
            // and only later edits go through the mask.
            this.txtSerialNumber.TextChanged += new EventHandler(this.textFieldsChanged);
            this.txtSerialNumber.KeyDown += new KeyEventHandler(this.serialNumber_KeyDown);
        }
        private void textFieldsChanged(object sender, EventArgs e)
        {
            if (!this.ignore)
            {
                try
                {
                    this.ignore = true;
                    int pos = 0;
                    if (this.txtSerialNumber.Text != null)
                        pos = this.txtSerialNumber.SelectionStart;

                    // The caret position is passed by reference so the helper can report where it
                    // should sit after reformatting; a negative result skips restoring it.
                    string MaskFormat = "%%%%%-%%%%%-%%%%%-%%%%%";
                    this.txtSerialNumber.Text = MaskUtilities.GetFormattedText(MaskFormat, this.txtSerialNumber.Text, ref pos);
                    if ((this.txtSerialNumber.Text != null) && pos >= 0)
                    {
                        this.txtSerialNumber.SelectionStart = pos;
                    }

                }
                finally { this.ignore = false; }
            }
        }
        /// <summary>
        /// Records whether text was selected when a key went down in the serial box.
        /// </summary>
        private void serialNumber_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                this.lastKeyDownHadSelection = tb.SelectionLength > 0;
            }
        }
        private void txtSerialNumber_KeyUp(object sender, KeyEventArgs e)
        {
            // The text box pastes by itself when the key goes down, so Ctrl+V is not repeated here.
            if (e.KeyData == (Keys.X | Keys.Control))
                (sender as TextBox).Cut();
            else if (e.KeyData == (Keys.A | Keys.Control))
                (sender as TextBox).SelectAll();
        }
        private void txtSerialMsg_KeyUp(object sender, KeyEventArgs e)
        {
            // The text box pastes by itself when the key goes down, so Ctrl+V is not repeated here.
            if (e.KeyData == (Keys.X | Keys.Control))
                (sender as TextBox).Cut();
            else if (e.KeyData == (Keys.A | Keys.Control))
                (sender as TextBox).SelectAll();
        }
        private void Screen4_Load(object sender, EventArgs e)
        {
            // Both calls make the serial box the control that receives the first keystrokes.
            txtSerialNumber.Focus();
            this.ActiveControl = this.txtSerialNumber;      
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which itself calls Application.Exit, so Cancel ends the
            // application either way.
            Close();
            Application.Exit();           
        }
        private void txtSerialNumber_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Enter in either box acts like clicking Next and runs the same validation.
            if (e.KeyCode == Keys.Return)
            {
                btnNext.PerformClick();
            }
        }

        private void txtSerialMsg_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnNext.PerformClick();
            }
        }
        private void Screen4_FormClosing(object sender, FormClosingEventArgs e)
        {
           Application.Exit();
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {           
            // Closing raises FormClosing, which calls Application.Exit, so Escape ends the whole
            // application; returning true keeps the key from other handlers.
            if (keyData == (Keys.Escape))
            {
                this.Close();
                return true; 
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            bool isError = false;
            // Errors of an earlier click are cleared, so only the current ones show.
            lblErrSerial.Text = string.Empty;
            lblErrMsg.Text = string.Empty;

            #region TextBox Validation   
         
            if (txtSerialNumber.Text == string.Empty)
            {
                lblErrSerial.Text = Constants.ErrSerialNumber;
                isError = true;
            }
            if (txtSerialMsg.Text == string.Empty)
            {
                lblErrMsg.Text = Constants.EmptyMsgbox;
                isError = true;
            }
            #endregion TextBox Validation
           
            #region Serial Number Validation
            // Accepts four groups of five letters or digits, each hyphen optional, with an
            // optional bracket at either end: ABCDE-12345-FGHIJ-67890 and ABCDE12345FGHIJ67890
            // both pass. An empty box fails here too and sets the same message again.
            Regex regex = new Regex(@"^[{|\(]?[0-9a-zA-Z]{5}[-]?[0-9a-zA-Z]{5}[-]?[0-9a-zA-Z]{5}[-]?[0-9a-zA-Z]{5}[\)|}]?$");
            if (!regex.IsMatch(txtSerialNumber.Text))
            {
                lblErrSerial.Text = Constants.ErrSerialNumber;
                isError = true;
            }

            #endregion Serial Number Validation

            // The screen is hidden, not closed, so FormClosing does not fire and the application
            // keeps running with Screen5 shown.
            if (!isError)
            {     
               this.strSerialNumber = txtSerialNumber.Text;
               this.strSerialMsg = txtSerialMsg.Text;
               Form S5 = new Screen5(strSharedFr,strLang,strSerialNumber, strSerialMsg,pref);
               S5.Show();
               this.Hide();
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
             // Current box contents are passed back without validation, so Screen3 receives
             // whatever was typed.
             this.strSerialNumber = txtSerialNumber.Text;
             this.strSerialMsg = txtSerialMsg.Text;
             Form S3 = new Screen3(strSharedFr,strLang,strSerialNumber, strSerialMsg,pref);
             S3.Show();
             this.Hide();
        }

        private void txtSerialNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
          
            // Matches any single character that is not a letter, digit, hyphen or whitespace, so a
            // key such as '#' is swallowed by setting Handled.
            Regex regex = new Regex(@"[^a-zA-Z0-9\-\s]");

            // Backspace arrives as '\b' and is let through so deleting still works.
            if (e.KeyChar != '\b')
            if (regex.IsMatch(e.KeyChar.ToString()))
                {
                    e.Handled = true;
                }
        }

    }
}
