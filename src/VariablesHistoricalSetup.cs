/*
 * Writes an HTML report listing each stored version of one model's variable settings between two
 * dates, one table per version, and then opens it in a display form. RunReport creates the file
 * and writes the page header, then obtains a reader over ModelVersions through the owner's pooled
 * database connections, and createReport parses each version's ModelXML into a table of settings.
 * Versions are read in ascending id order, and valsHistory remembers the last value seen for each
 * variable and setting so a cell that differs from the previous version is shaded yellow. The
 * writer, reader and pooled connection index are fields shared by these steps, so they must run in
 * this order, and the pooled connection is handed back once reading ends.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using DetectorThinClient.Reports;

namespace DetectorThinClient
{
    public class VariablesHistoricalSetup
    {
        /// <summary>
        /// Supplies the DB manager, its server name and the logger.
        /// </summary>
        private Program owner;
        /// <summary>
        /// Path written by RunReport and then loaded by the display form.
        /// </summary>
        private string htmlfileName;
        /// <summary>
        /// Names the model for the pooled connection request and in the page header.
        /// </summary>
        private string ModelName;
        private int ModelIndex;
        private StreamWriter htmlfile;

        private string[] varNames = new string[1];
        private double[] low=new double[1];
        private double[] high=new double[1];
        private SqlDataReader dr=null;
        /// <summary>
        /// Maps "variable|setting" to the last text written for it; it is never cleared, so a
        /// second RunReport on the same instance compares against the previous run's last values.
        /// </summary>
        private SortedList<string, string> valsHistory = new SortedList<string, string>();
        /// <summary>
        /// Index of the pooled connection held while the reader is open; -1 when none was obtained.
        /// </summary>
        int connidx=-1;
        
        public VariablesHistoricalSetup(Program obj,string filename, string  ModelN,int ModelIdx)
        {
            this.owner = obj;
            this.ModelIndex = ModelIdx;
            this.ModelName = ModelN;
            this.htmlfileName = filename;
        }

        public bool RunReport(DateTime fromDate, DateTime toDate)
        {
            try
            {
                // Creating the StreamWriter overwrites any existing file at this path.
                this.htmlfile = new StreamWriter(this.htmlfileName);
                this.printHeader(fromDate, toDate);

                this.getdataReader(fromDate, toDate);
                this.createReport();

                // Closes the last version table and the page; closing flushes the buffered HTML
                // before the display form loads the file.
                this.htmlfile.WriteLine("</table>");
                this.htmlfile.WriteLine("</html>");
                this.htmlfile.Close();

                // Show does not wait for the form to close, so RunReport returns true as soon as
                // the form is displayed.
                frmXMLDisplay frmxd = new frmXMLDisplay(this.htmlfileName, true, this.owner);
                frmxd.Show();
                frmxd.Text = this.htmlfileName;
                frmxd.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                frmxd.BringToFront();
                return true;
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message,
                    System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name,
                    (int)Definitions.EventLogCode.Error, System.Threading.Thread.CurrentThread.Name);
                // False only when something in this method throws; the helper methods log their
                // own errors and return, so their failures still end with true.
                return false;
            }
        }

        private void printHeader(DateTime fromDate,DateTime toDate)
        {
            try
            {
                this.htmlfile.WriteLine("<!DOCTYPE html>");
                this.htmlfile.WriteLine("<html>");
                this.htmlfile.WriteLine("<head>");
                this.htmlfile.WriteLine("<meta charset=\"utf-8\" />");
                this.htmlfile.WriteLine("<title> EDS - Statistical limits by time</title>");
                this.htmlfile.WriteLine("</head>");
                this.htmlfile.WriteLine("<body>");
                this.htmlfile.WriteLine("<h1> Report 9 : EDS -  Variables setup by time</h1>");
                this.htmlfile.WriteLine("<h4>Site:" + this.ModelName + "     [ Server:" + this.owner.myDBManager.ServerName + "]</h4>");
                
                this.htmlfile.WriteLine("<h4>Report date:" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");

                // A from-date in 1950 or earlier is labelled "All history" in the header; the
                // query itself still uses the dates as given.
                if (fromDate.Year > 1950)
                {
                    this.htmlfile.WriteLine("<h4>From date:" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "     to date:" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");
                }
                else
                {
                    this.htmlfile.WriteLine("<h4>All history</h4>");
                }
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message,
                    System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name,
                    (int)Definitions.EventLogCode.Error, System.Threading.Thread.CurrentThread.Name);
            }
        }

        private bool getdataReader (DateTime fromDate, DateTime toDate)
        {
            string cmdstr;
            bool rslt = false;
            try
            {
                // Both bounds are exclusive and are written into the SQL text as yyyy/MM/dd
                // HH:mm:ss, so fractions of a second are dropped. Ascending id sets the order in
                // which versions are compared for shading.
                cmdstr = "Select * from ModelVersions with(nolock)" ;
                cmdstr = cmdstr + " where TimeStamp >'"+   fromDate.ToString("yyyy/MM/dd HH:mm:ss") +  "'";
                cmdstr = cmdstr + " and TimeStamp <'"+ toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                cmdstr = cmdstr + " order by id asc";

                // Takes a pooled connection for ModelName; -1 means none was free and no reader is
                // obtained.
                this.connidx = this.owner.myDBManager.GetFreeDBConn("getMinMaxDates", this.ModelName);
                if (this.connidx == -1)
                    return false;

                rslt = this.owner.myDBManager.GetDataReader(cmdstr, this.connidx, ref this.dr);
                if(rslt==false)
                {
                    // On failure the pooled connection is returned at once; on success it stays
                    // held until createReport has read every version.
                    this.owner.myDBManager.FreeDBConn(this.connidx);
                    return false;
                }

                return true;             
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message,
                    System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name,
                    (int)Definitions.EventLogCode.Error, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }

        private void createReport()
        {
            DateTime _date = new DateTime(1900,1,1,0,0,0);
            string xmlStr;
            XmlDocument xmlDoc = new XmlDocument();
            // With XmlResolver set to null, external resources referenced by ModelXML are not
            // fetched while parsing.
            xmlDoc.XmlResolver = null;
            try
            {
                while (this.dr.Read())
                {
                    xmlStr=(string)dr["ModelXML"];
                    _date = (DateTime)dr["TimeStamp"];

                    // One XmlDocument is reused for every version; setting InnerXml replaces the
                    // previous version's content.
                    xmlDoc.InnerXml = xmlStr;

                    this.buildHeader(xmlDoc, _date);

                    this.buildRows(xmlDoc);
                    

                    // Each version gets its own table: buildHeader opens it, buildRows fills it,
                    // and these lines close it and add spacing before the next one.
                    this.htmlfile.WriteLine("</table>");
                    this.htmlfile.WriteLine("<br>");
                    this.htmlfile.WriteLine("<p>");
                }
                // The pooled connection is handed back after every version has been read.
                this.owner.myDBManager.FreeDBConn(this.connidx);
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message,
                    System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name,
                    (int)Definitions.EventLogCode.Error, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Writes the version time and opens a table whose eleven header cells follow the order in
        /// which buildRows writes each row's cells.
        /// </summary>
        private void buildHeader(XmlDocument xmlDoc, DateTime _timeStamp)
        {
            try
            {
                this.htmlfile.WriteLine("Version date:"+ _timeStamp.ToString("yyyy/MM/dd HH:mm:ss")) ;
                this.htmlfile.WriteLine("<table border='1'  BORDERCOLOR=GRAY>");

                this.htmlfile.WriteLine("<tr>");

                this.htmlfile.WriteLine("<th>VarName</th>");
                this.htmlfile.WriteLine("<th>User Low</th>");
                this.htmlfile.WriteLine("<th>User High</th>");
                this.htmlfile.WriteLine("<th>Validation Low</th>");
                this.htmlfile.WriteLine("<th>Validation High</th>");
                this.htmlfile.WriteLine("<th>Topology</th>");
                this.htmlfile.WriteLine("<th>Target</th>");
                this.htmlfile.WriteLine("<th>Sig change</th>");
                this.htmlfile.WriteLine("<th>Weigth</th>");
                this.htmlfile.WriteLine("<th>Operational</th>");
                this.htmlfile.WriteLine("<th>Similarity</th>");



                this.htmlfile.WriteLine("</tr>");
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message,
                    System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name,
                    (int)Definitions.EventLogCode.Error, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Writes one table row per Variable element, shading each setting whose value changed
        /// since the last version containing the same variable name.
        /// </summary>
        private void buildRows(XmlDocument xmlDoc)
        {
            double userLow, userHigh;
            string varName;
            double valLow, valHigh;
            string topologyTarget;
            double topologyValue;
            double sigChange;
            double weigth;
            string operational;
            string similarity;

            varName = "";

            try
            {

                // The path is relative to the document, so the root element must be DralaLiaModel;
                // any other root produces no rows.
                foreach (XmlNode childNode in xmlDoc.SelectNodes("DralaLiaModel/Variables/Variable"))
                {
                    if (childNode.Name.Equals("Variable"))
                    {
                        // Values are reset for each variable, so a setting missing from the XML
                        // shows as 0 or empty and is still compared with the history.
                        userLow = 0;
                        userHigh = 0;
                        
                        varName = "";
                        valLow = 0;
                        valHigh = 0;
                        topologyTarget = "";
                        topologyValue = 0;
                        sigChange = 0;
                        weigth = 0;
                        operational = "";
                        similarity = "";

                        foreach (XmlNode childNode2 in childNode.ChildNodes)
                        {
                            if (childNode2.Name.Equals("Name"))
                            {
                                varName = childNode2.InnerText.Trim();
                            }
                            if (childNode2.Name.Equals("UserLow"))
                            {
                                // double.Parse uses the current culture; text that does not parse
                                // throws, which ends this version's remaining rows and is logged
                                // by the catch below.
                                userLow = double.Parse(childNode2.InnerText.Trim());
                            }
                            if (childNode2.Name.Equals("UserHigh"))
                            {
                                userHigh = double.Parse(childNode2.InnerText.Trim());
                            }
                            if (childNode2.Name.Equals("ValidationLow"))
                            {
                                valLow = double.Parse(childNode2.InnerText.Trim());
                            }
                            if (childNode2.Name.Equals("ValidationHigh"))
                            {
                                valHigh = double.Parse(childNode2.InnerText.Trim());
                            }
                            if (childNode2.Name.Equals("TopologyType"))
                            {
                                // TopologyType fills the Topology column and TopologyTarget fills
                                // the Target column.
                                topologyTarget = childNode2.InnerText.Trim();
                            }
                            if (childNode2.Name.Equals("TopologyTarget"))
                            {
                                topologyValue = double.Parse(childNode2.InnerText.Trim());
                            }
                            if (childNode2.Name.Equals("SignificantChange"))
                            {
                                sigChange = double.Parse(childNode2.InnerText.Trim());
                            }
                            if (childNode2.Name.Equals("Weight"))
                            {
                                weigth = double.Parse(childNode2.InnerText.Trim());
                            }
                            if (childNode2.Name.Equals("OperationalVariable"))
                            {
                                operational = childNode2.InnerText.Trim();
                            }
                            if (childNode2.Name.Equals("DensityVar"))
                            {
                                similarity = childNode2.InnerText.Trim();
                            }

                        }


                        this.htmlfile.WriteLine("<tr>");

                        this.htmlfile.WriteLine("<td>" + varName + "</td>");
                        // Example: userLow 5 in the first version is stored and shown plain, 6 in
                        // the next version is shaded and stored, and 6 again is plain. Values are
                        // compared as their ToString text, so 5 and 5.0 both give "5" and count as
                        // equal.
                        if (isNewValue(varName + "|userlow", userLow.ToString()))
                        {
                            this.htmlfile.WriteLine("<td bgcolor='yellow'>" + userLow.ToString() + "</td>");
                        }
                        else
                        {
                            this.htmlfile.WriteLine("<td>" + userLow.ToString() + "</td>");
                        }

                        if (isNewValue(varName + "|userhigh", userHigh.ToString()))
                        {
                            this.htmlfile.WriteLine("<td bgcolor='yellow'>" + userHigh.ToString() + "</td>");
                        }
                        else
                        {
                            this.htmlfile.WriteLine("<td>" + userHigh.ToString() + "</td>");
                        }

                        if (isNewValue(varName + "|validationLow", valLow.ToString()))
                        {
                            this.htmlfile.WriteLine("<td bgcolor='yellow'>" + valLow.ToString() + "</td>");
                        }
                        else
                        {
                            this.htmlfile.WriteLine("<td>" + valLow.ToString() + "</td>");
                        }
                        if (isNewValue(varName + "|validationHigh", valHigh.ToString()))
                        {
                            this.htmlfile.WriteLine("<td bgcolor='yellow'>" + valHigh.ToString() + "</td>");
                        }
                        else
                        {
                            this.htmlfile.WriteLine("<td>" + valHigh.ToString() + "</td>");
                        }
                        if (isNewValue(varName + "|Topology", topologyTarget.ToString()))
                        {
                            this.htmlfile.WriteLine("<td bgcolor='yellow'>" + topologyTarget.ToString() + "</td>");
                        }
                        else
                        {
                            this.htmlfile.WriteLine("<td>" + topologyTarget.ToString() + "</td>");
                        }
                        if (isNewValue(varName + "|Target", topologyValue.ToString()))
                        {
                            this.htmlfile.WriteLine("<td bgcolor='yellow'>" + topologyValue.ToString() + "</td>");
                        }
                        else
                        {
                            this.htmlfile.WriteLine("<td>" + topologyValue.ToString() + "</td>");
                        }

                        if (isNewValue(varName + "|sigChange", sigChange.ToString()))
                        {
                            this.htmlfile.WriteLine("<td bgcolor='yellow'>" + sigChange.ToString() + "</td>");
                        }
                        else
                        {
                            this.htmlfile.WriteLine("<td>" + sigChange.ToString() + "</td>");
                        }
                        if (isNewValue(varName + "|weigth", weigth.ToString()))
                        {
                            this.htmlfile.WriteLine("<td bgcolor='yellow'>" + weigth.ToString() + "</td>");
                        }
                        else
                        {
                            this.htmlfile.WriteLine("<td>" + weigth.ToString() + "</td>");
                        }

                        if (isNewValue(varName + "|operational", operational.ToString()))
                        {
                            this.htmlfile.WriteLine("<td bgcolor='yellow'>" + operational.ToString() + "</td>");
                        }
                        else
                        {
                            this.htmlfile.WriteLine("<td>" + operational.ToString() + "</td>");
                        }

                        if (isNewValue(varName + "|similarity", similarity.ToString()))
                        {
                            this.htmlfile.WriteLine("<td bgcolor='yellow'>" + similarity.ToString() + "</td>");
                        }
                        else
                        {
                            this.htmlfile.WriteLine("<td>" + similarity.ToString() + "</td>");
                        }


                        this.htmlfile.WriteLine("</tr>");
                    }
                    
                }
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message,
                    System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name,
                    (int)Definitions.EventLogCode.Error, System.Threading.Thread.CurrentThread.Name);
            }

        }

        /// <summary>
        /// Returns true only when the key was seen before with a different text, and then records
        /// the new text; a first sighting is stored and returns false, so nothing is shaded in the
        /// first version that contains a variable. Variables sharing a name share history, while
        /// the setting suffix in the key keeps each column apart.
        /// </summary>
        private bool isNewValue(string thekey, string theval)
        {
            string val="";
            try
            {
                if (this.valsHistory.ContainsKey(thekey))
                {
                    if (this.valsHistory.TryGetValue(thekey, out val))
                    {
                        if (val.Equals(theval))
                            return false;
                        else
                        {
                            // Remove followed by Add replaces the stored text for the key.
                            this.valsHistory.Remove(thekey);
                            this.valsHistory.Add(thekey, theval);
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
                    this.valsHistory.Add(thekey, theval);
                    return false;
                }
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message,MethodInfo.GetCurrentMethod().ReflectedType.Name,MethodInfo.GetCurrentMethod().Name,(int)Definitions.EventLogCode.Error,System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }
    }
}
