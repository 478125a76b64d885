/*
 * Shows a window that charts data for one triplet object, read from a SQL Server table whose name
 * is built from the object's link id. The constructor fills the description box, sets a default
 * 30-day range and chart type 0, then loads and draws the line chart. The button handler branches
 * on the chart-type combo: index 0 reloads the line chart, and index 1 builds a histogram of
 * violation lengths, either from stored alarm ages or by recounting violations against a shifted
 * limit. Each loader fills the shared arrays labels and data1..data3, which the drawing methods
 * then read, so a loader must run before its matching draw. Each method catches its own exceptions
 * and logs them through the owner's log manager at level 4.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ChartDirector;

using Microsoft.VisualBasic;

namespace DetectorThinClient.GUI
{
	public class frmSPATripletCharts : System.Windows.Forms.Form
	{

		/// <summary>
		/// Supplies the server name, the database credentials and the log manager that every catch
		/// block writes to.
		/// </summary>
		private Program owner;
		/// <summary>
		/// Formatted as a five-digit, zero-padded number to form the table name; for example, 42
		/// becomes Triplet_00042.
		/// </summary>
		public int ObjectLinkid = -1;
		public int ObjectIndex = -1;
		public string description;
		private System.Windows.Forms.TabControl tbSwitches;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.CheckBox cbShowMarkers;
		private System.Windows.Forms.TextBox txtLinkDetails;

		private System.Windows.Forms.Label lblSPAObjectDescription;
		private System.Windows.Forms.Button btnGenerateCharts;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dtEnddate;
		private System.Windows.Forms.DateTimePicker dtStartTime;
		private System.Windows.Forms.ComboBox cmbChartType;
		private System.Windows.Forms.Label label31;
		private ChartDirector.WinChartViewer theChart;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.NumericUpDown DelayTime;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.NumericUpDown SPALimitsChange;
		private System.Windows.Forms.CheckBox cbForceLimits;
		private System.Windows.Forms.Label lblLoadingMsg;

		/// <summary>
		/// Shared buffers that start with one million slots. Each loader trims them to its row
		/// count at the end, so after the first load their length equals the previous result size.
		/// </summary>
		private string[] labels = new string[1000000];
		private double[] data1 = new double[1000000];
		private double[] data2 = new double[1000000];
		private double[] data3 = new double[1000000];
		private double[] data4 = new double[1000000];

		private System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// InitializeComponent must run first because every later step touches controls, and init
		/// must set the dates before displaySPALimitsDataChart queries with them. On an exception
		/// the message is logged and the form still opens, partly set up.
		/// </summary>
		public frmSPATripletCharts(Program obj, int id, int index, string _description)
		{
			try
			{


				this.InitializeComponent();
				owner = obj;
				ObjectLinkid = id;
				ObjectIndex = index;

				description = _description;
				initToolTipText();

				displayLinkDetails();
				// Registers the ChartDirector license before any chart is built; each drawing
				// method registers it again.
				Chart.setLicenseCode("YOUR-CHARTDIRECTOR-LICENSE-CODE");
				init();
				displaySPALimitsDataChart();




			}
			catch (Exception ex)
			{
				owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

			}
		}
		private void initToolTipText()
		{
			try
			{
				toolTip1.IsBalloon = true;
				// ShowAlways makes the tips appear even when the form is not the active window.
				toolTip1.ShowAlways = true;
				toolTip1.SetToolTip(this.btnGenerateCharts, "Display chart.");
				toolTip1.SetToolTip(this.dtStartTime, "Start date of data for selected chart");
				toolTip1.SetToolTip(this.dtEnddate, "End date of data for selected chart");
				toolTip1.SetToolTip(this.cbForceLimits, "Force limits for simulation of violation");
				toolTip1.SetToolTip(this.SPALimitsChange, "Change request of limit by percentages. Negative means smaller limits");
				toolTip1.SetToolTip(this.DelayTime, "Delay time in terms of samples");


			}
			catch (Exception ex)
			{
				owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

			}
		}
		private void displayLinkDetails()
		{
			try
			{
				this.txtLinkDetails.Text = description;


			}
			catch (Exception ex)
			{
				owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

			}
		}

		private void init()
		{
			try
			{
				dtEnddate.Value = System.DateTime.Now;
				// Sets the default range to the last 30 days, ending now.
				dtStartTime.Value = System.DateTime.Now.AddDays(-30);

				// Index 0 is "Triplets Limits", so the button draws the line chart until the user
				// changes the combo.
				this.cmbChartType.SelectedIndex = 0;



			}
			catch (Exception ex)
			{
				owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

			}
		}


		private void displaySPALimitsDataChart()
		{
			try
			{




				// The loader catches its own errors, so drawing still runs on whatever the arrays
				// hold after a failed load.
				getSPALimitsDataFromModel();

				displaySPALimitsCharts();






			}
			catch (Exception ex)
			{
				owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

			}
		}




		/// <summary>
		/// Reads every row in the date range in time order. It fills labels with the timestamp
		/// text, data1 with Calc_T, data2 with AVG_T and data3 with Critical_T.
		/// </summary>
		private void getSPALimitsDataFromModel()
		{
			string SQLstr = "";
			SqlDataReader dReader = null;
			SqlConnection cloudcon;
			SqlCommand cloudcmd;
			string cloudsqlstring;
			int n = 0;

			try
			{


				// Uses the SpatialModels catalog with a 900-second connection timeout.
				cloudsqlstring = "Server = " + owner.ServerName.Trim();
				cloudsqlstring += "; Initial Catalog = SpatialModels ";
				cloudsqlstring += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";



				string tname = "Triplet_" + ObjectLinkid.ToString("00000");



				// The table name is concatenated into the text, while the time bounds are passed
				// as parameters.
				SQLstr = "Select * from " + tname + " WITH(NOLOCK) ";
				SQLstr = SQLstr + " where TimeStamp >=@StartTime";
				SQLstr = SQLstr + " and TimeStamp <=@EndTime";
				SQLstr += " order by TimeStamp";



				cloudcon = new SqlConnection(cloudsqlstring);
				lblLoadingMsg.Text = "Going to database...";

				cloudcon.Open();
				cloudcmd = new SqlCommand(SQLstr, cloudcon);
				// The bounds are sent as strings in "yyyy/MM/dd HH:mm:ss" form, which SQL Server
				// converts when comparing them with the TimeStamp column.
				cloudcmd.Parameters.AddWithValue("@StartTime", dtStartTime.Value.ToString("yyyy/MM/dd HH:mm:ss"));
				cloudcmd.Parameters.AddWithValue("@EndTime", dtEnddate.Value.ToString("yyyy/MM/dd HH:mm:ss"));
				dReader = cloudcmd.ExecuteReader();
				// DoEvents lets the window repaint and show the status text while reading, and it
				// also lets other queued events, such as a button click, run mid-load.
				Application.DoEvents();
				while (dReader.Read())
				{

					n++;
					// The arrays grow one element per row only when this result is longer than the
					// last one. For example, if the arrays hold 500 rows from a previous load, a
					// 502-row result resizes them at n=501 and again at n=502.
					if (labels.Length < n)
					{


						Array.Resize(ref labels, n);
						Array.Resize(ref data1, n);
						Array.Resize(ref data2, n);
						Array.Resize(ref data3, n);





					}
					// The direct casts require a datetime column and float columns; a null or
					// another type throws and ends the load in the catch block.
					labels[n - 1] = ((System.DateTime)dReader["TimeStamp"]).ToString("yyyy/MM/dd HH:mm:ss");
					data1[n - 1] = (double)dReader["Calc_T"];
					data2[n - 1] = (double)dReader["AVG_T"];
					data3[n - 1] = (double)dReader["Critical_T"];


					lblLoadingMsg.Text = "Reading.." + labels[n - 1];
					Application.DoEvents();


				}
				// Trims the arrays so the chart sees exactly the rows read; with zero rows they
				// become empty.
				Array.Resize(ref labels, n);
				Array.Resize(ref data1, n);
				Array.Resize(ref data2, n);
				Array.Resize(ref data3, n);








				cloudcon.Close();

			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Default;
				owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
				lblLoadingMsg.Text = "Error.";





			}
		}


		/// <summary>
		/// Draws three lines: Calc T in blue and Critical T in red on the left axis, and Average T
		/// in green on the autoscaled right axis. The chart width follows the form width minus 10,
		/// and the plot width follows it minus 220.
		/// </summary>
		private void displaySPALimitsCharts()
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				Chart.setLicenseCode("YOUR-CHARTDIRECTOR-LICENSE-CODE");

				// Create an XYChart object sized to the form, with a light blue-grey (0xeeeeff) 
				// background and black (0x0) border.
				string colorname;
				int color;
				XYChart c = new XYChart(this.Width - 10, 450, 0xeeeeff, 0x0, 1);

				// Set the plot area at (100, 40), using white (0xffffff) background. 
				// Turn on both horizontal and vertical grid lines with light grey color (0xcccccc)





				c.setRoundedFrame();


				c.setPlotArea(100, 40, this.Width - 220, 380, 0xffffff, -1, -1, 0xcccccc, 0xcccccc);

				// Set the x axis title and label style
				c.xAxis().setTitle("Dates", "Arial Bold", 10);
				c.xAxis().setLabelStyle("Arial Bold", 10);
				c.yAxis().setAutoScale();

				colorname = HexConverter(Color.Blue);
				// HexConverter(Color.Blue) returns "0x0000ff". Convert.ToInt32 in base 16 accepts
				// the 0x prefix, which yields the integer RGB value ChartDirector expects.
				color = Convert.ToInt32(colorname, 16);


				LineLayer layer = c.addLineLayer();
				c.yAxis().setColors(color, color, color);
				layer.addDataSet(data1, color, "Calc T");

				c.yAxis2().setAutoScale();
				colorname = HexConverter(Color.Green);
				color = Convert.ToInt32(colorname, 16);
				c.yAxis2().setColors(color, color, color);
				LineLayer layer1 = c.addLineLayer2();
				layer1.setUseYAxis2();
				layer1.addDataSet(data2, color, "Average T");

				colorname = HexConverter(Color.Red);
				color = Convert.ToInt32(colorname, 16);
				LineLayer layer2 = c.addLineLayer();
				layer2.addDataSet(data3, color, "Critical T");





				// Set the labels on the x axis.



				c.xAxis().setLabels(labels);
				c.addLegend(80, 5, false, "Arial Bold", 9).setBackground(Chart.Transparent);
				// Shows roughly every fifth of the labels; for example, 1000 rows give a step of
				// 200. The integer division yields 0 when there are fewer than five rows.
				c.xAxis().setLabelStep(labels.Length / 5);
				c.setRoundedFrame();

				theChart.Chart = c;
				lblLoadingMsg.Text = "Charting....";
				Application.DoEvents();
				// Builds hotspots so that hovering a point shows its time label and value.
				theChart.ImageMap = c.getHTMLImageMap("clickable", "", "title='Time {xLabel}: Value {value} '");
				this.Cursor = Cursors.Default;
				lblLoadingMsg.Text = "Ready.";
			}
			catch (Exception ex)
			{
				owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
			}
		}

		/// <summary>
		/// Formats R, G and B as lower-case two-digit hex and drops the alpha channel; for example,
		/// Color.Red becomes "0xff0000". It returns an empty string if formatting fails.
		/// </summary>
		string HexConverter(System.Drawing.Color c)
		{
			string hex = string.Empty;
			try
			{


				hex = "0x" + c.R.ToString("x2") + c.G.ToString("x2") + c.B.ToString("x2"); //with 0x in front
			}
			catch (Exception ex)
			{
				owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);


			}
			return hex;
		}

		private void btnGenerateCharts_Click(object sender, System.EventArgs e)
		{
			try
			{
				theChart.Enabled = true;

				this.Cursor = Cursors.WaitCursor;
				// These are two independent checks, so any other index draws nothing.
				if (cmbChartType.SelectedIndex == 0)
				{
					this.displaySPALimitsDataChart();
				}
				if (cmbChartType.SelectedIndex == 1)
				{
					// When unchecked, uses the stored AlarmAgeMinutes values; when checked,
					// recomputes violations using the percentage change and the delay from the
					// Violation tab.
					if (!cbForceLimits.Checked)
						getSPALimitsViolationHistogramData();
					else
						getForcedSPALimitsViolationHistogramData();
					displaSPALimitsViolationChart();

				}







			}
			catch (Exception ex)
			{
				owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);


			}
		}


		/// <summary>
		/// The query returns one row per distinct positive AlarmAgeMinutes value with its count.
		/// Labels receive the age and data1 the count; both casts require integer columns.
		/// </summary>
		private void getSPALimitsViolationHistogramData()
		{
			string SQLstr = "";
			SqlDataReader dReader = null;
			SqlConnection cloudcon;
			SqlCommand cloudcmd;
			string cloudsqlstring;
			int n = 0;

			try
			{
				string tname = "Triplet_" + ObjectLinkid.ToString("00000");

				cloudsqlstring = "Server = " + owner.ServerName.Trim();
				cloudsqlstring += "; Initial Catalog = SpatialModels ";
				cloudsqlstring += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";



				SQLstr = "select Count(*) as NN,AlarmAgeMinutes as AGE from " + tname + " WITH(NOLOCK) where AlarmAgeMinutes>0 ";
				SQLstr = SQLstr + " and TimeStamp >=@StartTime";
				SQLstr = SQLstr + " and TimeStamp <=@EndTime";
				SQLstr += " group by AlarmAgeMinutes order by AlarmAgeMinutes ";



				cloudcon = new SqlConnection(cloudsqlstring);
				lblLoadingMsg.Text = "Going to database...";

				cloudcon.Open();
				cloudcmd = new SqlCommand(SQLstr, cloudcon);
				cloudcmd.Parameters.AddWithValue("@StartTime", dtStartTime.Value.ToString("yyyy/MM/dd HH:mm:ss"));
				cloudcmd.Parameters.AddWithValue("@EndTime", dtEnddate.Value.ToString("yyyy/MM/dd HH:mm:ss"));
				dReader = cloudcmd.ExecuteReader();
				Application.DoEvents();
				while (dReader.Read())
				{

					n++;
					if (labels.Length < n)
					{


						Array.Resize(ref labels, n);
						Array.Resize(ref data1, n);
						Array.Resize(ref data2, n);
						Array.Resize(ref data3, n);
						Array.Resize(ref data4, n);




					}
					labels[n - 1] = ((int)dReader["AGE"]).ToString();
					data1[n - 1] = (int)dReader["NN"];


					lblLoadingMsg.Text = "Reading.." + labels[n - 1];
					Application.DoEvents();


				}
				// Only labels and data1 are trimmed, because the bar chart reads only those two.
				Array.Resize(ref labels, n);
				Array.Resize(ref data1, n);


				cloudcon.Close();

			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Default;
				owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
				lblLoadingMsg.Text = "Error.";




			}
		}

		/// <summary>
		/// Simulates violations by replaying the Calc_T and Critical_T rows in time order and
		/// counting how long consecutive violations last beyond a delay.
		/// </summary>
		private void getForcedSPALimitsViolationHistogramData()
		{
			string SQLstr = "";
			SqlDataReader dReader = null;
			SqlConnection cloudcon;
			SqlCommand cloudcmd;
			string cloudsqlstring;
			int n = 0;
			string tname;
			double CTime;
			double CriticalTime;
			double ReT;






			// Fresh 1440-slot arrays replace the shared ones. A run more than 1440 samples longer
			// than the delay indexes past the end, so the exception is logged and the arrays are
			// left untrimmed.
			labels = new string[1440];
			data1 = new double[1440];
			int cc = 0;
			int Length = 0;

			try
			{

				tname = "Triplet_" + ObjectLinkid.ToString("00000");

				SQLstr = "select * from " + tname + " WITH(NOLOCK) ";
				SQLstr = SQLstr + " where TimeStamp >=@StartTime";
				SQLstr = SQLstr + " and TimeStamp <=@EndTime";
				SQLstr += " order by TimeStamp asc ";



				cloudsqlstring = "Server = " + owner.ServerName.Trim();
				cloudsqlstring += "; Initial Catalog = SpatialModels ";
				cloudsqlstring += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";
				cloudcon = new SqlConnection(cloudsqlstring);
				lblLoadingMsg.Text = "Going to database...";

				cloudcon.Open();
				cloudcmd = new SqlCommand(SQLstr, cloudcon);
				cloudcmd.Parameters.AddWithValue("@StartTime", dtStartTime.Value.ToString("yyyy/MM/dd HH:mm:ss"));
				cloudcmd.Parameters.AddWithValue("@EndTime", dtEnddate.Value.ToString("yyyy/MM/dd HH:mm:ss"));
				dReader = cloudcmd.ExecuteReader();
				Application.DoEvents();
				while (dReader.Read())
				{

					n++;
					CriticalTime = (double)dReader["Critical_T"];
					CTime = (double)dReader["Calc_T"];

					// Shifts the critical limit by the chosen percentage. For example, with
					// Critical_T 100 and a change of -10 the limit becomes 90, so a Calc_T of 95
					// counts as a violation.
					ReT = CriticalTime + CriticalTime * 0.01 * (double)SPALimitsChange.Value;

					// cc counts the current run of consecutive samples above the limit, and any
					// sample at or below the limit resets it to 0.
					if (CTime > ReT)
					{
						cc++;
						// Each sample past the delay increments the next bin, so bin i counts runs
						// lasting at least delay+i+1 samples. For example, with a delay of 2, a
						// five-sample run skips cc 1 and 2, then adds one to bins 0, 1 and 2.
						if (cc > DelayTime.Value)
						{
							data1[cc - (int)DelayTime.Value - 1]++;
						}
					}
					else
					{
						cc = 0;
					}

					// Tracks the longest run minus the delay as the final array length. It stays 0
					// when no run exceeds the delay, which leaves both arrays empty.
					if (Length < cc - DelayTime.Value)
					{
						Length = cc - (int)DelayTime.Value;
					}

					lblLoadingMsg.Text = "Reading.." + n.ToString();

					Application.DoEvents();


				}

				// The labels become "1".."Length", where label j counts runs that exceeded the
				// delay by at least j samples.
				Array.Resize(ref labels, Length);
				Array.Resize(ref data1, Length);
				for (int i = 0; i < Length; i++)
					labels[i] = (i + 1).ToString();

				cloudcon.Close();

			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Default;
				owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
				lblLoadingMsg.Text = "Error.";




			}
		}

		/// <summary>
		/// Draws data1 as green bars on a fixed 600x580 chart, labelling every fifth bar.
		/// </summary>
		private void displaSPALimitsViolationChart()
		{
			// Create a XYChart object of size 600 x 580 pixels
			try
			{
				this.Cursor = Cursors.WaitCursor;
				Chart.setLicenseCode("YOUR-CHARTDIRECTOR-LICENSE-CODE");
				XYChart c = new XYChart(600, 580);

				// Set the plotarea at (45, 30) and of size 540 x 500 pixels
				c.setPlotArea(45, 30, 540, 500);

				// Add a title to the chart
				c.addTitle("Frequency and Length of Violation of Spatial Limits");

				// Set the axis titles using 8pt Arial Bold Italic font
				c.yAxis().setTitle("Number of times event occured", "Arial Bold Italic", 8);
				c.xAxis().setTitle("Length of Event (Samples)", "Arial Bold Italic", 8);

				// Add a bar chart layer using the given data
				c.addBarLayer(data1, 0x00ff00);
				// Set the labels on the x axis.
				c.xAxis().setLabels(labels);
				c.xAxis().setLabelStep(5);

				// Display the chart image in the WinChartViewer
				theChart.Chart = c;

				// Include tool tip for the chart
				theChart.ImageMap = c.getHTMLImageMap("clickable", "", "title='{xLabel}: {value}'");
				this.Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Releases designer-created components, then lets the base form dispose its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the controls. The order of the chart-type items must match the
		/// indexes tested in btnGenerateCharts_Click, and the limit-change and delay controls on
		/// the Violation tab feed the forced simulation.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSPATripletCharts));
			this.tbSwitches = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.cbShowMarkers = new System.Windows.Forms.CheckBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.lblInfo = new System.Windows.Forms.Label();
			this.DelayTime = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.SPALimitsChange = new System.Windows.Forms.NumericUpDown();
			this.cbForceLimits = new System.Windows.Forms.CheckBox();
			this.txtLinkDetails = new System.Windows.Forms.TextBox();
			this.lblSPAObjectDescription = new System.Windows.Forms.Label();
			this.btnGenerateCharts = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dtEnddate = new System.Windows.Forms.DateTimePicker();
			this.dtStartTime = new System.Windows.Forms.DateTimePicker();
			this.cmbChartType = new System.Windows.Forms.ComboBox();
			this.label31 = new System.Windows.Forms.Label();
			this.theChart = new ChartDirector.WinChartViewer();
			this.lblLoadingMsg = new System.Windows.Forms.Label();
			this.tbSwitches.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DelayTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SPALimitsChange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theChart)).BeginInit();
			this.SuspendLayout();
			// 
			// tbSwitches
			// 
			this.tbSwitches.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tbSwitches.Controls.Add(this.tabPage1);
			this.tbSwitches.Controls.Add(this.tabPage2);
			this.tbSwitches.Location = new System.Drawing.Point(985, 63);
			this.tbSwitches.Multiline = true;
			this.tbSwitches.Name = "tbSwitches";
			this.tbSwitches.SelectedIndex = 0;
			this.tbSwitches.Size = new System.Drawing.Size(221, 651);
			this.tbSwitches.TabIndex = 150;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.cbShowMarkers);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(213, 625);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Line";
			this.tabPage1.ToolTipText = "Line chart parameters";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// cbShowMarkers
			// 
			this.cbShowMarkers.AutoSize = true;
			this.cbShowMarkers.Location = new System.Drawing.Point(6, 6);
			this.cbShowMarkers.Name = "cbShowMarkers";
			this.cbShowMarkers.Size = new System.Drawing.Size(93, 17);
			this.cbShowMarkers.TabIndex = 29;
			this.cbShowMarkers.Text = "Show markers";
			this.cbShowMarkers.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.lblInfo);
			this.tabPage2.Controls.Add(this.DelayTime);
			this.tabPage2.Controls.Add(this.label8);
			this.tabPage2.Controls.Add(this.label7);
			this.tabPage2.Controls.Add(this.SPALimitsChange);
			this.tabPage2.Controls.Add(this.cbForceLimits);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(213, 625);
			this.tabPage2.TabIndex = 4;
			this.tabPage2.Text = "Violation";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// lblInfo
			// 
			this.lblInfo.AutoSize = true;
			this.lblInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblInfo.Location = new System.Drawing.Point(5, 211);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(203, 41);
			this.lblInfo.TabIndex = 39;
			this.lblInfo.Text = "This chart type enables to simulate \r\namount of violation with different \r\nspatial" +
    " limits and and delay time (samples)";
			// 
			// DelayTime
			// 
			this.DelayTime.Location = new System.Drawing.Point(18, 85);
			this.DelayTime.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
			this.DelayTime.Name = "DelayTime";
			this.DelayTime.Size = new System.Drawing.Size(62, 20);
			this.DelayTime.TabIndex = 36;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(18, 69);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(103, 13);
			this.label8.TabIndex = 35;
			this.label8.Text = "Delay time (samples)";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(15, 30);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(113, 13);
			this.label7.TabIndex = 34;
			this.label7.Text = "SPA Limits change (%)";
			// 
			// SPALimitsChange
			// 
			this.SPALimitsChange.Location = new System.Drawing.Point(18, 46);
			this.SPALimitsChange.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.SPALimitsChange.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
			this.SPALimitsChange.Name = "SPALimitsChange";
			this.SPALimitsChange.Size = new System.Drawing.Size(62, 20);
			this.SPALimitsChange.TabIndex = 33;
			// 
			// cbForceLimits
			// 
			this.cbForceLimits.AutoSize = true;
			this.cbForceLimits.Location = new System.Drawing.Point(16, 10);
			this.cbForceLimits.Name = "cbForceLimits";
			this.cbForceLimits.Size = new System.Drawing.Size(82, 17);
			this.cbForceLimits.TabIndex = 32;
			this.cbForceLimits.Text = "Force Limits";
			this.cbForceLimits.UseVisualStyleBackColor = true;
			// 
			// txtLinkDetails
			// 
			this.txtLinkDetails.Location = new System.Drawing.Point(121, 9);
			this.txtLinkDetails.Name = "txtLinkDetails";
			this.txtLinkDetails.ReadOnly = true;
			this.txtLinkDetails.Size = new System.Drawing.Size(535, 20);
			this.txtLinkDetails.TabIndex = 149;
			// 
			// lblSPAObjectDescription
			// 
			this.lblSPAObjectDescription.AutoSize = true;
			this.lblSPAObjectDescription.Location = new System.Drawing.Point(2, 9);
			this.lblSPAObjectDescription.Name = "lblSPAObjectDescription";
			this.lblSPAObjectDescription.Size = new System.Drawing.Size(105, 13);
			this.lblSPAObjectDescription.TabIndex = 148;
			this.lblSPAObjectDescription.Text = "SPA Link description";
			// 
			// btnGenerateCharts
			// 
			this.btnGenerateCharts.Image = ((System.Drawing.Image)(resources.GetObject("btnGenerateCharts.Image")));
			this.btnGenerateCharts.Location = new System.Drawing.Point(10, 63);
			this.btnGenerateCharts.Name = "btnGenerateCharts";
			this.btnGenerateCharts.Size = new System.Drawing.Size(45, 45);
			this.btnGenerateCharts.TabIndex = 147;
			this.btnGenerateCharts.UseVisualStyleBackColor = true;
			this.btnGenerateCharts.Click += new System.EventHandler(this.btnGenerateCharts_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(278, 46);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(50, 13);
			this.label3.TabIndex = 146;
			this.label3.Text = "End date";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 45);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 13);
			this.label2.TabIndex = 145;
			this.label2.Text = "Start date";
			// 
			// dtEnddate
			// 
			this.dtEnddate.CustomFormat = "yyyy/MM/dd HH:mm:ss";
			this.dtEnddate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtEnddate.Location = new System.Drawing.Point(348, 39);
			this.dtEnddate.Name = "dtEnddate";
			this.dtEnddate.ShowUpDown = true;
			this.dtEnddate.Size = new System.Drawing.Size(143, 20);
			this.dtEnddate.TabIndex = 144;
			// 
			// dtStartTime
			// 
			this.dtStartTime.CustomFormat = "yyyy/MM/dd HH:mm:ss";
			this.dtStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtStartTime.Location = new System.Drawing.Point(62, 40);
			this.dtStartTime.Name = "dtStartTime";
			this.dtStartTime.ShowUpDown = true;
			this.dtStartTime.Size = new System.Drawing.Size(143, 20);
			this.dtStartTime.TabIndex = 143;
			// 
			// cmbChartType
			// 
			this.cmbChartType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbChartType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbChartType.FormattingEnabled = true;
			this.cmbChartType.Items.AddRange(new object[] {
            "Triplets Limits",
            "Triplets limits violations"});
			this.cmbChartType.Location = new System.Drawing.Point(863, 8);
			this.cmbChartType.Name = "cmbChartType";
			this.cmbChartType.Size = new System.Drawing.Size(342, 21);
			this.cmbChartType.TabIndex = 142;
			// 
			// label31
			// 
			this.label31.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(798, 12);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(59, 13);
			this.label31.TabIndex = 141;
			this.label31.Text = "Chart Type";
			this.label31.Visible = false;
			// 
			// theChart
			// 
			this.theChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theChart.AutoPopDelay = 5000;
			this.theChart.BackColor = System.Drawing.Color.Silver;
			this.theChart.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.theChart.ChartSizeMode = ChartDirector.WinChartSizeMode.ShowImage;
			this.theChart.HotSpotCursor = System.Windows.Forms.Cursors.Hand;
			this.theChart.InitialDelay = 500;
			this.theChart.Location = new System.Drawing.Point(62, 63);
			this.theChart.Margin = new System.Windows.Forms.Padding(4);
			this.theChart.Name = "theChart";
			this.theChart.ReshowDelay = 10;
			this.theChart.Size = new System.Drawing.Size(916, 651);
			this.theChart.TabIndex = 140;
			this.theChart.TabStop = false;
			// 
			// lblLoadingMsg
			// 
			this.lblLoadingMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblLoadingMsg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLoadingMsg.Location = new System.Drawing.Point(62, 718);
			this.lblLoadingMsg.Name = "lblLoadingMsg";
			this.lblLoadingMsg.Size = new System.Drawing.Size(1143, 23);
			this.lblLoadingMsg.TabIndex = 151;
			// 
			// frmSPATripletCharts
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1217, 753);
			this.Controls.Add(this.lblLoadingMsg);
			this.Controls.Add(this.tbSwitches);
			this.Controls.Add(this.txtLinkDetails);
			this.Controls.Add(this.lblSPAObjectDescription);
			this.Controls.Add(this.btnGenerateCharts);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dtEnddate);
			this.Controls.Add(this.dtStartTime);
			this.Controls.Add(this.cmbChartType);
			this.Controls.Add(this.label31);
			this.Controls.Add(this.theChart);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmSPATripletCharts";
			this.ShowIcon = false;
			this.Text = "SPA Triplet Charts";
			this.tbSwitches.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.DelayTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SPALimitsChange)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theChart)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}

}
