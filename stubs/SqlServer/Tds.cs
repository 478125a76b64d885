// Stand-in for SQL Server, used because SQL Server can't be had here: the TDS 7.4 side
// (PRELOGIN without TLS, LOGIN7, SQLBatch, RPC sp_executesql, attention) that Mono's SqlClient speaks.
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

class TdsConnection
{
    readonly Stream net;
    readonly Engine engine;
    Session session;
    int packetSize = 4096;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    public TdsConnection(TcpClient client, Engine engine)
    {
        client.NoDelay = true;
        net = client.GetStream();
        this.engine = engine;
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, status, data) = ReadMessage();
                if (data == null) break;
                if ((status & 0x08) != 0) session?.Reset();
                switch (type)
                {
                    case 0x12: Send(PreLoginReply()); break;
                    case 0x10: if (!Login(data)) return; break;
                    case 0x01: Batch(data); break;
                    case 0x03: Rpc(data); break;
                    // Each request here runs to completion before the next message is read, so an
                    // attention only gets a DONE with the attention-acknowledged bit. SQL Server
                    // would also cancel the request that is running.
                    case 0x06: { var w = new TokenWriter(); w.Done(0xFD, 0x0020, 0, 0); Send(w); break; }
                    case 0x0E: Transaction(data); break;
                    default: { var w = new TokenWriter(); w.Done(0xFD, 0, 0, 0); Send(w); break; }
                }
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
        finally { session?.Dispose(); net.Dispose(); }
    }

    (byte, byte, byte[]) ReadMessage()
    {
        var body = new MemoryStream();
        byte type = 0, status = 0, first = 0;
        var head = new byte[8];
        while (true)
        {
            if (!ReadFull(head, 8)) return (0, 0, null);
            type = head[0];
            if (body.Length == 0) first = head[1];
            status = head[1];
            int len = (head[2] << 8) | head[3];
            var chunk = new byte[len - 8];
            if (!ReadFull(chunk, chunk.Length)) return (0, 0, null);
            body.Write(chunk);
            if ((status & 0x01) != 0) break;
        }
        return (type, first, body.ToArray());
    }

    bool ReadFull(byte[] buf, int n)
    {
        int got = 0;
        while (got < n)
        {
            int r = net.Read(buf, got, n - got);
            if (r <= 0) return false;
            got += r;
        }
        return true;
    }

    void Send(TokenWriter w) => Send(w.ToArray());

    void Send(byte[] payload)
    {
        int max = packetSize - 8, off = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(max, payload.Length - off);
            var pkt = new byte[n + 8];
            pkt[0] = 0x04;
            pkt[1] = (byte)(off + n >= payload.Length ? 1 : 0);
            pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8);
            pkt[6] = id++;
            Array.Copy(payload, off, pkt, 8, n);
            net.Write(pkt);
            off += n;
        } while (off < payload.Length);
        net.Flush();
    }

    static byte[] PreLoginReply() => new byte[]
    {
        0x00, 0x00, 0x1A, 0x00, 0x06, 0x01, 0x00, 0x20, 0x00, 0x01, 0x02, 0x00, 0x21, 0x00, 0x01,
        0x03, 0x00, 0x22, 0x00, 0x00, 0x04, 0x00, 0x22, 0x00, 0x01, 0xFF,
        0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02, 0x00, 0x00
    };

    static string LoginString(byte[] d, int at)
    {
        int off = BitConverter.ToUInt16(d, at), cch = BitConverter.ToUInt16(d, at + 2);
        return Encoding.Unicode.GetString(d, off, cch * 2);
    }

    bool Login(byte[] d)
    {
        int size = BitConverter.ToInt32(d, 8);
        // Only the user name and database are read, and the password is never checked. SQL Server
        // authenticates the login and refuses a wrong password.
        string user = LoginString(d, 40), db = LoginString(d, 68);
        if (db == "") db = "master";
        var w = new TokenWriter();
        try { session = engine.Open(db); }
        catch (SqlError e)
        {
            w.Error(e.Number, 11, e.Message);
            w.Error(18456, 14, $"Login failed for user '{user}'.");
            w.Done(0xFD, 0x0002, 0, 0);
            Send(w);
            return false;
        }
        if (size >= 512 && size <= 32767) packetSize = size;
        w.EnvChange(1, session.Database, "master");
        w.Byte(0xE3); w.UShort(8); w.Byte(7); w.Byte(5); w.Bytes(Collation); w.Byte(0);
        w.EnvChange(2, "us_english", "");
        var name = "Microsoft SQL Server";
        w.Byte(0xAD); w.UShort((ushort)(1 + 4 + 1 + name.Length * 2 + 4));
        w.Byte(1); w.Bytes(new byte[] { 0x74, 0, 0, 4 }); w.BVarChar(name); w.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Done(0xFD, 0, 0, 0);
        Send(w);
        return true;
    }

    // TDS 7.2+ puts ALL_HEADERS (transaction descriptor) before a batch, RPC or transaction request.
    static int SkipAllHeaders(byte[] d) => d.Length >= 4 && BitConverter.ToInt32(d, 0) is int n && n >= 4 && n <= d.Length ? n : 0;

    void Batch(byte[] d)
    {
        int off = SkipAllHeaders(d);
        var sql = Encoding.Unicode.GetString(d, off, d.Length - off);
        var w = new TokenWriter();
        WriteResults(w, session.Execute(sql, null), false);
        Send(w);
    }

    void Rpc(byte[] d)
    {
        var r = new RpcReader(d, SkipAllHeaders(d));
        int nameLen = r.UShort();
        string proc = nameLen == 0xFFFF ? (r.UShort() == 10 ? "sp_executesql" : "?") : r.Str(nameLen);
        r.UShort();
        var pars = new List<(string, object)>();
        while (!r.End && r.Peek() != 0x80 && r.Peek() != 0xFF) pars.Add(r.Param());
        var w = new TokenWriter();
        // Only sp_executesql, whether named or given as procedure id 10, is run. Any other
        // procedure gets error 2812, whereas SQL Server runs any procedure it holds.
        if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) && pars.Count > 0)
            WriteResults(w, session.Execute(pars[0].Item2?.ToString() ?? "", pars.Skip(pars.Count > 1 ? 2 : 1).ToList()), true);
        else
        {
            w.Error(2812, 16, $"Could not find stored procedure '{proc}'.");
            w.Done(0xFE, 0x0002, 0, 0);
        }
        Send(w);
    }

    void WriteResults(TokenWriter w, List<Result> results, bool inProc)
    {
        byte done = inProc ? (byte)0xFF : (byte)0xFD;
        for (int i = 0; i < results.Count; i++)
        {
            var res = results[i];
            bool last = i == results.Count - 1;
            if (res.Error != null)
            {
                w.Error(res.Error.Number, 16, res.Error.Message);
                w.Done(inProc ? (byte)0xFE : done, 0x0002, 0, 0);
                return;
            }
            if (res.Columns != null)
            {
                w.ColMetadata(res.Columns);
                foreach (var row in res.Rows) w.Row(res.Columns, row);
            }
            w.Done(done, (ushort)((res.Count >= 0 ? 0x0010 : 0) | (last && !inProc ? 0 : 1)), (ushort)(res.Columns != null ? 0xC1 : 0xC5), Math.Max(0, res.Count));
        }
        if (inProc)
        {
            w.Byte(0x79); w.Int(0);
            w.Done(0xFE, 0, 0xE0, 0);
        }
    }

    void Transaction(byte[] d)
    {
        int off = SkipAllHeaders(d);
        int req = BitConverter.ToUInt16(d, off);
        var w = new TokenWriter();
        // Begin (5), commit (7) and rollback (8) only get the matching ENVCHANGE with a fixed
        // descriptor of 1, and the session is never told. SQL Server starts or ends a real
        // transaction.
        if (req == 5) { w.Byte(0xE3); w.UShort(11); w.Byte(8); w.Byte(8); w.Bytes(BitConverter.GetBytes(1L)); w.Byte(0); }
        else if (req == 7 || req == 8) { w.Byte(0xE3); w.UShort(11); w.Byte((byte)(req == 7 ? 9 : 10)); w.Byte(0); w.Byte(8); w.Bytes(BitConverter.GetBytes(1L)); }
        w.Done(0xFD, 0, 0, 0);
        Send(w);
    }
}

