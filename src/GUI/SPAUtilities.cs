using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;

namespace DetectorThinClient.GUI
{
    /// <summary>
    /// Spatial-model (SPA) helpers: export of the spatial limits of the pairs.
    /// </summary>
    public class SPAUtilities
    {
        private Program owner;

        public SPAUtilities(Program obj)
        {
            owner = obj;
        }

        /// <summary>
        /// Writes the last spatial limits (prediction and user limits) of every pair to a CSV file.
        /// </summary>
        public void ReportSPALimits(string file)
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                // WITH(NOLOCK) reads without taking shared locks. The export does not wait for
                // writers, but it can include uncommitted rows.
                string sqlcmd = "SELECT id,SPA_Cluster,StationA,StationB,Measurment,Units,LastRecordTimeStamp,PredictionLowLimit,PredictionHighLimit,User_Low,User_High from PublishPairs WITH(NOLOCK) order by id";
                // If the table cannot be read, no file is written and an existing file is left as
                // it was.
                if (!owner.myDBManager.GetDataTable(sqlcmd, ref dt, "SpatialModels"))
                    return;
                // The header names follow the SELECT column order one to one, so changing either
                // means changing both.
                StringBuilder sb = new StringBuilder("Id,Cluster,StationA,StationB,Measurement,Units,LastRecordTimeStamp,PredictionLowLimit,PredictionHighLimit,UserLow,UserHigh\n");
                foreach (System.Data.DataRow r in dt.Rows)
                    sb.Append(string.Join(",", r.ItemArray)).Append("\n");
                File.WriteAllText(file, sb.ToString());
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
    }
}
