namespace ActMailmerge.Win.Plugin.Forms
{
    partial class MailMergeForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailMergeForm));
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.homePage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.fileGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.fileOpenItem = new DevExpress.XtraRichEdit.UI.FileOpenItem();
            this.fileSaveItem = new DevExpress.XtraRichEdit.UI.FileSaveItem();
            this.fileSaveAsItem = new DevExpress.XtraRichEdit.UI.FileSaveAsItem();
            this.btnInsertMergeField = new DevExpress.XtraBars.BarButtonItem();
            this.editor = new DevExpress.XtraRichEdit.RichEditControl();
            this.richEditBarController1 = new DevExpress.XtraRichEdit.UI.RichEditBarController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.fileOpenItem,
            this.fileSaveItem,
            this.fileSaveAsItem,
            this.btnInsertMergeField});
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.Add(this.homePage);
            // 
            // homePage
            // 
            this.homePage.Groups.Add(this.fileGroup);
            this.homePage.Name = "Home";
            this.homePage.Text = "Home";
            // 
            // fileGroup
            // 
            this.fileGroup.ItemLinks.Add(this.fileOpenItem);
            this.fileGroup.ItemLinks.Add(this.fileSaveItem);
            this.fileGroup.ItemLinks.Add(this.fileSaveAsItem);
            this.fileGroup.ItemLinks.Add(this.btnInsertMergeField);
            this.fileGroup.Name = "fileGroup";
            // 
            // fileOpenItem
            // 
            this.fileOpenItem.Caption = "Open";
            this.fileOpenItem.Name = "fileOpenItem";
            // 
            // fileSaveItem
            // 
            this.fileSaveItem.Caption = "Save";
            this.fileSaveItem.Name = "fileSaveItem";
            // 
            // fileSaveAsItem
            // 
            this.fileSaveAsItem.Caption = "Save As";
            this.fileSaveAsItem.Name = "fileSaveAsItem";
            // 
            // btnInsertMergeField
            // 
            this.btnInsertMergeField.Caption = "Insert Merge Field";
            this.btnInsertMergeField.Name = "btnInsertMergeField";
            this.btnInsertMergeField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertMergeField_ItemClick);
            // 
            // editor
            // 
            this.editor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editor.Name = "editor";
            this.editor.ModifiedChanged += new System.EventHandler(this.editor_ModifiedChanged);
            // 
            // richEditBarController1
            // 
            this.richEditBarController1.BarItems.Add(this.fileOpenItem);
            this.richEditBarController1.BarItems.Add(this.fileSaveItem);
            this.richEditBarController1.BarItems.Add(this.fileSaveAsItem);
            this.richEditBarController1.Control = this.editor;
            // 
            // MailMergeForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(1362, 665);
            Controls.Add(editor);
            Controls.Add(ribbonControl1);
            IconOptions.Icon = (System.Drawing.Icon)resources.GetObject("MailMergeForm.IconOptions.Icon");
            IconOptions.SvgImage = Properties.Resources.Mail1;
            Name = "MailMergeForm";
            Ribbon = ribbonControl1;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            FormClosing += MailMergeForm_FormClosing;
            Load += MailMergeForm_Load;
            Shown += MailMergeForm_Shown;
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController1)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage homePage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup fileGroup;
        private DevExpress.XtraRichEdit.UI.FileOpenItem fileOpenItem;
        private DevExpress.XtraRichEdit.UI.FileSaveItem fileSaveItem;
        private DevExpress.XtraRichEdit.UI.FileSaveAsItem fileSaveAsItem;
        private DevExpress.XtraBars.BarButtonItem btnInsertMergeField;
        private DevExpress.XtraRichEdit.RichEditControl editor;
        private DevExpress.XtraRichEdit.UI.RichEditBarController richEditBarController1;
    }
}
