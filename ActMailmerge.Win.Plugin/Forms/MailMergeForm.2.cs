/*
 * Hosts a rich-edit editor for writing mail-merge templates, with the data table, file name, open
 * flag and table-to-fields map supplied or read back through properties. The constructor swaps the
 * editor's command factory for a custom one that also gets the templates directory. On load,
 * captions are localized and a floating merge-field palette is built from TablesAndFields. When
 * the form is shown, DataSource is bound to the editor's mail merge. On closing, the form records
 * the current file name and asks before discarding unsaved edits.
 */
using ActMailmerge.Localization;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Services;
using DevExpress.XtraRichEdit.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ActMailmerge.Win.Plugin.Forms
{
    public partial class MailMergeForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        public DataTable DataSource { get { return mergeDataTable; } set { mergeDataTable = value; } }
        public string FileName { get { return fileName; } set { fileName = value; } }
        public bool Open { get { return isOpen; } internal set { isOpen = value; } }
        public Dictionary<string, List<string>> TablesAndFields { get { return tablesAndFieldsMap; } set { tablesAndFieldsMap = value; } }
        public MailMergeForm(string ActTemplatesDirectory)
        {
            InitializeComponent();
            templatesDirectory = ActTemplatesDirectory;

            // The existing factory service is fetched here, before the replacement below, and
            // handed to the custom one; fetching it afterwards would return the custom service
            // itself.
            CustomRichEditCommandFactoryService service =
                new CustomRichEditCommandFactoryService(
                    richEditControl,
                    richEditControl.GetService<IRichEditCommandFactoryService>(),
                    ActTemplatesDirectory);

            richEditControl.ReplaceService<IRichEditCommandFactoryService>(service);
        }

        private void MailMergeForm_Load(object sender, EventArgs e)
        {
            LoadStrings();
            insertMergeFieldForm = new InsertMergeFieldForm();
            // The palette copies the map that is set at load time, so TablesAndFields must be
            // assigned before the form loads; later changes reach a palette only when the insert
            // button rebuilds it.
            insertMergeFieldForm.TablesAndFields = TablesAndFields;
            insertMergeFieldForm.Show(richEditControl);
            insertMergeFieldForm.BringToFront();
            ribbonControl.SelectedPage = ribbonControl.Pages["RIBBON_PAGE_NAME"];
        }
        private void LoadStrings()
        {
            Text = Strings.MailMergeFormTitle;
            insertMergeFieldButton.Caption = Strings.InsertMergeField;
        }

        private void editor_ModifiedChanged(object sender, EventArgs e)
        {
        }

        private void MailMergeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The file name is captured before any cancel, so it is updated even when closing is
            // stopped.
            FileName = richEditControl.Options.DocumentSaveOptions.CurrentFileName;
            if (richEditControl.Modified)
            {
                // Any answer other than Yes cancels the close, yet the palette is hidden either
                // way.
                if (MessageBox.Show(Strings.CloseWithoutSavingQuestion, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
                if (insertMergeFieldForm != null)
                {
                    insertMergeFieldForm.Hide();
                }
            }
            else
            {
                // Open is set to true only on this path, where the document has no unsaved
                // changes.
                Open = true;
                if (insertMergeFieldForm != null)
                {
                    insertMergeFieldForm.Hide();
                }
            }
        }

        private void MailMergeForm_Shown(object sender, EventArgs e)
        {
            // Binding on Shown, after Load, means DataSource must be set before the form is shown;
            // later assignments to the property do not rebind the editor.
            richEditControl.Options.MailMerge.DataSource = DataSource;
        }

        private void btnInsertMergeField_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The previous palette is closed before a new one is created, so only one palette is
            // open, each built from the current TablesAndFields.
            if (insertMergeFieldForm != null)
            {
                insertMergeFieldForm.Close();
            }

            insertMergeFieldForm = new InsertMergeFieldForm();
            insertMergeFieldForm.TablesAndFields = TablesAndFields;

            insertMergeFieldForm.Show(richEditControl);
            insertMergeFieldForm.BringToFront();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
