/*
 * Counts classified events for each registered model database within a date range and spreads the
 * counts over subgroup columns 0 to 18, with one row per model. After every database has been
 * queried, a final Totals row holds each subgroup's sum and its share of all events. Callers set
 * FromDate and ToDate, register databases through AddModel, then call GetData4Report7. For each
 * database the steps share the connection, command text and reader fields, so they must run in
 * this order: open, execute, write.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace DetectorThinClient.Reports
{
    public class TotalEventsPerSitePerSubGroups
    {
        private Program owner;
        public DateTime FromDate;
        public DateTime ToDate;
        private string connStr;
        private SqlDataReader dr;
        private SqlConnection con;
        private SqlCommand com;
        private string sqlcmd;
        /// <summary>
        /// Starts with one empty slot that the first AddModel call fills. Later calls grow it by
        /// one, and addData skips null entries.
        /// </summary>
        private string[] modelsList = new string[1];

        public DataTable Results = null;
        public bool PerMonth = false;
        public bool FilterFromDate = false;
        public bool FilterToDate = false;


        public TotalEventsPerSitePerSubGroups(Program obj)
        {
            owner = obj;
        }
        public void AddModel(string modelName)
        {
            try
            {
                if (modelsList[0] == null)
                {
                    modelsList[0] = modelName;
                }
                else
                {
                    Array.Resize(ref modelsList, modelsList.Length + 1);
                    modelsList[modelsList.Length - 1] = modelName;
                }
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
            }
        }

        private void getOpenConnection(string modelName)
        {
            try
            {
                connStr = "Server = " + owner.ServerName.Trim();
                connStr = connStr + "; Initial Catalog =" + modelName.Trim();
                connStr += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";

                con = new SqlConnection(connStr);
                con.Open();
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
            }
        }

        /// <summary>
        /// Rebuilds Results on each call; columns are created first because writeDataToResults
        /// addresses cells by position.
        /// </summary>
        public void GetData4Report7()
        {
            try
            {                
                Results = new DataTable();
                addColumns2Results();
                addData();
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
            }
        }

        /// <summary>
        /// Gives 21 columns: Site at index 0, the event total at index 1, then subgroups "0" to
        /// "18" at indexes 2 to 20.
        /// </summary>
        private void addColumns2Results()
        {
            try
            {
                Results.Columns.Add("Site");
                Results.Columns.Add("TOTAL EVEVNTS");

                for (int i = 0; i <= 18; i++)
                {
                    Results.Columns.Add(i.ToString());
                }
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
            }
        }

        private void addData()
        {
            try
            {
                for (int i = 0; i < modelsList.Length; i++)
                {
                    if (modelsList[i] != null)
                    {
                        // Counts events with a status from 4 to 7 inclusive, grouped by
                        // classification.
                        sqlcmd = "select count(*) as NN, [EventGroupClassification] NNGroup from [ModelEvents] with(nolock) where ((EventStatus >= 4) and (EventStatus <= 7)) ";
                        // Both date bounds are inclusive and are embedded as literals in
                        // yyyy/MM/dd HH:mm:ss form.
                        sqlcmd = sqlcmd + " and PendingTimeStamp >='" + FromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                        sqlcmd = sqlcmd + " and PendingTimeStamp <='" + ToDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                        // Only events whose details are longer than 5 bytes are counted.
                        sqlcmd += " and EventDetails is not null and DATALENGTH(EventDetails) > 5 ";
                        sqlcmd += " Group by [EventGroupClassification]";
                        getOpenConnection(modelsList[i]);
                        getDataReader();
                        writeDataToResults(modelsList[i]);
                    }


                }

                // The Totals row must be added after every model row, because calcPercentages
                // treats the last row as the totals and leaves it out of its sums.
                Results.Rows.Add("Totals");
                calcPercentages();
            }
            catch (Exception exc)
            {

                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
            }
        }

        private void getDataReader()
        {
            try
            {
                com = new SqlCommand(sqlcmd, con);
                dr = com.ExecuteReader();
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
            }
        }

        /// <summary>
        /// Each reader row holds one subgroup's count for this model. The counts fill that
        /// subgroup's cell in the model's row and add up into the model's total.
        /// </summary>
        private void writeDataToResults(string modelName)
        {
            int groupNo = 0;
            int NN = 0;
            int rowIndex = -1;
            int colIndex = -1;
            int totalnnn = 0;

            try
            {

                while (dr.Read())
                {
                    // Events with no classification are counted under subgroup 0.
                    if (dr["NNGroup"] == DBNull.Value) groupNo = 0;
                    else
                        groupNo = (int)dr["NNGroup"];
                    NN = (int)dr["NN"];
                    totalnnn += NN;

                    rowIndex = getRowIndex(modelName);
                    if (rowIndex == -1) rowIndex = createRow(modelName);

                    // The two fixed columns come first, so group 0 goes to column 2 and group 18
                    // to column 20.
                    colIndex = groupNo + 2;
                    Results.Rows[rowIndex][colIndex] = NN.ToString();
                }

                // rowIndex stays -1 when the query returned no rows, so a model with no events
                // gets no row at all.
                if (rowIndex != -1)
                {
                    Results.Rows[rowIndex][1] = totalnnn.ToString();
                }
                dr.Close();
                con.Close();
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
                dr.Close();
            }
        }

        /// <summary>
        /// Finds the row whose Site cell equals the model name; returns -1 when there is none or on
        /// an error.
        /// </summary>
        private int getRowIndex(string modelname)
        {
            try
            {
                for (int i = 0; i < Results.Rows.Count; i++)
                {
                    if (Results.Rows[i][0].ToString().Equals(modelname))
                    {
                        return i;
                    }
                }
                return -1;
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
                return -1;
            }
        }

        /// <summary>
        /// Appends a row with only the Site cell set and returns its index.
        /// </summary>
        private int createRow(string modelname)
        {
            int indexOut = -1;
            try
            {               
                    Results.Rows.Add(modelname);
                    indexOut = Results.Rows.Count;
                    return indexOut - 1;                
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
                return -1;
            }
        }

        /// <summary>
        /// Walks every column from index 1 and sums it over all rows except the last, where empty
        /// cells add nothing. The column 1 sum becomes the event total. Each later column then
        /// writes "count(share)" into the last row, but only when that total is above 0.
        /// </summary>
        private void calcPercentages()
        {
            int tCounter = 0;
            int totalevents = 0;
            double p4;
            int total4CorrClasses = 0;
            try
            {
                for (int i = 1; i < Results.Columns.Count; i++)
                {
                    tCounter = 0;

                    for (int j = 0; j < Results.Rows.Count - 1; j++)
                    {
                        if (Results.Rows[j][i] != null)
                        {
                            if (!Results.Rows[j][i].ToString().Trim().Equals(""))
                            {
                                tCounter += int.Parse(Results.Rows[j][i].ToString());
                            }

                        }
                    }

                    if (i == 1) totalevents = tCounter;
                    else
                    {
                        if (totalevents > 0)
                        {
                            // For example, a total of 200 and a subgroup sum of 50 give 0.25,
                            // which is written as "50(25%)".
                            p4 = (double)tCounter / (double)totalevents;
                            Results.Rows[Results.Rows.Count - 1][i] = tCounter.ToString() +
                              "(" + p4.ToString("###.##%") + ")";
                        }
                    }
                }

                // Column 1 of the last row is not written by the loop above, so it is filled here
                // with the sum of the model totals.
                for (int j = 0; j < Results.Rows.Count - 1; j++)
                {
                    total4CorrClasses += int.Parse(Results.Rows[j][1].ToString());
                }

                Results.Rows[Results.Rows.Count - 1][1] = total4CorrClasses.ToString();
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
            }
        }
    }
}