class TokenWriter
{
    readonly MemoryStream m = new();
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    public byte[] ToArray() => m.ToArray();
    public void Byte(byte b) => m.WriteByte(b);
    public void Bytes(byte[] b) => m.Write(b);
    public void UShort(ushort v) => m.Write(BitConverter.GetBytes(v));
    public void Int(int v) => m.Write(BitConverter.GetBytes(v));
    public void BVarChar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void USVarChar(string s) { UShort((ushort)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    public void EnvChange(byte type, string nv, string ov)
    {
        Byte(0xE3); UShort((ushort)(3 + (nv.Length + ov.Length) * 2)); Byte(type); BVarChar(nv); BVarChar(ov);
    }

    public void Done(byte token, ushort status, ushort cmd, long count)
    {
        Byte(token); UShort(status); UShort(cmd); m.Write(BitConverter.GetBytes(count));
    }

    public void Error(int number, byte cls, string msg)
    {
        const string server = "127.0.0.1";
        Byte(0xAA);
        UShort((ushort)(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + server.Length * 2 + 1 + 4));
        Int(number); Byte(1); Byte(cls); USVarChar(msg); BVarChar(server); BVarChar(""); Int(1);
    }

    public void ColMetadata(List<Column> cols)
    {
        Byte(0x81); UShort((ushort)cols.Count);
        foreach (var c in cols)
        {
            Int(0); UShort(0x0009);
            switch (c.Type.Kind)
            {
                case Kind.Int: Byte(0x26); Byte(4); break;
                case Kind.BigInt: Byte(0x26); Byte(8); break;
                case Kind.Real: Byte(0x6D); Byte(4); break;
                case Kind.Float: Byte(0x6D); Byte(8); break;
                case Kind.Bit: Byte(0x68); Byte(1); break;
                case Kind.DateTime: Byte(0x6F); Byte(8); break;
                case Kind.Decimal: Byte(0x6A); Byte(17); Byte((byte)c.Type.Precision); Byte((byte)c.Type.Scale); break;
                case Kind.NVarChar: Byte(0xE7); UShort(0xFFFF); Bytes(Collation); break;
                case Kind.VarBinary: Byte(0xA5); UShort(0xFFFF); break;
            }
            BVarChar(c.Name);
        }
    }

    public void Row(List<Column> cols, object[] row)
    {
        Byte(0xD1);
        for (int i = 0; i < cols.Count; i++)
        {
            var v = row[i];
            var t = cols[i].Type;
            if (v == null)
            {
                if (t.Kind == Kind.NVarChar || t.Kind == Kind.VarBinary) m.Write(BitConverter.GetBytes(ulong.MaxValue));
                else Byte(0);
                continue;
            }
            switch (t.Kind)
            {
                case Kind.Int: Byte(4); Int((int)v); break;
                case Kind.BigInt: Byte(8); m.Write(BitConverter.GetBytes((long)v)); break;
                case Kind.Real: Byte(4); m.Write(BitConverter.GetBytes((float)v)); break;
                case Kind.Float: Byte(8); m.Write(BitConverter.GetBytes((double)v)); break;
                case Kind.Bit: Byte(1); Byte((byte)((bool)v ? 1 : 0)); break;
                case Kind.DateTime:
                    {
                        var dt = (DateTime)v;
                        Byte(8);
                        Int((dt.Date - new DateTime(1900, 1, 1)).Days);
                        Int((int)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond));
                        break;
                    }
                case Kind.Decimal:
                    {
                        var dec = Math.Round((decimal)v, t.Scale);
                        var bits = decimal.GetBits(decimal.Truncate(Math.Abs(dec) * Pow10(t.Scale)));
                        Byte(17); Byte((byte)(dec < 0 ? 0 : 1));
                        Int(bits[0]); Int(bits[1]); Int(bits[2]); Int(0);
                        break;
                    }
                case Kind.NVarChar: Plp(Encoding.Unicode.GetBytes((string)v)); break;
                case Kind.VarBinary: Plp((byte[])v); break;
            }
        }
    }

    static decimal Pow10(int n) { decimal p = 1; for (int i = 0; i < n; i++) p *= 10; return p; }

    void Plp(byte[] b)
    {
        m.Write(BitConverter.GetBytes((ulong)b.Length));
        if (b.Length > 0) { Int(b.Length); Bytes(b); }
        Int(0);
    }
}

class RpcReader
{
    readonly byte[] d;
    int p;
    public RpcReader(byte[] data, int start) { d = data; p = start; }
    public bool End => p >= d.Length;
    public byte Peek() => d[p];
    byte B() => d[p++];
    public int UShort() { int v = BitConverter.ToUInt16(d, p); p += 2; return v; }
    int Int() { int v = BitConverter.ToInt32(d, p); p += 4; return v; }
    long Long() { long v = BitConverter.ToInt64(d, p); p += 8; return v; }
    byte[] Take(int n) { var b = new byte[n]; Array.Copy(d, p, b, 0, n); p += n; return b; }
    public string Str(int chars) => Encoding.Unicode.GetString(Take(chars * 2));

