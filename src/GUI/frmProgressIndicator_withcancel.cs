/*
 * Shows a fixed dialog with no control box, whose bar and label the caller drives through
 * SetProgressBarLimits and SetProgressBarValue. Cancel calls bw.CancelAsync, which only raises the
 * request; the run must check for it itself.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DetectorThinClient.GUI
{
    /// <summary>
    /// Progress window of a long calibration run with a Cancel button: the run reports through bw and stops when
    /// bw.CancellationPending is set by Cancel.
    /// </summary>
    public class frmProgressIndicator_withcancel : Form
    {
        /// <summary>
        /// Public so the run can report and read CancellationPending through it; built with both
        /// progress reports and cancellation enabled.
        /// </summary>
        public BackgroundWorker bw;
        private ProgressBar pbProgress;
        private Label lblProgress;
        private Button btnCancel;

        public frmProgressIndicator_withcancel()
        {
            InitializeComponent();
        }

        public void SetProgressBarLimits(int min, int max)
        {
            pbProgress.Minimum = min;
            pbProgress.Maximum = max;
        }

        public void SetProgressBarValue(int value, string text)
        {
            pbProgress.Value = value;
            lblProgress.Text = text;
            // Repaints at once, since the thread may not return to its message loop soon.
            Refresh();
        }

        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // the run works on the window's thread: let a click on Cancel through
            Application.DoEvents();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            bw.CancelAsync();
        }

        private void InitializeComponent()
        {
            this.bw = new System.ComponentModel.BackgroundWorker();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bw
            // 
            this.bw.WorkerReportsProgress = true;
            this.bw.WorkerSupportsCancellation = true;
            this.bw.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bw_ProgressChanged);
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(12, 12);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(360, 23);
            this.pbProgress.TabIndex = 0;
            // 
            // lblProgress
            // 
            this.lblProgress.Location = new System.Drawing.Point(12, 42);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(360, 18);
            this.lblProgress.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(297, 66);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmProgressIndicator_withcancel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 98);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.pbProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmProgressIndicator_withcancel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Working...";
            this.ResumeLayout(false);
        }
    }
}
