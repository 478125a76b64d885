/*
 * Builds an HTML report of one model's configuration and opens it in a display form. RunReport
 * opens a StreamWriter on the given path and calls the section writers in a fixed order: page
 * header, variable statistics, rules, detectors and the multi-threshold section; it then closes
 * the body and html tags. Variable statistics and rules come from the model at ModelIndex in the
 * owner's data repository. Detector settings come from a database query run on a pooled
 * connection, and the description helpers turn an alarm type key into text for the detector
 * tables. All section writers share the htmlfile field, so they only work after RunReport has
 * opened it.
 */
using System;
using System.Data.SqlClient;
using System.IO;

namespace DetectorThinClient
{
    /// <summary>
    /// Holds the settings given at construction. Each RunReport call reopens the target file and
    /// overwrites it.
    /// </summary>
    public class ConfigurationSetupModel
    {

        /// <summary>
        /// Supplies the database manager, log manager and data repository used by the sections.
        /// </summary>
        Program owner;

        /// <summary>
        /// Output path. It is both the StreamWriter target and the file handed to the display form.
        /// </summary>
        string htmlfileName;
        /// <summary>
        /// Printed as the site in the header and passed to GetFreeDBConn when requesting a
        /// connection for the detector query.
        /// </summary>
        string ModelName;
        /// <summary>
        /// Position of the model in the repository's Models array. It must be a valid index,
        /// otherwise the statistics and rules sections throw, log the error and return false.
        /// </summary>
        int ModelIndex;

        /// <summary>
        /// Writer created in RunReport and shared by every write method. Calling a write method
        /// before RunReport fails with a null reference, which that method's catch block logs.
        /// </summary>
        StreamWriter htmlfile;


        /// <summary>
        /// Only stores the arguments. The file is not opened until RunReport runs.
        /// </summary>
        public ConfigurationSetupModel(Program obj, string filename, string Mname, int Mindex)
        {
            owner = obj;
            htmlfileName = filename;
            ModelName = Mname;
            ModelIndex = Mindex;
        }

