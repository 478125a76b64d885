/*
 * Shows one list row per model with a non-null Name in owner.myDataRepository.Models, plus a
 * status bar built from the connection and SPA link fields. A one-minute timer calls
 * OneMinuteAction, which runs SQLManager.UpdateModelsStatus and then rebuilds the rows and the
 * status bar. Each row's Tag holds the model's index in Models, which the double-click and
 * site-icon handlers use to reach that model. Handlers catch exceptions and write them to the
 * owner's log manager.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DetectorThinClient
{
    /// <summary>
    /// The main window: the models (sites) of the server, refreshed every minute.
    /// </summary>
    public partial class frmMap : Form
    {
        private Program owner;

        /// <summary>
        /// Time and result of the last connection to the server (set by DBManager).
        /// </summary>
        public DateTime LastConnection;
        /// <summary>
        /// These fields are read only by UpdateStatusBar, so a new value shows at the next refresh
        /// rather than at once; a LastConnection of DateTime.MinValue is shown as "-".
        /// </summary>
        public bool LastConnectionStatus = false;

        /// <summary>
        /// SPA link pushed to the map (set by frmSpatialModelView).
        /// </summary>
        public string origin_station = "";
        /// <summary>
        /// An origin_station of "" hides the SPA link text; target_station and Delay_Time are shown
        /// only together with it.
        /// </summary>
        public string target_station = "";
        public string Delay_Time = "";

        public frmMap(Program obj)
        {
            try
            {
                owner = obj;
                InitializeComponent();
                // The first list is built from whatever the repository holds now. The timer,
                // enabled in the designer with a 60000 ms interval, does the first server update
                // one minute later.
                FillModelsList();
                UpdateStatusBar();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Reloads the models from the server and shows them.
        /// </summary>
        public void OneMinuteAction()
        {
            try
            {
                // The status update runs first so the rows rebuilt below show fresh data. If it
                // throws, both refreshes are skipped and the previous rows stay on screen.
                new SQLManager(owner).UpdateModelsStatus();
                FillModelsList();
                UpdateStatusBar();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void FillModelsList()
        {
            try
            {
                lvModels.BeginUpdate();
                lvModels.Items.Clear();
                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                    Definitions.ModelProperties m = owner.myDataRepository.Models[i];
                    // Slots with a null Name are skipped, so row positions can differ from indexes
                    // into Models: for Models holding A, null, C, the row for C is second but its
                    // Tag is 2.
                    if (m.Name == null)
                        continue;
                    // A LastRecordTimeStamp of DateTime.MinValue means no record and shows as an
                    // empty cell; other values show as year-month-day hours:minutes.
                    ListViewItem item = new ListViewItem(new string[] { m.Name, m.Domain, m.Description, m.Status.ToString(), m.AlarmStatus,
                        m.LastRecordTimeStamp == DateTime.MinValue ? "" : m.LastRecordTimeStamp.ToString("yyyy-MM-dd HH:mm") });
                    item.Tag = i;
                    lvModels.Items.Add(item);
                }
                lvModels.EndUpdate();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void UpdateStatusBar()
        {
            try
            {
                // Seconds are included, and the suffix comes from LastConnectionStatus, which
                // reads (failed) until a connection has been recorded as successful.
                lblLastConnection.Text = "Last connection: " + (LastConnection == DateTime.MinValue ? "-" : LastConnection.ToString("yyyy-MM-dd HH:mm:ss"))
                    + (LastConnectionStatus ? " (OK)" : " (failed)");
                lblSPALink.Text = origin_station.Equals("") ? "" : "SPA link: " + origin_station + " -> " + target_station + " (" + Delay_Time + ")";
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void tmrOneMinute_Tick(object sender, EventArgs e)
        {
            // A Windows Forms timer ticks on the UI thread, so OneMinuteAction may touch the
            // controls directly, but the window does not respond while the server update runs.
            OneMinuteAction();
        }

        private void mnuPatterns_Click(object sender, EventArgs e)
        {
            try
            {
                new frmPatterns(owner, new PatternsManager(owner)).Show();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void lvModels_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // MultiSelect is off, so the first selected item is the only one; a double-click
                // with nothing selected does nothing.
                if (lvModels.SelectedItems.Count == 0)
                    return;
                ListViewItem item = lvModels.SelectedItems[0];
                new frmModel(owner, item.Text, (int)item.Tag).Show();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void mnuServerReports_Click(object sender, EventArgs e)
        {
            try
            {
                new frmServerReports(owner).Show();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void mnuAllMeasurements_Click(object sender, EventArgs e)
        {
            try
            {
                new frmAllMeasurements(owner).Show();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void mnuSpatialModels_Click(object sender, EventArgs e)
        {
            try
            {
                new GUI.frmSpatialModelView(owner).Show();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void mnuAlarmsCenter_Click(object sender, EventArgs e)
        {
            try
            {
                new frmErrorsCenter(owner).Show();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void mnuSPAObjects_Click(object sender, EventArgs e)
        {
            try
            {
                new GUI.frmSPAmodel(owner).Show();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Shows the map icon of the selected site: its type (ModelsList.SiteType, in the order of IconInfo's icon
        /// sets) and its alarm state (ModelsList.ModelAlarmStatus 0-3: ok, low, medium, high).
        /// </summary>
        private void mnuSiteIcon_Click(object sender, EventArgs e)
        {
            // Both arrays are indexed by numbers stored on the model, and each icon name is a
            // site-type string followed by an alarm-state string.
            string[] siteTypes = { "reg", "bat", "outres", "res", "inres", "red", "pump" };
            string[] alarmStates = { "ok", "low", "med", "high" };
            try
            {
                if (lvModels.SelectedItems.Count == 0)
                    return;
                Definitions.ModelProperties m = owner.myDataRepository.Models[(int)lvModels.SelectedItems[0].Tag];
                // A null AlarmStatus counts as 0; for example, StationType 1 and AlarmStatus "2"
                // give "bat" + "med" = "batmed". A non-numeric status or an index outside either
                // array throws, which is caught and logged, so no icon window appears.
                new GUI.IconInfo(siteTypes[m.StationType] + alarmStates[int.Parse(m.AlarmStatus ?? "0")]).Show();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
    }
}
