// Stand-in for SQL Server, used because SQL Server can't be had here: runs the rewritten T-SQL on one
// SQLite file per database and gives each result column the SQL Server type the program casts it to.
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

class SqlError : Exception
{
    public readonly int Number;
    public SqlError(int number, string message) : base(message) { Number = number; }
}

enum Kind { Int, BigInt, Real, Float, Bit, DateTime, Decimal, NVarChar, VarBinary }

class SqlType
{
    public Kind Kind;
    public int Precision = 18, Scale;
    public SqlType(Kind kind, int precision = 18, int scale = 0) { Kind = kind; Precision = precision; Scale = scale; }

    public static SqlType FromName(string decl)
    {
        var m = Regex.Match(decl ?? "", @"^\s*\[?(\w+)\]?\s*(?:\(\s*(-?\d+|max)\s*(?:,\s*(\d+)\s*)?\))?", RegexOptions.IgnoreCase);
        var name = m.Groups[1].Value.ToLowerInvariant();
        if (name == "") return null;
        if (name == "bigint") return new SqlType(Kind.BigInt);
        if (name.Contains("int")) return new SqlType(Kind.Int);
        if (name == "bit") return new SqlType(Kind.Bit);
        if (name == "real") return new SqlType(Kind.Real);
        if (name == "float" || name == "double") return new SqlType(Kind.Float);
        if (name is "decimal" or "numeric") return new SqlType(Kind.Decimal, m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 18, m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0);
        if (name.Contains("money")) return new SqlType(Kind.Decimal, 19, 4);
        if (name.Contains("date") || name == "time") return new SqlType(Kind.DateTime);
        if (name.Contains("char") || name.Contains("text") || name is "xml" or "uniqueidentifier" or "sysname" or "clob") return new SqlType(Kind.NVarChar);
        if (name.Contains("binary") || name is "image" or "blob") return new SqlType(Kind.VarBinary);
        return null;
    }
}

class Column { public string Name; public SqlType Type; }

class Result
{
    public List<Column> Columns;
    public List<object[]> Rows;
    public long Count = -1;
    public SqlError Error;
}

class Engine
{
    public readonly string Dir;

    public Engine(string dir)
    {
        Dir = Path.GetFullPath(dir);
        Directory.CreateDirectory(Dir);
        if (FileOf("master") == null) CreateDatabase("master");
    }

    public string FileOf(string db) => Directory.GetFiles(Dir, "*.db")
        .FirstOrDefault(f => Path.GetFileNameWithoutExtension(f).Equals(db, StringComparison.OrdinalIgnoreCase));

    public List<string> Databases() => Directory.GetFiles(Dir, "*.db").Select(Path.GetFileNameWithoutExtension)
        .OrderBy(n => n.Equals("master", StringComparison.OrdinalIgnoreCase) ? "" : n, StringComparer.OrdinalIgnoreCase).ToList();

    public void CreateDatabase(string db)
    {
        if (FileOf(db) != null) throw new SqlError(1801, $"Database '{db}' already exists. Choose a different database name.");
        using var c = new SqliteConnection($"Data Source={Path.Combine(Dir, db + ".db")};Pooling=False");
        c.Open();
        using var cmd = c.CreateCommand();
        cmd.CommandText = "PRAGMA journal_mode=WAL";
        cmd.ExecuteNonQuery();
    }

    public void DropDatabase(string db)
    {
        var f = FileOf(db) ?? throw new SqlError(3701, $"Cannot drop the database '{db}', because it does not exist or you do not have permission.");
        foreach (var x in new[] { f, f + "-wal", f + "-shm" }) File.Delete(x);
    }

    public Session Open(string db)
    {
        var f = FileOf(db) ?? throw new SqlError(4060, $"Cannot open database \"{db}\" requested by the login. The login failed.");
        return new Session(this, Path.GetFileNameWithoutExtension(f));
    }
}

class Session : IDisposable
{
    readonly Engine engine;
    readonly string loginDb;
    public string Database;
    SqliteConnection conn;
    readonly List<string> attached = new();
    const RegexOptions I = RegexOptions.IgnoreCase;

