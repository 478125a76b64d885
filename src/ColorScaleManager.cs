/*
 * Keeps an in-memory copy of the VarColorScale table, which pairs a variable name with a hex color
 * and a min/max scale, and writes changes back to that table. The constructor loads the copy once.
 * Each insert, update or delete opens a fresh connection through openDBConnection, runs one
 * parameterized statement, closes the connection, and then reloads the whole table so
 * VarColorScaleList matches the database. checkColor searches that cached list, while
 * getColorScale reads color and limits from the model variables held by owner.myDataRepository.
 * Every public method logs exceptions through owner.myLogManager rather than throwing them.
 */
using System;


using System.Drawing;
using System.Reflection;
using System.Threading;


using System.Data.SqlClient;
using DralaLia.Panels;
using Definitions;

namespace DetectorThinClient
{
    public class ColorScaleManager
    {
        private Program owner;


        private SqlConnection con;
        private SqlCommand com;
        private SqlDataReader dr;
        private ChartsViewer cv;

        private bool dbCoonectionOpen = false;

        /// <summary>
        /// Cached rows from VarColorScale, replaced as a whole by each LoadColorsAndScales call;
        /// after a complete load it holds one extra trailing element beyond the rows read.
        /// </summary>
        public VarColorScale[] VarColorScaleList = new VarColorScale[100];
        /// <summary>
        /// A loading failure is logged, not thrown, so the object is still created and the list may
        /// be empty or only partly filled.
        /// </summary>
        public ColorScaleManager(Program obj, ChartsViewer _cv)
        {

            try
            {
                owner = obj;
                cv = _cv;
                LoadColorsAndScales();
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
            }
        }

        public void LoadColorsAndScales()
        {
            string dbstr;
            int index = 0;
            try
            {
                openDBConnection();
                dbstr = "Select * from VarColorScale with(nolock)";
                com = new SqlCommand(dbstr, con);
                dr = com.ExecuteReader();
                // A new array replaces the old one before any row is read, so if a row fails to
                // convert, the list keeps only the rows read up to that point.
                VarColorScaleList = new VarColorScale[100];
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        VarColorScaleList[index].VarName = (string)dr["VarName"];
                        VarColorScaleList[index].VarColor = (string)dr["VarColor"];
                        // The casts need VarName and VarColor to arrive as strings and the scales
                        // as double, which matches a SQL float column; a DBNull or another type
                        // throws InvalidCastException and ends the load.
                        VarColorScaleList[index].MinValue = (double)dr["MinScale"];
                        VarColorScaleList[index].MaxValue = (double)dr["MaxScale"];
                        index++;
                        // The array always keeps at least one free slot ahead of index: with 100
                        // slots, after the 99th row index is 99, which exceeds 98, so the array
                        // grows to 199.
                        if (index > VarColorScaleList.Length - 2)
                        {
                            Array.Resize(ref VarColorScaleList, index + 100);
                        }
                    }
                }
                dr.Close();
                con.Close();
                // Trims to the rows read plus one slot, so 3 rows give a length of 4 and the last
                // element is the unfilled spare slot.
                Array.Resize(ref VarColorScaleList, index + 1);
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Inserts a new row without looking for an existing one with the same name, so repeated
        /// calls store several rows; true only means the insert and the reload raised no exception.
        /// </summary>
        public bool AddColorScale(string varName, System.Drawing.Color VarColor, double minVlaue, double maxValue)
        {
            string dbstr = "";
            try
            {
                openDBConnection();
                // Stores the color as six uppercase hex digits in RRGGBB order and drops alpha;
                // for example R=255, G=128, B=0 gives "FF8000".
                string clrStr = VarColor.R.ToString("X2") + VarColor.G.ToString("X2") + VarColor.B.ToString("X2");

                dbstr = "insert into VarColorScale (VarName,VarColor,MinScale,MaxScale) values (";
                dbstr = dbstr + "@VarName,";
                dbstr = dbstr + "@VarColor,";
                dbstr = dbstr + "@MinScale,";
                dbstr = dbstr + "@MaxScale)";
                com = new SqlCommand(dbstr, con);
                // A null name is stored as an empty string.
                com.Parameters.AddWithValue("@VarName", varName ?? "");
                com.Parameters.AddWithValue("@VarColor", clrStr);
                com.Parameters.AddWithValue("@MinScale", minVlaue);
                com.Parameters.AddWithValue("@MaxScale", maxValue);
                com.ExecuteNonQuery();
                con.Close();
                LoadColorsAndScales();
                return true;
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
                return false;
            }
        }
        /// <summary>
        /// Changes every row whose VarName equals varName. When none match, nothing changes and the
        /// method still returns true, because the affected-row count from ExecuteNonQuery is not
        /// checked.
        /// </summary>
        public bool UpdateColorScale(string varName, System.Drawing.Color VarColor, double minVlaue, double maxValue)
        {
            string dbstr = "";
            try
            {
                openDBConnection();
                string clrStr = VarColor.R.ToString("X2") + VarColor.G.ToString("X2") + VarColor.B.ToString("X2");

                dbstr = "update VarColorScale set ";
                dbstr = dbstr + " VarColor = @VarColor,";
                dbstr = dbstr + " MinScale = @MinScale,";
                dbstr = dbstr + " MaxScale = @MaxScale";
                dbstr = dbstr + " where VarName = @VarName";
                com = new SqlCommand(dbstr, con);
                com.Parameters.AddWithValue("@VarColor", clrStr);
                com.Parameters.AddWithValue("@MinScale", minVlaue);
                com.Parameters.AddWithValue("@MaxScale", maxValue);
                com.Parameters.AddWithValue("@VarName", varName ?? "");
                com.ExecuteNonQuery();
                con.Close();
                LoadColorsAndScales();
                return true;
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
                return false;
            }
        }
        /// <summary>
        /// Removes all rows with the given name and reloads the cache; as with the update, true
        /// only means no exception occurred.
        /// </summary>
        public bool DeleteColorScale(string varName)
        {
            string dbstr = "";
            try
            {
                openDBConnection();
                dbstr = "delete from VarColorScale  ";
                dbstr = dbstr + " where VarName = @VarName";
                com = new SqlCommand(dbstr, con);
                com.Parameters.AddWithValue("@VarName", varName ?? "");
                com.ExecuteNonQuery();
                con.Close();
                LoadColorsAndScales();
                return true;
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
                return false;
            }

        }

