using System;
using System.Data;

namespace DetectorThinClient
{
    public class User2SystemClass
    {
        Program owner;
        public DateTime FromDate;
        public DateTime ToDate;
        public DataTable Results = null;
        public int diagonalsum = 0;
        public int totalsum = 0;
        public User2SystemClass(Program obj) { owner = obj; }
        public void AddModel(string modelName) { }
        public void GetData() { }
    }
}
