/*
 * Fills a read-only grid, once while the window is built, with each SPA_Regim value of SPAObjects
 * in the SpatialModels database and its count of objects.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DetectorThinClient.GUI
{
    /// <summary>
    /// Regimes of the SPA objects: each regime (SPAObjects.SPA_Regim) and the objects that use it.
    /// </summary>
    public class frmSPARegims : Form
    {
        private Program owner;
        private DataGridView dgRegims;

        public frmSPARegims(Program obj)
        {
            owner = obj;
            InitializeComponent();
            // Must follow InitializeComponent, which creates the grid that LoadRegims binds.
            LoadRegims();
        }

        private void LoadRegims()
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                // Binds only when GetDataTable returns true; otherwise the grid stays empty.
                if (owner.myDBManager.GetDataTable("SELECT SPA_Regim as Regim, count(*) as Objects from SPAObjects WITH(NOLOCK) group by SPA_Regim order by SPA_Regim", ref dt, "SpatialModels"))
                    dgRegims.DataSource = dt;
            }
            catch (Exception ex)
            {
                // Level 4 is the error level of LogManager.
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void InitializeComponent()
        {
            this.dgRegims = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgRegims)).BeginInit();
            this.SuspendLayout();
            // 
            // dgRegims
            // 
            this.dgRegims.AllowUserToAddRows = false;
            this.dgRegims.AllowUserToDeleteRows = false;
            this.dgRegims.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgRegims.Name = "dgRegims";
            this.dgRegims.ReadOnly = true;
            this.dgRegims.TabIndex = 0;
            // 
            // frmSPARegims
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.dgRegims);
            this.Name = "frmSPARegims";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SPA Regims";
            ((System.ComponentModel.ISupportInitialize)(this.dgRegims)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
