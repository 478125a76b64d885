// Stand-in for ChartDirector for .NET (a commercial chart renderer that no package registry here serves):
// axes with their scales, labels, marks and zones, the colour axis, text boxes, the legend and the plot area.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ChartDirector
{
    public class TextBox
    {
        internal string Text;
        internal string FontName;
        internal double FontSize;
        internal int Color;
        internal int Alignment;
        internal double Angle;
        internal int Background = Chart.Transparent;

        internal TextBox(string text, string font, double size, int color)
        {
            Text = text; FontName = font; FontSize = size; Color = color;
        }

        public void setAlignment(int alignment) { Alignment = alignment; }

        public void setFontAngle(double angle) { Angle = angle; }

        public void setBackground(int color) { Background = color; }

        public int getHeight()
        {
            using (Font f = Gfx.MakeFont(FontName, FontSize))
                return (int)Math.Ceiling(Gfx.Measure(Text, f).Height) + 6;
        }

        internal Font MakeFont() { return Gfx.MakeFont(FontName, FontSize); }
    }

    public class Mark : TextBox
    {
        internal double Value;
        internal int LineColor;

        internal Mark(double value, int color, string text) : base(text, "Arial", 8, color)
        {
            Value = value; LineColor = color;
        }
    }

    public class LegendBox : TextBox
    {
        internal int X, Y;
        internal bool Vertical;

        internal LegendBox(int x, int y, bool vertical, string font, int size) : base("", font, size, 0)
        {
            X = x; Y = y; Vertical = vertical; Alignment = Chart.TopLeft;
        }
    }

    public class PlotArea
    {
        internal Rectangle Rect;

        internal PlotArea(Rectangle r) { Rect = r; }

        public int getLeftX() { return Rect.Left; }
        public int getRightX() { return Rect.Right; }
        public int getTopY() { return Rect.Top; }
        public int getBottomY() { return Rect.Bottom; }

        /// <summary>Draws the grid over the given layer instead of under the data.</summary>
        public void moveGridBefore(Layer layer) { GridOnTop = true; }

        /// <summary>
        /// moveGridBefore sets this flag whatever layer it is given, unlike ChartDirector, where
        /// the grid goes in front of that particular layer.
        /// </summary>
        internal bool GridOnTop;
    }

    public class Axis
    {
        internal int Side;                   // Chart.Left / Right for y axes, Chart.Bottom / Top for x axes
        internal int Offset;                 // pixels from the plot-area edge (addAxis)
        internal TextBox Title;
        internal string LabelFont = "Arial";
        internal double LabelSize = 8;
        internal string[] Labels;
        internal int LabelStep;
        internal bool Linear;
        internal double LinearLow, LinearHigh;
        internal int LineColor = 0x000000, LabelColor = 0x000000, TitleColor = 0x000000;
        internal int TickColor = 0x000000;
        internal int TickDensity = 30;
        internal int LineWidth = 1;
        internal readonly List<Mark> Marks = new List<Mark>();
        internal readonly List<double[]> Zones = new List<double[]>();

        // Worked out by the layout.
        internal double Min = 0, Max = 1;
        internal readonly List<double> Ticks = new List<double>();
        internal int Decimals = -1;
        internal float PixelLow, PixelHigh;  // pixel of Min and of Max along the axis
        internal int Position;               // x of a y axis, y of an x axis
        internal bool Used;

        internal Axis(int side, int offset)
        {
            Side = side; Offset = offset;
        }

        internal bool IsX { get { return Side == Chart.Bottom || Side == Chart.Top; } }

        public TextBox setTitle(string text, string font = "Arial Bold", int size = 8)
        {
            Title = new TextBox(text, font, size, TitleColor);
            return Title;
        }

        public void setLabelStyle(string font, int size = 8)
        {
            // Returns nothing in this stub, unlike ChartDirector's setLabelStyle, which returns
            // the label TextBox for further styling.
            LabelFont = font; LabelSize = size;
        }

        public void setLabels(string[] labels) { Labels = labels; }

        public void setLabelStep(int step) { LabelStep = step; }

        public void setAutoScale() { Linear = false; }

        public void setLinearScale(double lowerLimit, double upperLimit)
        {
            Linear = true; LinearLow = lowerLimit; LinearHigh = upperLimit;
        }

        public void setColors(int axisColor)
        {
            LineColor = axisColor; TickColor = axisColor;
        }

        public void setColors(int axisColor, int labelColor, int titleColor)
        {
            LineColor = axisColor; TickColor = axisColor; LabelColor = labelColor; TitleColor = titleColor;
            if (Title != null) Title.Color = titleColor;
        }

        public void setTickDensity(int spacing) { if (spacing > 0) TickDensity = spacing; }

        public void setTickColor(int color) { TickColor = color; }

        public void setWidth(int width) { LineWidth = Math.Max(1, width); }

        public Mark addMark(double value, int color, string text)
        {
            var m = new Mark(value, color, text);
            Marks.Add(m);
            return m;
        }

        public void addZone(double startValue, double endValue, int color)
        {
            Zones.Add(new double[] { startValue, endValue, color });
        }

        public string getFormattedLabel(double value)
        {
            return getFormattedLabel(value, null);
        }

        /// <summary>The label at a value: on a label axis the label of the nearest index (a date label is
        /// re-formatted when a format such as "mmm dd, yyyy" is given), otherwise the number.</summary>
        public string getFormattedLabel(double value, string format)
        {
            if (Labels != null)
            {
                int i = (int)Math.Round(value);
                if (i < 0 || i >= Labels.Length) return "";
                DateTime t;
                if (!string.IsNullOrEmpty(format) && DateTime.TryParse(Labels[i], CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
                    return t.ToString(DateFormat(format), CultureInfo.InvariantCulture);
                return Labels[i];
            }
            return Gfx.Number(value, Decimals);
        }

        static string DateFormat(string f)
        {
            // month names and numbers are "mmm"/"mm", minutes are "nn"
            return Regex.Replace(f, "m+|n+", m => new string(m.Value[0] == 'm' ? 'M' : 'm', m.Length));
        }

        public double getMinValue() { return Min; }

        public double getMaxValue() { return Max; }

        public int getX() { return IsX ? (int)PixelLow : Position; }

        public int getAlignment() { return Side; }

        // ---- layout helpers ----

        internal float ToPixel(double v)
        {
            if (Max == Min) return PixelLow;
            return (float)(PixelLow + (v - Min) / (Max - Min) * (PixelHigh - PixelLow));
        }

        internal double FromPixel(double p)
        {
            if (PixelHigh == PixelLow) return Min;
            return Min + (p - PixelLow) / (PixelHigh - PixelLow) * (Max - Min);
        }

        /// <summary>Sets Min, Max and Ticks: a label axis has one slot per label, a numeric axis a linear
        /// scale (auto-scaled from the data range unless a linear scale was set).</summary>
        internal void Scale(double lo, double hi, bool includeZero, int lengthPx, int slots)
        {
            Ticks.Clear();
            if (Labels != null || slots > 0)
            {
                int n = Math.Max(slots, Labels != null ? Labels.Length : 0);
                Min = -0.5; Max = Math.Max(1, n) - 0.5;
                int step = LabelStep;
                if (step <= 0 && Labels == null) step = Math.Max(1, (int)Math.Ceiling(n * (double)TickDensity * 2 / Math.Max(1, lengthPx)));
                // no label step set: every label given is drawn, an empty one draws nothing
                for (int i = 0; i < n; i += Math.Max(1, step))
                    if (step > 0 || (i < Labels.Length && !string.IsNullOrEmpty(Labels[i]))) Ticks.Add(i);
                Decimals = 0;
                return;
            }
            if (Linear) { lo = LinearLow; hi = LinearHigh; }
            else
            {
                if (lo > hi) { lo = 0; hi = 10; }
                if (includeZero) { lo = Math.Min(lo, 0); hi = Math.Max(hi, 0); }
                if (hi == lo) { double d = lo == 0 ? 1 : Math.Abs(lo) * 0.1; lo -= d; hi += d; }
            }
            if (hi == lo) hi = lo + 1;
            double stepV = Nice(Math.Abs(hi - lo) / Math.Max(1, lengthPx / (double)Math.Max(5, TickDensity)));
            if (!Linear)
            {
                lo = Math.Floor(lo / stepV + 1e-9) * stepV;
                hi = Math.Ceiling(hi / stepV - 1e-9) * stepV;
            }
            Min = lo; Max = hi;
            Decimals = Math.Max(0, (int)-Math.Floor(Math.Log10(stepV) + 1e-9));
            double first = Math.Ceiling(Math.Min(lo, hi) / stepV - 1e-9) * stepV;
            for (double t = first; t <= Math.Max(lo, hi) + stepV * 1e-6 && Ticks.Count < 500; t += stepV)
                Ticks.Add(Math.Round(t, Decimals));
        }

        static double Nice(double x)
        {
            if (x <= 0 || double.IsNaN(x) || double.IsInfinity(x)) return 1;
            double e = Math.Pow(10, Math.Floor(Math.Log10(x)));
            double f = x / e;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * e;
        }

        internal string TickLabel(double t)
        {
            if (Labels != null)
            {
                int i = (int)Math.Round(t);
                return i >= 0 && i < Labels.Length ? Labels[i] : "";
            }
            return Gfx.Number(t, Decimals);
        }

        internal float LabelExtent()
        {
            float w = 0;
            using (Font f = Gfx.MakeFont(LabelFont, LabelSize))
                foreach (double t in Ticks)
                {
                    SizeF s = Gfx.Measure(TickLabel(t), f);
                    w = Math.Max(w, IsX ? s.Height : s.Width);
                }
            return w;
        }

        internal void Draw(Graphics g, Rectangle plot)
        {
            using (Font f = Gfx.MakeFont(LabelFont, LabelSize))
            using (Pen line = Gfx.MakePen(LineColor, LineWidth))
            using (Pen tick = Gfx.MakePen(TickColor, 1))
            {
                bool showLine = Gfx.Visible(LineColor);
                if (IsX)
                {
                    int y = Position, dir = Side == Chart.Top ? -1 : 1;
                    if (showLine) g.DrawLine(line, plot.Left, y, plot.Right, y);
                    float extent = 0;
                    foreach (double t in Ticks)
                    {
                        float x = ToPixel(t);
                        if (Gfx.Visible(TickColor)) g.DrawLine(tick, x, y, x, y + 4 * dir);
                        string s = TickLabel(t);
                        extent = Math.Max(extent, Gfx.Measure(s, f).Height);
                        Gfx.DrawText(g, s, f, LabelColor, x, y + 6 * dir, dir > 0 ? Chart.Top : Chart.Bottom);
                    }
                    if (Title != null)
                        using (Font tf = Title.MakeFont())
                            Gfx.DrawText(g, Title.Text, tf, Title.Color, (plot.Left + plot.Right) / 2f,
                                y + (8 + extent + 4) * dir, dir > 0 ? Chart.Top : Chart.Bottom, Title.Angle);
                }
                else
                {
                    int x = Position, dir = Side == Chart.Left ? -1 : 1;
                    if (showLine) g.DrawLine(line, x, plot.Top, x, plot.Bottom);
                    float extent = 0;
                    foreach (double t in Ticks)
                    {
                        float y = ToPixel(t);
                        if (Gfx.Visible(TickColor)) g.DrawLine(tick, x, y, x + 4 * dir, y);
                        string s = TickLabel(t);
                        extent = Math.Max(extent, Gfx.Measure(s, f).Width);
                        Gfx.DrawText(g, s, f, LabelColor, x + 6 * dir, y, dir < 0 ? Chart.Right : Chart.Left);
                    }
                    if (Title != null)
                        using (Font tf = Title.MakeFont())
                        {
                            if (Title.Alignment == Chart.TopLeft2 || Title.Alignment == Chart.TopRight2)
                                Gfx.DrawText(g, Title.Text, tf, Title.Color, x, plot.Top - 4, dir < 0 ? Chart.BottomRight : Chart.BottomLeft);
                            else
                                Gfx.DrawText(g, Title.Text, tf, Title.Color, x + (8 + extent + 4) * dir, (plot.Top + plot.Bottom) / 2f,
                                    dir < 0 ? Chart.Bottom : Chart.Top, 90);
                        }
                }
            }
        }

        internal void DrawZones(Graphics g, Rectangle plot)
        {
            foreach (double[] z in Zones)
                using (Brush b = Gfx.MakeBrush((int)z[2]))
                {
                    float a = ToPixel(z[0]), c = ToPixel(z[1]);
                    if (IsX) g.FillRectangle(b, Math.Min(a, c), plot.Top, Math.Abs(c - a), plot.Height);
                    else g.FillRectangle(b, plot.Left, Math.Min(a, c), plot.Width, Math.Abs(c - a));
                }
        }

        internal void DrawMarks(Graphics g, Rectangle plot)
        {
            foreach (Mark m in Marks)
                using (Pen p = Gfx.MakePen(m.LineColor, 1))
                using (Font f = m.MakeFont())
                {
                    float v = ToPixel(m.Value);
                    if (IsX)
                    {
                        if (v < plot.Left || v > plot.Right) continue;
                        g.DrawLine(p, v, plot.Top, v, plot.Bottom);
                        if (m.Angle != 0) Gfx.DrawText(g, m.Text, f, m.Color, v - 1, plot.Bottom - 4, Chart.BottomLeft, m.Angle);
                        else Gfx.DrawText(g, m.Text, f, m.Color, v + 2, plot.Top + 2, Chart.TopLeft);
                    }
                    else
                    {
                        if (v < plot.Top || v > plot.Bottom) continue;
                        g.DrawLine(p, plot.Left, v, plot.Right, v);
                        Gfx.DrawText(g, m.Text, f, m.Color, plot.Left + 2, v - 1, Chart.BottomLeft, m.Angle);
                    }
                }
        }
    }

    public class ColorAxis : Axis
    {
        internal int X, Y, AxisAlignment, Length, Orientation;

        internal ColorAxis(int x, int y, int alignment, int length, int orientation) : base(Chart.Right, 0)
        {
            X = x; Y = y; AxisAlignment = alignment; Length = length; Orientation = orientation;
        }

        /// <summary>
        /// Has an empty body in this stub, so the argument is ignored and the bar always blends
        /// blue-cyan-green-yellow-red. In ChartDirector this call chooses between a continuous and
        /// a stepped gradient.
        /// </summary>
        public void setColorGradient(bool smooth) { }

        internal Color ColorOf(double z)
        {
            return Gfx.Scale(Max == Min ? 0 : (z - Min) / (Max - Min));
        }

        /// <summary>Draws the colour bar: a vertical strip of Length pixels with (x, y) as its top-left corner.</summary>
        internal void DrawBar(Graphics g)
        {
            var bar = new Rectangle(X, Y, 14, Length);
            PixelLow = bar.Bottom; PixelHigh = bar.Top; Position = bar.Right;
            for (int py = bar.Top; py < bar.Bottom; py++)
                using (var pen = new Pen(ColorOf(FromPixel(py + 0.5))))
                    g.DrawLine(pen, bar.Left, py, bar.Right - 1, py);
            g.DrawRectangle(Pens.Black, bar);
            Draw(g, bar);
        }
    }
}
