// Stand-in for SQL Server, used because SQL Server can't be had here: rewrites the T-SQL the program
// sends into SQLite's dialect (hints, TOP, dbo., cross-database names, date literals, CAST, DDL types).
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

class Hint
{
    public string Alias;
    public SqlType Type;
    public string ArgColumn;
}

class Rewritten
{
    public string Sql;
    public List<string> Databases = new();
    public bool SysDatabases;
    public bool IsDdl;
    public List<Hint> Hints = new();
}

static class SqlRewriter
{
    const RegexOptions I = RegexOptions.IgnoreCase;
    public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
    static readonly Regex Lit = new("\u0001(\\d+)\u0002");
    static readonly Regex DateLit = new(@"^\s*(\d{4})[/-](\d{1,2})[/-](\d{1,2})(?:[ T]+(\d{1,2}):(\d{2})(?::(\d{2})(?:\.(\d{1,7}))?)?)?\s*$");
    // month/day/year as SQL Server reads it under us_english, e.g. a DateTime's ToString(): 01/31/2024 10:10:00 or 1/31/2024 10:10:00 AM
    static readonly Regex MdyLit = new(@"^\s*(\d{1,2})/(\d{1,2})/(\d{4})(?:\s+(\d{1,2}):(\d{2})(?::(\d{2}))?\s*([AaPp][Mm])?)?\s*$");
    static readonly string Types = "bigint|int|integer|smallint|tinyint|bit|real|float|decimal|numeric|money|datetime|datetime2|smalldatetime|date|time|nvarchar|varchar|nchar|char|ntext|text|xml|uniqueidentifier|varbinary|binary|image";

    // Turns a date written any way the program writes it into the one stored form, or null.
    public static string NormalizeDate(string s)
    {
        var m = DateLit.Match(s);
        var mdy = m.Success ? null : MdyLit.Match(s);
        if (!m.Success && !mdy.Success) return null;
        int G(int i) => m.Groups[i].Success ? int.Parse(m.Groups[i].Value) : 0;
        try
        {
            if (mdy != null)
            {
                int H(int i) => mdy.Groups[i].Success ? int.Parse(mdy.Groups[i].Value) : 0;
                string ampm = mdy.Groups[7].Value.ToUpperInvariant();
                int hour = H(4) % (ampm == "" ? 24 : 12) + (ampm == "PM" ? 12 : 0);
                return new DateTime(H(3), H(1), H(2), hour, H(5), H(6)).ToString(DateFormat, CultureInfo.InvariantCulture);
            }
            var dt = new DateTime(G(1), G(2), G(3), G(4), G(5), G(6));
            if (m.Groups[7].Success) dt = dt.AddTicks(long.Parse(m.Groups[7].Value.PadRight(7, '0')));
            return dt.ToString(DateFormat, CultureInfo.InvariantCulture);
        }
        catch (ArgumentOutOfRangeException) { return null; }
    }

    // Replaces string literals by placeholders and drops comments, so rewrites touch code only.
    public static string Mask(string sql, List<string> lits)
    {
        var sb = new StringBuilder();
        for (int i = 0; i < sql.Length;)
        {
            char c = sql[i];
            char n = i + 1 < sql.Length ? sql[i + 1] : '\0';
            if (c == '\'')
            {
                int j = i + 1;
                while (j < sql.Length && (sql[j] != '\'' || (j + 1 < sql.Length && sql[j + 1] == '\''))) j += sql[j] == '\'' ? 2 : 1;
                lits.Add(sql.Substring(i, Math.Min(j + 1, sql.Length) - i));
                if (sb.Length > 0 && (sb[^1] == 'N' || sb[^1] == 'n') && (sb.Length == 1 || !(char.IsLetterOrDigit(sb[^2]) || sb[^2] == '_'))) sb.Length--;
                sb.Append('\u0001').Append(lits.Count - 1).Append('\u0002');
                i = j + 1;
            }
            else if (c == '[')
            {
                int j = sql.IndexOf(']', i);
                if (j < 0) j = sql.Length - 1;
                sb.Append(sql, i, j - i + 1);
                i = j + 1;
            }
            else if (c == '-' && n == '-') { while (i < sql.Length && sql[i] != '\n') i++; sb.Append(' '); }
            else if (c == '/' && n == '*') { int j = sql.IndexOf("*/", i + 2); i = j < 0 ? sql.Length : j + 2; sb.Append(' '); }
            else { sb.Append(c); i++; }
        }
        return sb.ToString();
    }

