/*
 * Shows a read-only prompt above a one-line text box and closes on OK or Cancel. The closing
 * handler empties the text box unless the form closed with OK, so txtDataEntry keeps text only
 * after OK.
 */
using System;
using System.Windows.Forms;

namespace DetectorThinClient
{
    /// <summary>
    /// Asks the user for one line of text: txtMessage says what to enter, txtDataEntry holds the answer
    /// (left empty when the user cancels).
    /// </summary>
    public class frmInputField : Form
    {
        public TextBox txtMessage;
        public TextBox txtDataEntry;
        private Button btnOk;
        private Button btnCancel;

        public frmInputField()
        {
            InitializeComponent();
            FormClosing += frmInputField_FormClosing;
        }

        /// <summary>
        /// Runs on every close, so closing with the title-bar button also clears the entry, not
        /// just btnCancel_Click.
        /// </summary>
        private void frmInputField_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                txtDataEntry.Text = "";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Set before Close so the FormClosing handler sees OK and keeps the entered text.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            txtDataEntry.Text = "";
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.txtDataEntry = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtMessage
            // 
            this.txtMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMessage.Location = new System.Drawing.Point(12, 12);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            this.txtMessage.Size = new System.Drawing.Size(300, 13);
            this.txtMessage.TabIndex = 0;
            this.txtMessage.TabStop = false;
            // 
            // txtDataEntry
            // 
            this.txtDataEntry.Location = new System.Drawing.Point(12, 34);
            this.txtDataEntry.Name = "txtDataEntry";
            this.txtDataEntry.Size = new System.Drawing.Size(300, 20);
            this.txtDataEntry.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(156, 64);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(237, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmInputField
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 96);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtDataEntry);
            this.Controls.Add(this.txtMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInputField";
            this.Text = "Input";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
