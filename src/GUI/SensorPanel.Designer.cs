namespace DetectorThinClient.GUI
{
    partial class SensorPanel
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
            this.valuebox = new System.Windows.Forms.TextBox();
            this.lowbox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.highbox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.nametextbox = new System.Windows.Forms.TextBox();
            this.Details = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.StatLowTxt = new System.Windows.Forms.TextBox();
            this.StatHighTxt = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // valuebox
            // 
            this.valuebox.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valuebox.Location = new System.Drawing.Point(36, 46);
            this.valuebox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valuebox.Name = "valuebox";
            this.valuebox.Size = new System.Drawing.Size(135, 38);
            this.valuebox.TabIndex = 5;
            this.valuebox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lowbox
            // 
            this.lowbox.Location = new System.Drawing.Point(5, 117);
            this.lowbox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lowbox.Name = "lowbox";
            this.lowbox.Size = new System.Drawing.Size(81, 22);
            this.lowbox.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 94);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 17);
            this.label2.TabIndex = 6;
            this.label2.Text = "Low";
            // 
            // highbox
            // 
            this.highbox.Location = new System.Drawing.Point(113, 117);
            this.highbox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.highbox.Name = "highbox";
            this.highbox.Size = new System.Drawing.Size(81, 22);
            this.highbox.TabIndex = 9;
            this.highbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(157, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 17);
            this.label3.TabIndex = 8;
            this.label3.Text = "High";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Red;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Snow;
            this.label4.Location = new System.Drawing.Point(8, 201);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(15, 24);
            this.label4.TabIndex = 10;
            this.label4.Text = "!";
            this.label4.Visible = false;
            // 
            // nametextbox
            // 
            this.nametextbox.BackColor = System.Drawing.Color.Blue;
            this.nametextbox.ForeColor = System.Drawing.SystemColors.Window;
            this.nametextbox.Location = new System.Drawing.Point(12, 10);
            this.nametextbox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nametextbox.Name = "nametextbox";
            this.nametextbox.Size = new System.Drawing.Size(183, 22);
            this.nametextbox.TabIndex = 1;
            this.nametextbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Details
            // 
            this.Details.Location = new System.Drawing.Point(30, 198);
            this.Details.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Details.Name = "Details";
            this.Details.Size = new System.Drawing.Size(165, 33);
            this.Details.TabIndex = 11;
            this.Details.Text = "Details";
            this.Details.UseVisualStyleBackColor = true;
            this.Details.Visible = false;
            this.Details.Click += new System.EventHandler(this.Details_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 151);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 17);
            this.label1.TabIndex = 12;
            this.label1.Text = "StatLow";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(132, 151);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 17);
            this.label5.TabIndex = 13;
            this.label5.Text = "StatHigh";
            // 
            // StatLowTxt
            // 
            this.StatLowTxt.Location = new System.Drawing.Point(5, 171);
            this.StatLowTxt.Name = "StatLowTxt";
            this.StatLowTxt.Size = new System.Drawing.Size(81, 22);
            this.StatLowTxt.TabIndex = 14;
            // 
            // StatHighTxt
            // 
            this.StatHighTxt.Location = new System.Drawing.Point(113, 171);
            this.StatHighTxt.Name = "StatHighTxt";
            this.StatHighTxt.Size = new System.Drawing.Size(81, 22);
            this.StatHighTxt.TabIndex = 15;
            // 
            // SensorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.StatHighTxt);
            this.Controls.Add(this.StatLowTxt);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Details);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.highbox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lowbox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.valuebox);
            this.Controls.Add(this.nametextbox);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "SensorPanel";
            this.Size = new System.Drawing.Size(204, 238);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.TextBox valuebox;
        public System.Windows.Forms.TextBox lowbox;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox highbox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox nametextbox;
        private System.Windows.Forms.Button Details;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox StatLowTxt;
        public System.Windows.Forms.TextBox StatHighTxt;
    }
}
