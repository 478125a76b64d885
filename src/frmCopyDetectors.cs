/*
 * Lists every model name in the repository as a checkbox. On Copy, it writes the checked names
 * into the list object the caller passed in and sets SelectOn when at least one name was checked.
 * Because that same list object is filled, it carries the result after the form closes; Cancel
 * leaves it as it was.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DetectorThinClient
{
    /// <summary>
    /// Picks the models a detector's settings are copied to: the checked model names go into the caller's list,
    /// SelectOn tells whether the user confirmed.
    /// </summary>
    public class frmCopyDetectors : Form
    {
        private Program owner;
        private List<string> SelectedModels;
        public bool SelectOn = false;
        private Label lblDetector;
        private CheckedListBox clbModels;
        private Button btnOk;
        private Button btnCancel;

        public frmCopyDetectors(Program obj, Definitions.AlarmType detectortype, string detectorkey, ref List<string> selectedmodels)
        {
            InitializeComponent();
            owner = obj;
            // Only the reference is kept; btnOk_Click clears and refills this same list object,
            // which is how the selection reaches the caller.
            SelectedModels = selectedmodels;
            try
            {
                lblDetector.Text = "Copy detector " + detectortype.ToString() + " (" + detectorkey + ") to:";
                for (int jj = 0; jj < owner.myDataRepository.Models.Length; jj++)
                {
                    // Model slots with a null Name are skipped, so the entries are names and their
                    // positions need not match indexes into Models.
                    if (owner.myDataRepository.Models[jj].Name != null) clbModels.Items.Add(owner.myDataRepository.Models[jj].Name);
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing first drops whatever the caller's list held, so after Copy it contains
                // exactly the checked names.
                SelectedModels.Clear();
                foreach (object item in clbModels.CheckedItems) SelectedModels.Add(item.ToString());
                // Copy with nothing checked gives false, the same result as Cancel.
                SelectOn = SelectedModels.Count > 0;
                Close();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            SelectOn = false;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblDetector = new System.Windows.Forms.Label();
            this.clbModels = new System.Windows.Forms.CheckedListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDetector
            // 
            this.lblDetector.Location = new System.Drawing.Point(12, 9);
            this.lblDetector.Name = "lblDetector";
            this.lblDetector.Size = new System.Drawing.Size(300, 18);
            this.lblDetector.TabIndex = 0;
            // 
            // clbModels
            // 
            this.clbModels.CheckOnClick = true;
            this.clbModels.Location = new System.Drawing.Point(12, 30);
            this.clbModels.Name = "clbModels";
            this.clbModels.Size = new System.Drawing.Size(300, 214);
            this.clbModels.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(156, 254);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Copy";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(237, 254);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmCopyDetectors
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 286);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.clbModels);
            this.Controls.Add(this.lblDetector);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCopyDetectors";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copy detector to other models";
            this.ResumeLayout(false);
        }
    }
}
