// Stand-in for the DevExpress wait panel: a label showing its caption and description.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Animation;

namespace DevExpress.XtraWaitForm
{
    public class ProgressPanel : Label
    {
        private string _caption = "";
        private string _description = "";

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public WaitingAnimatorType WaitAnimationType { get; set; }

        public ContentAlignment ContentAlignment
        {
            get { return TextAlign; }
            set { TextAlign = value; }
        }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; ShowText(); }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; ShowText(); }
        }

        /// <summary>
        /// The panel shows its caption and description; a text set on it is not shown.
        /// </summary>
        public override string Text
        {
            get { return (_caption + "\n" + _description).Trim(); }
            set { }
        }

        private void ShowText()
        {
            Invalidate();
        }
    }
}
