namespace DralaLia.GUI
{
    partial class frmDataClassification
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataClassification));
            this.btnClassify = new System.Windows.Forms.Button();
            this.cbIgrnorExistingStatus = new System.Windows.Forms.CheckBox();
            this.dtTagToDate = new System.Windows.Forms.DateTimePicker();
            this.dtTagFromDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbTagValue = new System.Windows.Forms.ComboBox();
            this.txtSQLCondition = new System.Windows.Forms.TextBox();
            this.cbFromData = new System.Windows.Forms.CheckBox();
            this.cbToTimeStamp = new System.Windows.Forms.CheckBox();
            this.cbCondition = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnClassify
            // 
            this.btnClassify.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClassify.Image = ((System.Drawing.Image)(resources.GetObject("btnClassify.Image")));
            this.btnClassify.Location = new System.Drawing.Point(13, 382);
            this.btnClassify.Name = "btnClassify";
            this.btnClassify.Size = new System.Drawing.Size(45, 45);
            this.btnClassify.TabIndex = 40;
            this.btnClassify.UseVisualStyleBackColor = true;
            this.btnClassify.Click += new System.EventHandler(this.btnClassify_Click);
            // 
            // cbIgrnorExistingStatus
            // 
            this.cbIgrnorExistingStatus.AutoSize = true;
            this.cbIgrnorExistingStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbIgrnorExistingStatus.Location = new System.Drawing.Point(13, 354);
            this.cbIgrnorExistingStatus.Name = "cbIgrnorExistingStatus";
            this.cbIgrnorExistingStatus.Size = new System.Drawing.Size(199, 24);
            this.cbIgrnorExistingStatus.TabIndex = 39;
            this.cbIgrnorExistingStatus.Text = "Overwrite existing status";
            this.cbIgrnorExistingStatus.UseVisualStyleBackColor = true;
            // 
            // dtTagToDate
            // 
            this.dtTagToDate.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtTagToDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtTagToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTagToDate.Location = new System.Drawing.Point(279, 53);
            this.dtTagToDate.Name = "dtTagToDate";
            this.dtTagToDate.Size = new System.Drawing.Size(225, 29);
            this.dtTagToDate.TabIndex = 67;
            // 
            // dtTagFromDate
            // 
            this.dtTagFromDate.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtTagFromDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtTagFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTagFromDate.Location = new System.Drawing.Point(279, 8);
            this.dtTagFromDate.Name = "dtTagFromDate";
            this.dtTagFromDate.Size = new System.Drawing.Size(225, 29);
            this.dtTagFromDate.TabIndex = 66;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(137, 395);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(178, 24);
            this.label3.TabIndex = 70;
            this.label3.Text = "Classify as User Tag";
            // 
            // cmbTagValue
            // 
            this.cmbTagValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTagValue.FormattingEnabled = true;
            this.cmbTagValue.Items.AddRange(new object[] {
            "0 - OK",
            "1 - IGNORE",
            "2 - CLIBRATION",
            "3 - MISSED TRUE EVENT",
            "4 - ELECTRICAL POWER DOWN",
            "5 - MAINTENANCE"});
            this.cmbTagValue.Location = new System.Drawing.Point(322, 397);
            this.cmbTagValue.Name = "cmbTagValue";
            this.cmbTagValue.Size = new System.Drawing.Size(175, 21);
            this.cmbTagValue.TabIndex = 71;
            // 
            // txtSQLCondition
            // 
            this.txtSQLCondition.Location = new System.Drawing.Point(12, 125);
            this.txtSQLCondition.Multiline = true;
            this.txtSQLCondition.Name = "txtSQLCondition";
            this.txtSQLCondition.Size = new System.Drawing.Size(492, 229);
            this.txtSQLCondition.TabIndex = 73;
            // 
            // cbFromData
            // 
            this.cbFromData.AutoSize = true;
            this.cbFromData.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFromData.Location = new System.Drawing.Point(13, 8);
            this.cbFromData.Name = "cbFromData";
            this.cbFromData.Size = new System.Drawing.Size(195, 28);
            this.cbFromData.TabIndex = 74;
            this.cbFromData.Text = "From Time Stamp";
            this.cbFromData.UseVisualStyleBackColor = true;
            // 
            // cbToTimeStamp
            // 
            this.cbToTimeStamp.AutoSize = true;
            this.cbToTimeStamp.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbToTimeStamp.Location = new System.Drawing.Point(13, 42);
            this.cbToTimeStamp.Name = "cbToTimeStamp";
            this.cbToTimeStamp.Size = new System.Drawing.Size(171, 28);
            this.cbToTimeStamp.TabIndex = 75;
            this.cbToTimeStamp.Text = "To Time Stamp";
            this.cbToTimeStamp.UseVisualStyleBackColor = true;
            // 
            // cbCondition
            // 
            this.cbCondition.AutoSize = true;
            this.cbCondition.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCondition.Location = new System.Drawing.Point(13, 91);
            this.cbCondition.Name = "cbCondition";
            this.cbCondition.Size = new System.Drawing.Size(118, 28);
            this.cbCondition.TabIndex = 76;
            this.cbCondition.Text = "Condition";
            this.cbCondition.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(64, 382);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(45, 45);
            this.btnCancel.TabIndex = 79;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmDataClassification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 441);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cbCondition);
            this.Controls.Add(this.cbToTimeStamp);
            this.Controls.Add(this.cbFromData);
            this.Controls.Add(this.txtSQLCondition);
            this.Controls.Add(this.cmbTagValue);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtTagToDate);
            this.Controls.Add(this.dtTagFromDate);
            this.Controls.Add(this.btnClassify);
            this.Controls.Add(this.cbIgrnorExistingStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDataClassification";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data Classification";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnClassify;
        public System.Windows.Forms.CheckBox cbIgrnorExistingStatus;
        public System.Windows.Forms.DateTimePicker dtTagToDate;
        public System.Windows.Forms.DateTimePicker dtTagFromDate;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox cmbTagValue;
        public System.Windows.Forms.TextBox txtSQLCondition;
        public System.Windows.Forms.CheckBox cbFromData;
        public System.Windows.Forms.CheckBox cbToTimeStamp;
        public System.Windows.Forms.CheckBox cbCondition;
        private System.Windows.Forms.Button btnCancel;
    }
}
