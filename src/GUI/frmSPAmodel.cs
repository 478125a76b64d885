/*
 * Fills a grid with the rows of the SPAObjects table when the form loads. The owning Program's
 * database manager supplies a connection slot and a data reader, and its log manager records
 * failures. InitializeComponent wires the Load event to LoadData, so the grid columns exist before
 * any row is added.
 */
using System;
using System.Windows.Forms;


using System.Threading;
using System.Net.Sockets;
using ChartDirector;
using System.Collections.Generic;
using System.Security;

namespace DetectorThinClient.GUI
{
	/// <summary>
	/// Summary description for frmSPAmodel.
	/// </summary>
	public class frmSPAmodel : System.Windows.Forms.Form
	{
        
        /// <summary>
        /// Supplies myDBManager, myLogManager and DBIsOpen. It must be non-null when the form
        /// loads, because LoadData uses it without a check.
        /// </summary>
        Program owner = null;

		private System.Windows.Forms.DataGridView SPAgrid;
		private System.Windows.Forms.DataGridViewTextBoxColumn Id;
		private System.Windows.Forms.DataGridViewTextBoxColumn SPAObjectType;
		private System.Windows.Forms.DataGridViewTextBoxColumn StationAName;
		private System.Windows.Forms.DataGridViewTextBoxColumn StationBName;
		private System.Windows.Forms.DataGridViewTextBoxColumn StationCName;
		private System.Windows.Forms.DataGridViewTextBoxColumn SPACluster;
		private System.Windows.Forms.DataGridViewTextBoxColumn SPAStatus;
		private System.Windows.Forms.DataGridViewTextBoxColumn SPAMeasurement1;
		private System.Windows.Forms.DataGridViewTextBoxColumn SPAMeasurement2;
		private System.Windows.Forms.DataGridViewTextBoxColumn SPAMeasurement3;
		private System.Windows.Forms.DataGridViewTextBoxColumn SPAXMLDetails;
        private System.Windows.Forms.DataGridViewTextBoxColumn SPADescription;
        private System.ComponentModel.IContainer components = null;

        public frmSPAmodel(Program obj)
		{
            owner = obj;
			InitializeComponent();
		}