    byte[] Plp()
    {
        ulong total = (ulong)Long();
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (int n; (n = Int()) != 0;) ms.Write(Take(n));
        return ms.ToArray();
    }

    public (string, object) Param()
    {
        string name = Str(B());
        B();
        byte type = B();
        object v;
        switch (type)
        {
            case 0x30: v = (long)B(); break;
            case 0x34: v = (long)BitConverter.ToInt16(Take(2)); break;
            case 0x38: v = (long)Int(); break;
            case 0x7F: v = Long(); break;
            case 0x32: v = B() != 0; break;
            case 0x3B: v = (double)BitConverter.ToSingle(Take(4)); break;
            case 0x3E: v = BitConverter.ToDouble(Take(8)); break;
            case 0x3D: v = DateTimeValue(Take(8)); break;
            case 0x26: case 0x6D: case 0x68: case 0x6F: case 0x6E: case 0x24:
                {
                    B();
                    int len = B();
                    var b = Take(len);
                    v = len == 0 ? null : type switch
                    {
                        0x26 => len == 1 ? b[0] : len == 2 ? BitConverter.ToInt16(b) : len == 4 ? BitConverter.ToInt32(b) : (object)BitConverter.ToInt64(b),
                        0x6D => len == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b),
                        0x68 => b[0] != 0,
                        0x6F => DateTimeValue(b),
                        0x6E => len == 4 ? BitConverter.ToInt32(b) / 10000m : (((long)BitConverter.ToInt32(b) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m,
                        _ => new Guid(b).ToString()
                    };
                    if (v is byte or short or int) v = Convert.ToInt64(v);
                    if (v is float f) v = (double)f;
                    break;
                }
            case 0x6A: case 0x6C:
                {
                    B(); B(); int scale = B();
                    int len = B();
                    if (len == 0) { v = null; break; }
                    bool pos = B() == 1;
                    var mag = Take(len - 1);
                    var full = new byte[16]; Array.Copy(mag, full, Math.Min(16, mag.Length));
                    var dec = new decimal(BitConverter.ToInt32(full, 0), BitConverter.ToInt32(full, 4), BitConverter.ToInt32(full, 8), !pos, (byte)scale);
                    // Decimal and numeric parameters are turned into double here, so digits beyond
                    // double precision are lost. SQL Server keeps them exact.
                    v = (double)dec;
                    break;
                }
            case 0x28: case 0x29: case 0x2A: case 0x2B:
                {
                    int scale = type == 0x28 ? 0 : B();
                    int len = B();
                    if (len == 0) { v = null; break; }
                    var b = Take(len);
                    int tlen = type == 0x28 ? 0 : (scale <= 2 ? 3 : scale <= 4 ? 4 : 5);
                    long ticks = 0;
                    for (int i = tlen - 1; i >= 0; i--) ticks = (ticks << 8) | b[i];
                    for (int i = scale; i < 7; i++) ticks *= 10;
                    if (type == 0x29) { v = new TimeSpan(ticks).ToString(); break; }
                    int days = b[tlen] | (b[tlen + 1] << 8) | (b[tlen + 2] << 16);
                    var dt = new DateTime(1, 1, 1).AddDays(days).AddTicks(ticks);
                    if (type == 0x2B) dt = dt.AddMinutes(BitConverter.ToInt16(b, tlen + 3));
                    v = dt;
                    break;
                }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                {
                    int max = UShort();
                    bool text = type != 0xA5 && type != 0xAD;
                    if (text) Take(5);
                    byte[] b;
                    if (max == 0xFFFF) b = Plp();
                    else { int len = UShort(); b = len == 0xFFFF ? null : Take(len); }
                    if (b == null) v = null;
                    else if (!text) v = b;
                    else v = type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                    break;
                }
            default: throw new SqlError(8016, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Parameter \"{name}\": data type 0x{type:X2} is unknown.");
        }
        return (name, v);
    }

    static DateTime DateTimeValue(byte[] b) =>
        new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * (TimeSpan.TicksPerSecond / 300.0)));
}
