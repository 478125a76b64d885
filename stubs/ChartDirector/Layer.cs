// Stand-in for ChartDirector for .NET (a commercial chart renderer that no package registry here serves):
// layers (line, bar, scatter, box, contour) and their data sets, and how each draws itself.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ChartDirector
{
    internal enum LayerKind { Line, Bar, Scatter, Box, Contour }

    public class DataSet
    {
        internal readonly Layer Owner;
        internal readonly double[] Data;
        internal double[] Bottom;            // lower ends of a box layer
        internal readonly int Color;
        internal readonly string Name;
        internal int Symbol = -1, SymbolSize;

        internal DataSet(Layer owner, double[] data, int color, string name)
        {
            Owner = owner; Data = data ?? new double[0]; Color = color; Name = name ?? "";
        }

        public DataSet setDataSymbol(int symbol, int size)
        {
            Symbol = symbol; SymbolSize = size;
            return this;
        }

        public int getDataColor() { return Color; }

        public double getValue(int i) { return i >= 0 && i < Data.Length ? Data[i] : Chart.NoValue; }

        public double getPosition(int i) { return getValue(i); }

        public Axis getUseYAxis() { return Owner.YAxis; }
    }

    public class Layer
    {
        internal readonly LayerKind Kind;
        internal readonly List<DataSet> DataSets = new List<DataSet>();
        internal Axis YAxis;
        internal readonly BaseChart Owner;
        internal double[] XData;             // x values of scatter and contour layers; others use the index
        internal int GapColor = Chart.Transparent;

        internal Layer(BaseChart owner, LayerKind kind)
        {
            Owner = owner; Kind = kind; YAxis = owner.Y;
        }

        public DataSet addDataSet(double[] data, int color = -1, string name = null)
        {
            var d = new DataSet(this, data, color, name);
            DataSets.Add(d);
            return d;
        }

        public void setUseYAxis(Axis axis) { YAxis = axis; }

        public void setUseYAxis2() { YAxis = Owner.Y2; }

        public int getDataSetCount() { return DataSets.Count; }

        public DataSet getDataSetByZ(int i) { return DataSets[i]; }

        /// <summary>Index of the point at x value x, or -1.</summary>
        public int getXIndexOf(double x)
        {
            if (XData != null)
            {
                for (int i = 0; i < XData.Length; i++)
                    if (Math.Abs(XData[i] - x) <= 1e-9 * Math.Max(1, Math.Abs(x))) return i;
                return -1;
            }
            int k = (int)Math.Round(x);
            return k >= 0 && k < Count() ? k : -1;
        }

        internal int Count()
        {
            int n = 0;
            foreach (DataSet d in DataSets) n = Math.Max(n, d.Data.Length);
            return n;
        }

        internal double X(int i) { return XData != null ? XData[i] : i; }

        internal virtual void Draw(Graphics g, Rectangle plot, Axis x)
        {
            g.SetClip(plot);
            foreach (DataSet d in DataSets)
            {
                switch (Kind)
                {
                    case LayerKind.Line: DrawLine(g, d, x); break;
                    case LayerKind.Bar: DrawBars(g, d, x, null); break;
                    case LayerKind.Box: DrawBars(g, d, x, d.Bottom); break;
                    case LayerKind.Scatter: DrawSymbols(g, d, x, d.Symbol, d.SymbolSize); break;
                }
            }
            g.ResetClip();
        }

        void DrawLine(Graphics g, DataSet d, Axis x)
        {
            if (!Gfx.Visible(d.Color)) return;
            var run = new List<PointF>();
            PointF? lastPoint = null;
            bool gap = false;
            using (Pen pen = Gfx.MakePen(d.Color, 1.5f))
            using (Pen gapPen = Gfx.MakePen(GapColor, 1))
            {
                for (int i = 0; i <= d.Data.Length; i++)
                {
                    bool ok = i < d.Data.Length && Gfx.IsData(d.Data[i]);
                    if (ok)
                    {
                        var p = new PointF(x.ToPixel(X(i)), YAxis.ToPixel(d.Data[i]));
                        if (gap && lastPoint.HasValue && Gfx.Visible(GapColor)) g.DrawLine(gapPen, lastPoint.Value, p);
                        run.Add(p);
                        lastPoint = p;
                        gap = false;
                        continue;
                    }
                    if (run.Count > 1) g.DrawLines(pen, run.ToArray());
                    else if (run.Count == 1) g.FillRectangle(pen.Brush, run[0].X - 1, run[0].Y - 1, 2, 2);
                    run.Clear();
                    gap = true;
                }
            }
            if (d.Symbol >= 0) DrawSymbols(g, d, x, d.Symbol, d.SymbolSize);
        }

        void DrawSymbols(Graphics g, DataSet d, Axis x, int symbol, int size)
        {
            float r = Math.Max(1, size) / 2f;
            using (Brush b = Gfx.MakeBrush(d.Color))
                for (int i = 0; i < d.Data.Length && (XData == null || i < XData.Length); i++)
                {
                    if (!Gfx.IsData(d.Data[i]) || !Gfx.IsData(X(i))) continue;
                    float px = x.ToPixel(X(i)), py = YAxis.ToPixel(d.Data[i]);
                    if (symbol == Chart.DiamondSymbol)
                        g.FillPolygon(b, new[] { new PointF(px, py - r), new PointF(px + r, py), new PointF(px, py + r), new PointF(px - r, py) });
                    else
                        g.FillEllipse(b, px - r, py - r, 2 * r, 2 * r);
                }
        }

        void DrawBars(Graphics g, DataSet d, Axis x, double[] bottom)
        {
            float slot = Math.Abs(x.ToPixel(1) - x.ToPixel(0));
            float w = Math.Max(1, slot * 0.7f);
            double baseValue = Math.Max(Math.Min(0, YAxis.Max), YAxis.Min);
            using (Brush b = Gfx.MakeBrush(d.Color))
                for (int i = 0; i < d.Data.Length; i++)
                {
                    double lo = bottom == null ? baseValue : (i < bottom.Length ? bottom[i] : Chart.NoValue);
                    if (!Gfx.IsData(d.Data[i]) || !Gfx.IsData(lo)) continue;
                    RectangleF r = BarRect(i, d.Data[i], lo, x, w);
                    g.FillRectangle(b, r);
                    g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width, r.Height);
                }
        }

        internal RectangleF BarRect(int i, double hi, double lo, Axis x, float w)
        {
            float px = x.ToPixel(i), a = YAxis.ToPixel(hi), b = YAxis.ToPixel(lo);
            return new RectangleF(px - w / 2, Math.Min(a, b), w, Math.Max(1, Math.Abs(b - a)));
        }
    }

    public class LineLayer : Layer
    {
        internal LineLayer(BaseChart owner) : base(owner, LayerKind.Line) { }

        public void setGapColor(int lineColor) { GapColor = lineColor; }
    }

    public class ContourLayer : Layer
    {
        internal double[] YData, ZData;
        ColorAxis axis;

        internal ContourLayer(BaseChart owner, double[] x, double[] y, double[] z) : base(owner, LayerKind.Contour)
        {
            XData = x ?? new double[0]; YData = y ?? new double[0]; ZData = z ?? new double[0];
        }

        /// <summary>
        /// The flag is ignored in this stub, where the contour is always drawn as flat
        /// nearest-point cells. In ChartDirector it turns smooth interpolation of the contour
        /// surface on or off.
        /// </summary>
        public void setSmoothInterpolation(bool smooth) { }

        public ColorAxis setColorAxis(int x, int y, int alignment, int length, int orientation)
        {
            axis = new ColorAxis(x, y, alignment, length, orientation);
            return axis;
        }

        public ColorAxis colorAxis()
        {
            if (axis == null)
            {
                Rectangle p = Owner.PlotRect;
                axis = new ColorAxis(p.Right + 30, p.Top, Chart.TopLeft, p.Height, Chart.Right);
            }
            return axis;
        }

        internal int N { get { return Math.Min(XData.Length, Math.Min(YData.Length, ZData.Length)); } }

        /// <summary>Colours the plot area cell by cell with the z of the nearest data point.</summary>
        internal override void Draw(Graphics g, Rectangle plot, Axis x)
        {
            ColorAxis ca = colorAxis();
            int n = N;
            var px = new List<float>(); var py = new List<float>(); var pz = new List<double>();
            double zmin = double.MaxValue, zmax = double.MinValue;
            for (int i = 0; i < n; i++)
            {
                if (!Gfx.IsData(XData[i]) || !Gfx.IsData(YData[i]) || !Gfx.IsData(ZData[i])) continue;
                px.Add(x.ToPixel(XData[i])); py.Add(YAxis.ToPixel(YData[i])); pz.Add(ZData[i]);
                zmin = Math.Min(zmin, ZData[i]); zmax = Math.Max(zmax, ZData[i]);
            }
            ca.Scale(zmin, zmax, false, ca.Length, 0);
            if (pz.Count > 0)
            {
                // Each 5-pixel cell takes the z of the single nearest data point, so the plot
                // shows blocks of colour. ChartDirector instead draws interpolated contour lines
                // and fills.
                const int cell = 5;
                for (int cy = plot.Top; cy < plot.Bottom; cy += cell)
                    for (int cx = plot.Left; cx < plot.Right; cx += cell)
                    {
                        float mx = cx + cell / 2f, my = cy + cell / 2f, best = float.MaxValue;
                        int k = 0;
                        for (int i = 0; i < pz.Count; i++)
                        {
                            float dx = px[i] - mx, dy = py[i] - my, dd = dx * dx + dy * dy;
                            if (dd < best) { best = dd; k = i; }
                        }
                        using (var b = new SolidBrush(ca.ColorOf(pz[k])))
                            g.FillRectangle(b, cx, cy, Math.Min(cell, plot.Right - cx), Math.Min(cell, plot.Bottom - cy));
                    }
            }
            ca.DrawBar(g);
        }
    }
}
