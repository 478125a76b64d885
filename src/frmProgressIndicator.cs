using System;
using System.Windows.Forms;

namespace DetectorThinClient
{
    /// <summary>
    /// A small window that shows the progress of a long operation.
    /// </summary>
    public partial class frmProgressIndicator : Form
    {
        public frmProgressIndicator()
        {
            InitializeComponent();
        }

        public void SetProgressBarLimits(int min, int max)
        {
            pbProgress.Minimum = min;
            pbProgress.Maximum = max;
        }

        /// <summary>
        /// value must lie within the limits last set, or the ProgressBar throws; Refresh repaints
        /// at once while the caller holds the UI thread.
        /// </summary>
        public void SetProgressBarValue(int value, string text)
        {
            pbProgress.Value = value;
            lblProgress.Text = text;
            Refresh();
        }
    }
}
