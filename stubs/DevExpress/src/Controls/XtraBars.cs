// Stand-in for the DevExpress bars and ribbon: a ribbon is a tool strip showing the items of its
// selected page; a ribbon form is a plain form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;

namespace DevExpress.XtraBars
{
    public enum PopupShowMode
    {
        Classic
    }

    public class FormAssistant : Component
    {
    }

    /// <summary>
    /// Carries only the clicked item, unlike DevExpress, whose arguments also give the link that
    /// was clicked.
    /// </summary>
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        public string Caption { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public event ItemClickEventHandler ItemClick;

        public void PerformClick()
        {
            OnClick();
        }

        protected virtual void OnClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }
    }

    public class BarStaticItem : BarItem
    {
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarButtonGroup : BarItem
    {
    }

    public class SkinDropDownButtonItem : BarItem
    {
    }

    public class BarItemCollection : List<BarItem>
    {
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle
    {
        Office2013
    }

    public enum ShowPageHeadersMode
    {
        Hide
    }

    public enum ShowPageKeyTipsMode
    {
        Hide
    }

    public class FormIconOptions
    {
        private readonly Form _form;

        public FormIconOptions(Form form)
        {
            _form = form;
        }

        public Icon Icon
        {
            get { return _form.Icon; }
            set { _form.Icon = value; }
        }

        /// <summary>
        /// Kept but never drawn in this stub, so only Icon shows on the form, unlike DevExpress,
        /// which can use the SVG as the form icon.
        /// </summary>
        public SvgImage SvgImage { get; set; }
    }

    public class RibbonForm : Form
    {
        public RibbonForm()
        {
            IconOptions = new FormIconOptions(this);
        }

        public FormIconOptions IconOptions { get; }
        public RibbonControl Ribbon { get; set; }
    }

    public class RibbonPageGroup : Component
    {
        public string Name { get; set; }
        public List<BarItem> ItemLinks { get; } = new List<BarItem>();
    }

    public class RibbonPage : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
    }

    public class RibbonPageCollection : List<RibbonPage>
    {
        public RibbonPage this[string name] => this.FirstOrDefault(p => p.Name == name || p.Text == name);
    }

    public class RibbonPageCategoriesOptions
    {
        public bool ShowCaptions { get; set; }
    }

    public class RibbonToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    /// <summary>
    /// A tool strip with a button for each item of the selected page's groups.
    /// </summary>
    public class RibbonControl : ToolStrip, ISupportInitialize
    {
        private RibbonPage _selectedPage;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            GripStyle = ToolStripGripStyle.Hidden;
        }

        public BarItem ExpandCollapseItem { get; } = new BarItem();
        public new BarItemCollection Items { get; } = new BarItemCollection();
        public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
        public int MaxItemId { get; set; }
        public RibbonPageCategoriesOptions OptionsPageCategories { get; } = new RibbonPageCategoriesOptions();
        public RibbonToolbar Toolbar { get; } = new RibbonToolbar();
        /// <summary>
        /// These display settings are only stored: none of them changes this strip, unlike
        /// DevExpress, where they shape the ribbon.
        /// </summary>
        public PopupShowMode PopupShowMode { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public DefaultBoolean ShowMoreCommandsButton { get; set; }
        public DefaultBoolean ShowPageHeadersInFormCaption { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public ShowPageKeyTipsMode ShowPageKeyTipsMode { get; set; }
        public bool ShowQatLocationSelector { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }

        /// <summary>
        /// Setting a page rebuilds text-only buttons from the items linked in its groups at that
        /// moment. Items linked later show only once SelectedPage is set again. No page headers are
        /// drawn, so the user cannot switch pages, unlike the DevExpress ribbon.
        /// </summary>
        public RibbonPage SelectedPage
        {
            get { return _selectedPage; }
            set
            {
                _selectedPage = value;
                base.Items.Clear();
                foreach (BarItem item in value?.Groups.SelectMany(g => g.ItemLinks) ?? Enumerable.Empty<BarItem>())
                {
                    base.Items.Add(new ToolStripButton(item.Caption, null, (s, e) => item.PerformClick()) { Name = item.Name });
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (_selectedPage == null && Pages.Count > 0)
            {
                SelectedPage = Pages[0];
            }
        }
    }
}
