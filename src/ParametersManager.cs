using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Threading;

namespace DetectorThinClient
{
    /// <summary>
    /// Reads the parameters of a model (its ModelParameters table).
    /// </summary>
    public class ParametersManager
    {
        private Program owner;
        private string ModelName;

        public ParametersManager(Program obj, string modelName)
        {
            owner = obj;
            ModelName = modelName;
        }

        /// <summary>
        /// Reads the value of the parameter of that description; value is left as it is when there is none.
        /// </summary>
        public void GetParameterValue(string name, ref string value)
        {
            int connIdx = -1;
            SqlDataReader rdr = null;
            try
            {
                connIdx = owner.myDBManager.GetFreeDBConn("GetParameterValue", ModelName);
                // With no free connection, value keeps the caller's value. The finally block still
                // runs.
                if (connIdx == -1)
                    return;
                // LIKE makes % and _ in name act as wildcards. Only the first matching row is
                // read.
                if (owner.myDBManager.GetDataReader("select ParameterValue from ModelParameters with(nolock) where ParameterDescription like '" + name + "'", connIdx, ref rdr) && rdr.Read())
                {
                    value = rdr["ParameterValue"].ToString();
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();
                owner.myDBManager.FreeDBConn(connIdx);
            }
        }
    }
}
