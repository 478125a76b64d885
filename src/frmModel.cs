using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DetectorThinClient
{
    /// <summary>
    /// The model window: the per-model views of one model as tab pages.
    /// </summary>
    public partial class frmModel : Form
    {
        private Program owner;
        private string ModelName;
        private int ModelIndex;

        public frmModel(Program obj, string modelName, int modelIndex)
        {
            // A failure is logged and the form still opens. A view whose constructor throws stops
            // all later tabs, because it is built before AddTab is entered.
            try
            {
                // Set first because every catch in this form logs through owner.
                owner = obj;
                ModelName = modelName;
                ModelIndex = modelIndex;
                InitializeComponent();
                Text = "Model " + modelName;
                // the model's variables, loaded from its latest ModelVersions XML as the per-model views expect
                owner.myDataRepository.getVarScemanticName(modelIndex, "CL");
                AddTab("Reports", new DetectorThinClient.GUI.ReportsViewer(owner, modelName, modelIndex));
                AddTab("Detectors", new DetectorThinClient.GUI.AlertPolicyManagerEditor(owner, modelName, modelIndex));
                AddTab("Charts", new DralaLia.Panels.ChartsViewer(owner, modelName, modelIndex));
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void mnuClassifyData_Click(object sender, EventArgs e)
        {
            try
            {
                // Each click opens another modeless window while earlier ones stay open.
                new DralaLia.GUI.frmDataClassification(owner, ModelName, ModelIndex).Show();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Adds a per-model view as a tab page.
        /// </summary>
        private void AddTab(string title, Control view)
        {
            try
            {
                TabPage page = new TabPage(title);
                // Fill lets the view resize with its tab page.
                view.Dock = DockStyle.Fill;
                page.Controls.Add(view);
                tabModel.TabPages.Add(page);
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
    }
}
