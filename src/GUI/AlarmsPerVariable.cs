/*
 * Lists the alarms one event holds for one variable in a details view, with one row of time,
 * severity and description per alarm.
 */
using AppServerClient;
using System;
using System.Windows.Forms;

namespace DetectorThinClient.GUI
{
    /// <summary>
    /// The alarms of an event raised on one variable (opened by a sensor tile's Details button).
    /// </summary>
    public class AlarmsPerVariable : Form
    {
        private MDEventClient CurrentEvent;
        private string VarName;
        public ListView lvAlarms;

        public AlarmsPerVariable(MDEventClient mdce, string varname)
        {
            // Both fields must be set before InitializeComponent, which builds the window title
            // from VarName and CurrentEvent.ModelName.
            this.CurrentEvent = mdce;
            this.VarName = varname;
            InitializeComponent();
            try
            {
                // Rows follow the order AlarmsOf returns them in.
                foreach (MDAlarm alarm in CurrentEvent.AlarmsOf(VarName))
                    lvAlarms.Items.Add(new ListViewItem(new string[] { alarm.TimeStamp.ToString("yyyy/MM/dd HH:mm:ss"), alarm.Severity.ToString(), alarm.Description }));
            }
            catch (Exception err) { }
        }

        private void InitializeComponent()
        {
            this.lvAlarms = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // lvAlarms
            // 
            this.lvAlarms.Columns.Add("Time", 140);
            this.lvAlarms.Columns.Add("Severity", 70);
            this.lvAlarms.Columns.Add("Description", 260);
            this.lvAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvAlarms.FullRowSelect = true;
            this.lvAlarms.Name = "lvAlarms";
            this.lvAlarms.View = System.Windows.Forms.View.Details;
            // 
            // AlarmsPerVariable
            // 
            this.ClientSize = new System.Drawing.Size(500, 300);
            this.Controls.Add(this.lvAlarms);
            this.Name = "AlarmsPerVariable";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alarms of " + VarName + " (" + CurrentEvent.ModelName + ")";
            this.ResumeLayout(false);
        }
    }
}
