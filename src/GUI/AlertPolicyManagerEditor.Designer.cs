namespace DetectorThinClient.GUI
{
    partial class AlertPolicyManagerEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertPolicyManagerEditor));
            this.dgAlertPolicy = new System.Windows.Forms.DataGridView();
            this.btnRunCreation = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.clbVariables = new System.Windows.Forms.CheckedListBox();
            this.cbActivateFilters = new System.Windows.Forms.CheckBox();
            this.cbShowOnlyActiveAlarms = new System.Windows.Forms.CheckBox();
            this.btnShowAlertPolicyTable = new System.Windows.Forms.Button();
            this.btnExport4Excel = new System.Windows.Forms.Button();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.cbFilterByDetector = new System.Windows.Forms.CheckBox();
            this.clbDetectors = new System.Windows.Forms.CheckedListBox();
            this.btnCopy = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnCopyToOtherModels = new System.Windows.Forms.Button();
            this.cbShowLearningResults = new System.Windows.Forms.CheckBox();
            this.btnAddPolicyItem = new System.Windows.Forms.Button();
            this.btnDeleteItem = new System.Windows.Forms.Button();
            this.btnEditPolicyItem = new System.Windows.Forms.Button();
            this.btnLearnDetectorsPerformence = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgAlertPolicy)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgAlertPolicy
            // 
            this.dgAlertPolicy.AllowUserToAddRows = false;
            this.dgAlertPolicy.AllowUserToDeleteRows = false;
            this.dgAlertPolicy.AllowUserToResizeColumns = false;
            this.dgAlertPolicy.AllowUserToResizeRows = false;
            this.dgAlertPolicy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgAlertPolicy.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgAlertPolicy.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgAlertPolicy.Location = new System.Drawing.Point(54, 4);
            this.dgAlertPolicy.Name = "dgAlertPolicy";
            this.dgAlertPolicy.ReadOnly = true;
            this.dgAlertPolicy.RowHeadersVisible = false;
            this.dgAlertPolicy.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgAlertPolicy.Size = new System.Drawing.Size(663, 547);
            this.dgAlertPolicy.TabIndex = 80;
            this.dgAlertPolicy.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgAlertPolicy_CellDoubleClick);
            // 
            // btnRunCreation
            // 
            this.btnRunCreation.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRunCreation.Image = ((System.Drawing.Image)(resources.GetObject("btnRunCreation.Image")));
            this.btnRunCreation.Location = new System.Drawing.Point(3, 453);
            this.btnRunCreation.Name = "btnRunCreation";
            this.btnRunCreation.Size = new System.Drawing.Size(45, 45);
            this.btnRunCreation.TabIndex = 84;
            this.btnRunCreation.UseVisualStyleBackColor = true;
            this.btnRunCreation.Click += new System.EventHandler(this.btnRunCreation_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.clbVariables);
            this.groupBox1.Controls.Add(this.cbActivateFilters);
            this.groupBox1.Location = new System.Drawing.Point(724, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(237, 276);
            this.groupBox1.TabIndex = 85;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filter detectors by variables";
            // 
            // clbVariables
            // 
            this.clbVariables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbVariables.CheckOnClick = true;
            this.clbVariables.FormattingEnabled = true;
            this.clbVariables.Location = new System.Drawing.Point(7, 50);
            this.clbVariables.Name = "clbVariables";
            this.clbVariables.Size = new System.Drawing.Size(224, 214);
            this.clbVariables.TabIndex = 0;
            this.clbVariables.MouseUp += new System.Windows.Forms.MouseEventHandler(this.clbVariables_MouseUp);
            // 
            // cbActivateFilters
            // 
            this.cbActivateFilters.AutoSize = true;
            this.cbActivateFilters.Location = new System.Drawing.Point(7, 27);
            this.cbActivateFilters.Name = "cbActivateFilters";
            this.cbActivateFilters.Size = new System.Drawing.Size(175, 17);
            this.cbActivateFilters.TabIndex = 87;
            this.cbActivateFilters.Text = "Activate filter by variable names";
            this.cbActivateFilters.UseVisualStyleBackColor = true;
            this.cbActivateFilters.CheckedChanged += new System.EventHandler(this.cbActivateFilters_CheckedChanged);
            // 
            // cbShowOnlyActiveAlarms
            // 
            this.cbShowOnlyActiveAlarms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbShowOnlyActiveAlarms.AutoSize = true;
            this.cbShowOnlyActiveAlarms.Location = new System.Drawing.Point(723, 503);
            this.cbShowOnlyActiveAlarms.Name = "cbShowOnlyActiveAlarms";
            this.cbShowOnlyActiveAlarms.Size = new System.Drawing.Size(135, 17);
            this.cbShowOnlyActiveAlarms.TabIndex = 88;
            this.cbShowOnlyActiveAlarms.Text = "Show only active alerts";
            this.cbShowOnlyActiveAlarms.UseVisualStyleBackColor = true;
            this.cbShowOnlyActiveAlarms.CheckedChanged += new System.EventHandler(this.cbShowOnlyActiveAlarms_CheckedChanged);
            // 
            // btnShowAlertPolicyTable
            // 
            this.btnShowAlertPolicyTable.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShowAlertPolicyTable.Image = ((System.Drawing.Image)(resources.GetObject("btnShowAlertPolicyTable.Image")));
            this.btnShowAlertPolicyTable.Location = new System.Drawing.Point(3, 153);
            this.btnShowAlertPolicyTable.Name = "btnShowAlertPolicyTable";
            this.btnShowAlertPolicyTable.Size = new System.Drawing.Size(45, 45);
            this.btnShowAlertPolicyTable.TabIndex = 89;
            this.btnShowAlertPolicyTable.UseVisualStyleBackColor = true;
            this.btnShowAlertPolicyTable.Click += new System.EventHandler(this.btnShowAlertPolicyTable_Click);
            // 
            // btnExport4Excel
            // 
            this.btnExport4Excel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport4Excel.Image = ((System.Drawing.Image)(resources.GetObject("btnExport4Excel.Image")));
            this.btnExport4Excel.Location = new System.Drawing.Point(3, 203);
            this.btnExport4Excel.Name = "btnExport4Excel";
            this.btnExport4Excel.Size = new System.Drawing.Size(45, 45);
            this.btnExport4Excel.TabIndex = 94;
            this.btnExport4Excel.UseVisualStyleBackColor = true;
            this.btnExport4Excel.Click += new System.EventHandler(this.btnExport4Excel_Click);
            // 
            // btnClearAll
            // 
            this.btnClearAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClearAll.Image = ((System.Drawing.Image)(resources.GetObject("btnClearAll.Image")));
            this.btnClearAll.Location = new System.Drawing.Point(3, 353);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(45, 45);
            this.btnClearAll.TabIndex = 145;
            this.btnClearAll.UseVisualStyleBackColor = true;
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectAll.Image")));
            this.btnSelectAll.Location = new System.Drawing.Point(3, 303);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(45, 45);
            this.btnSelectAll.TabIndex = 144;
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // cbFilterByDetector
            // 
            this.cbFilterByDetector.AutoSize = true;
            this.cbFilterByDetector.Location = new System.Drawing.Point(7, 19);
            this.cbFilterByDetector.Name = "cbFilterByDetector";
            this.cbFilterByDetector.Size = new System.Drawing.Size(171, 17);
            this.cbFilterByDetector.TabIndex = 146;
            this.cbFilterByDetector.Text = "Activate filter by detector types";
            this.cbFilterByDetector.UseVisualStyleBackColor = true;
            this.cbFilterByDetector.CheckedChanged += new System.EventHandler(this.cbFilterByDetector_CheckedChanged);
            // 
            // clbDetectors
            // 
            this.clbDetectors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbDetectors.CheckOnClick = true;
            this.clbDetectors.FormattingEnabled = true;
            this.clbDetectors.Location = new System.Drawing.Point(6, 42);
            this.clbDetectors.Name = "clbDetectors";
            this.clbDetectors.Size = new System.Drawing.Size(219, 169);
            this.clbDetectors.TabIndex = 147;
            this.clbDetectors.MouseUp += new System.Windows.Forms.MouseEventHandler(this.clbDetectors_MouseUp);
            // 
            // btnCopy
            // 
            this.btnCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
            this.btnCopy.Location = new System.Drawing.Point(3, 403);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(45, 45);
            this.btnCopy.TabIndex = 148;
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.cbFilterByDetector);
            this.groupBox2.Controls.Add(this.clbDetectors);
            this.groupBox2.Location = new System.Drawing.Point(724, 286);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(231, 212);
            this.groupBox2.TabIndex = 149;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Filter detectors by type";
            // 
            // btnCopyToOtherModels
            // 
            this.btnCopyToOtherModels.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopyToOtherModels.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyToOtherModels.Image")));
            this.btnCopyToOtherModels.Location = new System.Drawing.Point(3, 504);
            this.btnCopyToOtherModels.Name = "btnCopyToOtherModels";
            this.btnCopyToOtherModels.Size = new System.Drawing.Size(45, 45);
            this.btnCopyToOtherModels.TabIndex = 151;
            this.btnCopyToOtherModels.UseVisualStyleBackColor = true;
            this.btnCopyToOtherModels.Click += new System.EventHandler(this.btnCopyToOtherModels_Click);
            // 
            // cbShowLearningResults
            // 
            this.cbShowLearningResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbShowLearningResults.AutoSize = true;
            this.cbShowLearningResults.Location = new System.Drawing.Point(723, 526);
            this.cbShowLearningResults.Name = "cbShowLearningResults";
            this.cbShowLearningResults.Size = new System.Drawing.Size(121, 17);
            this.cbShowLearningResults.TabIndex = 152;
            this.cbShowLearningResults.Text = "Show learning result";
            this.cbShowLearningResults.UseVisualStyleBackColor = true;
            this.cbShowLearningResults.CheckedChanged += new System.EventHandler(this.cbShowLearningResults_CheckedChanged);
            // 
            // btnAddPolicyItem
            // 
            this.btnAddPolicyItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddPolicyItem.Image = ((System.Drawing.Image)(resources.GetObject("btnAddPolicyItem.Image")));
            this.btnAddPolicyItem.Location = new System.Drawing.Point(3, 3);
            this.btnAddPolicyItem.Name = "btnAddPolicyItem";
            this.btnAddPolicyItem.Size = new System.Drawing.Size(45, 45);
            this.btnAddPolicyItem.TabIndex = 81;
            this.btnAddPolicyItem.UseVisualStyleBackColor = true;
            this.btnAddPolicyItem.Click += new System.EventHandler(this.btnAddPolicyItem_Click);
            // 
            // btnDeleteItem
            // 
            this.btnDeleteItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeleteItem.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteItem.Image")));
            this.btnDeleteItem.Location = new System.Drawing.Point(3, 103);
            this.btnDeleteItem.Name = "btnDeleteItem";
            this.btnDeleteItem.Size = new System.Drawing.Size(45, 45);
            this.btnDeleteItem.TabIndex = 82;
            this.btnDeleteItem.UseVisualStyleBackColor = true;
            this.btnDeleteItem.Click += new System.EventHandler(this.btnDeleteItem_Click);
            // 
            // btnEditPolicyItem
            // 
            this.btnEditPolicyItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEditPolicyItem.Image = ((System.Drawing.Image)(resources.GetObject("btnEditPolicyItem.Image")));
            this.btnEditPolicyItem.Location = new System.Drawing.Point(3, 52);
            this.btnEditPolicyItem.Name = "btnEditPolicyItem";
            this.btnEditPolicyItem.Size = new System.Drawing.Size(45, 45);
            this.btnEditPolicyItem.TabIndex = 83;
            this.btnEditPolicyItem.UseVisualStyleBackColor = true;
            this.btnEditPolicyItem.Click += new System.EventHandler(this.btnEditPolicyItem_Click);
            // 
            // btnLearnDetectorsPerformence
            // 
            this.btnLearnDetectorsPerformence.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLearnDetectorsPerformence.Image = ((System.Drawing.Image)(resources.GetObject("btnLearnDetectorsPerformence.Image")));
            this.btnLearnDetectorsPerformence.Location = new System.Drawing.Point(3, 254);
            this.btnLearnDetectorsPerformence.Name = "btnLearnDetectorsPerformence";
            this.btnLearnDetectorsPerformence.Size = new System.Drawing.Size(45, 41);
            this.btnLearnDetectorsPerformence.TabIndex = 153;
            this.btnLearnDetectorsPerformence.UseVisualStyleBackColor = true;
            this.btnLearnDetectorsPerformence.Click += new System.EventHandler(this.btnLearnDetectorsPerformence_Click);
            // 
            // AlertPolicyManagerEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnLearnDetectorsPerformence);
            this.Controls.Add(this.cbShowLearningResults);
            this.Controls.Add(this.btnCopyToOtherModels);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnClearAll);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnExport4Excel);
            this.Controls.Add(this.btnShowAlertPolicyTable);
            this.Controls.Add(this.cbShowOnlyActiveAlarms);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnRunCreation);
            this.Controls.Add(this.btnEditPolicyItem);
            this.Controls.Add(this.btnDeleteItem);
            this.Controls.Add(this.btnAddPolicyItem);
            this.Controls.Add(this.dgAlertPolicy);
            this.Name = "AlertPolicyManagerEditor";
            this.Size = new System.Drawing.Size(964, 554);
            this.Load += new System.EventHandler(this.AlertPolicyManager_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgAlertPolicy)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView dgAlertPolicy;
        private System.Windows.Forms.Button btnRunCreation;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckedListBox clbVariables;
        private System.Windows.Forms.CheckBox cbActivateFilters;
        private System.Windows.Forms.CheckBox cbShowOnlyActiveAlarms;
        private System.Windows.Forms.Button btnShowAlertPolicyTable;
        private System.Windows.Forms.Button btnExport4Excel;
        private System.Windows.Forms.Button btnClearAll;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.CheckBox cbFilterByDetector;
        private System.Windows.Forms.CheckedListBox clbDetectors;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnCopyToOtherModels;
        private System.Windows.Forms.CheckBox cbShowLearningResults;
        private System.Windows.Forms.Button btnAddPolicyItem;
        private System.Windows.Forms.Button btnDeleteItem;
        private System.Windows.Forms.Button btnEditPolicyItem;
        private System.Windows.Forms.Button btnLearnDetectorsPerformence;
    }
}
