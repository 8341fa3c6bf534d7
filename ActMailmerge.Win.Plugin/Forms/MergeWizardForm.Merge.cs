using ActMailmerge.Core;
using ActMailmerge.Core.Configuration;
using ActMailmerge.Core.OAuth;
using ActMailmerge.Logging;
using ActMailmerge.Win.Plugin.Classes;
using ActMailmerge.Win.Plugin.Enums;
using Act.Framework;
using Act.Framework.Companies;
using Act.Framework.Contacts;
using Act.Framework.Groups;
using Act.Framework.Histories;
using Act.Framework.SupplementalFiles;
using Act.Shared.Collections;
using Act.UI;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ActMailmerge.Win.Plugin.Forms
{
    public partial class MergeWizardForm : RibbonForm
    {
        #region Private methods
        /// <summary>
        /// Creates contact list and starts merging it into the template in the background
        /// </summary>
        private void PerformMerge()
        {
            //Create backgoundworker
            MergeWorker = new BackgroundWorker();

            //Setup backgroundworker
            MergeWorker.WorkerReportsProgress = true;
            // Handlers are attached before RunWorkerAsync is called. Progress is reported as a
            // zero-based position and the bar maximum is Contacts.Count, so the last report is
            // Count - 1.
            MergeWorker.ProgressChanged += new ProgressChangedEventHandler(MergeWorker_ProgressChanged);
            MergeWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MergeWorker_RunWorkerCompleted);
            MergeWorker.DoWork += new DoWorkEventHandler(MergeWorker_DoWork);

            #region Select contact list
            // The checks are tested in order and the first checked one wins. If none is checked,
            // Contacts keeps its previous value, or stays null and the exception below is thrown.
            if (CurrentContactCheck.Checked)
            {
                //Assign current contact
                Contacts = App.ActFramework.Contacts.GetContactsByID(new SortCriteria[] { }, new Guid[] { App.ApplicationState.CurrentContact.ID });
            }
            else if (LookupCheck.Checked)
            {
                //Assign contacts of current lookup
                Contacts = App.ApplicationState.CurrentContactList;
            }
            else if (AllContactsCheck.Checked)
            {
                //Assign list of all contacts
                Contacts = App.ActFramework.Contacts.GetContacts(new SortCriteria[] { });
            }
            else if (GroupCheck.Checked)
            {
                //Assign contact group
                Guid contactGroup = (RecordCombo.SelectedItem as Group).ID;

                //Assing group
                var grp = App.ActFramework.Groups.GetGroupsByID(new SortCriteria[] { }, new Guid[] { contactGroup })[0];

                //Assign list of all contacts in group
                Contacts = grp.GetContacts(new SortCriteria[] { });
            }
            else if (CompanyCheck.Checked)
            {
                //Assign company id
                Guid company = (RecordCombo.SelectedItem as Company).ID;

                //Assign company
                var comp = App.ActFramework.Companies.GetCompaniesByID(new SortCriteria[] { }, new Guid[] { company })[0];

                //Assign list of all contacts in company
                Contacts = comp.GetContacts(new SortCriteria[] { });
            }

            //If list is null throw new exception
            if (Contacts == null)
                throw new Exception("List could not be established");
            #endregion

            //Set maximum of progress bar
            ProgressBar.Properties.Maximum = Contacts.Count;

            //Do work
            MergeWorker.RunWorkerAsync();
        }
        #endregion

        #region Event methods
        /// <summary>
        /// Merging either was error or success
        /// If error then show error message and go back to previous page
        /// Else increment merge page so that is succeded 
        /// and save result to document
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MergeWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //If error was raised
            if (e.Error != null)
            {
                // This handler runs on the UI thread. On failure the wizard steps back one page so
                // the user can change the settings and run the merge again.
                MessageBox.Show(e.Error.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);

                //Decrement selected index in wizard to previous page
                Wizard.SelectedPageIndex--;
            }
            else
            {
                //Increment selected index in wizard to complete page
                Wizard.SelectedPageIndex++;

                //If method of merge was to make a word document
                if (MergeType == MergeType.Word)
                {
                    //Show save dialog for word
                    ShowSaveDialogForWord(e.Result.ToString());
                }
            }
        }

        /// <summary>
        /// Show save dialog for word document, save in the specified location and open it
        /// </summary>
        /// <param name="filePath"></param>
        private void ShowSaveDialogForWord(string filePath)
        {
            // Failures while copying, deleting or opening are shown to the user instead of being
            // thrown. The temp file is deleted only after the copy succeeds.
            try
            {
                //Assign save file dialog
                using (var save = new SaveFileDialog
                {
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                    Title = StringResources.Merge_SaveAs,
                    Filter = StringResources.Merge_WordFilter,
                    OverwritePrompt = true,
                    CheckPathExists = true
                })
                {
                    //If save was clicked
                    if (save.ShowDialog() == DialogResult.OK)
                    {
                        //Move to path
                        string destPath = save.FileName;

                        //Copy merged document to destpath
                        File.Copy(filePath, destPath, true);

                        //Delete source
                        File.Delete(filePath);

                        //Open saved document
                        Process.Start(destPath);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Progress bar chancges event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MergeWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //Assign progress
            ProgressBar.EditValue = e.ProgressPercentage;
        }

        /// <summary>
        /// Main start of backgroundwork
        /// Setups merge helper
        /// Merges every contact into the template and either builds one document or emails each contact
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MergeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //Path where file will be created
            string path = Helpers.TempFolder;

            //Create merge helper
            MergeHelper merge = new MergeHelper(App.ActFramework, path);

            //Assign destination variable
            var destination = TemplatePathEdit.Text;

            #region Create documents
            //Create email session
            EmailEngine eng = null;

            //If merge type is email a  eng session is required
            if (MergeType == MergeType.Email)
            {
                //Create new email session
                eng = InitEmail(eng);
            }
            else
            {
                //Clear merge document
                merge.InitializeForMerge2Document();
            }

            //Position of progress
            int position = -1;

            //Assign document we will be merging data into
            foreach (Contact contact in Contacts)
            {
                //Assign next position
                position++;

                //Increment trackbar
                MergeWorker.ReportProgress(position);

                //Merge contact into template
                string mergedFilePath = merge.PerformMergeToWord(TemplatePathEdit.Text, contact.ID, FormSettings, DateTime.Now);

                //Show merged document in editor
                if (MergeType == MergeType.Email && CurrentContactCheck.Checked)
                {
                    // A document is shown in the editor only for email merges whose first option,
                    // the current contact, is checked, so only one contact is ever loaded. The
                    // editor is loaded on the form's thread.
                    Invoke((Action)(() => Editor.LoadDocument(mergedFilePath, DevExpress.XtraRichEdit.DocumentFormat.OpenXml)));
                }

                //if attachment type is email 
                if (MergeType != MergeType.Word)
                {
                    //Prepare merged document for sending
                    merge.ConvertToMht(mergedFilePath);

                    //Send email
                    SendEmailToContact(eng, contact, Path.GetFileNameWithoutExtension(destination), mergedFilePath);
                }
                else
                {
                    //Append merged document
                    merge.AppendDocumentForMerge2Word(mergedFilePath, position);

                    //Record event
                    if (HistoryCombo.SelectedIndex > 0)
                    {
                        // In Word merges a LetterSent history is recorded for every index above 0.
                        // The email path instead records EmailSent through RecordHistory.
                        merge.RecordLetterToHistory(Path.GetFileNameWithoutExtension(destination), mergedFilePath, contact, new HistoryType(SystemHistoryType.LetterSent), DateTime.Now);
                    }
                }
            }
            #endregion

            //Save merged document for word
            if (MergeType == MergeType.Word)
            {
                // The result name is the current user's contact ID with no extension, so each Word
                // merge by the same user reuses one temp path in the primary temp folder.
                string resultPath = Path.Combine(path, App.ActFramework.CurrentUser.ContactID.ToString());

                merge.SaveDocumentForMerge2Word(resultPath);

                // Result is set only for Word merges, and the completed handler calls ToString on
                // it only in that case, so email merges never read a null Result.
                e.Result = resultPath;
            }
        }

        /// <summary>
        /// Send email to specified contact(s)
        /// </summary>
        /// <param name="eng"></param>
        /// <param name="contact"></param>
        /// <param name="templateName"></param>
        /// <param name="emailFile"></param>
        private void SendEmailToContact(EmailEngine eng, Contact contact, string templateName, string emailFile)
        {
            //Find list of emails in bcc
            var bcc = BccEdit.Text.Split(new[] { ',', ';' })?.ToList();

            //Find list of emails in cc
            var cc = CcEdit.Text.Split(new[] { ',', ';' })?.ToList();

            //Body of sent email
            string body = "";

            //Contact without email address can't be mailed
            if (string.IsNullOrEmpty(contact.EmailAddress))
            {
                // A contact without an address is skipped with a warning. No email is sent and no
                // history is recorded for it.
                Logger.Instance.Log(StringResources.Merge_NoEmailAddress, LogLevel.WARNING);
                return;
            }

            Logger.Instance.Log(StringResources.Merge_PreparingEmail + contact.EmailAddress);

            //Refresh expired tokens when email is not sent by smtp
            if (ConfigSetting.EmailType != EmailType.SMTP && DateTimeOffset.Now > AuthTokens.ExpiryTime)
            {
                // The refreshed tokens replace AuthTokens before InitEmail runs again, so the
                // email session logs in with the new tokens. SMTP output skips this because it
                // uses no tokens.
                AuthTokens = AuthManager.RefreshAndSaveTokens(ConfigSetting.EmailType, AuthTokens.RefreshToken);

                //Log into email
                eng = InitEmail(eng);
            }

            Logger.Instance.Log($"Sending to: {contact.EmailAddress}");

            //List of attachments
            List<string> attachments = new List<string>();
            // Every non-empty entry in AttachmentList is added as an extra attachment to each
            // email, next to the merged document.
            foreach (var entry in AttachmentList.Items)
            {
                string item = entry.ToString();

                //If item is empty
                if (string.IsNullOrEmpty(item)) continue;

                //Add item
                attachments.Add(item);
            }

            //Send email
            string sentFile = eng.SendEmailToContact(templateName, new List<string> { contact.EmailAddress }, cc, bcc,
                                                   SubjectEdit.Text, emailFile, false, "", out body, attachments);

            // By this point body has been filled through the out argument, and RecordHistory may
            // store it as history details.
            Logger.Instance.Log("Sent to: " + contact.EmailAddress);

            //Assign file that was attached
            emailFile = Path.ChangeExtension(emailFile, ".pdf");

            //Record event
            RecordHistory(contact, body, templateName, sentFile);

            //Delete sent file
            File.Delete(emailFile);
        }

        /// <summary>
        /// Creates an EmailSent history for the contact. The HistoryCombo selection decides
        /// whether the body and the sent file are kept.
        /// </summary>
        private void RecordHistory(Contact contact, string body, string attachmentName, string emailFile)
        {
            string regarding = SubjectEdit.Text;
            string details = "";
            Attachment attachment = null;

            // HistoryCombo index picks what the history keeps: 0 records nothing, 1 records the
            // subject only, 2 adds the email body as details, 3 attaches the sent file, and 4 adds
            // both body and file. Any other index records the subject with no details or file.
            switch (HistoryCombo.SelectedIndex)
            {
                // Index 0 returns before CreateHistory, so nothing is written for the contact.
                case 0 :

                    Logger.Instance.Log("History is not recorded");

                    return;
                case 1 :

                    details = "";

                    break;
                // The body stored here is the one returned by the send call.
                case 2 :

                    details = body;

                    break;
                // The file passed in is the one returned by SendEmailToContact, and attachmentName
                // is the template name without its extension.
                case 3 :

                    details = "";

                    //Attach file to history
                    attachment = App.ActFramework.SupplementalFileManager.CreateAttachment(AttachmentMate.History, emailFile, attachmentName, false);

                    break;
                case 4 :

                    details = body;

                    //Attach file to history
                    attachment = App.ActFramework.SupplementalFileManager.CreateAttachment(AttachmentMate.History, emailFile, attachmentName, false);

                    break;
            }

            // Start and end times are both DateTime.Now, and Update is needed to persist the
            // history record.
            Logger.Instance.Log("Recording event");

            //Assign history type
            HistoryType type = new HistoryType(SystemHistoryType.EmailSent);

            //Create history object for this email
            App.ActFramework.Histories.CreateHistory(contact, Guid.Empty, type, false, DateTime.Now, DateTime.Now,
                                                     regarding, details, attachment).Update();

            Logger.Instance.Log("Event recorded");
        }
        #endregion
    }
}
