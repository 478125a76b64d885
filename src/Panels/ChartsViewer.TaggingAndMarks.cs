/*
 * Lets the user classify an event checked in lstEvents, maps chart variable names to colours, and
 * collects the checked events and selected sample rows that are to be marked. Classification runs
 * in three steps: it reads the event's row from ModelEvents, shows frmClassifiyEvent prefilled
 * with that data, and then writes the result back to ModelEvents and to the ModelData rows inside
 * the event's time window. Database work goes through owner.myDBManager, which hands out a
 * connection index from GetFreeDBConn that the caller passes to each command and then releases
 * with FreeDBConn. Each method catches its own exceptions and logs them at level 4 through
 * owner.myLogManager, except for the ToLower call at the top of getColor.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ChartDirector;
using System.Threading;
using System.Data.SqlClient;

namespace DralaLia.Panels
{
    public partial class ChartsViewer : UserControl
    {
        /// <summary>
        /// Runs two updates on one connection. The ModelEvents row is updated first, and the
        /// ModelData tagging runs only if that update succeeded and changed at least one row.
        /// </summary>
        private void TagHistoricalRecords()
        {
            int eventid = -1;
            int ConnectionIndex = -1;
            int ConnectionIndex1 = -1;
            string PendingTimeStamp = "";
            string TriggerTimeStamp = "";
            string CloseTimeStamp = "";
            string ClassificationTimeStamp = "";
            string descSystem = "";
            string descUser = "";
            string lastdescuser = "";
            string lastc = "";
            string cmd = "";
            string cmdupdate = "";
            SqlDataReader myDataReader = null;
            string cmdeventclassificationlog = "";
            int had = 0;
            int hsd = 0;
            bool bOK = false;
            bool bOKData = false;
            int existingEventGroupClassification = 0;
            string UserClassificationdetails = "";


            try
            {
                // Only the first checked item is used, even when several are checked.
                if (lstEvents.CheckedItems.Count == 0)
                {
                    MessageBox.Show("Please select event for classification");
                    return;
                }

                // Item text is expected to be "label, id": "Pump A, 42" splits into "Pump A" and "
                // 42", so eventid becomes 42. Text with no comma or a non-numeric id throws, and
                // the catch at the end logs it without telling the user.
                string testevent = lstEvents.CheckedItems[0].ToString();
                string[] w = testevent.Split(',');
                eventid = int.Parse(w[1].Trim());

                cmd = "select * from ModelEvents where Id = " + eventid.ToString();
                ConnectionIndex = owner.myDBManager.GetFreeDBConn("getmodeleventdata", modelname);
                if (owner.myDBManager.GetDataReader(cmd, ConnectionIndex, ref myDataReader))
                {
                    if (myDataReader.HasRows)
                    {
                        // Each Read overwrites the locals, so if more than one row comes back, the
                        // last row read is the one kept.
                        while (myDataReader.Read())
                        {
                            PendingTimeStamp = myDataReader["PendingTimeStamp"].ToString();
                            TriggerTimeStamp = myDataReader["TriggerTimeStamp"].ToString();
                            CloseTimeStamp = myDataReader["CloseTimeStamp"].ToString();
                            ClassificationTimeStamp = myDataReader["CLassificationTimeStamp"].ToString();
                            descSystem = myDataReader["SystemDetails"].ToString();
                            descUser = myDataReader["UserDetails"].ToString();

                            string v3 = myDataReader["EventGroupClassification"].ToString();
                            // An empty column leaves the group at 0. Otherwise the stored text is
                            // parsed as a Definitions.EventGroupClassification member and cast to
                            // int, and that int later becomes the combo box SelectedIndex.
                            if (!v3.Equals(""))
                                existingEventGroupClassification = (int)System.Enum.Parse(typeof(Definitions.EventGroupClassification), v3);

                            UserClassificationdetails = myDataReader["UserDetails"].ToString();
                        }
                    }
                }
                // The connection is released before the modal dialog opens.
                owner.myDBManager.FreeDBConn(ConnectionIndex);

                // Pulls the free-text part out of the stored UserDetails, and the dialog shows it
                // only in SingleClass mode.
                descUser = getUserFreeText(UserClassificationdetails);

                DetectorThinClient.frmClassifiyEvent frm2 = new DetectorThinClient.frmClassifiyEvent(ref owner, 1, modelindex);

                frm2.txtSystemDescription.Text = descSystem;
                frm2.txtUserDescription.Text = lastdescuser;

                frm2.lblPendingTimeStamp.Text = PendingTimeStamp;
                frm2.lblTriggerTimeStamp.Text = TriggerTimeStamp;
                frm2.lblClosingTimeStamp.Text = CloseTimeStamp;
                frm2.lblClassificationTime.Text = ClassificationTimeStamp;
                frm2.txtSystemDescription.Text = descSystem;
                frm2.txtUserClassification.Text = lastc;
                frm2.MultiSelectList.Items.Add(testevent);

                if (frm2.SingleClass)
                {
                    frm2.txtUserDescription.Text = descUser;
                    // Patterns are filled only when the stored details parse as XML.
                    if (IsValidXml(UserClassificationdetails))
                        frm2.patternstext.Text = getPatterns(UserClassificationdetails);
                }
                frm2.cmbEventGroupClassification.SelectedIndex = existingEventGroupClassification;
                frm2.LastClassification = lastc;
                frm2.ShowDialog();
                // If the dialog is closed without confirming, nothing is written.
                if (!frm2.ExistandUpdate)
                    return;

                // composeXML has to run before userdetails_xml_text is read for the UserDetails
                // column below.
                if (frm2.SingleClass)
                    frm2.composeXML();

                // Builds a single UPDATE. Both timestamps use the yyyy/MM/dd HH:mm:ss layout, and
                // UserDetails is set only in SingleClass mode.
                cmdupdate = "Update ModelEvents set UserClassification = " + frm2.Classification.ToString() + ",";
                cmdupdate += " EventGroupClassification = " + frm2.cmbEventGroupClassification.SelectedIndex.ToString() + ",";
                cmdupdate += " CLassificationTimeStamp = '" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "',";
                if (frm2.SingleClass)
                    cmdupdate += " UserDetails = '" + (frm2.userdetails_xml_text ?? "").Replace("'", "''") + "',";
                cmdupdate += " LastUpdateTimeStamp = '" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "'";

                cmdupdate += " where Id = " + eventid.ToString();
                // Without Overwrite, only rows with no classification (0 or NULL) are changed. An
                // event that is already classified then affects 0 rows and is reported as a
                // failure below.
                if (!frm2.Overwrite)
                {
                    cmdupdate += " and (UserClassification = 0 or UserClassification is null)";
                }
                ConnectionIndex1 = owner.myDBManager.GetFreeDBConn("UpdateEventsClassification", modelname);
                // A negative index means no connection was free, so the method returns before
                // anything is written.
                if (ConnectionIndex1 < 0)
                {
                    MessageBox.Show("No free connections!");
                    return;
                }

                bOK = owner.myDBManager.ExeCmd(cmdupdate, ConnectionIndex1, ref had);

                // Covers both a failed command and an update that matched no row. The connection
                // is freed before the message is shown.
                if ((bOK == false) || (had == 0))
                {
                    owner.myDBManager.FreeDBConn(ConnectionIndex1);
                    MessageBox.Show("Unable to update event classification. Please see log file for details");
                    return;
                }

                //record classification is event classification table
                if (frm2.cbIgrnorExistingStatus.Checked)
                    recordEventsClassification(frm2, eventid);


                if (true)
                {
                    cmdeventclassificationlog = "Update ModelData ";

                    cmdeventclassificationlog += " set UserTag = " + frm2.Classification.ToString();
                    // Tags the rows from TriggerTimeStamp on. With an empty CloseTimeStamp the
                    // window has no upper bound.
                    cmdeventclassificationlog += " where TimeStamp >='" + TriggerTimeStamp + "'";
                    if (!CloseTimeStamp.Equals(""))
                    {
                        // This is a string comparison, which follows time order only when both
                        // stamps share one fixed-width layout. If the close stamp sorts before the
                        // trigger stamp, the upper bound becomes the trigger itself, so only rows
                        // at exactly that stamp are tagged.
                        if (TriggerTimeStamp.CompareTo(CloseTimeStamp) > 0)
                            cmdeventclassificationlog += " and TimeStamp <='" + TriggerTimeStamp + "'";
                        else
                            cmdeventclassificationlog += " and TimeStamp <='" + CloseTimeStamp + "'";
                    }
                    // Reuses ConnectionIndex1. The affected-row count in hsd is not checked, so
                    // tagging zero rows still counts as success.
                    bOKData = owner.myDBManager.ExeCmd(cmdeventclassificationlog, ConnectionIndex1, ref hsd);
                    if (bOKData == false)
                    {
                        owner.myDBManager.FreeDBConn(ConnectionIndex1);
                        MessageBox.Show("Unable to update data table user tag classification. Please see log file for details");
                        return;
                    }
                }
                owner.myDBManager.FreeDBConn(ConnectionIndex1);
            }
            catch (Exception _e)
            {
                // Logs the message together with the class and method name. The user sees no
                // message in this path.
                owner.myLogManager.AddLine2LogFile(_e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// All the work is done in doShowChart, which is called here with true.
        /// </summary>
        private void btnCreatePDF_Click(object sender, EventArgs e)
        {
            try
            {
                doShowChart(true);
            }

            catch (Exception _e)
            {
                owner.myLogManager.AddLine2LogFile(_e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }

        }

        private void lstEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A null SelectedItem throws here, and the catch below logs it.
                string selected = lstEvents.SelectedItem.ToString();
            }

            catch (Exception _e)
            {
                owner.myLogManager.AddLine2LogFile(_e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }

        }

        /// <summary>
        /// Rebuilds EventToMarkDate from the checked events. "Pump A, 42" adds the key "Pump A"
        /// with the value "42". If any item throws, the loop stops, so entries added before it stay
        /// and later checked items are missing.
        /// </summary>
        private void updateMarksList()
        {
            string[] w = new string[1];
            try
            {
                EventToMarkDate.Clear();
                for (int i = 0; i < lstEvents.Items.Count; i++)
                {
                    if (lstEvents.GetItemChecked(i) == true)
                    {
                        w = lstEvents.Items[i].ToString().Split(',');
                        EventToMarkDate.Add(w[0].ToString().Trim(), w[1].ToString().Trim());
                    }
                }
            }
            catch (Exception _e)
            {
                owner.myLogManager.AddLine2LogFile(_e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Rebuilds SamplesToMarkDate from the selected dgSamples rows, with column 0 as the key
        /// and column 1 as the value. A null cell value throws and ends the loop, leaving the
        /// dictionary partly filled.
        /// </summary>
        private void updateSamplesList()
        {
            string[] w = new string[1];
            try
            {
                SamplesToMarkDate.Clear();
                for (int i = 0; i < dgSamples.Rows.Count; i++)
                {
                    if (dgSamples.Rows[i].Selected == true)
                    {
                        SamplesToMarkDate.Add(dgSamples[0, i].Value.ToString(), dgSamples[1, i].Value.ToString());
                    }
                }
            }
            catch (Exception _e)
            {
                owner.myLogManager.AddLine2LogFile(_e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }


        private void grpBox_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Looks up a known variable name without regard to case. For any other name it falls back
        /// to _defaultcolor 1 to 4, and any other number stays Black. For example getColor("PH", 3)
        /// gives Fuchsia, getColor("speed", 2) gives Red and getColor("speed", 7) gives Black.
        /// </summary>
        private System.Drawing.Color getColor(string colorName, int _defaultcolor)
        {
            System.Drawing.Color c = System.Drawing.Color.Black;

            // This call sits outside the try, so a null colorName throws to the caller instead of
            // being logged.
            string variablename = colorName.ToLower();

            try
            {
                switch (variablename)
                {
                    // Some colours are shared: ph and diso2 are both Fuchsia, and chlorine, freecl
                    // and default 3 are all DarkGreen, so those series cannot be told apart by
                    // colour.
                    case "ph":
                        c = System.Drawing.Color.Fuchsia;
                        break;
                    case "chlorine":
                        c = System.Drawing.Color.DarkGreen;
                        break;
                    case "conductivity":
                        c = System.Drawing.Color.Purple;
                        break;
                    case "pressure":
                        c = System.Drawing.Color.Black;
                        break;
                    case "redox":
                        c = System.Drawing.Color.Red;
                        break;
                    case "turbidity":
                        c = System.Drawing.Color.DarkBlue;
                        break;
                    case "temperature":
                        c = System.Drawing.Color.Olive;
                        break;
                    case "flow":
                        c = System.Drawing.Color.Orange;
                        break;
                    case "toc":
                        c = System.Drawing.Color.DarkCyan;
                        break;
                    case "freecl":
                        c = System.Drawing.Color.DarkGreen;
                        break;
                    case "totalcl":
                        c = System.Drawing.Color.LawnGreen;
                        break;
                    case "uv":
                        c = System.Drawing.Color.Brown;
                        break;
                    case "level":
                        c = System.Drawing.Color.DarkGray;
                        break;
                    case "orp":
                        c = System.Drawing.Color.DarkRed;
                        break;
                    case "diso2":
                        c = System.Drawing.Color.Fuchsia;
                        break;
                    default:
                        switch (_defaultcolor)
                        {
                            case 1:
                                c = System.Drawing.Color.Blue;
                                break;
                            case 2:
                                c = System.Drawing.Color.Red;
                                break;
                            case 3:
                                c = System.Drawing.Color.DarkGreen;
                                break;
                            case 4:
                                c = System.Drawing.Color.Orange;
                                break;

                        }
                        break;

                }
                return c;
            }
            catch (Exception _e)
            {
                owner.myLogManager.AddLine2LogFile(_e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                // Black is also returned when an exception occurs, the same colour as an unknown
                // name with an unknown default.
                return System.Drawing.Color.Black;
            }
        }

        private void clbVars_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

      }
}
