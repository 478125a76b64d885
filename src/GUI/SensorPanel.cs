/*
 * A user control for one sensor variable that keeps the MDEventClient it was built with. When
 * Details is clicked, it opens AlarmsPerVariable modally for that event and the name in
 * nametextbox.
 */
using AppServerClient;
using System;
using System.Windows.Forms;

namespace DetectorThinClient.GUI
{
    public partial class SensorPanel : UserControl
    {
        private MDEventClient CurrentEvent;
        public SensorPanel(MDEventClient mdce)
        {
            this.CurrentEvent = mdce;
            InitializeComponent();
        }

        private void Details_Click(object sender, EventArgs e)
        {
            try
            {
                // If a cast or the dialog throws, the exception is ignored and nothing is shown.
                Button sndr = (Button)sender;
                SensorPanel parentControl = (SensorPanel)sndr.Parent;
                string varname = parentControl.Controls["nametextbox"].Text;
                AlarmsPerVariable apv = new AlarmsPerVariable(this.CurrentEvent, varname);
                apv.ShowDialog();
            }
            catch (Exception err) { }
        }
    }
}
