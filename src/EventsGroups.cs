/*
 * Builds an HTML report that counts closed events for each group classification and writes it to a
 * file. RunReport first calls getEventsIdFilterBy, which scans the events in the date range and
 * keeps the ids whose XML details pass every alarm filter, using EventFilter. getDataReader then
 * runs a grouped count query limited to those ids, to a duration range, and to optional
 * classification and group lists. Each result row is dispatched on its classification to one
 * eventscase method, which appends a table row to the shared _shtml buffer and adds its count to
 * one of five column totals. RunReport then writes the total row, the footer and the closing tags,
 * and releases the reader's connection.
 */
using System;
using System.Xml;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using ChartDirector;
using Microsoft.Win32;
using System.Data.SqlClient;

namespace DetectorThinClient
{
    //---------------------------------------------------------------------
    // EventsGroups: to define every details about this class
    //---------------------------------------------------------------------
    public class EventsGroups
    {
        /// <summary>
        /// Program instance whose log and database managers are called by every method here.
        /// </summary>
        Program owner;
        /// <summary>
        /// Path of the report file; RunReport creates or overwrites it through StreamWriter.
        /// </summary>
        string htmlfileName;
        string ModelName;
        /// <summary>
        /// Opened at the start of RunReport. It is closed at the normal end of RunReport, in
        /// RunReport's catch, and in the catch of every row writer.
        /// </summary>
        StreamWriter htmlfile;
        /// <summary>
        /// Reader of the grouped count query, set by getDataReader and advanced by RunReport. The
        /// row writers read the NN column of its current row, so they can only be called between a
        /// true Read and the next Read.
        /// </summary>
        SqlDataReader dr = null;
        /// <summary>
        /// Whole HTML text of the report, built in memory by RunReport and its helpers and written
        /// to the file in one WriteLine near the end. It is public, so the caller can read the same
        /// text after the run.
        /// </summary>
        public string _shtml = "";
        /// <summary>
        /// Sum of NN over every row read, printed after the table. It is set only by this
        /// initializer, so repeated RunReport calls on one instance keep adding to it.
        /// </summary>
        int TotalCount = 0;
        /// <summary>
        /// Totals of the five count columns in header order: 0 TRUE, 1 FALSE, 2 OTHER, 3 IGNOR, 4
        /// Not classified. Each row writer adds its NN at the index of the column it fills. Like
        /// TotalCount, it is not reset between runs on the same instance.
        /// </summary>
        int[] TotalCountGroups = new int[5];
        /// <summary>
        /// Connection slot taken in getDataReader. It is copied to the caller's ref parameter only
        /// after the reader has opened.
        /// </summary>
        int connidx = -1;
        /// <summary>
        /// Comma-separated list of quoted ids from getEventsIdFilterBy, which headed by '-1'
        /// whenever a scan ran; it feeds the Id in clause of the main query.
        /// </summary>
        string _filteredIdList = "";

