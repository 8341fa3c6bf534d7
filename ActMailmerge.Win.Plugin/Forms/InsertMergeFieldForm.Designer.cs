namespace ActMailmerge.Win.Plugin.Forms
{
    partial class InsertMergeFieldForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertMergeFieldForm));
            this.lblRecordType = new DevExpress.XtraEditors.LabelControl();
            this.cbTables = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblFieldName = new DevExpress.XtraEditors.LabelControl();
            this.lbFields = new DevExpress.XtraEditors.ListBoxControl();
            this.btnInsert = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblRecordType
            // 
            this.lblRecordType.Location = new System.Drawing.Point(12, 12);
            this.lblRecordType.Name = "lblRecordType";
            this.lblRecordType.Size = new System.Drawing.Size(260, 13);
            this.lblRecordType.TabIndex = 0;
            this.lblRecordType.Text = "Record Type";
            // 
            // cbTables
            // 
            this.cbTables.Location = new System.Drawing.Point(12, 31);
            this.cbTables.Name = "cbTables";
            this.cbTables.Size = new System.Drawing.Size(260, 20);
            this.cbTables.TabIndex = 1;
            this.cbTables.SelectedIndexChanged += new System.EventHandler(this.cbTables_SelectedIndexChanged);
            // 
            // lblFieldName
            // 
            this.lblFieldName.Location = new System.Drawing.Point(12, 61);
            this.lblFieldName.Name = "lblFieldName";
            this.lblFieldName.Size = new System.Drawing.Size(260, 13);
            this.lblFieldName.TabIndex = 2;
            this.lblFieldName.Text = "Field Name";
            // 
            // lbFields
            // 
            this.lbFields.Location = new System.Drawing.Point(12, 80);
            this.lbFields.Name = "lbFields";
            this.lbFields.Size = new System.Drawing.Size(260, 240);
            this.lbFields.TabIndex = 3;
            this.lbFields.DoubleClick += new System.EventHandler(this.btnInsert_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.Location = new System.Drawing.Point(116, 330);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(75, 23);
            this.btnInsert.TabIndex = 4;
            this.btnInsert.Text = "Insert";
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(197, 330);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // InsertMergeFieldForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 365);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.lbFields);
            this.Controls.Add(this.lblFieldName);
            this.Controls.Add(this.cbTables);
            this.Controls.Add(this.lblRecordType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("InsertMergeFieldForm.IconOptions.Icon")));
            this.Name = "InsertMergeFieldForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Insert Merge Field";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.InsertMergeFieldForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblRecordType;
        private DevExpress.XtraEditors.ComboBoxEdit cbTables;
        private DevExpress.XtraEditors.LabelControl lblFieldName;
        private DevExpress.XtraEditors.ListBoxControl lbFields;
        private DevExpress.XtraEditors.SimpleButton btnInsert;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