    public static string Unmask(string code, List<string> lits, bool dates = true) => Lit.Replace(code, m =>
    {
        var lit = lits[int.Parse(m.Groups[1].Value)];
        var d = dates && lit.Length >= 2 ? NormalizeDate(lit[1..^1]) : null;
        return d != null ? "'" + d + "'" : lit;
    });

    public static List<string> Split(string sql)
    {
        var lits = new List<string>();
        return Mask(sql, lits).Split(';').Where(s => s.Trim().Length > 0).Select(s => Unmask(s, lits, false)).ToList();
    }

    public static Rewritten Rewrite(string stmt, string currentDb)
    {
        var r = new Rewritten();
        var lits = new List<string>();
        var s = Mask(stmt, lits);
        s = Regex.Replace(s, @"\bwith\s*\(\s*(nolock|rowlock|readpast|updlock|holdlock|tablock|readuncommitted)(\s*,\s*\w+)*\s*\)", " ", I);
        s = Regex.Replace(s, @"\(\s*nolock\s*\)", " ", I);
        r.SysDatabases = Regex.IsMatch(s, @"\bsys\s*\.\s*databases\b", I);
        s = Regex.Replace(s, @"(\b\w+\s*\.\s*)?\bsys\s*\.\s*databases\b", "temp.sys_databases", I);
        s = Regex.Replace(s, @"(?:\[(\w+)\]|\b(\w+))\s*\.\s*(?:\[dbo\]|\bdbo\b)?\s*\.\s*(?=[\[\w])", m =>
        {
            var db = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
            if (db.Equals(currentDb, StringComparison.OrdinalIgnoreCase)) return "main.";
            if (!r.Databases.Contains(db, StringComparer.OrdinalIgnoreCase)) r.Databases.Add(db);
            return "[" + db + "].";
        }, I);
        s = Regex.Replace(s, @"(?:\[dbo\]|\bdbo\b)\s*\.\s*", "", I);
        s = Regex.Replace(s, @"\bcollate\s+\w+", "COLLATE NOCASE", I);
        s = Regex.Replace(s, @"\b(datediff|datepart|dateadd|datename)\s*\(\s*(\w+)\s*,", "$1('$2',", I);
        s = MoveTop(s);
        r.Hints = SelectHints(s, lits);
        s = Casts(s);
        if (Regex.IsMatch(s, @"^\s*(create|alter|drop)\s+(table|index|view)\b", I))
        {
            r.IsDdl = true;
            s = Ddl(s);
        }
        r.Sql = Unmask(s, lits);
        return r;
    }

    // SELECT TOP n ... becomes SELECT ... LIMIT n at the end of the same query level.
    static string MoveTop(string s)
    {
        var top = new Regex(@"\bselect\s+(distinct\s+)?(top\s*\(?\s*(\d+)\s*\)?\s*)", I);
        for (Match m; (m = top.Match(s)).Success;)
        {
            int depth = 0;
            for (int k = 0; k < m.Index; k++) depth += s[k] == '(' ? 1 : s[k] == ')' ? -1 : 0;
            int end = m.Index + m.Length, d = depth;
            for (; end < s.Length; end++)
            {
                if (s[end] == '(') d++;
                else if (s[end] == ')' && --d < depth) break;
            }
            while (end > 0 && char.IsWhiteSpace(s[end - 1])) end--;
            s = s[..end] + " LIMIT " + m.Groups[3].Value + s[end..];
            s = s.Remove(m.Groups[2].Index, m.Groups[2].Length);
        }
        return s;
    }

    static int Close(string s, int open)
    {
        int d = 0;
        for (int k = open; k < s.Length; k++)
        {
            if (s[k] == '(') d++;
            else if (s[k] == ')' && --d == 0) return k;
        }
        return s.Length - 1;
    }

    // CAST(x AS type) in SQLite terms, innermost first.
    static string Casts(string s)
    {
        var starts = Regex.Matches(s, @"\bcast\s*\(", I).Select(m => m.Index).Reverse().ToList();
        foreach (var at in starts)
        {
            int open = s.IndexOf('(', at), close = Close(s, open);
            var inner = s.Substring(open + 1, close - open - 1);
            var am = Regex.Matches(inner, @"\bas\b", I).LastOrDefault();
            if (am == null) continue;
            var expr = inner[..am.Index];
            var type = SqlType.FromName(inner[(am.Index + 2)..]);
            string rep = type?.Kind switch
            {
                Kind.Int or Kind.BigInt or Kind.Bit => $"CAST({expr} AS INTEGER)",
                Kind.Real or Kind.Float => $"CAST({expr} AS REAL)",
                Kind.Decimal => $"ROUND(CAST({expr} AS REAL), {type.Scale})",
                Kind.DateTime => $"sqlsrv_datetime({expr})",
                _ => $"CAST({expr} AS TEXT)"
            };
            s = s[..at] + rep + s[(close + 1)..];
        }
        return s;
    }

