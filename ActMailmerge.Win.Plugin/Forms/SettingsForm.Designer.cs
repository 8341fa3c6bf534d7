namespace ActMailmerge.Win.Plugin.Forms
{
    partial class SettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.formAssistant1 = new DevExpress.XtraBars.FormAssistant();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.richEditBarController1 = new DevExpress.XtraRichEdit.UI.RichEditBarController(this.components);
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.tbEmailAddress = new DevExpress.XtraEditors.TextEdit();
            this.tbDisplayName = new DevExpress.XtraEditors.TextEdit();
            this.rbGoogle = new System.Windows.Forms.RadioButton();
            this.rbO365 = new System.Windows.Forms.RadioButton();
            this.tabControlEmailSettings = new DevExpress.XtraTab.XtraTabControl();
            this.tSMTP = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.btnTestSMTPSettings = new DevExpress.XtraEditors.SimpleButton();
            this.tbSMTPServer = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.rbSMTPEncTLS = new DevExpress.XtraEditors.CheckEdit();
            this.tbSMTPUser = new DevExpress.XtraEditors.TextEdit();
            this.rbSMTPEncSSL = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.rbEncOff = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.tbSMTPPW = new DevExpress.XtraEditors.TextEdit();
            this.nudSMTPPort = new DevExpress.XtraEditors.SpinEdit();
            this.tMicrosoft = new DevExpress.XtraTab.XtraTabPage();
            this.btnTestOffice = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelAuthOffice = new System.Windows.Forms.Button();
            this.btnAuthO365 = new DevExpress.XtraEditors.SimpleButton();
            this.progOffice = new DevExpress.XtraWaitForm.ProgressPanel();
            this.tGoogle = new DevExpress.XtraTab.XtraTabPage();
            this.btnTestGoogle = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelAuthGoogle = new System.Windows.Forms.Button();
            this.btnAuthGoogle = new DevExpress.XtraEditors.SimpleButton();
            this.progGoogle = new DevExpress.XtraWaitForm.ProgressPanel();
            this.rbSMTP = new System.Windows.Forms.RadioButton();
            this.lblEmailType = new System.Windows.Forms.Label();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbEmailAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDisplayName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlEmailSettings)).BeginInit();
            this.tabControlEmailSettings.SuspendLayout();
            this.tSMTP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbSMTPServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSMTPEncTLS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSMTPUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSMTPEncSSL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbEncOff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSMTPPW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSMTPPort.Properties)).BeginInit();
            this.tMicrosoft.SuspendLayout();
            this.tGoogle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "ribbonPage2";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(529, 543);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(610, 543);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelControl7);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.tbEmailAddress);
            this.groupControl1.Controls.Add(this.tbDisplayName);
            this.groupControl1.Location = new System.Drawing.Point(12, 48);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(670, 122);
            this.groupControl1.TabIndex = 45;
            this.groupControl1.Text = "groupControl1";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(18, 32);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(64, 13);
            this.labelControl7.TabIndex = 0;
            this.labelControl7.Text = "Display Name";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(18, 77);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(66, 13);
            this.labelControl6.TabIndex = 0;
            this.labelControl6.Text = "Email Address";
            // 
            // tbEmailAddress
            // 
            this.tbEmailAddress.Location = new System.Drawing.Point(18, 96);
            this.tbEmailAddress.Name = "tbEmailAddress";
            this.tbEmailAddress.Size = new System.Drawing.Size(233, 20);
            this.tbEmailAddress.TabIndex = 1;
            // 
            // tbDisplayName
            // 
            this.tbDisplayName.Location = new System.Drawing.Point(18, 51);
            this.tbDisplayName.Name = "tbDisplayName";
            this.tbDisplayName.Size = new System.Drawing.Size(233, 20);
            this.tbDisplayName.TabIndex = 0;
            // 
            // rbGoogle
            // 
            this.rbGoogle.AutoSize = true;
            this.rbGoogle.Location = new System.Drawing.Point(81, 49);
            this.rbGoogle.Name = "rbGoogle";
            this.rbGoogle.Size = new System.Drawing.Size(58, 17);
            this.rbGoogle.TabIndex = 42;
            this.rbGoogle.Text = "Google";
            this.rbGoogle.UseVisualStyleBackColor = true;
            this.rbGoogle.CheckedChanged += new System.EventHandler(this.rbSMTP_CheckedChanged);
            // 
            // rbO365
            // 
            this.rbO365.AutoSize = true;
            this.rbO365.Location = new System.Drawing.Point(150, 49);
            this.rbO365.Name = "rbO365";
            this.rbO365.Size = new System.Drawing.Size(69, 17);
            this.rbO365.TabIndex = 41;
            this.rbO365.Text = "Microsoft";
            this.rbO365.UseVisualStyleBackColor = true;
            this.rbO365.CheckedChanged += new System.EventHandler(this.rbSMTP_CheckedChanged);
            // 
            // tabControlEmailSettings
            // 
            this.tabControlEmailSettings.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.tabControlEmailSettings.Appearance.Options.UseBackColor = true;
            this.tabControlEmailSettings.Location = new System.Drawing.Point(15, 72);
            this.tabControlEmailSettings.Name = "tabControlEmailSettings";
            this.tabControlEmailSettings.SelectedTabPage = this.tSMTP;
            this.tabControlEmailSettings.Size = new System.Drawing.Size(634, 243);
            this.tabControlEmailSettings.TabIndex = 44;
            this.tabControlEmailSettings.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tSMTP,
            this.tMicrosoft,
            this.tGoogle});
            // 
            // tSMTP
            // 
            this.tSMTP.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tSMTP.Appearance.PageClient.Options.UseBackColor = true;
            this.tSMTP.Controls.Add(this.labelControl13);
            this.tSMTP.Controls.Add(this.btnTestSMTPSettings);
            this.tSMTP.Controls.Add(this.tbSMTPServer);
            this.tSMTP.Controls.Add(this.labelControl14);
            this.tSMTP.Controls.Add(this.labelControl12);
            this.tSMTP.Controls.Add(this.rbSMTPEncTLS);
            this.tSMTP.Controls.Add(this.tbSMTPUser);
            this.tSMTP.Controls.Add(this.rbSMTPEncSSL);
            this.tSMTP.Controls.Add(this.labelControl11);
            this.tSMTP.Controls.Add(this.rbEncOff);
            this.tSMTP.Controls.Add(this.labelControl10);
            this.tSMTP.Controls.Add(this.tbSMTPPW);
            this.tSMTP.Controls.Add(this.nudSMTPPort);
            this.tSMTP.Name = "tSMTP";
            this.tSMTP.Size = new System.Drawing.Size(632, 218);
            this.tSMTP.Text = "SMTP";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(16, 18);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(74, 13);
            this.labelControl13.TabIndex = 7;
            this.labelControl13.Text = "Server Address";
            // 
            // btnTestSMTPSettings
            // 
            this.btnTestSMTPSettings.Location = new System.Drawing.Point(380, 13);
            this.btnTestSMTPSettings.Name = "btnTestSMTPSettings";
            this.btnTestSMTPSettings.Size = new System.Drawing.Size(153, 23);
            this.btnTestSMTPSettings.TabIndex = 16;
            this.btnTestSMTPSettings.Text = "Test Connection";
            this.btnTestSMTPSettings.Click += new System.EventHandler(this.btnTestSMTPSettings_Click);
            // 
            // tbSMTPServer
            // 
            this.tbSMTPServer.Location = new System.Drawing.Point(141, 15);
            this.tbSMTPServer.Name = "tbSMTPServer";
            this.tbSMTPServer.Size = new System.Drawing.Size(233, 20);
            this.tbSMTPServer.TabIndex = 2;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(16, 96);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(20, 13);
            this.labelControl14.TabIndex = 15;
            this.labelControl14.Text = "Port";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(16, 44);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(48, 13);
            this.labelControl12.TabIndex = 6;
            this.labelControl12.Text = "Username";
            // 
            // rbSMTPEncTLS
            // 
            this.rbSMTPEncTLS.Location = new System.Drawing.Point(294, 119);
            this.rbSMTPEncTLS.Name = "rbSMTPEncTLS";
            this.rbSMTPEncTLS.Properties.Caption = "TLS";
            this.rbSMTPEncTLS.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbSMTPEncTLS.Properties.RadioGroupIndex = 1;
            this.rbSMTPEncTLS.Size = new System.Drawing.Size(75, 20);
            this.rbSMTPEncTLS.TabIndex = 8;
            this.rbSMTPEncTLS.TabStop = false;
            // 
            // tbSMTPUser
            // 
            this.tbSMTPUser.Location = new System.Drawing.Point(141, 41);
            this.tbSMTPUser.Name = "tbSMTPUser";
            this.tbSMTPUser.Size = new System.Drawing.Size(233, 20);
            this.tbSMTPUser.TabIndex = 3;
            // 
            // rbSMTPEncSSL
            // 
            this.rbSMTPEncSSL.Location = new System.Drawing.Point(218, 119);
            this.rbSMTPEncSSL.Name = "rbSMTPEncSSL";
            this.rbSMTPEncSSL.Properties.Caption = "SSL";
            this.rbSMTPEncSSL.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbSMTPEncSSL.Properties.RadioGroupIndex = 1;
            this.rbSMTPEncSSL.Size = new System.Drawing.Size(75, 20);
            this.rbSMTPEncSSL.TabIndex = 7;
            this.rbSMTPEncSSL.TabStop = false;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(16, 70);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(46, 13);
            this.labelControl11.TabIndex = 5;
            this.labelControl11.Text = "Password";
            // 
            // rbEncOff
            // 
            this.rbEncOff.EditValue = true;
            this.rbEncOff.Location = new System.Drawing.Point(141, 119);
            this.rbEncOff.Name = "rbEncOff";
            this.rbEncOff.Properties.Caption = "None";
            this.rbEncOff.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbEncOff.Properties.RadioGroupIndex = 1;
            this.rbEncOff.Size = new System.Drawing.Size(54, 20);
            this.rbEncOff.TabIndex = 6;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(16, 122);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(51, 13);
            this.labelControl10.TabIndex = 4;
            this.labelControl10.Text = "Encryption";
            // 
            // tbSMTPPW
            // 
            this.tbSMTPPW.Location = new System.Drawing.Point(141, 67);
            this.tbSMTPPW.Name = "tbSMTPPW";
            this.tbSMTPPW.Properties.UseSystemPasswordChar = true;
            this.tbSMTPPW.Size = new System.Drawing.Size(233, 20);
            this.tbSMTPPW.TabIndex = 4;
            // 
            // nudSMTPPort
            // 
            this.nudSMTPPort.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSMTPPort.Location = new System.Drawing.Point(141, 93);
            this.nudSMTPPort.Name = "nudSMTPPort";
            this.nudSMTPPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.nudSMTPPort.Properties.IsFloatValue = false;
            this.nudSMTPPort.Properties.MaskSettings.Set("mask", "N00");
            this.nudSMTPPort.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudSMTPPort.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSMTPPort.Size = new System.Drawing.Size(100, 20);
            this.nudSMTPPort.TabIndex = 5;
            // 
            // tMicrosoft
            // 
            this.tMicrosoft.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tMicrosoft.Appearance.PageClient.Options.UseBackColor = true;
            this.tMicrosoft.Controls.Add(this.btnTestOffice);
            this.tMicrosoft.Controls.Add(this.btnCancelAuthOffice);
            this.tMicrosoft.Controls.Add(this.btnAuthO365);
            this.tMicrosoft.Controls.Add(this.progOffice);
            this.tMicrosoft.Name = "tMicrosoft";
            this.tMicrosoft.Size = new System.Drawing.Size(632, 218);
            this.tMicrosoft.Text = "Microsoft";
            // 
            // btnTestOffice
            // 
            this.btnTestOffice.Location = new System.Drawing.Point(49, 46);
            this.btnTestOffice.Name = "btnTestOffice";
            this.btnTestOffice.Size = new System.Drawing.Size(265, 23);
            this.btnTestOffice.TabIndex = 22;
            this.btnTestOffice.Text = "Test Connection";
            this.btnTestOffice.Click += new System.EventHandler(this.btnTestOffice_Click);
            // 
            // btnCancelAuthOffice
            // 
            this.btnCancelAuthOffice.Location = new System.Drawing.Point(138, 105);
            this.btnCancelAuthOffice.Name = "btnCancelAuthOffice";
            this.btnCancelAuthOffice.Size = new System.Drawing.Size(75, 23);
            this.btnCancelAuthOffice.TabIndex = 21;
            this.btnCancelAuthOffice.Text = "Cancel";
            this.btnCancelAuthOffice.UseVisualStyleBackColor = true;
            this.btnCancelAuthOffice.Visible = false;
            this.btnCancelAuthOffice.Click += new System.EventHandler(this.btnCancelAuthOffice_Click);
            // 
            // btnAuthO365
            // 
            this.btnAuthO365.Location = new System.Drawing.Point(49, 17);
            this.btnAuthO365.Name = "btnAuthO365";
            this.btnAuthO365.Size = new System.Drawing.Size(265, 23);
            this.btnAuthO365.TabIndex = 17;
            this.btnAuthO365.Text = "Sign in with your Microsoft Account";
            this.btnAuthO365.Click += new System.EventHandler(this.btnAuthO365_Click);
            // 
            // progOffice
            // 
            this.progOffice.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progOffice.Appearance.Options.UseBackColor = true;
            this.progOffice.Caption = "";
            this.progOffice.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.progOffice.Description = "";
            this.progOffice.Location = new System.Drawing.Point(6, 5);
            this.progOffice.Name = "progOffice";
            this.progOffice.Size = new System.Drawing.Size(465, 94);
            this.progOffice.TabIndex = 20;
            this.progOffice.Text = "progressPanel1";
            this.progOffice.Visible = false;
            this.progOffice.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Ring;
            // 
            // tGoogle
            // 
            this.tGoogle.Controls.Add(this.btnTestGoogle);
            this.tGoogle.Controls.Add(this.btnCancelAuthGoogle);
            this.tGoogle.Controls.Add(this.btnAuthGoogle);
            this.tGoogle.Controls.Add(this.progGoogle);
            this.tGoogle.Name = "tGoogle";
            this.tGoogle.Size = new System.Drawing.Size(632, 218);
            this.tGoogle.Text = "Google";
            // 
            // btnTestGoogle
            // 
            this.btnTestGoogle.Location = new System.Drawing.Point(50, 47);
            this.btnTestGoogle.Name = "btnTestGoogle";
            this.btnTestGoogle.Size = new System.Drawing.Size(265, 23);
            this.btnTestGoogle.TabIndex = 23;
            this.btnTestGoogle.Text = "Test Connection";
            this.btnTestGoogle.Click += new System.EventHandler(this.btnTestGoogle_Click);
            // 
            // btnCancelAuthGoogle
            // 
            this.btnCancelAuthGoogle.Location = new System.Drawing.Point(138, 117);
            this.btnCancelAuthGoogle.Name = "btnCancelAuthGoogle";
            this.btnCancelAuthGoogle.Size = new System.Drawing.Size(75, 23);
            this.btnCancelAuthGoogle.TabIndex = 22;
            this.btnCancelAuthGoogle.Text = "Cancel";
            this.btnCancelAuthGoogle.UseVisualStyleBackColor = true;
            this.btnCancelAuthGoogle.Visible = false;
            this.btnCancelAuthGoogle.Click += new System.EventHandler(this.btnCancelAuthGoogle_Click);
            // 
            // btnAuthGoogle
            // 
            this.btnAuthGoogle.Location = new System.Drawing.Point(50, 18);
            this.btnAuthGoogle.Name = "btnAuthGoogle";
            this.btnAuthGoogle.Size = new System.Drawing.Size(265, 23);
            this.btnAuthGoogle.TabIndex = 18;
            this.btnAuthGoogle.Text = "Sign in with your Google account";
            this.btnAuthGoogle.Click += new System.EventHandler(this.btnAuthGoogle_Click);
            // 
            // progGoogle
            // 
            this.progGoogle.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progGoogle.Appearance.Options.UseBackColor = true;
            this.progGoogle.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.progGoogle.Description = "Authorizing.....";
            this.progGoogle.Location = new System.Drawing.Point(5, 3);
            this.progGoogle.Name = "progGoogle";
            this.progGoogle.Size = new System.Drawing.Size(465, 108);
            this.progGoogle.TabIndex = 21;
            this.progGoogle.Text = "progressPanel1";
            this.progGoogle.Visible = false;
            this.progGoogle.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Ring;
            // 
            // rbSMTP
            // 
            this.rbSMTP.AutoSize = true;
            this.rbSMTP.Checked = true;
            this.rbSMTP.Location = new System.Drawing.Point(20, 49);
            this.rbSMTP.Name = "rbSMTP";
            this.rbSMTP.Size = new System.Drawing.Size(51, 17);
            this.rbSMTP.TabIndex = 40;
            this.rbSMTP.TabStop = true;
            this.rbSMTP.Text = "SMTP";
            this.rbSMTP.UseVisualStyleBackColor = true;
            this.rbSMTP.CheckedChanged += new System.EventHandler(this.rbSMTP_CheckedChanged);
            // 
            // lblEmailType
            // 
            this.lblEmailType.AutoSize = true;
            this.lblEmailType.Location = new System.Drawing.Point(19, 30);
            this.lblEmailType.Name = "lblEmailType";
            this.lblEmailType.Size = new System.Drawing.Size(227, 13);
            this.lblEmailType.TabIndex = 43;
            this.lblEmailType.Text = "Please select your email hosting provider type";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.lblEmailType);
            this.groupControl2.Controls.Add(this.rbSMTP);
            this.groupControl2.Controls.Add(this.tabControlEmailSettings);
            this.groupControl2.Controls.Add(this.rbO365);
            this.groupControl2.Controls.Add(this.rbGoogle);
            this.groupControl2.Location = new System.Drawing.Point(12, 190);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(673, 329);
            this.groupControl2.TabIndex = 46;
            this.groupControl2.Text = "groupControl2";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "barStaticItem1";
            this.barStaticItem1.Id = 1;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.barStaticItem1});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 2;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.OptionsPageCategories.ShowCaptions = false;
            this.ribbonControl1.PopupShowMode = DevExpress.XtraBars.PopupShowMode.Classic;
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowMoreCommandsButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ShowPageHeadersInFormCaption = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbonControl1.ShowPageKeyTipsMode = DevExpress.XtraBars.Ribbon.ShowPageKeyTipsMode.Hide;
            this.ribbonControl1.ShowQatLocationSelector = false;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(694, 32);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 578);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.ribbonControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("SettingsForm.IconOptions.Icon")));
            this.IconOptions.SvgImage = global::ActMailmerge.Win.Plugin.Properties.Resources.Mail;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.Ribbon = this.ribbonControl1;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Email Settings";
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbEmailAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDisplayName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlEmailSettings)).EndInit();
            this.tabControlEmailSettings.ResumeLayout(false);
            this.tSMTP.ResumeLayout(false);
            this.tSMTP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbSMTPServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSMTPEncTLS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSMTPUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSMTPEncSSL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbEncOff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSMTPPW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSMTPPort.Properties)).EndInit();
            this.tMicrosoft.ResumeLayout(false);
            this.tGoogle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.FormAssistant formAssistant1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraRichEdit.UI.RichEditBarController richEditBarController1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit tbEmailAddress;
        private DevExpress.XtraEditors.TextEdit tbDisplayName;
        private System.Windows.Forms.RadioButton rbGoogle;
        private System.Windows.Forms.RadioButton rbO365;
        private DevExpress.XtraTab.XtraTabControl tabControlEmailSettings;
        private DevExpress.XtraTab.XtraTabPage tSMTP;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.SimpleButton btnTestSMTPSettings;
        private DevExpress.XtraEditors.TextEdit tbSMTPServer;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.CheckEdit rbSMTPEncTLS;
        private DevExpress.XtraEditors.TextEdit tbSMTPUser;
        private DevExpress.XtraEditors.CheckEdit rbSMTPEncSSL;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.CheckEdit rbEncOff;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit tbSMTPPW;
        private DevExpress.XtraEditors.SpinEdit nudSMTPPort;
        private DevExpress.XtraTab.XtraTabPage tMicrosoft;
        private DevExpress.XtraEditors.SimpleButton btnTestOffice;
        private System.Windows.Forms.Button btnCancelAuthOffice;
        private DevExpress.XtraEditors.SimpleButton btnAuthO365;
        private DevExpress.XtraWaitForm.ProgressPanel progOffice;
        private DevExpress.XtraTab.XtraTabPage tGoogle;
        private DevExpress.XtraEditors.SimpleButton btnTestGoogle;
        private System.Windows.Forms.Button btnCancelAuthGoogle;
        private DevExpress.XtraEditors.SimpleButton btnAuthGoogle;
        private DevExpress.XtraWaitForm.ProgressPanel progGoogle;
        private System.Windows.Forms.RadioButton rbSMTP;
        private System.Windows.Forms.Label lblEmailType;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
    }
}
