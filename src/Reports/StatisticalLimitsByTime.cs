/*
 * Writes an HTML table showing how each variable's statistical limits and tail values change
 * across the stored versions of one model, then opens the file in an frmXMLDisplay window.
 * RunReport opens the file, writes the page head, gets a pooled reader over the ModelVersions rows
 * in the date range, and lets createReport parse each row's ModelXML. The first version sets the
 * columns from the repository's variable list in buildHeader, and each version then adds one row
 * through buildRow. varNames and the four value arrays are state shared by these two methods and
 * kept from row to row.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Security.Permissions;
using System.Data.SqlClient;
using System.Xml;
using System.Threading;

using DetectorThinClient.Reports;

namespace DetectorThinClient
{
   public class StatisticalLimitsByTime
   {
        /// <summary>
        /// owner supplies the connection pool, the repository's variable list and the log.
        /// </summary>
        Program owner;
        private string htmlfileName;
        /// <summary>
        /// ModelName is the key for the pooled connection and the site shown in the header;
        /// ModelIndex picks the repository model whose variables define the columns.
        /// </summary>
        private string ModelName = null;
        private int ModelIndex = 0;

        private System.IO.StreamWriter htmlfile;

        string _shtml = "";

        /// <summary>
        /// Parallel arrays indexed like varNames. buildHeader resizes them to the repository's
        /// variable count and fills the names from slot 0 with no gaps, so the first null name
        /// marks the end of the used slots.
        /// </summary>
        string[] varNames = new string[1] ;
        double[] low = new double[1];
        double[] high = new double[1];
        double[] tailLow = new double[1];
        double[] tailHigh = new double[1];

        /// <summary>
        /// Reader and pool slot are held from getdataReader until createReport frees the slot; -1
        /// means none is held.
        /// </summary>
        System.Data.SqlClient.SqlDataReader dr = null;
        int connidx = -1;

        public StatisticalLimitsByTime(Program obj, String filename, String ModelN,int ModelIdx)
        {
            owner = obj;
            ModelName = ModelN;
            ModelIndex = ModelIdx;
            htmlfileName = filename;
        }

        /// <summary>
        /// Returns false, with the file closed and nothing shown, when no reader can be obtained;
        /// any exception is logged and also returns false. On success, createReport fills the
        /// table, the closing tags are written, and the file is shown centered in an frmXMLDisplay
        /// window.
        /// </summary>
        public bool RunReport(DateTime fromDate,DateTime toDate)
        {
            try
            {
                htmlfile = new StreamWriter(htmlfileName);
                printHeader(fromDate, toDate);


                if (!getdataReader(fromDate, toDate))
                {
                    htmlfile.Close();
                    return false;
                }
            
                this.createReport();

                // The matching table tag is opened in buildHeader, which runs only when at least
                // one version row exists.
                htmlfile.WriteLine("</table>");
                htmlfile.WriteLine("</html>");
                htmlfile.Close();
                frmXMLDisplay frmXMLdisp = new frmXMLDisplay(htmlfileName, true,owner);
                frmXMLdisp.Show();
                frmXMLdisp.Text = htmlfileName;
                frmXMLdisp.StartPosition = FormStartPosition.CenterScreen;
                frmXMLdisp.BringToFront();

                return true;
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// A fromDate whose year is 1950 or earlier is printed as "All history" instead of a range;
        /// the query in getdataReader still applies both bounds.
        /// </summary>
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

                htmlfile.WriteLine("<h1> Report 7 : EDS -  Statistical limits by time</h1>");
                htmlfile.WriteLine("<h4>Site:" + ModelName + "     [ Server:" + owner.myDBManager.ServerName + "]</h4>");
                htmlfile.WriteLine("<h4>Report date:" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");
                if (fromDate.Year > 1950) 
                {
                    htmlfile.WriteLine("<h4>From date:" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "     to date:" + toDate.ToString("yyyy/MM/dd HH:mm:ss")+ "</h4>"); 
                }
                else
                {
                    htmlfile.WriteLine("<h4>All history</h4>"); 
                }
                
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, System.Threading.Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Selects the versions strictly between fromDate and toDate, ordered by id, with both
        /// dates written into the SQL text as yyyy/MM/dd HH:mm:ss literals. A connection index of
        /// -1 is treated as none available. If the reader cannot be opened, the slot is released
        /// here; otherwise it stays held for createReport.
        /// </summary>
        private bool getdataReader(DateTime fromDate, DateTime toDate)
        {
            string sql = "";
            Boolean isc = false;
            try
            {
                sql = "Select * from ModelVersions with(nolock)";

                sql = sql + " where TimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sql = sql + " and TimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sql = sql + " Order by id ";
             
                connidx = owner.myDBManager.GetFreeDBConn("getMinMaxDates", ModelName);
                if (connidx == -1)
                {
                    return false;
                }
                isc = owner.myDBManager.GetDataReader(sql, connidx, ref dr);
                if (isc == false)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }
                return true;
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }
 
        /// <summary>
        /// One XmlDocument is reused, and setting InnerXml replaces its content with each version's
        /// ModelXML. Only the first version calls buildHeader; with no rows, neither the header row
        /// nor the table start is written. The pool slot is released once the last row has been
        /// read.
        /// </summary>
        private void createReport()
        {
            DateTime _timeStamp = new DateTime(1900, 1, 1, 0, 0, 0);
            string _modelXml;
            System.Xml.XmlDocument xmlDoc = new XmlDocument();
            int i = 0;
            try
            {
    
                while (dr.Read())
                {
                    _modelXml = (string)dr["ModelXML"];
                    _timeStamp = (DateTime)dr["TimeStamp"];
                    xmlDoc.InnerXml = _modelXml;
                    
                    if (i == 0)
                    {
                        buildHeader(xmlDoc);
                    }
                    buildRow(xmlDoc);
                    i++;
                }             
                owner.myDBManager.FreeDBConn(connidx);
               
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, System.Threading.Thread.CurrentThread.Name);
            }

        }

        /// <summary>
        /// The columns come from the repository model's variables, not from the XML passed in. Each
        /// variable with a non-empty name gets four columns (tail low, low limit, tail high, high
        /// limit), and _newCln shades every second variable gray. Names go into varNames in the
        /// same order. Example: variables A, an empty name and B give varNames [A, B, null], with A
        /// plain and B shaded.
        /// </summary>
        private void buildHeader(XmlDocument xmlDoc)
        {
            string varName = "";
            int i = 0;
            Boolean _newCln = false;
            try
            {
                // Resizing clears all stored limits to zero, but only once per report, because
                // this runs for the first version only.
                varNames = new string[owner.myDataRepository.Models[ModelIndex].Variables.Length];
                low = new double[varNames.Length];
                high = new double[varNames.Length];
                tailLow = new double[varNames.Length];
                tailHigh = new double[varNames.Length];
               // Write header
               htmlfile.WriteLine("<table border='1'  BORDERCOLOR=GRAY>");
               htmlfile.WriteLine("<hr width = '100%' >");
               htmlfile.WriteLine("<tr>");
               htmlfile.WriteLine("<th>TimeStamp</th>");
               htmlfile.WriteLine("<th>Tail size</th>");
               for (int k = 0; k < owner.myDataRepository.Models[ModelIndex].Variables.Length; k++)
               {
                   if (owner.myDataRepository.Models[ModelIndex].Variables[k].Name != null)
                   {
                       if(!owner.myDataRepository.Models[ModelIndex].Variables[k].Name.Equals(""))
                       {
                        varName = owner.myDataRepository.Models[ModelIndex].Variables[k].Name;
                        if (_newCln)
                        {
                            htmlfile.WriteLine("<th bgcolor='#dddddd'>Tail size[L]</th>");
                            htmlfile.WriteLine("<th bgcolor='#dddddd'>" + varName + "[L]" + "</th>");
                            htmlfile.WriteLine("<th bgcolor='#dddddd'>Tail size[H]</th>");
                            htmlfile.WriteLine("<th bgcolor='#dddddd'>" + varName + "[H]" + "</th>");
                           _newCln=false;
                        }
                        else
                        {
                            htmlfile.WriteLine("<th>Tail size[L]</th>");
                            htmlfile.WriteLine("<th>" + varName + "[L]" + "</th>");
                            htmlfile.WriteLine("<th>Tail size[H]</th>");
                            htmlfile.WriteLine("<th>" + varName + "[H]" + "</th>");
                            _newCln = true;
                        }
                        varNames[i] = varName;
                        i++;
                       } 
                    }
                }
                htmlfile.WriteLine("</tr>");
            }
                catch (Exception err)
                {
                    owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, System.Threading.Thread.CurrentThread.Name);
                }
        }

        /// <summary>
        /// Writes one row per version: its CreateDate, its tail size, then, for each name in
        /// varNames, the four values taken from the matching Variable element.
        /// </summary>
        private void buildRow(XmlDocument xmlDoc)
        {

            double _low;
            double _high;
            double _UserLow;
            double _UserHigh;
            String varName = "";
            System.Xml.XmlNode _createDate;
            System.Xml.XmlNode _tailSize;
            int j=0;
            Boolean _newCln = false;

            try
            {
                htmlfile.WriteLine("<tr>");
             
                htmlfile.WriteLine("<td>");
                    // The first cell shows the XML header's CreateDate rather than the database
                    // TimeStamp.
                    _createDate = xmlDoc.SelectSingleNode("DralaLiaModel/Header/CreateDate");
                    htmlfile.WriteLine(_createDate.InnerText);
                htmlfile.WriteLine("</td>");
                _tailSize = xmlDoc.SelectSingleNode("DralaLiaModel/Learning/TailSize");
               
                foreach (XmlNode node in xmlDoc.SelectNodes("DralaLiaModel/Variables/Variable"))
                {
                    if (node.Name.Equals("Variable"))
                    {
                        // Children are read in document order, and each limit is stored under the
                        // most recent Name seen. A limit that comes before its variable's Name is
                        // stored under the previous variable, or, in the first variable, matches
                        // no column.
                        foreach (XmlNode node2 in node.ChildNodes)
                        {
                            if (node2.Name.Equals("Name"))
                            {
                                varName = node2.InnerText.Trim();
                            }
                            if (node2.Name.Equals("StatisticsLow"))
                            {
                                // double.Parse uses the current culture and throws on bad text,
                                // which ends this row's writing in the catch. The tail values
                                // below use TryParse instead.
                                _low = double.Parse(node2.InnerText.Trim());
                                // Every varNames slot holding this name is updated, and the scan
                                // stops at the first null slot, the end of the names buildHeader
                                // packed.
                                for (int i = 0; i < varNames.Length; i++)
                                {
                                    if (varNames[i] != null)
                                    {
                                        if (varNames[i].Equals(varName))
                                        {
                                            low[i] = _low;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            if (node2.Name.Equals("TailLow"))
                            {
                                // Only a parseable tail value is stored; otherwise the slot keeps
                                // the value from an earlier version, or 0.
                                if (double.TryParse(node2.InnerText.Trim(), out _UserLow))
                                {
                                    for (int i = 0; i < varNames.Length; i++)
                                    {
                                        if (varNames[i] != null)
                                        {
                                            if (varNames[i].Equals(varName))
                                            {
                                                tailLow[i] = _UserLow;
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }

                                }
                            }
                            if (node2.Name.Equals("StatisticsHigh"))
                            {
                                _high = double.Parse(node2.InnerText.Trim());
                                for (int i = 0; i < varNames.Length; i++)
                                {
                                    if (varNames[i] != null)
                                    {
                                        if (varNames[i].Equals(varName))
                                        {
                                            high[i] = _high;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            if (node2.Name.Equals("TailHigh"))
                            {
                                if (double.TryParse(node2.InnerText.Trim(), out _UserHigh))
                                {
                                    for (int i = 0; i < varNames.Length; i++)
                                    {
                                        if (varNames[i] != null)
                                        {
                                            if (varNames[i].Equals(varName))
                                            {
                                                tailHigh[i] = _UserHigh;
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }

                                }
                            }
                        }
                    }
                    j++;
                }

                htmlfile.WriteLine("<td>");
                    // "???" marks a version whose XML has no Learning/TailSize element.
                    if (_tailSize != null)
                    {
                        htmlfile.WriteLine(_tailSize.InnerText);
                    }
                    else
                    {
                        htmlfile.WriteLine("???");
                    }
                htmlfile.WriteLine("</td>");

                                // Values are written in the header's column order, and the shading
                                // toggle starts plain as in buildHeader, so each variable's cells
                                // match its header color. The arrays are not cleared between
                                // versions, so a variable missing from this version's XML shows
                                // the values of the last version that had it.
                                _newCln = false;
                                for (int i = 0; i < varNames.Length; i++)
                                {
                                    if (varNames[i] != null)
                                    {
                                        if (_newCln)
                                        {
                                            htmlfile.WriteLine("<td bgcolor='#dddddd'>");
                                            htmlfile.WriteLine(tailLow[i]);
                                            htmlfile.WriteLine("</td>");
                                            htmlfile.WriteLine("<td bgcolor='#dddddd'>");
                                            htmlfile.WriteLine(low[i]);
                                            htmlfile.WriteLine("</td>");
                                            htmlfile.WriteLine("<td bgcolor='#dddddd'>");
                                            htmlfile.WriteLine(tailHigh[i]);
                                            htmlfile.WriteLine("</td>");
                                            htmlfile.WriteLine("<td bgcolor='#dddddd'>");
                                            htmlfile.WriteLine(high[i]);
                                            htmlfile.WriteLine("</td>");
                                            _newCln = false;
                                        }
                                        else
                                        {
                                            htmlfile.WriteLine("<td>");
                                            htmlfile.WriteLine(tailLow[i]);
                                            htmlfile.WriteLine("</td>");
                                            htmlfile.WriteLine("<td>");
                                            htmlfile.WriteLine(low[i]);
                                            htmlfile.WriteLine("</td>");
                                            htmlfile.WriteLine("<td>");
                                            htmlfile.WriteLine(tailHigh[i]);
                                            htmlfile.WriteLine("</td>");
                                            htmlfile.WriteLine("<td>");
                                            htmlfile.WriteLine(high[i]);
                                            htmlfile.WriteLine("</td>");
                                            _newCln = true;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                htmlfile.WriteLine("</tr>");
            }
                catch (Exception err)
                {
                    owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, System.Threading.Thread.CurrentThread.Name);
                }
        }
   }
}
