/*
 * Shows one SPA pair as a bordered panel: a bold title and a multi-line summary read from the
 * current row of a data reader the caller has already positioned. The panel is tinted by alarm
 * age. Any error while reading the row is logged through the owner's log manager, and the panel
 * keeps whatever text was set before the error.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DetectorThinClient.GUI
{
    /// <summary>
    /// The panel of one SPA pair on the console's board: its title and the last values the SPA server
    /// published for it (PublishPairs record the reader stands on).
    /// </summary>
    public class SPALinkPanelDetailed : UserControl
    {
        private Program owner;
        private Label lblTitle;
        private Label lblValues;

        /// <summary>
        /// Reads only the current record of dr; the caller keeps the reader and its position.
        /// </summary>
        public SPALinkPanelDetailed(Program obj, int row, int count, string title, ref System.Data.SqlClient.SqlDataReader dr, int id)
        {
            owner = obj;
            InitializeComponent();
            try
            {
                Name = "SPALink_" + id.ToString();
                lblTitle.Text = id.ToString() + " - " + title;
                Definitions.ModelStatus status;
                // A SPA_Status that is neither a ModelStatus name nor a number leaves status at 0,
                // which prints as "0". An unnamed number such as 5 prints as "5".
                Enum.TryParse(dr["SPA_Status"].ToString(), out status);
                lblValues.Text = "Status: " + status.ToString()
                    + "\nLast record: " + dr["LastRecordTimeStamp"].ToString()
                    + "\nActual: " + string.Format("{0:0.00}", dr["ActualValue"]) + " " + dr["Units"].ToString()
                    + "\nPredicted: " + string.Format("{0:0.00}", dr["PredictedValue"])
                    + "\nLimits: " + string.Format("{0:0.00}", dr["PredictionLowLimit"]) + " - " + string.Format("{0:0.00}", dr["PredictionHighLimit"])
                    + "\nDelay time: " + dr["DelayTime"].ToString()
                    + "\nAlarm age (min): " + dr["AlarmLimitsViolation_AgeMinutes"].ToString();
                int age;
                // Any positive age, such as 12 minutes, gives LightCoral. A zero, negative, null
                // or non-numeric age gives LightGreen, because DBNull prints as an empty string
                // that fails TryParse.
                BackColor = int.TryParse(dr["AlarmLimitsViolation_AgeMinutes"].ToString(), out age) && age > 0 ? Color.LightCoral : Color.LightGreen;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblValues = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(300, 20);
            this.lblTitle.TabIndex = 0;
            // 
            // lblValues
            // 
            this.lblValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblValues.Name = "lblValues";
            this.lblValues.TabIndex = 1;
            // 
            // SPALinkPanelDetailed
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lblValues);
            this.Controls.Add(this.lblTitle);
            this.Size = new System.Drawing.Size(300, 130);
            this.ResumeLayout(false);
        }
    }
}
