/*
 * Builds an HTML report showing how each model variable's configured limits and settings changed
 * across the model versions saved in a time range, and opens it in a viewer form. RunReport writes
 * the page header, then getdataReader opens a reader over ModelVersions rows ordered by id and
 * stores it in the dr field. createReport walks those rows, parsing each row's ModelXML and
 * writing one table per version. While rows are written, isNewValue compares each field with the
 * value last seen for the same variable in an earlier version, and changed cells are highlighted
 * in yellow. The reader and connection index are shared fields, so getdataReader must run before
 * createReport, which closes them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;

namespace DetectorThinClient.Reports
{
    /// <summary>
    /// An instance keeps valsHistory for its whole lifetime, so a second RunReport on the same
    /// object compares against the last values from the previous run.
    /// </summary>
    public class VariablesHistoricalSetup
    {
        Program owner;
        string htmlfileName;
        string ModelName;
        int ModelIndex;


        System.IO.StreamWriter htmlfile;

        string[] varNames = new string[1];
        double[] low = new double[1];
        double[] high = new double[1];

        /// <summary>
        /// Reader opened by getdataReader, then consumed and closed by createReport.
        /// </summary>
        SqlDataReader dr = null;
        /// <summary>
        /// Holds the last value seen for each "variable|field" key; the sorted list is used only as
        /// a keyed store.
        /// </summary>
        SortedList<string, string> valsHistory = new SortedList<string, string>();
        int connidx = -1;

        public VariablesHistoricalSetup(Program obj, string filename, string ModelNme, int ModelIndx)
        {
            owner = obj;
            htmlfileName = filename;
            ModelName = ModelNme; ;
            ModelIndex = ModelIndx;

        }


        /// <summary>
        /// Returns true when the file is written and the form shown, and false if an exception
        /// escapes. The return value of getdataReader is not checked; createReport logs any error
        /// raised while reading the rows.
        /// </summary>
        public bool RunReport(DateTime fromDate, DateTime toDate)
        {

            try
            {


                htmlfile = new System.IO.StreamWriter(htmlfileName);
                printHeader(fromDate, toDate);
                getdataReader(fromDate, toDate);
                createReport();
                // Closes the outer document; each per-version table has already been closed by
                // createReport.
                htmlfile.WriteLine("</table>");
                htmlfile.WriteLine("</html>");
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
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, (MethodBase.GetCurrentMethod()).Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }

        private void printHeader(DateTime fromDate, DateTime toDate)
        {
            try
            {


                htmlfile.WriteLine("<!DOCTYPE html>");
                htmlfile.WriteLine("<html>");
                htmlfile.WriteLine("<head>");
                htmlfile.WriteLine("<meta charset=\"utf-8\" />");
                htmlfile.WriteLine("<title> EDS - Statistical limits by time</title>");
                htmlfile.WriteLine("</head>");
                htmlfile.WriteLine("<body>");

                htmlfile.WriteLine("<h1> Report 9 : EDS -  Variables setup by time</h1>");
                htmlfile.WriteLine("<h4>Site:" + ModelName + "     [ Server:" + owner.myDBManager.ServerName + "]</h4>");
                htmlfile.WriteLine("<h4>Report date:" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");

                // A fromDate whose year is 1950 or earlier is labelled All history instead of
                // printing the range.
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
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, (MethodBase.GetCurrentMethod()).Name, 4, Thread.CurrentThread.Name);
                return;

            }

        }

        /// <summary>
        /// Selects every ModelVersions row with TimeStamp strictly between the dates, lowest id
        /// first, and leaves the open reader in dr. If the reader cannot be opened, it frees the
        /// connection and returns false.
        /// </summary>
        private bool getdataReader(DateTime fromDate, DateTime toDate)
        {
            string sqlstr;
            bool status;

            try
            {


                sqlstr = "Select * from ModelVersions with(nolock) ";
                sqlstr = sqlstr + " where TimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlstr = sqlstr + " and TimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                // Ordering by id is what lets isNewValue compare each version with the one before
                // it.
                sqlstr = sqlstr + " order by id asc";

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

                return true;
            }
            catch (Exception e)
            {

                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, (MethodBase.GetCurrentMethod()).Name, 4, Thread.CurrentThread.Name);
                return false;

            }


        }

        /// <summary>
        /// Writes one table per version row, in reader order. The finally block closes the reader
        /// and frees the connection even after an error, but only when dr was set.
        /// </summary>
        private void createReport()
        {
            DateTime versionTime = new DateTime(1900, 1, 1, 0, 0, 0);
            string modelXML;
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                while (dr.Read())
                {
                    modelXML = (string)dr["ModelXML"];
                    versionTime = (DateTime)dr["TimeStamp"];

                    // Assigning InnerXml replaces the whole document, so one XmlDocument is reused
                    // for every version.
                    xmlDoc.InnerXml = modelXML;

                    buildHeader(xmlDoc, versionTime);
                    buildRows(xmlDoc);
                    htmlfile.WriteLine("</table>");
                    htmlfile.WriteLine("<br>");
                    htmlfile.WriteLine("<p>");

                }


            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, (MethodBase.GetCurrentMethod()).Name, 4, Thread.CurrentThread.Name);
                return;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                    owner.myDBManager.FreeDBConn(connidx);
                }
            }
        }

        /// <summary>
        /// Writes the version timestamp and the table's header row; the table stays open for
        /// buildRows and is closed by createReport.
        /// </summary>
        private void buildHeader(XmlDocument xmlDoc, DateTime _timeStamp)
        {
            try
            {
                htmlfile.WriteLine("Version date:" + _timeStamp.ToString("yyyy/MM/dd HH:mm:ss"));

                htmlfile.WriteLine("<table border='1'  BORDERCOLOR=GRAY>");
                htmlfile.WriteLine("<tr>");
                htmlfile.WriteLine("<th>VarName</th>");
                htmlfile.WriteLine("<th>User Low</th>");
                htmlfile.WriteLine("<th>User High</th>");
                htmlfile.WriteLine("<th>Validation Low</th>");
                htmlfile.WriteLine("<th>Validation High</th>");
                htmlfile.WriteLine("<th>Topology</th>");
                htmlfile.WriteLine("<th>Target</th>");
                htmlfile.WriteLine("<th>Sig change</th>");
                htmlfile.WriteLine("<th>Weigth</th>");
                htmlfile.WriteLine("<th>Operational</th>");
                htmlfile.WriteLine("<th>Similarity</th>");

                htmlfile.WriteLine("</tr>");




            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, (MethodBase.GetCurrentMethod()).Name, 4, Thread.CurrentThread.Name);

            }

        }

        /// <summary>
        /// Writes one row per Variable element, reading its child elements by name; a missing
        /// element leaves its default of 0 or an empty string.
        /// </summary>
        private void buildRows(XmlDocument xmlDoc)
        {
            double userlow, userhigh;
            double validLow, validHigh;
            string name = "";

            string topologytype;
            double topologytarget;
            double sigchange;
            double weigth;
            string operationalVariable;
            string densityvar;



            try
            {
                foreach (XmlNode childnode in xmlDoc.SelectNodes("DralaLiaModel/Variables/Variable"))
                {

                    if (childnode.Name.Equals("Variable"))
                    {
                        // Defaults are reset for each variable so values from the previous
                        // variable never carry over.
                        userlow = 0;
                        userhigh = 0;
                        name = "";
                        validLow = 0;
                        validHigh = 0;
                        topologytype = "";
                        topologytarget = 0;
                        sigchange = 0;
                        weigth = 0;
                        operationalVariable = "";
                        densityvar = "";

                        foreach (XmlNode vnode in childnode.ChildNodes)
                        {
                            if (vnode.Name.Equals("Name")) name = vnode.InnerText.Trim();
                            // double.Parse uses the current culture, and non-numeric text throws;
                            // the catch below then logs it, and the remaining variables of this
                            // version are not written.
                            if (vnode.Name.Equals("UserLow")) userlow = double.Parse(vnode.InnerText.Trim());
                            if (vnode.Name.Equals("UserHigh")) userhigh = double.Parse(vnode.InnerText.Trim());
                            if (vnode.Name.Equals("ValidationLow")) validLow = double.Parse(vnode.InnerText.Trim());
                            if (vnode.Name.Equals("ValidationHigh")) validHigh = double.Parse(vnode.InnerText.Trim());
                            if (vnode.Name.Equals("TopologyType")) topologytype = vnode.InnerText.Trim();
                            if (vnode.Name.Equals("TopologyTarget")) topologytarget = double.Parse(vnode.InnerText.Trim());
                            if (vnode.Name.Equals("SignificantChange")) sigchange = double.Parse(vnode.InnerText.Trim());
                            if (vnode.Name.Equals("Weight")) weigth = double.Parse(vnode.InnerText.Trim());
                            if (vnode.Name.Equals("OperationalVariable")) operationalVariable = vnode.InnerText.Trim();

                            if (vnode.Name.Equals("DensityVar")) densityvar = vnode.InnerText.Trim();

                        }
                        htmlfile.WriteLine("<tr>");
                        htmlfile.WriteLine("<td>" + name + "</td>");

                        // Each key joins the variable name and a field label, for example
                        // "Flow|userlow". Cells are compared as their ToString text, so 5 and 5.0
                        // both compare as "5".
                        if (isNewValue(name + "|userlow", userlow.ToString()))
                        {
                            htmlfile.WriteLine("<td bgcolor='yellow'>" + userlow.ToString() + "</td>");
                        }
                        else
                        {
                            htmlfile.WriteLine("<td>" + userlow.ToString() + "</td>");
                        }

                        if (isNewValue(name + "|userhigh", userhigh.ToString()))
                        {
                            htmlfile.WriteLine("<td bgcolor='yellow'>" + userhigh.ToString() + "</td>");
                        }
                        else
                        {
                            htmlfile.WriteLine("<td>" + userhigh.ToString() + "</td>");
                        }

                        if (isNewValue(name + "|validationLow", validLow.ToString()))
                        {
                            htmlfile.WriteLine("<td bgcolor='yellow'>" + validLow.ToString() + "</td>");
                        }
                        else
                        {
                            htmlfile.WriteLine("<td>" + validLow.ToString() + "</td>");
                        }

                        if (isNewValue(name + "|validationHigh", validHigh.ToString()))
                        {
                            htmlfile.WriteLine("<td bgcolor='yellow'>" + validHigh.ToString() + "</td>");
                        }
                        else
                        {
                            htmlfile.WriteLine("<td>" + validHigh.ToString() + "</td>");
                        }

                        if (isNewValue(name + "|Topology", topologytype.ToString()))
                        {
                            htmlfile.WriteLine("<td bgcolor='yellow'>" + topologytype.ToString() + "</td>");
                        }
                        else
                        {
                            htmlfile.WriteLine("<td>" + topologytype.ToString() + "</td>");
                        }

                        if (isNewValue(name + "|Target", topologytarget.ToString()))
                        {
                            htmlfile.WriteLine("<td bgcolor='yellow'>" + topologytarget.ToString() + "</td>");
                        }
                        else
                        {
                            htmlfile.WriteLine("<td>" + topologytarget.ToString() + "</td>");
                        }

                        if (isNewValue(name + "|sigChange", sigchange.ToString()))
                        {
                            htmlfile.WriteLine("<td bgcolor='yellow'>" + sigchange.ToString() + "</td>");
                        }
                        else
                        {
                            htmlfile.WriteLine("<td>" + sigchange.ToString() + "</td>");
                        }

                        if (isNewValue(name + "|weigth", weigth.ToString()))
                        {
                            htmlfile.WriteLine("<td bgcolor='yellow'>" + weigth.ToString() + "</td>");
                        }
                        else
                        {
                            htmlfile.WriteLine("<td>" + weigth.ToString() + "</td>");
                        }

                        if (isNewValue(name + "|operational", operationalVariable.ToString()))
                        {
                            htmlfile.WriteLine("<td bgcolor='yellow'>" + operationalVariable.ToString() + "</td>");
                        }
                        else
                        {
                            htmlfile.WriteLine("<td>" + operationalVariable.ToString() + "</td>");
                        }

                        if (isNewValue(name + "|similarity", densityvar.ToString()))
                        {
                            htmlfile.WriteLine("<td bgcolor='yellow'>" + densityvar.ToString() + "</td>");
                        }
                        else
                        {
                            htmlfile.WriteLine("<td>" + densityvar.ToString() + "</td>");
                        }


                        htmlfile.WriteLine("</tr>");

                    }
                }
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, (MethodBase.GetCurrentMethod()).Name, 4, Thread.CurrentThread.Name);

            }

        }

        /// <summary>
        /// Returns true only when the key was seen before with different text, and in that case
        /// stores the new text. A first sighting is stored and returns false, so nothing is
        /// highlighted in the earliest version. For example, userlow values 5, then 5, then 6 give
        /// false, false, true, and 6 becomes the value compared next.
        /// </summary>
        private bool isNewValue(string thekey, string theval)
        {
            string history = "";

            try
            {
                if (valsHistory.ContainsKey(thekey))
                {
                    if (valsHistory.TryGetValue(thekey, out history))
                    {
                        if (history.Equals(theval))
                        {
                            return false;
                        }
                        else
                        {
                            // Remove followed by Add replaces the stored value under the same key.
                            valsHistory.Remove(thekey);
                            valsHistory.Add(thekey, theval);
                            return true;

                        }


                    }
                    else
                    {
                        return false;

                    }



                }
                else
                {
                    valsHistory.Add(thekey, theval);
                    return false;
                }
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, (MethodBase.GetCurrentMethod()).Name, 4, Thread.CurrentThread.Name);
                return false;

            }
        }
    }
}