        /// <summary>
        /// Each section method catches and logs its own exceptions and returns false, and RunReport
        /// does not check those results. A failing section therefore leaves its partial output, and
        /// the sections after it are still written. RunReport returns false only when an exception
        /// reaches its own catch, such as an unwritable path.
        /// </summary>
        public bool RunReport()
        {
            try
            {

                // Creates the file or overwrites an existing one, using the default encoding.
                htmlfile = new StreamWriter(htmlfileName);

                writeHeader();
                writeVarStatistics();
                writeRulesSetUp();
                writeDetectorsSetUp();
                writeMultiThresholdSetUp();





                // These tags close the body and html elements opened by writeHeader.
                htmlfile.WriteLine("</body>");
                htmlfile.WriteLine("</html>");
                // The writer is flushed and closed before the form is created, so the complete
                // content is on disk when the form, which receives only the path, opens it.
                htmlfile.Flush();
                htmlfile.Close();

                // Show is modeless, so RunReport returns true while the form stays open.
                Reports.frmXMLDisplay ob = new Reports.frmXMLDisplay(htmlfileName, true, owner);

                ob.Show();
                ob.Text = htmlfileName;
                ob.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                ob.BringToFront();
                return true;
            }
            catch (Exception ex)
            {
                // Logs the exception message, this class name, the method name, the ERROR level
                // and the current thread name.
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogLevel.ERROR, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }


        /// <summary>
        /// Writes the doctype, the head with the title and the opening body tag that RunReport
        /// later closes. It then writes the heading, a site line with the model and server names,
        /// and the current local time.
        /// </summary>
        public bool writeHeader()
        {

            try
            {

                htmlfile.WriteLine("<!DOCTYPE html>");
                htmlfile.WriteLine("<html>");
                htmlfile.WriteLine("<head>");
                htmlfile.WriteLine("<title> Report 1 : EDS - Model configuration and setup</title>");
                htmlfile.WriteLine("</head>");
                htmlfile.WriteLine("<body>");
                htmlfile.WriteLine("<h1>Report 1 : EDS - Model configuration and setup</h1>");
                // The server name is read from the owner's DB manager.
                htmlfile.WriteLine("<h4>Site:" + ModelName + "     [ Server:" + owner.myDBManager.ServerName + "]</h4>");
                htmlfile.WriteLine("<h4>Report date:" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");


                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogLevel.ERROR, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Builds one table with a row per variable of the model as a single string and writes it
        /// with one WriteLine. If building fails partway, only the section heading reaches the
        /// file.
        /// </summary>
        public bool writeVarStatistics()
        {
            int iRow;

            try
            {
                //write header
                htmlfile.WriteLine("<h3>Var statistics</h3>");
                // Header row: the name column, then three low/high pairs (user, data, statistics),
                // then average, standard deviation and median.
                string strHtml = "<table border='1'>";
                strHtml = strHtml + "<tr>";
                strHtml = strHtml + "<th bgcolor='#EEEEEE' >Var</th>";
                strHtml = strHtml + "<th bgcolor='#EEEEEE' >User low</th>";
                strHtml = strHtml + "<th bgcolor='#EEEEEE' >User high</th>";
                strHtml = strHtml + "<th bgcolor='#EEEEEE' >Data low</th>";
                strHtml = strHtml + "<th bgcolor='#EEEEEE' >Data high</th>";
                strHtml = strHtml + "<th bgcolor='#EEEEEE' >Stat low</th>";
                strHtml = strHtml + "<th bgcolor='#EEEEEE' >Stat high</th>";
                strHtml = strHtml + "<th bgcolor='#EEEEEE' >Average</th>";
                strHtml = strHtml + "<th bgcolor='#EEEEEE' >STD</th>";
                strHtml = strHtml + "<th bgcolor='#EEEEEE' >Median</th>";
                strHtml = strHtml + "</tr>";

                
                // Walks the Variables array of the model at ModelIndex. An empty array yields a
                // table with only the header row.
                for (iRow = 0; iRow < owner.myDataRepository.Models[ModelIndex].Variables.Length; iRow++)
                {
                    strHtml = strHtml + "<tr>";
                    // The name is inserted as stored, with no formatting.
                    strHtml = strHtml + "<td align='left'>" + owner.myDataRepository.Models[ModelIndex].Variables[iRow].Name + "</dt>";
                    // Each numeric column uses three decimals in the current culture; for example,
                    // 12.3456 becomes 12.346 and 5 becomes 5.000.
                    strHtml = strHtml + "<td align='right'>" + owner.myDataRepository.Models[ModelIndex].Variables[iRow].UserLow.ToString("0.000") + "</dt>";
                    strHtml = strHtml + "<td align='right'>" + owner.myDataRepository.Models[ModelIndex].Variables[iRow].UserHigh.ToString("0.000") + "</dt>";
                    strHtml = strHtml + "<td align='right'>" + owner.myDataRepository.Models[ModelIndex].Variables[iRow].DataLow.ToString("0.000") + "</dt>";
                    strHtml = strHtml + "<td align='right'>" + owner.myDataRepository.Models[ModelIndex].Variables[iRow].DataHigh.ToString("0.000") + "</dt>";
                    strHtml = strHtml + "<td align='right'>" + owner.myDataRepository.Models[ModelIndex].Variables[iRow].StatisticsLow.ToString("0.000") + "</dt>";
                    strHtml = strHtml + "<td align='right'>" + owner.myDataRepository.Models[ModelIndex].Variables[iRow].StatisticsHigh.ToString("0.000") + "</dt>";
                    strHtml = strHtml + "<td align='right'>" + owner.myDataRepository.Models[ModelIndex].Variables[iRow].Average.ToString("0.000") + "</dt>";
                    strHtml = strHtml + "<td align='right'>" + owner.myDataRepository.Models[ModelIndex].Variables[iRow].STD.ToString("0.000") + "</dt>";
                    strHtml = strHtml + "<td align='right'>" + owner.myDataRepository.Models[ModelIndex].Variables[iRow].Median.ToString("0.000") + "</dt>";
                    strHtml = strHtml + "</tr>";

                }

                strHtml = strHtml + "</table>";
                // The whole table, header row included, goes out in this one write.
                htmlfile.WriteLine(strHtml);

                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogLevel.ERROR, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }



        /// <summary>
        /// Writes one table per row of ModelAlertPolicy. Each table lists the detector number,
        /// type, key, status, the three delays, severity, notification policy, blocking rules and
        /// three parameters, with a fixed or key-dependent remark for each. Once a pooled
        /// connection is obtained, it is handed back after a failed reader, after the loop and in
        /// the catch. Returns false without writing anything when no connection is free or the
        /// reader cannot be opened.
        /// </summary>
        public bool writeDetectorsSetUp()
        {
            // -1 means no connection is held, which is also what GetFreeDBConn returns when none
            // is free.
            int freeConnection = -1;
            string strHtml;
            string sqlcommand;
            Boolean success;
            int iDetector = 0;
            SqlDataReader dr = null;


            // Reads every row and column of the policy table. with(nolock) reads without waiting
            // for locks, so rows being changed can be seen uncommitted.
            sqlcommand = "select * from ModelAlertPolicy with(nolock)";

            try
            {
                // The first argument labels the request; ModelName identifies which model's
                // connection is wanted.
                freeConnection = owner.myDBManager.GetFreeDBConn("getDetectorSetUp", ModelName);
                if (freeConnection == -1)
                {
                    return false;
                }

                success = owner.myDBManager.GetDataReader(sqlcommand, freeConnection, ref dr);
                if (!success)
                {
                    owner.myDBManager.FreeDBConn(freeConnection);
                    return false;
                }

                htmlfile.WriteLine("<h2>Detectors</h2>");

                // Each row becomes its own table. iDetector counts rows so the Number row starts
                // at 1.
                while (dr.Read())
                {

                    strHtml = "<table border='1'  BORDERCOLOR=GRAY>";
                    strHtml = strHtml + "<tr>";
                    strHtml = strHtml + "<th bgcolor='#EEEEEE' style='width: 25%;'>Subject</th>";
                    strHtml = strHtml + "<th bgcolor='#EEEEEE' style='width: 25%;'>Value</th>";
                    strHtml = strHtml + "<th bgcolor='#EEEEEE' style='width: 50%;'>Remark</th>";
                    strHtml = strHtml + "</tr>";

                    strHtml = strHtml + "<td align='left'>Number </dt>";
                    strHtml = strHtml + "<td align='left'>" + (iDetector + 1).ToString() + "</dt>";
                    strHtml = strHtml + "<td align='left'>Serial number</dt>";
                    strHtml = strHtml + "<tr>";
                    strHtml = strHtml + "</tr>";

                    strHtml = strHtml + "<td align='left'>Detector Type </dt>";
                    // The raw AlarmTypeKey goes in the value cell and the sentence from
                    // detectorType goes in the remark cell. The same key, not trimmed, selects the
                    // parameter remarks further down.
                    strHtml = strHtml + "<td align='left'>" + dr["AlarmTypeKey"].ToString() + " </dt>";
                    strHtml = strHtml + "<td align='left'>" + detectorType(dr["AlarmTypeKey"].ToString()) + "</dt>"; 
                    strHtml = strHtml + "<tr>";
                    strHtml = strHtml + "</tr>";


                    strHtml = strHtml + "<td align='left'>Key </dt>";
                    strHtml = strHtml + "<td align='left'>" + dr["AlertKey"].ToString() + "</dt>";
                    strHtml = strHtml + "<td align='left'>The identifier of the detector</dt>";
                    strHtml = strHtml + "<tr>";
                    strHtml = strHtml + "</tr>";


                    strHtml = strHtml + "<td align='left'>Status </dt>";
                    strHtml = strHtml + "<td align='left'>" + dr["Active"].ToString() + "</dt>";
                    strHtml = strHtml + "<td align='left'>false - not active, true - active</dt>";
                    strHtml = strHtml + "<tr>";
                    strHtml = strHtml + "</tr>";


                    strHtml = strHtml + "<td align='left'>Delay before trigger </dt>";
                    // Delay values are printed as stored; the remark gives their unit as seconds.
                    strHtml = strHtml + "<td align='left'>" + dr["Delay"].ToString() + "</dt>";
                    strHtml = strHtml + "<td align='left'>Define how for long (sec) the detector waits before changing from pending to trigger</dt>";
                    strHtml = strHtml + "<tr>";
                    strHtml = strHtml + "</tr>";


                    strHtml = strHtml + "<td align='left'>Delay after operational change </dt>";
                    strHtml = strHtml + "<td align='left'>" + dr["OperationWait"].ToString() + "</dt>";
                    strHtml = strHtml + "<td align='left'>Define how for long (sec) after operational change the detector is disabled</dt>";
                    strHtml = strHtml + "<tr>";
                    strHtml = strHtml + "</tr>";


                    strHtml = strHtml + "<td align='left'>Delay between events </dt>";
                    strHtml = strHtml + "<td align='left'>" + dr["DelayAfterClose"].ToString() + "</dt>";
                    strHtml = strHtml + "<td align='left'>Define the minimal time lag between two events. If less events will be joined</dt>";
                    strHtml = strHtml + "<tr>";
                    strHtml = strHtml + "</tr>";


                    strHtml = strHtml + "<td align='left'>Base severity </dt>";
                    // BaseSeverity is unboxed directly to int, so the column must hold an int. A
                    // NULL or another type throws, the error is logged, and tables already written
                    // for earlier rows stay in the file. Enum.GetName returns null for a value
                    // that EventSeverityLevel does not define, which concatenates as an empty
                    // cell.
                    strHtml = strHtml + "<td align='left'>" + Enum.GetName(typeof(Definitions.EventSeverityLevel), (int)dr["BaseSeverity"]) + "</dt>";
                    strHtml = strHtml + "<td align='left'>NONE, Low, Meduim, High</dt>";
                    strHtml = strHtml + "<tr>";
                    strHtml = strHtml + "</tr>";

                    strHtml = strHtml + "<td align='left'>Notification policy </dt>";
                    strHtml = strHtml + "<td align='left'>" + dr["NotificationPolicy"].ToString() + "</dt>";
                    strHtml = strHtml + "<td align='left'>Every trigger, once a hour, once a day, none.</dt>";
                    strHtml = strHtml + "<tr>";
                    strHtml = strHtml + "</tr>";


                    strHtml = strHtml + "<td align='left'>Block On Rule </dt>";
                    // For a database NULL, DBNull.ToString gives an empty string, so the value
                    // cell is simply empty.
                    if (dr["BlockOnRule"].ToString() != null)
                    {
                        strHtml = strHtml + "<td align='left'>" + dr["BlockOnRule"].ToString() + "</dt>";
                    }
                    else
                    {
                        strHtml = strHtml + "<td align='left'></dt>";
                    }
                    strHtml = strHtml + "<td align='left'>When the rule is ON the detector is blocked</dt>";
                    strHtml = strHtml + "<tr>";
                    strHtml = strHtml + "</tr>";


                    strHtml = strHtml + "<td align='left'>Block Off Rule </dt>";
                    if (dr["BlockOffRule"].ToString() != null)
                    {
                        strHtml = strHtml + "<td align='left'>" + dr["BlockOffRule"].ToString() + "</dt>";
                    }
                    else
                    {
                        strHtml = strHtml + "<td align='left'></dt>";
                    }
                    
                    strHtml = strHtml + "<td align='left'>When the rule is OFF the detector is blocked</dt>";
                    strHtml = strHtml + "<tr>";
                    strHtml = strHtml + "</tr>";


                    strHtml = strHtml + "<td align='left'>Parameter1 </dt>";
                    strHtml = strHtml + "<td align='left'>" + dr["P1"].ToString() + "</dt>";
                    // The remark depends on the detector's AlarmTypeKey. An unlisted key gives an
                    // empty remark.
                    strHtml = strHtml + "<td align='left'>" + detectorP1Description(dr["AlarmTypeKey"].ToString()) + "</dt>";
                    strHtml = strHtml + "<tr>";
                    strHtml = strHtml + "</tr>";


                    strHtml = strHtml + "<td align='left'>Parameter2 </dt>";
                    strHtml = strHtml + "<td align='left'>" + dr["P2"].ToString() + "</dt>";
                    strHtml = strHtml + "<td align='left'>" + detectorP2Description(dr["AlarmTypeKey"].ToString()) + "</dt>";

                    strHtml = strHtml + "<tr>";
                    strHtml = strHtml + "</tr>";


                    strHtml = strHtml + "<td align='left'>Parameter3 </dt>";
                    strHtml = strHtml + "<td align='left'>" + dr["P3"].ToString() + "</dt>";
                    strHtml = strHtml + "<td align='left'>" + detectorP3Description(dr["AlarmTypeKey"].ToString()) + "</dt>";
                    strHtml = strHtml + "<tr>";


                    strHtml = strHtml + "</table>";
                    strHtml = strHtml + "</BR>";
                    strHtml = strHtml + "</BR>";
                    htmlfile.WriteLine(strHtml);

                    iDetector++;
                }

                // The connection is released only after every row has been written.
                owner.myDBManager.FreeDBConn(freeConnection);


                return true;
            }
            catch (Exception ex)
            {
                // Logs the error and releases the connection. If the exception came before a
                // connection was obtained, -1 is passed.
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogLevel.ERROR, System.Threading.Thread.CurrentThread.Name);
                owner.myDBManager.FreeDBConn(freeConnection);
                return false;
            }
        }



        /// <summary>
        /// Reads rules from the model XML into an array, then writes one table per array entry
        /// showing number, tag, description, status and logic. Child nodes of each Rule are matched
        /// by name and stored at index Id minus one of the last Id seen, so Id must come before
        /// Tag, Description, Status and Logic inside a Rule. An Id of 0, a non-numeric Id or
        /// Status, or a field before any Id makes parsing throw. The error is logged and false is
        /// returned before the Rules heading is written.
        /// </summary>
        public bool writeRulesSetUp()
        {
            string strHtml;
            int i = 0;
            int nodes = 0;

            try
            {
                // Starts empty and grows to the largest Id read.
                Definitions.Rule[] rules = new Definitions.Rule[0];


                // The XPath is relative to Modelxml and selects each Rule under Rules under
                // DralaLiaModel.
                foreach (System.Xml.XmlNode node in owner.myDataRepository.Models[ModelIndex].Modelxml.SelectNodes("DralaLiaModel/Rules/Rule"))
                {
                    if (node.Name.Equals("Rule"))
                    {
                        foreach (System.Xml.XmlNode childnode in node.ChildNodes)
                        {
                            if (childnode.Name.Equals("Id"))
                            {
                                // The Id fixes the slot for the fields that follow. The array only
                                // grows: Ids 3 then 1 give length 3, with the rules at indexes 2
                                // and 0.
                                nodes = int.Parse(childnode.InnerText.Trim());
                                if (rules.Length < nodes)
                                {
                                    Array.Resize(ref rules, nodes);
                                }
                            }

                            if (childnode.Name.Equals("Tag"))
                            {
                                rules[nodes - 1].Tag = childnode.InnerText.Trim();
                            }

                            if (childnode.Name.Equals("Description"))
                            {
                                rules[nodes - 1].Description = childnode.InnerText.Trim();
                            }

                            if (childnode.Name.Equals("Status"))
                            {
                                // Status must parse as an integer and is printed back as that
                                // integer.
                                rules[nodes - 1].Status = int.Parse(childnode.InnerText.Trim());
                            }

                            if (childnode.Name.Equals("Logic"))
                            {
                                rules[nodes - 1].Logic = childnode.InnerText.Trim();
                            }
                        }
                    }
                }


                //Rules
                htmlfile.WriteLine("<h3>Rules</h3>");

                // Entries are written in array order, so the printed number is position plus one,
                // which equals the Id of each filled slot.
                for (i = 0; i < rules.Length; i++)
                {
                    strHtml = "<table border='1'>";
                    strHtml = strHtml + "<tr>";
                    strHtml = strHtml + "<th bgcolor='#EEEEEE' style='width: 25%;'>Subject</th>";
                    strHtml = strHtml + "<th bgcolor='#EEEEEE' style='width: 75%;'>Value</th>";
                    strHtml = strHtml + "</tr>";

                    strHtml = strHtml + "<td align='left'>Number </dt>";
                    strHtml = strHtml + "<td align='left'>" + (i + 1).ToString() + "</dt>";
                    strHtml = strHtml + "<tr>";
                    strHtml = strHtml + "</tr>";

                    strHtml = strHtml + "<td align='left'>Tag </dt>";
                    strHtml = strHtml + "<td align='left'>" + rules[i].Tag + "</dt>";
                    strHtml = strHtml + "<tr>";
                    strHtml = strHtml + "</tr>";


                    strHtml = strHtml + "<td align='left'>Description </dt>";
                    strHtml = strHtml + "<td align='left'>" + rules[i].Description + "</dt>";
                    strHtml = strHtml + "<tr>";
                    strHtml = strHtml + "</tr>";

                    strHtml = strHtml + "<td align='left'>Status </dt>";
                    strHtml = strHtml + "<td align='left'>" + rules[i].Status.ToString() + "</dt>";
                    strHtml = strHtml + "<tr>";
                    strHtml = strHtml + "</tr>";

                    strHtml = strHtml + "<td align='left'>Logic </dt>";
                    strHtml = strHtml + "<td align='left'>" + rules[i].Logic + "</dt>";
                    strHtml = strHtml + "<tr>";

                    strHtml = strHtml + "</table>";
                    htmlfile.WriteLine(strHtml);
                }

                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogLevel.ERROR, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }



        /// <summary>
        /// Writes the section heading and a table that holds only a Parameter/Value header row.
        /// </summary>
        private bool writeMultiThresholdSetUp()
        {
            string strHtml;

            try
            {
                htmlfile.WriteLine("<h3>Multi parameters threshold</h3>");
                strHtml = "<table border='1'>";

                strHtml = strHtml + "<tr>";
                strHtml = strHtml + "<th bgcolor='#EEEEEE' style='width: 25%;'>Parameter</th>";
                strHtml = strHtml + "<th bgcolor='#EEEEEE' style='width: 75%;'>Value</th>";
                strHtml = strHtml + "</table>";
                htmlfile.WriteLine(strHtml);

                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogLevel.ERROR, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }



        /// <summary>
        /// Returns the remark for a detector's first parameter, keyed by AlarmTypeKey. Keys listed
        /// with a single space give a blank-looking remark, and unlisted keys keep the initial
        /// empty string.
        /// </summary>
        private string detectorP1Description(string key)
        {
            string strDescription = "";

            try
            {

                // String switch matching is exact and case-sensitive, so a key that differs in
                // case or has surrounding spaces falls through to the empty string.
                switch (key)
                {
                    case "VAR_OUT_OF_USER_LIMITS":
                        strDescription = " ";
                        break;
                    case "VAR_OUT_OF_STATSTICAL_LIMITS":
                        strDescription = " ";
                        break;
                    case "VAR_FIXED":
                        strDescription = " ";
                        break;
                    case "VAR_LONG_TREND":
                        strDescription = "Checked interval (minutes)";
                        break;
                    case "VAR_ROC":
                        strDescription = "Change (Value)";
                        break;
                    case "RULE_VIOLATION":
                        strDescription = " ";
                        break;
                    case "NO_SIMILARITY":
                        strDescription = "Minimal Density for alert (0 - 1)";
                        break;
                    case "BAD_SIMILARITY":
                        strDescription = "Time to BAD (Min)";
                        break;
                    case "DYNAMIC_CHANGE_RARE":
                        strDescription = "Alert level";
                        break;
                    case "DYNAMIC_CHANGE_BAD":
                        strDescription = "Time to BAD (Min)";
                        break;
                    case "NODATA":
                        strDescription = "Minimum time for alert (Min)";
                        break;
                }


                return strDescription;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogLevel.ERROR, System.Threading.Thread.CurrentThread.Name);
                return "";
            }
        }


        /// <summary>
        /// Same mapping as detectorP1Description, for the second parameter.
        /// </summary>
        private string detectorP2Description(string key)
        {
            string strDescription = "";

            try
            {

                switch (key)
                {
                    case "VAR_OUT_OF_USER_LIMITS":
                        strDescription = " ";
                        break;
                    case "VAR_OUT_OF_STATSTICAL_LIMITS":
                        strDescription = " ";
                        break;
                    case "VAR_FIXED":
                        strDescription = " ";
                        break;
                    case "VAR_LONG_TREND":
                        strDescription = "History length (houres)";
                        break;
                    case "VAR_ROC":
                        strDescription = "Change period (minutes)";
                        break;
                    case "RULE_VIOLATION":
                        strDescription = " ";
                        break;
                    case "NO_SIMILARITY":
                        strDescription = "Minimal Topology for alert (0 - 1)";
                        break;
                    case "BAD_SIMILARITY":
                        strDescription = "Variables combination is similar to known bad combination from the past";
                        break;
                    case "DYNAMIC_CHANGE_RARE":
                        strDescription = "Memory size (records)";
                        break;
                    case "DYNAMIC_CHANGE_BAD":
                        strDescription = " ";
                        break;
                    case "NODATA":
                        strDescription = "Maximum time for alert (Min)";
                        break;
                }


                return strDescription;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogLevel.ERROR, System.Threading.Thread.CurrentThread.Name);
                return "";
            }
        }


        /// <summary>
        /// Same mapping, for the third parameter. Only VAR_LONG_TREND, VAR_ROC and NO_SIMILARITY
        /// get non-blank text.
        /// </summary>
        private string detectorP3Description(string key)
        {
            string strDescription = "";

            try
            {

                switch (key)
                {
                    case "VAR_OUT_OF_USER_LIMITS":
                        strDescription = " ";
                        break;
                    case "VAR_OUT_OF_STATSTICAL_LIMITS":
                        strDescription = " ";
                        break;
                    case "VAR_FIXED":
                        strDescription = " ";
                        break;
                    case "VAR_LONG_TREND":
                        strDescription = "History window (minutes)";
                        break;
                    case "VAR_ROC":
                        strDescription = "History window (minutes)";
                        break;
                    case "RULE_VIOLATION":
                        strDescription = " ";
                        break;
                    case "NO_SIMILARITY":
                        strDescription = "Maximum Distance (Norm)";
                        break;
                    case "BAD_SIMILARITY":
                        strDescription = " ";
                        break;
                    case "DYNAMIC_CHANGE_RARE":
                        strDescription = " ";
                        break;
                    case "DYNAMIC_CHANGE_BAD":
                        strDescription = " ";
                        break;
                    case "NODATA":
                        strDescription = " ";
                        break;
                }

                return strDescription;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogLevel.ERROR, System.Threading.Thread.CurrentThread.Name);
                return "";
            }
        }
        /// <summary>
        /// Maps AlarmTypeKey to the sentence shown in the Detector Type remark. Unlisted keys give
        /// an empty string.
        /// </summary>
        private string detectorType(string key)
        {
             string strDescription = "";

            try
            {

                switch (key)
                {
                    case "VAR_OUT_OF_USER_LIMITS":
                        strDescription = "Variable is out of user valid limits";
                        break;
                    case "VAR_OUT_OF_STATSTICAL_LIMITS":
                        strDescription = "Variable is out of statistical limits";
                        break;
                    case "VAR_FIXED":
                        strDescription = "Variable has a fixed value";
                        break;
                    case "VAR_LONG_TREND":
                        strDescription = "Variable long term trend is targeting a limit";
                        break;
                    case "VAR_ROC":
                        strDescription = "Variable rate of change is abnormal";
                        break;
                    case "RULE_VIOLATION":
                        strDescription = "User rule violation";
                        break;
                    case "NO_SIMILARITY":
                        strDescription = "Variables combination is not similar to anything known from the past";
                        break;
                    case "BAD_SIMILARITY":
                        strDescription = "Variables combination is similar to known bad combination from the past";
                        break;
                    case "DYNAMIC_CHANGE_RARE":
                        strDescription = "Variables change pattern is abnormal";
                        break;
                    case "DYNAMIC_CHANGE_BAD":
                        strDescription = "Variables change pattern is similar to known bad combination from the past";
                        break;
                    case "NODATA":
                        strDescription = "Variable is not reporting an update values";
                        break;
                }

                return strDescription;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogLevel.ERROR, System.Threading.Thread.CurrentThread.Name);
                return "";
            }
        }
    }
}