        //---------------------------------------------------------------------
        // EventsGroups: to define every details about this function
        //---------------------------------------------------------------------
        public EventsGroups(Program obj, string filename, string Modeln)
        {
            // Only stores the three values. The report file and the database connections are
            // opened later, by RunReport and the helpers it calls.
            owner = obj;
            ModelName = Modeln;
            htmlfileName = filename;
        }
        //----------------------------------------------------------------------
        //  runReport : 
        //----------------------------------------------------------------------
        public bool RunReport(DateTime fromDate, DateTime toDate, List<string> FiltersList, int fromTimeSpan, int toTimeSpan, string userClassification, string groups)
        {
            // Classification of the current row. -1 stands for a database null and selects the
            // "null" row writer.
            int EventGroupClassification = -1;
            // Set by getDataReader to the slot that holds the reader's connection; freed after the
            // last row has been read.
            int conidx = -1;

            // Any exception in the steps below closes the file, is logged, and makes RunReport
            // return false. A true result means every step reached the final Close.
            try
            {
                //--------------------------------------------------------------------------------------------------------------------
                // create the statist file anyway
                //--------------------------------------------------------------------------------------------------------------------
                htmlfile = new StreamWriter(htmlfileName);

                // ------------------------------------------------------------
                // create the list of event Ids that pass this filter
                // ------------------------------------------------------------
                _filteredIdList = getEventsIdFilterBy(fromDate, toDate, FiltersList);

                // ------------------------------------------------------------
                // create main query
                // ------------------------------------------------------------
                getDataReader(fromDate, toDate, fromTimeSpan, toTimeSpan, ref conidx, _filteredIdList, userClassification, groups);

                //--------------------------------------------------------------------------------------------------------------------
                // Make statistics
                //--------------------------------------------------------------------------------------------------------------------
                _shtml = "<hr width = '100%' >";
                // The title and the filter lines are appended before the table header, so they
                // appear above the table in the file.
                _shtml = _shtml + "<H1> Report 4 : Events classification by group</H1>";

                // Each filter string is printed as given, in the "key|alarm type" form that
                // EventFilter splits. With an empty list, nothing is printed.
                if ((FiltersList.Count > 0))
                {
                    _shtml = _shtml + "Filter:</p>";

                    for (int i = 0; i <= FiltersList.Count - 1; i++)
                    {
                        _shtml = _shtml + FiltersList[i].ToString() + " </p>";
                    }
                }

                // ------------------------------------------------------------
                // Write the header
                // ------------------------------------------------------------
                writeTableHeader();

                // ------------------------------------------------------------
                // Loop on all event to-date
                // ------------------------------------------------------------
                while (dr.Read())
                {
                    // Each reader row becomes one table row. The case method fills the eight cells
                    // between this opening tag and the closing tag below.
                    _shtml = _shtml + "<tr>";

                    // A null classification is mapped to -1 so that it reaches its own case;
                    // otherwise the int cast would throw on DBNull.
                    if (!((dr["EventGroupClassification"] == System.DBNull.Value)))
                    {
                        // The column comes from the grouped query as a SQL int, so the unboxing
                        // cast to int matches its type.
                        EventGroupClassification = (int)dr["EventGroupClassification"];
                    }
                    else
                    {
                        EventGroupClassification = -1;
                    }

                    // NN is added to the grand total before the switch. A classification outside
                    // -1 to 18 therefore still counts here, but it gets an empty row and no column
                    // total. Example: rows (2, NN 5) and (25, NN 3) print Total count 8, while the
                    // column totals sum to 5.
                    TotalCount = TotalCount + (int)dr["NN"];
                    // Cases -1 and 0 fill Not classified; 2, 9, 10, 12, 13 and 14 fill TRUE; 7 and
                    // 8 fill FALSE; 3, 4, 5, 6, 11, 16 and 17 fill OTHER; 1, 15 and 18 fill IGNOR.
                    // Each writer also adds its count to the matching TotalCountGroups index.
                    switch (EventGroupClassification)
                    {
                        case -1:
                            eventscase_m1(ref _shtml); // null
                            break;
                        case 0:
                            eventscase_0(ref _shtml); // "0"
                            break;
                        case 1:
                            eventscase_1(ref _shtml); // "Online sensors maintanance"
                            break;
                        case 2:
                            eventscase_2(ref _shtml); // "Online sensors dirt"
                            break;
                        case 3:
                            eventscase_3(ref _shtml); // "Online sensors faults"
                            break;
                        case 4:
                            eventscase_4(ref _shtml); // "Site work"
                            break;
                        case 5:
                            eventscase_5(ref _shtml); // "Site electricity fault"
                            break;
                        case 6:
                            eventscase_6(ref _shtml); // "Communication fault"
                            break;
                        case 7:
                            eventscase_7(ref _shtml); // "Wrong detectors setup"
                            break;
                        case 8:
                            eventscase_8(ref _shtml); // "Operational parameters influence"
                            break;
                        case 9:
                            eventscase_9(ref _shtml); // "Water supply"
                            break;
                        case 10:
                            eventscase_10(ref _shtml); // "TRUE Event"
                            break;
                        case 11:
                            eventscase_11(ref _shtml); // "Trend event"
                            break;
                        case 12:
                            eventscase_12(ref _shtml); // "Unknown event"
                            break;
                        case 13:
                            eventscase_13(ref _shtml); // "Network works"
                            break;
                        case 14:
                            eventscase_14(ref _shtml); // "Network fault"
                            break;
                        case 15:
                            eventscase_15(ref _shtml); // "Software bug"
                            break;
                        case 16:
                            eventscase_16(ref _shtml); // "Ignore Smart Detector"
                            break;
                        case 17:
                            eventscase_17(ref _shtml); // "Operational"
                            break;
                        case 18:
                            eventscase_18(ref _shtml); // "Learning"
                            break;
                    }

                    // The row is closed here even when no case matched, which yields an empty row
                    // for an unknown classification.
                    _shtml = _shtml + "</tr>";
                }

                // ------------------------------------------------------------
                // Write the total row
                // ------------------------------------------------------------
                eventscase_total(ref _shtml);

                // ------------------------------------------------------------
                // Write the footer
                // ------------------------------------------------------------
                writeTableFooter();

                // ------------------------------------------------------------
                // End of HTML
                // ------------------------------------------------------------
                htmlfile.WriteLine(_shtml);
                htmlfile.Flush();
                // Only the closing body and html tags are written after the buffer; whatever
                // _shtml holds has already been written just before them.
                htmlfile.WriteLine("</body>");
                htmlfile.WriteLine("</html>");
                htmlfile.Flush();
                // The file is closed before the connection slot is freed, so a failure in
                // FreeDBConn still leaves a complete file on disk.
                htmlfile.Close();

                // Returns the slot that getDataReader handed over through conidx. The reader dr
                // was opened on that connection.
                owner.myDBManager.FreeDBConn(conidx);

            }
            catch (Exception e)
            {
                // htmlfile stays null only if no writer was ever created on this instance, for
                // example when the very first StreamWriter constructor throws on a bad path.
                if (htmlfile != null) htmlfile.Close();
                // Logged with level 4 and the class, method and thread names, the same pattern
                // used by the catch blocks throughout this file.
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }

            return true;

        }

