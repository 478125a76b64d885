/*
 * Writes an HTML report of value statistics for chosen variables of one model over a date window,
 * then opens it in a report viewer form. RunReport opens the output file, narrows the window to
 * the first and last stored timestamps and writes the header. It then runs processVar for each
 * variable name except "*". processVar calls, in a fixed order, a record count, a fetch of the
 * variable's values, the statistics calculation and two table writers. Each step leaves its
 * results in instance fields that the next step reads, so the fields describe only the variable
 * being processed. Database work uses pooled connections from the owner's DBManager, and failures
 * are logged, not thrown.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.Globalization;

namespace DetectorThinClient
{
    public class VarPropertiesReport
    {
        Program owner = null;
        string htmlfileName = "";
       
        //IO files
        StreamWriter htmlfile = null;
        // SQL connections indexes
        int connidx = -1;

        string ModelName = "";
        /// <summary>
        /// Slot of this model in the repository's Models array; the limit lookups and calclimits
        /// index it directly.
        /// </summary>
        int ModelIndex = -1;

        /// <summary>
        /// Sorted values of the current variable, filled by getVarVals and read by calclimits and
        /// printHistogram; replaced for each variable.
        /// </summary>
        double[] varvals = new double[1];
        /// <summary>
        /// Histogram counts; printHistogram replaces this with 21 bins for each variable.
        /// </summary>
        int[] bincount = new int[20];
        double vardataMin = 0.0;
        double vardataMax = 0.0;
        double vardatamedian = 0.0;
        double vardata001 = 0.0;
        double vardata005 = 0.0;
        double vardata095 = 0.0;
        double vardata099 = 0.0;
        double vardataavg = 0.0;
        double vardatastd = 0.0;
        /// <summary>
        /// Despite the name, holds the number of fetched values (varvals.Length), shown in the
        /// Valid column.
        /// </summary>
        double vardatasum = 0.0;
        double varUserMin = 0.0;
        double varUserMax = 0.0;
        double varValidMin = 0.0;
        double varValidMax = 0.0;
        /// <summary>
        /// Number of fetched values outside the user limits, set by calclimits.
        /// </summary>
        int outofLimits = 0;
        /// <summary>
        /// Non-null rows of the variable in the window, from getRecordsCount, counted without any
        /// limit filter.
        /// </summary>
        int varRecordsCount = 0;
        


        public VarPropertiesReport(Program obj, string filename, string ModelN, int ModelIdx)
        {
            owner = obj;

            ModelName = ModelN;
            ModelIndex = ModelIdx;
            htmlfileName = filename;
        }

        /// <summary>
        /// Returns true once the file is written and the viewer is shown, even if single variables
        /// failed, because processVar logs and swallows its own errors. Returns false only when a
        /// step outside processVar throws.
        /// </summary>
        public bool RunReport(DateTime fromDate, DateTime toDate, List<String> VarList)
        {
            DateTime minDate = new DateTime();
            DateTime maxDate = new DateTime();
            bool status = false;
          
            try
            {
                htmlfile = new StreamWriter(htmlfileName);

                // minDate and maxDate become the earliest and latest stored timestamps inside the
                // requested window. The per-variable queries use them, while the header still
                // shows the requested dates.
                status = getMinMaxDates(fromDate, toDate, ref minDate, ref maxDate);
                printHeader(fromDate, toDate, VarList.Count);

                foreach (String Var in VarList)
                {
                    if (!Var.Equals("*"))
                    {
                        processVar(Var, minDate, maxDate);
                    }
                }
               
                printFooter();
                // Closed before the viewer opens so all buffered HTML is on disk when the form
                // reads the file.
                htmlfile.Close();
                Reports.frmXMLDisplay _form = new Reports.frmXMLDisplay(htmlfileName, true, owner);

                _form.Show();
                _form.Text = htmlfileName;
                _form.StartPosition = FormStartPosition.CenterScreen;
                _form.BringToFront();

                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name,
                              MethodBase.GetCurrentMethod().Name, LogManager.WARNING_SEVERITY, Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// An aggregate without GROUP BY always returns one row. When no rows fall in the window,
        /// MinDate and MaxDate come back NULL and the DateTime cast throws; the catch then logs,
        /// frees the connection and returns false. The comparisons are strict, so timestamps equal
        /// to fromDate or toDate are left out.
        /// </summary>
        private bool getMinMaxDates(DateTime fromDate, DateTime toDate, ref DateTime minDate, ref DateTime maxDate)
        {
            String qry = "";
            bool status;
            SqlDataReader rdr = null;
            
            try
            {
                qry = "Select Min(TimeStamp) as MinDate, Max(TimeStamp) as MaxDate from [dbo].[ModelData] with(nolock)";
                // Dates are put into the SQL text as literals in yyyy/MM/dd HH:mm:ss form; the
                // same format is used by every query in this class.
                qry = qry + " where TimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                qry = qry + " and TimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                connidx = owner.myDBManager.GetFreeDBConn("getMinMaxDates", ModelName);
                if (connidx == -1)
                {
                    return false;
                }
                status = owner.myDBManager.GetDataReader(qry, connidx, ref rdr);
                if (!status)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }
                rdr.Read();
                minDate = ((DateTime)rdr["MinDate"]);
                maxDate = ((DateTime)rdr["MaxDate"]);
                owner.myDBManager.FreeDBConn(connidx);
                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name,
                              MethodBase.GetCurrentMethod().Name, LogManager.WARNING_SEVERITY, Thread.CurrentThread.Name);
                owner.myDBManager.FreeDBConn(connidx);
                return false;
            }
        }
        /// <summary>
        /// The order matters: getVarVals fills and sorts varvals, calclimits reads it by index, and
        /// the printers read the fields calclimits sets. A page-break paragraph ends each
        /// variable's section.
        /// </summary>
        private void processVar(string Var, DateTime fromDate, DateTime toDate)
        {
            try
            {
               
                getRecordsCount(Var, fromDate, toDate);
                getVarVals(Var, fromDate, toDate);
                calclimits(Var);
                printstatistics(Var);
                printHistogram(Var);
                htmlfile.WriteLine("<p style=\"page -break-before: always\">");
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name,
                              MethodBase.GetCurrentMethod().Name, LogManager.WARNING_SEVERITY, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Copies UserLow and UserHigh of the variable with this name in the current model. If
        /// several variables match, the last one wins; if none matches, minval and maxval keep the
        /// values the caller passed.
        /// </summary>
        public void getVarUserLimits(String varname, ref double minval, ref double maxval)
        {
            try
            {
                for (int i = 0; i < owner.myDataRepository.Models[ModelIndex].Variables.Length; i++)
                {
                    if (varname.Equals(owner.myDataRepository.Models[ModelIndex].Variables[i].Name))
                    {
                        minval = owner.myDataRepository.Models[ModelIndex].Variables[i].UserLow;
                        maxval = owner.myDataRepository.Models[ModelIndex].Variables[i].UserHigh;
                    }
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name,
                              MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Same scan as getVarUserLimits, but it copies ValidLow and ValidHigh.
        /// </summary>
        public void getVarValidLimits(String varname, ref double minval, ref double maxval)
        {
            try
            {
                for (int i = 0; i < owner.myDataRepository.Models[ModelIndex].Variables.Length; i++)
                {
                    if (varname.Equals(owner.myDataRepository.Models[ModelIndex].Variables[i].Name))
                    {
                        minval = owner.myDataRepository.Models[ModelIndex].Variables[i].ValidLow;
                        maxval = owner.myDataRepository.Models[ModelIndex].Variables[i].ValidHigh;
                         
                    }
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name,
                              MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
            }
        }
        
        private void getVarVals(String Var, DateTime fromDate, DateTime toDate)
        {
            String qry = "";
            bool status;
            SqlDataReader rdr = null;
            int i = 0;
            double minval = 0.0, maxval = 0.0;
            double userMinval = 0.0, userMaxval = 0.0;

            try
            {
                getVarValidLimits(Var, ref minval, ref maxval);
                getVarUserLimits(Var, ref userMinval, ref userMaxval);
                varValidMin = minval;
                varValidMax  = maxval;
                varUserMin = userMinval;
                varUserMax = userMaxval;
                // Bracket-quotes the name and doubles any ], which is the T-SQL rule for delimited
                // identifiers, so a]b becomes [a]]b].
                string column = "[" + Var.Replace("]", "]]") + "]";
                qry = "Select " + column + " from [dbo].[ModelData] with(nolock)";
                qry = qry + " where TimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                qry = qry + " and TimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "' ";
                qry = qry + " and " + column + " IS NOT NULL ";
                
                // The valid range filters rows only when it is well formed. With ValidLow 0 and
                // ValidHigh 0, for example, the user limits are used instead. Both bounds are
                // inclusive and use the invariant culture, so the decimal separator is always a
                // period.
                if (minval < maxval)
                {
                    qry = qry + " and " + column + " >= " + minval.ToString(CultureInfo.InvariantCulture);
                    qry = qry + " and " + column + " <= " + maxval.ToString(CultureInfo.InvariantCulture);
                }                                           
                else                  
                {
                    qry = qry + " and " + column + " >= " + userMinval.ToString(CultureInfo.InvariantCulture);
                    qry = qry + " and " + column + " <= " + userMaxval.ToString(CultureInfo.InvariantCulture);
                }
                
                connidx = owner.myDBManager.GetFreeDBConn("getVarVals", ModelName);
                if (connidx == -1)
                {
                    return;
                }
                status = owner.myDBManager.GetDataReader(qry, connidx, ref rdr);
                if (!status)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return;
                }
                // Starts with room for ten million values and grows by 10,000 at a time only if
                // more rows arrive; it is cut to the rows actually read afterwards.
                varvals = new double[10000000];
                while (rdr.Read())
                {
                    if (i > varvals.Length - 1)
                    {
                        Array.Resize(ref varvals, varvals.Length + 10000);
                    }
                    // Needs a float column; any other type makes the cast throw, which is handled
                    // by the catch below.
                    varvals[i] = (double)rdr[0];
                    i = i + 1;
                }
                rdr.Close();
                owner.myDBManager.FreeDBConn(connidx);
                Array.Resize(ref varvals, (i ));

                vardatasum = (double)varvals.Length;
                // Ascending order lets calclimits read the minimum, maximum and percentiles
                // directly by index.
                Array.Sort(varvals);
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name,
                              MethodBase.GetCurrentMethod().Name, LogManager.WARNING_SEVERITY, Thread.CurrentThread.Name);
                // The connection is freed here only while the reader is still open, meaning the
                // failure happened during reading.
                if (rdr != null && !rdr.IsClosed)
                {
                    rdr.Close();
                    owner.myDBManager.FreeDBConn(connidx);
                }
            }
        }
        /// <summary>
        /// Counts non-null rows of the variable in the window without the valid or user limit
        /// filter that getVarVals applies, so Records can be larger than Valid.
        /// </summary>
        private void getRecordsCount(String Var, DateTime fromDate, DateTime toDate)
        {
           
            String qry = "";
            bool status;
            SqlDataReader rdr = null;
            
            try
            {
                qry = "Select count(*) as NN from [dbo].[ModelData] with(nolock)";
                qry = qry + " where TimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                qry = qry + " and TimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "' ";
                qry = qry + " and [" + Var.Replace("]", "]]") + "] is not null ";
                connidx = owner.myDBManager.GetFreeDBConn("getRecordsCount", ModelName);
                if (connidx == -1)
                {
                    return;
                }
                status = owner.myDBManager.GetDataReader(qry, connidx, ref rdr);
                if (!status)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return;
                }
                if (rdr.Read())
                {
                    if (rdr["NN"] != System.DBNull.Value)
                    {
                        varRecordsCount = (int)(rdr["NN"]);
                    }
                   
                }
                rdr.Close();
                owner.myDBManager.FreeDBConn(connidx);
                return ;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name,
                              MethodBase.GetCurrentMethod().Name, LogManager.WARNING_SEVERITY, Thread.CurrentThread.Name);
                return ;
            }
            finally
            {
                // Runs on every exit, including after the explicit close and free above and on the
                // early returns.
                if (rdr != null)
                {
                    rdr.Close();
                }
                owner.myDBManager.FreeDBConn(connidx);
            }
        }
        /// <summary>
        /// Reads the sorted varvals and sets the figures printstatistics shows.
        /// </summary>
        private void calclimits(String Var)
        {
            int idx = 0;
            double _sum = 0.0;


            try
            {
                // Every statistic is reset first, so an empty fetch prints zeros and not the
                // previous variable's figures.
                vardataMin = vardataMax = vardata001 = vardata005 = vardatamedian = 0.0;
                vardata095 = vardata099 = vardataavg = vardatastd = 0.0;
                outofLimits = 0;
                if (varvals.Length == 0)
                {
                    return;
                }
                vardataMin = varvals[0];
                vardataMax = varvals[varvals.Length - 1];
                // Each percentile is the element at floor(p × (n − 1)) of the sorted array, with
                // no interpolation. For n = 101 the 1%, 5%, 50%, 95% and 99% indices are 1, 5, 50,
                // 95 and 99; for n = 1 they are all 0.
                idx = (int)(0.01 * (varvals.Length - 1));
                vardata001 = varvals[idx];
                idx = (int)(5.00e-2 * (varvals.Length - 1));
                vardata005 = varvals[idx];
                idx = (int)(0.50 * (varvals.Length - 1));
                vardatamedian = varvals[idx];
                idx = (int)(95.00e-2 * (varvals.Length - 1));
                vardata095 = varvals[idx];
                idx = (int)(0.99 * (varvals.Length - 1));
                vardata099 = varvals[idx];
                for (int i = 0; i < varvals.Length; i++)
                {
                    _sum = _sum + varvals[i];
                }
                vardataavg = _sum / varvals.Length;

                _sum = 0.0;
                for (int i = 0; i < varvals.Length; i++)
                {
                    _sum = _sum + (varvals[i] - vardataavg) * (varvals[i] - vardataavg);
                }
                // Divides by n, giving the population standard deviation: the values 2 and 4 have
                // mean 3, variance (1 + 1) / 2 = 1 and std 1.
                _sum = _sum / varvals.Length;
                vardatastd = Math.Sqrt(_sum);
                // User limits are read again so that outofLimits uses the same bounds that
                // printstatistics and printHistogram show.
                for (int i = 0; i < owner.myDataRepository.Models[ModelIndex].Variables.Length; i++)
                {
                    if (Var.Equals(owner.myDataRepository.Models[ModelIndex].Variables[i].Name))
                    {
                        varUserMin = owner.myDataRepository.Models[ModelIndex].Variables[i].UserLow;
                        varUserMax = owner.myDataRepository.Models[ModelIndex].Variables[i].UserHigh;
                    }
                }
                outofLimits = 0;
                for (int i = 0; i < varvals.Length; i++)
                {
                    // Only values strictly outside [UserLow, UserHigh] are counted. When
                    // getVarVals filtered by the user limits, the fetched values already lie
                    // inside these bounds.
                    if ((varvals[i] > varUserMax) || (varvals[i] < varUserMin))
                    {
                        outofLimits++;
                    }
                }

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name,
                              MethodBase.GetCurrentMethod().Name, LogManager.WARNING_SEVERITY, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Opens the HTML document and body, which printFooter closes. A fromDate in or before 1950
        /// is shown as "All history" rather than as a date range.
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
                htmlfile.WriteLine("<h4>Report date:" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");
                if (fromDate.Year > 1950)
                {
                    htmlfile.WriteLine("<h4>From date:" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                                    "     to date:" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");
                }
                else
                {
                    htmlfile.WriteLine("<h4>All history</h4>");
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name,
                              MethodBase.GetCurrentMethod().Name, LogManager.WARNING_SEVERITY, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Writes one table row per variable: Records is the unfiltered count, Valid is the number
        /// of fetched values, and User Limits is the fetched values inside the user limits.
        /// </summary>
        private void printstatistics(String var)
        {
            try
            {
                htmlfile.WriteLine("<H2>Var name:" + var + "</H2>");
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
                // ###,000 pads to at least three digits, so 5 prints as 005 and 12345 as 12,345.
                // The decimal columns below use two places in the current culture.
                htmlfile.WriteLine("<td>" + varRecordsCount.ToString("###,000") + "</td>");
                htmlfile.WriteLine("<td>" + (vardatasum).ToString("###,000") + "</td>");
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
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name,
                              MethodBase.GetCurrentMethod().Name, LogManager.WARNING_SEVERITY, Thread.CurrentThread.Name);
            }

        }

        /// <summary>
        /// Counts the values inside the user limits into 21 bins. Bin i is centred on UserMin + i ×
        /// (UserMax − UserMin) / 20, so the first and last bins are half as wide as the others.
        /// </summary>
        private void printHistogram(String Var)
        {
            int idx = 0;
            double val = 0.0;
            double dbbincount;
            int totalcount = 0;
            int pct = 0;
            int maxcount = 0;
            
            try
            {
                bincount = new int[21];
                for (int i = 0; i < varvals.Length; i++)
                {
                    if ((varvals[i] >= varUserMin) && (varvals[i] <= varUserMax))
                    {
                        dbbincount = (varvals[i] - varUserMin) / (varUserMax - varUserMin);
                        // Rounds to the nearest bin with Math.Round's default half-to-even rule.
                        // With limits 0 and 100, 37 gives 7.4 and bin 7, 100 gives bin 20, and
                        // 12.5 gives 2.5 and bin 2.
                        idx = (int)Math.Round(dbbincount * 20.0);
                        bincount[idx] = bincount[idx] + 1;
                    }
                }
                // Compute total
                for (int i = 0; i < bincount.Length; i++)
                {
                    if (bincount[i] > maxcount)
                    {
                        maxcount = bincount[i];
                    }
                    totalcount = totalcount + bincount[i];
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
                    val = varUserMin + i * (varUserMax - varUserMin) / 20.0;
                    htmlfile.WriteLine("<td align='Left'>" + val.ToString() + "</td>");
                    // ###,### prints an empty cell for a zero count.
                    htmlfile.WriteLine("<td align='right'>" + bincount[i].ToString("###,###") + "</td>");
                    if (totalcount > 0)
                    {
                        // A fraction of the in-limit total between 0 and 1, not a percentage.
                        htmlfile.WriteLine("<td align='right'>" + ((double)bincount[i] / ((double)totalcount)).ToString("0.00000") + "</td>");
                    }
                    else
                    {
                        htmlfile.WriteLine("<td align='right'>" + 0.0.ToString("0.0####") + "</td>");
                    }
                    // Bars are scaled so the fullest bin gets 100 marks, and integer division
                    // rounds down: 37 against a maximum of 200 gives 18.
                    pct = maxcount > 0 ? (100 * bincount[i]) / maxcount : 0;
                    htmlfile.WriteLine("<td>" + "".PadRight(pct, '|') + "</td>");
                    
                    htmlfile.WriteLine("</tr>");
                }
                htmlfile.WriteLine("<tr>");
                htmlfile.WriteLine("<td>Total</td>");
                // 000,000 pads to six digits, so 42 prints as 000,042.
                htmlfile.WriteLine("<td>" + totalcount.ToString("000,000") + "</td>");
                htmlfile.WriteLine("</tr>");
                htmlfile.WriteLine("</table>");
            }
           
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name,
                              MethodBase.GetCurrentMethod().Name, LogManager.WARNING_SEVERITY, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Closes the body and html tags opened by printHeader; RunReport closes the stream itself.
        /// </summary>
        private void printFooter()
        {
            try
            {
                htmlfile.WriteLine("</body>");
                htmlfile.WriteLine("</html>");
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name,
                              MethodBase.GetCurrentMethod().Name, LogManager.WARNING_SEVERITY, Thread.CurrentThread.Name);
            }
        }

    }
}
