/*
 * Lets the user edit a list of named URLs in a grid and saves that list into the configuration
 * ConfigManager keeps for the current user and database. Load reads the configuration into _config
 * and fills the grid from it. Add and Delete change only grid rows. Save rebuilds the list from
 * the rows, refuses blanks, and writes it back through _config, so it relies on Load having run
 * first. Cancel drops all edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Act.UI;
using ActMailmerge.Core.Configuration;
using ActMailmerge.Localization;
using ActMailmerge.Win.Plugin.Classes;

namespace ActMailmerge.Win.Plugin.Forms
{
    /// <summary>
    /// Edits the names and URLs of the predefined forms that "@FORM" links point to, kept in the
    /// saved configuration of the current database and user.
    /// </summary>
    public partial class PredefinedFormsSettingsForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private readonly ConfigManager _manager;
        private ConfigItem _config;

        public PredefinedFormsSettingsForm()
        {
            InitializeComponent();
            ActApplication actApp = ActApplication.Instance;
            // Settings are keyed by the config folder, the current user's ID as text and the
            // current database name, so each user has a separate list in each database.
            _manager = new ConfigManager(Helpers.ConfigFolder, actApp.ActFramework.CurrentUser.ID.ToString(), actApp.ActFramework.CurrentDatabase);
        }

        private void PredefinedFormsSettingsForm_Load(object sender, EventArgs e)
        {
            Text = Strings.PredefinedForms;
            colName.HeaderText = Strings.FormName;
            colUrl.HeaderText = Strings.FormUrl;
            btnAdd.Text = Strings.Add;
            btnDelete.Text = Strings.Delete;
            btnSave.Text = Strings.CAPTION_SAVE;
            btnCancel.Text = Strings.CAPTION_CANCEL;

            // With no saved configuration, a new empty one is used, so the first Save still has an
            // object to write into.
            _config = _manager.LoadConfig() ?? new ConfigItem();
            foreach (PredefinedFormSetting form in _config.PredefinedFormSettings)
            {
                gridForms.Rows.Add(form.Id, form.Name, form.Url);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Every row gets a fresh Guid in the hidden colId column, because Save casts that cell
            // to Guid. Name and URL start blank, so Save refuses until both are filled in. The
            // caret then moves to the new name cell.
            int row = gridForms.Rows.Add(Guid.NewGuid(), "", "");
            gridForms.CurrentCell = gridForms.Rows[row].Cells[colName.Index];
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (gridForms.CurrentRow != null)
            {
                gridForms.Rows.Remove(gridForms.CurrentRow);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited, so its text is read below.
            gridForms.EndEdit();
            // Convert.ToString turns a null cell into "", and Trim removes edge spaces, so "
            // Quote " becomes "Quote" and a space-only cell counts as blank.
            List<PredefinedFormSetting> forms = gridForms.Rows.Cast<DataGridViewRow>().Select(row => new PredefinedFormSetting
            {
                Id = (Guid)row.Cells[colId.Index].Value,
                Name = Convert.ToString(row.Cells[colName.Index].Value).Trim(),
                Url = Convert.ToString(row.Cells[colUrl.Index].Value).Trim()
            }).ToList();

            // A single blank name or URL rejects the whole save. Nothing is written and the dialog
            // stays open.
            if (forms.Any(form => form.Name.Length == 0 || form.Url.Length == 0))
            {
                MessageBox.Show(Strings.OneOrMoreFieldsAreBlankPleaseFillInAllRequiredFieldsAndTryAgain, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The whole list is replaced, so deleted rows are gone from the saved configuration,
            // while its other settings are written back unchanged.
            _config.PredefinedFormSettings = forms;
            _manager.SaveConfig(_config);
            // When the form was opened with ShowDialog, setting DialogResult closes it and reports
            // OK to the caller.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
