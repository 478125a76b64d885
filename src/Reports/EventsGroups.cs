/*
 * Builds an HTML report that counts model events with status 4 to 7 per EventGroupClassification
 * and writes it to a file. RunReport first calls getEventsIdFilterBy, which reads each candidate
 * event's XML details and keeps the Ids whose alarms satisfy every key|alarm-type filter, checked
 * by EventFilter. That Id list then narrows the grouped count query that getDataReader opens into
 * the shared reader dr. Each result row goes, by its classification number, to one eventscase
 * method, which appends a table row to the shared _shtml string and adds the row's count to one of
 * five bucket totals. The header must be appended before the rows and the total row before the
 * footer, and the whole string is then written to the file with closing body and html tags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.SqlClient;
using System.Reflection;
using System.Threading;
using System.Xml;

namespace DetectorThinClient.Reports
{
    /// <summary>
    /// Holds the state of one report run: the output writer, the open grouped reader, the
    /// accumulated totals and the HTML text being built. Construct it, call RunReport, then read
    /// _shtml if the HTML is needed elsewhere. RunReport never resets the totals, so a second run
    /// on the same instance adds to the earlier counts.
    /// </summary>
    public class EventsGroups
    {
        /// <summary>
        /// Supplies myDBManager for pooled connections and readers and myLogManager for error
        /// logging; every method in this class goes through it.
        /// </summary>
        private Program owner;
        /// <summary>
        /// Path handed to the StreamWriter constructor, which creates the file or overwrites an
        /// existing one.
        /// </summary>
        private string htmlfileName;
        /// <summary>
        /// Opened at the start of RunReport; closed at the end of a successful run and also in the
        /// catch blocks of RunReport and the row methods.
        /// </summary>
        private System.IO.StreamWriter htmlfile;

        /// <summary>
        /// Grouped count reader opened by getDataReader. RunReport advances it row by row, and each
        /// eventscase method reads the NN column of the current row, so those methods only work
        /// while a row is current.
        /// </summary>
        private SqlDataReader dr = null;

        /// <summary>
        /// Passed to GetFreeDBConn so that the connection is taken for this model.
        /// </summary>
        private string ModelName;
        private int ModelIndex;
        //Aggregated field
        private int TotalCount = 0;
        /// <summary>
        /// Five bucket totals, indexed in the same order as the five count columns: 0 TRUE
        /// (Learning), 1 FALSE (Learning), 2 OTHER, 3 IGNOR, 4 Not classified. Each eventscase
        /// method adds its row's NN to exactly one bucket, and eventscase_total prints them.
        /// </summary>
        private int[] TotalCountGroups = new int[5];
        //---
        private int connidx = -1;
        //Filters
        string _filteredIdList = "";
        //-->
        public string _shtml = "";

        //Object constractor
        public EventsGroups(Program obj, string filename, string _modelname, int _modelindex)
        {
            // The constructor only stores its arguments; no file or connection is opened until
            // RunReport runs.
            owner = obj;
            htmlfileName = filename;
            ModelIndex = _modelindex;
            ModelName = _modelname;
        }
        //Report run main method
        public bool RunReport(DateTime fromDate, DateTime toDate, List<string> FiltersList, int fromTimeSpan, int toTimeSpan, string userClassification, string groups)
        {

            // Holds the current row's classification, with -1 used for a null
            // EventGroupClassification so that the switch can route that row to eventscase_m1.
            int nRowIndex = -1;
            // Receives the connection index from getDataReader and stays -1 when no reader was
            // opened.
            int conIdx = -1;

            // Any exception in the steps below closes the file, logs the message at level 4 and
            // makes RunReport return false.
            try
            {
                //Cretea output file
                htmlfile = new StreamWriter(htmlfileName);

                //filter by xml request

                // grep(Eventstatus = 4 or Eventstatus = 5 or Eventstatus = 6 or Eventstatus = 7) and  PendingTimeStamp > "********" and PendingTimeStamp <"********" | grep -c '<Key>*</Key><AlarmTypeKey>*</AlarmTypeKey>'

               _filteredIdList = getEventsIdFilterBy(fromDate, toDate, FiltersList) ;

                //Get Data
                getDataReader(fromDate, toDate, fromTimeSpan, toTimeSpan,ref conIdx, _filteredIdList ,userClassification,groups);
                //-------------------------write to file-------------------------------
                _shtml = "<hr width = '100%' >";
                // The heading and the filter list go first, because writeTableHeader and every row
                // method append to the same string after them.
                _shtml += "<H1> Report 4 : Events classification by group</H1>";
                // Each filter string is printed as given and followed by a closing paragraph tag.
                // With no filters this block is skipped and no filter text appears.
                if (FiltersList.Count >0)
                {
                    _shtml += "Filter:</p>";
                    for (int k = 0; k < FiltersList.Count; k++ )
                    {
                        _shtml = _shtml + FiltersList[k].ToString() + " </p>";
                    }
                }
                
                // Appends the column headers. The eight headers must stay in the same order as the
                // cells that each eventscase method writes.
                writeTableHeader();

                // Reads one row per distinct EventGroupClassification in ascending order. SQL
                // Server sorts a null group first, so the null row, if there is one, is read
                // before group 0.
                while (dr.Read())
                {
                    _shtml += "<tr>";
                    // A null group would fail the int unboxing below, so it is mapped to -1 first.
                    if (dr["EventGroupClassification"] != DBNull.Value)
                    {
                        // The column must come back as a 32-bit int. Unboxing to int fails for any
                        // other type, and the run then drops into the catch.
                        nRowIndex = (int )dr["EventGroupClassification"];
                    }
                    else
                        nRowIndex = -1;

                    // This is added before the switch, so a row whose classification matches no
                    // case still counts toward the footer total while adding to no bucket.
                    // Example: rows with NN 5 for group 2 and NN 3 for group 25 give TotalCount 8,
                    // but the bucket totals sum to 5.
                    TotalCount+= (int)dr["NN"];

                    // Routes the row to the method for its number. Example: group 7 with NN 3 goes
                    // to eventscase_7, which writes 3 in the FALSE (Learning) column and adds 3 to
                    // TotalCountGroups[1]. A number outside -1 to 18 leaves the row as an empty
                    // <tr></tr>.
                    switch (nRowIndex)
                    {
                        
                        // Reached for a null group, which is mapped to -1 above, and also for a -1
                        // stored in the column.
                        case -1:
                            {
                                //Not classified                          
                                eventscase_m1(ref _shtml);                           

                                break;
                            }
                        // Group 0 lands in the same Not classified bucket as the null group but
                        // keeps its own row, labelled 0.
                        case 0:
                            {
                                //Not classified                          
                                eventscase_0(ref _shtml);                           

                                break;
                            }
                        // Cases 1 to 18 each call the method with the same number. Which count
                        // column and which bucket a group lands in is decided inside that method,
                        // not here.
                        case 1:
                            {
                                //Online sensors maintanance                              
                                eventscase_1(ref _shtml);

                                break;
                            }
                        case 2:
                            {
                                //Online sensors dirt                              
                                eventscase_2(ref _shtml);
                                break;
                            }
                        case 3:
                            {
                                //Online sensors faults                            
                                eventscase_3(ref _shtml);
                                break;
                            }
                        case 4:
                            {
                                //Site work                              
                                eventscase_4(ref _shtml);
                                break;
                            }
                        case 5:
                            {
                                //Site electricity fault                    
                                eventscase_5(ref _shtml);
                                break;
                            }
                        case 6:
                            {
                                //Communication fault                        
                                eventscase_6(ref _shtml);
                                break;
                            }
                        case 7:
                            {
                                //Wrong detectors setup                         
                                eventscase_7(ref _shtml);
                                break;
                            }
                        case 8:
                            {
                                //Operational parameters influence                          
                                eventscase_8(ref _shtml);
                                break;
                            }
                        case 9:
                            {
                                //Water supply                             
                                eventscase_9(ref _shtml);
                                break;
                            }
                        case 10:
                            {
                                //TRUE Event                              
                                eventscase_10 (ref _shtml);
                                break;
                            }
                        case 11:
                            {
                                //Trend event                                
                                eventscase_11(ref _shtml);
                                break;
                            }
                        case 12:
                            {
                                //Unknown event                             
                                eventscase_12(ref _shtml);
                                break;
                            }
                        case 13:
                            {
                                //Network works                               
                                eventscase_13(ref _shtml);

                                break;
                            }
                        case 14:
                            {
                                //Network fault                             
                                eventscase_14(ref _shtml);
                                break;
                            }
                        case 15:
                            {
                                //Software bug                             
                                eventscase_15(ref _shtml);
                                break;
                            }
                        case 16:
                            {
                                //Ignore Smart Detector                             
                                eventscase_16(ref _shtml);
                                break;
                            }
                        case 17:
                            {
                                //Operational                              
                                eventscase_17(ref _shtml);

                                break;
                            }
                        case 18:
                            {
                                //Learning                            
                                eventscase_18(ref _shtml);
                                break;
                            }
                    }
                    // The closing tag is written for every row read, including rows that no case
                    // handled.
                    _shtml += "</tr>";
                }

                
                // The total row is appended after the last data row and before writeTableFooter
                // closes the table, so the bucket totals appear inside the table.
                eventscase_total (ref _shtml);

                // Closes the table and adds the grand total taken from TotalCount, which the loop
                // above has finished summing.
                writeTableFooter();
                //-------------------------write to file-------------------------------
                htmlfile.WriteLine(_shtml);
                // The whole report fragment is written and flushed in one step, so nothing reaches
                // the file until all rows are built.
                htmlfile.Flush();
                // The closing body and html tags follow the fragment. _shtml itself holds only the
                // fragment, so a caller reading the public field gets the text without these tags.
                htmlfile.WriteLine("</body>");
                htmlfile.WriteLine("</html>");
                htmlfile.Flush();
                //---------------------------------------------------------------------
                htmlfile.Close();
                // The reader's connection is released only after the file is written, because dr
                // is read until the loop ends.
                owner.myDBManager.FreeDBConn (conIdx);
                return true;
            }
            catch (Exception ex)
            {
                // The writer can be null if the StreamWriter constructor itself failed, so it is
                // checked before being closed.
                if (htmlfile != null)
                {
                    htmlfile.Close();
                }
                // Logs the message together with the class name, the method name and the thread
                // name at level 4, the same pattern used by every catch in this class.
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }

        }

        /// <summary>
        /// Builds the grouped count query and opens it into dr on a pooled connection. It returns
        /// true with conIdx set when the reader is open. It returns false with conIdx left at -1
        /// otherwise, and it gives the connection back when GetDataReader reports failure.
        /// </summary>
        private bool getDataReader(DateTime fromDate, DateTime toDate, int fromTimeSpan, int ToTimeSpan, ref int conIdx, string filteredIdList, string userClassification, string groups)
        {
            // Accumulates the SQL text clause by clause.
            string t = "";

            try
            {
                // Reset first, so that any early return leaves the caller with -1.
                conIdx = -1;

                // Counts rows per EventGroupClassification as NN, keeping only status 4 through 7
                // inclusive.
                t = "Select count(*) as NN,EventGroupClassification from [dbo].[ModelEvents] with(nolock) where (Eventstatus >= 4 and Eventstatus <= 7) ";
                // Both time bounds are exclusive. The dates go in as text in year/month/day order
                // with a 24-hour clock.
                t = t + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                t = t + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                // This condition and the next two repeat those in getEventsIdFilterBy, so the Id
                // list and the counted rows come from the same set of events.
                t += " and EventDetails is not null ";
                t += " and DATALENGTH(EventDetails) > 5 ";
                t += " and EventSeverity >=0 ";
                // DateDiff in minutes counts the minute boundaries crossed between pending and
                // close time, and both bounds are inclusive. For example, fromTimeSpan 0 and
                // ToTimeSpan 60 keep events that crossed 0 to 60 boundaries. A null CloseTimeStamp
                // makes DateDiff null, so such events fail both comparisons and are left out.
                t = t + " and DateDiff(mi,PendingTimeStamp, CloseTimeStamp) >=" + fromTimeSpan.ToString();
                t = t + " and DateDiff(mi,PendingTimeStamp, CloseTimeStamp) <=" + ToTimeSpan.ToString();
                // The Id restriction is skipped only when the list is empty, which
                // getEventsIdFilterBy returns after an exception. Its other results always start
                // with '-1', so in those cases the clause is added.
                if (!filteredIdList.Equals(""))
                {
                    // Example: the list '-1','12','40' yields Id in ('-1','12','40').
                    t = t + " and Id in (" + filteredIdList + ")";
                }
                if (!userClassification.Equals(""))
                {
                    // The value is inserted verbatim after In, so the caller must supply the full
                    // parenthesised list, such as (1,2).
                    t = t + " and UserClassification In " + userClassification ;
                }
                if (!groups.Equals(""))
                {
                    // As with userClassification, the caller must pass the parentheses, so a value
                    // of (2,7) counts only groups 2 and 7.
                    t = t + " and EventGroupClassification In " + groups ;
                }

                // Grouping gives one row per classification, null included, and the ordering fixes
                // the row order of the report table.
                t += " Group by EventGroupClassification";
                t += " Order by EventGroupClassification ";

                // The index is kept in the field as well as passed out through conIdx once the
                // reader opens.
                connidx = owner.myDBManager.GetFreeDBConn("getDataReader", ModelName);
                if (connidx == -1)
                {
                    // No free connection was available: the method returns false with conIdx still
                    // -1.
                    return false;
                }


                if (owner.myDBManager.GetDataReader(t, connidx, ref dr) == false)
                {
                    // The connection is returned here because the caller receives no index with
                    // which to free it.
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }
                // The index is published only after the reader is open, so a non-negative conIdx
                // means dr holds the result.
                conIdx = connidx;
                return true;

            }
            catch (Exception ex)
            {
                // Logs the failure and reports false; conIdx keeps whatever value it had when the
                // exception occurred.
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }

        }

        /// <summary>
        /// Appends the horizontal rule, the opening table tag and the header row to _shtml. The
        /// widths add up to 100%: 10 for No, 30 for Event cause, 10 for each of the five count
        /// columns and 20 for Sub classification.
        /// </summary>
        private void writeTableHeader ()
        {
            try
            {
                //Write table Header
                _shtml += "<hr width = '100%' >";
                _shtml += "<p>";
                _shtml += "<table border='1'  BORDERCOLOR=GRAY>";
                _shtml += "<tr>";
                _shtml += "<th align = \"left\" bgcolor='#EEEEEE' style='width: 10%;'>No</th>";
                _shtml += "<th align = \"left\" bgcolor='#EEEEEE' style='width: 30%;'>Event cause</th>";
                // The five count headers, from this one through Not classified, map in order to
                // TotalCountGroups indexes 0 to 4.
                _shtml += "<th align = \"center\" bgcolor='#EEEEEE' style='width: 10%;'>TRUE (Learning)</th>";
                _shtml += "<th align = \"center\" bgcolor='#EEEEEE' style='width: 10%;'>FALSE (Learning)</th>";
                _shtml += "<th align = \"center\" bgcolor='#EEEEEE' style='width: 10%;'>OTHER (Not Learning)</th>";
                _shtml += "<th align = \"center\" bgcolor='#EEEEEE' style='width: 10%;'>IGNOR (Not Learning)</th>";
                _shtml += "<th align = \"center\" bgcolor='#EEEEEE' style='width: 10%;'>Not classified (Not Learning)</th>";
                _shtml += "<th align = \"center\" bgcolor='#EEEEEE' style='width: 20%;'>" + "Sub classification" + "</th>";
                _shtml += "</tr>";
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so RunReport carries on with whatever was
                // appended.
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }

        }
        /// <summary>
        /// Closes the table and appends the grand total as plain text after it. TotalCount includes
        /// rows that matched no switch case, so it can be larger than the sum of the five bucket
        /// totals in the total row.
        /// </summary>
        private void writeTableFooter()
        {
            try
            {
                //Write table footer
                _shtml += "</table>";
                //write summary
                _shtml += "Total count:" + TotalCount.ToString ()  ;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }

        }
        /// <summary>
        /// Writes the Total cells: a label, a blank cause cell, the five bucket totals in column
        /// order, and a blank Sub classification cell.
        /// </summary>
        private string eventscase_total (ref string _shtml)
        {
            // Each row method builds its cells in a local string and appends them once, so a
            // failure partway through adds no partial row to the report.
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td>Total</td>";
                //Event cause
                line += "<td> </td>";
                //TRUE (Learning)
                line += "<td align = \"center\">" + TotalCountGroups[0].ToString() + " </td>";
                //FALSE (Learning)
                line += "<td align = \"center\">" + TotalCountGroups[1].ToString() + " </td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\">" + TotalCountGroups[2].ToString() + " </td>";
                //IGNOR (Not Learning)
                line += "<td align = \"center\">" + TotalCountGroups[3].ToString() + " </td>";
                //Not classified (Not Learning)
                line += "<td align = \"center\">" + TotalCountGroups[4].ToString() + " </td>";
                //---------------------------------------------------------
                line += "<td align = \"center\"> </td>";
                // _shtml here is the ref parameter, which RunReport passes as the field itself, so
                // this assignment updates the field. RunReport does not use the returned copy.
                _shtml = _shtml + line;
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Row for a null classification: the first cell shows null, the cause is Not classified,
        /// and the count goes in the Not classified (Not Learning) column and in bucket 4.
        /// </summary>
        private string eventscase_m1(ref string _shtml)
        {
            // Collects the eight cells of this row before they are appended in one step.
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td>null</td>";
                //Event cause
                line += "<td>Not classified</td>";
                //TRUE (Learning)
                line += "<td align = \"center\"> </td>";
                //FALSE (Learning)
                line += "<td align = \"center\"> </td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\"> </td>";
                //IGNOR (Not Learning)
                line += "<td align = \"center\"> </td>";
                //Not classified (Not Learning)
                if (dr["NN"] != DBNull.Value)
                {
                    // An NN value that is not an int throws here, before the append, so the catch
                    // returns _shtml without this row's cells.
                    line += "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                }
                else
                {
                    line += "<td align = \"center\"> </td>";
                }
                //---------------------------------------------------------
                line += "<td align = \"center\"> </td>";
                _shtml = _shtml + line;
                // Null and 0 groups both feed bucket 4, so their counts merge in the Not
                // classified total. Example: NN 4 for null and NN 6 for 0 print 4 and 6 on their
                // own rows and 10 in the total row.
                TotalCountGroups[4] = TotalCountGroups[4] + (int)dr["NN"];                
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Same layout and bucket as eventscase_m1; only the first cell differs, showing 0 instead
        /// of null.
        /// </summary>
        private string eventscase_0(ref string _shtml)
        {
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td>0</td>";
                //Event cause
                line += "<td>Not classified</td>";
                //TRUE (Learning)
                line += "<td align = \"center\"> </td>";
                //FALSE (Learning)
                line += "<td align = \"center\"> </td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\"> </td>";
                //IGNOR (Not Learning)
                line += "<td align = \"center\"> </td>";
                //Not classified (Not Learning)
                if (dr["NN"] != DBNull.Value)
                {
                    line += "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                }
                else
                {
                    line += "<td align = \"center\"> </td>";
                }
                //---------------------------------------------------------
                line += "<td align = \"center\"> </td>";
                _shtml = _shtml + line;
                // Bucket 4 is fed only by this method and eventscase_m1.
                TotalCountGroups[4] = TotalCountGroups[4] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Group 1 puts its count in the IGNOR (Not Learning) column, shows Maintanance as the sub
        /// classification, and adds to bucket 3.
        /// </summary>
        private string eventscase_1(ref string _shtml)
        {
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td align = \"left\">1</td>";
                //Event cause
                line += "<td align = \"left\">Online sensors maintanance</td>";
                //TRUE (Learning)
                line += "<td align = \"center\"> </td>";
                //FALSE (Learning)
                line += "<td align = \"center\"> </td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\"> </td>";
                //IGNOR (Not Learning)
                line += "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>" ;
                //Not classified (Not Learning)
                line += "<td align = \"center\"> </td>";
                //---------------------------------------------------------
                line += "<td align = \"center\">Maintanance</td>";
                _shtml = _shtml + line;
                // Bucket 3 also collects groups 15 and 18, the other rows that print in the IGNOR
                // column.
                TotalCountGroups[3] = TotalCountGroups[3] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Group 2 puts its count in the TRUE (Learning) column, shows Infrastructure as the sub
        /// classification, and adds to bucket 0.
        /// </summary>
        private string eventscase_2(ref string _shtml)
        {
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td align = \"left\">2</td>";
                //Event cause
                line += "<td align = \"left\">Online sensors dirt</td>";
                //TRUE (Learning)
                line += "<td align = \"center\" >" + ((int)dr["NN"]).ToString() + "</td>";
                //FALSE (Learning)
                line += "<td align = \"center\"> </td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\"> </td>";
                //IGNOR (Not Learning)
                line += "<td align = \"center\"> </td>";
                //Not classified (Not Learning)
                line += "<td align = \"center\"> </td>";
                //---------------------------------------------------------
                line += "<td align = \"center\">" + "Infrastructure" + "</td>";
                _shtml = _shtml + line;
                // Bucket 0 gathers groups 2, 9, 10, 12, 13 and 14, the six rows that print in the
                // TRUE column.
                TotalCountGroups[0] = TotalCountGroups[0] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Group 3 puts its count in the OTHER (Not Learning) column, shows Infrastructure, and
        /// adds to bucket 2.
        /// </summary>
        private string eventscase_3(ref string _shtml)
        {
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td>3</td>";
                //Event cause
                line += "<td>Online sensors faults</td>";
                //TRUE (Learning)
                line += "<td align = \"center\"> </td>";
                //FALSE (Learning)
                line += "<td align = \"center\"> </td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                //IGNOR (Not Learning)
                line += "<td align = \"center\"> </td>";
                //Not classified (Not Learning)
                line += "<td align = \"center\"> </td>";
                //---------------------------------------------------------
                line += "<td align = \"center\">Infrastructure</td>";
                _shtml = _shtml + line;
                // Bucket 2 gathers groups 3, 4, 5, 6, 11, 16 and 17, the seven rows that print in
                // the OTHER column.
                TotalCountGroups[2] = TotalCountGroups[2] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Group 4 uses the OTHER column and bucket 2 like group 3, but shows Maintanance as the
        /// sub classification.
        /// </summary>
        private string eventscase_4(ref string _shtml)
        {
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td>4</td>";
                //Event cause
                line += "<td>Site work</td>";
                //TRUE (Learning)
                line += "<td align = \"center\"> </td>";
                //FALSE (Learning)
                line += "<td align = \"center\"> </td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                //IGNOR (Not Learning)
                line += "<td align = \"center\"> </td>";
                //Not classified (Not Learning)
                line += "<td align = \"center\"> </td>";
                //---------------------------------------------------------
                line += "<td align = \"center\">Maintanance</td>";
                _shtml = _shtml + line;
                // The column of the count cell and the bucket index must change together. Moving
                // one without the other makes the total row disagree with the column above it.
                TotalCountGroups[2] = TotalCountGroups[2] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Group 5 puts its count in the OTHER column, shows Infrastructure, and adds to bucket 2.
        /// </summary>
        private string eventscase_5(ref string _shtml)
        {
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td>5</td>";
                //Event cause
                line += "<td>Site electricity fault</td>";
                //TRUE (Learning)
                line += "<td align = \"center\"> </td>";
                //FALSE (Learning)
                line += "<td align = \"center\"> </td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                //IGNOR (Not Learning)
                line += "<td align = \"center\"> </td>";
                //Not classified (Not Learning)
                line += "<td align = \"center\"> </td>";
                //---------------------------------------------------------
                line += "<td align = \"center\">Infrastructure</td>";
                _shtml = _shtml + line;
                // Adds to the same OTHER bucket as groups 3 and 4.
                TotalCountGroups[2] = TotalCountGroups[2] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Group 6 puts its count in the OTHER column, shows Communication, and adds to bucket 2.
        /// </summary>
        private string eventscase_6(ref string _shtml)
        {
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td>6</td>";
                //Event cause
                line += "<td>Communication fault</td>";
                //TRUE (Learning)
                line += "<td align = \"center\"> </td>";
                //FALSE (Learning)
                line += "<td align = \"center\"> </td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                //IGNOR (Not Learning)
                line += "<td align = \"center\"> </td>";
                //Not classified (Not Learning)
                line += "<td align = \"center\"> </td>";
                //---------------------------------------------------------
                line += "<td align = \"center\">Communication</td>";
                _shtml = _shtml + line;
                TotalCountGroups[2] = TotalCountGroups[2] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Group 7 puts its count in the FALSE (Learning) column, shows Wrong setup, and adds to
        /// bucket 1.
        /// </summary>
        private string eventscase_7(ref string _shtml)
        {
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td>7</td>";
                //Event cause
                line += "<td>Wrong detectors setup</td>";
                //TRUE (Learning)
                line += "<td align = \"center\"> </td>";
                //FALSE (Learning)
                line += "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\"> </td>";
                //IGNOR (Not Learning)
                line += "<td align = \"center\"> </td>";
                //Not classified (Not Learning)
                line += "<td align = \"center\"> </td>";
                //---------------------------------------------------------
                line += "<td align = \"center\">Wrong setup</td>";
                _shtml = _shtml + line;
                // Bucket 1 gathers only groups 7 and 8, the two rows that print in the FALSE
                // column.
                TotalCountGroups[1] = TotalCountGroups[1] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Group 8 puts its count in the FALSE (Learning) column, shows Operational change, and
        /// adds to bucket 1.
        /// </summary>
        private string eventscase_8(ref string _shtml)
        {
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td>8</td>";
                //Event cause
                line += "<td>Operational parameters influence</td>";
                //TRUE (Learning)
                line += "<td align = \"center\"> </td>";
                //FALSE (Learning)
                line += "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\"> </td>";
                //IGNOR (Not Learning)
                line += "<td align = \"center\"> </td>";
                //Not classified (Not Learning)
                line += "<td align = \"center\"> </td>";
                //---------------------------------------------------------
                line += "<td align = \"center\">Operational change</td>";
                _shtml = _shtml + line;
                // Example: NN 3 for group 7 and NN 2 here give 5 in the FALSE total cell.
                TotalCountGroups[1] = TotalCountGroups[1] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Group 9 puts its count in the TRUE (Learning) column, shows Infrastructure, and adds to
        /// bucket 0.
        /// </summary>
        private string eventscase_9(ref string _shtml)
        {
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td>9</td>";
                //Event cause
                line += "<td>Water supply</td>";
                //TRUE (Learning)
                line += "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                //FALSE (Learning)
                line += "<td align = \"center\"> </td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\"> </td>";
                //IGNOR (Not Learning)
                line += "<td align = \"center\"> </td>";
                //Not classified (Not Learning)
                line += "<td align = \"center\"> </td>";
                //---------------------------------------------------------
                line += "<td align = \"center\">Infrastructure</td>";
                _shtml = _shtml + line;
                TotalCountGroups[0] = TotalCountGroups[0] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Group 10 puts its count in the TRUE (Learning) column, shows Defined, and adds to bucket
        /// 0.
        /// </summary>
        private string eventscase_10(ref string _shtml)
        {
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td>10</td>";
                //Event cause
                line += "<td>TRUE Event</td>";
                //TRUE (Learning)
                line += "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                //FALSE (Learning)
                line += "<td align = \"center\"> </td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\"> </td>";
                //IGNOR (Not Learning)
                line += "<td align = \"center\"> </td>";
                //Not classified (Not Learning)
                line += "<td align = \"center\"> </td>";
                //---------------------------------------------------------
                line += "<td align = \"center\">Defined</td>";
                _shtml = _shtml + line;
                TotalCountGroups[0] = TotalCountGroups[0] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Group 11 puts its count in the OTHER column, shows Infra/def, and adds to bucket 2.
        /// </summary>
        private string eventscase_11(ref string _shtml)
        {
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td>11</td>";
                //Event cause
                line += "<td>Trend event</td>";
                //TRUE (Learning)
                line += "<td align = \"center\"> </td>";
                //FALSE (Learning)
                line += "<td align = \"center\"> </td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                //IGNOR (Not Learning)
                line += "<td align = \"center\"> </td>";
                //Not classified (Not Learning)
                line += "<td align = \"center\"> </td>";
                //---------------------------------------------------------
                line += "<td align = \"center\">Infra/def</td>";
                _shtml = _shtml + line;
                TotalCountGroups[2] = TotalCountGroups[2] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Group 12 puts its count in the TRUE (Learning) column, shows Undefined, and adds to
        /// bucket 0.
        /// </summary>
        private string eventscase_12(ref string _shtml)
        {
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td>12</td>";
                //Event cause
                line += "<td>Unknown event</td>";
                //TRUE (Learning)
                line += "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                //FALSE (Learning)
                line += "<td align = \"center\"> </td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\"> </td>";
                //IGNOR (Not Learning)
                line += "<td align = \"center\"> </td>";
                //Not classified (Not Learning)
                line += "<td align = \"center\"> </td>";
                //---------------------------------------------------------
                line += "<td align = \"center\">Undefined</td>";
                _shtml = _shtml + line;
                TotalCountGroups[0] = TotalCountGroups[0] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Group 13 puts its count in the TRUE (Learning) column, shows Maintanance, and adds to
        /// bucket 0, unlike group 1, which shares that sub classification but counts as IGNOR.
        /// </summary>
        private string eventscase_13(ref string _shtml)
        {
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td>13</td>";
                //Event cause
                line += "<td>Network works</td>";
                //TRUE (Learning)
                line += "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                //FALSE (Learning)
                line += "<td align = \"center\"> </td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\"> </td>";
                //IGNOR (Not Learning)
                line += "<td align = \"center\"> </td>";
                //Not classified (Not Learning)
                line += "<td align = \"center\"> </td>";
                //---------------------------------------------------------
                line += "<td align = \"center\">Maintanance</td>";
                _shtml = _shtml + line;
                TotalCountGroups[0] = TotalCountGroups[0] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Group 14 puts its count in the TRUE (Learning) column, shows Infrastructure, and adds to
        /// bucket 0.
        /// </summary>
        private string eventscase_14(ref string _shtml)
        {
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td>14</td>";
                //Event cause
                line += "<td>Network fault</td>";
                //TRUE (Learning)
                line += "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                //FALSE (Learning)
                line += "<td align = \"center\"> </td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\"> </td>";
                //IGNOR (Not Learning)
                line += "<td align = \"center\"> </td>";
                //Not classified (Not Learning)
                line += "<td align = \"center\"> </td>";
                //---------------------------------------------------------
                line += "<td align = \"center\">Infrastructure</td>";
                _shtml = _shtml + line;
                TotalCountGroups[0] = TotalCountGroups[0] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Group 15 puts its count in the IGNOR column, shows Bug, and adds to bucket 3.
        /// </summary>
        private string eventscase_15(ref string _shtml)
        {
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td>15</td>";
                //Event cause
                line += "<td>Software bug</td>";
                //TRUE (Learning)
                line += "<td align = \"center\"> </td>";
                //FALSE (Learning)
                line += "<td align = \"center\"> </td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\"> </td>";
                //IGNOR (Not Learning)
                line += "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                //Not classified (Not Learning)
                line += "<td align = \"center\"> </td>";
                //---------------------------------------------------------
                line += "<td align = \"center\">Bug</td>";
                _shtml = _shtml + line;
                TotalCountGroups[3] = TotalCountGroups[3] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Group 16 puts its count in the OTHER column, shows Calibration, and adds to bucket 2,
        /// whereas group 18 shares the Calibration label but counts as IGNOR.
        /// </summary>
        private string eventscase_16(ref string _shtml)
        {
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td>16</td>";
                //Event cause
                line += "<td>Ignore Smart Detector</td>";
                //TRUE (Learning)
                line += "<td align = \"center\"> </td>";
                //FALSE (Learning)
                line += "<td align = \"center\"> </td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";                
                //IGNOR (Not Learning)
                line += "<td align = \"center\"> </td>";
                //Not classified (Not Learning)                
                line += "<td align = \"center\"> </td>";
                //---------------------------------------------------------
                line += "<td align = \"center\">Calibration</td>";
                _shtml = _shtml + line;
                TotalCountGroups[2] = TotalCountGroups[2] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Group 17 puts its count in the OTHER column, shows Cleaning, and adds to bucket 2.
        /// </summary>
        private string eventscase_17(ref string _shtml)
        {
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td>17</td>";
                //Event cause
                line += "<td>Operational</td>";
                //TRUE (Learning)
                line += "<td align = \"center\"> </td>";
                //FALSE (Learning)
                line += "<td align = \"center\"> </td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                //IGNOR (Not Learning)
                line += "<td align = \"center\"> </td>";
                //Not classified (Not Learning)
                line += "<td align = \"center\"> </td>";
                //---------------------------------------------------------
                line += "<td align = \"center\">Cleaning</td>";
                _shtml = _shtml + line;
                TotalCountGroups[2] = TotalCountGroups[2] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Group 18 puts its count in the IGNOR column, shows Calibration, and adds to bucket 3.
        /// </summary>
        private string eventscase_18(ref string _shtml)
        {
            string line = "";

            try
            {
                //----------------write line in division-------------------
                line += "<td>18</td>";
                //Event cause
                line += "<td>Learning</td>";
                //TRUE (Learning)
                line += "<td align = \"center\"> </td>";
                //FALSE (Learning)
                line += "<td align = \"center\"> </td>";
                //OTHER (Not Learning)
                line += "<td align = \"center\"> </td>";               
                //IGNOR (Not Learning)
                line += "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                //Not classified (Not Learning)
                line += "<td align = \"center\"> </td>";
                //---------------------------------------------------------
                line += "<td align = \"center\">Calibration</td>";
                _shtml = _shtml + line;
                // With this row, bucket 3 is the sum of groups 1, 15 and 18. Example: NN 2, 1 and
                // 4 give 7 in the IGNOR total cell.
                TotalCountGroups[3] = TotalCountGroups[3] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception ex)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        /// <summary>
        /// Scans every event that passes the base conditions, runs EventFilter on its XML details
        /// and returns the matching Ids as a quoted, comma-separated list for an SQL In clause. The
        /// list starts with '-1' and is just '-1' when no connection or no reader could be
        /// obtained. After an exception it is empty, which makes getDataReader drop the Id
        /// restriction.
        /// </summary>
        private string getEventsIdFilterBy(DateTime fromDate, DateTime toDate, List<string> filtersList)
        {

            //Filter Ids list string
            string idList = "";

            // A local index, separate from the field of the same name, used only for this scan's
            // connection.
            int connidx = -1;

            string sqlSelect = "";

            // A second reader, separate from dr, so the Id scan finishes and is released before
            // the grouped reader is opened.
            SqlDataReader drE = null;

            Boolean retVal;

            String eventDetails = "";

            int eventId = 0;

            try
            {

                // load data's from db

                sqlSelect = "Select * from [dbo].[ModelEvents] with(nolock) where (Eventstatus = 4 OR Eventstatus = 5 OR Eventstatus = 6 OR Eventstatus = 7) ";
                // The bounds are exclusive and use the same text format as getDataReader, so both
                // queries select the same time window.
                sqlSelect = sqlSelect + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlSelect = sqlSelect + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                // Repeats the detail and severity conditions of getDataReader. The duration, user
                // and group conditions are applied later by the grouped query only.
                sqlSelect += " and EventDetails is not null ";
                sqlSelect += " and DATALENGTH(EventDetails) > 5 ";
                sqlSelect += " and EventSeverity >=0 ";

                // The connection is taken for the same model as the count query.
                connidx = owner.myDBManager.GetFreeDBConn("getEventsIdFilterBy", ModelName);
                if (connidx == -1)
                {
                    // Returning '-1' keeps the Id clause in the count query, which then restricts
                    // it to Id -1 rather than leaving it open to every event.
                    return "'-1'";
                }


                retVal = owner.myDBManager.GetDataReader(sqlSelect, connidx, ref drE);
                if (retVal == false)
                {
                    // Gives the connection back because the reader could not be opened on it.
                    owner.myDBManager.FreeDBConn(connidx);
                    return "'-1'";
                }

                //initialy returens has no data's 
                idList = "'-1'";

                // Every event that passes the SQL conditions is loaded with all its columns and
                // then filtered in memory.
                while (drE.Read())
                {

                    // Reset for each row, so that the details of the previous row are never
                    // reused.
                    eventDetails = "";

                    if (drE["EventDetails"] != DBNull.Value)
                    {
                        // EventDetails must come back as a string; the cast throws otherwise, and
                        // the method then returns an empty list.
                        eventDetails = (string)drE["EventDetails"];
                    }

                    // With an empty filtersList, EventFilter returns true, so every scanned Id is
                    // listed.
                    if (EventFilter(eventDetails, filtersList))
                    {
                        // Id must come back as a 32-bit int for this unboxing to succeed.
                        eventId = (int)drE["Id"];

                        // idList is seeded with '-1' before the loop, so it is never empty here
                        // and every Id gets a leading comma. Example: Ids 12 and 40 give
                        // '-1','12','40'.
                        if (idList.Equals ("") == false)
                        {
                            idList += ",";
                        }

                        idList = idList + "'" + eventId.ToString() + "'";
                    }
                }

                // Released only after the reader is drained, since drE depends on this connection.
                owner.myDBManager.FreeDBConn(connidx);

                return idList;
            }
            catch
            {
                // Returns an empty list. getDataReader then adds no Id clause, so the counts cover
                // all events that pass its own conditions.
                owner.myDBManager.FreeDBConn(connidx);
                return "";
            }
           
        }
        /// <summary>
        /// Decides whether one event's XML details satisfy every filter. Each filter has the form
        /// key|alarmtype, with * allowed on either side. A filter is met when at least one Alarm
        /// under EventDetails matches it, and the event passes only when all filters are met.
        /// </summary>
        private Boolean EventFilter(string xml, List<string> filtersList)
        {

            XmlDocument doc;

            XmlNode node;

            String sKey = "";

            String sValue = "";

            string[] tokens;

            // One flag per filter, parallel to filtersList by index; all flags start false.
            bool[] b;

            int i = 0;

            try
            {
                //no filter!!
                if (filtersList.Count == 0)
                {
                    // No filters means the event passes without its text being parsed, so even
                    // empty details pass.
                    return true;
                }

                b = new bool[filtersList.Count];

                doc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the XML are not
                // fetched while the document loads.
                doc.XmlResolver = null;

                // Malformed or empty text throws here and lands in the catch, which returns true.
                doc.LoadXml(xml);

                // Only Alarm elements directly under a root named EventDetails are examined. If
                // there are none, every flag stays false and the event fails.
                foreach (XmlNode categoryNode in doc.SelectNodes("EventDetails/Alarm"))
                {
                    
                    // A missing Key or AlarmTypeKey child leaves node null, and reading InnerText
                    // then throws into the catch.
                    node = categoryNode.SelectSingleNode("Key");
                    sKey = node.InnerText;

                    node = categoryNode.SelectSingleNode("AlarmTypeKey");
                    sValue = node.InnerText ;

                    // Restarted for each alarm, so that i keeps pointing at the flag of the filter
                    // being tested.
                    i = 0;
                    foreach (string curFilter in filtersList)
                    {
                        // Only the filter tokens are trimmed; the Key and AlarmTypeKey text is
                        // compared as read, ordinally and case-sensitively. A filter without |
                        // yields one token, so tokens[1] throws and the catch passes the event.
                        tokens = curFilter.Split('|');

                        //yes: BOTH
                        if (tokens[0].ToString().Trim().Equals(sKey) && tokens[1].ToString().Trim().Equals(sValue))
                        {
                            // Flags are only ever set, never cleared, so a filter met by an
                            // earlier alarm stays met.
                            b[i] = true;
                        }                        
                        //yes: sensor ONLY 
                        if (tokens[0].ToString().Trim().Equals("*") && tokens[1].ToString().Trim().Equals(sValue))
                        {
                            // A * in the key position matches any Key with that alarm type. A *|*
                            // filter matches only an alarm whose Key or AlarmTypeKey text is
                            // itself *, since each branch compares the other side literally.
                            b[i] = true;
                        }
                        //yes: bug ONLY 
                        if (tokens[0].ToString().Trim().Equals(sKey) && tokens[1].ToString().Trim().Equals("*"))
                        {
                            // A * in the type position matches any alarm type for that Key.
                            b[i] = true;
                        }

                        // Advances once per filter, keeping b aligned with filtersList.
                        i++;

                    }///end for each filter
                }//end for each categoty

                //IF we got TRUE for all conditions
                for (int j = 0; j < b.Length; j++)
                {
                    // Example: filters S1|3 and *|7 tested against alarms (S1,3) and (S2,7) set
                    // both flags, so the method returns true. Without the second alarm, the second
                    // flag stays false and the event is dropped.
                    if (b[j] == false)
                    {
                        return false;
                    }
                }

                return true;
                
            }
            catch(Exception ex)
            {
                // Any failure while parsing or matching is logged, and the event is then treated
                // as passing.
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);

                // Returning true puts an event with unreadable details into the Id list.
                return true;
            }
            
        }



    }

}
