/*
 * Builds a table with one row per model database counting its classified events by event group,
 * plus a Totals row with per-group shares. AddModel registers names; GetData4Report7 recreates
 * Results with Site, total and group columns 0 to 18, then for each model opens a connection to
 * its database, runs a grouped count over ModelEvents between FromDate and ToDate, and writes the
 * counts into that model's row. After all models, a Totals row is appended and calcPercentages
 * fills it. The connection, command, reader and query are held in fields, so the per-model steps
 * must run in the order addData calls them, and every method logs its exceptions instead of
 * throwing.
 */
using System;
using System.Linq;
using System.Reflection;

namespace DetectorThinClient
{
    public class TotalEventsPerSitePerSubGroups
    {
        /// <summary>
        /// Inclusive bounds on PendingTimeStamp, bound to every model's query as DateTime2
        /// parameters.
        /// </summary>
        public DateTime FromDate;
        public DateTime ToDate;
        private Program owner;
        private string connStr;
        private System.Data.SqlClient.SqlDataReader dr;
        private System.Data.SqlClient.SqlConnection con;
        private System.Data.SqlClient.SqlCommand com;
        private string sqlcmd;
        /// <summary>
        /// Starts with one empty slot that the first AddModel call fills; later names grow the
        /// array by one and set the order in which models are queried.
        /// </summary>
        private string[] modelsList = new string[1];
        public System.Data.DataTable Results = null;
        public bool PerMonth = false;
        public bool FilterFromDate = false;
        public bool FilterToDate = false;

        public TotalEventsPerSitePerSubGroups(Program obj)
        {
            this.owner = obj;
        }

        public void AddModel(string modelName)
        {
            try
            {
                if (this.modelsList[0] == null)
                {
                    this.modelsList[0] = modelName;
                }
                else
                {
                    Array.Resize(ref this.modelsList, this.modelsList.Length + 1);
                    this.modelsList[modelsList.Length - 1] = modelName;
                }
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, (int)Definitions.EventLogCode.Error, "");
            }
        }

