/*
 * Lets a user tag stored model records in a chosen time window with a value picked from a list.
 * Clicking classify builds an SQL update on ModelData from the date pickers, an optional extra
 * condition and the ignore-existing checkbox. It runs that update on a pooled connection from the
 * owner's database manager, then closes the form. When the chosen value is 5, it also sets the
 * model's LAST_MAINTENANCE_TIMESTAMP parameter to the window end, but only if
 * checkUpdateMaintenance finds the stored date older or unreadable. Exceptions are logged through
 * the owner's log manager and reported as false.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;

namespace DralaLia.GUI
{
    public partial class frmDataClassification : Form
    {
        ToolTip toolTip1 = new ToolTip();
        
        /// <summary>
        /// Set to true as soon as classify is clicked, even if the update then fails, and to false
        /// on cancel.
        /// </summary>
        public bool OK = false;
        public int VarsList;
        DetectorThinClient.Program owner;

        private string ModelName;
        private int ModelIndex;

        #region Controller and  Dispose
        /// <summary>
        /// Errors here are only written to the console, so the form is still constructed if
        /// initialisation throws.
        /// </summary>
        public frmDataClassification(DetectorThinClient.Program obj, string modelname, int model_index)
        {
            try
            {
                InitializeComponent();
                initToolTipText();
                owner = obj;
                ModelName = modelname;
                ModelIndex = model_index;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        private void initToolTipText()
        {
            toolTip1.IsBalloon = true;
            toolTip1.ShowAlways = true;

            toolTip1.SetToolTip(btnClassify, "Classify records for the given rang.");
            toolTip1.SetToolTip(btnCancel, "Exit.");
        }

        private void btnClassify_Click(object sender, EventArgs e)
        {
            this.OK = true;
            this.VarsList = 0;

            // The combo's selected index is passed as both the tag and the status. With nothing
            // selected it is -1, which TagHistoricalData rejects, so the failure message appears.
            if (!TagHistoricalData(dtTagFromDate.Value, dtTagToDate.Value, txtSQLCondition.Text, this.cmbTagValue.SelectedIndex, this.cmbTagValue.SelectedIndex, ModelName))
                MessageBox.Show("Update failed !");

            this.Close();
        }

        public bool TagHistoricalData(DateTime fromdate, DateTime todate, string sqlcondition, int usertag, int status, string modelname)
        {
            string cmd = "";
            int nr = 0;
            try
            {
                // Window check example: from midnight on one day to midnight seven days later is
                // exactly 7 days and passes, while one second more fails. A reversed window gives
                // a negative span and also passes.
                if (todate.Subtract(fromdate).TotalDays <= 7 && usertag >= 0)
                {
                    cmd = "Update ModelData set UserTag = '" + usertag.ToString();
                    cmd += "', Status = " + status.ToString();
                    cmd += " where TimeStamp >='" + fromdate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    cmd += " and TimeStamp <='" + todate.ToString("yyyy/MM/dd HH:mm:ss") + "'";

                    // The free text is appended as raw SQL only when the condition box is ticked
                    // and the text is not empty.
                    if (!sqlcondition.Equals("") && cbCondition.Checked)
                    {
                        cmd += " and " + sqlcondition;
                    }
                    // Unless the ignore box is ticked, only rows whose status is null or 0 are
                    // updated.
                    if (!cbIgrnorExistingStatus.Checked)
                    {
                        cmd += " and (Status is null or Status = 0)";
                    }

                    int dbConn = owner.myDBManager.GetFreeDBConn("taghistoryredords"+ modelname, modelname);
                    if (!owner.myDBManager.ExeCmd(cmd, dbConn, ref nr))
                    {
                        // The connection goes back to the pool on the failure path as well as
                        // after the success message.
                        owner.myDBManager.FreeDBConn(dbConn);
                        return false;
                    }
                    MessageBox.Show("Update Was Done Successfully. " + nr.ToString() + " were affected.");
                    owner.myDBManager.FreeDBConn(dbConn);

                    // Maintenance set date 
                    if (status == 5)
                    {
                        // The timestamp uses the same text format as the range filter above.
                        cmd = "Update ModelParameters set ParameterValue = '" + todate.ToString("yyyy/MM/dd HH:mm:ss") + "' where ParameterDescription like 'LAST_MAINTENANCE_TIMESTAMP'";
                        // checkUpdateMaintenance takes and frees its own connection before this
                        // one is requested.
                        if (checkUpdateMaintenance(todate))
                        {
                            dbConn = owner.myDBManager.GetFreeDBConn("maintenancedatechange_" + modelname, modelname);
                            if (owner.myDBManager.ExeCmd(cmd, dbConn, ref nr))
                            {
                                System.Windows.Forms.MessageBox.Show("MAINTENANCE date Updated!");
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("MAINTENANCE date update failed...");
                            }
                            owner.myDBManager.FreeDBConn(dbConn);
                        }
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }

        // Maintenance set date 
        public bool checkUpdateMaintenance(DateTime newdate)
        {
            DateTime lastdate;
            int dbConn = -1;
            try
            {
                string qry = "select ParameterValue from ModelParameters where ParameterDescription like 'LAST_MAINTENANCE_TIMESTAMP'";
                System.Data.SqlClient.SqlDataReader myReader = null;

                dbConn = owner.myDBManager.GetFreeDBConn("checkMaintenanceDate_" + ModelName, ModelName);
                if (owner.myDBManager.GetDataReader(qry, dbConn, ref myReader))
                {
                    if (myReader.HasRows)
                    {
                        while (myReader.Read())
                        {
                            // Only the first row decides. A parseable date returns whether it is
                            // earlier than newdate. An unparseable value, including a null that
                            // turns into empty text, returns true, so the parameter gets
                            // overwritten.
                            if (DateTime.TryParse(myReader["ParameterValue"].ToString(), out lastdate) && (!myReader["ParameterValue"].Equals(System.DBNull.Value)))
                            {
                                if (Convert.ToDateTime(myReader["ParameterValue"].ToString()) < newdate)
                                    return true;
                                else
                                    return false;
                            }
                            else
                                return true;
                        }
                    }
                    else return true;
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                // A false result here skips the maintenance update in TagHistoricalData.
                return false;
            }
            finally
            {
                // Runs even for the returns inside the read loop, so the connection is always
                // handed back.
                owner.myDBManager.FreeDBConn(dbConn);
            }
            // Reached when the reader call fails or no row can be read. Both cases allow the
            // update.
            return true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.OK = false;
            // Cancel hides the form, while classify closes it.
            this.Hide();
        }

        #endregion
    }
}
