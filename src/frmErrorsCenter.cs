/*
 * Builds an HTML alarm report from the newest open event of each model and shows it in an embedded
 * WebBrowser. On Load, the form deletes the previous report file, calls reportCurrentEvents to
 * query each model's database and write a fresh file at the same fixed path, and then navigates
 * the browser to that file. reportCurrentEvents borrows one connection per model from
 * owner.myDBManager and hands it back after reading. Each Alarm element inside an event's
 * EventDetails XML becomes one table row, colored by the event's severity.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Data.SqlClient;

namespace DetectorThinClient
{
    public class frmErrorsCenter : Form
    {
        private Program owner;
        private WebBrowser webBrowser1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public frmErrorsCenter(Program obj)
        {
            owner = obj;
            InitializeComponent();
        }

        /// <summary>
        /// Removes the old report before regenerating it; File.Delete does nothing when the file is
        /// absent but throws if the folder does not exist.
        /// </summary>
        private void frmErrorsCenter_Load(object sender, EventArgs e)
        {
            string fileName = "C:\\DetectorThinClient\\Alarms\\Report.html";
            File.Delete(fileName);
            // change the cursor to hour glass
            Cursor.Current = Cursors.WaitCursor;
            string htmlString = reportCurrentEvents();
            webBrowser1.ScriptErrorsSuppressed = true;
            HtmlDocument dokument = webBrowser1.Document;
            // The browser loads the file written by reportCurrentEvents, not the returned string,
            // so the write has to finish before this call.
            webBrowser1.Navigate(fileName);
            webBrowser1.Refresh();
        }

        /// <summary>
        /// Returns the report as an HTML string and also writes it to the fixed path. The closing
        /// tags and the file write run even when the model loop throws, so a partial table is still
        /// produced.
        /// </summary>
        public string reportCurrentEvents()
        {
            string dbCmd = "";
            int conIndex = -1;
            //create the html file
            string fileName = "C:\\DetectorThinClient\\Alarms\\Report.html";

            SqlDataReader dr = null;
            bool GetDataSucc = false;
            string color = "";
            string html = "";
            string heartBeatStr = "";
            //Create progress indicator win
            frmProgressIndicator prgInd = new frmProgressIndicator();
					

            try
            {
                // set the report skeleton
                html = "<html>";
                html += "<header></header><body>";
                html += "<table border = 1>";
                html += "<tr>";
                html += "<th>Model</th>";
                html += "<th>Severity</th>";
                html += "<th>AlarmType</th>";
                html += "<th>AlarmKey</th>";
                html += "<th>StartTime</th>";
                html += "<th>TriggerTime</th>";
                html += "<th>Description</th>";
                html += "</tr>";
                prgInd.Show();
                // The bar runs from 0 to the model count plus one, and each model's array index is
                // shown as its position, so a model skipped for a null name or a missing database
                // leaves the bar where it was.
                prgInd.SetProgressBarLimits(0, owner.myDataRepository.Models.Length + 1);

                for (int mi = 0; mi < owner.myDataRepository.Models.Length; mi++)
                {
                    if (owner.myDataRepository.Models[mi].Name != null)
                    {
                        if (owner.myDBManager.DBExists(owner.myDataRepository.Models[mi].Name))
                        {
                            prgInd.SetProgressBarValue(mi, owner.myDataRepository.Models[mi].Name);
                            // A result of -1 means no free connection was available, which is
                            // logged here.
                            conIndex = owner.myDBManager.GetFreeDBConn("ErrorsFindser", owner.myDataRepository.Models[mi].Name);
                            if (conIndex == -1)
                            {
                                owner.myLogManager.AddLine2LogFile("Unable to get free DB connection for model " + owner.myDataRepository.Models[mi].Name, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Error, Thread.CurrentThread.Name);
                            }

                            // get the latest open event for this model
                            dbCmd = "SELECT top 1 * from ModelEvents with(nolock) where EventStatus = 1 or EventStatus = 2 order by PendingTimeStamp desc ";
                            // The query returns at most one row per model: the event with status 1
                            // or 2 that has the latest PendingTimeStamp.
                            GetDataSucc = owner.myDBManager.GetDataReader(dbCmd, conIndex, ref dr);
                            if (GetDataSucc)
                            {
                                // read the events table
                                if (dr.HasRows)
                                {
                                    while (dr.Read())
                                    {
                                        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                                        // EventDetails must be well-formed XML; otherwise LoadXml
                                        // throws, which ends the loop for every remaining model.
                                        doc.LoadXml(dr["EventDetails"].ToString());
                                        if (dr["EventSeverity"] != null)
                                        { 
                                        // Severity 0 to 3 picks a cell background, with 0 meaning
                                        // none. Any other value leaves color as it was set for an
                                        // earlier model's event, because color is not reset
                                        // between events.
                                        switch ( dr["EventSeverity"].ToString())
                                            {
                                                case "0":
                                                    color = "";
                                                    break;
                                                case "1":
                                                    color = "bgcolor = '#FFFF80'";
                                                    break;
                                                case "2":
                                                    color = "bgcolor = '#FF8040'";
                                                    break;
                                                case "3":
                                                    color = "bgcolor = '#FF8000'";
                                                    break;
                                            }
                                        }
                                        // The XPath selects Alarm elements directly under an
                                        // EventDetails root, one table row each, so an event
                                        // without such elements adds no rows.
                                        foreach (System.Xml.XmlNode nd in doc.SelectNodes("EventDetails/Alarm"))
                                        {
                                            html += "<tr>";
                                            html = html + "<td  " + color + ">" + owner.myDataRepository.Models[mi].Name + "</td>";
                                            html = html + "<td  " + color + ">" + dr["EventSeverity"].ToString() + "</td>";

                                            // Cells are emitted in the order the child elements
                                            // appear, and only for the five names matched below.
                                            // The columns line up with the header only when each
                                            // Alarm holds all five, in that order.
                                            foreach (System.Xml.XmlNode ndd in nd.ChildNodes)
                                            {
                                                if (ndd.Name.Equals("AlarmTypeKey"))
                                                {
                                                    html = html + "<td " + color + ">" + ndd.InnerText.Trim() + "</td>";
                                                }
                                                if (ndd.Name.Equals("Key"))
                                                {
                                                    html = html + "<td " + color + ">" + ndd.InnerText.Trim() + "</td>";
                                                }
                                                if (ndd.Name.Equals("StartTimeStamp"))
                                                {
                                                    html = html + "<td " + color + ">" + ndd.InnerText.Trim() + "</td>";
                                                }
                                                if (ndd.Name.Equals("TriggerTimeStamp"))
                                                {
                                                    html = html + "<td " + color + ">" + ndd.InnerText.Trim() + "</td>";
                                                }
                                                if (ndd.Name.Equals("Description"))
                                                {
                                                    html = html + "<td " + color + ">" + ndd.InnerText.Trim() + "</td>";
                                                }
                                            }
                                            html += "</tr>";
                                        }
                                    }
                                }
                            }
                            // Hands the model's connection back before moving on to the next
                            // model.
                            owner.myDBManager.FreeDBConn(conIndex);
                        }
                    }
                }
                prgInd.Dispose();
            }
            catch (Exception Exc)
            {
                // Any failure is logged at Warning level, and the method falls through to close
                // the table with whatever rows were already built.
                owner.myLogManager.AddLine2LogFile("Heart beat is not configured correctly." + Exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Enums.LogLevel.Warning, Thread.CurrentThread.Name);
            }
            // end the table structure
            html += "</table>";
            html += "</body>";
            html += "</html>";
            File.WriteAllText(fileName, html);
            owner.myDBManager.FreeDBConn(conIndex);
            return html;
        }
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmErrorsCenter));
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new System.Drawing.Point(-1, -1);
            this.webBrowser1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(15, 16);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(802, 485);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // frmErrorsCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(802, 485);
            this.Controls.Add(this.webBrowser1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "frmErrorsCenter";
            this.Text = "Alarms Center";
            this.Load += new System.EventHandler(this.frmErrorsCenter_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