        private void getOpenConnection(string modelName)
        {
            try
            {
                this.connStr = "Server = " + this.owner.myDBManager.ServerName.Trim();
                this.connStr = this.connStr + "; Initial Catalog =" + modelName.Trim();
                this.connStr += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";
                this.con = new System.Data.SqlClient.SqlConnection(this.connStr);
                this.con.Open();
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name, 
                System.Reflection.MethodInfo.GetCurrentMethod().Name,
                (int)Definitions.EventLogCode.Error, "");
            }
        }

        /// <summary>
        /// Entry point; Results is replaced on every call. With no registered models the table
        /// holds only the Totals row, its total cell set to 0.
        /// </summary>
        public void GetData4Report7()
        {
            try
            {
                this.Results = new System.Data.DataTable();
                this.addColumns2Results();
                this.addData();
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message,
                    System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name,
                    (int)Definitions.EventLogCode.Error, "");
            }
        }

        private void addColumns2Results()
        {
            try
            {
                this.Results.Columns.Add("Site");
                this.Results.Columns.Add("TOTAL EVEVNTS");
                // Group columns are named "0" to "18", 19 in all, so group g sits at column index
                // g + 2 behind Site and the total.
                for (int i = 0; i <= 18; i++)
                {
                    this.Results.Columns.Add(i.ToString());
                }
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message,
                    System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name,
                    (int)Definitions.EventLogCode.Error, "");
            }
        }

        private void addData()
        {
            try
            {
                for (int i = 0; i < this.modelsList.Length; i++)
                {
                    if (this.modelsList[i] != null)
                    {
                        // Counts events whose status is 4 to 7 and whose EventDetails is longer
                        // than 5 bytes, grouped by classification; the dates go in as parameters
                        // in getDataReader rather than as text.
                        this.sqlcmd = "select count(*) as NN, [EventGroupClassification] NNGroup from [ModelEvents] with(nolock) where ((EventStatus >= 4) and (EventStatus <= 7)) ";
                        
                        sqlcmd = sqlcmd + " and PendingTimeStamp >=@fromDate";
                        sqlcmd = sqlcmd + " and PendingTimeStamp <=@toDate";
                        sqlcmd = sqlcmd + " and EventDetails is not null and DATALENGTH(EventDetails) > 5 ";
                        sqlcmd = sqlcmd + " Group by [EventGroupClassification] ";
                        this.getOpenConnection(this.modelsList[i]);
                        this.getDataReader();
                        this.writeDataToResults(this.modelsList[i]);
                    }
                }
                // Appended after every model row, so calcPercentages can treat the last row as
                // Totals and leave it out of its sums.
                this.Results.Rows.Add(new Object[] { "Totals" });

                this.calcPercentages();
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message, 
                    System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name, 
                    (int)Definitions.EventLogCode.Error, "");
            }
        }

        private void getDataReader()
        {
            try
            {
                // A new command is built per model, so the two date parameters are added fresh
                // each time instead of piling up on one command.
                this.com = new System.Data.SqlClient.SqlCommand(this.sqlcmd, this.con);
                this.com.Parameters.Add("@fromDate", System.Data.SqlDbType.DateTime2).Value = this.FromDate;
                this.com.Parameters.Add("@toDate", System.Data.SqlDbType.DateTime2).Value = this.ToDate;
                this.dr = com.ExecuteReader();
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message,
                    System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name,
                    (int)Definitions.EventLogCode.Error, "");
            }
        }

        /// <summary>
        /// Fills one model's row from the grouped counts. A null classification is counted under
        /// group 0, and every count is also summed into the row's total. Example: groups 0 with 2
        /// and 4 with 5 put "2" in column 2, "5" in column 6 and "7" in column 1.
        /// </summary>
        private void writeDataToResults(string modelName)
        {
            int nngroup = 0;
            int nn = 0;
            int rowIdx= -1;
            int colIdx = -1;
            int totalEvents = 0;

            try
            {
                while (this.dr.Read())
                {
                    if (this.dr["NNGroup"] == System.DBNull.Value)
                    {
                        nngroup = 0;
                    }
                    else
                    {
                        nngroup = (int)this.dr["NNGroup"];
                    }
                    nn = (int)this.dr["NN"];

                    totalEvents = totalEvents + nn;

                    rowIdx = this.getRowIndex(modelName);
                    // The row is created on the first reader row only, so a model with no matching
                    // events gets no row at all.
                    if (rowIdx == -1)
                    {
                        rowIdx = this.createRow(modelName);
                    }

                    // A group above 18 maps past the last column; the write then throws, and the
                    // exception is logged and the reader closed, leaving the rest of this model's
                    // counts and its total out.
                    colIdx = nngroup + 2;

                    this.Results.Rows[rowIdx][colIdx] = nn.ToString();
                }
                // rowIdx stays -1 only when the reader returned nothing, the no-row case above.
                if (rowIdx != -1)
                {
                    this.Results.Rows[rowIdx][1] = totalEvents.ToString();
                }
                this.dr.Close();
                this.con.Close();
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message,
                    System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name,
                    (int)Definitions.EventLogCode.Error, "");
                this.dr.Close();
            }
        }

        /// <summary>
        /// Finds the first row whose Site cell equals the model name; a model registered twice
        /// reuses that row, its later counts and total replacing the earlier ones.
        /// </summary>
        private int getRowIndex(string modelname)
        {
            try
            {
                for (int i = 0; i < this.Results.Rows.Count; i++)
                {
                    if (this.Results.Rows[i][0].ToString().Equals(modelname))
                    {
                        return i;
                    }
                }
                return -1;
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message,
                    System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name,
                    (int)Definitions.EventLogCode.Error, "");
                return -1;
            }
        }

        private int createRow(string modelname)
        {
            int retVal = -1;
            try
            {
                this.Results.Rows.Add(new Object[] { modelname });
                retVal = this.Results.Rows.Count;

                return retVal - 1;
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message,
                    System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name,
                    (int)Definitions.EventLogCode.Error, "");
                return -1;
            }
        }

        /// <summary>
        /// Fills the Totals row. Column 1 comes first in the loop, so its sum over all model rows
        /// becomes the grand total before any group column is divided by it. Each group column's
        /// sum is written as count plus share, e.g. 5 of a grand total of 20 gives "5(25%)"; with a
        /// grand total of 0 the group cells are left empty. Empty cells read as an empty string and
        /// are skipped rather than parsed.
        /// </summary>
        private void calcPercentages()
        {
            int totalCols = 0;
            int totalAll = 0;
            double percVal = 0;
            int totalEvents = 0;

            try
            {
                for (int i = 1; i < this.Results.Columns.Count; i++)
                {
                    totalCols = 0;
                    // Count - 1 leaves out the Totals row itself.
                    for (int j = 0; j < this.Results.Rows.Count - 1; j++)
                    {
                        if (this.Results.Rows[j][i] != null)
                        {
                            if (!this.Results.Rows[j][i].ToString().Trim().Equals(""))
                            {
                                totalCols += int.Parse(this.Results.Rows[j][i].ToString());
                            }
                        }
                    }

                    if (i == 1)
                    {
                        totalAll = totalCols;
                    }
                    else
                    {
                        if (totalAll > 0)
                        {
                            percVal = (double)totalCols / (double)totalAll;
                            this.Results.Rows[this.Results.Rows.Count - 1][i] = totalCols.ToString() + "(" + percVal.ToString("###.##%") + ")";
                        }
                    }
                }

                // Re-sums column 1 over the model rows and writes it into the Totals row's total
                // cell.
                for (int i = 0; i < this.Results.Rows.Count - 1; i++)
                {
                    totalEvents += int.Parse(this.Results.Rows[i][1].ToString());
                }

                this.Results.Rows[this.Results.Rows.Count - 1][1] = totalEvents.ToString();
            }
            catch(Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message,
                    System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name,
                    (int)Definitions.EventLogCode.Error, "");
            }

        }
    }
}
