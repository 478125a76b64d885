// Stand-in for ChartDirector for .NET (a commercial chart renderer that no package registry here serves):
// the Windows Forms viewer that shows a chart, its dynamic layer and image-map tooltips, and reports plot-area mouse moves.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ChartDirector
{
    public enum WinChartSizeMode
    {
        ShowImage = 0,
        StretchImage = 1,
        ScaleToFit = 2,
        ChartSizeScale = 3,
        StretchChart = 4,
        SizeIsSpecifiedSize = 5
    }

    public class WinChartViewer : PictureBox
    {
        BaseChart chart;
        Bitmap chartImage, shownImage;
        string imageMap;
        readonly List<KeyValuePair<Rectangle, string>> areas = new List<KeyValuePair<Rectangle, string>>();
        readonly ToolTip toolTip = new ToolTip();
        string currentTip;
        WinChartSizeMode sizeMode = WinChartSizeMode.ShowImage;
        bool clearOnLeavePlotArea;

        public event MouseEventHandler MouseMovePlotArea;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BaseChart Chart
        {
            get { return chart; }
            set
            {
                chart = value;
                Bitmap old = chartImage;
                chartImage = chart != null ? chart.Render() : null;
                if (chart != null) chart.Dynamic = null;
                Show(chartImage);
                if (old != null) old.Dispose();
            }
        }

        public string ImageMap
        {
            get { return imageMap; }
            set
            {
                imageMap = value;
                areas.Clear();
                if (string.IsNullOrEmpty(value)) return;
                foreach (Match m in Regex.Matches(value, "<area\\b[^>]*>", RegexOptions.IgnoreCase))
                {
                    // An area is kept only if it has exactly four numeric coords and a title, so
                    // circle and polygon areas are dropped here. ChartDirector's viewer uses those
                    // as hot spots too.
                    Match c = Regex.Match(m.Value, "coords=\"(-?\\d+),(-?\\d+),(-?\\d+),(-?\\d+)\"");
                    Match t = Regex.Match(m.Value, "title=(?:'([^']*)'|\"([^\"]*)\")");
                    if (!c.Success || !t.Success) continue;
                    int x1 = int.Parse(c.Groups[1].Value), y1 = int.Parse(c.Groups[2].Value), x2 = int.Parse(c.Groups[3].Value), y2 = int.Parse(c.Groups[4].Value);
                    areas.Add(new KeyValuePair<Rectangle, string>(Rectangle.FromLTRB(x1, y1, x2 + 1, y2 + 1),
                        t.Groups[1].Success ? t.Groups[1].Value : t.Groups[2].Value));
                }
            }
        }

        public WinChartSizeMode ChartSizeMode
        {
            get { return sizeMode; }
            set
            {
                sizeMode = value;
                SizeMode = value == WinChartSizeMode.ShowImage || value == WinChartSizeMode.SizeIsSpecifiedSize ? PictureBoxSizeMode.Normal
                    : value == WinChartSizeMode.ScaleToFit || value == WinChartSizeMode.ChartSizeScale ? PictureBoxSizeMode.Zoom
                    : PictureBoxSizeMode.StretchImage;
            }
        }

        public Cursor HotSpotCursor { get; set; } = Cursors.Hand;

        public int AutoPopDelay { get { return toolTip.AutoPopDelay; } set { toolTip.AutoPopDelay = value; } }

        public int InitialDelay { get { return toolTip.InitialDelay; } set { toolTip.InitialDelay = value; } }

        public int ReshowDelay { get { return toolTip.ReshowDelay; } set { toolTip.ReshowDelay = value; } }

        /// <summary>Last mouse position in chart pixels, kept within the plot area.</summary>
        public int PlotAreaMouseX { get; private set; }

        public int PlotAreaMouseY { get; private set; }

        /// <summary>Shows the chart with its dynamic layer (from initDynamicLayer) drawn over it.</summary>
        public void updateDisplay()
        {
            if (chartImage == null) return;
            if (chart == null || chart.Dynamic == null) { Show(chartImage); return; }
            var composed = new Bitmap(chartImage);
            using (Graphics g = Graphics.FromImage(composed)) g.DrawImage(chart.Dynamic.Image, 0, 0);
            Show(composed);
        }

        /// <summary>Clears the dynamic layer when the given event happens ("MouseLeavePlotArea").</summary>
        public void removeDynamicLayer(string eventName)
        {
            if (eventName == "MouseLeavePlotArea") clearOnLeavePlotArea = true;
        }

        void Show(Bitmap image)
        {
            Bitmap old = shownImage;
            Image = image;
            shownImage = image;
            if (old != null && old != chartImage && old != image) old.Dispose();
        }

        void ClearDynamicLayer()
        {
            clearOnLeavePlotArea = false;
            if (chart != null) chart.Dynamic = null;
            Show(chartImage);
        }

        /// <summary>Control pixel to chart pixel, following how the picture box places the image.</summary>
        Point ToChart(Point p)
        {
            if (chartImage == null) return p;
            Rectangle c = ClientRectangle;
            double iw = chartImage.Width, ih = chartImage.Height;
            if (SizeMode == PictureBoxSizeMode.StretchImage && c.Width > 0 && c.Height > 0)
                return new Point((int)(p.X * iw / c.Width), (int)(p.Y * ih / c.Height));
            if (SizeMode == PictureBoxSizeMode.Zoom && c.Width > 0 && c.Height > 0)
            {
                double s = Math.Min(c.Width / iw, c.Height / ih);
                double ox = (c.Width - iw * s) / 2, oy = (c.Height - ih * s) / 2;
                return new Point((int)((p.X - ox) / s), (int)((p.Y - oy) / s));
            }
            return p;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            bool inPlot = false;
            if (chart != null)
            {
                Point cp = ToChart(e.Location);
                chart.EnsureLayout();
                Rectangle r = chart.PlotRect;
                inPlot = r.Contains(cp);
                PlotAreaMouseX = Math.Max(r.Left, Math.Min(r.Right, cp.X));
                PlotAreaMouseY = Math.Max(r.Top, Math.Min(r.Bottom, cp.Y));
                ShowTip(cp);
            }
            base.OnMouseMove(e);
            if (inPlot && MouseMovePlotArea != null) MouseMovePlotArea(this, e);
            if (!inPlot && clearOnLeavePlotArea) ClearDynamicLayer();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (clearOnLeavePlotArea) ClearDynamicLayer();
        }

        void ShowTip(Point cp)
        {
            string tip = null;
            foreach (var a in areas)
                if (a.Key.Contains(cp)) { tip = a.Value; break; }
            if (tip == currentTip) return;
            currentTip = tip;
            toolTip.SetToolTip(this, tip);
            Cursor = tip != null && HotSpotCursor != null ? HotSpotCursor : Cursors.Default;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
