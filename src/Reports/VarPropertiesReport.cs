/*
 * Builds an HTML statistics report for a chosen list of model variables and opens it in a viewer
 * form. RunReport first narrows the requested period to the first and last ModelData timestamps
 * inside it, then writes the page header. For each variable, processVar counts non-null rows,
 * loads and sorts the variable's values, and derives percentiles, mean, standard deviation and
 * out-of-limit counts. It then writes a statistics table and a 21-bin histogram for that variable.
 * The per-variable steps pass data to each other only through instance fields (varvals, the
 * vardata* statistics, the limit fields and connidx), so they must run in that order for each
 * variable. Each method catches and logs its own exceptions instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Data.SqlClient;
using System.Globalization;


namespace DetectorThinClient.Reports
{
    /// <summary>
    /// Holds one report run; the fields are reused and overwritten for each variable, so an
    /// instance serves one report at a time.
    /// </summary>
    public class VarPropertiesReport
    {
        Program owner;
        string htmlfileName;
        string ModelName;
        int ModelIndex;
        System.IO.StreamWriter htmlfile;
        /// <summary>
        /// Index of the pooled database connection taken by the method that is currently querying;
        /// each query method overwrites it, and -1 means none was obtained.
        /// </summary>
        int connidx = -1;

        /// <summary>
        /// Sorted values of the current variable, filled by getVarVals and read by calclimits and
        /// printHistogram.
        /// </summary>
        double[] varvals = new double[1];
        /// <summary>
        /// Histogram counts; printHistogram replaces this with a 21-element array on each call.
        /// </summary>
        int[] bincount = new int[20];

        double vardataMin = 0;
        double vardataMax = 0;
        double vardatamedian = 0;
        double vardata001 = 0;
        double vardata005 = 0;
        double vardata095 = 0;
        double vardata099 = 0;
        double vardataavg = 0;
        double vardatastd = 0;
        /// <summary>
        /// Set by getVarVals to the number of fetched values, not to their total.
        /// </summary>
        double vardatasum = 0;

        double varUserMin = 0;
        double varUserMax = 0;
        double varValidMin = 0;
        double varValidMax = 0;
        int outofLimits = 0;
        /// <summary>
        /// Count of non-null rows for the current variable in the period, from getRecordsCount; it
        /// is only overwritten when the count query returns a value.
        /// </summary>
        int varRecordsCount = 0;


        /// <summary>
        /// filename is the HTML output path, mname selects the database connection and appears in
        /// the header, and indx picks the model whose variable limits are looked up in the data
        /// repository.
        /// </summary>
        public VarPropertiesReport(Program obj, string filename, string mname, int indx)
        {
            owner = obj;
            ModelName = mname;
            ModelIndex = indx;
            htmlfileName = filename;
        }

        /// <summary>
        /// Returns true once the HTML file is written and the viewer form is shown, and false if
        /// any step throws before that. Entries equal to "*" in VarList are skipped, but they are
        /// still included in the count passed to printHeader.
        /// </summary>
        public bool RunReport(DateTime fromDate, DateTime toDate, List<string> VarList)
        {


            DateTime minDate = default(DateTime);
            DateTime maxDate = default(DateTime);

            bool bStatus = false;

            try
            {

                htmlfile = new System.IO.StreamWriter(htmlfileName);

                // The returned status is not checked here; if the lookup fails, minDate and
                // maxDate remain default(DateTime) and are passed on as they are.
                bStatus = getMinMaxDates(fromDate, toDate, ref minDate, ref maxDate);

                printHeader(fromDate, toDate, VarList.Count);

                foreach (string _var in VarList)
                {
                    if (!_var.Equals("*"))
                    {
                        // The first and last timestamps found in the data, not the requested
                        // dates, bound each variable's queries.
                        processVar(_var, minDate, maxDate);
                    }
                }
                printFooter();

                // The file is closed before the viewer form opens it, so all buffered output is
                // flushed to disk first.
                htmlfile.Close();

                frmXMLDisplay f1 = new frmXMLDisplay(htmlfileName, true, owner);
                f1.Show();
                f1.Text = htmlfileName;
                f1.StartPosition = FormStartPosition.CenterScreen;
                f1.BringToFront();

                return true;
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, (MethodBase.GetCurrentMethod()).Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }
        /// <summary>
        /// Runs one MIN/MAX query over ModelData timestamps strictly between the two dates and
        /// writes the results into the ref parameters. Returns false if no connection is free, if
        /// the reader cannot be opened, or if anything throws.
        /// </summary>
        private bool getMinMaxDates(DateTime fromDate, DateTime toDate, ref DateTime minDate, ref DateTime maxDate)
        {
            string sqlstr = "";
            bool status;
            SqlDataReader dr = null;

            try
            {


                sqlstr = "Select Min(TimeStamp) as MinDate, Max(TimeStamp) as MaxDate from [dbo].[ModelData] with(nolock)";
                // Dates are embedded as 'yyyy/MM/dd HH:mm:ss' literals; the comparisons are
                // strict, so rows stamped exactly at fromDate or toDate are excluded.
                sqlstr = sqlstr + " where TimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlstr = sqlstr + " and TimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";

                connidx = owner.myDBManager.GetFreeDBConn("getMinMaxDates", ModelName);
                if (connidx == -1)
                {
                    return false;
                }
                status = owner.myDBManager.GetDataReader(sqlstr, connidx, ref dr);

                if (status == false)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }

                // With no matching rows the aggregates come back as DBNull, so the DateTime casts
                // below throw; the catch block then closes the reader, frees the connection and
                // returns false.
                dr.Read();
                minDate = (DateTime)dr["MinDate"];
                maxDate = (DateTime)dr["MaxDate"];
                dr.Close();
                owner.myDBManager.FreeDBConn(connidx);

                return true;
            }

            catch (Exception e)
            {
                // Cleanup mirrors the success path so a failed read does not leave the reader open
                // or the connection taken.
                if (dr != null)
                {
                    dr.Close();
                }
                if (connidx != -1)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                }
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, (MethodBase.GetCurrentMethod()).Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Runs the per-variable pipeline. The order matters because getVarVals fills varvals,
        /// calclimits reads it and sets the statistics and user limits, and the two print methods
        /// only format those fields. Any exception that reaches here is logged, and the loop in
        /// RunReport moves on to the next variable.
        /// </summary>
        private void processVar(string _var, DateTime fromDate, DateTime toDate)
        {


            try
            {
                getRecordsCount(_var, fromDate, toDate);
                getVarVals(_var, fromDate, toDate);

                calclimits(_var);
                printstatistics(_var);
                printHistogram(_var);
                // Writes a paragraph carrying a page-break style so each variable starts on a new
                // printed page.
                htmlfile.WriteLine("<p style=\"page -break-before: always\">");

            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, (MethodBase.GetCurrentMethod()).Name, 4, System.Threading.Thread.CurrentThread.Name);

            }
        }

        /// <summary>
        /// Copies UserLow and UserHigh of the model variable whose Name equals varname. The loop
        /// does not stop at a match, so the last match wins, and when nothing matches the ref
        /// values are left unchanged. Errors are logged at level 5 rather than 4.
        /// </summary>
        public void getVarUserLimits(string varname, ref double minval, ref double maxval)
        {
            try
            {
                for (int i = 0; i < owner.myDataRepository.Models[ModelIndex].Variables.Length; i++)
                {
                    if (owner.myDataRepository.Models[ModelIndex].Variables[i].Name.Equals(varname))
                    {
                        minval = owner.myDataRepository.Models[ModelIndex].Variables[i].UserLow;
                        maxval = owner.myDataRepository.Models[ModelIndex].Variables[i].UserHigh;

                    }
                }
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, (MethodBase.GetCurrentMethod()).Name, 5, System.Threading.Thread.CurrentThread.Name);
            }

        }
        /// <summary>
        /// Same lookup as getVarUserLimits, but for ValidLow and ValidHigh.
        /// </summary>
        public void getVarValidLimits(string varname, ref double minval, ref double maxval)
        {
            try
            {
                for (int i = 0; i < owner.myDataRepository.Models[ModelIndex].Variables.Length; i++)
                {
                    if (owner.myDataRepository.Models[ModelIndex].Variables[i].Name.Equals(varname))
                    {
                        minval = owner.myDataRepository.Models[ModelIndex].Variables[i].ValidLow;
                        maxval = owner.myDataRepository.Models[ModelIndex].Variables[i].ValidHigh;

                    }
                }
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, (MethodBase.GetCurrentMethod()).Name, 5, System.Threading.Thread.CurrentThread.Name);
            }


        }

        /// <summary>
        /// Wraps a name in SQL Server square brackets and doubles any closing bracket, so "a]b"
        /// becomes "[a]]b]" and the whole name is read as one column identifier.
        /// </summary>
        private string quoteColumn(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Loads every non-null value of the variable in the period that falls inside its limits,
        /// then trims the array and sorts it ascending so calclimits can read percentiles by
        /// position.
        /// </summary>
        private void getVarVals(string _var, DateTime fromDate, DateTime toDate)
        {
            string sqlstr = "";
            bool status;
            SqlDataReader dr = null;
            int cnt = 0;
            double _varValidLow = 0;
            double _varValidHigh = 0;
            double _varUserLow = 0;
            double _varUserHigh = 0;

            try
            {

                // The valid limits are also stored in varValidMin and varValidMax for the
                // statistics table.
                getVarValidLimits(_var, ref _varValidLow, ref _varValidHigh);
                getVarUserLimits(_var, ref _varUserLow, ref _varUserHigh);

                varValidMin = _varValidLow;
                varValidMax = _varValidHigh;

                string column = quoteColumn(_var);

                sqlstr = "Select " + column + " from ModelData ";
                sqlstr = sqlstr + "with(nolock) where TimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlstr = sqlstr + " and TimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "' ";
                sqlstr = sqlstr + " and " + column + " IS NOT NULL ";

                // The valid range is used only when it is a proper interval; for example, valid
                // limits of 0 and 0 fail this test, and the user range filters the values instead.
                if (_varValidLow < _varValidHigh)
                {
                    // Invariant culture keeps the decimal separator a dot, so 2.5 is never written
                    // as 2,5 in the SQL text.
                    sqlstr = sqlstr + " and " + column + " >= " + _varValidLow.ToString(CultureInfo.InvariantCulture);
                    sqlstr = sqlstr + " and " + column + " <= " + _varValidHigh.ToString(CultureInfo.InvariantCulture);

                }
                else
                {
                    sqlstr = sqlstr + " and " + column + " >= " + _varUserLow.ToString(CultureInfo.InvariantCulture);
                    sqlstr = sqlstr + " and " + column + " <= " + _varUserHigh.ToString(CultureInfo.InvariantCulture);
                }



                connidx = owner.myDBManager.GetFreeDBConn("getVarVals", ModelName);
                if (connidx == -1)
                {

                    return;
                }
                status = owner.myDBManager.GetDataReader(sqlstr, connidx, ref dr);

                if (status == false)
                {
                    owner.myDBManager.FreeDBConn(connidx);

                    return;
                }

                // Starts with room for ten million values and grows by 10,000 whenever the next
                // value would fall past the end.
                varvals = new double[10000000];

                while (dr.Read())
                {
                    if (cnt > varvals.Length - 1)
                    {
                        Array.Resize(ref varvals, varvals.Length + 10000);
                    }
                    // The unboxing cast requires the column to come back as a double (SQL float);
                    // any other type throws, and the catch block logs it.
                    varvals[cnt] = (double)dr[0];

                    cnt = cnt + 1;

                }

                dr.Close();
                owner.myDBManager.FreeDBConn(connidx);

                // Shrinks the array to the number of rows read, so varvals.Length equals the value
                // count from here on; zero rows give an empty array.
                Array.Resize(ref varvals, cnt);
                vardatasum = varvals.Length;


                // Ascending order is required because calclimits takes the minimum from index 0,
                // the maximum from the last index and percentiles from fixed positions.
                Array.Sort(varvals);

            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, (MethodBase.GetCurrentMethod()).Name, 4, System.Threading.Thread.CurrentThread.Name);
                // The connection is freed here only when the reader was opened and is still open.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                    owner.myDBManager.FreeDBConn(connidx);
                }
            }



        }

        /// <summary>
        /// Counts rows in the period where the variable is non-null, with no limit filter, into
        /// varRecordsCount. This count fills the Records column, while the count from getVarVals
        /// appears as Valid.
        /// </summary>
        private void getRecordsCount(string _var, DateTime fromDate, DateTime toDate)
        {
            string sqlstr = "";
            bool status;
            SqlDataReader dr = null;

            try
            {
                sqlstr = "Select count(*) as NN from [dbo].[ModelData] with(nolock)";
                sqlstr = sqlstr + " where TimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlstr = sqlstr + " and TimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "' ";
                sqlstr = sqlstr + " and " + quoteColumn(_var) + " is not null";

                connidx = owner.myDBManager.GetFreeDBConn("getRecordsCount", ModelName);
                if (connidx == -1)
                {

                    return;
                }
                status = owner.myDBManager.GetDataReader(sqlstr, connidx, ref dr);

                if (status == false)
                {

                    owner.myDBManager.FreeDBConn(connidx);
                    return;
                }

                if (dr.Read())
                {
                    // The cast relies on count(*) arriving as an int.
                    if (dr["NN"] != DBNull.Value)
                    {

                        varRecordsCount = (int)dr["NN"];


                    }
                }

                dr.Close();


                owner.myDBManager.FreeDBConn(connidx);

                return;

            }
            catch (Exception e)
            {

                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, (MethodBase.GetCurrentMethod()).Name, 4, System.Threading.Thread.CurrentThread.Name);


            }
            finally
            {
                // The finally block runs on every exit path, including the returns above, closing
                // the reader and releasing connidx.
                if (dr != null)
                {
                    dr.Close();
                }

                owner.myDBManager.FreeDBConn(connidx);
            }


        }
        /// <summary>
        /// Derives the summary statistics from the sorted varvals. All results are reset to zero
        /// first, so a variable with no values shows zeros rather than the previous variable's
        /// figures.
        /// </summary>
        private void calclimits(string _var)
        {

            int indx = 0;
            double sum = 0;

            try
            {

                vardataMin = vardataMax = vardata001 = vardata005 = vardatamedian = vardata095 = vardata099 = vardataavg = vardatastd = 0;
                outofLimits = 0;
                getVarUserLimits(_var, ref varUserMin, ref varUserMax);
                if (varvals.Length == 0)
                {
                    return;
                }

                vardataMin = varvals[0];
                vardataMax = varvals[varvals.Length - 1];

                // Percentiles use the floor of p times (n - 1) as an index, with no interpolation.
                // For 101 values, the 1% index is 1, the median index is 50 and the 99% index is
                // 99; for 10 values, the 1% and 5% indexes are both 0.
                indx = (int)(0.01 * (varvals.Length - 1));
                vardata001 = varvals[indx];

                indx = (int)(0.05 * (varvals.Length - 1));
                vardata005 = varvals[indx];

                indx = (int)(0.5 * (varvals.Length - 1));
                vardatamedian = varvals[indx];

                indx = (int)(0.95 * (varvals.Length - 1));
                vardata095 = varvals[indx];

                indx = (int)(0.99 * (varvals.Length - 1));
                vardata099 = varvals[indx];

                for (int i = 0; i < varvals.Length; i++)
                {
                    sum = sum + varvals[i];
                }
                // The mean divides by n, and the spread below also divides by n, giving the
                // population standard deviation; for example, values 2 and 4 give mean 3 and std
                // 1.
                vardataavg = sum / varvals.Length;

                sum = 0;
                for (int i = 0; i < varvals.Length; i++)
                {
                    sum = sum + (varvals[i] - vardataavg) * (varvals[i] - vardataavg);
                }
                sum = sum / (varvals.Length);
                vardatastd = Math.Sqrt(sum);


                // Reloads the same user limits that getVarUserLimits set above.
                for (int j = 0; j < owner.myDataRepository.Models[ModelIndex].Variables.Length; j++)
                {
                    if (owner.myDataRepository.Models[ModelIndex].Variables[j].Name.Equals(_var))
                    {
                        varUserMin = owner.myDataRepository.Models[ModelIndex].Variables[j].UserLow;
                        varUserMax = owner.myDataRepository.Models[ModelIndex].Variables[j].UserHigh;

                    }
                }

                outofLimits = 0;
                // Counts values strictly outside the user range; values equal to UserLow or
                // UserHigh count as inside.
                for (int j = 0; j < varvals.Length; j++)
                {
                    if ((varvals[j] > varUserMax) || (varvals[j] < varUserMin))
                    {
                        outofLimits = outofLimits + 1;
                    }
                }


            }
            catch (Exception e)
            {

                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, (MethodBase.GetCurrentMethod()).Name, 4, System.Threading.Thread.CurrentThread.Name);

            }
        }

        /// <summary>
        /// Writes the HTML prolog and the report title, site, server and run time.
        /// </summary>
        private void printHeader(DateTime fromDate, DateTime toDate, int varcount)
        {
            try
            {


                htmlfile.WriteLine("<!DOCTYPE html>");
                htmlfile.WriteLine("<html>");
                htmlfile.WriteLine("<head>");
                htmlfile.WriteLine("<meta charset=\"utf-8\" />");
                htmlfile.WriteLine("<title> EDS - Model Variables Statistics</title>");
                htmlfile.WriteLine("</head>");
                htmlfile.WriteLine("<body>");

                htmlfile.WriteLine("<h1> Report 5 : EDS - Var Model properties</h1>");
                htmlfile.WriteLine("<h4>Site:" + ModelName + "     [ Server:" + owner.myDBManager.ServerName + "]</h4>");
                htmlfile.WriteLine("<h4>Report date:" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");
                // A fromDate with a year of 1950 or earlier is treated as no lower bound and
                // printed as All history.
                if (fromDate.Year > 1950)
                {
                    htmlfile.WriteLine("<h4>From date:" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "     to date:" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");
                }
                else
                {
                    htmlfile.WriteLine("<h4>All history</h4>");
                }
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, (MethodBase.GetCurrentMethod()).Name, 4, System.Threading.Thread.CurrentThread.Name);
                return;

            }



        }

        /// <summary>
        /// Writes one table row for the current variable from the fields set by getRecordsCount,
        /// getVarVals and calclimits, so it must run after them.
        /// </summary>
        private void printstatistics(string _var)
        {
            try
            {
                htmlfile.WriteLine("<H2>Var name:" + _var + "</H2>");
                htmlfile.WriteLine("<table border='1'  BORDERCOLOR=GRAY>");
                htmlfile.WriteLine("<hr width = '100%' >");
                htmlfile.WriteLine("<tr>");
                htmlfile.WriteLine("<th>Records</th>");
                htmlfile.WriteLine("<th>Valid</th>");
                htmlfile.WriteLine("<th>User Limits</th>");
                htmlfile.WriteLine("<th>1%</th>");
                htmlfile.WriteLine("<th>5%</th>");
                htmlfile.WriteLine("<th>50%</th>");
                htmlfile.WriteLine("<th>95%</th>");
                htmlfile.WriteLine("<th>99%</th>");
                htmlfile.WriteLine("<th>Average</th>");
                htmlfile.WriteLine("<th>std</th>");
                htmlfile.WriteLine("<th>User Min</th>");
                htmlfile.WriteLine("<th>User Max</th>");
                htmlfile.WriteLine("<th>Data Min</th>");
                htmlfile.WriteLine("<th>Data Max</th>");
                htmlfile.WriteLine("<th>Valid Min</th>");
                htmlfile.WriteLine("<th>Valid Max</th>");
                htmlfile.WriteLine("</tr>");
                htmlfile.WriteLine("<tr>");
                // The "###,000" format always shows at least three digits plus group separators,
                // so 5 prints as 005 and 12345 as 12,345.
                htmlfile.WriteLine("<td>" + varRecordsCount.ToString("###,000") + "</td>");
                htmlfile.WriteLine("<td>" + vardatasum.ToString("###,000") + "</td>");
                // The in-user-limits count is the fetched value count minus the values outside the
                // user range.
                htmlfile.WriteLine("<td>" + (vardatasum - outofLimits).ToString("###,000") + "</td>");
                htmlfile.WriteLine("<td>" + vardata001.ToString("0.00") + "</td>");
                htmlfile.WriteLine("<td>" + vardata005.ToString("0.00") + "</td>");
                htmlfile.WriteLine("<td>" + vardatamedian.ToString("0.00") + "</td>");
                htmlfile.WriteLine("<td>" + vardata095.ToString("0.00") + "</td>");
                htmlfile.WriteLine("<td>" + vardata099.ToString("0.00") + "</td>");
                htmlfile.WriteLine("<td>" + vardataavg.ToString("0.00") + "</td>");
                htmlfile.WriteLine("<td>" + vardatastd.ToString("0.00") + "</td>");
                htmlfile.WriteLine("<td>" + varUserMin.ToString("0.00") + "</td>");
                htmlfile.WriteLine("<td>" + varUserMax.ToString("0.00") + "</td>");
                htmlfile.WriteLine("<td>" + vardataMin.ToString("0.00") + "</td>");
                htmlfile.WriteLine("<td>" + vardataMax.ToString("0.00") + "</td>");
                htmlfile.WriteLine("<td>" + varValidMin.ToString("0.00") + "</td>");
                htmlfile.WriteLine("<td>" + varValidMax.ToString("0.00") + "</td>");


                htmlfile.WriteLine("</tr>");
                htmlfile.WriteLine("</table>");
            }
            catch (Exception e)
            {

                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, (MethodBase.GetCurrentMethod()).Name, 4, System.Threading.Thread.CurrentThread.Name);
            }



        }

        /// <summary>
        /// Builds 21 bins spanning the user range and writes one row per bin with its count, its
        /// fraction of all binned values, and a bar of '|' characters scaled to the fullest bin.
        /// </summary>
        private void printHistogram(string _var)
        {
            Int32 index = 0;
            double varval = 0;
            double val = 0;
            int N = 0;
            int wid = 0;
            int maxcount = 0;
            int sumcount = 0;

            try
            {

                bincount = new int[21];

                for (int i = 0; i < bincount.Length; i++)
                {
                    bincount[i] = 0;
                }

                for (int i = 0; i < varvals.Length; i++)
                {
                    // Only values inside the user range are binned, so the histogram total can be
                    // lower than the Valid count.
                    if ((varvals[i] >= varUserMin) && (varvals[i] <= varUserMax))
                    {
                        // Each value's position is scaled to 0..1 and rounded to the nearest
                        // twentieth, so bin i is centred on its label. With limits 0 and 100, a
                        // value of 37 gives 0.37, then 7.4, then index 7, which is the bin
                        // labelled 35; a value of 100 lands in bin 20.
                        val = (varvals[i] - varUserMin) / (varUserMax - varUserMin);
                        index = (Int32)(Math.Round((double)(val * 20.0)));
                        if (index < 0) { index = 0; }
                        bincount[index]++;

                    }
                }

                for (int i = 0; i < bincount.Length; i++)
                {
                    if (bincount[i] > maxcount)
                    {
                        maxcount = bincount[i];
                    }
                    sumcount = sumcount + bincount[i];
                }

                htmlfile.WriteLine("<H2> Histogram </H2>");
                htmlfile.WriteLine("<table border='1'>");
                htmlfile.WriteLine("<tr>");
                htmlfile.WriteLine("<th>....Bin...</th>");
                htmlfile.WriteLine("<th>...Frequency...</th>");
                htmlfile.WriteLine("<th>...Frequency%..</th>");
                htmlfile.WriteLine("<th>...Chart...</th>");
                htmlfile.WriteLine("</tr>");

                for (int i = 0; i < bincount.Length; i++)
                {
                    htmlfile.WriteLine("<tr>");
                    // The bin label is the lower user limit plus i twentieths of the range,
                    // matching the rounding above.
                    varval = varUserMin + (i * (varUserMax - varUserMin) / 20.0);
                    htmlfile.WriteLine("<td align='Left'>" + varval.ToString() + "</td>");
                    htmlfile.WriteLine("<td align='right'>" + bincount[i].ToString("###,###") + "</td>");
                    if (sumcount > 0)
                    {
                        // This is a fraction of the binned total, not a percentage; for example,
                        // 50 out of 200 prints as 0.25000.
                        htmlfile.WriteLine("<td align='right'>" + ((double)bincount[i] / (double)sumcount).ToString("0.00000") + "</td>");
                    }
                    else
                    {
                        htmlfile.WriteLine("<td align='right'>" + (0).ToString("0.0####") + "</td>");
                    }

                    // Bar length runs from 0 to 100 characters, proportional to the largest bin; a
                    // bin with 30 against a maximum of 120 gets 25.
                    wid = maxcount > 0 ? (Int32)(100 * (double)bincount[i] / (double)maxcount) : 0;
                    htmlfile.WriteLine("<td>" + "".PadRight(wid, '|') + "</td>");
                    htmlfile.WriteLine("</tr>");
                }


                htmlfile.WriteLine("<tr>");
                htmlfile.WriteLine("<td>Total</td>");
                htmlfile.WriteLine("<td>" + sumcount.ToString("000,000") + "</td>");
                htmlfile.WriteLine("</tr>");

                htmlfile.WriteLine("</table>");
            }
            catch (Exception e)
            {

                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, (MethodBase.GetCurrentMethod()).Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }

        /// <summary>
        /// Closes body and html; RunReport calls it after all variables have been written.
        /// </summary>
        private void printFooter()
        {
            try
            {
                htmlfile.WriteLine("</body>");
                htmlfile.WriteLine("</html>");
            }
            catch (Exception e)
            {

                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, (MethodBase.GetCurrentMethod()).Name, 4, System.Threading.Thread.CurrentThread.Name);

            }
        }
    }
}
