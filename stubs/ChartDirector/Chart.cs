// Stand-in for ChartDirector for .NET (a commercial chart renderer that no package registry here serves):
// the Chart constants, the licence check, and the colour/font/text helpers the drawing code shares.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace ChartDirector
{
    public static class Chart
    {
        // Colours are 0xAARRGGBB with the alpha byte inverted: 0x00 opaque, 0xFF fully transparent.
        public const int Transparent = unchecked((int)0xff000000);
        public const double NoValue = 1.7E+308;

        // Alignments follow the numeric keypad (7 8 9 / 4 5 6 / 1 2 3).
        internal const int BottomLeft = 1;
        internal const int Bottom = 2;
        internal const int BottomRight = 3;
        public const int Left = 4;
        internal const int Center = 5;
        public const int Right = 6;
        public const int TopLeft = 7;
        public const int Top = 8;
        public const int TopCenter = 8;
        internal const int TopRight = 9;
        public const int TopLeft2 = 10;
        public const int TopRight2 = 11;

        public const int DotLine = 0x0202;

        public const int DiamondSymbol = 2;
        public const int CircleSymbol = 7;
        public const int CircleShape = 7;

        static bool licensed;

        /// <summary>Checks a licence code. The stand-in holds no key to verify against, so no code passes:
        /// charts stay unregistered and carry the unregistered note.</summary>
        public static bool setLicenseCode(string code)
        {
            licensed = false;
            return licensed;
        }

        internal static bool IsLicensed { get { return licensed; } }

        public static int brushedSilverColor()
        {
            // Returns a fixed light grey in this stub, unlike ChartDirector, where
            // brushedSilverColor gives a brushed-metal texture colour.
            return 0xc0c0c0;
        }
    }

    /// <summary>Colour, pen, font and text helpers.</summary>
    internal static class Gfx
    {
        // Dash line colours are handed out as ids 0xFF800000 + n (fully transparent colours are never drawn otherwise).
        static readonly List<KeyValuePair<int, int>> dashes = new List<KeyValuePair<int, int>>();
        static readonly object dashLock = new object();
        const uint DashBase = 0xff800000;

        internal static int DashColor(int color, int pattern)
        {
            lock (dashLock)
            {
                var key = new KeyValuePair<int, int>(color, pattern);
                int i = dashes.IndexOf(key);
                if (i < 0) { dashes.Add(key); i = dashes.Count - 1; }
                return unchecked((int)(DashBase + (uint)i));
            }
        }

        static bool Dash(int c, out int color, out int pattern)
        {
            uint u = unchecked((uint)c);
            color = c; pattern = 0;
            if ((u & 0xfff00000) != DashBase) return false;
            lock (dashLock)
            {
                int i = (int)(u - DashBase);
                if (i >= dashes.Count) return false;
                color = dashes[i].Key; pattern = dashes[i].Value;
                return true;
            }
        }

        internal static Color ToColor(int c)
        {
            int pattern;
            Dash(c, out c, out pattern);
            uint u = unchecked((uint)c);
            return Color.FromArgb(255 - (int)(u >> 24), (int)((u >> 16) & 0xff), (int)((u >> 8) & 0xff), (int)(u & 0xff));
        }

        internal static bool Visible(int c)
        {
            return c != -1 && ToColor(c).A > 0;
        }

        internal static Pen MakePen(int c, float width)
        {
            int color, pattern;
            bool dashed = Dash(c, out color, out pattern);
            var pen = new Pen(ToColor(color), width);
            if (dashed)
            {
                var parts = new List<float>();
                for (int p = pattern; p != 0; p >>= 8)
                    if ((p & 0xff) != 0) parts.Add(p & 0xff);
                if (parts.Count % 2 == 1) parts.Add(parts[parts.Count - 1]);
                if (parts.Count >= 2) pen.DashPattern = parts.ToArray();
            }
            return pen;
        }

        internal static Brush MakeBrush(int c)
        {
            return new SolidBrush(ToColor(c));
        }

        /// <summary>Font from a name such as "Arial Bold Italic"; size in points.</summary>
        internal static Font MakeFont(string name, double size)
        {
            if (string.IsNullOrEmpty(name)) name = "Arial";
            FontStyle style = FontStyle.Regular;
            string family = name;
            if (family.IndexOf(" Bold", StringComparison.OrdinalIgnoreCase) >= 0) { style |= FontStyle.Bold; }
            if (family.IndexOf(" Italic", StringComparison.OrdinalIgnoreCase) >= 0) { style |= FontStyle.Italic; }
            family = family.Replace(" Bold", "").Replace(" Italic", "").Trim();
            if (size <= 0) size = 8;
            try { return new Font(family, (float)size, style, GraphicsUnit.Point); }
            catch (ArgumentException) { return new Font(FontFamily.GenericSansSerif, (float)size, style, GraphicsUnit.Point); }
        }

        static readonly Bitmap measureBitmap = new Bitmap(1, 1);

        internal static SizeF Measure(string text, Font font)
        {
            lock (measureBitmap)
                using (var g = Graphics.FromImage(measureBitmap))
                    return g.MeasureString(text ?? "", font, PointF.Empty, StringFormat.GenericTypographic);
        }

        /// <summary>Top-left corner of a box of the given size placed at (x, y) with a keypad alignment.</summary>
        internal static PointF Place(float x, float y, SizeF size, int alignment)
        {
            switch (alignment)
            {
                case 1: return new PointF(x, y - size.Height);
                case 2: return new PointF(x - size.Width / 2, y - size.Height);
                case 3: return new PointF(x - size.Width, y - size.Height);
                case 4: return new PointF(x, y - size.Height / 2);
                case 5: return new PointF(x - size.Width / 2, y - size.Height / 2);
                case 6: return new PointF(x - size.Width, y - size.Height / 2);
                case 9: return new PointF(x - size.Width, y);
                case 8: return new PointF(x - size.Width / 2, y);
                default: return new PointF(x, y);
            }
        }

        internal static void DrawText(Graphics g, string text, Font font, int color, float x, float y, int alignment, double angle = 0)
        {
            if (string.IsNullOrEmpty(text) || !Visible(color)) return;
            SizeF size = Measure(text, font);
            using (var brush = MakeBrush(color))
            {
                if (angle == 0)
                {
                    PointF p = Place(x, y, size, alignment);
                    g.DrawString(text, font, brush, p, StringFormat.GenericTypographic);
                    return;
                }
                GraphicsState state = g.Save();
                g.TranslateTransform(x, y);
                g.RotateTransform((float)-angle);
                PointF q = Place(0, 0, size, alignment);
                g.DrawString(text, font, brush, q, StringFormat.GenericTypographic);
                g.Restore(state);
            }
        }

        /// <summary>Formats a number with n decimals, or compactly when n is negative.</summary>
        internal static string Number(double v, int decimals)
        {
            if (decimals >= 0) return v.ToString("F" + decimals, CultureInfo.InvariantCulture);
            return Math.Round(v, 10).ToString("0.##########", CultureInfo.InvariantCulture);
        }

        /// <summary>Colour of a value on a blue-cyan-green-yellow-red scale (t from 0 to 1).</summary>
        internal static Color Scale(double t)
        {
            if (double.IsNaN(t)) t = 0;
            t = Math.Max(0, Math.Min(1, t));
            double[] stops = { 0, 0.25, 0.5, 0.75, 1 };
            Color[] cols = { Color.FromArgb(0, 0, 160), Color.FromArgb(0, 200, 255), Color.FromArgb(0, 200, 0), Color.FromArgb(255, 230, 0), Color.FromArgb(220, 0, 0) };
            int i = Math.Min(3, (int)(t * 4));
            double f = (t - stops[i]) / 0.25;
            Color a = cols[i], b = cols[i + 1];
            return Color.FromArgb((int)(a.R + (b.R - a.R) * f), (int)(a.G + (b.G - a.G) * f), (int)(a.B + (b.B - a.B) * f));
        }

        internal static bool IsData(double v)
        {
            return v != Chart.NoValue && !double.IsNaN(v) && !double.IsInfinity(v);
        }
    }
}
