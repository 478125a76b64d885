/*
 * Writes an HTML report that lists, for one model, the density statistics stored in each saved
 * model version within a date range, then opens the report in a display form. RunReport drives the
 * sequence: it opens the output file, writes the page header, gets a connection and a reader over
 * the ModelVersions table from the owner's database manager, streams every row into table rows,
 * closes the markup and the file, and shows the result. The reader and the output writer are
 * fields shared by these steps, so the private methods only work when RunReport calls them in this
 * order. Each step logs its own exceptions and carries on, so a failed step leaves a shorter page
 * instead of stopping the run.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Xml;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Threading;

namespace DetectorThinClient.Reports
{
    public class MultiParametersStability
    {
        private Program owner;
        private string htmlfileName;
        /// <summary>
        /// ModelName is printed as the site in the page heading and is also passed to the database
        /// manager when a connection is requested.
        /// </summary>
        private string ModelName;
        /// <summary>
        /// Selects the repository model whose variable count sizes the arrays in buildHeader.
        /// </summary>
        private int ModelIndex;
        private StreamWriter htmlfile;
        private string _shtml = "";
        private string[] varNames = new string[1];
        private double[] low = new double[1];
        private double[] high = new double[1];
        /// <summary>
        /// Filled by getdataReader and drained row by row by createReport.
        /// </summary>
        private SqlDataReader dr = null;

        /// <summary>
        /// Connection slot taken from the database manager. A value of -1 means none was obtained.
        /// </summary>
        private int connidx = -1;

        public MultiParametersStability(Program obj, string filename, string ModelN, int ModelInd)
        {
            owner = obj;
            htmlfileName = filename;
            ModelName = ModelN;
            ModelIndex = ModelInd;

        }
        public bool RunReport(DateTime fromDate, DateTime toDate)
        {
            // Receives the connection slot from getdataReader so that it can be handed back to the
            // database manager once the page is shown.
            int conIdx = -1;

            try
            {
                htmlfile = new StreamWriter(htmlfileName);

                printHeader(fromDate, toDate);
                getdataReader(fromDate, toDate, ref conIdx);
                // The result of getdataReader is not checked here. If it failed, dr has no reader,
                // and createReport's own catch logs the error, which leaves a page with only the
                // header.
                createReport();

                htmlfile.WriteLine("</table>");
                htmlfile.WriteLine("</html>");

                // The writer is closed before the display form is created, so the whole file is
                // flushed to disk by the time the form reads it.
                htmlfile.Close();

                frmXMLDisplay frmOut = new frmXMLDisplay(htmlfileName, true, owner);
                frmOut.Show();
                frmOut.Text = htmlfileName;
                frmOut.StartPosition = FormStartPosition.CenterScreen;
                frmOut.BringToFront();
                owner.myDBManager.FreeDBConn(conIdx);
                return true;
            }
            catch (Exception e)
            {
                // Any exception in this method, including one from opening the output file, is
                // logged with the current thread's name and reported as false.
                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodInfo.GetCurrentMethod().Name,
                4, Thread.CurrentThread.Name);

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
                // A from date in 1950 or earlier is shown as no lower bound, so the heading says
                // all history. The query in getdataReader still uses both dates as given.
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
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodInfo.GetCurrentMethod().Name,
                4, Thread.CurrentThread.Name);

            }
        }
        private bool getdataReader(DateTime fromDate, DateTime toDate, ref int conIdx)
        {

            string sql = "";
            bool success = false;

            try
            {
                
                conIdx = -1;
                sql = "Select * from ModelVersions with(nolock) ";
                // Both bounds are exclusive. The dates go into the SQL text as yyyy/MM/dd HH:mm:ss
                // strings inside quotes.
                sql = sql + " where TimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sql = sql + " and TimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                
                 // Sorting by descending id puts the most recent version in the first table row.
                 sql= sql + " order by id desc ";
                


                connidx = owner.myDBManager.GetFreeDBConn("getdataReader",ModelName);
                if (connidx == -1)
                {
                    return false;
                }
                // On a failed read the slot is returned here at once, because the caller only
                // receives it through conIdx on success.
                success = owner.myDBManager.GetDataReader(sql, connidx, ref dr);
                if (!success)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }

                conIdx = connidx;
                return true;
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodInfo.GetCurrentMethod().Name,
                4, Thread.CurrentThread.Name);

                return false;
            }

        }
        private void createReport()
        {
            DateTime ts = new DateTime(1900, 1, 1, 0, 0, 0);
            string modelvers;
            XmlDocument xmlDoc = new XmlDocument();
            int count = 0;

            try
            {
                while (dr.Read())
                {                    
                    // Each row's ModelXML column holds a whole model document. Loading it into the
                    // same XmlDocument replaces the previous row's content.
                    modelvers=(string)dr["ModelXML"];                    
                    ts = (DateTime)dr["TimeStamp"];
                    xmlDoc.InnerXml = modelvers;
                    // The table opening and column headings are written once, just before the
                    // first data row. If no rows come back, neither is written.
                    if (count == 0)
                    {
                        buildHeader(xmlDoc);
                    }
                    buildRow(xmlDoc);
                    count++;
                }
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodInfo.GetCurrentMethod().Name,
                4, Thread.CurrentThread.Name);
            }

        }
        private void buildHeader(XmlDocument xmlDoc)
        {
            try
            {

                // The three arrays are sized to the variable count of the repository model at
                // ModelIndex.
                varNames = new string[owner.myDataRepository.Models[ModelIndex].Variables.Length];
                low = new double[varNames.Length];
                high = new double[varNames.Length];


                // The opening table tag is written here and not in printHeader, so it appears only
                // when at least one version row exists. RunReport writes the closing tag whether
                // or not any rows came back.
                htmlfile.WriteLine("<table border='1'  BORDERCOLOR=GRAY>");
                htmlfile.WriteLine("<hr width = '100%' >");

                htmlfile.WriteLine("<tr>");

                // These six headings match, in order, the six cells that buildRow writes.
                htmlfile.WriteLine("<th>TimeStamp</th>");
                htmlfile.WriteLine("<th>Total Records</th>");
                htmlfile.WriteLine("<th>Filtered Records</th>");
                htmlfile.WriteLine("<th>DensityTable Rows</th>");
                htmlfile.WriteLine("<th>Uncertainty Index</th>");
                htmlfile.WriteLine("<th>Stability Index</th>");

                htmlfile.WriteLine("</tr>");
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodInfo.GetCurrentMethod().Name,
                4, Thread.CurrentThread.Name);

                
            }
        }
        private void buildRow(XmlDocument xmlDoc)
        {
            try
            {

                htmlfile.WriteLine("<tr>");
                htmlfile.WriteLine("<td>");
                // The paths are relative to the document root, so they expect a DralaLiaModel root
                // element. A missing node gives null, and the exception from reading InnerText is
                // logged and ends the row early, leaving it unclosed in the page.
                XmlNode newChild = xmlDoc.SelectSingleNode("DralaLiaModel/Header/CreateDate");
                htmlfile.WriteLine(newChild.InnerText);
                htmlfile.WriteLine("</td>");

                htmlfile.WriteLine("<td>");
                // The remaining five values all come from the Density element and are written as
                // raw text, with no escaping or formatting.
                newChild = xmlDoc.SelectSingleNode("DralaLiaModel/Density/TotalRecords");
                htmlfile.WriteLine(newChild.InnerText);
                htmlfile.WriteLine("</td>");

                htmlfile.WriteLine("<td>");
                newChild = xmlDoc.SelectSingleNode("DralaLiaModel/Density/TotalFilterRecordsCount");
                htmlfile.WriteLine(newChild.InnerText);
                htmlfile.WriteLine("</td>");

                htmlfile.WriteLine("<td>");
                newChild = xmlDoc.SelectSingleNode("DralaLiaModel/Density/DensityRows");
                htmlfile.WriteLine(newChild.InnerText);
                htmlfile.WriteLine("</td>");

                htmlfile.WriteLine("<td>");
                newChild = xmlDoc.SelectSingleNode("DralaLiaModel/Density/UncertaintyIndex");
                htmlfile.WriteLine(newChild.InnerText);
                htmlfile.WriteLine("</td>");

                htmlfile.WriteLine("<td>");
                newChild = xmlDoc.SelectSingleNode("DralaLiaModel/Density/StabilityIndex");
                htmlfile.WriteLine(newChild.InnerText);
                htmlfile.WriteLine("</td>");
                htmlfile.WriteLine("</tr>");
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodInfo.GetCurrentMethod().Name,
                4, Thread.CurrentThread.Name);

            }
        }
    }
}
