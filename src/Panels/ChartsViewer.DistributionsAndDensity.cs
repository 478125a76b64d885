/*
 * Builds charts from model results stored in SQL Server and shows them in the viewer's chart
 * control. Three methods read one numeric column of ModelMulti (Topology, Distance or BM) and turn
 * it into a 100-bin bar histogram over a fixed range. Two methods read two user-chosen variables
 * plus RelativeSimilarity from ModelDensity and draw them as a contour map or a 3D surface. Every
 * method follows the same sequence: take a pooled connection, build the SQL text, stream rows
 * while polling the shared stopReport flag, render with ChartDirector, and free the connection.
 * Each method can then write the image to a file the user picks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Reflection;
using DetectorThinClient;
using ChartDirector;
using System.Security.Cryptography;

namespace DralaLia.Panels
{
	public partial class ChartsViewer : System.Windows.Forms.UserControl
	{		
		/// <summary>
		/// Histogram of Topology over the fixed range [0, 1]; yaslog replaces each non-empty bin
		/// with ln(fraction + 1), which compresses tall bars.
		/// </summary>
		private void displayBarDistributionTopologyChart(bool makePDF, bool yaslog)
		{
			
			int    lm_k        = 0;
			int    sqlDBConnID = -1;
			string sqlText     = "";

			SqlDataReader sqlRdr = null;
			bool          res    = false;
			// Index 0 counts values below _min and index 101 counts values above _max; indexes
			// 1..100 are the in-range bins.
			double []   DistributionArr     = new double[ 102 ];

			// _min and _max fix the axis range no matter what the data holds, so every run of this
			// chart is binned on the same scale.
			double _min    = 0;
			double _max    = 1;
			int _index = 0;
			double d;

			// Takes the text between the first and second hyphen of the chart-type combo; for "Bar
			// - Topology - x" the title starts with " Topology ".
			string chartTitle = cmbChartType.Text.Split(new char[] { '-' })[1] + " ";			

			try
			{
				this.Cursor = Cursors.WaitCursor;

				Chart.setLicenseCode("XXXX-XXXX-XXXX-XXXX-XXXX-XXXX");

				// A return of -1 means no pooled connection was free, and the method quits before
				// touching the database.
				sqlDBConnID = owner.myDBManager.GetFreeDBConn("displayBarDistributionTopologyChart",modelname);
				if(sqlDBConnID==-1)
				{
					MessageBox.Show("Unable to get free database connection");
					return;
				}

				sqlText = "Select TimeStamp,Topology from ModelMulti with(nolock)";
									
				// With the all-data box unchecked, a history chart filters on the date pickers and
				// a combination, and any other mode adds no WHERE clause at all; with it checked,
				// only the combination filter applies.
				if (!cbHistogramALData.Checked)
				{
                    if (rbHistoryChart.Checked)
                    {
                        // Both bounds are inclusive and are formatted as "yyyy/MM/dd HH:mm:ss"
                        // literals for SQL Server to convert.
                        sqlText = sqlText + " where TimeStamp >='" + dtStartTime.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                        sqlText = sqlText + " and TimeStamp <='" + dtEnddate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";

                        if (cmbCombinations.SelectedItem != null)
                        {
                            // Each single quote is doubled so a combination name containing an
                            // apostrophe stays inside the string literal.
                            sqlText = sqlText + " and Combination = '" + cmbCombinations.SelectedItem.ToString().Trim().Replace("'", "''") + "'";
                        }
                        else
                        {
                            // '*' is the combination value used when nothing is selected in the
                            // list.
                            sqlText += " and Combination = '*'";
                        }

                    }
				}
				else
				{
                    if (cmbCombinations.SelectedItem != null)
                    {
                        sqlText = sqlText + " where Combination = '" + cmbCombinations.SelectedItem.ToString().Trim().Replace("'", "''") + "'";                      
                    }
                    else
                    {
                        sqlText += " where Combination = '*'";
                    }
				}
				
				// Ordering by time keeps rows in sequence, so a stop request keeps the earliest
				// part of the range.
				sqlText += " order by TimeStamp ";
				lblLoadingMsg.Text = "Going to database...";
		
				// Lets the form repaint the status label before the blocking query runs.
				Application.DoEvents();

				res = owner.myDBManager.GetDataReader(sqlText,sqlDBConnID,ref sqlRdr);
				if(!res)
				{
					MessageBox.Show("Unable to Read selected data. See log file for details");	
					this.Cursor = Cursors.Default;
				}

                
				lm_k			 = 0;
				while(sqlRdr.Read())
				{
					// stopReport is shared with the rest of the control; it is reset here so the
					// next report starts unstopped, and the bins collected so far are still
					// charted.
					if(stopReport)
					{
						stopReport=false;
						break;
					}

					if(sqlRdr["Topology"]==System.DBNull.Value) continue;

					// The unboxing cast succeeds only when the column comes back as a SQL float
					// (System.Double).
					d = (double) sqlRdr["Topology"];

					// Out-of-range values go to the two edge bins but do not count toward lm_k.
					if(d>_max) DistributionArr[101]+=1;
					if(d<_min) DistributionArr[0]+=1;
					if(d>=_min && d<=_max)
					{
						// Scales the value into 0..100; with range [0, 1], d = 0.37 gives 37 and
						// lands in bin 37, while d = 0.004 gives 0.4, rounds to 0 and is dropped
						// by the next line.
						_index = (int) (Math.Round((d-_min)/(_max-_min)*(100)));
						if(_index<1 || _index>100) continue;
						DistributionArr[_index] += 1;
						lm_k++;
					}
				}

				// Dividing by lm_k turns each count into a fraction of the accepted in-range
				// values; the edge bins are divided by the same count, so they can exceed 1.
				for(int k=0;k<102;k++)
				{
					DistributionArr[k] = DistributionArr[k]/lm_k;
				
					if(yaslog)
					{
						if(DistributionArr[k]>0)
						{
							// Adding 1 before the log keeps the result positive; a fraction of 0.5
							// becomes ln 1.5 ≈ 0.405.
							DistributionArr[k] = Math.Log(DistributionArr[k]+1.0);
						}
					}
				}
				
				// Only five of the 102 category labels are filled, so the axis shows ticks at min,
				// quarter, half, three quarters and max while the other bars stay unlabelled.
				string [] labels = new String[102];
				for(int i=0;i<102;i++)
				{
					labels[i]="";
				}
                // For range [0, 1] these give "00.00" at 1, "01.00" at 100, "00.50" at 53, "00.25"
                // at 26 and "00.75" at 79.
                labels[1] = _min.ToString("00.00");
                labels[100] = _max.ToString("00.00");
                labels[53] = (_min + ((_max - _min) / 2)).ToString("00.00"); ;
                labels[26] = (_min + ((_max - _min) / 4)).ToString("00.00"); ;
                labels[79] = (_min + (3 * (_max - _min) / 4)).ToString("00.00"); ;

				// Copies each non-empty label back into the shared HistogramBins at the same
				// index; ToString and Double.Parse both use the current culture, so the text
				// parses back to its value.
				for (int i=0;i<labels.Length;i++) 
				{ 
					if(!labels[i].Equals("")) 
					{ 
						HistogramBins[i] = Double.Parse(labels[i]);
					}
				}

				// Create a XYChart object 600 pixels wide, 580 pixels high
				XYChart viewPortChart2 = new XYChart(600, 580);

				// Set the plotarea at (45, 30) and of size 540 x 500 pixels
				viewPortChart2.setPlotArea(45, 30, 540, 500);

				// Set axis titles. Axis titles can be Unicode if necessary.
				viewPortChart2.yAxis().setTitle("%", "Arial Bold Italic", 8);
				viewPortChart2.xAxis().setTitle("Value", "Arial Bold Italic", 8);
				
				// Add a bar chart layer using the given data                
				viewPortChart2.addBarLayer(DistributionArr, 0x00ff00);
						
				// Set the labels on the x axis.
				viewPortChart2.xAxis().setLabels(labels);

				// Add a title to the chart
				viewPortChart2.addTitle(chartTitle + " Topology");

				// Putting the chart into the viewer control renders it on screen; the image map
				// that follows adds a tooltip for each bar showing its label and value.
				theChart.Chart = viewPortChart2;

				// Include tool tip for the chart
				theChart.ImageMap = viewPortChart2.getHTMLImageMap("clickable", "",
					"title='{xLabel}: {value}'");

				// The connection goes back to the pool once the chart is built, before the
				// optional save dialog opens.
				owner.myDBManager.FreeDBConn(sqlDBConnID);
				lblLoadingMsg.Text = "Ready.";

				this.Cursor = Cursors.Default;

				// The dialog offers only .bmp, and makeChart writes the rendered image to the
				// chosen path.
				if(makePDF)
				{
					saveFileDialog1.Filter = "Bitmap Image (.bmp)|*.bmp";
					bool saved = saveFileDialog1.ShowDialog() == DialogResult.OK;
								
					if(saved && saveFileDialog1.FileName!=null)
					{
						// Output the chart
						viewPortChart2.makeChart(saveFileDialog1.FileName);
					}
				}	
			}
			catch(Exception err)
			{
				// On any exception the cursor is reset, the connection is released, and the
				// message is logged with the class name, the method name, level 4 and the thread
				// name.
				this.Cursor = Cursors.Default;
				owner.myDBManager.FreeDBConn(sqlDBConnID);
				owner.myLogManager.AddLine2LogFile(err.Message,this.GetType().Name, MethodBase.GetCurrentMethod().Name,4, Thread.CurrentThread.Name);
				lblLoadingMsg.Text = "Error.";
			}
		}

		/// <summary>
		/// Same pipeline as the Topology histogram, applied to the Distance column over the range
		/// [0, 10].
		/// </summary>
		private void displayBarDistributionDistanceChart(bool makePDF, bool yaslog)
		{
			
			int    lm_k        = 0;
			int    sqlDBConnID = -1;
			string sqlText     = "";
			SqlDataReader sqlRdr   = null;
			bool          res      = false;
			double []   DistributionArr     = new double[ 102 ];

			double _min    = 0;
			// A wider range than Topology, so each bin spans 0.1; the labels become "00.00",
			// "02.50", "05.00", "07.50" and "10.00".
			double _max    = 10;
			int _index = 0;
			double d;

			string chartTitle = cmbChartType.Text.Split(new char[] { '-' })[1] + " ";			

			try
			{
				this.Cursor = Cursors.WaitCursor;

				Chart.setLicenseCode("XXXX-XXXX-XXXX-XXXX-XXXX-XXXX");

				sqlDBConnID = owner.myDBManager.GetFreeDBConn("displayBarDistributionDistanceChart",modelname);
				if(sqlDBConnID==-1)
				{
					MessageBox.Show("Unable to get free database connection");
					return;
				}

				sqlText = "Select TimeStamp,Distance from ModelMulti with(nolock) ";
									
				// A history chart adds the inclusive time window plus the selected combination;
				// any other mode filters on the combination alone.
				if(rbHistoryChart.Checked)
				{
					sqlText = sqlText + " where TimeStamp >='"+dtStartTime.Value.ToString("yyyy/MM/dd HH:mm:ss")+"'";
					sqlText = sqlText + " and TimeStamp <='"+dtEnddate.Value.ToString("yyyy/MM/dd HH:mm:ss")+"'";
					sqlText = sqlText + " and Combination = '"+ cmbCombinations.SelectedItem.ToString().Trim().Replace("'", "''")+"'";
				}
				else
				{
					sqlText = sqlText + " where Combination = '"+cmbCombinations.SelectedItem.ToString().Trim().Replace("'", "''")+"'"; 
				}
				sqlText += " order by TimeStamp";
				lblLoadingMsg.Text = "Going to database...";
		
				Application.DoEvents();

				res = owner.myDBManager.GetDataReader(sqlText,sqlDBConnID,ref sqlRdr);
				if(!res)
				{
					MessageBox.Show("Unable to Read selected data. See log file for details");	
					this.Cursor = Cursors.Default;
				}
 
				lm_k			 = 0;

				while(sqlRdr.Read())
				{
					if(stopReport)
					{
						stopReport=false;
						break;
					}
 
					if(sqlRdr["Distance"]==System.DBNull.Value) continue;
					d = (double) sqlRdr["Distance"];

					if(d>_max) DistributionArr[101]+=1;
					if(d<_min) DistributionArr[0]+=1;
					if(d>=_min && d<=_max)
					{
						// With range [0, 10], d = 3.7 gives 3.7 / 10 × 100 = 37, so it lands in
						// bin 37; d = 10 gives bin 100.
						_index = (int) (Math.Round((d-_min)/(_max-_min)*(100)));
						if(_index<1 || _index>100) continue;
						DistributionArr[_index] += 1;
						lm_k++;
					}
				}
				
				for(int k=0;k<102;k++)
				{
					DistributionArr[k] = DistributionArr[k]/lm_k;
				
					if(yaslog)
					{
						if(DistributionArr[k]>0)
						{
							DistributionArr[k] = Math.Log(DistributionArr[k]+1.0);
						}
					}				
				}
 			
				string [] labels = new String[102];
				for(int i=0;i<102;i++)
				{
					labels[i]="";
				}
                labels[1] = _min.ToString("00.00");
                labels[100] = _max.ToString("00.00");
                labels[53] = (_min + ((_max - _min) / 2)).ToString("00.00"); ;
                labels[26] = (_min + ((_max - _min) / 4)).ToString("00.00"); ;
                labels[79] = (_min + (3 * (_max - _min) / 4)).ToString("00.00"); ;

				for (int i=0;i<labels.Length;i++) 
				{ 
					if(!labels[i].Equals("")) 
					{ 
						HistogramBins[i] = Double.Parse(labels[i]);
					}
				}

				// Create a XYChart object 600 pixels wide, 580 pixels high
				XYChart theChart = new XYChart(600, 580);

				// Set the plotarea at (45, 30) and of size 540 x 500 pixels
				theChart.setPlotArea(45, 30, 540, 500);

				// Set axis titles. Axis titles can be Unicode if necessary.
				theChart.yAxis().setTitle("%", "Arial Bold Italic", 8);
				theChart.xAxis().setTitle("Value", "Arial Bold Italic", 8);
				
				// Add a bar chart layer using the given data                
				theChart.addBarLayer(DistributionArr, 0x00ff00);
						
				// Set the labels on the x axis.
				theChart.xAxis().setLabels(labels);

				// Add a title to the chart
				theChart.addTitle(chartTitle + " of Distance");

				// this.theChart is the on-screen viewer control; the right-hand theChart is the
				// chart just built.
				this.theChart.Chart = theChart;

				// Include tool tip for the chart
				this.theChart.ImageMap = theChart.getHTMLImageMap("clickable", "",
					"title='{xLabel}: {value}'");

				owner.myDBManager.FreeDBConn(sqlDBConnID);
				lblLoadingMsg.Text = "Ready.";
				this.Cursor = Cursors.Default;
				
				if(makePDF)
				{
					this.saveFileDialog1.Filter = "Bitmap Image (.bmp)|*.bmp";
					bool saved = this.saveFileDialog1.ShowDialog() == DialogResult.OK;
								
					if(saved && saveFileDialog1.FileName!=null)
					{
						// Output the chart
						theChart.makeChart(saveFileDialog1.FileName);
					}
				}	
			}
			catch(Exception err)
			{
				this.Cursor = Cursors.Default;
				owner.myDBManager.FreeDBConn(sqlDBConnID);
				owner.myLogManager.AddLine2LogFile(err.Message,this.GetType().Name, MethodBase.GetCurrentMethod().Name,4, Thread.CurrentThread.Name);
				lblLoadingMsg.Text = "Error.";
			}
		}
 
		/// <summary>
		/// Same pipeline as the other histograms, applied to the BM column over the range [0, 2].
		/// </summary>
		private void displayBarDistributionDynamicsChart(bool makePDF, bool yaslog)
		{			
			int    lm_k        = 0;
			int    sqlDBConnID = -1;
			string sqlText     = "";
			SqlDataReader sqlRdr   = null;
			bool          res      = false;
			double []   DistributionArr     = new double[ 102 ];

			double _min    = 0;
			// Each bin here spans 0.02; the labels become "00.00", "00.50", "01.00", "01.50" and
			// "02.00".
			double _max    = 2;
			int _index = 0;
			double d;

			string chartTitle = cmbChartType.Text.Split(new char[] { '-' })[1] + " ";
			
			try
			{
				this.Cursor = Cursors.WaitCursor;

				Chart.setLicenseCode("XXXX-XXXX-XXXX-XXXX-XXXX-XXXX");

				sqlDBConnID = owner.myDBManager.GetFreeDBConn("displayBarDistributionDynamicsChart",modelname);
				if(sqlDBConnID==-1)
				{
					MessageBox.Show("Unable to get free database connection");
					return;
				}

				sqlText = "Select TimeStamp,BM from ModelMulti with(nolock) ";
									
				if(rbHistoryChart.Checked)
				{
					sqlText = sqlText + " where TimeStamp >='"+dtStartTime.Value.ToString("yyyy/MM/dd HH:mm:ss")+"'";
					sqlText = sqlText + " and TimeStamp <='"+dtEnddate.Value.ToString("yyyy/MM/dd HH:mm:ss")+"'";
					sqlText = sqlText + " and Combination = '"+cmbCombinations.SelectedItem.ToString().Trim().Replace("'", "''")+"'";
				}
				else
				{
					sqlText = sqlText + " where Combination = '"+cmbCombinations.SelectedItem.ToString().Trim().Replace("'", "''")+"'"; 
				}
				sqlText += " order by TimeStamp";

				lblLoadingMsg.Text = "Going to database...";
		
				Application.DoEvents();
			
				res = owner.myDBManager.GetDataReader(sqlText,sqlDBConnID,ref sqlRdr);
				if(!res)
				{
					MessageBox.Show("Unable to Read selected data. See log file for details");	
					this.Cursor = Cursors.Default;
				}

				lm_k			 = 0;
				while(sqlRdr.Read())
				{		
					if(stopReport)
					{
						stopReport=false;
						break;
					}
					
					if(sqlRdr["BM"]==System.DBNull.Value) continue;

					d = (double) sqlRdr["BM"];

					if(d>_max) DistributionArr[101]+=1;
					if(d<_min) DistributionArr[0]+=1;
					if(d>=_min && d<=_max)
					{
						// With range [0, 2], d = 0.74 gives 0.37 × 100 = 37, so bin 37; values
						// below 0.01 round to 0 and are skipped.
						_index = (int) (Math.Round((d-_min)/(_max-_min)*(100)));
						if(_index<1 || _index>100) continue;
						DistributionArr[_index] += 1;
						lm_k++;
					}
				}
			
				for(int k=0;k<102;k++)
				{
					DistributionArr[k] = DistributionArr[k]/lm_k;
				
					if(yaslog)
					{
						if(DistributionArr[k]>0)
						{
							DistributionArr[k] = Math.Log(DistributionArr[k]+1.0);
						}
					}
				}

				string [] labels = new String[102];
				for(int i=0;i<102;i++)
				{
					labels[i]="";
				}
                labels[1] = _min.ToString("00.00");
                labels[100] = _max.ToString("00.00");
                labels[53] = (_min + ((_max - _min) / 2)).ToString("00.00"); ;
                labels[26] = (_min + ((_max - _min) / 4)).ToString("00.00"); ;
                labels[79] = (_min + (3 * (_max - _min) / 4)).ToString("00.00"); ;

				for (int i=0;i<labels.Length;i++) 
				{ 
					if(!labels[i].Equals("")) 
					{ 
						HistogramBins[i] = Double.Parse(labels[i]);
					}
				}

				// Create a XYChart object 600 pixels wide, 580 pixels high
				XYChart theChart = new XYChart(600, 580);

				// Set the plotarea at (45, 30) and of size 540 x 500 pixels
				theChart.setPlotArea(45, 30, 540, 500);

				// Set axis titles. Axis titles can be Unicode if necessary.
				theChart.yAxis().setTitle("%", "Arial Bold Italic", 8);
				theChart.xAxis().setTitle("Value", "Arial Bold Italic", 8);
				
				// Add a bar chart layer using the given data                
				theChart.addBarLayer(DistributionArr, 0x00ff00);
						
				// Set the labels on the x axis.
				theChart.xAxis().setLabels(labels);

				// Add a title to the chart
				theChart.addTitle(chartTitle + "Dynamic Change");

				this.theChart.Chart = theChart;

				// Include tool tip for the chart
				this.theChart.ImageMap = theChart.getHTMLImageMap("clickable", "",
					"title='{xLabel}: {value}'");

				owner.myDBManager.FreeDBConn(sqlDBConnID);
				lblLoadingMsg.Text = "Ready.";

				this.Cursor = Cursors.Default;
				
				if(makePDF)
				{
					this.saveFileDialog1.Filter = "Bitmap Image (.bmp)|*.bmp";
					bool saved = this.saveFileDialog1.ShowDialog() == DialogResult.OK;
								
					if(saved && saveFileDialog1.FileName!=null)
					{
						// Output the chart
						theChart.makeChart(saveFileDialog1.FileName);
					}
				}	
			}
			catch(Exception err)
			{
				this.Cursor = Cursors.Default;
				owner.myDBManager.FreeDBConn(sqlDBConnID);
				owner.myLogManager.AddLine2LogFile(err.Message,this.GetType().Name, MethodBase.GetCurrentMethod().Name,4, Thread.CurrentThread.Name);
				lblLoadingMsg.Text = "Error.";
			}
		}

		/// <summary>
		/// Draws a 2D contour map using the first two checked variables as x and y and
		/// RelativeSimilarity as the contour height.
		/// </summary>
		private void display2DensityChart(bool makePDF)
		{
			int mc_SqlDBConnID = -1;
			int lm_k = 0;
			string queryVars = "";
			string sqlText;
			int     varIndex = 0;
			SqlDataReader sqlRdr   = null;

			bool          res      = false;

			// Preallocated for up to one million rows so the read loop rarely has to resize; the
			// arrays are trimmed to the real row count afterwards.
			double[] xcoord = new double[1000000];
			double[] ycoord = new double[1000000];
			double[] zcoord = new double[1000000];

			string[] vars = new String[2];
			double[] upper = new double[2];
			double[] lower = new double[2];

			// Start at the extreme opposite values so the first z value read sets both bounds.
			double _lower = double.MaxValue;
			double _upper = double.MinValue;

			string chartTitle = cmbChartType.Text.Split(new char[] { '-' })[1] + " ";
			
			try
			{
				this.Cursor = Cursors.WaitCursor;

				Chart.setLicenseCode("XXXX-XXXX-XXXX-XXXX-XXXX-XXXX");

				// Walks the checklist in display order and stops at the second checked item, so
				// any further checked variables are ignored.
				for (int i=0;i<clbVars.Items.Count;i++)
				{
					if(clbVars.GetItemCheckState(i) == CheckState.Checked && varIndex<4)
					{						
						if(!queryVars.Equals("")) queryVars +=",";
						// Square brackets quote each name as a SQL Server identifier, and a
						// closing bracket inside a name is doubled to stay inside the quotes.
						queryVars += "[" + clbVars.Items[i].ToString().Replace("]", "]]") + "]";
						vars[varIndex] = clbVars.Items[i].ToString();
						varIndex++;
						if(varIndex==2) break;
					}
				}
			
				// Fewer than two checked variables leaves a slot null, and the method returns
				// before opening any connection.
				if(vars[1]==null || vars[0] == null)
				{
                    this.Cursor = Cursors.Default;
					MessageBox.Show("Please select two variables");
					lblLoadingMsg.Text = "Ready.";
					return;
				}
		
				// Get User LO, UH
				for(int i=0;i<2;i++)
				{
					if(vars[i]!=null)
					{
						// Scans every variable of the current model and compares trimmed names; if
						// two entries share a name, the later one's UserLow and UserHigh are kept.
						for (int j=0;j<owner.myDataRepository.Models[modelindex].Variables.Length;j++)
						{
							if(owner.myDataRepository.Models[modelindex].Variables[j].Name!=null && vars[i]!=null)
							{
								if(vars[i].Trim().Equals(owner.myDataRepository.Models[modelindex].Variables[j].Name.Trim()))
								{
									lower[i] = owner.myDataRepository.Models[modelindex].Variables[j].UserLow;
									upper[i] = owner.myDataRepository.Models[modelindex].Variables[j].UserHigh;
								}
							}
						}		
					}
				}

				// query data.
				sqlText = "Select "+queryVars+",RelativeSimilarity from ModelDensity with(nolock)";
			
				
				mc_SqlDBConnID = owner.myDBManager.GetFreeDBConn("displayCorrRawDataCharts",modelname);
				if(mc_SqlDBConnID==-1)
				{
					MessageBox.Show("Unable to get free database connection");
					return;
				}

				lblLoadingMsg.Text = "Going to database...";
		
				Application.DoEvents();
			
				res = owner.myDBManager.GetDataReader(sqlText,mc_SqlDBConnID,ref sqlRdr);
				if(!res)
				{
					MessageBox.Show("Unable to Read selected data. See log file for details");	
					this.Cursor = Cursors.Default;
				}
                
				lm_k = 0;

				// No filter and no ordering, so every ModelDensity row is read until the stop flag
				// is set.
				while(sqlRdr.Read())
				{	
					if(stopReport)
					{
						stopReport=false;
						break;
					}
					lm_k++;
					// Beyond the preallocated size the arrays grow one element per row.
					if(xcoord.Length<lm_k)
					{
						Array.Resize(ref xcoord,lm_k);
						Array.Resize(ref ycoord,lm_k);
						Array.Resize(ref zcoord,lm_k);
					}
					// The reader looks columns up by the plain variable name, not the bracketed
					// form used in the query, and each value must be a SQL float for the cast to
					// succeed.
					xcoord[lm_k-1] = (double) sqlRdr[vars[0]];
					ycoord[lm_k-1] = (double) sqlRdr[vars[1]];
					zcoord[lm_k-1] = (double) sqlRdr["RelativeSimilarity"];
				}
			
				// Trimming to lm_k makes the chart see only the rows actually read; a stop on the
				// first row leaves all three arrays empty.
				Array.Resize(ref xcoord,lm_k);
				Array.Resize(ref ycoord,lm_k);
				Array.Resize(ref zcoord,lm_k);

				lblLoadingMsg.Text = "Charting....";

				// Create an XYChart object of size 600 x 500 pixels
				XYChart viewPortChart2 = new XYChart(600, 500);

				// Add a title to the chart using 11pt Arial Bold Italic font
				viewPortChart2.addTitle("Contour Map Chart [Red : high density, dark blue: low density]", "Arial Bold Italic", 11);
			
				// Set the plotarea at (75, 40) and of size 450 x 400 with transparent background
				// and border, and semi-transparent dotted horizontal grid lines
				viewPortChart2.setPlotArea(75, 40, 450, 400, -1, -1, 
					-1, viewPortChart2.dashLineColor(unchecked((int) 0x80000000), 
					Chart.DotLine), -1);

				// Set x-axis and y-axis title using 12 pts Arial Bold Italic font
				viewPortChart2.xAxis().setTitle(vars[0], "Arial Bold Italic", 12);
				viewPortChart2.yAxis().setTitle(vars[1], "Arial Bold Italic", 12);

				// Set axes to auto scale. These settings are to ensure the chart is always paramterized
				// properly for fair comparison.
				viewPortChart2.xAxis().setLabelStyle("Arial Bold");
				viewPortChart2.yAxis().setLabelStyle("Arial Bold");
				// Only the x axis is set to auto scale here; the y axis keeps the library's
				// default scaling.
				viewPortChart2.xAxis().setAutoScale();
				// Making the axis lines transparent leaves only the labels and titles visible
				// around the contour.
				viewPortChart2.xAxis().setColors(Chart.Transparent);						
				viewPortChart2.yAxis().setColors(Chart.Transparent);						
				
				// Add a contour layer using the given data
				ContourLayer layer = viewPortChart2.addContourLayer(xcoord, ycoord, zcoord);

				// Use smooth interpolation for the color shading
				layer.setSmoothInterpolation(true);

				// Add a color axis to the right of the plot area
				ColorAxis cA = layer.setColorAxis(550, 100, Chart.TopLeft, 300, 6);
                     
				// Finds the lowest and highest RelativeSimilarity; with no rows the bounds keep
				// their starting values of MaxValue and MinValue.
				for(int i=0;i<zcoord.Length;i++)   
				{   
					if(zcoord[i]<_lower) _lower = zcoord[i];   
					if(zcoord[i]>_upper) _upper = zcoord[i];   
				}   

				// A second addTitle call places the chart-type title alongside the fixed contour
				// heading.
				viewPortChart2.addTitle(chartTitle);
				theChart.Chart = viewPortChart2;

				owner.myDBManager.FreeDBConn(mc_SqlDBConnID);
				lblLoadingMsg.Text = "Ready.";
				this.Cursor = Cursors.Default;

				if(makePDF)
				{
					this.saveFileDialog1.Filter = "Bitmap Image (.bmp)|*.bmp";
					bool saved = this.saveFileDialog1.ShowDialog() == DialogResult.OK;
								
					if(saved && saveFileDialog1.FileName!=null)
					{
						// Output the chart
						viewPortChart2.makeChart(saveFileDialog1.FileName);
					}
				}	
			}
			catch(Exception err)
			{
				this.Cursor = Cursors.Default;
				lblLoadingMsg.Text = "Error.";
				// Frees the connection id even when the failure came before one was taken, since
				// the id still holds -1 then.
				owner.myDBManager.FreeDBConn(mc_SqlDBConnID);
				owner.myLogManager.AddLine2LogFile(err.Message,this.GetType().Name, MethodBase.GetCurrentMethod().Name,4, Thread.CurrentThread.Name);
			}
		}

		/// <summary>
		/// Same variable selection, query and row reading as the contour map, but the x, y and z
		/// arrays feed a 3D surface chart.
		/// </summary>
		private void display3DensityChart(bool makePDF)
		{
			int mc_SqlDBConnID = -1;
			int lm_k = 0;
			string queryVars = "";
			string sqlText;
			int     varIndex = 0;
			SqlDataReader sqlRdr   = null;

			bool          res      = false;

			double[] xcoord = new double[1000000];
			double[] ycoord = new double[1000000];
			double[] zcoord = new double[1000000];

			string[] vars = new String[2];
			double[] upper = new double[2];
			double[] lower = new double[2];

			string chartTitle = cmbChartType.Text.Split(new char[] { '-' })[1] + " ";
			
			try
			{
				this.Cursor = Cursors.WaitCursor;

				Chart.setLicenseCode("XXXX-XXXX-XXXX-XXXX-XXXX-XXXX");

				for (int i=0;i<clbVars.Items.Count;i++)
				{
					if(clbVars.GetItemCheckState(i) == CheckState.Checked && varIndex<4)
					{						
						if(!queryVars.Equals("")) queryVars +=",";
						queryVars += "[" + clbVars.Items[i].ToString().Replace("]", "]]") + "]";
						vars[varIndex] = clbVars.Items[i].ToString();
						varIndex++;
						if(varIndex==2) break;
					}
				}
			
				// Needs two checked variables, exactly as the contour map does.
				if(vars[1]==null || vars[0] == null)
				{
					this.Cursor = Cursors.Default;
					MessageBox.Show("Please select two variables");
					lblLoadingMsg.Text = "Ready.";
					return;
				}
		
				// Get User LO, UH
				for(int i=0;i<2;i++)
				{
					if(vars[i]!=null)
					{
						for (int j=0;j<owner.myDataRepository.Models[modelindex].Variables.Length;j++)
						{
							if(owner.myDataRepository.Models[modelindex].Variables[j].Name!=null && vars[i]!=null)
							{
								if(vars[i].Trim().Equals(owner.myDataRepository.Models[modelindex].Variables[j].Name.Trim()))
								{
									lower[i] = owner.myDataRepository.Models[modelindex].Variables[j].UserLow;
									upper[i] = owner.myDataRepository.Models[modelindex].Variables[j].UserHigh;
								}
							}
						}		
					}
				}

				// query data.
				sqlText = "Select "+queryVars+",RelativeSimilarity from ModelDensity with(nolock)";

				mc_SqlDBConnID = owner.myDBManager.GetFreeDBConn("displayCorrRawDataCharts",modelname);
				if(mc_SqlDBConnID==-1)
				{
					MessageBox.Show("Unable to get free database connection");
					return;
				}

				lblLoadingMsg.Text = "Going to database...";
		
				Application.DoEvents();
			
				res = owner.myDBManager.GetDataReader(sqlText,mc_SqlDBConnID,ref sqlRdr);
				if(!res)
				{
					MessageBox.Show("Unable to Read selected data. See log file for details");	
					this.Cursor = Cursors.Default;
				}
  
				lm_k = 0;
				while(sqlRdr.Read())
				{	
					if(stopReport)
					{
						stopReport=false;
						break;
					}
					lm_k++;
					if(xcoord.Length<lm_k)
					{
						Array.Resize(ref xcoord,lm_k);
						Array.Resize(ref ycoord,lm_k);
						Array.Resize(ref zcoord,lm_k);
					}
					// The x and y values come from the chosen variables and the z height from
					// RelativeSimilarity, row by row in reader order.
					xcoord[lm_k-1] = (double) sqlRdr[vars[0]];
					ycoord[lm_k-1] = (double) sqlRdr[vars[1]];
					zcoord[lm_k-1] = (double) sqlRdr["RelativeSimilarity"];
				}
			
				// After trimming, the three arrays hold exactly lm_k points, which setData takes
				// as scattered surface points.
				Array.Resize(ref xcoord,lm_k);
				Array.Resize(ref ycoord,lm_k);
				Array.Resize(ref zcoord,lm_k);

				lblLoadingMsg.Text = "Charting....";

				// Create a SurfaceChart object of size 600 x 500 pixels
				SurfaceChart viewPortChart = new SurfaceChart(600, 500, Chart.brushedSilverColor(), 0x888888);
				// The rounded frame is white, with radius 20 on two corners and square corners on
				// the other two.
				viewPortChart.setRoundedFrame(unchecked((int) 0xffffff), 20, 0, 20, 0);

				// Add a title to the chart
				viewPortChart.addTitle("Surface Map Chart [Red : high density, dark blue: low density]", "Arial Bold Italic", 11);

				// Set the center of the plot region at (290, 235), and set width x depth x height to
				// 360 x 360 x 180
				viewPortChart.setPlotRegion(290, 235, 360, 360, 180);

				// Set the elevation and angle of the view point
				viewPortChart.setViewAngle(45, -45);

				// Set the perspective level to 30 (out of 100)
				viewPortChart.setPerspective(30);

				// Add the data to the surface chart object
				viewPortChart.setData(xcoord, ycoord, zcoord);

				// Set the surface axis grid color
				viewPortChart.setSurfaceAxisGrid(0x0c000000);

				// Set contour lines to white (0xffffff)
				viewPortChart.setContourColor(unchecked((int) 0xffffff));

				// Set x-axis, y-axis titles using 12 pts Arial Bold font
				viewPortChart.xAxis().setTitle(vars[0], "Arial Bold", 12);

				viewPortChart.yAxis().setTitle(vars[1], "Arial Bold", 12);
			

				// Set the wall grid lines to dark grey (0x888888) and wall color to white (0xffffff)
				viewPortChart.setWallColor(unchecked((int) 0xffffff));
				// Grid lines are drawn only on the third wall in dark grey, and the next line
				// gives every wall zero thickness.
				viewPortChart.setWallGrid(0, 0, 0, unchecked((int) 0x888888), unchecked((int) 0x888888),
					unchecked((int) 0x888888));
				viewPortChart.setWallThickness(0, 0, 0);

				// Show only the xy wall
				viewPortChart.setWallVisibility(true, false, false);

				// Use auto-scaling on the x and y axes
				viewPortChart.xAxis().setAutoScale();
				// Both horizontal axes scale to the data; the z axis is left to the library's
				// defaults.
				viewPortChart.yAxis().setAutoScale();

				
				// The color legend sits at (550, 40), anchored at its top-left corner, 400 pixels
				// long and 6 pixels wide.
				ColorAxis cA = viewPortChart.setColorAxis(550, 40, Chart.TopLeft, 400, 6);
            
				viewPortChart.addTitle(chartTitle);
				// Assigning the surface chart to the viewer control renders it on screen; no image
				// map is attached, so this chart has no tooltips.
				theChart.Chart = viewPortChart;

				owner.myDBManager.FreeDBConn(mc_SqlDBConnID);
				lblLoadingMsg.Text = "Ready.";
				this.Cursor = Cursors.Default;
				
				if(makePDF)
				{
					this.saveFileDialog1.Filter = "Bitmap Image (.bmp)|*.bmp";
					bool saved = this.saveFileDialog1.ShowDialog() == DialogResult.OK;
								
					if(saved && saveFileDialog1.FileName!=null)
					{
						// Output the chart
						viewPortChart.makeChart(saveFileDialog1.FileName);
					}
				}	
			}
			catch(Exception err)
			{
				this.Cursor = Cursors.Default;
				lblLoadingMsg.Text = "Error.";
				owner.myDBManager.FreeDBConn(mc_SqlDBConnID);
				owner.myLogManager.AddLine2LogFile(err.Message,this.GetType().Name, MethodBase.GetCurrentMethod().Name,4, Thread.CurrentThread.Name);
			}
		}		
 	}

}
