namespace DetectorThinClient
{
    partial class frmClassifiyEvent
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
            this.MultiSelectList = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPendingTimeStamp = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTriggerTimeStamp = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblClosingTimeStamp = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblClassificationTime = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSystemDescription = new System.Windows.Forms.TextBox();
            this.grpClassification = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbEventGroupClassification = new System.Windows.Forms.ComboBox();
            this.txtUserClassification = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtUserDescription = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.patternstext = new System.Windows.Forms.TextBox();
            this.cbIgrnorExistingStatus = new System.Windows.Forms.CheckBox();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.rbTrue = new System.Windows.Forms.RadioButton();
            this.rbFalse = new System.Windows.Forms.RadioButton();
            this.rbIgnore = new System.Windows.Forms.RadioButton();
            this.rbOther = new System.Windows.Forms.RadioButton();
            this.grpClassification.SuspendLayout();
            this.SuspendLayout();
            // 
            // MultiSelectList
            // 
            this.MultiSelectList.Location = new System.Drawing.Point(12, 12);
            this.MultiSelectList.Size = new System.Drawing.Size(460, 43);
            this.MultiSelectList.Name = "MultiSelectList";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 64);
            this.label1.Size = new System.Drawing.Size(80, 18);
            this.label1.Text = "Pending";
            this.label1.Name = "label1";
            // 
            // lblPendingTimeStamp
            // 
            this.lblPendingTimeStamp.Location = new System.Drawing.Point(96, 64);
            this.lblPendingTimeStamp.Size = new System.Drawing.Size(160, 18);
            this.lblPendingTimeStamp.Name = "lblPendingTimeStamp";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 84);
            this.label2.Size = new System.Drawing.Size(80, 18);
            this.label2.Text = "Trigger";
            this.label2.Name = "label2";
            // 
            // lblTriggerTimeStamp
            // 
            this.lblTriggerTimeStamp.Location = new System.Drawing.Point(96, 84);
            this.lblTriggerTimeStamp.Size = new System.Drawing.Size(160, 18);
            this.lblTriggerTimeStamp.Name = "lblTriggerTimeStamp";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 104);
            this.label3.Size = new System.Drawing.Size(80, 18);
            this.label3.Text = "Closing";
            this.label3.Name = "label3";
            // 
            // lblClosingTimeStamp
            // 
            this.lblClosingTimeStamp.Location = new System.Drawing.Point(96, 104);
            this.lblClosingTimeStamp.Size = new System.Drawing.Size(160, 18);
            this.lblClosingTimeStamp.Name = "lblClosingTimeStamp";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 124);
            this.label4.Size = new System.Drawing.Size(80, 18);
            this.label4.Text = "Classified";
            this.label4.Name = "label4";
            // 
            // lblClassificationTime
            // 
            this.lblClassificationTime.Location = new System.Drawing.Point(96, 124);
            this.lblClassificationTime.Size = new System.Drawing.Size(160, 18);
            this.lblClassificationTime.Name = "lblClassificationTime";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(270, 64);
            this.label5.Size = new System.Drawing.Size(200, 18);
            this.label5.Text = "System description";
            this.label5.Name = "label5";
            // 
            // txtSystemDescription
            // 
            this.txtSystemDescription.Location = new System.Drawing.Point(270, 84);
            this.txtSystemDescription.Size = new System.Drawing.Size(202, 60);
            this.txtSystemDescription.Multiline = true;
            this.txtSystemDescription.ReadOnly = true;
            this.txtSystemDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSystemDescription.Name = "txtSystemDescription";
            // 
            // grpClassification
            // 
            this.grpClassification.Location = new System.Drawing.Point(12, 150);
            this.grpClassification.Size = new System.Drawing.Size(460, 48);
            this.grpClassification.Text = "Classification";
            this.grpClassification.Name = "grpClassification";
            this.grpClassification.Controls.Add(this.rbTrue);
            this.grpClassification.Controls.Add(this.rbFalse);
            this.grpClassification.Controls.Add(this.rbIgnore);
            this.grpClassification.Controls.Add(this.rbOther);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 206);
            this.label6.Size = new System.Drawing.Size(80, 18);
            this.label6.Text = "Event group";
            this.label6.Name = "label6";
            // 
            // cmbEventGroupClassification
            // 
            this.cmbEventGroupClassification.Location = new System.Drawing.Point(96, 203);
            this.cmbEventGroupClassification.Size = new System.Drawing.Size(240, 21);
            this.cmbEventGroupClassification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEventGroupClassification.Name = "cmbEventGroupClassification";
            // 
            // txtUserClassification
            // 
            this.txtUserClassification.Location = new System.Drawing.Point(346, 203);
            this.txtUserClassification.Size = new System.Drawing.Size(126, 20);
            this.txtUserClassification.ReadOnly = true;
            this.txtUserClassification.Name = "txtUserClassification";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(12, 232);
            this.label7.Size = new System.Drawing.Size(200, 18);
            this.label7.Text = "User description";
            this.label7.Name = "label7";
            // 
            // txtUserDescription
            // 
            this.txtUserDescription.Location = new System.Drawing.Point(12, 252);
            this.txtUserDescription.Size = new System.Drawing.Size(460, 60);
            this.txtUserDescription.Multiline = true;
            this.txtUserDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtUserDescription.Name = "txtUserDescription";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(12, 318);
            this.label8.Size = new System.Drawing.Size(200, 18);
            this.label8.Text = "Patterns (one per line)";
            this.label8.Name = "label8";
            // 
            // patternstext
            // 
            this.patternstext.Location = new System.Drawing.Point(12, 338);
            this.patternstext.Size = new System.Drawing.Size(460, 60);
            this.patternstext.Multiline = true;
            this.patternstext.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.patternstext.Name = "patternstext";
            // 
            // cbIgrnorExistingStatus
            // 
            this.cbIgrnorExistingStatus.Location = new System.Drawing.Point(12, 408);
            this.cbIgrnorExistingStatus.Size = new System.Drawing.Size(260, 20);
            this.cbIgrnorExistingStatus.Text = "Ignore existing status (overwrite)";
            this.cbIgrnorExistingStatus.Name = "cbIgrnorExistingStatus";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(316, 406);
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.Text = "Update";
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(397, 406);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // rbTrue
            // 
            this.rbTrue.Location = new System.Drawing.Point(10, 18);
            this.rbTrue.Size = new System.Drawing.Size(105, 22);
            this.rbTrue.Text = "True event";
            this.rbTrue.Tag = "TP";
            this.rbTrue.Name = "rbTrue";
            this.rbTrue.CheckedChanged += new System.EventHandler(this.rbClassification_CheckedChanged);
            // 
            // rbFalse
            // 
            this.rbFalse.Location = new System.Drawing.Point(120, 18);
            this.rbFalse.Size = new System.Drawing.Size(105, 22);
            this.rbFalse.Text = "False alarm";
            this.rbFalse.Tag = "FP";
            this.rbFalse.Name = "rbFalse";
            this.rbFalse.CheckedChanged += new System.EventHandler(this.rbClassification_CheckedChanged);
            // 
            // rbIgnore
            // 
            this.rbIgnore.Location = new System.Drawing.Point(230, 18);
            this.rbIgnore.Size = new System.Drawing.Size(105, 22);
            this.rbIgnore.Text = "Ignore";
            this.rbIgnore.Tag = "FN";
            this.rbIgnore.Name = "rbIgnore";
            this.rbIgnore.CheckedChanged += new System.EventHandler(this.rbClassification_CheckedChanged);
            // 
            // rbOther
            // 
            this.rbOther.Location = new System.Drawing.Point(340, 18);
            this.rbOther.Size = new System.Drawing.Size(105, 22);
            this.rbOther.Text = "Other";
            this.rbOther.Tag = "OT";
            this.rbOther.Name = "rbOther";
            this.rbOther.CheckedChanged += new System.EventHandler(this.rbClassification_CheckedChanged);
            // 
            // frmClassifiyEvent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 441);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.cbIgrnorExistingStatus);
            this.Controls.Add(this.patternstext);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtUserDescription);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtUserClassification);
            this.Controls.Add(this.cmbEventGroupClassification);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.grpClassification);
            this.Controls.Add(this.txtSystemDescription);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblClassificationTime);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblClosingTimeStamp);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblTriggerTimeStamp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblPendingTimeStamp);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.MultiSelectList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmClassifiyEvent";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Event classification";
            this.grpClassification.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.ListBox MultiSelectList;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label lblPendingTimeStamp;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label lblTriggerTimeStamp;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label lblClosingTimeStamp;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label lblClassificationTime;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox txtSystemDescription;
        private System.Windows.Forms.GroupBox grpClassification;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.ComboBox cmbEventGroupClassification;
        public System.Windows.Forms.TextBox txtUserClassification;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.TextBox txtUserDescription;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox patternstext;
        public System.Windows.Forms.CheckBox cbIgrnorExistingStatus;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton rbTrue;
        private System.Windows.Forms.RadioButton rbFalse;
        private System.Windows.Forms.RadioButton rbIgnore;
        private System.Windows.Forms.RadioButton rbOther;
    }
}
