/*
 * Drives the page-by-page behaviour of a mail merge wizard. It sets localized captions, lets the
 * user browse for a template, checks each forward step, and fills the record picker with groups or
 * companies. The page-changing handler can cancel a forward move when the template path or the
 * chosen record is empty. Leaving the history page builds a Word preview for the current contact.
 * Arriving forward at the progress page resets the bar and runs the merge, going back one page if
 * the merge throws. Shared state lives in the form's controls and in MergeType, FormSettings and
 * StoredText.
 */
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

        /// <summary>
        /// Sets localized text on the wizard buttons, every page and its labels. Later assignments
        /// to the same property win.
        /// </summary>
        void LoadStrings()

        {
            Wizard.Text = Strings.MailMerge_LoadStrings_Mail_Merge;
            Wizard.FinishText = Strings.CAPTION_FINISH;
            Wizard.NextText = Strings.CAPTION_NEXT;
            Wizard.PreviousText = Strings.CAPTION_BACK;
            Text = Strings.MailMerge_LoadStrings_Mail_Merge;
            TemplateLabel.Text = Strings.BrowseAndSelectATemplate;
            CompletionPage.Text = Strings.MailMerge_LoadStrings_Mail_Merge;
            CompletionPage.FinishText = Strings.MailMerge_LoadStrings_The_mail_merge_process_has_been_completed_successfully_;
            CompletionPage.ProceedText = Strings.MailMerge_LoadStrings_You_may_click_the_Finish_button_to_return_to_the_previous_page_;
            TemplateSelectionPage.Text = Strings.BrowseAndSelectATemplate;
            ContactsGroup.Text = Strings.MailMerge_LoadStrings_Contact_Settings;
            ContactsPage.Text = Strings.MailMerge_LoadStrings_Please_select_the_Contacts_for_the_mail_merge;
            CurrentContactCheck.Text = Strings.MailMerge_Page_Load_Current_Contact;
            LookupCheck.Text = Strings.MailMerge_Page_Load_Current_Contact_Lookup;
            AllContactsCheck.Text = Strings.MailMerge_Page_Load_All_Contacts;
            GroupCheck.Text = Strings.MailMerge_Page_Load_Selected_Group;
            CompanyCheck.Text = Strings.MailMerge_Page_Load_Selected_Company;
            RecordGroup.Text = Strings.MailMerge_LoadStrings_Please_select_a_valid_record_from_the_list_;
            EmailOptionsPage.Text = Strings.MailMerge_LoadStrings_Email_Options;
            SubjectLabel.Text = Strings.MailMerge_LoadStrings_Email_Subject;
            CcBccGroup.Text = Strings.MailMerge_LoadStrings_CC_BCC_Settings;
            CcLabel.Text = Strings.MailMerge_LoadStrings_CC_Addresses;
            BccLabel.Text = Strings.MailMerge_LoadStrings_BCC_Addresses;
            AddressSeparatorLabel.Text = Strings.MailMerge_LoadStrings__Separate_multiple_email_addresses_with_comma_or_semicolon_;
            HistoryPage.Text = Strings.MailMerge_LoadStrings_History_Settings;
            HistoryLabel.Text = Strings.MailMerge_LoadStrings_Record_History;
            ConfirmationLabel.Text =
                Strings.MailMerge_LoadStrings_All_details_regarding_the_mail_merge_has_been_collected__Please_press_the__Next__button_to_continue_;
            ProgressPage.Text = Strings.MailMerge_LoadStrings_Performing_mail_merge;
            ProgressLabel.Text = Strings.MailMerge_LoadStrings_Mail_merge_is_now_being_performed__Please_wait___;
            PreviewPage.Text = Strings.Preview;
            PreviewPage.DescriptionText = Strings.EMailMessageFromTemplate;
            ConfirmationPage.Text = Strings.MailMerge_LoadStrings_Confirmation;
            // This replaces the merge caption given to CompletionPage earlier in this method, so
            // that page ends up titled with the finish caption.
            CompletionPage.Text = Strings.CAPTION_FINISH;
            SummaryLabel.Text = Strings.MailMergeComplete;
            NextButton.Text = Strings.CAPTION_NEXT;
            BackButton.Text = Strings.CAPTION_BACK;
        }

        /// <summary>
        /// Replaces the template path only when the user confirms with OK; cancelling leaves any
        /// earlier path in place. The using block disposes the dialog either way.
        /// </summary>
        private void btnBrowseTemplate_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.Filter = StringResources.Merge_TemplateFilter;
                ofd.Title = Strings.BrowseAndSelectATemplate;
                if (ofd.ShowDialog() != DialogResult.OK) return;

                TemplatePathEdit.Text = ofd.FileName;
            }
        }

        /// <summary>
        /// Runs before the wizard switches pages. Each branch returns early, so at most one check
        /// applies per move, and backward moves are never checked.
        /// </summary>
        private void Wizard_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            if (e.Page == TemplateSelectionPage && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                // Cleared on every forward attempt from the template page, even one that is then
                // cancelled.
                StoredText = string.Empty;
                // Only an empty path is rejected here; a path to a missing file passes this check.
                if (string.IsNullOrEmpty(TemplatePathEdit.Text))
                {
                    var message =
                        Strings.Please_select_a_valid_template_;
                    XtraMessageBox.Show(message, "", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    // Cancelling keeps the wizard on the template page.
                    e.Cancel = true;
                }
                return;
            }

            if (e.Page == ContactsPage && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                // The preview page is shown only for an email merge to the single current contact.
                // It is set before the record check, so it updates even if the move is then
                // cancelled.
                PreviewPage.Visible = CurrentContactCheck.Checked && MergeType == MergeType.Email;
                // A record is required only for group or company merges. The current-contact and
                // all-contacts options pass without one.
                if (GroupCheck.Checked || CompanyCheck.Checked)
                {
                    if (string.IsNullOrEmpty(RecordCombo.Text))
                    {
                        var message = Strings.MailMerge_LoadStrings_Please_select_a_valid_record_from_the_list_;
                        XtraMessageBox.Show(message, "", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        e.Cancel = true;
                    }
                }
                return;
            }

            if (e.Page != HistoryPage || e.Direction != DevExpress.XtraWizard.Direction.Forward) return;
            if (CurrentContactCheck.Checked && MergeType == MergeType.Email)
            {
                // The same condition that made the preview page visible decides whether a preview
                // is built.
                LoadPreview();
            }
        }


        /// <summary>
        /// Merges the template against the current contact's ID, using FormSettings and the current
        /// time, and loads the returned file into the editor as OpenXml. Any failure is only
        /// logged, and the editor keeps whatever it showed before.
        /// </summary>
        void LoadPreview()
        {
            try
            {
                var strResult = new MergeHelper(App.ActFramework, Helpers.TempFolder).PerformMergeToWord(TemplatePathEdit.Text,
                    App.ApplicationState.CurrentContact.ID, FormSettings, DateTime.Now);
                Editor.LoadDocument(strResult, DocumentFormat.OpenXml);
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(string.Concat(Strings.Error, ": ", ex.Message), LogLevel.ERROR);
            }
        }

        /// <summary>
        /// The record picker is enabled only for the group or company options. If both were
        /// checked, groups would be loaded. Other options leave the combo's items as they were.
        /// </summary>
        void ContactTypeSelectionChanged(object sender, EventArgs e)
        {
            RecordGroup.Enabled = GroupCheck.Checked || CompanyCheck.Checked;
            if (GroupCheck.Checked)
            {
                LoadGroups();
            }
            else if (CompanyCheck.Checked)
            {
                LoadCompanies();
            }

        }

        /// <summary>
        /// Clears the picker, then adds each company sorted ascending by its descriptor field. A
        /// null or empty list leaves the picker empty.
        /// </summary>
        void LoadCompanies()
        {
            RecordCombo.Properties.Items.Clear();
            MutableEntityFieldDescriptor descriptor = App.ActFramework.Companies.GetFieldDescriptor(
                "CompanyDescriptor", true
                );
            CompanyList itemList = App.ActFramework.Companies.GetCompanies(
                new[] { new SortCriteria(descriptor, ListSortDirection.Ascending) }
                );
            if (itemList == null || itemList.Count <= 0) return;
            for (int index = 0; index < itemList.Count; ++index)
            {
                RecordCombo.Properties.Items.Add(itemList[index]);
            }
        }

        /// <summary>
        /// Same pattern as LoadCompanies, using groups sorted ascending by the group descriptor
        /// field.
        /// </summary>
        void LoadGroups()
        {
            RecordCombo.Properties.Items.Clear();
            MutableEntityFieldDescriptor descriptor = App.ActFramework.Groups.GetFieldDescriptor("GroupDescriptor", true);
            GroupList itemList = App.ActFramework.Groups.GetGroups(new[] { new SortCriteria(descriptor, ListSortDirection.Ascending) });
            if (itemList == null || itemList.Count <= 0) return;
            for (int index = 0; index < itemList.Count; ++index)
                RecordCombo.Properties.Items.Add(itemList[index]);
        }

        /// <summary>
        /// Runs after the page has changed. Only a forward arrival at the progress page starts a
        /// merge, so moving back onto it does nothing.
        /// </summary>
        void Wizard_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            if (e.Page != ProgressPage) return;
            if (e.Direction != DevExpress.XtraWizard.Direction.Forward) return;

            ResetProgress();
            try
            {
                PerformMerge();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // After the error is shown, stepping the index back by one returns the user to the
                // page before the progress page.
                Wizard.SelectedPageIndex--;
            }
        }

        /// <summary>
        /// Puts the bar at zero so each merge run starts from an empty progress display.
        /// </summary>
        void ResetProgress()
        {
            ProgressBar.EditValue = 0;
        }

        #endregion Methods
    }
}