    // CREATE/ALTER TABLE: T-SQL column types kept as declared, IDENTITY, filegroups, case-insensitive text.
    static string Ddl(string s)
    {
        s = Regex.Replace(s, @"\[(" + Types + @")\]", "$1", I);
        s = Regex.Replace(s, @"\(\s*max\s*\)", "(-1)", I);
        s = Regex.Replace(s, @"\b(big)?int\s+identity\s*(\(\s*\d+\s*,\s*\d+\s*\))?", "INTEGER PRIMARY KEY AUTOINCREMENT", I);
        s = Regex.Replace(s, @"\b(textimage_)?on\s+\[?primary\]?", "", I);
        s = Regex.Replace(s, @"\b(nonclustered|clustered)\b", "", I);
        s = Regex.Replace(s, @"(?<![\[\w])(n?varchar\s*\(\s*-?\d+\s*\)|n?char\s*\(\s*\d+\s*\)|ntext|text|xml|sysname)(?![\]\w])(?!\s+collate)", "$1 COLLATE NOCASE", I);
        return s;
    }

    // What the outer select list says about each result column's type, for columns SQLite can't type.
    static List<Hint> SelectHints(string s, List<string> lits)
    {
        var hints = new List<Hint>();
        var sel = Regex.Match(s, @"^\s*select\s+(distinct\s+)?", I);
        if (!sel.Success) return hints;
        int depth = 0, start = sel.Length, end = s.Length;
        var items = new List<string>();
        for (int k = start; k < s.Length; k++)
        {
            char c = s[k];
            if (c == '(') depth++;
            else if (c == ')') depth--;
            else if (depth == 0 && c == ',') { items.Add(s[start..k]); start = k + 1; }
            else if (depth == 0 && Regex.IsMatch(s.Substring(k, Math.Min(7, s.Length - k)), @"^\b(from|into|where|union|order|group)\b", I) && (k == 0 || !char.IsLetterOrDigit(s[k - 1]) && s[k - 1] != '_')) { end = k; break; }
        }
        items.Add(s[start..end]);
        foreach (var raw in items)
        {
            var item = raw.Trim();
            var h = new Hint();
            var am = Regex.Match(item, @"\s+(?:as\s+)?(\[[^\]]+\]|\w+|" + "\u0001\\d+\u0002" + @")$", I);
            if (am.Success && !Regex.IsMatch(item, @"^[\w\.\[\]]+$"))
            {
                h.Alias = Unmask(am.Groups[1].Value, lits, false).Trim('[', ']', '\'');
                item = item[..am.Index].Trim();
            }
            else h.Alias = Regex.Match(item, @"(\w+)\]?$").Groups[1].Value;
            var f = Regex.Match(item, @"^(\w+)\s*\(", I);
            if (f.Success && Close(item, f.Length - 1) == item.Length - 1)
            {
                var arg = item[f.Length..^1].Trim();
                switch (f.Groups[1].Value.ToLowerInvariant())
                {
                    case "count": case "datediff": case "datepart": case "datalength": case "len": case "year": case "month": case "day":
                        h.Type = new SqlType(Kind.Int); break;
                    case "count_big": h.Type = new SqlType(Kind.BigInt); break;
                    case "avg": case "stdev": case "stdevp": case "var": case "varp": h.Type = new SqlType(Kind.Float); break;
                    case "getdate": case "dateadd": h.Type = new SqlType(Kind.DateTime); break;
                    case "cast":
                        var am2 = Regex.Matches(arg, @"\bas\b", I).LastOrDefault();
                        if (am2 != null) h.Type = SqlType.FromName(arg[(am2.Index + 2)..]);
                        break;
                    case "min": case "max": case "sum":
                        h.ArgColumn = Regex.Match(arg, @"^(?:[\w\[\]]+\.)?\[?(\w+)\]?$").Groups[1].Value;
                        break;
                }
            }
            hints.Add(h);
        }
        return hints;
    }
}
