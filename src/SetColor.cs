/*
 * Maps short measurement names to fixed chart colors and reports whether a name is one of those
 * with its own color. Both methods compare the upper-cased name against fixed literals, so
 * matching ignores case. Each falls back to a default when nothing matches or the name is null.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Concurrent;
using System.Data.SqlClient;
using System.IO.Compression;
using ChartDirector;
using DralaLia.GUI;


namespace DralaLia
{
    /// <summary>
    ///     a class that returns colors for various names
    /// </summary>
    public static class SetColor
    {
        /// <summary>
        /// Checks run in order and the first exact match wins: "toc" upper-cases to "TOC" and
        /// returns Orange. A name that only contains a known one, such as "PH1", does not match.
        /// </summary>
        public static Color GetColor4Name(string name)
        {
            try
            {
                if (name.ToUpper().Equals("PH"))
                {
                    return Color.Fuchsia;
                }

                if (name.ToUpper().Equals("CL"))
                {
                    return Color.DarkGreen;
                }

                if (name.ToUpper().Equals("TU"))
                {
                    return Color.DarkBlue;
                }

                if (name.ToUpper().Equals("TOC"))
                {
                    return Color.Orange;
                }

                if (name.ToUpper().Equals("CO"))
                {
                    return Color.Purple;
                }

                if (name.ToUpper().Equals("UV"))
                {
                    return Color.Brown;
                }

                if (name.ToUpper().Equals("FL"))
                {
                    return Color.Silver;
                }

                if (name.ToUpper().Equals("PR"))
                {
                    return Color.Black;
                }

                if (name.ToUpper().Equals("TEMP"))
                {
                    return Color.Olive;
                }
                if (name.ToUpper().Equals("REDOX"))
                {
                    return Color.Red;
                }

                // Unknown names get the same Black as PR, so callers cannot tell them apart by
                // color alone.
                return Color.Black;
            }
            catch
            {
                // A null name throws in ToUpper and ends here with the same Black.
                return Color.Black;
            }
        }

        /// <summary>
        /// Returns true only for the literals tested below, compared case-insensitively; the list
        /// is kept separately from the one in GetColor4Name.
        /// </summary>
        public static bool NameHasColor(string name)
        {
            try
            {
                if (name.ToUpper().Equals("PH"))
                {
                    return true;
                }
                if (name.ToUpper().Equals("CL"))
                {
                    return true;
                }
                if (name.ToUpper().Equals("TU"))
                {
                    return true;
                }
                if (name.ToUpper().Equals("TOC"))
                {
                    return true;
                }
                if (name.ToUpper().Equals("CO"))
                {
                    return true;
                }
                if (name.ToUpper().Equals("UV"))
                {
                    return true;
                }
                if (name.ToUpper().Equals("FL"))
                {
                    return true;
                }
                if (name.ToUpper().Equals("PRI"))
                {
                    return true;
                }
                if (name.ToUpper().Equals("PR"))
                {
                    return true;
                }

                return false;
            }
            catch
            {
                // A null name also ends here and is reported as having no color.
                return false;
            }
        }
    }
}
