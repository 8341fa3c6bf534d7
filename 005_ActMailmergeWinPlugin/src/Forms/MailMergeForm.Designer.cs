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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailMergeForm));
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(1362, 665);
            Controls.Add(ribbonForm1.winMainForm);
            IconOptions.Icon = (System.Drawing.Icon)resources.GetObject("MailMergeForm.IconOptions.Icon");
            IconOptions.SvgImage = Properties.Resources.Mail1;
            Name = "MailMergeForm";
            Ribbon = ribbonForm1;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            FormClosing += MailmergeForm_FormClosing;
            Load += winMainForm_Load;
            Shown += MailmergeForm_Shown;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
