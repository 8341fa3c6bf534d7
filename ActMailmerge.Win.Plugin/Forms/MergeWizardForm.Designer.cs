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
            this.ContentPage = new DevExpress.XtraWizard.WizardPage();
            this.InfoLabel = new DevExpress.XtraEditors.LabelControl();
            this.InputEdit = new DevExpress.XtraEditors.TextEdit();
            this.ActionButton = new DevExpress.XtraEditors.SimpleButton();
            this.OptionsPage = new DevExpress.XtraWizard.WizardPage();
            this.OptionsGroup = new DevExpress.XtraEditors.GroupControl();
            this.CompanyCheck = new DevExpress.XtraEditors.CheckEdit();
            this.ProgressCheck = new DevExpress.XtraEditors.CheckEdit();
            this.ContactCheck = new DevExpress.XtraEditors.CheckEdit();
            this.FourthOptionCheck = new DevExpress.XtraEditors.CheckEdit();
            this.FifthOptionCheck = new DevExpress.XtraEditors.CheckEdit();
            this.ChoiceGroup = new DevExpress.XtraEditors.GroupControl();
            this.ChoiceCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ReviewPage = new DevExpress.XtraWizard.WizardPage();
            this.DescriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.SubjectEdit = new DevExpress.XtraEditors.TextEdit();
            this.SenderGroup = new DevExpress.XtraEditors.GroupControl();
            this.SenderLabel = new DevExpress.XtraEditors.LabelControl();
            this.CcEdit = new DevExpress.XtraEditors.TextEdit();
            this.NameLabel = new DevExpress.XtraEditors.LabelControl();
            this.BccEdit = new DevExpress.XtraEditors.TextEdit();
            this.AddressLabel = new DevExpress.XtraEditors.LabelControl();
            this.SenderPage = new DevExpress.XtraWizard.WizardPage();
            this.ColumnLabel = new DevExpress.XtraEditors.LabelControl();
            this.AttachmentCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.AttachmentsLabel = new DevExpress.XtraEditors.LabelControl();
            this.RecipientList = new DevExpress.XtraEditors.ListBoxControl();
            this.AddAttachmentButton = new DevExpress.XtraEditors.SimpleButton();
            this.DeleteAttachmentButton = new DevExpress.XtraEditors.SimpleButton();
            this.ConfirmPage = new DevExpress.XtraWizard.WizardPage();
            this.Editor = new DevExpress.XtraRichEdit.RichEditControl();
            this.SendPage = new DevExpress.XtraWizard.WizardPage();
            this.SendLabel = new DevExpress.XtraEditors.LabelControl();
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
            this.ContentPage.SuspendLayout();
            this.OptionsPage.SuspendLayout();
            this.OptionsGroup.SuspendLayout();
            this.ChoiceGroup.SuspendLayout();
            this.ReviewPage.SuspendLayout();
            this.SenderGroup.SuspendLayout();
            this.SenderPage.SuspendLayout();
            this.ConfirmPage.SuspendLayout();
            this.SendPage.SuspendLayout();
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
            this.Wizard.Controls.Add(this.ContentPage);
            this.Wizard.Controls.Add(this.OptionsPage);
            this.Wizard.Controls.Add(this.ReviewPage);
            this.Wizard.Controls.Add(this.SenderPage);
            this.Wizard.Controls.Add(this.ConfirmPage);
            this.Wizard.Controls.Add(this.SendPage);
            this.Wizard.Controls.Add(this.ProgressPage);
            this.Wizard.Controls.Add(this.CompletionPage);
            this.Wizard.Controls.Add(this.TemplatePage);
            this.Wizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Wizard.Name = "Wizard";
            this.Wizard.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.WelcomePage,
            this.ContentPage,
            this.OptionsPage,
            this.ReviewPage,
            this.SenderPage,
            this.ConfirmPage,
            this.SendPage,
            this.ProgressPage,
            this.CompletionPage,
            this.TemplatePage});
            this.Wizard.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl1_SelectedPageChanged);
            this.Wizard.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl1_SelectedPageChanging);
            // 
            // WelcomePage
            // 
            this.WelcomePage.Name = "WelcomePage";
            this.WelcomePage.Text = Strings.MailMerge_LoadStrings_Mail_Merge;
            this.WelcomePage.IntroductionText = Strings.MailMerge_LoadStrings_Please_select_the_Contacts_for_the_mail_merge;
            // 
            // ContentPage
            // 
            this.ContentPage.Controls.Add(this.InfoLabel);
            this.ContentPage.Controls.Add(this.InputEdit);
            this.ContentPage.Controls.Add(this.ActionButton);
            this.ContentPage.Name = "ContentPage";
            this.ContentPage.DescriptionText = Strings.MailMergeTemplate;
            // 
            // InfoLabel
            // 
            this.InfoLabel.Location = new System.Drawing.Point(13, 17);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new System.Drawing.Size(400, 13);
            this.InfoLabel.TabIndex = 0;
            // 
            // InputEdit
            // 
            this.InputEdit.Location = new System.Drawing.Point(13, 40);
            this.InputEdit.Name = "InputEdit";
            this.InputEdit.Size = new System.Drawing.Size(440, 20);
            this.InputEdit.TabIndex = 1;
            // 
            // ActionButton
            // 
            this.ActionButton.Location = new System.Drawing.Point(459, 38);
            this.ActionButton.Name = "ActionButton";
            this.ActionButton.Size = new System.Drawing.Size(90, 23);
            this.ActionButton.TabIndex = 2;
            this.ActionButton.Text = Strings.MailMerge_LoadStrings_Browse___;
            this.ActionButton.Click += new System.EventHandler(this.btnBrowseTemplate_Click);
            // 
            // OptionsPage
            // 
            this.OptionsPage.Controls.Add(this.OptionsGroup);
            this.OptionsPage.Controls.Add(this.ChoiceGroup);
            this.OptionsPage.Name = "OptionsPage";
            // 
            // OptionsGroup
            // 
            this.OptionsGroup.Controls.Add(this.CompanyCheck);
            this.OptionsGroup.Controls.Add(this.ProgressCheck);
            this.OptionsGroup.Controls.Add(this.ContactCheck);
            this.OptionsGroup.Controls.Add(this.FourthOptionCheck);
            this.OptionsGroup.Controls.Add(this.FifthOptionCheck);
            this.OptionsGroup.Location = new System.Drawing.Point(13, 12);
            this.OptionsGroup.Name = "OptionsGroup";
            this.OptionsGroup.Size = new System.Drawing.Size(536, 160);
            this.OptionsGroup.TabIndex = 0;
            // 
            // CompanyCheck
            // 
            this.CompanyCheck.Checked = true;
            this.CompanyCheck.Location = new System.Drawing.Point(15, 28);
            this.CompanyCheck.Name = "CompanyCheck";
            this.CompanyCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.CompanyCheck.Properties.RadioGroupIndex = 0;
            this.CompanyCheck.Size = new System.Drawing.Size(500, 20);
            this.CompanyCheck.TabIndex = 0;
            this.CompanyCheck.CheckedChanged += new System.EventHandler(this.ContactTypSelectionChanged);
            // 
            // ProgressCheck
            // 
            this.ProgressCheck.Location = new System.Drawing.Point(15, 53);
            this.ProgressCheck.Name = "ProgressCheck";
            this.ProgressCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ProgressCheck.Properties.RadioGroupIndex = 0;
            this.ProgressCheck.Size = new System.Drawing.Size(500, 20);
            this.ProgressCheck.TabIndex = 1;
            this.ProgressCheck.CheckedChanged += new System.EventHandler(this.ContactTypSelectionChanged);
            // 
            // ContactCheck
            // 
            this.ContactCheck.Location = new System.Drawing.Point(15, 78);
            this.ContactCheck.Name = "ContactCheck";
            this.ContactCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ContactCheck.Properties.RadioGroupIndex = 0;
            this.ContactCheck.Size = new System.Drawing.Size(500, 20);
            this.ContactCheck.TabIndex = 2;
            this.ContactCheck.CheckedChanged += new System.EventHandler(this.ContactTypSelectionChanged);
            // 
            // FourthOptionCheck
            // 
            this.FourthOptionCheck.Location = new System.Drawing.Point(15, 103);
            this.FourthOptionCheck.Name = "FourthOptionCheck";
            this.FourthOptionCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.FourthOptionCheck.Properties.RadioGroupIndex = 0;
            this.FourthOptionCheck.Size = new System.Drawing.Size(500, 20);
            this.FourthOptionCheck.TabIndex = 3;
            this.FourthOptionCheck.CheckedChanged += new System.EventHandler(this.ContactTypSelectionChanged);
            // 
            // FifthOptionCheck
            // 
            this.FifthOptionCheck.Location = new System.Drawing.Point(15, 128);
            this.FifthOptionCheck.Name = "FifthOptionCheck";
            this.FifthOptionCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.FifthOptionCheck.Properties.RadioGroupIndex = 0;
            this.FifthOptionCheck.Size = new System.Drawing.Size(500, 20);
            this.FifthOptionCheck.TabIndex = 4;
            this.FifthOptionCheck.CheckedChanged += new System.EventHandler(this.ContactTypSelectionChanged);
            // 
            // ChoiceGroup
            // 
            this.ChoiceGroup.Controls.Add(this.ChoiceCombo);
            this.ChoiceGroup.Enabled = false;
            this.ChoiceGroup.Location = new System.Drawing.Point(13, 182);
            this.ChoiceGroup.Name = "ChoiceGroup";
            this.ChoiceGroup.Size = new System.Drawing.Size(536, 62);
            this.ChoiceGroup.TabIndex = 1;
            // 
            // ChoiceCombo
            // 
            this.ChoiceCombo.Location = new System.Drawing.Point(15, 28);
            this.ChoiceCombo.Name = "ChoiceCombo";
            this.ChoiceCombo.Size = new System.Drawing.Size(500, 20);
            this.ChoiceCombo.TabIndex = 0;
            // 
            // ReviewPage
            // 
            this.ReviewPage.Controls.Add(this.DescriptionLabel);
            this.ReviewPage.Controls.Add(this.SubjectEdit);
            this.ReviewPage.Controls.Add(this.SenderGroup);
            this.ReviewPage.Name = "ReviewPage";
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.Location = new System.Drawing.Point(13, 17);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(400, 13);
            this.DescriptionLabel.TabIndex = 0;
            // 
            // SubjectEdit
            // 
            this.SubjectEdit.Location = new System.Drawing.Point(13, 36);
            this.SubjectEdit.Name = "SubjectEdit";
            this.SubjectEdit.Size = new System.Drawing.Size(536, 20);
            this.SubjectEdit.TabIndex = 1;
            // 
            // SenderGroup
            // 
            this.SenderGroup.Controls.Add(this.SenderLabel);
            this.SenderGroup.Controls.Add(this.CcEdit);
            this.SenderGroup.Controls.Add(this.NameLabel);
            this.SenderGroup.Controls.Add(this.BccEdit);
            this.SenderGroup.Controls.Add(this.AddressLabel);
            this.SenderGroup.Location = new System.Drawing.Point(13, 70);
            this.SenderGroup.Name = "SenderGroup";
            this.SenderGroup.Size = new System.Drawing.Size(536, 150);
            this.SenderGroup.TabIndex = 2;
            // 
            // SenderLabel
            // 
            this.SenderLabel.Location = new System.Drawing.Point(15, 28);
            this.SenderLabel.Name = "SenderLabel";
            this.SenderLabel.Size = new System.Drawing.Size(400, 13);
            this.SenderLabel.TabIndex = 0;
            // 
            // CcEdit
            // 
            this.CcEdit.Location = new System.Drawing.Point(15, 46);
            this.CcEdit.Name = "CcEdit";
            this.CcEdit.Size = new System.Drawing.Size(500, 20);
            this.CcEdit.TabIndex = 1;
            // 
            // NameLabel
            // 
            this.NameLabel.Location = new System.Drawing.Point(15, 76);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(400, 13);
            this.NameLabel.TabIndex = 2;
            // 
            // BccEdit
            // 
            this.BccEdit.Location = new System.Drawing.Point(15, 94);
            this.BccEdit.Name = "BccEdit";
            this.BccEdit.Size = new System.Drawing.Size(500, 20);
            this.BccEdit.TabIndex = 3;
            // 
            // AddressLabel
            // 
            this.AddressLabel.Location = new System.Drawing.Point(15, 122);
            this.AddressLabel.Name = "AddressLabel";
            this.AddressLabel.Size = new System.Drawing.Size(500, 13);
            this.AddressLabel.TabIndex = 4;
            // 
            // SenderPage
            // 
            this.SenderPage.Controls.Add(this.ColumnLabel);
            this.SenderPage.Controls.Add(this.AttachmentCombo);
            this.SenderPage.Controls.Add(this.AttachmentsLabel);
            this.SenderPage.Controls.Add(this.RecipientList);
            this.SenderPage.Controls.Add(this.AddAttachmentButton);
            this.SenderPage.Controls.Add(this.DeleteAttachmentButton);
            this.SenderPage.Name = "SenderPage";
            // 
            // ColumnLabel
            // 
            this.ColumnLabel.Location = new System.Drawing.Point(13, 17);
            this.ColumnLabel.Name = "ColumnLabel";
            this.ColumnLabel.Size = new System.Drawing.Size(400, 13);
            this.ColumnLabel.TabIndex = 0;
            // 
            // AttachmentCombo
            // 
            this.AttachmentCombo.Location = new System.Drawing.Point(13, 36);
            this.AttachmentCombo.Name = "AttachmentCombo";
            this.AttachmentCombo.Size = new System.Drawing.Size(536, 20);
            this.AttachmentCombo.TabIndex = 1;
            // 
            // AttachmentsLabel
            // 
            this.AttachmentsLabel.Location = new System.Drawing.Point(13, 70);
            this.AttachmentsLabel.Name = "AttachmentsLabel";
            this.AttachmentsLabel.Size = new System.Drawing.Size(536, 13);
            this.AttachmentsLabel.TabIndex = 2;
            this.AttachmentsLabel.Text = Strings.YouMayOptionallyIncludeAttachmentsInYourEmailBelow;
            // 
            // RecipientList
            // 
            this.RecipientList.Location = new System.Drawing.Point(13, 89);
            this.RecipientList.Name = "RecipientList";
            this.RecipientList.Size = new System.Drawing.Size(440, 140);
            this.RecipientList.TabIndex = 3;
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
            // ConfirmPage
            // 
            this.ConfirmPage.Controls.Add(this.Editor);
            this.ConfirmPage.Name = "ConfirmPage";
            // 
            // Editor
            // 
            this.Editor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Editor.Name = "Editor";
            this.Editor.TabIndex = 0;
            // 
            // SendPage
            // 
            this.SendPage.Controls.Add(this.SendLabel);
            this.SendPage.Name = "SendPage";
            // 
            // SendLabel
            // 
            this.SendLabel.Location = new System.Drawing.Point(13, 17);
            this.SendLabel.Name = "SendLabel";
            this.SendLabel.Size = new System.Drawing.Size(536, 40);
            this.SendLabel.TabIndex = 0;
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
            this.ContentPage.ResumeLayout(false);
            this.OptionsPage.ResumeLayout(false);
            this.OptionsGroup.ResumeLayout(false);
            this.ChoiceGroup.ResumeLayout(false);
            this.ReviewPage.ResumeLayout(false);
            this.SenderGroup.ResumeLayout(false);
            this.SenderPage.ResumeLayout(false);
            this.ConfirmPage.ResumeLayout(false);
            this.SendPage.ResumeLayout(false);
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
