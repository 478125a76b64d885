/*
 * Gathers model names through AddModel; GetData then rebuilds Results with one row for each
 * gathered name that equals the Name of a model in owner.myDataRepository.Models. The first
 * columns of a row come from that repository entry, the rest from the model's own database through
 * a connection taken from myDBManager and released in getModelData's finally. Since GetData
 * replaces Results, all AddModel calls must come before it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Threading;
using System.Xml;

namespace DetectorThinClient
{
    /// <summary>
    /// Server report 14: the configuration of the checked models, one row per model
    /// (its ModelsList properties, the variables and rules of its latest model XML and its detectors).
    /// </summary>
    public class ModelsConf
    {
        private Program owner;
        private frmServerReports server_owner;
        /// <summary>
        /// Starts as one null slot: the first AddModel fills it and each later one grows the array
        /// by one, so A then B gives [A, B].
        /// </summary>
        private string[] modelsList = new string[1];
        public DataTable Results = null;

        public ModelsConf(Program obj, frmServerReports rpt)
        {
            owner = obj;
            server_owner = rpt;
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
            try
            {
                Results = new DataTable();
                Results.Columns.Add("Model Name");
                Results.Columns.Add("Description");
                Results.Columns.Add("Domain");
                Results.Columns.Add("Status");
                Results.Columns.Add("Model version");
                Results.Columns.Add("Variables");
                Results.Columns.Add("Rules");
                Results.Columns.Add("Detectors");
                Results.Columns.Add("Active detectors");
                Results.Columns.Add("Last record");

                // Each name is compared with every model, so a name added twice, or one matching
                // two models, gives two rows; the null check skips the unfilled slot when no name
                // was added.
                for (int i = 0; i < modelsList.Length; i++)
                {
                    for (int j = 0; j < owner.myDataRepository.Models.Length; j++)
                    {
                        if (modelsList[i] != null && modelsList[i].Equals(owner.myDataRepository.Models[j].Name))
                        {
                            getModelData(j);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void getModelData(int modelIndex)
        {
            int connidx = -1;
            SqlDataReader dr = null;
            XmlDocument xmlDoc = new XmlDocument();
            // One cell per column of Results, in order; cells not reached stay null and show
            // empty.
            string[] row = new string[10];
            try
            {
                row[0] = owner.myDataRepository.Models[modelIndex].Name;
                row[1] = owner.myDataRepository.Models[modelIndex].Description;
                row[2] = owner.myDataRepository.Models[modelIndex].Domain;
                row[3] = owner.myDataRepository.Models[modelIndex].Status.ToString();
                row[9] = owner.myDataRepository.Models[modelIndex].LastRecordTimeStamp.ToString("yyyy/MM/dd HH:mm:ss");

                // A result of -1 means no connection to the model's database, and the model gets
                // no row.
                connidx = owner.myDBManager.GetFreeDBConn("ModelsConf_" + row[0], row[0]);
                if (connidx == -1)
                    return;
                // Only the newest version by Id is read; its XML is counted by node path, so three
                // Variable nodes give "3".
                if (owner.myDBManager.GetDataReader("select top 1 TimeStamp, ModelXML from ModelVersions with(nolock) order by Id desc", connidx, ref dr))
                {
                    if (dr.Read())
                    {
                        row[4] = ((DateTime)dr["TimeStamp"]).ToString("yyyy/MM/dd HH:mm:ss");
                        xmlDoc.LoadXml(dr["ModelXML"].ToString());
                        row[5] = xmlDoc.SelectNodes("DralaLiaModel/Variables/Variable").Count.ToString();
                        row[6] = xmlDoc.SelectNodes("DralaLiaModel/Rules/Rule").Count.ToString();
                    }
                    // Closed before dr is reused for the next query on the same connection.
                    dr.Close();
                }
                if (owner.myDBManager.GetDataReader("select count(*) as Detectors, sum(case when Active = 1 then 1 else 0 end) as ActiveDetectors from ModelAlertPolicy with(nolock)", connidx, ref dr))
                {
                    if (dr.Read())
                    {
                        row[7] = dr["Detectors"].ToString();
                        // SUM over no rows gives NULL while COUNT gives 0, so a model with no
                        // detectors shows 0 and 0.
                        row[8] = dr["ActiveDetectors"] == DBNull.Value ? "0" : dr["ActiveDetectors"].ToString();
                    }
                    dr.Close();
                }
                // Added even if a query returned nothing; an exception before this line leaves the
                // model without a row.
                Results.Rows.Add(row);
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
            finally
            {
                owner.myDBManager.FreeDBConn(connidx);
            }
        }
    }
}
