// Stand-in for the DevExpress wizard: a panel that shows one page at a time, with its title, and
// Back / Next (Finish) / Cancel buttons; hidden pages are skipped.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public enum Direction
    {
        Forward,
        Backward
    }

    public class WizardPageChangingEventArgs : EventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage page, Direction direction)
        {
            Page = page;
            Direction = direction;
        }

        /// <summary>
        /// The page being left.
        /// </summary>
        public BaseWizardPage Page { get; }
        public Direction Direction { get; }
        public bool Cancel { get; set; }
    }

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage page, Direction direction)
        {
            Page = page;
            Direction = direction;
        }

        /// <summary>
        /// The page arrived at.
        /// </summary>
        public BaseWizardPage Page { get; }
        public Direction Direction { get; }
    }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public class BaseWizardPage : Panel
    {
        private bool _visible = true;

        public override string Text { get; set; }
        public bool AllowBack { get; set; } = true;
        public bool AllowNext { get; set; } = true;
        public bool AllowFinish { get; set; } = true;
        public bool AllowCancel { get; set; } = true;

        /// <summary>
        /// Whether the wizard shows the page on its way; a hidden page is skipped.
        /// </summary>
        public new bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        internal virtual string Description => "";
    }

    public class WizardPage : BaseWizardPage
    {
        public string DescriptionText { get; set; }

        internal override string Description => DescriptionText;
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
        public string IntroductionText { get; set; }

        internal override string Description => IntroductionText;
    }

    public class CompletionWizardPage : BaseWizardPage
    {
        public string FinishText { get; set; }
        public string ProceedText { get; set; }

        internal override string Description => FinishText;
    }

    public class WizardControl : Panel, ISupportInitialize
    {
        private readonly Label _title = new Label { Dock = DockStyle.Top, Height = 40, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly Label _description = new Label { Dock = DockStyle.Top, Height = 30 };
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        private readonly Button _cancel = new Button { Name = "wizardCancelButton" };
        private readonly Button _next = new Button { Name = "wizardNextButton" };
        private readonly Button _back = new Button { Name = "wizardBackButton" };
        private int _selectedIndex = -1;

        public WizardControl()
        {
            Controls.Add(_description);
            Controls.Add(_title);
            Controls.Add(_buttons);
            _buttons.Controls.AddRange(new Control[] { _cancel, _next, _back });
            // In this stub, Back and Next only run this move, and Cancel only closes the form. No
            // NextClick, PrevClick, FinishClick or CancelClick event is raised, though the
            // DevExpress wizard raises one for each of these buttons.
            _back.Click += (s, e) => Move(Direction.Backward);
            _next.Click += (s, e) => Move(Direction.Forward);
            _cancel.Click += (s, e) => FindForm()?.Close();
            NextText = "Next >";
            PreviousText = "< Back";
            FinishText = "Finish";
            CancelText = "Cancel";
        }

        public List<BaseWizardPage> Pages { get; } = new List<BaseWizardPage>();
        public string NextText { get; set; }
        public string PreviousText { get; set; }
        public string FinishText { get; set; }
        public string CancelText { get; set; }
        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event WizardPageChangedEventHandler SelectedPageChanged;

        public BaseWizardPage SelectedPage => _selectedIndex >= 0 && _selectedIndex < Pages.Count ? Pages[_selectedIndex] : null;

        /// <summary>
        /// Selecting a page raises SelectedPageChanged.
        /// </summary>
        public int SelectedPageIndex
        {
            get { return _selectedIndex; }
            set
            {
                Direction direction = value < _selectedIndex ? Direction.Backward : Direction.Forward;
                _selectedIndex = value;
                ShowPage();
                SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(SelectedPage, direction));
            }
        }

        private int Step(Direction direction)
        {
            int step = direction == Direction.Forward ? 1 : -1;
            for (int i = _selectedIndex + step; i >= 0 && i < Pages.Count; i += step)
            {
                if (Pages[i].Visible)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Next on the last page finishes: the form closes with OK.
        /// </summary>
        private void Move(Direction direction)
        {
            int target = Step(direction);
            if (target < 0)
            {
                if (direction == Direction.Forward && FindForm() != null)
                {
                    FindForm().DialogResult = DialogResult.OK;
                    FindForm().Close();
                }
                return;
            }
            var changing = new WizardPageChangingEventArgs(SelectedPage, direction);
            SelectedPageChanging?.Invoke(this, changing);
            if (!changing.Cancel)
            {
                SelectedPageIndex = target;
            }
        }

        private void ShowPage()
        {
            BaseWizardPage page = SelectedPage;
            foreach (BaseWizardPage each in Pages)
            {
                if (!Controls.Contains(each))
                {
                    Controls.Add(each);
                }
                ((Control)each).Visible = each == page;
            }
            if (page == null)
            {
                return;
            }
            page.Dock = DockStyle.Fill;
            page.BringToFront();
            _title.Text = page.Text;
            _description.Text = page.Description;
            bool last = Step(Direction.Forward) < 0;
            _back.Text = PreviousText;
            _back.Enabled = page.AllowBack && Step(Direction.Backward) >= 0;
            _next.Text = last ? FinishText : NextText;
            _next.Enabled = last ? page.AllowFinish : page.AllowNext;
            _cancel.Text = CancelText;
            _cancel.Enabled = page.AllowCancel;
        }

        public void BeginInit()
        {
        }

        /// <summary>
        /// The wizard starts on its first shown page.
        /// </summary>
        public void EndInit()
        {
            _selectedIndex = -1;
            _selectedIndex = Step(Direction.Forward);
            ShowPage();
        }
    }
}
