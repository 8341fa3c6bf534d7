/*
 * Builds the settings dialog in code: a general group, an account group whose three radio buttons
 * sit above a three-page tab control, and Save/Cancel buttons, with event handlers attached.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using DevExpress;
using DevExpress.Utils;
using DevExpress.XtraRichEdit;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;



namespace ActMailmerge.Win.Plugin.Forms
{
	public partial class SettingsForm : DevExpress.XtraBars.Ribbon.RibbonForm
	{
		/// <summary>
		/// Every BeginInit and SuspendLayout call is matched by an EndInit or ResumeLayout at the
		/// end. The TLS, SSL and auth checks share radio group 1, so only one can be checked, and
		/// TLS starts checked.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			Components = new System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
			formAssistant = new DevExpress.XtraBars.FormAssistant();
			ribbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
			saveButton = new DevExpress.XtraEditors.SimpleButton();
			cancelButton = new DevExpress.XtraEditors.SimpleButton();
			richEditBarController = new DevExpress.XtraRichEdit.UI.RichEditBarController(Components);
			settingsGroup = new DevExpress.XtraEditors.GroupControl();
			headerLabel = new DevExpress.XtraEditors.LabelControl();
			hostLabel = new DevExpress.XtraEditors.LabelControl();
			SmtpHostEdit = new DevExpress.XtraEditors.TextEdit();
			headerEdit = new DevExpress.XtraEditors.TextEdit();
			RadioOffice365 = new System.Windows.Forms.RadioButton();
			RadioGoogle = new System.Windows.Forms.RadioButton();
			SettingsTabs = new DevExpress.XtraTab.XtraTabControl();
			SmtpTabPage = new DevExpress.XtraTab.XtraTabPage();
			senderLabel = new DevExpress.XtraEditors.LabelControl();
			testSettingsButton = new DevExpress.XtraEditors.SimpleButton();
			SenderEdit = new DevExpress.XtraEditors.TextEdit();
			serverLabel = new DevExpress.XtraEditors.LabelControl();
			passwordLabel = new DevExpress.XtraEditors.LabelControl();
			useSslCheck = new DevExpress.XtraEditors.CheckEdit();
			SmtpUserEdit = new DevExpress.XtraEditors.TextEdit();
			RequiresAuthCheck = new DevExpress.XtraEditors.CheckEdit();
			emailLabel = new DevExpress.XtraEditors.LabelControl();
			useTlsCheck = new DevExpress.XtraEditors.CheckEdit();
			portLabel = new DevExpress.XtraEditors.LabelControl();
			SmtpPasswordEdit = new DevExpress.XtraEditors.TextEdit();
			SmtpPortEdit = new DevExpress.XtraEditors.SpinEdit();
			GoogleTabPage = new DevExpress.XtraTab.XtraTabPage();
			authorizeButton = new DevExpress.XtraEditors.SimpleButton();
			officeAuthButton = new System.Windows.Forms.Button();
			testSmtpButton = new DevExpress.XtraEditors.SimpleButton();
			officeProgressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
			Office365TabPage = new DevExpress.XtraTab.XtraTabPage();
			testConnectionButton = new DevExpress.XtraEditors.SimpleButton();
			CancelButton = new System.Windows.Forms.Button();
			revokeButton = new DevExpress.XtraEditors.SimpleButton();
			AuthProgressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
			RadioSmtp = new System.Windows.Forms.RadioButton();
			statusLabel = new System.Windows.Forms.Label();
			authGroup = new DevExpress.XtraEditors.GroupControl();
			statusBarItem = new DevExpress.XtraBars.BarStaticItem();
			ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
			((System.ComponentModel.ISupportInitialize)richEditBarController).BeginInit();
			((System.ComponentModel.ISupportInitialize)settingsGroup).BeginInit();
			settingsGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)SmtpHostEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)headerEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)SettingsTabs).BeginInit();
			SettingsTabs.SuspendLayout();
			SmtpTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)SenderEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)useSslCheck.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)SmtpUserEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)RequiresAuthCheck.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)useTlsCheck.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)SmtpPasswordEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)SmtpPortEdit.Properties).BeginInit();
			GoogleTabPage.SuspendLayout();
			Office365TabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)authGroup).BeginInit();
			authGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)ribbonControl).BeginInit();
			SuspendLayout();
			ribbonPage.Name = GetLocalizedText(38);
			ribbonPage.Text = GetLocalizedText(38);
			saveButton.Location = new System.Drawing.Point(529, 543);
			saveButton.Name = GetLocalizedText(15404);
			saveButton.Size = new System.Drawing.Size(75, 23);
			saveButton.TabIndex = 9;
			saveButton.Text = GetLocalizedText(15422);
			saveButton.Click += new System.EventHandler(btnSave_Click);
			cancelButton.Location = new System.Drawing.Point(610, 543);
			cancelButton.Name = GetLocalizedText(15436);
			cancelButton.Size = new System.Drawing.Size(75, 23);
			cancelButton.TabIndex = 10;
			cancelButton.Text = GetLocalizedText(15458);
			cancelButton.Click += new System.EventHandler(btnCancel_Click);
			settingsGroup.Controls.Add(headerLabel);
			settingsGroup.Controls.Add(hostLabel);
			settingsGroup.Controls.Add(SmtpHostEdit);
			settingsGroup.Controls.Add(headerEdit);
			settingsGroup.Location = new System.Drawing.Point(12, 48);
			settingsGroup.Name = GetLocalizedText(5062);
			settingsGroup.Size = new System.Drawing.Size(670, 122);
			settingsGroup.TabIndex = 45;
			settingsGroup.Text = GetLocalizedText(5062);
			headerLabel.Location = new System.Drawing.Point(18, 32);
			headerLabel.Name = GetLocalizedText(5788);
			headerLabel.Size = new System.Drawing.Size(64, 13);
			headerLabel.TabIndex = 0;
			headerLabel.Text = GetLocalizedText(15476);
			hostLabel.Location = new System.Drawing.Point(18, 77);
			hostLabel.Name = GetLocalizedText(5726);
			hostLabel.Size = new System.Drawing.Size(66, 13);
			hostLabel.TabIndex = 0;
			hostLabel.Text = GetLocalizedText(15504);
			SmtpHostEdit.Location = new System.Drawing.Point(18, 96);
			SmtpHostEdit.Name = GetLocalizedText(15534);
			SmtpHostEdit.Size = new System.Drawing.Size(233, 20);
			SmtpHostEdit.TabIndex = 1;
			headerEdit.Location = new System.Drawing.Point(18, 51);
			headerEdit.Name = GetLocalizedText(15566);
			headerEdit.Size = new System.Drawing.Size(233, 20);
			headerEdit.TabIndex = 0;
			RadioOffice365.AutoSize = true;
			RadioOffice365.Location = new System.Drawing.Point(81, 49);
			RadioOffice365.Name = GetLocalizedText(15596);
			RadioOffice365.Size = new System.Drawing.Size(58, 17);
			RadioOffice365.TabIndex = 42;
			RadioOffice365.Text = GetLocalizedText(15616);
			RadioOffice365.UseVisualStyleBackColor = true;
			RadioOffice365.CheckedChanged += new System.EventHandler(rbSMTP_CheckedChanged);
			RadioGoogle.AutoSize = true;
			RadioGoogle.Location = new System.Drawing.Point(150, 49);
			RadioGoogle.Name = GetLocalizedText(15632);
			RadioGoogle.Size = new System.Drawing.Size(69, 17);
			RadioGoogle.TabIndex = 41;
			RadioGoogle.Text = GetLocalizedText(15648);
			RadioGoogle.UseVisualStyleBackColor = true;
			RadioGoogle.CheckedChanged += new System.EventHandler(rbSMTP_CheckedChanged);
			SettingsTabs.Appearance.BackColor = GetControlBackColor();
			SettingsTabs.Appearance.Options.UseBackColor = true;
			SettingsTabs.Location = new System.Drawing.Point(15, 72);
			SettingsTabs.Name = GetLocalizedText(15670);
			SettingsTabs.SelectedTabPage = SmtpTabPage;
			SettingsTabs.Size = new System.Drawing.Size(634, 243);
			SettingsTabs.TabIndex = 44;
			SettingsTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[]
			{
				SmtpTabPage,
				GoogleTabPage,
				Office365TabPage
			});
			SmtpTabPage.Appearance.PageClient.BackColor = GetControlBackColor();
			SmtpTabPage.Appearance.PageClient.Options.UseBackColor = true;
			SmtpTabPage.Controls.Add(senderLabel);
			SmtpTabPage.Controls.Add(testSettingsButton);
			SmtpTabPage.Controls.Add(SenderEdit);
			SmtpTabPage.Controls.Add(serverLabel);
			SmtpTabPage.Controls.Add(passwordLabel);
			SmtpTabPage.Controls.Add(useSslCheck);
			SmtpTabPage.Controls.Add(SmtpUserEdit);
			SmtpTabPage.Controls.Add(RequiresAuthCheck);
			SmtpTabPage.Controls.Add(emailLabel);
			SmtpTabPage.Controls.Add(useTlsCheck);
			SmtpTabPage.Controls.Add(portLabel);
			SmtpTabPage.Controls.Add(SmtpPasswordEdit);
			SmtpTabPage.Controls.Add(SmtpPortEdit);
			SmtpTabPage.Name = GetLocalizedText(15720);
			SmtpTabPage.Size = new System.Drawing.Size(632, 218);
			SmtpTabPage.Text = GetLocalizedText(15734);
			senderLabel.Location = new System.Drawing.Point(16, 18);
			senderLabel.Name = GetLocalizedText(15746);
			senderLabel.Size = new System.Drawing.Size(74, 13);
			senderLabel.TabIndex = 7;
			senderLabel.Text = GetLocalizedText(15778);
			testSettingsButton.Location = new System.Drawing.Point(380, 13);
			testSettingsButton.Name = GetLocalizedText(15810);
			testSettingsButton.Size = new System.Drawing.Size(153, 23);
			testSettingsButton.TabIndex = 16;
			testSettingsButton.Text = GetLocalizedText(15852);
			testSettingsButton.Click += new System.EventHandler(btnTestSMTPSettings_Click);
			SenderEdit.Location = new System.Drawing.Point(141, 15);
			SenderEdit.Name = GetLocalizedText(15886);
			SenderEdit.Size = new System.Drawing.Size(233, 20);
			SenderEdit.TabIndex = 2;
			serverLabel.Location = new System.Drawing.Point(16, 96);
			serverLabel.Name = GetLocalizedText(15914);
			serverLabel.Size = new System.Drawing.Size(20, 13);
			serverLabel.TabIndex = 15;
			serverLabel.Text = GetLocalizedText(15946);
			passwordLabel.Location = new System.Drawing.Point(16, 44);
			passwordLabel.Name = GetLocalizedText(15958);
			passwordLabel.Size = new System.Drawing.Size(48, 13);
			passwordLabel.TabIndex = 6;
			passwordLabel.Text = GetLocalizedText(15990);
			useSslCheck.Location = new System.Drawing.Point(294, 119);
			useSslCheck.Name = GetLocalizedText(16010);
			useSslCheck.Properties.Caption = GetLocalizedText(16038);
			useSslCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			useSslCheck.Properties.RadioGroupIndex = 1;
			useSslCheck.Size = new System.Drawing.Size(75, 20);
			useSslCheck.TabIndex = 8;
			useSslCheck.TabStop = false;
			SmtpUserEdit.Location = new System.Drawing.Point(141, 41);
			SmtpUserEdit.Name = GetLocalizedText(16048);
			SmtpUserEdit.Size = new System.Drawing.Size(233, 20);
			SmtpUserEdit.TabIndex = 3;
			RequiresAuthCheck.Location = new System.Drawing.Point(218, 119);
			RequiresAuthCheck.Name = GetLocalizedText(16072);
			RequiresAuthCheck.Properties.Caption = GetLocalizedText(16100);
			RequiresAuthCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			RequiresAuthCheck.Properties.RadioGroupIndex = 1;
			RequiresAuthCheck.Size = new System.Drawing.Size(75, 20);
			RequiresAuthCheck.TabIndex = 7;
			RequiresAuthCheck.TabStop = false;
			emailLabel.Location = new System.Drawing.Point(16, 70);
			emailLabel.Name = GetLocalizedText(16110);
			emailLabel.Size = new System.Drawing.Size(46, 13);
			emailLabel.TabIndex = 5;
			emailLabel.Text = GetLocalizedText(16142);
			useTlsCheck.EditValue = true;
			useTlsCheck.Location = new System.Drawing.Point(141, 119);
			useTlsCheck.Name = GetLocalizedText(16162);
			useTlsCheck.Properties.Caption = GetLocalizedText(16182);
			useTlsCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			useTlsCheck.Properties.RadioGroupIndex = 1;
			useTlsCheck.Size = new System.Drawing.Size(54, 20);
			useTlsCheck.TabIndex = 6;
			portLabel.Location = new System.Drawing.Point(16, 122);
			portLabel.Name = GetLocalizedText(16194);
			portLabel.Size = new System.Drawing.Size(51, 13);
			portLabel.TabIndex = 4;
			portLabel.Text = GetLocalizedText(16226);
			SmtpPasswordEdit.Location = new System.Drawing.Point(141, 67);
			SmtpPasswordEdit.Name = GetLocalizedText(16250);
			SmtpPasswordEdit.Properties.UseSystemPasswordChar = true;
			SmtpPasswordEdit.Size = new System.Drawing.Size(233, 20);
			SmtpPasswordEdit.TabIndex = 4;
			SmtpPortEdit.EditValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			SmtpPortEdit.Location = new System.Drawing.Point(141, 93);
			SmtpPortEdit.Name = GetLocalizedText(16270);
			SmtpPortEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			SmtpPortEdit.Properties.IsFloatValue = false;
			SmtpPortEdit.Properties.MaskSettings.Set(GetLocalizedText(16296), GetLocalizedText(16308));
			SmtpPortEdit.Properties.MaxValue = new decimal(new int[]
			{
				65535,
				0,
				0,
				0
			});
			SmtpPortEdit.Properties.MinValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			SmtpPortEdit.Size = new System.Drawing.Size(100, 20);
			SmtpPortEdit.TabIndex = 5;
			GoogleTabPage.Appearance.PageClient.BackColor = GetControlBackColor();
			GoogleTabPage.Appearance.PageClient.Options.UseBackColor = true;
			GoogleTabPage.Controls.Add(authorizeButton);
			GoogleTabPage.Controls.Add(officeAuthButton);
			GoogleTabPage.Controls.Add(testSmtpButton);
			GoogleTabPage.Controls.Add(officeProgressPanel);
			GoogleTabPage.Name = GetLocalizedText(16318);
			GoogleTabPage.Size = new System.Drawing.Size(632, 218);
			GoogleTabPage.Text = GetLocalizedText(15648);
			authorizeButton.Location = new System.Drawing.Point(49, 46);
			authorizeButton.Name = GetLocalizedText(16342);
			authorizeButton.Size = new System.Drawing.Size(265, 23);
			authorizeButton.TabIndex = 22;
			authorizeButton.Text = GetLocalizedText(15852);
			authorizeButton.Click += new System.EventHandler(btnTestOffice_Click);
			officeAuthButton.Location = new System.Drawing.Point(138, 105);
			officeAuthButton.Name = GetLocalizedText(16372);
			officeAuthButton.Size = new System.Drawing.Size(75, 23);
			officeAuthButton.TabIndex = 21;
			officeAuthButton.Text = GetLocalizedText(16414);
			officeAuthButton.UseVisualStyleBackColor = true;
			officeAuthButton.Visible = false;
			officeAuthButton.Click += new System.EventHandler(btnCancelAuthOffice_Click);
			testSmtpButton.Location = new System.Drawing.Point(49, 17);
			testSmtpButton.Name = GetLocalizedText(16430);
			testSmtpButton.Size = new System.Drawing.Size(265, 23);
			testSmtpButton.TabIndex = 17;
			testSmtpButton.Text = GetLocalizedText(16456);
			testSmtpButton.Click += new System.EventHandler(btnAuthO365_Click);
			officeProgressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
			officeProgressPanel.Appearance.Options.UseBackColor = true;
			officeProgressPanel.Description = "";
			officeProgressPanel.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			officeProgressPanel.Caption = "";
			officeProgressPanel.Location = new System.Drawing.Point(6, 5);
			officeProgressPanel.Name = GetLocalizedText(16530);
			officeProgressPanel.Size = new System.Drawing.Size(465, 94);
			officeProgressPanel.TabIndex = 20;
			officeProgressPanel.Text = GetLocalizedText(16554);
			officeProgressPanel.Visible = false;
			officeProgressPanel.AnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Ring;
			Office365TabPage.Controls.Add(testConnectionButton);
			Office365TabPage.Controls.Add(CancelButton);
			Office365TabPage.Controls.Add(revokeButton);
			Office365TabPage.Controls.Add(AuthProgressPanel);
			Office365TabPage.Name = GetLocalizedText(16586);
			Office365TabPage.Size = new System.Drawing.Size(632, 218);
			Office365TabPage.Text = GetLocalizedText(15616);
			testConnectionButton.Location = new System.Drawing.Point(50, 47);
			testConnectionButton.Name = GetLocalizedText(16604);
			testConnectionButton.Size = new System.Drawing.Size(265, 23);
			testConnectionButton.TabIndex = 23;
			testConnectionButton.Text = GetLocalizedText(15852);
			testConnectionButton.Click += new System.EventHandler(btnTestGoogle_Click);
			CancelButton.Location = new System.Drawing.Point(138, 117);
			CancelButton.Name = GetLocalizedText(16634);
			CancelButton.Size = new System.Drawing.Size(75, 23);
			CancelButton.TabIndex = 22;
			CancelButton.Text = GetLocalizedText(16414);
			CancelButton.UseVisualStyleBackColor = true;
			CancelButton.Visible = false;
			CancelButton.Click += new System.EventHandler(btnCancelAuthGoogle_Click);
			revokeButton.Location = new System.Drawing.Point(50, 18);
			revokeButton.Name = GetLocalizedText(16676);
			revokeButton.Size = new System.Drawing.Size(265, 23);
			revokeButton.TabIndex = 18;
			revokeButton.Text = GetLocalizedText(16706);
			revokeButton.Click += new System.EventHandler(btnAuthGoogle_Click);
			AuthProgressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
			AuthProgressPanel.Appearance.Options.UseBackColor = true;
			AuthProgressPanel.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			AuthProgressPanel.Caption = GetLocalizedText(16774);
			AuthProgressPanel.Location = new System.Drawing.Point(5, 3);
			AuthProgressPanel.Name = GetLocalizedText(16810);
			AuthProgressPanel.Size = new System.Drawing.Size(465, 108);
			AuthProgressPanel.TabIndex = 21;
			AuthProgressPanel.Text = GetLocalizedText(16554);
			AuthProgressPanel.Visible = false;
			AuthProgressPanel.AnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Ring;
			RadioSmtp.AutoSize = true;
			RadioSmtp.Checked = true;
			RadioSmtp.Location = new System.Drawing.Point(20, 49);
			RadioSmtp.Name = GetLocalizedText(16834);
			RadioSmtp.Size = new System.Drawing.Size(51, 17);
			RadioSmtp.TabIndex = 40;
			RadioSmtp.TabStop = true;
			RadioSmtp.Text = GetLocalizedText(15734);
			RadioSmtp.UseVisualStyleBackColor = true;
			RadioSmtp.CheckedChanged += new System.EventHandler(rbSMTP_CheckedChanged);
			statusLabel.AutoSize = true;
			statusLabel.Location = new System.Drawing.Point(19, 30);
			statusLabel.Name = GetLocalizedText(16850);
			statusLabel.Size = new System.Drawing.Size(227, 13);
			statusLabel.TabIndex = 43;
			statusLabel.Text = GetLocalizedText(16878);
			authGroup.Controls.Add(statusLabel);
			authGroup.Controls.Add(RadioSmtp);
			authGroup.Controls.Add(SettingsTabs);
			authGroup.Controls.Add(RadioGoogle);
			authGroup.Controls.Add(RadioOffice365);
			authGroup.Location = new System.Drawing.Point(12, 190);
			authGroup.Name = GetLocalizedText(5010);
			authGroup.Size = new System.Drawing.Size(673, 329);
			authGroup.TabIndex = 46;
			authGroup.Text = GetLocalizedText(5010);
			statusBarItem.Caption = GetLocalizedText(96);
			statusBarItem.Id = 1;
			statusBarItem.Name = GetLocalizedText(96);
			ribbonControl.ExpandCollapseItem.Id = 0;
			ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[]
			{
				ribbonControl.ExpandCollapseItem,
				statusBarItem
			});
			ribbonControl.Location = new System.Drawing.Point(0, 0);
			ribbonControl.MaxItemId = 2;
			ribbonControl.Name = GetLocalizedText(64);
			ribbonControl.OptionsPageCategories.ShowCaptions = false;
			ribbonControl.PopupShowMode = DevExpress.XtraBars.PopupShowMode.Classic;
			ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
			ribbonControl.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
			ribbonControl.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
			ribbonControl.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
			ribbonControl.ShowMoreCommandsButton = DevExpress.Utils.DefaultBoolean.True;
			ribbonControl.ShowPageHeadersInFormCaption = DevExpress.Utils.DefaultBoolean.False;
			ribbonControl.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
			ribbonControl.ShowPageKeyTipsMode = DevExpress.XtraBars.Ribbon.ShowPageKeyTipsMode.Show;
			ribbonControl.ShowQatLocationSelector = false;
			ribbonControl.ShowToolbarCustomizeItem = false;
			ribbonControl.Size = new System.Drawing.Size(694, 32);
			ribbonControl.Toolbar.ShowCustomizeItem = false;
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(694, 578);
			Controls.Add(authGroup);
			Controls.Add(settingsGroup);
			Controls.Add(cancelButton);
			Controls.Add(saveButton);
			Controls.Add(ribbonControl);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			IconOptions.Icon = (System.Drawing.Icon)resources.GetObject(GetLocalizedText(16974));
			IconOptions.SvgImage = GetMailIcon();
			MaximizeBox = false;
			MinimizeBox = false;
			Name = GetLocalizedText(17036);
			Ribbon = ribbonControl;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = GetLocalizedText(17064);
			Load += new System.EventHandler(SettingsForm_Load);
			((System.ComponentModel.ISupportInitialize)richEditBarController).EndInit();
			((System.ComponentModel.ISupportInitialize)settingsGroup).EndInit();
			settingsGroup.ResumeLayout(false);
			settingsGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)SmtpHostEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)headerEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)SettingsTabs).EndInit();
			SettingsTabs.ResumeLayout(false);
			SmtpTabPage.ResumeLayout(false);
			SmtpTabPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)SenderEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)useSslCheck.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)SmtpUserEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)RequiresAuthCheck.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)useTlsCheck.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)SmtpPasswordEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)SmtpPortEdit.Properties).EndInit();
			GoogleTabPage.ResumeLayout(false);
			Office365TabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)authGroup).EndInit();
			authGroup.ResumeLayout(false);
			authGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)ribbonControl).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
