using System;
using System.Collections.Generic;
using System.Linq;
using ActMailmerge.Core.Configuration;
using ActMailmerge.Localization;
using DevExpress.XtraRichEdit.API.Native;

namespace ActMailmerge.Win.Plugin.Forms
{
    /// <summary>
    /// Lists the tables and fields of the template editor and inserts the chosen one at the
    /// document's caret: a MERGEFIELD, or for a predefined form a link that MergeHelper fills in.
    /// </summary>
    public partial class InsertMergeFieldForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private readonly ConfigItem _config;

        public Dictionary<string, List<string>> TablesAndFields { get; set; }
        public Document Document { get; set; }

        public InsertMergeFieldForm(ConfigItem config)
        {
            InitializeComponent();
            _config = config;
        }

        private void InsertMergeFieldForm_Load(object sender, EventArgs e)
        {
            Text = Strings.InsertMergeField;
            lblRecordType.Text = Strings.RecordType;
            lblFieldName.Text = Strings.FieldName;
            btnInsert.Text = Strings.Insert;
            btnClose.Text = Strings.CAPTION_CLOSE;

            cbTables.Properties.Items.AddRange(TablesAndFields.Keys.ToArray());
            if (cbTables.Properties.Items.Count > 0)
            {
                cbTables.SelectedIndex = 0;
            }
        }

        private void cbTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            lbFields.Items.Clear();
            lbFields.Items.AddRange(TablesAndFields[cbTables.Text].ToArray());
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            if (lbFields.SelectedItem == null)
            {
                return;
            }

            string field = lbFields.SelectedItem.ToString();
            if (cbTables.Text == "@FORM")
            {
                // The link's address is the form's URL; the "@FORM" tool tip marks it for
                // MergeHelper, which adds the contact to it when merging.
                DocumentRange text = Document.InsertText(Document.CaretPosition, field);
                Hyperlink link = Document.Hyperlinks.Create(text);
                link.NavigateUri = _config.PredefinedFormSettings.First(f => f.Name == field).Url;
                link.ToolTip = "@FORM";
                Document.CaretPosition = link.Field.Range.End;
            }
            else
            {
                // Merge-table columns are named "TABLE:FIELD" in upper case.
                Field mergeField = Document.Fields.Create(Document.CaretPosition, " MERGEFIELD \"" + cbTables.Text + ":" + field.ToUpper() + "\" ");
                Document.CaretPosition = mergeField.Range.End;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
