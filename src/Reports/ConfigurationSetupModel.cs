/*
 * Builds an HTML report of one model's configuration and shows it in a form. RunReport opens the
 * target file, and the write methods then add sections to the shared htmlfile writer in a fixed
 * order: header, variable statistics, rules, detectors, multi-parameter threshold. RunReport then
 * adds the closing tags and passes the file name to the display form. Variable statistics and
 * rules come from the in-memory model in owner.myDataRepository. Detectors and thresholds are read
 * from database tables through a connection index that each query method borrows from
 * owner.myDBManager and releases with FreeDBConn. Every method except the constructor catches its
 * own exceptions, logs them through owner.myLogManager and returns false or an empty string
 * instead of throwing.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DetectorThinClient.Reports
{
    public class ConfigurationSetupModel
    {
        /// <summary>
        /// Supplies the database manager, data repository and log manager that every section uses.
        /// Each catch block also uses it, so a null owner makes the logging call throw out of the
        /// catch instead of returning false.
        /// </summary>
        private Program owner;     
        /// <summary>
        /// Path used both to create the StreamWriter and to open the display form, where it also
        /// becomes the form's title.
        /// </summary>
        private string htmlfileName;
        /// <summary>
        /// Printed in the header and passed to GetFreeDBConn with each query; this class only reads
        /// it, and a null value prints as an empty site name.
        /// </summary>
        private string ModelName;
        /// <summary>
        /// Selects the entry of owner.myDataRepository.Models read by the variable and rule
        /// sections. This class only reads it, and an int field starts at 0, so Models[0] is the
        /// model used.
        /// </summary>
        private int ModelIndex;
        /// <summary>
        /// Shared by all write methods. It is null until RunReport opens it, so a write method
        /// called on its own throws a NullReferenceException, which that method logs before
        /// returning false.
        /// </summary>
        StreamWriter htmlfile = null;

        /// <summary>
        /// Only stores the arguments; no file is created until RunReport runs.
        /// </summary>
        public ConfigurationSetupModel(Program obj, string filename)
        {
            owner = obj;                      
            htmlfileName = filename;
        }
        /// <summary>
        /// Returns true once the form is shown. It ignores the true/false results of the section
        /// methods, so a section that fails is simply missing or cut short while the later sections
        /// are still written.
        /// </summary>
        public bool RunReport()
        {
            try
            {
                // This StreamWriter constructor creates the file, or overwrites an existing one,
                // and writes UTF-8 text.
                this.htmlfile = new StreamWriter(htmlfileName);
                
                this.writeHeader();
                this.writeVarStatistics();
                this.writeRulesSetUp();
                this.writeDetectorsSetUp();
                this.writeMultiThresholdSetUp();

                // These tags close the body that writeHeader opened, and they are written whether
                // or not every section succeeded.
                htmlfile.WriteLine("</body>");
                htmlfile.WriteLine("</html>");
                
                // Flushing and closing before the form gets the path puts all buffered text on
                // disk, so the form receives the complete document.
                htmlfile.Flush();
                htmlfile.Close();                              

                // The form receives the same path, a true flag and the owner; its title and start
                // position are assigned after Show.
                frmXMLDisplay frm = new frmXMLDisplay(htmlfileName,true, owner);
                frm.Show();
                frm.Text = htmlfileName;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();

                return true;
            }
            catch (Exception ex)
            {
                // Logs the exception text with the class name, this method's name found by
                // reflection, the error level and the current thread's name; every catch in the
                // class makes the same call.
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)LogManager.Log_Levels.LOG_ERROR, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Writes the doctype, opens the html and head, writes the title, then opens the body and
        /// writes the site/server line and a timestamp. The body stays open until RunReport closes
        /// it.
        /// </summary>
        public bool writeHeader()
        {
            try
            {
                this.htmlfile.WriteLine("<!DOCTYPE html>");
                this.htmlfile.WriteLine("<html>");
                this.htmlfile.WriteLine("<head>");
                this.htmlfile.WriteLine("<title> Report 1 : EDS - Model configuration and setup</title>");
                this.htmlfile.WriteLine("</head>");
                this.htmlfile.WriteLine("<body>");
                this.htmlfile.WriteLine("<h1>Report 1 : EDS - Model configuration and setup</h1>");
                // The server name comes from owner.myDBManager at the moment the header is
                // written.
                this.htmlfile.WriteLine("<h4>Site:" + ModelName + "     [ Server:" + this.owner.myDBManager.ServerName + "]</h4>");
                // In a custom format string, '/' and ':' stand for the current culture's date and
                // time separators. The output therefore matches the literal pattern only on
                // cultures that use those two characters; other cultures show their own
                // separators.
                this.htmlfile.WriteLine("<h4>Report date:" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");

                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)LogManager.Log_Levels.LOG_ERROR, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Builds one table with a row per variable of Models[ModelIndex] as a single string and
        /// writes it with one WriteLine at the end.
        /// </summary>
        public bool writeVarStatistics()
        {
            try
            {

                // The heading is written before the table is built, so an exception inside the
                // loop leaves this heading with no table under it.
                this.htmlfile.WriteLine("<h3>Var statistics</h3>");

                string outLine = "<table border='1'>";
                outLine += "<tr>";
                outLine += "<th bgcolor='#EEEEEE' >Var</th>";
                outLine += "<th bgcolor='#EEEEEE' >User low</th>";
                outLine += "<th bgcolor='#EEEEEE' >User high</th>";
                outLine += "<th bgcolor='#EEEEEE' >Data low</th>";
                outLine += "<th bgcolor='#EEEEEE' >Data high</th>";
                outLine += "<th bgcolor='#EEEEEE' >Stat low</th>";
                outLine += "<th bgcolor='#EEEEEE' >Stat high</th>";
                outLine += "<th bgcolor='#EEEEEE' >Average</th>";
                outLine += "<th bgcolor='#EEEEEE' >STD</th>";
                outLine += "<th bgcolor='#EEEEEE' >Median</th>";
                outLine += "</tr>";

                
                // The bound is re-read from Variables.Length on each pass; a null Models entry or
                // Variables array throws here, and the section ends with only its heading.
                for (int i = 0; i < this.owner.myDataRepository.Models[this.ModelIndex].Variables.Length; i++)
                {

                    outLine += "<tr>";
                    outLine += "<td align='left'>" + this.owner.myDataRepository.Models[this.ModelIndex].Variables[i].Name.ToString() + "</dt>";
                    // Every numeric column uses '0.000', which always gives three decimals and at
                    // least one integer digit. For example, 12.34567 prints as 12.346 and 0.5 as
                    // 0.500; the decimal mark follows the current culture.
                    outLine += "<td align='right'>" + this.owner.myDataRepository.Models[this.ModelIndex].Variables[i].UserLow.ToString("0.000") + "</dt>";
                    outLine += "<td align='right'>" + this.owner.myDataRepository.Models[this.ModelIndex].Variables[i].UserHigh.ToString("0.000") + "</dt>";
                    outLine += "<td align='right'>" + this.owner.myDataRepository.Models[this.ModelIndex].Variables[i].DataLow.ToString("0.000") + "</dt>";
                    outLine += "<td align='right'>" + this.owner.myDataRepository.Models[this.ModelIndex].Variables[i].DataHigh.ToString("0.000") + "</dt>";
                    outLine += "<td align='right'>" + this.owner.myDataRepository.Models[this.ModelIndex].Variables[i].StatisticsLow.ToString("0.000") + "</dt>";
                    outLine += "<td align='right'>" + this.owner.myDataRepository.Models[this.ModelIndex].Variables[i].StatisticsHigh.ToString("0.000") + "</dt>";
                    outLine += "<td align='right'>" + this.owner.myDataRepository.Models[this.ModelIndex].Variables[i].Average.ToString("0.000") + "</dt>";
                    outLine += "<td align='right'>" + this.owner.myDataRepository.Models[this.ModelIndex].Variables[i].STD.ToString("0.000") + "</dt>";
                    outLine += "<td align='right'>" + this.owner.myDataRepository.Models[this.ModelIndex].Variables[i].Median.ToString("0.000") + "</dt>";
                    

                    outLine += "</tr>";
                }

                outLine += "</table>";


                this.htmlfile.WriteLine(outLine);
                
                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)LogManager.Log_Levels.LOG_ERROR, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }
                
        /// <summary>
        /// Reads every row of ModelAlertPolicy and writes one Subject/Value/Remark table per row,
        /// numbered from 1 by cnt. The remarks for the type and the three parameters are looked up
        /// from the row's AlarmTypeKey.
        /// </summary>
        public bool writeDetectorsSetUp()
        {
            int connidx = -1;
            string outLine;
            bool ret;
            int cnt = 0;

            string selectStr = "select * from ModelAlertPolicy with(nolock)";

            SqlDataReader dr = null;

            try
            {
                // A result of -1 means no connection index was obtained, and the method returns
                // false before writing anything, not even the heading.
                connidx = this.owner.myDBManager.GetFreeDBConn("getDetectorSetUp",this.ModelName);
                if (connidx == -1) return false;

                ret = this.owner.myDBManager.GetDataReader(selectStr, connidx, ref dr);
                // When the reader cannot be opened, the borrowed index is released before
                // returning, just as on the success path and in the catch.
                if (!ret)
                {
                    this.owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }



                // The heading is written only after the query succeeds; an empty result still
                // produces a Detectors heading with no tables beneath it.
                this.htmlfile.WriteLine("<h2>Detectors</h2>");

                while (dr.Read())
                {

                    outLine = "<table border='1'  BORDERCOLOR=GRAY>";
                    outLine += "<tr>";
                    outLine += "<th bgcolor='#EEEEEE' style='width: 25%;'>Subject</th>";
                    outLine += "<th bgcolor='#EEEEEE' style='width: 25%;'>Value</th>";
                    outLine += "<th bgcolor='#EEEEEE' style='width: 50%;'>Remark</th>";
                    outLine += "</tr>";

                    outLine += "<td align='left'>Number </dt>";
                    // cnt + 1 gives the 1-based position of the row in the reader; for example,
                    // the third row read is numbered 3.
                    outLine += "<td align='left'>" + (cnt + 1).ToString() + "</dt>";
                    outLine += "<td align='left'>Serial number</dt>";
                    outLine += "<tr>";
                    outLine += "</tr>";


                    outLine += "<td align='left'>Detector Type </dt>";
                    // Value shows the raw key, and Remark shows its readable meaning from
                    // detectorType; a key that is not listed there gives an empty Remark.
                    outLine += "<td align='left'>" + dr["AlarmTypeKey"].ToString() + " </dt>";
                    outLine += "<td align='left'>" + detectorType(dr["AlarmTypeKey"].ToString()) + "</dt>";
                    outLine += "<tr>";
                    outLine += "</tr>";

                    outLine += "<td align='left'>Key </dt>";
                    outLine += "<td align='left'>" + dr["AlertKey"].ToString() + "</dt>";
                    outLine += "<td align='left'>The identifier of the detector</dt>";
                    outLine += "<tr>";
                    outLine += "</tr>";

                    outLine += "<td align='left'>Status </dt>";
                    outLine += "<td align='left'>" + dr["Active"].ToString() + "</dt>";
                    outLine += "<td align='left'>false - not active, true - active</dt>";
                    outLine += "<tr>";
                    outLine += "</tr>";

                    outLine += "<td align='left'>Delay before trigger </dt>";
                    outLine += "<td align='left'>" + dr["Delay"].ToString() + "</dt>";
                    outLine += "<td align='left'>Define how for long (sec) the detector waits before changing from pending to trigger</dt>";
                    outLine += "<tr>";
                    outLine += "</tr>";

                    outLine += "<td align='left'>Delay after operational change </dt>";
                    outLine += "<td align='left'>" + dr["OperationWait"].ToString() + "</dt>";
                    outLine += "<td align='left'>Define how for long (sec) after operational change the detector is disabled</dt>";
                    outLine += "<tr>";
                    outLine += "</tr>";

                    outLine += "<td align='left'>Delay between events </dt>";
                    outLine += "<td align='left'>" + dr["DelayAfterClose"].ToString() + "</dt>";
                    outLine += "<td align='left'>Define the minimal time lag between two events. If less events will be joined</dt>";
                    outLine += "<tr>";
                    outLine += "</tr>";

                    outLine += "<td align='left'>Base severity </dt>";
                    // The column value is unboxed straight to int, so it must be a non-null int.
                    // DBNull or another type throws and ends the section after the tables already
                    // written. Enum.GetName returns null for a number with no matching member, and
                    // that concatenates as an empty cell.
                    outLine += "<td align='left'>" + Enum.GetName(typeof(Definitions.EventSeverityLevel), (int)dr["BaseSeverity"])  + "</dt>";
                    outLine += "<td align='left'>NONE, Low, Meduim, High</dt>";
                    outLine += "<tr>";
                    outLine += "</tr>";

                    outLine += "<td align='left'>Notification policy </dt>";
                    outLine += "<td align='left'>" + dr["NotificationPolicy"].ToString() + "</dt>";
                    outLine += "<td align='left'>Every trigger, once a hour, once a day, none.</dt>";
                    outLine += "<tr>";
                    outLine += "</tr>";

                    outLine += "<td align='left'>Block On Rule </dt>";
                    // The value is shown through ToString; a database NULL arrives as
                    // DBNull.Value, whose ToString is an empty string, so an unset rule prints as
                    // an empty cell.
                    if (dr["BlockOnRule"].ToString()!=null) outLine += "<td align='left'>" + dr["BlockOnRule"].ToString() + "</dt>";
                    else outLine += "<td align='left'>" + "</dt>";
                    outLine += "<td align='left'>When the rule is ON the detector is blocked</dt>";
                    outLine += "<tr>";
                    outLine += "</tr>";

                    outLine += "<td align='left'>Block Off Rule </dt>";
                    if (dr["BlockOffRule"].ToString() != null) outLine += "<td align='left'>" + dr["BlockOffRule"].ToString() + "</dt>";
                    else outLine += "<td align='left'>" + "</dt>";
                    outLine += "<td align='left'>When the rule is OFF the detector is blocked</dt>";
                    outLine += "<tr>";
                    outLine += "</tr>";

                    outLine += "<td align='left'>Parameter1 </dt>";
                    outLine += "<td align='left'>" + dr["P1"].ToString() + "</dt>";
                    // The same P1 column is described differently for each AlarmTypeKey. For
                    // example, it is a checked interval in minutes for VAR_LONG_TREND but a
                    // minimal density between 0 and 1 for NO_SIMILARITY.
                    outLine += "<td align='left'>" + detectorP1Description(dr["AlarmTypeKey"].ToString()) + "</dt>";
                    outLine += "<tr>";
                    outLine += "</tr>";

                    outLine += "<td align='left'>Parameter2 </dt>";
                    outLine += "<td align='left'>" + dr["P2"].ToString() + "</dt>";
                    outLine += "<td align='left'>" + detectorP2Description(dr["AlarmTypeKey"].ToString()) + "</dt>";
                    outLine += "<tr>";
                    outLine += "</tr>";

                    outLine += "<td align='left'>Parameter3 </dt>";
                    outLine += "<td align='left'>" + dr["P3"].ToString() + "</dt>";
                    outLine += "<td align='left'>" + detectorP3Description(dr["AlarmTypeKey"].ToString()) + "</dt>";
                    outLine += "<tr>";
                    outLine += "</table>";

                    outLine += "</BR>";
                    outLine += "</BR>";
                    // Each detector's table is written as soon as its row has been read, so tables
                    // for rows read before an exception stay in the file.
                    this.htmlfile.WriteLine(outLine);
                    cnt++;
                }
                this.owner.myDBManager.FreeDBConn(connidx);
                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)LogManager.Log_Levels.LOG_ERROR, System.Threading.Thread.CurrentThread.Name);
                // The catch also releases the index, so an error part way through reading does not
                // leave the connection borrowed.
                this.owner.myDBManager.FreeDBConn(connidx);
                return false;
            }
        }

        /// <summary>
        /// Collects the rules from the model's XML into an array indexed by Id - 1, then writes a
        /// two-column table for each array slot in index order.
        /// </summary>
        public bool writeRulesSetUp()
        {
            int connidx = -1;
            bool ret;
            int cnt = 0;            
            // Holds the last Id seen, across child nodes and across Rule nodes. Each Tag,
            // Description, Status or Logic child is stored under whichever Id came before it.
            int foundIndex = 0;
            
            try
            {
                
                string outLine;
                Definitions.Rule[] rules = new Definitions.Rule[0];

                // The XPath is evaluated against Modelxml and picks the Rule elements under
                // DralaLiaModel/Rules; if none match, the array stays empty and only the heading
                // is written.
                foreach (System.Xml.XmlNode node in this.owner.myDataRepository.Models[this.ModelIndex].Modelxml.SelectNodes("DralaLiaModel/Rules/Rule")) 
                {
                    if (node.Name.Equals("Rule"))
                    {
                        foreach (System.Xml.XmlNode ch in node.ChildNodes)
                        {
                            if (ch.Name.Equals("Id"))
                            {
                                // Int32.Parse throws on text that is not an integer, which ends
                                // the method before the heading is written. The array only grows.
                                // With Ids 3 then 1, it becomes length 3 at the first node and
                                // stays 3, and slot 1 keeps Definitions.Rule's default unless an
                                // Id 2 appears.
                                foundIndex = Int32.Parse(ch.InnerText.Trim());
                                if (rules.Length < foundIndex) Array.Resize(ref rules, foundIndex);
                            }
                            if (ch.Name.Equals("Tag"))
                            {
                                // Id must come before these children. Before any Id has been read,
                                // foundIndex is 0, so index -1 throws IndexOutOfRangeException; an
                                // Id of 0 or below does the same.
                                rules[foundIndex - 1].Tag = ch.InnerText.Trim();
                            }
                            if (ch.Name.Equals("Description"))
                            {
                                rules[foundIndex - 1].Description = ch.InnerText.Trim();
                            }
                            if (ch.Name.Equals("Status"))
                            {
                                // Status is parsed as an integer, so a non-numeric Status ends the
                                // whole section, just as a bad Id does.
                                rules[foundIndex - 1].Status = Int32.Parse(ch.InnerText.Trim());                                
                            }
                            if (ch.Name.Equals("Logic"))
                            {
                                rules[foundIndex - 1].Logic = ch.InnerText.Trim();
                            }
                        }
                    }
                }

                // This heading is written only after all parsing is done, so the Rules section
                // appears only if every Id and Status parsed and was indexed without error.
                this.htmlfile.WriteLine("<h3>Rules</h3>");


                // Visits every slot up to the highest Id and numbers them 1..n; because slot i
                // holds Id i+1, the printed Number equals the rule's Id.
                for (cnt = 0; cnt < rules.Length; cnt++)
                {

                    outLine = "<table border='1'>";
                    outLine += "<tr>";
                    outLine += "<th bgcolor='#EEEEEE' style='width: 25%;'>Subject</th>";
                    outLine += "<th bgcolor='#EEEEEE' style='width: 75%;'>Value</th>";
                    outLine += "</tr>";


                    outLine += "<td align='left'>Number </dt>";
                    outLine += "<td align='left'>" + (cnt + 1).ToString() + "</dt>";
                    outLine += "<tr>";
                    outLine += "</tr>";

                    outLine += "<td align='left'>Tag </dt>";
                    outLine += "<td align='left'>" + rules[cnt].Tag + "</dt>";
                    outLine += "<tr>";
                    outLine += "</tr>";

                    outLine += "<td align='left'>Description </dt>";
                    outLine += "<td align='left'>" + rules[cnt].Description + "</dt>";
                    outLine += "<tr>";
                    outLine += "</tr>";

                    outLine += "<td align='left'>Status </dt>";
                    outLine += "<td align='left'>" + rules[cnt].Status.ToString() + "</dt>";
                    outLine += "<tr>";
                    outLine += "</tr>";

                    outLine += "<td align='left'>Logic </dt>";
                    outLine += "<td align='left'>" + rules[cnt].Logic + "</dt>";
                    outLine += "<tr>";

                    outLine += "</table>";


                    this.htmlfile.WriteLine(outLine);
                }

                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)LogManager.Log_Levels.LOG_ERROR, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Reads every row of ModelDensity and adds a Similairty Quality Index row per record to
        /// one table, which is written after the reader has been read to the end.
        /// </summary>
        private bool writeMultiThresholdSetUp()
        {
            string outLine;
            int connidx = -1;
            bool ret;
            int cnt = 0;            

            string selectStr = "select * from ModelDensity with(nolock)";

            SqlDataReader dr = null;
            try
            {

                // Borrows a connection index the same way writeDetectorsSetUp does; -1 returns
                // false before the heading is written.
                connidx = this.owner.myDBManager.GetFreeDBConn("getMultiThresholdsetup",this.ModelName);

                if (connidx == -1) return false;

                ret = this.owner.myDBManager.GetDataReader(selectStr, connidx, ref dr);
                if (!ret)
                {
                    this.owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }


                // The heading is written as soon as the query succeeds, so an exception while
                // reading leaves only this heading, because the table is written later in one
                // piece.
                this.htmlfile.WriteLine("<h3>Multi parameters threshold</h3>");

                outLine = "<table border='1'>";
                outLine += "<tr>";
                outLine += "<th bgcolor='#EEEEEE' style='width: 25%;'>Parameter</th>";
                outLine += "<th bgcolor='#EEEEEE' style='width: 75%;'>Value</th>";
                outLine += "</tr>";

                while (dr.Read())
                {

                    outLine += "<td align='left'>Similairty Quality Index</dt>";
                    // The value is unboxed to double, so the column must hold a non-null double,
                    // which a SQL float maps to. The '#.000' format drops a zero integer part:
                    // 0.8567 prints .857, while 1.2 prints 1.200.
                    outLine += "<td align='left'>" + ((double)dr["RelativeSimilarity"]).ToString("#.000") + "</dt>";
                    outLine += "<tr>";
                }

                outLine += "</table>";

                this.htmlfile.WriteLine(outLine);
                this.owner.myDBManager.FreeDBConn(connidx);
                
                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)LogManager.Log_Levels.LOG_ERROR, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }

        
        /// <summary>
        /// Maps an AlarmTypeKey to the meaning of parameter P1 for the Remark column. Keys with no
        /// P1 meaning map to a single space, while keys that are not listed, including null, fall
        /// through to the empty default.
        /// </summary>
        private string detectorP1Description(string key)
        {
            string ret = "";
            try
            {


                // A switch on a string compares exactly and case-sensitively, so a key must match
                // letter for letter, including the spelling VAR_OUT_OF_STATSTICAL_LIMITS.
                switch (key)
                {

                    case "VAR_OUT_OF_USER_LIMITS":
                        ret = " "; break;

                    case "VAR_OUT_OF_STATSTICAL_LIMITS":
                        ret = " "; break;

                    case "VAR_FIXED":
                        ret = " "; break;

                    case "VAR_LONG_TREND":
                        ret = "Checked interval (minutes)"; break;

                    case "VAR_ROC":                       
                        ret = "Change (Value)"; break;

                    case "RULE_VIOLATION":
                        ret = " "; break;

                    case "NO_SIMILARITY":
                        ret = "Minimal Density for alert (0 - 1)"; break;

                    case "BAD_SIMILARITY":
                        ret = "Time to BAD (Min)"; break;

                    case "DYNAMIC_CHANGE_RARE":
                        ret = "Alert level"; break;

                    case "DYNAMIC_CHANGE_BAD":
                        ret = "Time to BAD (Min)"; break;

                    case "NODATA":
                        ret = "Minimum time for alert (Min)"; break;


                }
                return ret;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)LogManager.Log_Levels.LOG_ERROR, System.Threading.Thread.CurrentThread.Name);
                return "";
            }
        }
                 
        /// <summary>
        /// Covers the same eleven keys with the same fallbacks as detectorP1Description and gives
        /// P2's meaning, for example Change period (minutes) for VAR_ROC.
        /// </summary>
        private string detectorP2Description(string key)
        {
            string ret = "";
            try
            {


                switch (key)
                {

                    case "VAR_OUT_OF_USER_LIMITS":
                        ret = " "; break;

                    case "VAR_OUT_OF_STATSTICAL_LIMITS":
                        ret = " "; break;

                    case "VAR_FIXED":
                        ret = " "; break;

                    case "VAR_LONG_TREND":
                        ret = "History length (houres)"; break;

                    case "VAR_ROC":
                        ret = "Change period (minutes)"; break;

                    case "RULE_VIOLATION":
                        ret = " "; break;

                    case "NO_SIMILARITY":
                        ret = "Minimal Topology for alert (0 - 1)"; break;

                    case "BAD_SIMILARITY":
                        ret = "Variables combination is similar to known bad combination from the past"; break;

                    case "DYNAMIC_CHANGE_RARE":
                        ret = "Memory size (records)"; break;

                    case "DYNAMIC_CHANGE_BAD":
                        ret = " "; break;

                    case "NODATA":
                        ret = "Maximum time for alert (Min)"; break;


                }
                return ret;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)LogManager.Log_Levels.LOG_ERROR, System.Threading.Thread.CurrentThread.Name);
                return "";
            }
        }

        /// <summary>
        /// Gives P3's meaning. Only VAR_LONG_TREND, VAR_ROC and NO_SIMILARITY have one; every other
        /// listed key maps to a single space, and unlisted keys give an empty string.
        /// </summary>
        private string detectorP3Description(string key)
        {
            string ret = "";
            try
            {


                switch (key)
                {

                    case "VAR_OUT_OF_USER_LIMITS":
                        ret = " "; break;

                    case "VAR_OUT_OF_STATSTICAL_LIMITS":
                        ret = " "; break;

                    case "VAR_FIXED":
                        ret = " "; break;

                    case "VAR_LONG_TREND":
                        ret = "History window (minutes)"; break;

                    case "VAR_ROC":
                        ret = "History window (minutes)"; break;

                    case "RULE_VIOLATION":
                        ret = " "; break;

                    case "NO_SIMILARITY":
                        ret = "Maximum Distance (Norm)"; break;

                    case "BAD_SIMILARITY":
                        ret = " "; break;

                    case "DYNAMIC_CHANGE_RARE":
                        ret = " "; break;

                    case "DYNAMIC_CHANGE_BAD":
                        ret = " "; break;

                    case "NODATA":
                        ret = " "; break;


                }
                return ret;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)LogManager.Log_Levels.LOG_ERROR, System.Threading.Thread.CurrentThread.Name);
                return "";
            }
        }


        /// <summary>
        /// Turns an AlarmTypeKey into the sentence shown as the Detector Type remark. It covers the
        /// same eleven keys as the three parameter helpers, and an unlisted or null key yields an
        /// empty string.
        /// </summary>
        private string detectorType(string key)
        {
            string ret = "";
            try { 

            switch (key)
            {

                case "VAR_OUT_OF_USER_LIMITS":
                    ret = "Variable is out of user valid limits"; break;

                case "VAR_OUT_OF_STATSTICAL_LIMITS":
                    ret = "Variable is out of statistical limits"; break;

                case "VAR_FIXED":
                    ret = "Variable has a fixed value"; break;

                case "VAR_LONG_TREND":
                    ret = "Variable long term trend is targeting a limit"; break;

                case "VAR_ROC":
                    ret = "Variable rate of change is abnormal"; break;

                case "RULE_VIOLATION":
                    ret = "User rule violation"; break;

                case "NO_SIMILARITY":
                    ret = "Variables combination is not similar to anything known from the past"; break;

                case "BAD_SIMILARITY":
                    ret = "Variables combination is similar to known bad combination from the past"; break;

                case "DYNAMIC_CHANGE_RARE":
                    ret = "Variables change pattern is abnormal"; break;

                case "DYNAMIC_CHANGE_BAD":
                    ret = "Variables change pattern is similar to known bad combination from the past"; break;

                case "NODATA":
                    ret = "Variable is not reporting an update values"; break;


            }
            return ret;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)LogManager.Log_Levels.LOG_ERROR, System.Threading.Thread.CurrentThread.Name);
                return "";
            }
        }      
    }
}
