/*
 * Loads, once while the window is built, a read-only grid of SPAObjects counted per SPAObjectType
 * and SPAStatus, and a bottom label with the latest pair and triplet publish times, both from the
 * SpatialModels database.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DetectorThinClient.GUI
{
    /// <summary>
    /// State of the SPA server: the objects per type and status, and the time of its last published pair and triplet.
    /// </summary>
    public class frmSPAServerControl : Form
    {
        private Program owner;
        private DataGridView dgState;
        private Label lblLastPublish;

        public frmSPAServerControl(Program obj)
        {
            owner = obj;
            InitializeComponent();
            // Needs the grid and label that InitializeComponent creates.
            LoadState();
        }

        private void LoadState()
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                if (owner.myDBManager.GetDataTable("SELECT SPAObjectType, SPAStatus, count(*) as Objects from SPAObjects WITH(NOLOCK) group by SPAObjectType, SPAStatus order by SPAObjectType, SPAStatus", ref dt, "SpatialModels"))
                    dgState.DataSource = dt;
                // The label keeps its empty text if this second query fails, or if an exception in
                // the first query skips it.
                System.Data.DataTable last = new System.Data.DataTable();
                // Both maxima come back in one row; an empty table gives NULL, which shows as
                // empty text after its caption.
                if (owner.myDBManager.GetDataTable("SELECT (select max(LastRecordTimeStamp) from PublishPairs) as Pairs, (select max(ModelTime) from PublishTriplets) as Triplets", ref last, "SpatialModels") && last.Rows.Count > 0)
                    lblLastPublish.Text = "Last pair published: " + last.Rows[0]["Pairs"].ToString() + "    Last triplet published: " + last.Rows[0]["Triplets"].ToString();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void InitializeComponent()
        {
            this.dgState = new System.Windows.Forms.DataGridView();
            this.lblLastPublish = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgState)).BeginInit();
            this.SuspendLayout();
            // 
            // dgState
            // 
            this.dgState.AllowUserToAddRows = false;
            this.dgState.AllowUserToDeleteRows = false;
            this.dgState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgState.Name = "dgState";
            this.dgState.ReadOnly = true;
            this.dgState.TabIndex = 0;
            // 
            // lblLastPublish
            // 
            this.lblLastPublish.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblLastPublish.Name = "lblLastPublish";
            this.lblLastPublish.Size = new System.Drawing.Size(500, 24);
            this.lblLastPublish.TabIndex = 1;
            // 
            // frmSPAServerControl
            // 
            this.ClientSize = new System.Drawing.Size(500, 300);
            this.Controls.Add(this.dgState);
            this.Controls.Add(this.lblLastPublish);
            this.Name = "frmSPAServerControl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SPA Server";
            ((System.ComponentModel.ISupportInitialize)(this.dgState)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
