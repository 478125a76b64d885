/*
 * Writes an HTML report for one model that lists every stored model version in a date window, with
 * its record counts and uncertainty and stability indices, then opens the file in a display form.
 * RunReport drives the steps in order: it opens the writer and calls printHeader. Next,
 * getdataReader fills the shared dr field from a pooled connection, and createReport walks those
 * rows, parsing each stored XML. createReport writes the table header before the first row and one
 * table row per version. Finally the page is closed and shown. On success, the pooled connection
 * index handed back through ref is freed after the form is shown.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Xml;

namespace DetectorThinClient
{
    //Report 8
    public class MultiParametersStability
    {
        Program owner;
        private string htmlfileName;
        private string ModelName;
        private int ModelIndex;
        private StreamWriter htmlfile;
        private string _shtml = "";
        private string[] varNames = new string[1];
        private double[] low = new double[1];
        private double[] high = new double[1];
        /// <summary>
        /// Reader shared between getdataReader, which opens it, and createReport, which consumes
        /// it.
        /// </summary>
        private SqlDataReader dr = null;
        /// <summary>
        /// Pool index from the DB manager; -1 means no connection was taken.
        /// </summary>
        private int connidx = -1;
        public MultiParametersStability(Program obj, string filename,string Mname,int Mindex)
        {
            owner = obj;
            ModelName = Mname;
            ModelIndex = Mindex;
            htmlfileName = filename;
        }
        /// <summary>
        /// The helpers log and swallow their own errors, and getdataReader's result is not checked,
        /// so a failed query or bad XML still ends with a written file, a shown form and true;
        /// false comes only from an exception raised directly in this method.
        /// </summary>
        public bool RunReport(DateTime fromDate, DateTime toDate)
        {
            int serveridx = -1;
            try
            {
                // The StreamWriter path constructor overwrites any existing file at that path
                // rather than appending.
                htmlfile = new StreamWriter(htmlfileName);
                printHeader(fromDate, toDate);
                //get the reader
                getdataReader(fromDate, toDate, ref serveridx);
                //create the report
                createReport();

                //close page
                htmlfile.WriteLine("</table>");
                htmlfile.WriteLine("</html>");
                htmlfile.Close();
                //show the report
                Reports.frmXMLDisplay frmxml = new Reports.frmXMLDisplay(htmlfileName, true, owner);
                frmxml.Show();
                frmxml.Text = htmlfileName;
                frmxml.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                frmxml.BringToFront();
                // serveridx comes back through ref from getdataReader and is still -1 when no
                // connection was obtained.
                owner.myDBManager.FreeDBConn(serveridx);
                return true;
            }
            catch (Exception ex)
            {
                // The current thread's name is passed as the last log argument; it is null unless
                // something set it.
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, System.Threading.Thread.CurrentThread.Name);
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
                htmlfile.WriteLine("<title> EDS - Multi Parameters Stability</title>");
                htmlfile.WriteLine("</head>");
                htmlfile.WriteLine("<body>");
                htmlfile.WriteLine("<h1> Report 8 : EDS -   Multi Parameters Stability</h1>");
                htmlfile.WriteLine("<h4>Site:" + ModelName + "     [ Server:" + owner.myDBManager.ServerName + "]</h4>");
                htmlfile.WriteLine("<h4>Report date:" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");
                // A from-date in 1950 or earlier acts as a no-range marker, so DateTime.MinValue
                // prints "All history"; the query itself still uses the dates as given.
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
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, System.Threading.Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Builds the query, takes a free pooled connection and opens a reader on it into dr;
        /// returns true with conIdx set only when both succeed, and frees the connection itself
        /// when the reader cannot be opened.
        /// </summary>
        private bool getdataReader(DateTime fromDate, DateTime toDate, ref int conIdx)
        {
            string sqlcmd = "";
            bool flag = false;

            try
            {
                // Reset first so every early return leaves the caller holding -1.
                conIdx = -1;
                sqlcmd = "Select * from ModelVersions with(nolock)";
                // Both bounds are exclusive and the dates go into the SQL text as yyyy/MM/dd
                // HH:mm:ss; ordering by id descending lists the highest ids first.
                sqlcmd = sqlcmd + " where TimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlcmd = sqlcmd + " and TimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlcmd += " order by id desc";

                // -1 means no connection is free, and the method returns before any query runs.
                connidx = owner.myDBManager.GetFreeDBConn("getdataReader", ModelName);
                if (connidx == -1)
                {
                    return false;
                }
                // GetDataReader fills the shared dr field through ref.
                flag = owner.myDBManager.GetDataReader(sqlcmd, connidx, ref dr);
                if (!flag)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }
                conIdx = connidx;
                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }
        /// <summary>
        /// Reads every row in the reader's order; the printed time comes from CreateDate inside the
        /// XML rather than the row's TimeStamp column.
        /// </summary>
        private void createReport()
        {
            DateTime tmstmp = new DateTime(1900, 1, 1, 0, 0, 0);
            string xmltxt;
            XmlDocument xmlDoc = new XmlDocument();
            int rowidx = 0;
            try
            {
                while (dr.Read())
                {
                    xmltxt = (string)dr["ModelXML"];
                    tmstmp = (System.DateTime)dr["TimeStamp"];
                    // Setting InnerXml replaces the whole document, so one XmlDocument is reused
                    // for every row; malformed XML throws, the catch ends the loop and rows
                    // already written stay.
                    xmlDoc.InnerXml = xmltxt;
                    // The header, including the opening table tag, is written once and only when
                    // at least one row exists.
                    if (rowidx == 0)
                    {
                        //print col headers
                        buildHeader(xmlDoc);
                    }
                    buildRow(xmlDoc);
                    rowidx++;
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, System.Threading.Thread.CurrentThread.Name);

            }
        }
        private void buildHeader(XmlDocument xmlDoc)
        {
            try
            {
                // The arrays are sized from the repository model at ModelIndex, not from the XML;
                // an out-of-range ModelIndex throws here, and the catch skips the table tag and
                // column headers.
                varNames = new string[owner.myDataRepository.Models[ModelIndex].Variables.Length];
                low = new double[varNames.Length];
                high = new double[varNames.Length];
                htmlfile.WriteLine("<table border='1'  BORDERCOLOR=GRAY>");
                htmlfile.WriteLine("<hr width = '100%' >");
                htmlfile.WriteLine("<tr>");
                htmlfile.WriteLine("<th>TimeStamp</th>");
                htmlfile.WriteLine("<th>Total Records</th>");
                htmlfile.WriteLine("<th>Filtered Records</th>");
                htmlfile.WriteLine("<th>DensityTable Rows</th>");
                htmlfile.WriteLine("<th>Uncertainty Index</th>");
                htmlfile.WriteLine("<th>Stability Index</th>");
                htmlfile.WriteLine("</tr>");
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, System.Threading.Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Every XPath starts at the DralaLiaModel root element. A missing node makes
        /// SelectSingleNode return null, InnerText then throws, and the catch skips that row's
        /// remaining cells before the next row continues.
        /// </summary>
        private void buildRow(XmlDocument xmlDoc)
        {
            try
            {
                htmlfile.WriteLine("<tr>");
                htmlfile.WriteLine("<td>");
                //get CreateDate 
                //           <Header>
                //	            <CreateDate>2018-02-04T02:30:00.9942381Z</CreateDate>
                //	            <Version>1.28</Version>
                //	        </Header>

                XmlNode n = xmlDoc.SelectSingleNode(@"DralaLiaModel/Header/CreateDate");
                htmlfile.WriteLine(n.InnerText);
                htmlfile.WriteLine("</td>");
                htmlfile.WriteLine("<td>");
                // The remaining five values all come from the Density element, in the same order
                // as the headers written by buildHeader.
                n = xmlDoc.SelectSingleNode("DralaLiaModel/Density/TotalRecords");
                htmlfile.WriteLine(n.InnerText);
                htmlfile.WriteLine("</td>");
                htmlfile.WriteLine("<td>");
                n = xmlDoc.SelectSingleNode("DralaLiaModel/Density/TotalFilterRecordsCount");
                htmlfile.WriteLine(n.InnerText);
                htmlfile.WriteLine("</td>");
                htmlfile.WriteLine("<td>");
                n = xmlDoc.SelectSingleNode("DralaLiaModel/Density/DensityRows");
                htmlfile.WriteLine(n.InnerText);
                htmlfile.WriteLine("</td>");
                htmlfile.WriteLine("<td>");
                n = xmlDoc.SelectSingleNode("DralaLiaModel/Density/UncertaintyIndex");
                htmlfile.WriteLine(n.InnerText);
                htmlfile.WriteLine("</td>");
                htmlfile.WriteLine("<td>");
                n = xmlDoc.SelectSingleNode("DralaLiaModel/Density/StabilityIndex");
                htmlfile.WriteLine(n.InnerText);
                htmlfile.WriteLine("</td>");
                htmlfile.WriteLine("</tr>");
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, System.Threading.Thread.CurrentThread.Name);
            }
        }

    }
}
