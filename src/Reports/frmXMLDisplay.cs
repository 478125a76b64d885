using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DetectorThinClient.Reports
{
    /// <summary>
    /// Shows a report: an HTML (or XML) file, or the text itself, in a browser window.
    /// </summary>
    public partial class frmXMLDisplay : Form
    {
        private Program owner;

        /// <param name="source">the file to open, or the HTML text when isFile is false</param>
        /// <param name="isFile">true when source names a file</param>
        public frmXMLDisplay(string source, bool isFile, Program obj)
        {
            try
            {
                // Assigned before InitializeComponent so the catch can log through owner if
                // anything after it throws.
                owner = obj;
                InitializeComponent();
                // Keeps script error dialogs from the shown page from popping up.
                webBrowser1.ScriptErrorsSuppressed = true;
                if (isFile)
                    webBrowser1.Navigate(source);
                else
                    webBrowser1.DocumentText = source;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
    }
}
