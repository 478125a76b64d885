namespace DetectorThinClient
{
    partial class frmModel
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
            this.tabModel = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // tabModel
            // 
            this.tabModel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabModel.Location = new System.Drawing.Point(0, 0);
            this.tabModel.Name = "tabModel";
            this.tabModel.Size = new System.Drawing.Size(1200, 760);
            this.tabModel.TabIndex = 0;
            // 
            // frmModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 760);
            this.Controls.Add(this.tabModel);
            this.Name = "frmModel";
            this.Text = "Model";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabModel;
    }
}
