/*
 * Keeps the chosen colour as the background of lblSelectedColor. The colour button opens
 * colorDialog1 on that colour and writes back only a colour confirmed with OK. OK and Cancel set
 * ColorSelected and close the form. Each handler catches its exceptions and writes the message,
 * class name, method name and thread name to the owner's log manager instead of letting them
 * propagate.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DralaLia.Panels;

namespace DetectorThinClient
{
    /// <summary>
    /// Chooses the chart colour and the scale (minimum, maximum) of one variable of the chart viewer.
    /// </summary>
    public partial class frmColorSelection : Form
    {
        private Program owner;
        private ChartsViewer cv;

        /// <summary>
        /// Starts false, and only btnOK_Click sets it true, so closing with Cancel or the title-bar
        /// button leaves it false; lblSelectedColor.BackColor holds the last colour picked either
        /// way.
        /// </summary>
        public bool ColorSelected = false;

        public frmColorSelection(Program obj, ChartsViewer _cv)
        {
            try
            {
                owner = obj;
                cv = _cv;
                InitializeComponent();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void btnSelectColor_Click(object sender, EventArgs e)
        {
            try
            {
                // Seeding the dialog with the label's colour makes it open on the current choice,
                // so pressing OK without changes keeps that colour.
                colorDialog1.Color = lblSelectedColor.BackColor;
                if (colorDialog1.ShowDialog() == DialogResult.OK)
                    lblSelectedColor.BackColor = colorDialog1.Color;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                ColorSelected = true;
                Close();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                ColorSelected = false;
                Close();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
    }
}
