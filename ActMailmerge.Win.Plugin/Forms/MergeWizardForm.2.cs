using ActMailmerge.Core;
using ActMailmerge.Localization;
using ActMailmerge.Win.Plugin.Classes;
using ActMailmerge.Win.Plugin.Enums;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraWizard;
using Act.Framework;
using Act.Framework.Groups;
using Act.Framework.MutableEntities;
using Act.Shared.Collections;
using ActMailmerge.Logging;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Act.Framework.Companies;
namespace ActMailmerge.Win.Plugin.Forms
{
    public partial class MergeWizardForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Methods

        void LoadStrings()

        {
            Wizard.Text = LocalizationKeys.Mailmerge_MergeWizardForm_Title;
            Wizard.FinishText = LocalizationKeys.General_Finish;
            Wizard.NextText = LocalizationKeys.General_Next;
            Wizard.PreviousText = LocalizationKeys.General_Back;
            Text = LocalizationKeys.Mailmerge_MergeWizardForm;
            InfoLabel.Text = LocalizationKeys.General_Introduction;
            CompletionPage.Text = LocalizationKeys.Mailmerge_MergeWizardForm;
            CompletionPage.FinishText = LocalizationKeys.Mailmerge_MergeWizardForm_Finished;
            CompletionPage.ProceedText = LocalizationKeys.General_Wellcome;
            ContentPage.Text = LocalizationKeys.General_Introduction;
            OptionsGroup.Text = LocalizationKeys.Mailmerge_MergeWizardForm_ContactTyp;
            OptionsPage.Text = LocalizationKeys.Mailmerge_MergeWizardForm_Selection;
            CompanyCheck.Text = LocalizationKeys.Mailmerge_MergeWizardForm_SendAsHtml;
            ProgressCheck.Text = LocalizationKeys.Mailmerge_MergeWizardForm_RequestReadReceipt;
            ContactCheck.Text = LocalizationKeys.Mailmerge_MergeWizardForm_RequestDeliveryReceipt;
            FourthOptionCheck.Text = LocalizationKeys.Mailmerge_MergeWizardForm_Groups;
            FifthOptionCheck.Text = LocalizationKeys.Mailmerge_MergeWizardForm_Companies;
            ChoiceGroup.Text = LocalizationKeys.MergeError_CompanyDescriptorMustBeSelected;
            ReviewPage.Text = LocalizationKeys.Mailmerge_MergeWizardForm_AddressSelection;
            DescriptionLabel.Text = LocalizationKeys.Mailmerge_MergeWizardForm_DocumentSelection;
            SenderGroup.Text = LocalizationKeys.Mailmerge_MergeWizardForm_Address;
            SenderLabel.Text = LocalizationKeys.General_MainAddress;
            NameLabel.Text = LocalizationKeys.General_AdditionalAddress;
            AddressLabel.Text = LocalizationKeys.General_AllAddresses;
            SenderPage.Text = LocalizationKeys.Mailmerge_MergeWizardForm_Persons;
            ColumnLabel.Text = LocalizationKeys.Mailmerge_MergeWizardForm_UseContactForSalutation;
            SendLabel.Text =
                LocalizationKeys.Mailmerge_MergeWizardForm_SendMailingListUnsubscribeTag;
            ProgressPage.Text = LocalizationKeys.Mailmerge_MergeWizardForm_Template;
            ProgressLabel.Text = LocalizationKeys.Mailmerge_MergeWizardForm_Waiting;
            ConfirmPage.Text = LocalizationKeys.Mailmerge_MergeWizardForm_Preview;
            ConfirmPage.DescriptionText = LocalizationKeys.Mailmerge_MergeWizardForm_TemplatePath;
            SendPage.Text = LocalizationKeys.General_Preview;
            CompletionPage.Text = LocalizationKeys.General_Finish;
            SummaryLabel.Text = LocalizationKeys.Mailmerge_MergeWizardForm_Summary;
            NextButton.Text = LocalizationKeys.General_Next;
            BackButton.Text = LocalizationKeys.General_Back;
        }

        private void btnBrowseTemplate_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.Filter = LocalizationKeys.General_OfdFilter_WordMergeTemplate;
                ofd.Title = LocalizationKeys.Mailmerge_MergeWizardForm_BrowseTemplate;
                if (ofd.ShowDialog() != DialogResult.OK) return;

