/*
 * Keeps an in-memory array of model records in step with the ModelsList table. UpdateModelsStatus
 * reads each row whose ModelStatus is above zero through a pooled connection from the owner's
 * DBManager. It maps each model name to a fixed slot in the repository's Models array through
 * ModelsIndexList and copies the row's non-null columns into that slot. A name not yet mapped gets
 * the first slot whose Name is still null, so slot numbers stay stable between refreshes. Errors
 * are logged through the owner's LogManager rather than thrown.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DetectorThinClient
{
    public class SQLManager
    {
        /// <summary>
        /// Source of the DB manager, log manager, data repository and status fields used below; set
        /// once in the constructor.
        /// </summary>
        private Program owner = null;
    
        
       
        public SQLManager(Program obj)
        {
            try
            {
                owner = obj;
              
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name,
                              MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
            }
        }


        /// <summary>
        /// Meant to be called repeatedly: known models are updated in place, and only names missing
        /// from ModelsIndexList claim a new slot.
        /// </summary>
        public void UpdateModelsStatus()
        {

            string str;
            int ModelIndex = -1;
            int freeconn = -1;
            string qry = "";
            SqlDataReader rdr = null;
               bool status = false;
            int arridx = 0;
             try
            {
                freeconn = owner.myDBManager.GetFreeDBConn("UpdateModelsStatus-first", "MindsetDetectorSystem");
                
                // -1 means no pooled connection was free; DBIsOpen is cleared so the database
                // shows as down. The finally block still runs on this return.
                if (freeconn == -1)
                {
                    owner.DBIsOpen = false;
                    return;
                }
                owner.DBIsOpen = true;
                // Ordering by Domain, then model name, decides which slot each new model claims on
                // the first load.
                qry = "Select * from ModelsList with(nolock) where ModelStatus > 0 order by Domain asc, modelname asc";
                status = owner.myDBManager.GetDataReader(qry, freeconn, ref rdr);

                while (rdr.Read())
                {

                    ModelIndex = -1 ;
                    str = (string)rdr["ModelName"];

                    // A new name gets the first free slot; if the array is full, ModelIndex stays
                    // -1 and the row is skipped.
                    if (!owner.myDataRepository.ModelsIndexList.ContainsKey(str))
                    {
                        ModelIndex = getFirstEmptyLocation();
                        if (ModelIndex > -1)
                        {
                            owner.myDataRepository.ModelsIndexList.Add(str, ModelIndex);
                        }
                    }
                    else
                    {
                        bool flag = owner.myDataRepository.ModelsIndexList.TryGetValue(str, out ModelIndex);
                    }
                    if (ModelIndex > -1)
                    {
                        // Name must be set before the next row is read, because
                        // getFirstEmptyLocation treats a slot as free only while its Name is null;
                        // without it two new models would get the same slot.
                        owner.myDataRepository.Models[ModelIndex].Name = (string)rdr["ModelName"];
                        owner.myDataRepository.Models[ModelIndex].Status = (int)rdr["ModelStatus"];
                        // Nullable columns are copied only when present, so a NULL keeps the
                        // slot's earlier value. The casts need exact column types (float for a SQL
                        // real); a mismatch throws and ends the loop through the catch.
                        if (!(rdr["GIS_Lat"] == System.DBNull.Value))
                        {
                            owner.myDataRepository.Models[ModelIndex].GIS_Lat = (float)rdr["GIS_Lat"];
                        }
                        if (!(rdr["GIS_Lon"] == System.DBNull.Value))
                        {
                            owner.myDataRepository.Models[ModelIndex].GIS_Lon = (float)rdr["GIS_Lon"];
                        }
                        if (!(rdr["LastProcessedTimeStamp"] == System.DBNull.Value))
                        {
                            owner.myDataRepository.Models[ModelIndex].LastRecordTimeStamp = (System.DateTime)(rdr["LastProcessedTimeStamp"]);
                            // LastRecordScannedTimeStamp only moves forward, ending at the latest
                            // LastProcessedTimeStamp across all models.
                            if (DateTime.Compare(owner.LastRecordScannedTimeStamp,
                                   owner.myDataRepository.Models[ModelIndex].LastRecordTimeStamp) < 0)
                            {
                                owner.LastRecordScannedTimeStamp = owner.myDataRepository.Models[ModelIndex].LastRecordTimeStamp;
                            }
                        }
                        if (!(rdr["ModelAlarmStatus"] == System.DBNull.Value))
                        {
                            owner.myDataRepository.Models[ModelIndex].AlarmStatus = rdr["ModelAlarmStatus"].ToString();
                        }
                        if (!(rdr["ModelDescription"] == System.DBNull.Value))
                        {
                            owner.myDataRepository.Models[ModelIndex].Description = rdr["ModelDescription"].ToString();
                        }
                        if (!(rdr["Domain"] == System.DBNull.Value))
                        {
                            owner.myDataRepository.Models[ModelIndex].Domain = rdr["Domain"].ToString();
                        }

                        if (!(rdr["SiteType"] == System.DBNull.Value))
                        {
                            owner.myDataRepository.Models[ModelIndex].StationType = (int)(rdr["SiteType"]);
                        }
                        
                        arridx = arridx + 1;

                    }

                }
                // Math.Max keeps the array from shrinking. arridx counts placed rows, new and
                // known, so it grows only when all slots are used: length 10 with 10 rows placed
                // becomes 11, leaving one null-named slot.
                Array.Resize(ref owner.myDataRepository.Models, Math.Max(owner.myDataRepository.Models.Length, arridx + 1));
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name,
                              MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
            }
            finally
            {
                if (rdr != null)
                {
                    rdr.Close();
                }
                owner.myDBManager.FreeDBConn(freeconn);
            }

     

        }

        /// <summary>
        /// Returns the model's slot from ModelsIndexList, or -1 when the name is not mapped or the
        /// lookup throws.
        /// </summary>
        private int GetModelIndex(string _ModelName)
        {
            int retlocation = -1;
            try
            {
                if (owner.myDataRepository.ModelsIndexList.ContainsKey(_ModelName))
                {
                    bool flag = owner.myDataRepository.ModelsIndexList.TryGetValue(_ModelName, out retlocation);
                    if (flag)
                    {
                        return retlocation;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
            catch (Exception ex)
            { }
            return retlocation;
        }


        /// <summary>
        /// Scans for the first slot whose Name is null. When there is none, it shows a message box
        /// and returns -1, which UpdateModelsStatus treats as no slot.
        /// </summary>
        private int getFirstEmptyLocation()
        {
            try
            {
                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                    if (owner.myDataRepository.Models[i].Name == null)
                    {
                        return i;
                    }
                }
                MessageBox.Show("Models list array is full!!!");
                return -1;  // not found
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name,
                            MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                return -1;
            }
        }



    }
}
