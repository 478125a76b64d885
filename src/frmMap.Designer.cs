namespace DetectorThinClient
{
    partial class frmMap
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
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuServerReports = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSpatialModels = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSPAObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAllMeasurements = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlarmsCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSiteIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPatterns = new System.Windows.Forms.ToolStripMenuItem();
            this.lvModels = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colDomain = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colAlarmStatus = new System.Windows.Forms.ColumnHeader();
            this.colLastRecord = new System.Windows.Forms.ColumnHeader();
            this.statusMain = new System.Windows.Forms.StatusStrip();
            this.lblLastConnection = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblSPALink = new System.Windows.Forms.ToolStripStatusLabel();
            this.tmrOneMinute = new System.Windows.Forms.Timer(this.components);
            this.menuMain.SuspendLayout();
            this.statusMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTools});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(900, 24);
            this.menuMain.TabIndex = 0;
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuServerReports,
            this.mnuSpatialModels,
            this.mnuSPAObjects,
            this.mnuAllMeasurements,
            this.mnuAlarmsCenter,
            this.mnuSiteIcon,
            this.mnuPatterns});
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Size = new System.Drawing.Size(46, 20);
            this.mnuTools.Text = "Tools";
            // 
            // mnuPatterns
            // 
            this.mnuPatterns.Name = "mnuPatterns";
            this.mnuPatterns.Size = new System.Drawing.Size(180, 22);
            this.mnuPatterns.Text = "Patterns";
            this.mnuPatterns.Click += new System.EventHandler(this.mnuPatterns_Click);
            // 
            // mnuServerReports
            // 
            this.mnuServerReports.Name = "mnuServerReports";
            this.mnuServerReports.Size = new System.Drawing.Size(180, 22);
            this.mnuServerReports.Text = "Server reports";
            this.mnuServerReports.Click += new System.EventHandler(this.mnuServerReports_Click);
            // 
            // mnuSpatialModels
            // 
            this.mnuSpatialModels.Name = "mnuSpatialModels";
            this.mnuSpatialModels.Size = new System.Drawing.Size(180, 22);
            this.mnuSpatialModels.Text = "Spatial models";
            this.mnuSpatialModels.Click += new System.EventHandler(this.mnuSpatialModels_Click);
            // 
            // mnuSPAObjects
            // 
            this.mnuSPAObjects.Name = "mnuSPAObjects";
            this.mnuSPAObjects.Size = new System.Drawing.Size(180, 22);
            this.mnuSPAObjects.Text = "SPA objects";
            this.mnuSPAObjects.Click += new System.EventHandler(this.mnuSPAObjects_Click);
            // 
            // mnuAllMeasurements
            // 
            this.mnuAllMeasurements.Name = "mnuAllMeasurements";
            this.mnuAllMeasurements.Size = new System.Drawing.Size(180, 22);
            this.mnuAllMeasurements.Text = "All measurements";
            this.mnuAllMeasurements.Click += new System.EventHandler(this.mnuAllMeasurements_Click);
            // 
            // mnuAlarmsCenter
            // 
            this.mnuAlarmsCenter.Name = "mnuAlarmsCenter";
            this.mnuAlarmsCenter.Size = new System.Drawing.Size(180, 22);
            this.mnuAlarmsCenter.Text = "Alarms center";
            this.mnuAlarmsCenter.Click += new System.EventHandler(this.mnuAlarmsCenter_Click);
            // 
            // mnuSiteIcon
            // 
            this.mnuSiteIcon.Name = "mnuSiteIcon";
            this.mnuSiteIcon.Size = new System.Drawing.Size(180, 22);
            this.mnuSiteIcon.Text = "Site icon";
            this.mnuSiteIcon.Click += new System.EventHandler(this.mnuSiteIcon_Click);
            // 
            // lvModels
            // 
            this.lvModels.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colDomain,
            this.colDescription,
            this.colStatus,
            this.colAlarmStatus,
            this.colLastRecord});
            this.lvModels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvModels.FullRowSelect = true;
            this.lvModels.HideSelection = false;
            this.lvModels.Location = new System.Drawing.Point(0, 24);
            this.lvModels.MultiSelect = false;
            this.lvModels.Name = "lvModels";
            this.lvModels.Size = new System.Drawing.Size(900, 454);
            this.lvModels.TabIndex = 1;
            this.lvModels.UseCompatibleStateImageBehavior = false;
            this.lvModels.View = System.Windows.Forms.View.Details;
            this.lvModels.DoubleClick += new System.EventHandler(this.lvModels_DoubleClick);
            // 
            // columns
            // 
            this.colName.Text = "Model";
            this.colName.Width = 160;
            this.colDomain.Text = "Domain";
            this.colDomain.Width = 110;
            this.colDescription.Text = "Description";
            this.colDescription.Width = 220;
            this.colStatus.Text = "Status";
            this.colStatus.Width = 60;
            this.colAlarmStatus.Text = "Alarm status";
            this.colAlarmStatus.Width = 110;
            this.colLastRecord.Text = "Last record";
            this.colLastRecord.Width = 130;
            // 
            // statusMain
            // 
            this.statusMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblLastConnection,
            this.lblSPALink});
            this.statusMain.Location = new System.Drawing.Point(0, 478);
            this.statusMain.Name = "statusMain";
            this.statusMain.Size = new System.Drawing.Size(900, 22);
            this.statusMain.TabIndex = 2;
            // 
            // lblLastConnection
            // 
            this.lblLastConnection.Name = "lblLastConnection";
            this.lblLastConnection.Size = new System.Drawing.Size(300, 17);
            // 
            // lblSPALink
            // 
            this.lblSPALink.Name = "lblSPALink";
            this.lblSPALink.Size = new System.Drawing.Size(300, 17);
            // 
            // tmrOneMinute
            // 
            this.tmrOneMinute.Enabled = true;
            this.tmrOneMinute.Interval = 60000;
            this.tmrOneMinute.Tick += new System.EventHandler(this.tmrOneMinute_Tick);
            // 
            // frmMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.lvModels);
            this.Controls.Add(this.statusMain);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.Name = "frmMap";
            this.Text = "Detector Thin Client";
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.statusMain.ResumeLayout(false);
            this.statusMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuTools;
        private System.Windows.Forms.ToolStripMenuItem mnuServerReports;
        private System.Windows.Forms.ToolStripMenuItem mnuSpatialModels;
        private System.Windows.Forms.ToolStripMenuItem mnuSPAObjects;
        private System.Windows.Forms.ToolStripMenuItem mnuAllMeasurements;
        private System.Windows.Forms.ToolStripMenuItem mnuAlarmsCenter;
        private System.Windows.Forms.ToolStripMenuItem mnuSiteIcon;
        private System.Windows.Forms.ToolStripMenuItem mnuPatterns;
        private System.Windows.Forms.ListView lvModels;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colDomain;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.ColumnHeader colStatus;
        private System.Windows.Forms.ColumnHeader colAlarmStatus;
        private System.Windows.Forms.ColumnHeader colLastRecord;
        private System.Windows.Forms.StatusStrip statusMain;
        private System.Windows.Forms.ToolStripStatusLabel lblLastConnection;
        private System.Windows.Forms.ToolStripStatusLabel lblSPALink;
        private System.Windows.Forms.Timer tmrOneMinute;
    }
}