    public Session(Engine engine, string db) { this.engine = engine; loginDb = db; Use(db); }

    public void Reset() { if (Database != loginDb) Use(loginDb); }

    public void Dispose() => conn?.Dispose();

    void Use(string db)
    {
        var f = engine.FileOf(db) ?? throw new SqlError(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
        conn?.Dispose();
        conn = new SqliteConnection($"Data Source={f};Pooling=False;Default Timeout=30");
        conn.Open();
        Functions.Register(conn);
        Database = Path.GetFileNameWithoutExtension(f);
        attached.Clear();
    }

    public List<Result> Execute(string sql, List<(string, object)> pars)
    {
        var results = new List<Result>();
        foreach (var stmt in SqlRewriter.Split(sql))
        {
            try { results.Add(Run(stmt, pars)); }
            catch (SqlError e) { results.Add(new Result { Error = e }); break; }
            catch (SqliteException e) { results.Add(new Result { Error = Map(e, stmt) }); break; }
        }
        if (results.Count == 0) results.Add(new Result());
        return results;
    }

    Result Run(string stmt, List<(string, object)> pars)
    {
        var code = SqlRewriter.Mask(stmt, new List<string>());
        Match m;
        if ((m = Regex.Match(code, @"^\s*create\s+database\s+\[?(\w+)\]?", I)).Success) { engine.CreateDatabase(m.Groups[1].Value); return new Result(); }
        if ((m = Regex.Match(code, @"^\s*drop\s+database\s+\[?(\w+)\]?", I)).Success)
        {
            if (m.Groups[1].Value.Equals(Database, StringComparison.OrdinalIgnoreCase))
                throw new SqlError(3702, $"Cannot drop database \"{m.Groups[1].Value}\" because it is currently in use.");
            engine.DropDatabase(m.Groups[1].Value);
            return new Result();
        }
        if ((m = Regex.Match(code, @"^\s*use\s+\[?(\w+)\]?", I)).Success) { Use(m.Groups[1].Value); return new Result(); }
        if (Regex.IsMatch(code, @"^\s*(set|print|begin\s+tran\w*|commit|rollback)\b", I)) return new Result();

        var rw = SqlRewriter.Rewrite(stmt, Database);
        foreach (var db in rw.Databases.Where(d => !attached.Contains(d, StringComparer.OrdinalIgnoreCase)))
        {
            var f = engine.FileOf(db) ?? throw new SqlError(208, $"Invalid object name '{db}.dbo'.");
            Exec("ATTACH DATABASE @f AS [" + db + "]", ("@f", f));
            attached.Add(db);
        }
        if (rw.SysDatabases)
        {
            Exec("CREATE TEMP TABLE IF NOT EXISTS sys_databases (name nvarchar(128) COLLATE NOCASE, database_id int)");
            Exec("DELETE FROM temp.sys_databases");
            var dbs = engine.Databases();
            for (int i = 0; i < dbs.Count; i++) Exec("INSERT INTO temp.sys_databases VALUES (@n, @i)", ("@n", dbs[i]), ("@i", i == 0 ? 1 : i + 4));
        }

        using var cmd = conn.CreateCommand();
        cmd.CommandText = rw.Sql;
        foreach (var (name, value) in pars ?? new())
            if (Regex.IsMatch(rw.Sql, Regex.Escape(name) + @"\b", I)) cmd.Parameters.AddWithValue(name, Bind(value));
        using var rdr = cmd.ExecuteReader();
        if (rdr.FieldCount == 0) return new Result { Count = rw.IsDdl ? -1 : rdr.RecordsAffected };

        var rows = new List<object[]>();
        int n = rdr.FieldCount;
        while (rdr.Read())
        {
            var row = new object[n];
            for (int i = 0; i < n; i++) row[i] = rdr.IsDBNull(i) ? null : rdr.GetValue(i);
            rows.Add(row);
        }
        var cols = new List<Column>();
        for (int i = 0; i < n; i++)
        {
            var name = rdr.GetName(i);
            var hint = rw.Hints.Count == n ? rw.Hints[i] : rw.Hints.FirstOrDefault(h => name.Equals(h.Alias, StringComparison.OrdinalIgnoreCase));
            var type = SqlType.FromName(SQLitePCL.raw.sqlite3_column_decltype(rdr.Handle, i).utf8_to_string())
                ?? hint?.Type
                ?? (hint?.ArgColumn is { Length: > 0 } arg ? SqlType.FromName(DeclaredType(arg, rw.Sql)) : null)
                ?? FromValues(rows, i);
            cols.Add(new Column { Name = name, Type = type });
        }
        foreach (var row in rows)
            for (int i = 0; i < n; i++) row[i] = Wire(row[i], cols[i].Type);
        return new Result { Columns = cols, Rows = rows, Count = rows.Count };
    }

    void Exec(string sql, params (string, object)[] pars)
    {
        using var cmd = conn.CreateCommand();
        cmd.CommandText = sql;
        foreach (var (k, v) in pars) cmd.Parameters.AddWithValue(k, v);
        cmd.ExecuteNonQuery();
    }

    // Declared type of a column named in the statement's tables (for MIN/MAX/SUM over no rows).
    string DeclaredType(string column, string sql)
    {
        foreach (var schema in new[] { "main" }.Concat(attached))
        {
            using var cmd = conn.CreateCommand();
            cmd.CommandText = $"SELECT t.name, c.type FROM [{schema}].sqlite_master t, pragma_table_info(t.name, '{schema}') c WHERE t.type = 'table' AND c.name = @c COLLATE NOCASE";
            cmd.Parameters.AddWithValue("@c", column);
            using var r = cmd.ExecuteReader();
            while (r.Read())
                if (Regex.IsMatch(sql, @"\b" + Regex.Escape(r.GetString(0)) + @"\b", I)) return r.GetString(1);
        }
        return null;
    }

    static SqlType FromValues(List<object[]> rows, int i)
    {
        var vals = rows.Select(r => r[i]).Where(v => v != null).ToList();
        if (vals.Count == 0) return new SqlType(Kind.NVarChar);
        if (vals.All(v => v is long)) return vals.All(v => (long)v is >= int.MinValue and <= int.MaxValue) ? new SqlType(Kind.Int) : new SqlType(Kind.BigInt);
        if (vals.All(v => v is long or double)) return new SqlType(Kind.Float);
        if (vals.All(v => v is string s && Functions.IsStoredDate(s))) return new SqlType(Kind.DateTime);
        if (vals.All(v => v is byte[])) return new SqlType(Kind.VarBinary);
        return new SqlType(Kind.NVarChar);
    }

    static object Bind(object v) => v switch
    {
        null => DBNull.Value,
        DateTime d => d.ToString(SqlRewriter.DateFormat, CultureInfo.InvariantCulture),
        string s => SqlRewriter.NormalizeDate(s) ?? s,
        bool b => b ? 1L : 0L,
        decimal m => (double)m,
        _ => v
    };

    static object Wire(object v, SqlType t)
    {
        if (v == null) return null;
        var inv = CultureInfo.InvariantCulture;
        try
        {
            return t.Kind switch
            {
                Kind.Int => (object)Convert.ToInt32(v is double d ? Math.Truncate(d) : v, inv),
                Kind.BigInt => Convert.ToInt64(v is double d2 ? Math.Truncate(d2) : v, inv),
                Kind.Real => (float)Convert.ToDouble(v, inv),
                Kind.Float => Convert.ToDouble(v, inv),
                Kind.Bit => Convert.ToDouble(v, inv) != 0,
                Kind.DateTime => Functions.ToDate(v),
                Kind.Decimal => Convert.ToDecimal(v, inv),
                Kind.VarBinary => v as byte[] ?? System.Text.Encoding.UTF8.GetBytes(Convert.ToString(v, inv)),
                _ => v is byte[] b ? System.Text.Encoding.UTF8.GetString(b) : v is double dd ? dd.ToString("R", inv) : Convert.ToString(v, inv)
            };
        }
        catch (Exception e) when (e is FormatException or InvalidCastException or OverflowException) { return null; }
    }

    static SqlError Map(SqliteException e, string stmt)
    {
        var msg = Regex.Match(e.Message, @"'(.*)'\.?$").Groups[1].Value;
        if (msg == "") msg = e.Message;
        Match m;
        if ((m = Regex.Match(msg, @"no such table: (?:\w+\.)?(\S+)")).Success)
            return Regex.IsMatch(stmt, @"^\s*drop\s+table", I)
                ? new SqlError(3701, $"Cannot drop the table '{m.Groups[1].Value}', because it does not exist or you do not have permission.")
                : new SqlError(208, $"Invalid object name '{m.Groups[1].Value}'.");
        if ((m = Regex.Match(msg, @"no such column: (\S+)")).Success) return new SqlError(207, $"Invalid column name '{m.Groups[1].Value}'.");
        if ((m = Regex.Match(msg, "near \"(.*)\": syntax error")).Success) return new SqlError(102, $"Incorrect syntax near '{m.Groups[1].Value}'.");
        if (msg.Contains("incomplete input") || msg.Contains("syntax error")) return new SqlError(102, "Incorrect syntax near the end of the statement.");
        if ((m = Regex.Match(msg, @"table (\S+) already exists")).Success) return new SqlError(2714, $"There is already an object named '{m.Groups[1].Value.Trim('"')}' in the database.");
        if (msg.Contains("UNIQUE constraint failed")) return new SqlError(2627, "Violation of PRIMARY KEY constraint. Cannot insert duplicate key. " + msg);
        if ((m = Regex.Match(msg, @"NOT NULL constraint failed: (\S+)")).Success) return new SqlError(515, $"Cannot insert the value NULL into column '{m.Groups[1].Value}'; column does not allow nulls. INSERT fails.");
        if ((m = Regex.Match(msg, @"no such function: (\S+)")).Success) return new SqlError(195, $"'{m.Groups[1].Value}' is not a recognized built-in function name.");
        return new SqlError(50000, msg);
    }
}

// SQL Server functions SQLite lacks, with SQL Server's meaning.
static class Functions
{
    static readonly Regex Stored = new(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3}$");
    public static bool IsStoredDate(string s) => Stored.IsMatch(s);

    public static DateTime? ToDate(object v)
    {
        if (v is DateTime d) return d;
        if (v is not string s) return null;
        var norm = SqlRewriter.NormalizeDate(s);
        if (norm != null) return DateTime.ParseExact(norm, SqlRewriter.DateFormat, CultureInfo.InvariantCulture);
        return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out var p) ? p : null;
    }

    static string Store(DateTime d) => d.ToString(SqlRewriter.DateFormat, CultureInfo.InvariantCulture);

    static string Unit(string u) => u.ToLowerInvariant() switch
    {
        "year" or "yy" or "yyyy" => "year",
        "quarter" or "qq" or "q" => "quarter",
        "month" or "mm" or "m" => "month",
        "dayofyear" or "dy" or "y" => "dayofyear",
        "day" or "dd" or "d" => "day",
        "week" or "wk" or "ww" => "week",
        "weekday" or "dw" or "w" => "weekday",
        "hour" or "hh" => "hour",
        "minute" or "mi" or "n" => "minute",
        "second" or "ss" or "s" => "second",
        "millisecond" or "ms" => "millisecond",
        _ => throw new SqlError(155, $"'{u}' is not a recognized datepart option.")
    };

    static long Floor(DateTime d, long ticks) => d.Ticks / ticks;

    static long? DateDiff(string unit, object x, object y)
    {
        if (ToDate(x) is not DateTime a || ToDate(y) is not DateTime b) return null;
        return Unit(unit) switch
        {
            "year" => b.Year - a.Year,
            "quarter" => b.Year * 4 + (b.Month - 1) / 3 - a.Year * 4 - (a.Month - 1) / 3,
            "month" => b.Year * 12 + b.Month - a.Year * 12 - a.Month,
            "week" => (b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).Days / 7,
            "hour" => Floor(b, TimeSpan.TicksPerHour) - Floor(a, TimeSpan.TicksPerHour),
            "minute" => Floor(b, TimeSpan.TicksPerMinute) - Floor(a, TimeSpan.TicksPerMinute),
            "second" => Floor(b, TimeSpan.TicksPerSecond) - Floor(a, TimeSpan.TicksPerSecond),
            "millisecond" => Floor(b, TimeSpan.TicksPerMillisecond) - Floor(a, TimeSpan.TicksPerMillisecond),
            _ => (b.Date - a.Date).Days
        };
    }

    static long? DatePart(string unit, object x)
    {
        if (ToDate(x) is not DateTime d) return null;
        return Unit(unit) switch
        {
            "year" => d.Year,
            "quarter" => (d.Month - 1) / 3 + 1,
            "month" => d.Month,
            "dayofyear" => d.DayOfYear,
            "week" => (d.DayOfYear - 1 + (int)new DateTime(d.Year, 1, 1).DayOfWeek) / 7 + 1,
            "weekday" => (int)d.DayOfWeek + 1,
            "hour" => d.Hour,
            "minute" => d.Minute,
            "second" => d.Second,
            "millisecond" => d.Millisecond,
            _ => d.Day
        };
    }

    static string DateAdd(string unit, long n, object x)
    {
        if (ToDate(x) is not DateTime d) return null;
        return Store(Unit(unit) switch
        {
            "year" => d.AddYears((int)n),
            "quarter" => d.AddMonths((int)n * 3),
            "month" => d.AddMonths((int)n),
            "week" => d.AddDays(7 * n),
            "hour" => d.AddHours(n),
            "minute" => d.AddMinutes(n),
            "second" => d.AddSeconds(n),
            "millisecond" => d.AddMilliseconds(n),
            _ => d.AddDays(n)
        });
    }

    public static void Register(SqliteConnection c)
    {
        c.CreateFunction<string, object, object, long?>("datediff", DateDiff, true);
        c.CreateFunction<string, object, long?>("datepart", DatePart, true);
        c.CreateFunction<string, long, object, string>("dateadd", DateAdd, true);
        c.CreateFunction("getdate", () => Store(DateTime.Now));
        c.CreateFunction("getutcdate", () => Store(DateTime.UtcNow));
        c.CreateFunction<object, string>("sqlsrv_datetime", v => ToDate(v) is DateTime d ? Store(d) : null, true);
        c.CreateFunction<object, long?>("year", v => ToDate(v)?.Year, true);
        c.CreateFunction<object, long?>("month", v => ToDate(v)?.Month, true);
        c.CreateFunction<object, long?>("day", v => ToDate(v)?.Day, true);
        c.CreateFunction<object, object, object>("isnull", (a, b) => a ?? b, true);
        c.CreateFunction<string, long?>("len", s => s?.TrimEnd(' ').Length, true);
        c.CreateFunction<object, long?>("datalength", v => v switch
        {
            null => null,
            string s => s.Length * 2L,
            byte[] b => b.Length,
            long l => l is >= int.MinValue and <= int.MaxValue ? 4 : 8,
            _ => 8
        }, true);
        c.CreateAggregate<double?, (long n, double s, double s2), double?>("stdev", (0, 0, 0),
            (a, v) => v is double x ? (a.n + 1, a.s + x, a.s2 + x * x) : a,
            a => a.n < 2 ? null : Math.Sqrt(Math.Max(0, (a.s2 - a.s * a.s / a.n) / (a.n - 1))), true);
        c.CreateAggregate<double?, (long n, double s, double s2), double?>("stdevp", (0, 0, 0),
            (a, v) => v is double x ? (a.n + 1, a.s + x, a.s2 + x * x) : a,
            a => a.n < 1 ? null : Math.Sqrt(Math.Max(0, (a.s2 - a.s * a.s / a.n) / a.n)), true);
    }
}
