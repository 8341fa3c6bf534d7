namespace SilentInstall
{
    partial class Screen4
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Screen4));
            this.lblSerialHeader = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblSerialContent = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.lblSerialNum = new System.Windows.Forms.Label();
            this.lblS4Msg = new System.Windows.Forms.Label();
            this.txtSerialMsg = new System.Windows.Forms.TextBox();
            this.lblErrSerial = new System.Windows.Forms.Label();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.txtSerialNumber = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblSerialHeader
            // 
            resources.ApplyResources(this.lblSerialHeader, "lblSerialHeader");
            this.lblSerialHeader.Name = "lblSerialHeader";
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblSerialContent
            // 
            resources.ApplyResources(this.lblSerialContent, "lblSerialContent");
            this.lblSerialContent.Name = "lblSerialContent";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = Constants.btnCancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.Text = Constants.btnNext;
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.Text = Constants.btnBack;
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lblSerialNum
            // 
            resources.ApplyResources(this.lblSerialNum, "lblSerialNum");
            this.lblSerialNum.Name = "lblSerialNum";
            // 
            // lblS4Msg
            // 
            resources.ApplyResources(this.lblS4Msg, "lblS4Msg");
            this.lblS4Msg.Name = "lblS4Msg";
            // 
            // txtSerialMsg
            // 
            resources.ApplyResources(this.txtSerialMsg, "txtSerialMsg");
            this.txtSerialMsg.Name = "txtSerialMsg";
            this.txtSerialMsg.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtSerialMsg_PreviewKeyDown);
            // 
            // lblErrSerial
            // 
            resources.ApplyResources(this.lblErrSerial, "lblErrSerial");
            this.lblErrSerial.ForeColor = System.Drawing.Color.Red;
            this.lblErrSerial.Name = "lblErrSerial";
            // 
            // lblErrMsg
            // 
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // txtSerialNumber
            // 
            resources.ApplyResources(this.txtSerialNumber, "txtSerialNumber");
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSerialNumber_KeyPress);
            this.txtSerialNumber.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtSerialNumber_PreviewKeyDown);
            // 
            // Screen4
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtSerialNumber);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.lblErrSerial);
            this.Controls.Add(this.txtSerialMsg);
            this.Controls.Add(this.lblS4Msg);
            this.Controls.Add(this.lblSerialNum);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblSerialContent);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblSerialHeader);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Screen4";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Screen4_FormClosing);
            this.Load += new System.EventHandler(this.Screen4_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSerialHeader;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblSerialContent;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Label lblSerialNum;
        private System.Windows.Forms.Label lblS4Msg;
        private System.Windows.Forms.TextBox txtSerialMsg;
        private System.Windows.Forms.Label lblErrSerial;
        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.TextBox txtSerialNumber;
    }
}
