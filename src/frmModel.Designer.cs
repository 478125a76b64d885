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
            this.menuModel = new System.Windows.Forms.MenuStrip();
            this.mnuClassifyData = new System.Windows.Forms.ToolStripMenuItem();
            this.menuModel.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuModel
            // 
            this.menuModel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuClassifyData});
            this.menuModel.Location = new System.Drawing.Point(0, 0);
            this.menuModel.Name = "menuModel";
            this.menuModel.Size = new System.Drawing.Size(1200, 24);
            this.menuModel.TabIndex = 1;
            // 
            // mnuClassifyData
            // 
            this.mnuClassifyData.Name = "mnuClassifyData";
            this.mnuClassifyData.Text = "Classify data...";
            this.mnuClassifyData.Click += new System.EventHandler(this.mnuClassifyData_Click);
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
            this.Controls.Add(this.menuModel);
            this.MainMenuStrip = this.menuModel;
            this.Name = "frmModel";
            this.Text = "Model";
            this.menuModel.ResumeLayout(false);
            this.menuModel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TabControl tabModel;
        private System.Windows.Forms.MenuStrip menuModel;
        private System.Windows.Forms.ToolStripMenuItem mnuClassifyData;
    }
}
