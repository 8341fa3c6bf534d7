// Stand-in for the DevExpress tab control: a panel that shows its selected page; the stand-in
// draws no tab headers.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : Panel
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public override string Text { get; set; }
    }

    public class XtraTabPageCollection : List<XtraTabPage>
    {
        private readonly XtraTabControl _owner;

        public XtraTabPageCollection(XtraTabControl owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Only pages added through this method become child controls. A page added with the list's
        /// Add is listed but never shown, unlike DevExpress, where Add also places the page in the
        /// tab control.
        /// </summary>
        public new void AddRange(IEnumerable<XtraTabPage> pages)
        {
            foreach (XtraTabPage page in pages)
            {
                Add(page);
                page.Dock = DockStyle.Fill;
                page.Visible = page == _owner.SelectedTabPage;
                _owner.Controls.Add(page);
            }
        }
    }

    public class XtraTabControl : Panel, ISupportInitialize
    {
        private XtraTabPage _selected;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public XtraTabPageCollection TabPages { get; }
        public DefaultBoolean ShowTabHeader { get; set; }

        public XtraTabPage SelectedTabPage
        {
            get { return _selected; }
            set
            {
                _selected = value;
                foreach (XtraTabPage page in TabPages)
                {
                    page.Visible = page == value;
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
