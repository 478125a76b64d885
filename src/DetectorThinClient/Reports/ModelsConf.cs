using System;
using System.Data;

namespace DetectorThinClient
{
    public class ModelsConf
    {
        Program owner;
        frmServerReports server_owner;
        public DataTable Results = null;
        public ModelsConf(Program obj, frmServerReports rpt) { owner = obj; server_owner = rpt; }
        public void AddModel(string modelName) { }
        public void GetData() { }
    }
}
