// Stand-in for the DevExpress editors: each is the plain WinForms control underneath, with the
// DevExpress properties the add-in sets.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum CheckStyles
    {
        Standard,
        Radio
    }

    public enum ButtonPredefines
    {
        Combo
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly TextBox _owner;

        public RepositoryItemTextEdit(TextBox owner)
        {
            _owner = owner;
        }

        public bool UseSystemPasswordChar
        {
            get { return _owner.UseSystemPasswordChar; }
            set { _owner.UseSystemPasswordChar = value; }
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly CheckBox _owner;

        public RepositoryItemCheckEdit(CheckBox owner)
        {
            _owner = owner;
        }

        public string Caption
        {
            get { return _owner.Text; }
            set { _owner.Text = value; }
        }

        public CheckStyles CheckStyle { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
    }

    public class MaskSettings
    {
        /// <summary>
        /// The setting is dropped, so this stub applies no mask to the spin edit. DevExpress stores
        /// each setting and applies the mask to the editor's text.
        /// </summary>
        public void Set(string name, object value)
        {
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItem
    {
        private readonly NumericUpDown _owner;

        public RepositoryItemSpinEdit(NumericUpDown owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Buttons added here are only listed. The stub always shows the up-down arrows of
        /// NumericUpDown, whatever this list holds, whereas DevExpress draws the buttons in the
        /// list.
        /// </summary>
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public MaskSettings MaskSettings { get; } = new MaskSettings();
        /// <summary>
        /// Here the flag is only stored: it does not change how many decimals the NumericUpDown
        /// accepts or shows. In DevExpress a false value limits the editor to whole numbers.
        /// </summary>
        public bool IsFloatValue { get; set; }

        public decimal MaxValue
        {
            get { return _owner.Maximum; }
            set { _owner.Maximum = value; }
        }

        public decimal MinValue
        {
            get { return _owner.Minimum; }
            set { _owner.Minimum = value; }
        }
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        public RepositoryItemComboBox(ComboBox owner)
        {
            Items = owner.Items;
        }

        public ComboBox.ObjectCollection Items { get; }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private readonly ProgressBar _owner;

        public RepositoryItemProgressBar(ProgressBar owner)
        {
            _owner = owner;
        }

        public int Maximum
        {
            get { return _owner.Maximum; }
            set { _owner.Maximum = value; }
        }
    }
}

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode
    {
        None,
        Vertical
    }

    /// <summary>
    /// Sizes itself to its text, or with the vertical mode keeps its width and grows in height
    /// to show all of its wrapped text.
    /// </summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode _autoSizeMode;

        public LabelControl()
        {
            AutoSize = true;
        }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return _autoSizeMode; }
            set
            {
                _autoSizeMode = value;
                AutoSize = value != LabelAutoSizeMode.Vertical && value != LabelAutoSizeMode.None;
                FitHeight();
            }
        }

        private void FitHeight()
        {
            if (_autoSizeMode == LabelAutoSizeMode.Vertical)
            {
                Height = TextRenderer.MeasureText(Text, Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak).Height + Padding.Vertical;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            FitHeight();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            FitHeight();
        }
    }

    public class SimpleButton : Button
    {
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItemTextEdit(this);
        }

        public RepositoryItemTextEdit Properties { get; }
    }

    /// <summary>
    /// A check box; with the radio check style, checking it clears the others of its radio group
    /// in the same parent.
    /// </summary>
    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; }
        public object MenuManager { get; set; }

        public object EditValue
        {
            get { return Checked; }
            set { Checked = value is bool && (bool)value; }
        }

        /// <summary>
        /// With the radio check style a click on the checked one leaves it checked, as a radio
        /// button does.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            AutoCheck = !(Checked && Properties.CheckStyle == CheckStyles.Radio);
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && Properties.CheckStyle == CheckStyles.Radio && Parent != null)
            {
                foreach (CheckEdit other in Parent.Controls.OfType<CheckEdit>().Where(c => c != this && c.Properties.RadioGroupIndex == Properties.RadioGroupIndex))
                {
                    other.Checked = false;
                }
            }
            base.OnCheckedChanged(e);
        }
    }

    public class SpinEdit : NumericUpDown
    {
        public SpinEdit()
        {
            Properties = new RepositoryItemSpinEdit(this);
        }

        public RepositoryItemSpinEdit Properties { get; }

        /// <summary>
        /// A value outside the minimum and maximum is brought to the nearer of the two.
        /// </summary>
        public new decimal Value
        {
            get { return base.Value; }
            set { base.Value = Math.Min(Maximum, Math.Max(Minimum, value)); }
        }

        public object EditValue
        {
            get { return Value; }
            set { Value = Convert.ToDecimal(value); }
        }
    }

    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(this);
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public RepositoryItemComboBox Properties { get; }
    }

    public class ListBoxControl : ListBox
    {
    }

    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl()
        {
            Properties = new RepositoryItemProgressBar(this);
        }

        public RepositoryItemProgressBar Properties { get; }
        public object MenuManager { get; set; }

        public object EditValue
        {
            get { return Value; }
            set { Value = Math.Min(Maximum, Math.Max(Minimum, Convert.ToInt32(value))); }
        }
    }

    public class MarqueeProgressBarControl : ProgressBarControl
    {
        public MarqueeProgressBarControl()
        {
            Style = ProgressBarStyle.Marquee;
        }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // This shows the standard WinForms message box, which has no DevExpress skin.
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
