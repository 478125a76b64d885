/*
 * A dialog that lists one comma-separated statistics line in a read-only two-column grid of name
 * and value. ShowProperties clears the grid and sets the title before it parses the line, so each
 * call replaces the previous contents.
 */
using System;
using System.Windows.Forms;

namespace DetectorThinClient
{
    /// <summary>
    /// Shows the statistics of the pattern window at a chart point: the line CalcPatternWindowStatistics keeps per
    /// timestamp (TimeStamp, Sample, then for windows 0..3 Avg, Std, Median, Max, Min, HighPointNormal,
    /// LowPointNormal, RatioAreaAboveBelow, FirstDerivative, SecondDerivative, P2N, N2P, Pos, Neg, CV1).
    /// </summary>
    public class frmPatternWindowsProperties : Form
    {
        static readonly string[] WindowColumns = { "Avg", "Std", "Median", "Max", "Min", "HighPointNormal", "LowPointNormal", "RatioAreaAboveBelow",
                                                    "FirstDerivative", "SecondDerivative", "P2N", "N2P", "Pos", "Neg", "CV1" };
        private DataGridView dgProperties;
        private DataGridViewTextBoxColumn clmProperty;
        private DataGridViewTextBoxColumn clmValue;

        public frmPatternWindowsProperties()
        {
            InitializeComponent();
        }

        public void ShowProperties(string timeStamp, string properties)
        {
            dgProperties.Rows.Clear();
            this.Text = "Pattern window properties : " + timeStamp;
            // A null line leaves an empty grid under the new title.
            if (properties == null)
                return;
            string[] values = properties.Split(',');
            for (int i = 0; i < values.Length; i++)
            {
                // An empty field is skipped, but i still advances, so the fields after it keep
                // their positional names.
                if (values[i].Equals(""))
                    continue;
                // Each window has 15 columns. For example, i = 2 gives Avg_0, i = 16 gives CV1_0
                // and i = 17 gives Avg_1. Fields past the fourth window continue as _4 and so on.
                string name = i == 0 ? "TimeStamp" : i == 1 ? "Sample" : WindowColumns[(i - 2) % WindowColumns.Length] + "_" + ((i - 2) / WindowColumns.Length).ToString();
                dgProperties.Rows.Add(name, values[i]);
            }
        }

        private void InitializeComponent()
        {
            this.dgProperties = new System.Windows.Forms.DataGridView();
            this.clmProperty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // dgProperties
            // 
            this.dgProperties.AllowUserToAddRows = false;
            this.dgProperties.AllowUserToDeleteRows = false;
            this.dgProperties.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgProperties.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmProperty,
            this.clmValue});
            this.dgProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgProperties.Location = new System.Drawing.Point(0, 0);
            this.dgProperties.Name = "dgProperties";
            this.dgProperties.ReadOnly = true;
            this.dgProperties.RowHeadersVisible = false;
            this.dgProperties.Size = new System.Drawing.Size(384, 561);
            this.dgProperties.TabIndex = 0;
            // 
            // clmProperty
            // 
            this.clmProperty.HeaderText = "Property";
            this.clmProperty.Name = "clmProperty";
            this.clmProperty.Width = 200;
            // 
            // clmValue
            // 
            this.clmValue.HeaderText = "Value";
            this.clmValue.Name = "clmValue";
            this.clmValue.Width = 160;
            // 
            // frmPatternWindowsProperties
            // 
            this.ClientSize = new System.Drawing.Size(384, 561);
            this.Controls.Add(this.dgProperties);
            this.Name = "frmPatternWindowsProperties";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pattern window properties";
            ((System.ComponentModel.ISupportInitialize)(this.dgProperties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
