using Microsoft.VisualBasic;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace DetectorThinClient
{
    /// <summary>
    /// Object exposed to scripts running in the map form.
    /// </summary>
    [ComVisible(true)]
    public class ScriptManager
    {
        private frmMap mForm;

        /// <summary>
        /// Initializes a new instance of the ScriptManager class
        /// </summary>
        /// <param name="form1">The map form that hosts the scripts.</param>
        public ScriptManager(frmMap form1)
        {
            mForm = form1;
        }

        /// <summary>
        /// Called from script; shows a confirmation message.
        /// </summary>
        public void MethodToCallFromScript()
        {
            // Every public member of this ComVisible class is reachable from script, so scripts
            // can also call DoSomething directly and skip this wrapper.
            DoSomething();
        }

        /// <summary>
        /// Called from script; shows the given message.
        /// </summary>
        /// <param name="message">The text to show.</param>
        public void AnotherMethod(string message)
        {
            // The text comes from the script unchanged, so the user sees exactly what the script
            // passes.
            System.Windows.Forms.MessageBox.Show(message);
        }

        /// <summary>
        /// Shows a confirmation message.
        /// </summary>
        public void DoSomething()
        {
            System.Windows.Forms.MessageBox.Show("It worked!");
        }
    }
}
