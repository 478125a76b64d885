/*
 * Builds a 19-by-19 count grid for the models named through AddModel, over events whose
 * PendingTimeStamp lies between FromDate and ToDate. GetData first resets the grid and both sums.
 * It then runs getModelData once per model, and each call adds that model's grouped counts into
 * the shared scores array. Finally it turns the grid into the Results table with a row total per
 * group and accumulates diagonalsum and totalsum. Callers set the dates and add models before
 * calling GetData.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;
using System.Threading;

namespace DetectorThinClient
{
    /// <summary>
    /// Server report 15: the events of the checked models between the dates counted by the user's event group
    /// (rows) against the system's event group (columns); the diagonal holds the events both classified alike.
    /// </summary>
    public class User2SystemClass
    {
        private Program owner;
        public DateTime FromDate;
        public DateTime ToDate;
        /// <summary>
        /// Starts with one null slot, which AddModel fills first; only after that does the array
        /// grow by one per name. No duplicate check is made, so a model added twice is counted
        /// twice.
        /// </summary>
        private string[] modelsList = new string[1];
        public DataTable Results = null;
        /// <summary>
        /// Indexed as [user group, system group]; the same 0..18 range names the rows and columns
        /// in GetData.
        /// </summary>
        private int[,] scores = new int[19, 19];
        public int diagonalsum = 0;
        public int totalsum = 0;

        public User2SystemClass(Program obj)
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
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        public void GetData()
        {
            string[] row;
            try
            {
                // Reset here so that calling GetData again does not add onto earlier counts.
                scores = new int[19, 19];
                diagonalsum = 0;
                totalsum = 0;
                for (int i = 0; i < modelsList.Length; i++)
                {
                    // The null check covers the case where no model was added and the single slot
                    // is still empty.
                    if (modelsList[i] != null)
                        getModelData(modelsList[i]);
                }

                Results = new DataTable();
                Results.Columns.Add("User \\ System");
                for (int s = 0; s < 19; s++)
                    Results.Columns.Add(Enum.GetName(typeof(Definitions.EventGroupClassification), s));
                Results.Columns.Add("Total");

                for (int u = 0; u < 19; u++)
                {
                    // Holds 21 cells: the group name, then 19 counts, then the row total.
                    row = new string[21];
                    row[0] = Enum.GetName(typeof(Definitions.EventGroupClassification), u);
                    int rowsum = 0;
                    for (int s = 0; s < 19; s++)
                    {
                        row[s + 1] = scores[u, s].ToString();
                        rowsum += scores[u, s];
                    }
                    row[20] = rowsum.ToString();
                    Results.Rows.Add(row);
                    // Example: if the only counts are scores[2,2]=5 and scores[2,3]=1, row 2
                    // totals 6, diagonalsum becomes 5 and totalsum becomes 6.
                    diagonalsum += scores[u, u];
                    totalsum += rowsum;
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void getModelData(string modelName)
        {
            int connidx = -1;
            SqlDataReader dr = null;
            int u, s;
            string sqlcmd = "select EventGroupClassification, SystemEventGroupClassification, count(*) as NN from ModelEvents with(nolock)";
            // Dates are written with the invariant culture so the text does not depend on local
            // settings; both ends of the range are inclusive.
            sqlcmd += " where EventStatus >= 4 and PendingTimeStamp >= '" + FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "' and PendingTimeStamp <= '" + ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'";
            sqlcmd += " group by EventGroupClassification, SystemEventGroupClassification";
            try
            {
                // The query names no model, so the model is selected by the connection obtained
                // for modelName. A result of -1 means no connection was obtained, and that model
                // adds nothing.
                connidx = owner.myDBManager.GetFreeDBConn("User2SystemClass_" + modelName, modelName);
                if (connidx == -1)
                    return;
                if (!owner.myDBManager.GetDataReader(sqlcmd, connidx, ref dr))
                    return;
                while (dr.Read())
                {
                    // A null group is counted as group 0, and pairs outside 0..18 are dropped
                    // rather than indexing past the grid.
                    u = dr["EventGroupClassification"] == DBNull.Value ? 0 : (int)dr["EventGroupClassification"];
                    s = dr["SystemEventGroupClassification"] == DBNull.Value ? 0 : (int)dr["SystemEventGroupClassification"];
                    if (u >= 0 && u < 19 && s >= 0 && s < 19)
                        scores[u, s] += (int)dr["NN"];
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
            finally
            {
                // Runs on every path, including the early returns, so the connection is handed
                // back; it is also called with -1 when none was obtained.
                owner.myDBManager.FreeDBConn(connidx);
            }
        }
    }
}
