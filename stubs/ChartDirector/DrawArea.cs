// Stand-in for ChartDirector for .NET (a commercial chart renderer that no package registry here serves):
// the dynamic drawing layer laid over a displayed chart, and text with the <*...*> markup the callers use.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ChartDirector
{
    public class DrawArea
    {
        internal readonly Bitmap Image;

        internal DrawArea(int width, int height)
        {
            Image = new Bitmap(width, height, PixelFormat.Format32bppArgb);
        }

        Graphics G()
        {
            Graphics g = Graphics.FromImage(Image);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            return g;
        }

        public int dashLineColor(int color, int dashPattern = 0x0505) { return Gfx.DashColor(color, dashPattern); }

        public void vline(int y1, int y2, int x, int color)
        {
            using (Graphics g = G()) using (Pen p = Gfx.MakePen(color, 1)) g.DrawLine(p, x, y1, x, y2);
        }

        public void hline(int x1, int x2, int y, int color)
        {
            using (Graphics g = G()) using (Pen p = Gfx.MakePen(color, 1)) g.DrawLine(p, x1, y, x2, y);
        }

        public void circle(int cx, int cy, int rx, int ry, int edgeColor, int fillColor)
        {
            using (Graphics g = G())
            {
                if (Gfx.Visible(fillColor)) using (Brush b = Gfx.MakeBrush(fillColor)) g.FillEllipse(b, cx - rx, cy - ry, 2 * rx, 2 * ry);
                if (Gfx.Visible(edgeColor)) using (Pen p = Gfx.MakePen(edgeColor, 1)) g.DrawEllipse(p, cx - rx, cy - ry, 2 * rx, 2 * ry);
            }
        }

        public void rect(int x1, int y1, int x2, int y2, int edgeColor, int fillColor)
        {
            var r = Rectangle.FromLTRB(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2));
            using (Graphics g = G())
            {
                if (Gfx.Visible(fillColor)) using (Brush b = Gfx.MakeBrush(fillColor)) g.FillRectangle(b, r);
                if (Gfx.Visible(edgeColor)) using (Pen p = Gfx.MakePen(edgeColor, 1)) g.DrawRectangle(p, r);
            }
        }

        public TTFText text(string text, string font, int fontSize)
        {
            return new TTFText(this, text, font, fontSize);
        }
    }

    /// <summary>A text block. Markup: &lt;*block,bgColor=..,edgeColor=..,margin=..*&gt;, &lt;*font,bgColor=..,underline=1*&gt;,
    /// &lt;*br*&gt; (new line) and closing tags; the first bgColor/edgeColor found colour the box.</summary>
    public class TTFText
    {
        readonly DrawArea area;
        readonly List<string> lines = new List<string>();
        readonly Font font;
        readonly int background = Chart.Transparent, edge = Chart.Transparent, margin;
        readonly float lineHeight, textWidth;

        internal TTFText(DrawArea area, string cdml, string fontName, int size)
        {
            this.area = area;
            bool underline = false;
            string current = "";
            foreach (string part in Regex.Split(cdml ?? "", @"(<\*.*?\*>)"))
            {
                if (!part.StartsWith("<*") || !part.EndsWith("*>")) { current += part; continue; }
                string tag = part.Substring(2, part.Length - 4);
                if (tag == "br") { lines.Add(current); current = ""; continue; }
                // Only the bgColor, edgeColor, margin and underline keys are read from a tag.
                // Other attributes, such as a font tag's size or colour, are ignored here, whereas
                // ChartDirector's CDML applies them to the text.
                foreach (string kv in tag.Split(','))
                {
                    string[] p = kv.Split('=');
                    if (p.Length != 2) continue;
                    string key = p[0].Trim(), val = p[1].Trim();
                    int n;
                    if (key == "bgColor" && background == Chart.Transparent && int.TryParse(val, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out n)) background = n;
                    else if (key == "edgeColor" && edge == Chart.Transparent && int.TryParse(val, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out n)) edge = n;
                    else if (key == "margin" && int.TryParse(val, out n)) margin = n;
                    else if (key == "underline" && val != "0") underline = true;
                }
            }
            lines.Add(current);
            font = Gfx.MakeFont(fontName, size);
            if (underline) font = new Font(font, font.Style | FontStyle.Underline);
            if (margin == 0 && background != Chart.Transparent) margin = 1;
            foreach (string l in lines)
            {
                SizeF s = Gfx.Measure(l, font);
                textWidth = Math.Max(textWidth, s.Width);
                lineHeight = Math.Max(lineHeight, s.Height);
            }
        }

        public int getWidth() { return (int)Math.Ceiling(textWidth) + 2 * margin; }

        public int getHeight() { return (int)Math.Ceiling(lineHeight * lines.Count) + 2 * margin; }

        /// <summary>Draws the text at (x, y) placed by a keypad alignment (7 top-left, 8 top, 4 left, 6 right, ...).</summary>
        public void draw(int x, int y, int color, int alignment)
        {
            PointF o = Gfx.Place(x, y, new SizeF(getWidth(), getHeight()), alignment);
            using (Graphics g = Graphics.FromImage(area.Image))
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                var box = new RectangleF(o.X, o.Y, getWidth(), getHeight());
                if (Gfx.Visible(background)) using (Brush b = Gfx.MakeBrush(background)) g.FillRectangle(b, box);
                if (Gfx.Visible(edge)) using (Pen p = Gfx.MakePen(edge, 1)) g.DrawRectangle(p, box.X, box.Y, box.Width - 1, box.Height - 1);
                for (int i = 0; i < lines.Count; i++)
                    Gfx.DrawText(g, lines[i], font, color, o.X + margin, o.Y + margin + i * lineHeight, Chart.TopLeft);
            }
        }
    }
}