        //------------------------------------------------------------------
        //  Retrieve SQL Reader
        //  This will retrieve row coresponding to query to be executed
        //  The row are ordered by group classification
        //------------------------------------------------------------------
        private bool getDataReader(DateTime fromDate, DateTime toDate, int fromTimeSpan, int ToTimeSpan, ref int conIdx, string filteredIdList, string userClassification, string groups)
        {

            string SQLString = "";

            try
            {
                // Reset first, so that every early false return leaves the caller with -1 and
                // nothing to free.
                conIdx = -1;
                // Counts events per EventGroupClassification; NN is the count column that
                // RunReport and the row writers read. The status range 4 to 7 and the conditions
                // that follow repeat those in getEventsIdFilterBy, so the id list and this query
                // cover the same set of events.
                SQLString = "Select count(*) as NN,EventGroupClassification from ModelEvents with(nolock) where (Eventstatus >= 4 and Eventstatus <= 7) ";
                // Both date bounds are exclusive and apply only to PendingTimeStamp. Example: from
                // 00:00:00 excludes an event pending at exactly 00:00:00.
                SQLString = SQLString + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                SQLString = SQLString + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                SQLString = SQLString + " and EventDetails is not null ";
                SQLString = SQLString + " and DATALENGTH(EventDetails) > 5 ";
                SQLString = SQLString + " and EventSeverity >=0 ";
                // The minutes from PendingTimeStamp to CloseTimeStamp must lie in the inclusive
                // range fromTimeSpan to ToTimeSpan. DateDiff counts minute boundaries crossed, so
                // 09:59:50 to 10:00:10 counts as 1. A null CloseTimeStamp gives a null difference,
                // which fails both comparisons and drops the row.
                SQLString = SQLString + " and DateDiff(mi,PendingTimeStamp, CloseTimeStamp) >=" + fromTimeSpan.ToString();
                SQLString = SQLString + " and DateDiff(mi,PendingTimeStamp, CloseTimeStamp) <=" + ToTimeSpan.ToString();

                // An empty list, which is the error result of getEventsIdFilterBy, adds no Id
                // condition. Any list built by a scan holds at least '-1', so the in clause is
                // never empty.
                if (!(filteredIdList.Equals("")))
                {
                    SQLString = SQLString + " and Id in (" + filteredIdList + ")";
                }

                // The list is appended as it stands after "In", so it must carry its own
                // parentheses, e.g. "(1,2)" or "('1','2')".
                if (!(userClassification.Equals("")))
                {
                    // A list holding any character outside the accepted set ends the method with
                    // false before a connection is taken.
                    if (!isSafeInList(userClassification))
                    {
                        return false;
                    }
                    SQLString = SQLString + " and UserClassification In " + userClassification;
                }

                // Same shape and same character check as the classification list, applied to the
                // EventGroupClassification column.
                if (!(groups.Equals("")))
                {
                    if (!isSafeInList(groups))
                    {
                        return false;
                    }
                    SQLString = SQLString + " and EventGroupClassification In " + groups;
                }
                // Grouping gives one row per classification value, and null forms its own group.
                // Ascending order puts the null group first in SQL Server, so the table starts
                // with the "null" row and then rises through 0 to 18.
                SQLString = SQLString + " Group by EventGroupClassification";

                SQLString = SQLString + " Order by EventGroupClassification";

                // The first argument is a caller label passed to the pool. The slot goes to the
                // field and is reported to the caller only after the reader opens.
                connidx = owner.myDBManager.GetFreeDBConn("getDataReader", ModelName);
                // -1 means no slot could be taken, so there is nothing to free.
                if (connidx == -1)
                {
                    return false;
                }

                // If the reader cannot be opened, the slot is returned at once, because conIdx
                // still holds -1 and the caller would never free it.
                if (!owner.myDBManager.GetDataReader(SQLString, connidx, ref dr))
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }

                // From here on, the caller owns the slot and must free it once it has finished
                // reading dr.
                conIdx = connidx;

                return true;
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }

        }
        //--------------------------------------------------------------
        // isSafeInList: an "In" list may hold only values, commas and brackets
        //--------------------------------------------------------------
        private bool isSafeInList(string list)
        {
            // Accepts only digits, commas, parentheses, single quotes, minus signs and spaces; an
            // empty string passes. Example: "('3','-1')" passes, while "(3;4)" fails at the
            // semicolon.
            foreach (char ch in list)
            {
                if (!((ch >= '0' && ch <= '9') || ch == ',' || ch == '(' || ch == ')' || ch == '\'' || ch == '-' || ch == ' '))
                {
                    return false;
                }
            }
            return true;
        }
        //--------------------------------------------------------------
        // WriteHeader
        //--------------------------------------------------------------
        private void writeTableHeader()
        {
            try
            {
                // The header is appended to _shtml like everything else; nothing reaches the file
                // until RunReport writes the buffer.
                _shtml = _shtml + "<hr width = '100%' >";
                _shtml = _shtml + "<p>";
                _shtml = _shtml + "<table border='1'  BORDERCOLOR=GRAY>";
                _shtml = _shtml + "<tr>";
                // The eight header cells fix the order that every row writer follows: number,
                // cause, the five count columns matching TotalCountGroups 0 to 4, then sub
                // classification. The widths add up to 100 percent: 10+30+5×10+20.
                _shtml = _shtml + "<th align = \"left\" bgcolor='#EEEEEE' style='width: 10%;'>No</th>";
                _shtml = _shtml + "<th align = \"left\" bgcolor='#EEEEEE' style='width: 30%;'>Event cause</th>";
                _shtml = _shtml + "<th align = \"center\" bgcolor='#EEEEEE' style='width: 10%;'>TRUE (Learning)</th>";
                _shtml = _shtml + "<th align = \"center\" bgcolor='#EEEEEE' style='width: 10%;'>FALSE (Learning)</th>";
                _shtml = _shtml + "<th align = \"center\" bgcolor='#EEEEEE' style='width: 10%;'>OTHER (Not Learning)</th>";
                _shtml = _shtml + "<th align = \"center\" bgcolor='#EEEEEE' style='width: 10%;'>IGNOR (Not Learning)</th>";
                _shtml = _shtml + "<th align = \"center\" bgcolor='#EEEEEE' style='width: 10%;'>Not classified (Not Learning)</th>";
                _shtml = _shtml + "<th align = \"center\" bgcolor='#EEEEEE' style='width: 20%;'>Sub classification</th>";
                _shtml = _shtml + "</tr>";
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return;
            }
        }
        //--------------------------------------------------------------
        // WriteFooter
        //--------------------------------------------------------------
        private void writeTableFooter()
        {
            try
            {
                //--------------------------------------------------------------
                // close the table and write the total count
                //--------------------------------------------------------------
                _shtml = _shtml + "</table>";

                // TotalCount is printed after the table has closed, as plain text outside any
                // cell.
                _shtml = _shtml + "Total count:" + TotalCount.ToString();

            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return;
            }
        }
        //--------------------------------------------------------------
        // Total
        //--------------------------------------------------------------
        private string eventscase_total(ref string _shtml)
        {
            // The parameter _shtml shadows the field of the same name. RunReport passes the field
            // by ref, so appending to the parameter updates the field.
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the totals of the table in a new row
                //--------------------------------------------------------------
                tmp = tmp + "<td>Total</td>";
                // The blank second cell lines the totals up under the five count columns that
                // follow.
                tmp = tmp + "<td> </td>";
                // Each cell shows one column total, in header order. Example: TRUE rows with 5 and
                // 7 give 12 here.
                tmp = tmp + "<td align = \"center\">" + TotalCountGroups[0].ToString() + " </td>";
                tmp = tmp + "<td align = \"center\">" + TotalCountGroups[1].ToString() + " </td>";
                tmp = tmp + "<td align = \"center\">" + TotalCountGroups[2].ToString() + " </td>";
                tmp = tmp + "<td align = \"center\">" + TotalCountGroups[3].ToString() + " </td>";
                tmp = tmp + "<td align = \"center\">" + TotalCountGroups[4].ToString() + " </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                // The updated buffer is both stored through ref and returned; RunReport uses only
                // the ref effect.
                _shtml = _shtml + tmp;
                return _shtml;
            }
            catch (Exception e)
            {
                // An exception closes the report file and is logged, and the buffer is returned.
                // RunReport continues, its next write to the closed file throws, and RunReport's
                // catch returns false.
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }

        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_m1(ref string _shtml)
        {
            // The cells are collected in tmp and appended only after all eight are built, so an
            // exception while building them leaves _shtml unchanged.
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td>null</td>";
                tmp = tmp + "<td>Not classified</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                // NN comes from count(*), so a grouped row always holds an integer there; the null
                // branch writes an empty cell instead.
                if (!((dr["NN"] == System.DBNull.Value)))
                {
                    // In this row the count goes in the fifth count column, Not classified.
                    tmp = tmp + "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                }
                else
                {
                    tmp = tmp + "<td align = \"center\"> </td>";
                }
                // The sub classification cell is empty for unclassified rows.
                tmp = tmp + "<td align = \"center\"> </td>";
                _shtml = _shtml + tmp;
                // The index must stay equal to the column the count was written in, or the total
                // row would not add up its own column. Example: a null row with 4 and a 0 row with
                // 6 give a Not classified total of 10.
                TotalCountGroups[4] = TotalCountGroups[4] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }

        }
        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_0(ref string _shtml)
        {
            // Same layout as the null row, except that the number cell shows 0. Both rows add to
            // column index 4.
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td>0</td>";
                tmp = tmp + "<td>Not classified</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                if (!((dr["NN"] == System.DBNull.Value)))
                {
                    tmp = tmp + "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                }
                else
                {
                    tmp = tmp + "<td align = \"center\"> </td>";
                }
                tmp = tmp + "<td align = \"center\"> </td>";
                _shtml = _shtml + tmp;
                // Shares index 4 with the null row, so their counts add up in a single Not
                // classified total.
                TotalCountGroups[4] = TotalCountGroups[4] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }
        }

        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_1(ref string _shtml)
        {
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td align = \"left\">1</td>";
                tmp = tmp + "<td align = \"left\">Online sensors maintanance</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                // The count goes in the fourth count column, IGNOR, at index 3, which matches the
                // total updated below.
                tmp = tmp + "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                // The sub classification text is fixed for each case and does not come from the
                // database.
                tmp = tmp + "<td align = \"center\">Maintanance</td>";
                _shtml = _shtml + tmp;
                // A double-counting risk exists only if another writer touches the same index for
                // the same classification; each classification has exactly one writer here.
                TotalCountGroups[3] = TotalCountGroups[3] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }
        }
        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_2(ref string _shtml)
        {
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td align = \"left\">2</td>";
                tmp = tmp + "<td align = \"left\">Online sensors dirt</td>";
                // The count goes in the first count column, TRUE, which corresponds to
                // TotalCountGroups[0].
                tmp = tmp + "<td align = \"center\" >" + ((int)dr["NN"]).ToString() + "</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\">Infrastructure</td>";
                _shtml = _shtml + tmp;
                // Adds to the TRUE total, alongside classifications 9, 10, 12, 13 and 14.
                TotalCountGroups[0] = TotalCountGroups[0] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }
        }
        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_3(ref string _shtml)
        {
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td>3</td>";
                tmp = tmp + "<td>Online sensors faults</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                // The count goes in the third count column, OTHER, which corresponds to
                // TotalCountGroups[2].
                tmp = tmp + "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\">Infrastructure</td>";
                _shtml = _shtml + tmp;
                // Adds to the OTHER total shared by classifications 3, 4, 5, 6, 11, 16 and 17.
                TotalCountGroups[2] = TotalCountGroups[2] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }
        }
        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_4(ref string _shtml)
        {
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td>4</td>";
                tmp = tmp + "<td>Site work</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                // OTHER column again, at index 2 below; only the labels differ from the
                // classification 3 row.
                tmp = tmp + "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\">Maintanance</td>";
                _shtml = _shtml + tmp;
                TotalCountGroups[2] = TotalCountGroups[2] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }
        }
        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_5(ref string _shtml)
        {
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td>5</td>";
                tmp = tmp + "<td>Site electricity fault</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                // OTHER column, index 2; the sub classification reads Infrastructure, like rows 2,
                // 3, 9 and 14.
                tmp = tmp + "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\">Infrastructure</td>";
                _shtml = _shtml + tmp;
                TotalCountGroups[2] = TotalCountGroups[2] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }
        }
        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_6(ref string _shtml)
        {
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td>6</td>";
                tmp = tmp + "<td>Communication fault</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                // OTHER column, index 2, with its own Communication sub classification.
                tmp = tmp + "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\">Communication</td>";
                _shtml = _shtml + tmp;
                TotalCountGroups[2] = TotalCountGroups[2] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }
        }
        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_7(ref string _shtml)
        {
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td>7</td>";
                tmp = tmp + "<td>Wrong detectors setup</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                // The count goes in the second count column, FALSE, which corresponds to
                // TotalCountGroups[1].
                tmp = tmp + "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\">Wrong setup</td>";
                _shtml = _shtml + tmp;
                // Only classifications 7 and 8 feed the FALSE total.
                TotalCountGroups[1] = TotalCountGroups[1] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }
        }
        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_8(ref string _shtml)
        {
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td>8</td>";
                tmp = tmp + "<td>Operational parameters influence</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                // FALSE column, index 1, like classification 7.
                tmp = tmp + "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\">Operational change</td>";
                _shtml = _shtml + tmp;
                TotalCountGroups[1] = TotalCountGroups[1] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }
        }
        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_9(ref string _shtml)
        {
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td>9</td>";
                tmp = tmp + "<td>Water supply</td>";
                // TRUE column, index 0, like classification 2.
                tmp = tmp + "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\">Infrastructure</td>";
                _shtml = _shtml + tmp;
                TotalCountGroups[0] = TotalCountGroups[0] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }
        }
        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_10(ref string _shtml)
        {
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td>10</td>";
                tmp = tmp + "<td>TRUE Event</td>";
                // TRUE column, index 0; the sub classification reads Defined.
                tmp = tmp + "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\">Defined</td>";
                _shtml = _shtml + tmp;
                TotalCountGroups[0] = TotalCountGroups[0] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }
        }
        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_11(ref string _shtml)
        {
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td>11</td>";
                tmp = tmp + "<td>Trend event</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                // OTHER column, index 2; the sub classification reads Infra/def.
                tmp = tmp + "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\">Infra/def</td>";
                _shtml = _shtml + tmp;
                TotalCountGroups[2] = TotalCountGroups[2] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }
        }
        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_12(ref string _shtml)
        {
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td>12</td>";
                tmp = tmp + "<td>Unknown event</td>";
                // TRUE column, index 0; the sub classification reads Undefined.
                tmp = tmp + "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\">Undefined</td>";
                _shtml = _shtml + tmp;
                TotalCountGroups[0] = TotalCountGroups[0] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }
        }
        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_13(ref string _shtml)
        {
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td>13</td>";
                tmp = tmp + "<td>Network works</td>";
                // TRUE column, index 0, with the Maintanance sub classification also used by rows
                // 1 and 4.
                tmp = tmp + "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\">Maintanance</td>";
                _shtml = _shtml + tmp;
                TotalCountGroups[0] = TotalCountGroups[0] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }
        }
        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_14(ref string _shtml)
        {
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td>14</td>";
                tmp = tmp + "<td>Network fault</td>";
                // TRUE column, index 0; the sub classification reads Infrastructure.
                tmp = tmp + "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\">Infrastructure</td>";
                _shtml = _shtml + tmp;
                TotalCountGroups[0] = TotalCountGroups[0] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }
        }
        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_15(ref string _shtml)
        {
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td>15</td>";
                tmp = tmp + "<td>Software bug</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                // IGNOR column, index 3, like classifications 1 and 18.
                tmp = tmp + "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\">Bug</td>";
                _shtml = _shtml + tmp;
                TotalCountGroups[3] = TotalCountGroups[3] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }
        }
        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_16(ref string _shtml)
        {
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td>16</td>";
                tmp = tmp + "<td>Ignore Smart Detector</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                // OTHER column, index 2; the sub classification reads Calibration, as in row 18.
                tmp = tmp + "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\">Calibration</td>";
                _shtml = _shtml + tmp;
                TotalCountGroups[2] = TotalCountGroups[2] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }
        }
        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_17(ref string _shtml)
        {
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td>17</td>";
                tmp = tmp + "<td>Operational</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                // OTHER column, index 2; the sub classification reads Cleaning.
                tmp = tmp + "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\">Cleaning</td>";
                _shtml = _shtml + tmp;
                TotalCountGroups[2] = TotalCountGroups[2] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }
        }
        //--------------------------------------------------------------
        // Cases
        //--------------------------------------------------------------
        private string eventscase_18(ref string _shtml)
        {
            string tmp = "";

            try
            {
                //--------------------------------------------------------------
                //write the cells of this group in the current row
                //--------------------------------------------------------------
                tmp = tmp + "<td>18</td>";
                tmp = tmp + "<td>Learning</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                // IGNOR column, index 3; the sub classification reads Calibration, as in row 16
                // even though the two rows sit in different count columns.
                tmp = tmp + "<td align = \"center\">" + ((int)dr["NN"]).ToString() + "</td>";
                tmp = tmp + "<td align = \"center\"> </td>";
                tmp = tmp + "<td align = \"center\">Calibration</td>";
                _shtml = _shtml + tmp;
                // The last case writer. Together with rows 1 and 15, it makes up the whole IGNOR
                // total.
                TotalCountGroups[3] = TotalCountGroups[3] + (int)dr["NN"];
                return _shtml;
            }
            catch (Exception e)
            {
                htmlfile.Close();
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return _shtml;
            }
        }

        //------------------------------------------------------------------
        //  getEventsIdFilterBy  
        //------------------------------------------------------------------
        private string getEventsIdFilterBy(DateTime fromDate, DateTime toDate, List<string> filtersList)
        {
            // Result list in SQL literal form, e.g. "'-1','12','40'", ready to be placed inside
            // "Id in (...)".
            string IDFiltered = "";
            int conidx = -1;
            string SQLString = "";
            // A local reader that hides the field dr, so this scan leaves alone the grouped reader
            // that getDataReader opens afterwards.
            SqlDataReader dr = null;
            bool RetVal = false;
            string XmlDetails = "";
            int ID;

            try
            {
                // Uses the same status, date, details and severity conditions as the main query,
                // but without the duration, classification and group conditions; those apply later
                // through the main query, which also filters by Id. Only EventDetails and Id are
                // read from the selected columns.
                SQLString = "Select * from [dbo].[ModelEvents] with(nolock) where (Eventstatus = 4 OR Eventstatus = 5 OR Eventstatus = 6 OR Eventstatus = 7) ";
                SQLString = SQLString + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                SQLString = SQLString + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                SQLString = SQLString + " and EventDetails is not null ";
                SQLString = SQLString + " and DATALENGTH(EventDetails) > 5 ";
                SQLString = SQLString + " and EventSeverity >=0 ";

                conidx = owner.myDBManager.GetFreeDBConn("getEventsIdFilterBy-" + ModelName, ModelName);
                if (conidx == -1)
                {
                    // With no connection, the list is just '-1', so the main query is restricted
                    // to Id in ('-1').
                    return "'-1'";
                }
                RetVal = owner.myDBManager.GetDataReader(SQLString, conidx, ref dr);
                if (!(RetVal == true))
                {
                    owner.myDBManager.FreeDBConn(conidx);
                    return "'-1'";
                }

                // The '-1' seed keeps the list non-empty when no event passes, so the main query
                // gets Id in ('-1') rather than an empty in list. Because of the seed, the check
                // below always adds a comma before each id.
                IDFiltered = "'-1'";
                // Loop on all events in the date range
                while (dr.Read())
                {
                    // Reset the details of this event
                    XmlDetails = "";

                    // Get the event details in XML format
                    if (!(dr["EventDetails"] == System.DBNull.Value))
                    {
                        // The XML text of the event; it stays empty for a null column, a case the
                        // query's not-null condition already excludes.
                        XmlDetails = (string)dr["EventDetails"];
                    }
                    // Apply filter on the xml details
                    if (EventFilter(XmlDetails, filtersList))
                    {
                        // Id is read only for events that pass, and each one is added in single
                        // quotes to match the quoted seed.
                        ID = (int)dr["Id"];

                        if (!(IDFiltered.Equals("")))
                        {
                            IDFiltered = IDFiltered + ",";
                        }

                        IDFiltered = IDFiltered + "'" + ID.ToString() + "'";
                    }
                }


                // Close DB
                owner.myDBManager.FreeDBConn(conidx);

                // Example: of events 12, 15 and 40, if 12 and 40 pass, the result is
                // "'-1','12','40'".
                return IDFiltered;

            }
            catch
            {
                // Any exception frees the slot and returns an empty string. getDataReader then
                // adds no Id condition, so the report counts events regardless of the alarm
                // filters.
                owner.myDBManager.FreeDBConn(conidx);
                return "";
            }

        }
        //---------------------------------------------------------------------
        // EventFilter: true when the event details match every filter
        //---------------------------------------------------------------------
        private bool EventFilter(string xml, List<string> filtersList)
        {
            XmlDocument xdoc;
            XmlNode xNode;
            string Key = "";
            string AlarmTypeKey = "";
            string[] FilterDetails;
            bool[] FilterFind;
            int i = 0;


            // Filters are combined with AND and alarms with OR: each filter must be met by at
            // least one Alarm element under EventDetails. FilterFind keeps one flag per filter,
            // set by any matching alarm and never cleared.
            try
            {

                // ---------------------------------------------
                // If no filter => do not filter (necessary for older version compatiblity)
                // ---------------------------------------------
                if (filtersList.Count == 0)
                {
                    // With no filters, every event passes, and getEventsIdFilterBy then lists
                    // every event in the date range.
                    return true;
                }

                // ---------------------------------------------
                // Create FilterFind array
                // ---------------------------------------------
                FilterFind = new bool[filtersList.Count];

                // ---------------------------------------------
                // Read XML document 
                // ---------------------------------------------
                xdoc = new XmlDocument();
                // A null XmlResolver stops LoadXml from resolving external resources such as a
                // referenced DTD.
                xdoc.XmlResolver = null;
                // Malformed or empty text makes LoadXml throw; the catch then logs it and passes
                // the event.
                xdoc.LoadXml(xml);

                // ---------------------------------------------
                //  Do initial treatement Read all alarm in XML
                // ---------------------------------------------
                foreach (XmlNode node in xdoc.SelectNodes("EventDetails/Alarm"))
                {
                    // Read infos
                    xNode = node.SelectSingleNode("Key"); Key = xNode.InnerText;
                    // A missing Key or AlarmTypeKey child makes SelectSingleNode return null and
                    // InnerText throw, which also ends in the catch and passes the event.
                    xNode = node.SelectSingleNode("AlarmTypeKey"); AlarmTypeKey = xNode.InnerText;

                    // test
                    i = 0;
                    // i follows the filter's position in filtersList, so each flag in FilterFind
                    // belongs to the filter at the same index.
                    foreach (string Filter in filtersList)
                    {
                        // Each filter has the form "key|alarm type". A filter without '|' has no
                        // element 1, so the comparison below throws and the catch passes the
                        // event.
                        FilterDetails = Filter.Split('|');

                        // Both parts are trimmed, then compared ordinally and case-sensitively
                        // with the alarm's values.
                        if (FilterDetails[0].ToString().Trim().Equals(Key) && FilterDetails[1].ToString().Trim().Equals(AlarmTypeKey))
                        {
                            FilterFind[i] = true;
                        }
                        // A star for the key matches any key with that alarm type. Example: filter
                        // "*|T2" is met by an alarm with key B and type T2.
                        if (FilterDetails[0].ToString().Trim().Equals("*") && FilterDetails[1].ToString().Trim().Equals(AlarmTypeKey))
                        {
                            FilterFind[i] = true;
                        }
                        // A star for the type matches any alarm type under that key. Example:
                        // "A|*" is met by alarms (A, T1) and (A, T5).
                        if (FilterDetails[0].ToString().Trim().Equals(Key) && FilterDetails[1].ToString().Trim().Equals("*"))
                        {
                            FilterFind[i] = true;
                        }
                        i++;
                    }
                }

                // Test all find
                for (int j = 0; j < FilterFind.Length; j++)
                {
                    // A single filter met by no alarm fails the whole event. Example: filters
                    // "A|T1" and "*|T2" against alarms (A, T1) and (C, T3) leave the second flag
                    // false, so the result is false.
                    if (FilterFind[j] == false)
                    {
                        return false;
                    }
                }

                return true;

            }
            catch (Exception e)
            {
                // One line is logged for each event whose details fail here, so a batch of
                // unreadable details produces one log line per event scanned.
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                // Something is going wrong show the event inconditionally
                return true;
            }

        }

    }
}
