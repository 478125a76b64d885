/*
 * Gathers helpers for the client: reading the last model directory from the registry, picking
 * files through Windows dialogs, writing a DataTable as comma-separated text, checking that a
 * string is purely alphanumeric, and reducing a double array to one statistic or a time of day to
 * minutes. The statistics methods share one contract: the answer goes into a ref argument, and the
 * bool return is false only when an exception was caught and logged through owner.myLogManager.
 * Most of them skip NaN entries, but MEDIANVector and QUANTILEVector sort the caller's array in
 * place and count NaN values as data.
 */
using System;
using System.Data;

using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DetectorThinClient
{
    public class GeneralLib
    {
        private Program owner;
        public GeneralLib(Program obj)
        {
            owner = obj;
        }
        /// <summary>
        /// Returns the "ModelDir" value read through RegManager, or an empty string when the entry
        /// cannot be read or an exception is logged.
        /// </summary>
        public string GetLastDirectory()
        {
            RegManager rm = new RegManager(owner);
            string sKey = ""; bool valueExist = true;
            try
            {
                if (rm.GetRegEntryS("ModelDir", ref sKey, ref valueExist))
                {
                    return sKey;
                }
                else { return ""; }
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
                return "";
            }
        }
        /// <summary>
        /// FilterIndex is 1-based, so 2 preselects the "All files" filter; an empty result means
        /// the dialog was cancelled or an error was logged.
        /// </summary>
        public string GetFileNameFromDialog()
        {
            try
            {

                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.InitialDirectory = "c:\\";
                openFileDialog1.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
                openFileDialog1.FilterIndex = 2;
                openFileDialog1.RestoreDirectory = true;
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    return openFileDialog1.FileName;
                }
                return "";
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
                return "";
            }
        }

        /// <summary>
        /// Writes dt to fileName, or to a file chosen in a save dialog when fileName is empty;
        /// cancelling that dialog returns without writing anything or showing a message.
        /// </summary>
        [STAThread]
        public void Export2CSV(System.Data.DataTable dt, string fileName)
        {
            try
            {

                // output the report into a csv file
                StreamWriter sw;
                if (fileName.Equals(""))
                {
                    SaveFileDialog savefile1 = new SaveFileDialog();
                    savefile1.Filter = "CSV files (*.csv)|*.csv";
                    savefile1.RestoreDirectory = true;
                    if (savefile1.ShowDialog() == DialogResult.OK)
                    {
                        // The false argument overwrites an existing file instead of appending to
                        // it.
                        sw = new StreamWriter(savefile1.FileName, false);
                    }
                    else
                        return;
                }
                else
                {
                    sw = new StreamWriter(fileName, false);
                }

                // write columns names
                string row = "";
                // The header line is the column names joined with commas; for example, columns A,
                // B and C give "A,B,C".
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    if (!row.Equals("")) row += ",";
                    row += dt.Columns[j].ColumnName;
                }
                sw.WriteLine(row);
                sw.Flush();

                // write data
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    row = "";
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        // A comma is added only once the row already holds text, and each value is
                        // written through ToString() as it stands, with no quoting or escaping of
                        // commas, quotes or line breaks inside values.
                        if (!row.Equals("")) row += ",";
                        if (dt.Rows[i] != null)
                        {
                            if (dt.Rows[i][j] == null)
                                row += " ";
                            else
                                row += dt.Rows[i][j].ToString();
                        }
                    }
                    sw.WriteLine(row);
                    sw.Flush();
                }
                sw.Flush();
                sw.Close();
                // Both success and failure end in a message box, so this method has to run where a
                // UI can be shown.
                MessageBox.Show("Report is ready\nReport results are located at the Output file name");
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
                MessageBox.Show("Report production failed\nPlease see system log file for details");
            }
        }

        /// <summary>
        /// Same layout as Export2CSV, but it always writes to the given path, shows no dialogs or
        /// messages and only logs failures, so the caller cannot tell whether the file was written.
        /// </summary>
        public void Export2File(System.Data.DataTable dt, string fileName)
        {
            try
            {
                StreamWriter sw = new StreamWriter(fileName, false);
                // write columns names
                string row = "";
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    if (!row.Equals("")) row += ",";
                    row += dt.Columns[j].ColumnName;
                }
                sw.WriteLine(row);
                sw.Flush();

                // write data
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    row = "";
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        if (!row.Equals("")) row += ",";
                        if (dt.Rows[i] != null)
                        {
                            if (dt.Rows[i][j] == null)
                                row += " ";
                            else
                                row += dt.Rows[i][j].ToString();
                        }
                    }
                    sw.WriteLine(row);
                    sw.Flush();
                }
                sw.Flush();
                sw.Close();
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Returns true only when every character is an ASCII digit or letter, so "Model1" passes
        /// and "Model_1" or "a b" fail; an empty string passes because no character is checked.
        /// </summary>
        public bool SQLValid(string sqlstr)
        {
            // Length is read before the try, so a null argument throws to the caller instead of
            // being logged.
            int inumber = sqlstr.Length;
            int[] k = new int[inumber];

            try
            {
                for (int i = 0; i < inumber; i++)
                {
                    k[i] = Convert.ToInt32(sqlstr[i]);
                }
                for (int i = 0; i < k.Length; i++)
                {
                    if (k[i] >= '0' && k[i] <= '9' || k[i] >= 'A' && k[i] <= 'Z' || k[i] >= 'a' && k[i] <= 'z')
                    { }
                    else
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Arithmetic mean of the non-NaN entries; for example, [2, NaN, 4] gives 3. An empty or
        /// all-NaN array gives 0 rather than NaN.
        /// </summary>
        public bool AVGVector(double[] vector, ref double result)
        {
            Double AVGvector = 0;
            int VectSize = 0;
            try
            {
                for (int i = 0; i < vector.Length; i++)
                {
                    if (!double.IsNaN(vector[i]))
                    {
                        AVGvector += vector[i];
                        VectSize++;
                    }
                }
                if (VectSize > 0)
                {
                    result = AVGvector / VectSize;
                }
                else
                {
                    result = 0;
                }
                return true;
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Sorts the caller's array in place and takes the element at Length / 2. Odd lengths give
        /// the true median, and even lengths give the upper of the two middle values with no
        /// averaging: [4, 1, 3, 2] gives 3. NaN sorts before all numbers and is not skipped, and an
        /// empty array throws, which returns false.
        /// </summary>
        public bool MEDIANVector(double[] vector, ref double result)
        {
            try
            {
                // Sort the vector
                Array.Sort(vector);
                int VectorMIDDLE = vector.Length / 2;
                result = vector[VectorMIDDLE];
                return true;
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
                return false;
            }
        }


        /// <summary>
        /// Population standard deviation of the non-NaN entries, dividing by the count rather than
        /// by count minus one. For [2, 4] the mean is 3, the squared deviations sum to 1 + 1 = 2,
        /// and 2 / 2 = 1, so the result is 1. Empty or all-NaN input gives 0.
        /// </summary>
        public bool STDVector(double[] vector, ref Double result)
        {
            Double STD = 0, temp = 0;
            int ValidTemp = 0;
            double AVG = 0;

            try
            {
                AVGVector(vector, ref AVG);

                for (int i = 0; i < vector.Length; i++)
                {
                    if (!double.IsNaN(vector[i]))
                    {
                        STD += (vector[i] - AVG) * (vector[i] - AVG);
                        ValidTemp++;
                    }
                }

                if (ValidTemp > 0)
                {
                    temp = STD / ValidTemp;
                    result = Math.Sqrt(temp);
                }
                else
                {
                    result = 0;
                }
                return true;
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Least-squares slope of the values against positions 1, 2, 3, … that are given only to
        /// non-NaN entries, so gaps close up rather than keeping their original index.
        /// </summary>
        public bool SlopVector(double[] vector, ref Double result)
        {
            Double slope = 0, sumxy = 0, XsumXvector = 0, LSQxsum = 0, LSQxvectorsum = 0, vectorsum = 0;
            int GreaterThanZero = 0;

            try
            {
                for (int i = 0; i < vector.Length; i++)
                {
                    if (!double.IsNaN(vector[i]))
                    {
                        // GreaterThanZero is both the running x position and, after the loop, the
                        // count n in slope = (n·Σxy − Σx·Σy) / (n·Σx² − (Σx)²).
                        GreaterThanZero++;
                        sumxy += vector[i] * GreaterThanZero;
                        XsumXvector += (double)GreaterThanZero * GreaterThanZero;
                        LSQxsum += GreaterThanZero;
                        vectorsum += vector[i];

                    }
                }
                LSQxvectorsum = LSQxsum * vectorsum;
                if (GreaterThanZero > 0)
                {
                    // For [1, NaN, 3], x = 1, 2 and y = 1, 3 give n = 2, Σxy = 7, Σx = 3, Σy = 4
                    // and Σx² = 5, so the slope is (14 − 12) / (10 − 9) = 2. With exactly one
                    // valid value, numerator and denominator are both 0 and the division gives
                    // NaN.
                    slope = ((GreaterThanZero * sumxy) - LSQxvectorsum) / ((GreaterThanZero * XsumXvector) - (LSQxsum * LSQxsum));
                    result = slope;
                }
                else
                {
                    // With no valid values this fixed result is returned, still alongside true.
                    result = -9999999;
                }
                return true;
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Largest non-NaN entry. Because the search starts from Double.MinValue, the most negative
        /// finite double, an empty or all-NaN array returns Double.MinValue.
        /// </summary>
        public bool MaxVector(double[] vector, ref Double result)
        {
            double Max = Double.MinValue;
            try
            {
                for (int i = 0; i < vector.Length; i++)
                {
                    if (!double.IsNaN(vector[i]))
                    {
                        if (Max < vector[i])
                        {
                            Max = vector[i];
                        }
                    }
                }
                result = Max;
                return true;
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Smallest non-NaN entry; an empty or all-NaN array returns Double.MaxValue.
        /// </summary>
        public bool MinVector(double[] vector, ref Double result)
        {
            double Min = Double.MaxValue;
            try
            {
                for (int i = 0; i < vector.Length; i++)
                {
                    if (!double.IsNaN(vector[i]))
                    {
                        if (Min > vector[i])
                        {
                            Min = vector[i];
                        }
                    }
                }
                result = Min;
                return true;
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Sorts the caller's array in place and returns the element at floor(Length ×
        /// quantilelimit); for example, 10 values with 0.9 give index 9, the largest. A limit of 1
        /// or more, or an empty array, indexes past the end, which is logged and returns false. NaN
        /// entries sort first and are counted.
        /// </summary>
        public bool QUANTILEVector(double[] vector, double quantilelimit, ref double result)
        {
            try
            {
                /// Sort the vector
                Array.Sort(vector);
                int VectorQUANTILE = (int)(vector.Length * quantilelimit);
                result = vector[VectorQUANTILE];
                return true;
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Minutes since midnight with seconds dropped: 14:30:59 gives 14 × 60 + 30 = 870.
        /// </summary>
        public bool TOD(DateTime theDate, ref double result)
        {
            try
            {
                result = theDate.Hour * 60 + theDate.Minute;
                return true;
            }
            catch (Exception Exc)
            {
                owner.myLogManager.AddLine2LogFile(Exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
                return false;
            }
        }
    }
}
