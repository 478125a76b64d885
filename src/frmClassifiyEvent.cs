/*
 * Collects a user classification for one or more events of a model and exposes the choices through
 * public fields that the caller reads after the dialog closes. Each radio button sets
 * Classification by parsing its Tag as a UserClassification name. composeXML turns the description
 * and pattern boxes into userdetails_xml_text. Update and Cancel set ExistandUpdate, and Update
 * also sets Overwrite, before closing.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DetectorThinClient
{
    /// <summary>
    /// Classifies events of a model: the user classification (true, false, ignore, other), the event group,
    /// a free description and the patterns seen (kept as the UserDetails XML of ModelEvents).
    /// </summary>
    public partial class frmClassifiyEvent : Form
    {
        private Program owner;
        private int ModelIndex;

        public bool SingleClass = false;
        public bool ExistandUpdate = false;
        public bool Overwrite = false;
        /// <summary>
        /// Stays 0 until a radio button is checked.
        /// </summary>
        public int Classification = 0;
        public string LastClassification = "";
        public string userdetails_xml_text = "";

        public frmClassifiyEvent(ref Program obj, int eventsCount, int modelIndex)
        {
            try
            {
                owner = obj;
                ModelIndex = modelIndex;
                // True only when exactly one event is being classified.
                SingleClass = eventsCount == 1;
                InitializeComponent();
                cmbEventGroupClassification.Items.AddRange(Enum.GetNames(typeof(Definitions.EventGroupClassification)));
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void rbClassification_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                RadioButton rb = (RadioButton)sender;
                // CheckedChanged also fires on the button that is losing its check, so only the
                // newly checked button updates the fields.
                if (!rb.Checked)
                    return;
                // The Tags set in the designer (TP, FP, FN, OT) must be UserClassification names;
                // otherwise Enum.Parse throws, the error is logged, and Classification keeps its
                // previous value.
                Classification = (int)Enum.Parse(typeof(Definitions.UserClassification), rb.Tag.ToString());
                txtUserClassification.Text = rb.Tag.ToString();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Builds the UserDetails XML: the free text and one Pattern element per line of the patterns box.
        /// </summary>
        public void composeXML()
        {
            try
            {
                // Blank lines are skipped and the others trimmed: for the lines "a", " " and " b "
                // the result holds two Pattern elements, "a" and "b".
                XElement details = new XElement("UserDetails",
                    new XElement("UserFreeText", txtUserDescription.Text),
                    new XElement("Patterns", patternstext.Lines.Where(l => l.Trim() != "").Select(l => new XElement("Pattern", l.Trim()))));
                // Written without indentation; the caller must call composeXML before reading this
                // field, or it keeps its previous value.
                userdetails_xml_text = details.ToString(SaveOptions.DisableFormatting);
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                ExistandUpdate = true;
                // Overwrite is set only here, so Cancel leaves it unchanged.
                Overwrite = cbIgrnorExistingStatus.Checked;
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
                ExistandUpdate = false;
                Close();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
    }
}
