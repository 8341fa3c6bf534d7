using ActMailmerge.Localization;

namespace ActMailmerge.Win.Plugin.Forms
{
    partial class MergeWizardForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MergeWizardForm));
            this.Ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.Wizard = new DevExpress.XtraWizard.WizardControl();
            this.WelcomePage = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.TemplateSelectionPage = new DevExpress.XtraWizard.WizardPage();
            this.TemplateLabel = new DevExpress.XtraEditors.LabelControl();
            this.TemplatePathEdit = new DevExpress.XtraEditors.TextEdit();
            this.BrowseTemplateButton = new DevExpress.XtraEditors.SimpleButton();
            this.ContactsPage = new DevExpress.XtraWizard.WizardPage();
            this.ContactsGroup = new DevExpress.XtraEditors.GroupControl();
            this.CurrentContactCheck = new DevExpress.XtraEditors.CheckEdit();
            this.LookupCheck = new DevExpress.XtraEditors.CheckEdit();
            this.AllContactsCheck = new DevExpress.XtraEditors.CheckEdit();
            this.GroupCheck = new DevExpress.XtraEditors.CheckEdit();
            this.CompanyCheck = new DevExpress.XtraEditors.CheckEdit();
            this.RecordGroup = new DevExpress.XtraEditors.GroupControl();
            this.RecordCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.EmailOptionsPage = new DevExpress.XtraWizard.WizardPage();
            this.SubjectLabel = new DevExpress.XtraEditors.LabelControl();
            this.SubjectEdit = new DevExpress.XtraEditors.TextEdit();
            this.CcBccGroup = new DevExpress.XtraEditors.GroupControl();
            this.CcLabel = new DevExpress.XtraEditors.LabelControl();
            this.CcEdit = new DevExpress.XtraEditors.TextEdit();
            this.BccLabel = new DevExpress.XtraEditors.LabelControl();
            this.BccEdit = new DevExpress.XtraEditors.TextEdit();
            this.AddressSeparatorLabel = new DevExpress.XtraEditors.LabelControl();
            this.HistoryPage = new DevExpress.XtraWizard.WizardPage();
            this.HistoryLabel = new DevExpress.XtraEditors.LabelControl();
            this.HistoryCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.AttachmentsLabel = new DevExpress.XtraEditors.LabelControl();
            this.AttachmentList = new DevExpress.XtraEditors.ListBoxControl();
            this.AddAttachmentButton = new DevExpress.XtraEditors.SimpleButton();
            this.DeleteAttachmentButton = new DevExpress.XtraEditors.SimpleButton();
            this.PreviewPage = new DevExpress.XtraWizard.WizardPage();
            this.Editor = new DevExpress.XtraRichEdit.RichEditControl();
            this.ConfirmationPage = new DevExpress.XtraWizard.WizardPage();
            this.ConfirmationLabel = new DevExpress.XtraEditors.LabelControl();
            this.ProgressPage = new DevExpress.XtraWizard.WizardPage();
            this.ProgressLabel = new DevExpress.XtraEditors.LabelControl();
            this.ProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.CompletionPage = new DevExpress.XtraWizard.CompletionWizardPage();
            this.TemplatePage = new DevExpress.XtraWizard.WizardPage();
            this.SummaryLabel = new DevExpress.XtraEditors.LabelControl();
            this.BackButton = new DevExpress.XtraEditors.SimpleButton();
            this.NextButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.Ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Wizard)).BeginInit();
            this.Wizard.SuspendLayout();
            this.TemplateSelectionPage.SuspendLayout();
            this.ContactsPage.SuspendLayout();
            this.ContactsGroup.SuspendLayout();
            this.RecordGroup.SuspendLayout();
            this.EmailOptionsPage.SuspendLayout();
            this.CcBccGroup.SuspendLayout();
            this.HistoryPage.SuspendLayout();
            this.PreviewPage.SuspendLayout();
            this.ConfirmationPage.SuspendLayout();
            this.ProgressPage.SuspendLayout();
            this.TemplatePage.SuspendLayout();
            this.SuspendLayout();
            // 
            // Ribbon
            // 
            this.Ribbon.Name = "Ribbon";
            this.Ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.Ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.Ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            // 
            // Wizard
            // 
            this.Wizard.Controls.Add(this.WelcomePage);
            this.Wizard.Controls.Add(this.TemplateSelectionPage);
            this.Wizard.Controls.Add(this.ContactsPage);
            this.Wizard.Controls.Add(this.EmailOptionsPage);
            this.Wizard.Controls.Add(this.HistoryPage);
            this.Wizard.Controls.Add(this.PreviewPage);
            this.Wizard.Controls.Add(this.ConfirmationPage);
            this.Wizard.Controls.Add(this.ProgressPage);
            this.Wizard.Controls.Add(this.CompletionPage);
            this.Wizard.Controls.Add(this.TemplatePage);
            this.Wizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Wizard.Name = "Wizard";
            this.Wizard.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.WelcomePage,
            this.TemplateSelectionPage,
            this.ContactsPage,
            this.EmailOptionsPage,
            this.HistoryPage,
            this.PreviewPage,
            this.ConfirmationPage,
            this.ProgressPage,
            this.CompletionPage,
            this.TemplatePage});
            this.Wizard.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.Wizard_SelectedPageChanged);
            this.Wizard.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.Wizard_SelectedPageChanging);
            // 
            // WelcomePage
            // 
            this.WelcomePage.Name = "WelcomePage";
            this.WelcomePage.Text = Strings.MailMerge_LoadStrings_Mail_Merge;
            this.WelcomePage.IntroductionText = Strings.MailMerge_LoadStrings_Please_select_the_Contacts_for_the_mail_merge;
            // 
            // TemplateSelectionPage
            // 
            this.TemplateSelectionPage.Controls.Add(this.TemplateLabel);
            this.TemplateSelectionPage.Controls.Add(this.TemplatePathEdit);
            this.TemplateSelectionPage.Controls.Add(this.BrowseTemplateButton);
            this.TemplateSelectionPage.Name = "TemplateSelectionPage";
            this.TemplateSelectionPage.DescriptionText = Strings.MailMergeTemplate;
            // 
            // TemplateLabel
            // 
            this.TemplateLabel.Location = new System.Drawing.Point(13, 17);
            this.TemplateLabel.Name = "TemplateLabel";
            this.TemplateLabel.Size = new System.Drawing.Size(400, 13);
            this.TemplateLabel.TabIndex = 0;
            // 
            // TemplatePathEdit
            // 
            this.TemplatePathEdit.Location = new System.Drawing.Point(13, 40);
            this.TemplatePathEdit.Name = "TemplatePathEdit";
            this.TemplatePathEdit.Size = new System.Drawing.Size(440, 20);
            this.TemplatePathEdit.TabIndex = 1;
            // 
            // BrowseTemplateButton
            // 
            this.BrowseTemplateButton.Location = new System.Drawing.Point(459, 38);
            this.BrowseTemplateButton.Name = "BrowseTemplateButton";
            this.BrowseTemplateButton.Size = new System.Drawing.Size(90, 23);
            this.BrowseTemplateButton.TabIndex = 2;
            this.BrowseTemplateButton.Text = Strings.MailMerge_LoadStrings_Browse___;
            this.BrowseTemplateButton.Click += new System.EventHandler(this.btnBrowseTemplate_Click);
            // 
            // ContactsPage
            // 
            this.ContactsPage.Controls.Add(this.ContactsGroup);
            this.ContactsPage.Controls.Add(this.RecordGroup);
            this.ContactsPage.Name = "ContactsPage";
            // 
            // ContactsGroup
            // 
            this.ContactsGroup.Controls.Add(this.CurrentContactCheck);
            this.ContactsGroup.Controls.Add(this.LookupCheck);
            this.ContactsGroup.Controls.Add(this.AllContactsCheck);
            this.ContactsGroup.Controls.Add(this.GroupCheck);
            this.ContactsGroup.Controls.Add(this.CompanyCheck);
            this.ContactsGroup.Location = new System.Drawing.Point(13, 12);
            this.ContactsGroup.Name = "ContactsGroup";
            this.ContactsGroup.Size = new System.Drawing.Size(536, 160);
            this.ContactsGroup.TabIndex = 0;
            // 
            // CurrentContactCheck
            // 
            this.CurrentContactCheck.Checked = true;
            this.CurrentContactCheck.Location = new System.Drawing.Point(15, 28);
            this.CurrentContactCheck.Name = "CurrentContactCheck";
            this.CurrentContactCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.CurrentContactCheck.Properties.RadioGroupIndex = 0;
            this.CurrentContactCheck.Size = new System.Drawing.Size(500, 20);
            this.CurrentContactCheck.TabIndex = 0;
            this.CurrentContactCheck.CheckedChanged += new System.EventHandler(this.ContactTypeSelectionChanged);
            // 
            // LookupCheck
            // 
            this.LookupCheck.Location = new System.Drawing.Point(15, 53);
            this.LookupCheck.Name = "LookupCheck";
            this.LookupCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.LookupCheck.Properties.RadioGroupIndex = 0;
            this.LookupCheck.Size = new System.Drawing.Size(500, 20);
            this.LookupCheck.TabIndex = 1;
            this.LookupCheck.CheckedChanged += new System.EventHandler(this.ContactTypeSelectionChanged);
            // 
            // AllContactsCheck
            // 
            this.AllContactsCheck.Location = new System.Drawing.Point(15, 78);
            this.AllContactsCheck.Name = "AllContactsCheck";
            this.AllContactsCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.AllContactsCheck.Properties.RadioGroupIndex = 0;
            this.AllContactsCheck.Size = new System.Drawing.Size(500, 20);
            this.AllContactsCheck.TabIndex = 2;
            this.AllContactsCheck.CheckedChanged += new System.EventHandler(this.ContactTypeSelectionChanged);
            // 
            // GroupCheck
            // 
            this.GroupCheck.Location = new System.Drawing.Point(15, 103);
            this.GroupCheck.Name = "GroupCheck";
            this.GroupCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.GroupCheck.Properties.RadioGroupIndex = 0;
            this.GroupCheck.Size = new System.Drawing.Size(500, 20);
            this.GroupCheck.TabIndex = 3;
            this.GroupCheck.CheckedChanged += new System.EventHandler(this.ContactTypeSelectionChanged);
            // 
            // CompanyCheck
            // 
            this.CompanyCheck.Location = new System.Drawing.Point(15, 128);
            this.CompanyCheck.Name = "CompanyCheck";
            this.CompanyCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.CompanyCheck.Properties.RadioGroupIndex = 0;
            this.CompanyCheck.Size = new System.Drawing.Size(500, 20);
            this.CompanyCheck.TabIndex = 4;
            this.CompanyCheck.CheckedChanged += new System.EventHandler(this.ContactTypeSelectionChanged);
            // 
            // RecordGroup
            // 
            this.RecordGroup.Controls.Add(this.RecordCombo);
            this.RecordGroup.Enabled = false;
            this.RecordGroup.Location = new System.Drawing.Point(13, 182);
            this.RecordGroup.Name = "RecordGroup";
            this.RecordGroup.Size = new System.Drawing.Size(536, 62);
            this.RecordGroup.TabIndex = 1;
            // 
            // RecordCombo
            // 
            this.RecordCombo.Location = new System.Drawing.Point(15, 28);
            this.RecordCombo.Name = "RecordCombo";
            this.RecordCombo.Size = new System.Drawing.Size(500, 20);
            this.RecordCombo.TabIndex = 0;
            // 
            // EmailOptionsPage
            // 
            this.EmailOptionsPage.Controls.Add(this.SubjectLabel);
            this.EmailOptionsPage.Controls.Add(this.SubjectEdit);
            this.EmailOptionsPage.Controls.Add(this.CcBccGroup);
            this.EmailOptionsPage.Name = "EmailOptionsPage";
            // 
            // SubjectLabel
            // 
            this.SubjectLabel.Location = new System.Drawing.Point(13, 17);
            this.SubjectLabel.Name = "SubjectLabel";
            this.SubjectLabel.Size = new System.Drawing.Size(400, 13);
            this.SubjectLabel.TabIndex = 0;
            // 
            // SubjectEdit
            // 
            this.SubjectEdit.Location = new System.Drawing.Point(13, 36);
            this.SubjectEdit.Name = "SubjectEdit";
            this.SubjectEdit.Size = new System.Drawing.Size(536, 20);
            this.SubjectEdit.TabIndex = 1;
            // 
            // CcBccGroup
            // 
            this.CcBccGroup.Controls.Add(this.CcLabel);
            this.CcBccGroup.Controls.Add(this.CcEdit);
            this.CcBccGroup.Controls.Add(this.BccLabel);
            this.CcBccGroup.Controls.Add(this.BccEdit);
            this.CcBccGroup.Controls.Add(this.AddressSeparatorLabel);
            this.CcBccGroup.Location = new System.Drawing.Point(13, 70);
            this.CcBccGroup.Name = "CcBccGroup";
            this.CcBccGroup.Size = new System.Drawing.Size(536, 150);
            this.CcBccGroup.TabIndex = 2;
            // 
            // CcLabel
            // 
            this.CcLabel.Location = new System.Drawing.Point(15, 28);
            this.CcLabel.Name = "CcLabel";
            this.CcLabel.Size = new System.Drawing.Size(400, 13);
            this.CcLabel.TabIndex = 0;
            // 
            // CcEdit
            // 
            this.CcEdit.Location = new System.Drawing.Point(15, 46);
            this.CcEdit.Name = "CcEdit";
            this.CcEdit.Size = new System.Drawing.Size(500, 20);
            this.CcEdit.TabIndex = 1;
            // 
            // BccLabel
            // 
            this.BccLabel.Location = new System.Drawing.Point(15, 76);
            this.BccLabel.Name = "BccLabel";
            this.BccLabel.Size = new System.Drawing.Size(400, 13);
            this.BccLabel.TabIndex = 2;
            // 
            // BccEdit
            // 
            this.BccEdit.Location = new System.Drawing.Point(15, 94);
            this.BccEdit.Name = "BccEdit";
            this.BccEdit.Size = new System.Drawing.Size(500, 20);
            this.BccEdit.TabIndex = 3;
            // 
            // AddressSeparatorLabel
            // 
            this.AddressSeparatorLabel.Location = new System.Drawing.Point(15, 122);
            this.AddressSeparatorLabel.Name = "AddressSeparatorLabel";
            this.AddressSeparatorLabel.Size = new System.Drawing.Size(500, 13);
            this.AddressSeparatorLabel.TabIndex = 4;
            // 
            // HistoryPage
            // 
            this.HistoryPage.Controls.Add(this.HistoryLabel);
            this.HistoryPage.Controls.Add(this.HistoryCombo);
            this.HistoryPage.Controls.Add(this.AttachmentsLabel);
            this.HistoryPage.Controls.Add(this.AttachmentList);
            this.HistoryPage.Controls.Add(this.AddAttachmentButton);
            this.HistoryPage.Controls.Add(this.DeleteAttachmentButton);
            this.HistoryPage.Name = "HistoryPage";
            // 
            // HistoryLabel
            // 
            this.HistoryLabel.Location = new System.Drawing.Point(13, 17);
            this.HistoryLabel.Name = "HistoryLabel";
            this.HistoryLabel.Size = new System.Drawing.Size(400, 13);
            this.HistoryLabel.TabIndex = 0;
            // 
            // HistoryCombo
            // 
            this.HistoryCombo.Location = new System.Drawing.Point(13, 36);
            this.HistoryCombo.Name = "HistoryCombo";
            this.HistoryCombo.Size = new System.Drawing.Size(536, 20);
            this.HistoryCombo.TabIndex = 1;
            // 
            // AttachmentsLabel
            // 
            this.AttachmentsLabel.Location = new System.Drawing.Point(13, 70);
            this.AttachmentsLabel.Name = "AttachmentsLabel";
            this.AttachmentsLabel.Size = new System.Drawing.Size(536, 13);
            this.AttachmentsLabel.TabIndex = 2;
            this.AttachmentsLabel.Text = Strings.YouMayOptionallyIncludeAttachmentsInYourEmailBelow;
            // 
            // AttachmentList
            // 
            this.AttachmentList.Location = new System.Drawing.Point(13, 89);
            this.AttachmentList.Name = "AttachmentList";
            this.AttachmentList.Size = new System.Drawing.Size(440, 140);
            this.AttachmentList.TabIndex = 3;
            // 
            // AddAttachmentButton
            // 
            this.AddAttachmentButton.Location = new System.Drawing.Point(459, 89);
            this.AddAttachmentButton.Name = "AddAttachmentButton";
            this.AddAttachmentButton.Size = new System.Drawing.Size(90, 23);
            this.AddAttachmentButton.TabIndex = 4;
            this.AddAttachmentButton.Text = Strings.Add;
            this.AddAttachmentButton.Click += new System.EventHandler(this.btnAddAttachment_Click);
            // 
            // DeleteAttachmentButton
            // 
            this.DeleteAttachmentButton.Location = new System.Drawing.Point(459, 118);
            this.DeleteAttachmentButton.Name = "DeleteAttachmentButton";
            this.DeleteAttachmentButton.Size = new System.Drawing.Size(90, 23);
            this.DeleteAttachmentButton.TabIndex = 5;
            this.DeleteAttachmentButton.Text = Strings.Delete;
            this.DeleteAttachmentButton.Click += new System.EventHandler(this.btnDeleteAttachment_Click);
            // 
            // PreviewPage
            // 
            this.PreviewPage.Controls.Add(this.Editor);
            this.PreviewPage.Name = "PreviewPage";
            // 
            // Editor
            // 
            this.Editor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Editor.Name = "Editor";
            this.Editor.TabIndex = 0;
            // 
            // ConfirmationPage
            // 
            this.ConfirmationPage.Controls.Add(this.ConfirmationLabel);
            this.ConfirmationPage.Name = "ConfirmationPage";
            // 
            // ConfirmationLabel
            // 
            this.ConfirmationLabel.Location = new System.Drawing.Point(13, 17);
            this.ConfirmationLabel.Name = "ConfirmationLabel";
            this.ConfirmationLabel.Size = new System.Drawing.Size(536, 40);
            this.ConfirmationLabel.TabIndex = 0;
            // 
            // ProgressPage
            // 
            this.ProgressPage.Controls.Add(this.ProgressLabel);
            this.ProgressPage.Controls.Add(this.ProgressBar);
            this.ProgressPage.AllowBack = false;
            this.ProgressPage.AllowCancel = false;
            this.ProgressPage.AllowNext = false;
            this.ProgressPage.Name = "ProgressPage";
            // 
            // ProgressLabel
            // 
            this.ProgressLabel.Location = new System.Drawing.Point(13, 17);
            this.ProgressLabel.Name = "ProgressLabel";
            this.ProgressLabel.Size = new System.Drawing.Size(536, 13);
            this.ProgressLabel.TabIndex = 0;
            // 
            // ProgressBar
            // 
            this.ProgressBar.Location = new System.Drawing.Point(13, 45);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(536, 18);
            this.ProgressBar.TabIndex = 1;
            // 
            // CompletionPage
            // 
            this.CompletionPage.AllowBack = false;
            this.CompletionPage.Name = "CompletionPage";
            // 
            // TemplatePage
            // 
            this.TemplatePage.Controls.Add(this.SummaryLabel);
            this.TemplatePage.Controls.Add(this.BackButton);
            this.TemplatePage.Controls.Add(this.NextButton);
            this.TemplatePage.Name = "TemplatePage";
            // 
            // SummaryLabel
            // 
            this.SummaryLabel.Location = new System.Drawing.Point(13, 17);
            this.SummaryLabel.Name = "SummaryLabel";
            this.SummaryLabel.Size = new System.Drawing.Size(400, 13);
            this.SummaryLabel.TabIndex = 0;
            // 
            // BackButton
            // 
            this.BackButton.Location = new System.Drawing.Point(13, 40);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(75, 23);
            this.BackButton.TabIndex = 1;
            // 
            // NextButton
            // 
            this.NextButton.Location = new System.Drawing.Point(94, 40);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new System.Drawing.Size(75, 23);
            this.NextButton.TabIndex = 2;
            // 
            // MergeWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 460);
            this.Controls.Add(this.Wizard);
            this.Controls.Add(this.Ribbon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("MergeWizardForm.IconOptions.Icon")));
            this.IconOptions.SvgImage = global::ActMailmerge.Win.Plugin.Properties.Resources.Mail;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MergeWizardForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.MergeWizardForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Wizard)).EndInit();
            this.Wizard.ResumeLayout(false);
            this.TemplateSelectionPage.ResumeLayout(false);
            this.ContactsPage.ResumeLayout(false);
            this.ContactsGroup.ResumeLayout(false);
            this.RecordGroup.ResumeLayout(false);
            this.EmailOptionsPage.ResumeLayout(false);
            this.CcBccGroup.ResumeLayout(false);
            this.HistoryPage.ResumeLayout(false);
            this.PreviewPage.ResumeLayout(false);
            this.ConfirmationPage.ResumeLayout(false);
            this.ProgressPage.ResumeLayout(false);
            this.TemplatePage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl AttachmentsLabel;
        private DevExpress.XtraEditors.SimpleButton AddAttachmentButton;
        private DevExpress.XtraEditors.SimpleButton DeleteAttachmentButton;
    }
}