        /// <summary>
        /// Finds the first variable named varName in the model at modelIndex and copies its
        /// Chart_Color, ValidLow and ValidHigh into the ref arguments. These values come from the
        /// data repository, not from VarColorScaleList. It returns false with the ref values
        /// untouched when nothing matches. An invalid modelIndex throws inside the try, so it is
        /// logged and gives false.
        /// </summary>
        public bool getColorScale(int modelIndex, string varName, ref Color color, ref double minVlaue, ref double maxValue)
        {
            try
            {
                for (int i = 0; i < owner.myDataRepository.Models[modelIndex].Variables.Length; i++)
                {
                    if (owner.myDataRepository.Models[modelIndex].Variables[i].Name != null)
                    {
                        if (owner.myDataRepository.Models[modelIndex].Variables[i].Name.Equals( varName))
                        {
                            color = owner.myDataRepository.Models[modelIndex].Variables[i].Chart_Color;
                            minVlaue = owner.myDataRepository.Models[modelIndex].Variables[i].ValidLow;
                            maxValue = owner.myDataRepository.Models[modelIndex].Variables[i].ValidHigh;
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Case-sensitive exact match against the cached list; entries with a null name are passed
        /// over.
        /// </summary>
        public bool checkColor(string varName)
        {
            try
            {
                for ( int i=0; i<VarColorScaleList.Length;i++)
                {
                    if ( VarColorScaleList[i].VarName != null)
                    {
                        if ( VarColorScaleList[i].VarName.Equals (varName))
                        {
                            return true;
                        }
                    }

                }
                return false;
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
                return false;
            }

        }
        /// <summary>
        /// Each call creates a new SqlConnection from owner.myDBManager.PublicConStr and overwrites
        /// con, so each caller closes it after use. If opening fails, the error is only logged, and
        /// the caller's next command on con fails inside that caller's own catch.
        /// </summary>
        private void openDBConnection()
        {
            try
            {
                con = new SqlConnection(owner.myDBManager.PublicConStr);
                con.Open();
                dbCoonectionOpen = true;
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
                dbCoonectionOpen = false;
            }
        }
    }
}