        private void frmSPAmodel_Load(object sender, EventArgs e)
        {
            LoadData();
        }
        /// <summary>
        /// Copies twelve named fields of each record into a string array and appends one grid row
        /// per record. The slot from GetFreeDBConn goes back through FreeDBConn after reading, and
        /// exceptions are logged as critical and shown.
        /// </summary>
        private void LoadData()
            {
                int cnt = -1;
                string sql = "";
                System.Data.SqlClient.SqlDataReader reader = null;
                bool bRes = false;
                // One buffer serves every row. Strings are immutable, so reassigning its elements
                // does not change rows already added.
                string[] strAr = new string[12];

                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // A result of -1 means no slot was obtained, and the owner's DBIsOpen flag
                    // records that.
                    cnt = owner.myDBManager.GetFreeDBConn("GetSpatialModelsData", "SpatialModels");
                    if (cnt == -1)
                        owner.DBIsOpen = false;
                    else
                        owner.DBIsOpen = true;

                    // The nolock hint makes SQL Server read without shared locks, so uncommitted
                    // rows can appear.
                    sql = "SELECT * from SPAObjects with(nolock)";
                    bRes = owner.myDBManager.GetDataReader(sql, cnt, ref reader);
                    while (reader.Read())
                    {
                        // Index order must match the column order given to SPAgrid in
                        // InitializeComponent, because Rows.Add fills cells by position.
                        strAr[0] = reader["Id"].ToString();
                        strAr[1] = reader["SPAObjectType"].ToString();
                        strAr[2] = reader["StationAName"].ToString();
                        strAr[3] = reader["StationBName"].ToString();
                        strAr[4] = reader["StationCName"].ToString();
                        strAr[5] = reader["SPACluster"].ToString();
                        strAr[6] = reader["SPAStatus"].ToString();
                        strAr[7] = reader["SPAMeasurement1"].ToString();
                        strAr[8] = reader["SPAMeasurement2"].ToString();
                        strAr[9] = reader["SPAMeasurement3"].ToString();
                        strAr[10] = reader["SPAXMLDetails"].ToString();
                        strAr[11] = reader["SPADescription"].ToString();
                        SPAgrid.Rows.Add(strAr);
                    }
                    owner.myDBManager.FreeDBConn(cnt);
                    this.Cursor = Cursors.Default;
                    // Lets pending window messages run so the new rows repaint.
                    Application.DoEvents();
                }
                catch (Exception x)
                {
                    owner.myLogManager.AddLine2LogFile(x.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)LogManager.LOGMESSAGETYPE_SEVERITY.CRITICAL, Thread.CurrentThread.Name);
                    MessageBox.Show(x.Message);
                }
        
            }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only when disposing is true.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSPAmodel));

            this.SPAgrid = new System.Windows.Forms.DataGridView();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SPAObjectType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StationAName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StationBName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StationCName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SPACluster = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SPAStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SPAMeasurement1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SPAMeasurement2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SPAMeasurement3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SPAXMLDetails = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SPADescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.SPAgrid)).BeginInit();
            this.SuspendLayout();
            // 
            // SPAgrid
            // 
            this.SPAgrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SPAgrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SPAgrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.SPAObjectType,
            this.StationAName,
            this.StationBName,
            this.StationCName,
            this.SPACluster,
            this.SPAStatus,
            this.SPAMeasurement1,
            this.SPAMeasurement2,
            this.SPAMeasurement3,
            this.SPAXMLDetails,
            this.SPADescription});
            this.SPAgrid.Location = new System.Drawing.Point(10, 11);
            this.SPAgrid.Margin = new System.Windows.Forms.Padding(2);
            this.SPAgrid.Name = "SPAgrid";
            this.SPAgrid.RowHeadersVisible = false;
            this.SPAgrid.RowTemplate.Height = 24;
            this.SPAgrid.Size = new System.Drawing.Size(877, 429);
            this.SPAgrid.TabIndex = 0;
            // 
            // Id
            // 
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            // 
            // SPAObjectType
            // 
            this.SPAObjectType.HeaderText = "SPAObjectType";
            this.SPAObjectType.Name = "SPAObjectType";
            // 
            // StationAName
            // 
            this.StationAName.HeaderText = "StationAName";
            this.StationAName.Name = "StationAName";
            // 
            // StationBName
            // 
            this.StationBName.HeaderText = "StationBName";
            this.StationBName.Name = "StationBName";
            // 
            // StationCName
            // 
            this.StationCName.HeaderText = "StationCName";
            this.StationCName.Name = "StationCName";
            // 
            // SPACluster
            // 
            this.SPACluster.HeaderText = "SPACluster";
            this.SPACluster.Name = "SPACluster";
            // 
            // SPAStatus
            // 
            this.SPAStatus.HeaderText = "SPAStatus";
            this.SPAStatus.Name = "SPAStatus";
            // 
            // SPAMeasurement1
            // 
            this.SPAMeasurement1.HeaderText = "SPAMeasurement1";
            this.SPAMeasurement1.Name = "SPAMeasurement1";
            // 
            // SPAMeasurement2
            // 
            this.SPAMeasurement2.HeaderText = "SPAMeasurement2";
            this.SPAMeasurement2.Name = "SPAMeasurement2";
            // 
            // SPAMeasurement3
            // 
            this.SPAMeasurement3.HeaderText = "SPAMeasurement3";
            this.SPAMeasurement3.Name = "SPAMeasurement3";
            // 
            // SPAXMLDetails
            // 
            this.SPAXMLDetails.HeaderText = "SPAXMLDetails";
            this.SPAXMLDetails.Name = "SPAXMLDetails";
            // 
            // SPADescription
            // 
            this.SPADescription.HeaderText = "SPADescription";
            this.SPADescription.Name = "SPADescription";
            // 
            // frmSPAmodel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(898, 449);
            this.Controls.Add(this.SPAgrid);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frmSPAmodel";
            this.Text = "frmSPAmodel";
            this.Load += new System.EventHandler(this.frmSPAmodel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.SPAgrid)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

	}
}
