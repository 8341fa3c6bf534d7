/*
 * Hosts a rich-text mail-merge template editor. The constructor swaps the editor's command factory
 * for one tied to the templates directory. On Shown, it binds DataSource, runs the open command if
 * Open is set, and opens a companion merge-field window. Callers must therefore set DataSource,
 * TablesAndFields and Open before showing the form. The ribbon button recreates the field window,
 * and closing the form asks for confirmation when there are unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ActMailmerge.Core.Configuration;
using ActMailmerge.Localization;
using DevExpress.Utils.Commands;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit;

namespace ActMailmerge.Win.Plugin.Forms
{
    public partial class MailMergeForm : RibbonForm
    {
        public DataTable DataSource { get; set; }
        public string FileName      { get; set;}
        public bool   Open          { get; internal set; }
        public Dictionary<string, List<string>>
                     TablesAndFields { get; set; }

        private readonly string ActTemplatesDirectory;
        private readonly ConfigItem _config;
        private InsertMergeFieldForm _insertMergeFieldForm;

        public MailMergeForm(string ActTemplatesDirectory, ConfigItem config)
        {
            InitializeComponent();

            this.ActTemplatesDirectory = ActTemplatesDirectory;

            this._config   = config;

            // The current factory service is read before ReplaceService runs, so the custom
            // factory receives the editor's original service rather than itself.
            CustomRichEditCommandFactoryService commandFactory =
                new CustomRichEditCommandFactoryService(editor, editor.GetService<DevExpress.XtraRichEdit.Services.IRichEditCommandFactoryService>(), ActTemplatesDirectory);

            editor.ReplaceService<DevExpress.XtraRichEdit.Services.IRichEditCommandFactoryService>(commandFactory);
        }


        private void MailMergeForm_Load(object sender, EventArgs e)
        {
        }

        private void LoadStrings()
        {
            this.Text                   = Strings.TemplateEditor;
            btnInsertMergeField.Caption = Strings.InsertMergeField;
        }



        private void editor_ModifiedChanged(object sender, EventArgs e)
        {
        }

        private void MailMergeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FileName is captured before any prompt, so it reflects the editor's current file
            // even when the close is then cancelled.
            FileName = editor.Options.DocumentSaveOptions.CurrentFileName;

            if (editor.Modified)
            {
                if (System.Windows.Forms.MessageBox.Show(Strings.DoYouReallyWishToExitTheTemplateEditorAnyUnsavedChangesWillBeLost,
                                      "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    // Any answer other than Yes keeps the form open.
                    e.Cancel = true;
                }

                // The field window is closed whatever the answer, so after a cancelled close it
                // can be reopened from the ribbon button.
                if (this._insertMergeFieldForm != null) 
                    this._insertMergeFieldForm.Close();
            }
            else
            {
                if (this._insertMergeFieldForm != null)
                    this._insertMergeFieldForm.Close();
            }
        }

        private void MailMergeForm_Shown(object sender, EventArgs e)
        {
            this.LoadStrings();

            // The table is bound only here, so setting DataSource after the form is shown does not
            // reach the editor.
            editor.Options.MailMerge.DataSource = DataSource;

            if (Open)
            {
                new CustomOpenDocumentCommand(editor, ActTemplatesDirectory).Execute();
            }
            
            _insertMergeFieldForm = new InsertMergeFieldForm(_config);
            _insertMergeFieldForm.TablesAndFields = TablesAndFields;
            // Giving the window this editor's Document makes its inserted fields land in this
            // template.
            _insertMergeFieldForm.Document = editor.Document;
            _insertMergeFieldForm.Show();

            // Selects the ribbon page keyed Home once loading is done.
            ribbonControl1.SelectedPage = ribbonControl1.Pages["Home"];
        }

        private void btnInsertMergeField_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Closing the tracked window first keeps at most one field window owned by this form.
            if (this._insertMergeFieldForm != null) 
                this._insertMergeFieldForm.Close();
            _insertMergeFieldForm = new InsertMergeFieldForm(_config);
            _insertMergeFieldForm.TablesAndFields = TablesAndFields;
            _insertMergeFieldForm.Document = editor.Document;
            _insertMergeFieldForm.Show();
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components are released only on explicit disposal, not from a
            // finalizer.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
    }
}