                // The path is stored only when the dialog returns OK. Cancelling keeps the earlier
                // value.
                InputEdit.Text = ofd.FileName;
            }
        }

        /// <summary>
        /// Forward moves are validated here and a move is refused by setting e.Cancel, so the user
        /// stays on the current page. Backward moves are never checked.
        /// </summary>
        private void wizardControl1_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            if (e.Page == ContentPage && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                StoredText = string.Empty;
                if (string.IsNullOrEmpty(InputEdit.Text))
                {
                    var message =
                        LocalizationKeys.MergeError_NoWordTemplateOrNoWorkDescriptorDefined;
                    XtraMessageBox.Show(message, "", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    e.Cancel = true;
                }
                return;
            }

            if (e.Page == OptionsPage && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                // The preview page is shown only when both the checkbox and the e-mail merge type
                // hold. If either is false it is hidden and the wizard skips it.
                ConfirmPage.Visible = CompanyCheck.Checked == true && MergeType == MergeType.Email;
                if (FourthOptionCheck.Checked || FifthOptionCheck.Checked)
                {
                    // When a group or company option is chosen, an empty combo text blocks the
                    // move. Leaving both options unchecked needs no selection.
                    if (string.IsNullOrEmpty(ChoiceCombo.Text))
                    {
                        var message = LocalizationKeys.MergeError_CompanyDescriptorMustBeSelected;
                        XtraMessageBox.Show(message, "", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        e.Cancel = true;
                    }
                }
                return;
            }

            // Apart from the checks above, only a forward move off the sender page does anything;
            // every other page change passes through unchecked.
            if (e.Page != SenderPage || e.Direction != DevExpress.XtraWizard.Direction.Forward) return;
            // This uses the same condition that made the preview page visible, so the preview is
            // built only when that page will be shown.
            if (CompanyCheck.Checked == true && MergeType == MergeType.Email)
            {
                LoadPreview();
            }
        }


        /// <summary>
        /// Runs the merge preparation on the template and loads the result into the editor as
        /// OpenXml. A failure is only logged, so the wizard still moves on and the editor keeps
        /// whatever it showed before.
        /// </summary>
        void LoadPreview()
        {
            try
            {
                var strResult = new MergeHelper(App.ActFramework, Helpers.TempFolder).PerformMergeToWord(InputEdit.Text,
                    App.ApplicationState.CurrentContact.ID, FormSettings, DateTime.Now);
                Editor.LoadDocument(strResult, DocumentFormat.OpenXml);
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(string.Concat(LocalizationKeys.General_Error, ": ", ex.Message), LogLevel.ERROR);
            }
        }

        /// <summary>
        /// The group option takes precedence: if both options were checked, only groups would be
        /// loaded.
        /// </summary>
        void ContactTypSelectionChanged(object sender, EventArgs e)
        {
            ChoiceGroup.Enabled = FourthOptionCheck.Checked || FifthOptionCheck.Checked;
            if (FourthOptionCheck.Checked)
            {
                LoadGroups();
            }
            else if (FifthOptionCheck.Checked)
            {
                LoadCompanies();
            }

        }

        void LoadCompanies()
        {
            // Items are cleared first so that switching between groups and companies never mixes
            // the two lists. An empty or null result leaves the combo empty.
            ChoiceCombo.Properties.Items.Clear();
            MutableEntityFieldDescriptor descriptor = App.ActFramework.Companies.GetFieldDescriptor(
                "CompanyDescriptor", true
                );
            CompanyList itemList = App.ActFramework.Companies.GetCompanies(
                new[] { new SortCriteria(descriptor, ListSortDirection.Ascending) }
                );
            if (itemList == null || itemList.Count <= 0) return;
            for (int index = 0; index < itemList.Count; ++index)
            {
                ChoiceCombo.Properties.Items.Add(itemList[index]);
            }
        }

        void LoadGroups()
        {
            ChoiceCombo.Properties.Items.Clear();
            MutableEntityFieldDescriptor descriptor = App.ActFramework.Groups.GetFieldDescriptor("GroupDescriptor", true);
            GroupList itemList = App.ActFramework.Groups.GetGroups(new[] { new SortCriteria(descriptor, ListSortDirection.Ascending) });
            if (itemList == null || itemList.Count <= 0) return;
            for (int index = 0; index < itemList.Count; ++index)
                ChoiceCombo.Properties.Items.Add(itemList[index]);
        }

        /// <summary>
        /// Runs after the progress page is shown, and only on a forward move, so stepping back onto
        /// this page does not start a second merge.
        /// </summary>
        void wizardControl1_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            if (e.Page != ProgressPage) return;
            if (e.Direction != DevExpress.XtraWizard.Direction.Forward) return;

            // The progress bar is reset before every merge attempt, so a retry after a failure
            // starts at zero.
            ResetProgress();
            try
            {
                PerformMerge();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On failure the wizard steps back one page, to the page before the progress page,
                // so the user can change settings and move forward again to retry.
                Wizard.SelectedPageIndex--;
            }
        }

        void ResetProgress()
        {
            ProgressBar.EditValue = 0;
        }

        #endregion Methods
    }
}
