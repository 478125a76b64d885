/*
 * Writes an HTML page of per-variable statistical limits for one model, with one table row for
 * each stored model version in a time window, and then opens the page in a display form. RunReport
 * opens the writer and writes the page head. getdataReader borrows a pooled connection and leaves
 * a reader over ModelVersions in the dr and connidx fields. createReport walks that reader and
 * loads each row's ModelXML into one XmlDocument. On the first row it calls buildHeader, which
 * fixes the column order in varNames. For every row it calls buildRow, which places each
 * variable's values into that order by name. createReport then releases the reader and connection.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Data.SqlClient;

namespace DetectorThinClient.Reports
{
    public class StatisticalLimitsByTime
    {
        /// <summary>
        /// Supplies the log manager, DB manager and data repository that every method here reaches
        /// through.
        /// </summary>
        private Program owner;

        private string ModelName;
        /// <summary>
        /// Index into owner.myDataRepository.Models; buildHeader takes the variable list from that
        /// entry, while ModelName labels the page and selects the database connection.
        /// </summary>
        private int ModelIndex;

        private string htmlfileName;
        private StreamWriter htmlfile;
        private string _shtml = "";

        /// <summary>
        /// Parallel arrays that share one index: slot i holds a variable name and its latest low,
        /// high and tail values. They stay size 1 until buildHeader resizes them. buildRow never
        /// clears them between versions, so a variable absent from a later version shows the values
        /// from the previous row.
        /// </summary>
        private string[] varNames = new string[1];
        double[] low = new double[1];
        double[] high = new double[1];
        double[] tailLow = new double[1];
        double[] tailHigh = new double[1];

        /// <summary>
        /// Reader and borrowed connection handed from getdataReader to createReport; connidx -1
        /// means no connection is held.
        /// </summary>
        SqlDataReader dr = null;
        int connidx = -1;

        /// <summary>
        /// Only stores its arguments; no file or connection is opened until RunReport.
        /// </summary>
        public StatisticalLimitsByTime(Program obj, string filename, string name, int idx)
        {
            owner = obj;
            ModelName = name;
            ModelIndex = idx;
            htmlfileName = filename;
        }

        /// <summary>
        /// Returns false when the reader cannot be obtained or an exception escapes here.
        /// createReport catches its own errors, so a report cut short part way still returns true
        /// and is shown.
        /// </summary>
        public bool RunReport(DateTime fromDate, DateTime toDate)
        {
            try
            {
                htmlfile = new StreamWriter(htmlfileName);
                printHeader(fromDate, toDate);
                // On this path the file is closed holding only the page head, with no table.
                if (!getdataReader(fromDate, toDate))
                {
                    htmlfile.Close();
                    return false;
                }
                createReport();
                // These closing tags are written whether or not createReport wrote any rows. With
                // zero rows buildHeader never runs, so they follow the page head directly.
                htmlfile.WriteLine("</table>");
                htmlfile.WriteLine("</html>");

                htmlfile.Close();

                // The form is created only after Close, so it reads a fully flushed file by path.
                frmXMLDisplay frm = new frmXMLDisplay(htmlfileName, true, owner);
                frm.Show();
                frm.Text = htmlfileName;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                return true;
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, System.Threading.Thread.CurrentThread.Name);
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
                htmlfile.WriteLine("<h1> Report 7 : EDS -  Statistical limits by time</h1>");
                htmlfile.WriteLine("<h4>Site:" + ModelName + "     [ Server:" + owner.myDBManager.ServerName + "]</h4>");
                htmlfile.WriteLine("<h4>Report date:" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");
                // A fromDate in 1950 or earlier is treated as meaning the whole history; for
                // example DateTime.MinValue (year 1) prints "All history". The query in
                // getdataReader still uses both dates as given.
                if(fromDate.Year>1950)
                {
                    htmlfile.WriteLine("<h4>From date:" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "     to date:" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");
                }
                else
                {
                    htmlfile.WriteLine("<h4>All history</h4>");
                }
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Returns true only while holding both a connection and an open reader; ownership of both
        /// passes to createReport. When the reader cannot be created, the connection is returned at
        /// once and connidx is reset.
        /// </summary>
        private bool getdataReader(DateTime fromDate, DateTime toDate)
        {
            string sqlcmd = "";
            bool retValue = false;
            try
            {
                sqlcmd = "Select * from ModelVersions with(nolock)";
                                                
                // Both bounds are exclusive and inlined as text literals in yyyy/MM/dd HH:mm:ss
                // form, so a version stamped exactly at fromDate or toDate is left out. Ordering
                // by id sets the row order of the table.
                sqlcmd = sqlcmd + " where TimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlcmd = sqlcmd + " and TimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlcmd += " Order by id ";
                // -1 means no connection was available; nothing is held yet, so the method just
                // returns false.
                connidx = owner.myDBManager.GetFreeDBConn("getMinMaxDates", ModelName);
                if (connidx == -1)
                {
                    return false;
                }
                retValue = owner.myDBManager.GetDataReader(sqlcmd, connidx, ref dr);
                if (retValue == false)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    connidx = -1;
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, System.Threading.Thread.CurrentThread.Name);
                return false;
            }

        }

        /// <summary>
        /// A single XmlDocument is reused; each assignment to InnerXml replaces the previous
        /// version's content entirely.
        /// </summary>
        private void createReport()
        {
            DateTime dt = new DateTime(1900, 1, 1, 0, 0, 0);
            string model_xml;
            XmlDocument xmlDoc = new XmlDocument();

            int counter = 0;

            try
            {
                while (dr.Read())
                {
                    // A null ModelXML or TimeStamp makes the cast throw. The catch below then ends
                    // the loop, but the rows already written stay in the file.
                    model_xml = (string)dr["ModelXML"];
                    dt = (DateTime)dr["TimeStamp"];

                    xmlDoc.InnerXml = model_xml;

                    // Columns come from the repository's current variable list, not from any
                    // version's XML, so every row is laid out against the same header.
                    if(counter==0)
                    {
                        buildHeader(xmlDoc);
                    }

                    buildRow(xmlDoc);

                    counter++;
                }
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, System.Threading.Thread.CurrentThread.Name);
            }
            finally
            {
                // The finally block releases the reader and the pooled connection whether the loop
                // ended normally or by an exception, and resets both fields to their empty
                // markers.
                if (dr != null) { dr.Close(); dr = null; }
                if (connidx != -1) { owner.myDBManager.FreeDBConn(connidx); connidx = -1; }
            }
        }

        /// <summary>
        /// Sizes the parallel arrays to the model's variable count and writes the table's opening
        /// and header row. There are two fixed columns, then four per named variable. Names that
        /// are null or empty are skipped and not stored, so varNames is packed from the front and
        /// trailing slots stay null. For example, five variables with an empty name at index 2 give
        /// [a,b,d,e,null].
        /// </summary>
        private void buildHeader(XmlDocument xmlDoc)
        {
            string varName = "";
            int counter = 0;
            bool useTheSecondColor = false;
            try
            {
                varNames = new string[owner.myDataRepository.Models[ModelIndex].Variables.Length];
                low = new double[varNames.Length];
                high = new double[varNames.Length];
                tailLow = new double[varNames.Length];
                tailHigh = new double[varNames.Length];
                htmlfile.WriteLine("<table border='1'  BORDERCOLOR=GRAY>");
                htmlfile.WriteLine("<hr width = '100%' >");

                htmlfile.WriteLine("<tr>");
                htmlfile.WriteLine("<th>TimeStamp</th>");
                htmlfile.WriteLine("<th>Tail size</th>");

                for (int i = 0; i < owner.myDataRepository.Models[ModelIndex].Variables.Length; i++)
                {
                    if (owner.myDataRepository.Models[ModelIndex].Variables[i].Name != null)
                    {
                        if (!owner.myDataRepository.Models[ModelIndex].Variables[i].Name.Equals(""))
                        {
                            varName = owner.myDataRepository.Models[ModelIndex].Variables[i].Name;
                            // The shading toggles per stored variable: the first is plain, the
                            // second grey, and so on. buildRow repeats the same toggle over the
                            // same packed order, so header and cell colours line up.
                            if (useTheSecondColor == true)
                            {
                                htmlfile.WriteLine("<th bgcolor='#dddddd'>Tail size[L]</th>");
                                htmlfile.WriteLine("<th bgcolor='#dddddd'>" + varName + "[L]</th>");
                                htmlfile.WriteLine("<th bgcolor='#dddddd'>Tail size[H]</th>");
                                htmlfile.WriteLine("<th bgcolor='#dddddd'>" + varName + "[H]</th>");
                                useTheSecondColor = false;
                            }
                            else
                            {
                                htmlfile.WriteLine("<th>Tail size[L]</th>");
                                htmlfile.WriteLine("<th>" + varName + "[L]</th>");
                                htmlfile.WriteLine("<th>Tail size[H]</th>");
                                htmlfile.WriteLine("<th>" + varName + "[H]</th>");
                                useTheSecondColor = true;
                            }
                            varNames[counter] = varName;
                            counter++;
                        }
                    }
                }

                htmlfile.WriteLine("</tr>");
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, System.Threading.Thread.CurrentThread.Name);
            }

        }

        /// <summary>
        /// Writes one table row: the version's CreateDate, then its TailSize, then four cells per
        /// stored variable in header order. Values are matched to columns by variable name, not by
        /// position in the XML.
        /// </summary>
        private void buildRow(XmlDocument xmlDoc)
        {
            double l4Var;
            double h4Var;
            double tl4Var;
            double th4Var;
            string varname = "";
            XmlNode createDate, tail_size;
            bool useTheSecondColor = false;
            try
            {
                htmlfile.WriteLine("<tr>");

                htmlfile.WriteLine("<td>");
                createDate = xmlDoc.SelectSingleNode("DralaLiaModel/Header/CreateDate");
                htmlfile.WriteLine(createDate.InnerText);

                htmlfile.WriteLine("</td>");

                tail_size = xmlDoc.SelectSingleNode("DralaLiaModel/Learning/TailSize");

                // Children of a Variable are read in document order, and varname keeps the last
                // Name seen. A statistic element therefore lands in the slot of the Name that
                // precedes it. One that comes before any Name in the first variable compares
                // against "" and matches no stored name.
                foreach (XmlNode chNode in xmlDoc.SelectNodes("DralaLiaModel/Variables/Variable"))
                {
                    if (chNode.Name.Equals("Variable"))
                    {
                        foreach (XmlNode iiNode in chNode.ChildNodes)
                        {
                            if (iiNode.Name.Equals("Name"))
                            {
                                varname = iiNode.InnerText.Trim();
                            }

                            if (iiNode.Name.Equals("StatisticsLow"))
                            {
                                // The statistic limits use Double.Parse with the current culture,
                                // which throws on text that is not numeric and abandons the rest
                                // of the row through the catch. The tail values below use
                                // TryParse, so bad text there only keeps the previous value.
                                l4Var = Double.Parse(iiNode.InnerText.Trim());
                                // Every slot whose name matches is updated, so duplicate names in
                                // the model all receive the same value.
                                for (int i = 0; i < varNames.Length; i++)
                                {
                                    if (varname.Equals(varNames[i]))
                                    {
                                        low[i] = l4Var;
                                    }
                                }
                            }

                            if (iiNode.Name.Equals("TailLow"))
                            {

                                if (Double.TryParse(iiNode.InnerText.Trim(), out tl4Var))
                                {
                                    for (int i = 0; i < varNames.Length; i++)
                                    {
                                        if (varname.Equals(varNames[i]))
                                        {
                                            tailLow[i] = tl4Var;
                                        }
                                    }
                                }
                            }

                            if (iiNode.Name.Equals("StatisticsHigh"))
                            {
                                h4Var = Double.Parse(iiNode.InnerText.Trim());
                                for (int i = 0; i < varNames.Length; i++)
                                {
                                    if (varname.Equals(varNames[i]))
                                    {
                                        high[i] = h4Var;
                                    }
                                }
                            }
                            if (iiNode.Name.Equals("TailHigh"))
                            {
                                if (Double.TryParse(iiNode.InnerText.Trim(), out th4Var))
                                {
                                    for (int i = 0; i < varNames.Length; i++)
                                    {
                                        if (varname.Equals(varNames[i]))
                                        {
                                            tailHigh[i] = th4Var;
                                        }
                                    }
                                }
                            }
                        }

                    }


                }

                // The tail-size cell shows "???" when the version has no Learning/TailSize
                // element.
                htmlfile.WriteLine("<td>");
                if (tail_size != null)
                {
                    htmlfile.WriteLine(tail_size.InnerText);
                }
                else
                {
                    htmlfile.WriteLine("???");
                }
                htmlfile.WriteLine("</td>");                              

                useTheSecondColor = false;
                for (int i = 0; i < varNames.Length; i++)
                {
                    // Null slots are the trailing entries left by skipped names; skipping them
                    // keeps the cell count equal to the header's four per named variable.
                    if (varNames[i] == null) continue;
                    if (useTheSecondColor == true)
                    {
                        htmlfile.WriteLine("<td bgcolor='#dddddd'>");
                        // Cell order is tail low, low, tail high, high, matching the header.
                        // Doubles are written through the writer's default formatting for the
                        // current culture.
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

                        useTheSecondColor = false;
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

                        useTheSecondColor = true;
                    }

                }

                htmlfile.WriteLine("</tr>");
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, System.Threading.Thread.CurrentThread.Name);
            }
        }
    }
}
