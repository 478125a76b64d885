/*
 * Shows a small fixed-size dialog that explains one map icon: a key string passed to the
 * constructor selects a PNG from a fixed folder under C:\DetectorThinClient\Icons and a caption
 * naming the station type and its state. The constructor stores the key and builds the controls,
 * but the key is read only later, by the Load handler, which fills the picture box and the label.
 * Each key joins one of seven type prefixes (reg, bat, outres, res, inres, red, pump) with one of
 * six state suffixes (ok, high, med, low, comm, off), giving 42 recognised keys.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Drawing;
using ChartDirector;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Security.Cryptography.X509Certificates;
using System.Data.SqlTypes;
using System.Reflection.Emit;
namespace DetectorThinClient.GUI
{
    /// <summary>
    /// Form whose content depends entirely on the value of iconname when Load runs; apart from that
    /// field and the designer controls it holds no state.
    /// </summary>
    public class IconInfo : Form
    {

        /// <summary>
        /// name should be one of the recognised keys in any letter case; nothing checks it here, so
        /// a bad key only shows its effect when the form loads.
        /// </summary>
        public IconInfo(string name)
        {
            // Stored before InitializeComponent so the key is already in place when Load fires,
            // which happens on first show and not during construction.
            iconname = name;
            // Creates pictureBox1 and label1 and wires IconInfo_Load to the Load event; before
            // this call those fields are null.
            InitializeComponent();
        }
        /// <summary>
        /// Public and writable, so a caller can change it after construction; only the value
        /// present when Load fires is used, and later changes do not refresh the form.
        /// </summary>
        public string iconname;
        /// <summary>
        /// Runs once, when the form is first shown. Each case sets both the image and the caption,
        /// so the two always describe the same key. A null iconname makes ToLower throw here. A key
        /// that matches no case leaves the picture box empty and the label showing its designer
        /// text "label1". Image.FromFile throws if the file is missing or is not a readable image.
        /// </summary>
        private void IconInfo_Load(object sender, EventArgs e)
        {
            // Lowercasing makes the match case-insensitive: "RegOK" or "REGOK" becomes "regok" and
            // lands in the first case. Spaces are not trimmed, so " regok" matches nothing.
            switch (iconname.ToLower())
            {
                // Regular station group. Every off key loads poweroff.PNG; the captions for this,
                // the battery and the external pump groups say "Station Off", while the other four
                // groups say "Power Off".
                case "regok":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\Regular Station\\ok.PNG");
                    label1.Text = "Regular Station - Ok";
                    break;
                case "reghigh":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\Regular Station\\high.PNG");
                    label1.Text = "Regular Station - High Alert";
                    break;
                case "regmed":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\Regular Station\\med.PNG");
                    label1.Text = "Regular Station - Medium Alert";
                    break;
                case "reglow":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\Regular Station\\low.PNG");
                    label1.Text = "Regular Station - Low Alert";
                    break;
                case "regcomm":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\Regular Station\\comm.PNG");
                    label1.Text = "Regular Station - Communication Problem";
                    break;
                case "regoff":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\Regular Station\\poweroff.PNG");
                    label1.Text = "Regular Station - Station Off";
                    break;

                // The path uses the folder name "Battary Operated" as written, and it has to match
                // the folder on disk; the caption text is independent of it.
                case "batok":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\Battary Operated\\ok.PNG");
                    label1.Text = "Battaries Station - Ok";
                    break;
                case "bathigh":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\Battary Operated\\high.PNG");
                    label1.Text = "Battaries Station - High Alert";
                    break;
                case "batmed":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\Battary Operated\\med.PNG");
                    label1.Text = "Battaries Station - Medium Alert";
                    break;
                case "batlow":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\Battary Operated\\low.PNG");
                    label1.Text = "Battaries Station - Low Alert";
                    break;
                case "batcomm":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\Battary Operated\\comm.PNG");
                    label1.Text = "Battaries Station - Communication Problem";
                    break;
                case "batoff":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\Battary Operated\\poweroff.PNG");
                    label1.Text = "Battaries Station - Station Off";
                    break;

                // The outres prefix maps to the "external pump" folder and the "External Pump"
                // caption.
                case "outresok":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\external pump\\ok.PNG");
                    label1.Text = "External Pump - Ok";
                    break;
                case "outreshigh":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\external pump\\high.PNG");
                    label1.Text = "External Pump - High Alert";
                    break;
                case "outresmed":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\external pump\\med.PNG");
                    label1.Text = "External Pump - Medium Alert";
                    break;
                case "outreslow":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\external pump\\low.PNG");
                    label1.Text = "External Pump - Low Alert";
                    break;
                case "outrescomm":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\external pump\\comm.PNG");
                    label1.Text = "External Pump - Communication Problem";
                    break;
                case "outresoff":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\external pump\\poweroff.PNG");
                    label1.Text = "External Pump - Station Off";
                    break;

                // The res prefix loads from the ResIn folder with "Reservoir (In)" captions, while
                // the inres prefix below loads from ResOut with "Reservoir (Out)" captions.
                case "resok":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\ResIn\\ok.PNG");
                    label1.Text = "Reservoir (In) - Ok";
                    break;
                case "reshigh":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\ResIn\\high.PNG");
                    label1.Text = "Reservoir (In) - High Alert";
                    break;
                case "resmed":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\ResIn\\med.PNG");
                    label1.Text = "Reservoir (In) - Medium Alert";
                    break;
                case "reslow":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\ResIn\\low.PNG");
                    label1.Text = "Reservoir (In) - Low Alert";
                    break;
                case "rescomm":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\ResIn\\comm.PNG");
                    label1.Text = "Reservoir (In) - Communication Problem";
                    break;
                case "resoff":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\ResIn\\poweroff.PNG");
                    label1.Text = "Reservoir (In) - Power Off";
                    break;

                case "inresok":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\ResOut\\ok.PNG");
                    label1.Text = "Reservoir (Out) - Ok";
                    break;
                case "inreshigh":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\ResOut\\high.PNG");
                    label1.Text = "Reservoir (Out) - High Alert";
                    break;
                case "inresmed":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\ResOut\\med.PNG");
                    label1.Text = "Reservoir (Out) - Medium Alert";
                    break;
                case "inreslow":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\ResOut\\low.PNG");
                    label1.Text = "Reservoir (Out) - Low Alert";
                    break;
                case "inrescomm":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\ResOut\\comm.PNG");
                    label1.Text = "Reservoir (Out) - Communication Problem";
                    break;
                case "inresoff":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\ResOut\\poweroff.PNG");
                    label1.Text = "Reservoir (Out) - Power Off";
                    break;


                
                // The red prefix selects the "Pressure Reducer" folder and caption.
                case "redok":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\Pressure Reducer\\ok.PNG");
                    label1.Text = "Pressure Reducer - Ok";
                    break;
                case "redhigh":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\Pressure Reducer\\high.PNG");
                    label1.Text = "Pressure Reducer - High Alert";
                    break;
                case "redmed":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\Pressure Reducer\\med.PNG");
                    label1.Text = "Pressure Reducer - Medium Alert";
                    break;
                case "redlow":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\Pressure Reducer\\low.PNG");
                    label1.Text = "Pressure Reducer - Low Alert";
                    break;
                case "redcomm":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\Pressure Reducer\\comm.PNG");
                    label1.Text = "Pressure Reducer - Communication Problem";
                    break;
                case "redoff":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\Pressure Reducer\\poweroff.PNG");
                    label1.Text = "Pressure Reducer - Power Off";
                    break;

                // The pump prefix selects the "local pump" folder, captioned "Local Pump". Adding
                // a station type means adding six cases like these, one per state, and a folder
                // holding ok, high, med, low, comm and poweroff PNG files.
                case "pumpok":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\local pump\\ok.PNG");
                    label1.Text = "Local Pump - Ok";
                    break;
                case "pumphigh":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\local pump\\high.PNG");
                    label1.Text = "Local Pump - High Alert";
                    break;
                case "pumpmed":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\local pump\\med.PNG");
                    label1.Text = "Local Pump - Medium Alert";
                    break;
                case "pumplow":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\local pump\\low.PNG");
                    label1.Text = "Local Pump - Low Alert";
                    break;
                case "pumpcomm":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\local pump\\comm.PNG");
                    label1.Text = "Local Pump - Communication Problem";
                    break;
                case "pumpoff":
                    pictureBox1.Image = Image.FromFile("C:\\DetectorThinClient\\Icons\\local pump\\poweroff.PNG");
                    label1.Text = "Local Pump - Power Off";
                    break;
            }

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is false when this runs from the finalizer, and then managed
            // objects such as the container are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whatever the flag, so the Form base releases its window handle and its child
            // controls, including pictureBox1 and label1.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IconInfo));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // pictureBox1
            this.pictureBox1.Location = new System.Drawing.Point(22, 29);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(192, 257);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // label1
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 19.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(218, 29);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 31);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            // IconInfo
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(861, 366);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IconInfo";
            this.Text = "Icon Info";
            this.Load += new System.EventHandler(this.IconInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Created in InitializeComponent with StretchImage at 192 by 257 pixels, so every icon is
        /// drawn at that size whatever its own proportions.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// AutoSize is on, so the label widens to fit the caption set in Load, starting at x 218
        /// beside the picture.
        /// </summary>
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Nothing in this class assigns it, so it stays null and the check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
