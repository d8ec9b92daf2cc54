// SQL Server 的替身：一个小的 TDS 服务器，监听 127.0.0.1 上给定的端口，把收到的 T-SQL 改写后交给 SQLite 执行。
// 用法：dotnet run --project stubs/sqlserver -- <端口> <数据库文件> [sql 脚本目录]
// 数据库文件是新的时，先执行 sql/ 目录下的建表脚本。数据库只有一个，名字就是数据库文件名（weather.db 为 weather），
// 登录时指定别的数据库会被拒绝（错误 4060）。
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

/// <summary>
/// Main creates the SQLite file from the scripts only when the file is new, then serves each
/// loopback connection with a Session on its own thread. A Session rebuilds TDS messages from
/// packets, dispatches them by type and sends back the token buffer it filled. SQL text goes
/// through RunText, which applies SET options, and then Execute, which rewrites the text with
/// Sql.Translate and runs it on the one shared connection under dbLock; Result encodes any rows.
/// </summary>
class Program
{
    static SqliteConnection db;
    public static string DatabaseName;
    static readonly object dbLock = new object();

    static void Main(string[] args)
    {
        int port = int.Parse(args[0]);
        string file = args[1];
        DatabaseName = Path.GetFileNameWithoutExtension(file);
        bool isNew = !File.Exists(file);
        db = new SqliteConnection("Data Source=" + file);
        db.Open();
        if (isNew)
        {
            string sqlDir = args.Length > 2 ? args[2] : Path.Combine(AppContext.BaseDirectory, "sql");
            foreach (string script in Directory.GetFiles(sqlDir, "*.sql").OrderBy(f => f))
            {
                foreach (string batch in Regex.Split(File.ReadAllText(script), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    if (batch.Trim().Length == 0) continue;
                    using var cmd = db.CreateCommand();
                    cmd.CommandText = Sql.Translate(batch);
                    cmd.ExecuteNonQuery();
                }
            }
        }
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("SQL Server 替身在 127.0.0.1:" + port + " 等待连接，数据库文件 " + file);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }

    /// <summary>
    /// 执行一条（已去掉 SET 选项的）语句，把结果写成 TDS 令牌
    /// </summary>
    public static void Execute(string sqlText, Dictionary<string, object> parameters, Session s, Tds w, bool proc)
    {
        string sql = Sql.Translate(sqlText);
        string verb = sql.TrimStart().Split(' ', '\t', '\r', '\n', '(')[0].ToLowerInvariant();
        ushort curCmd = verb switch { "select" => 0xC1, "insert" => 0xC3, "delete" => 0xC4, "update" => 0xC5, _ => 0 };
        byte doneToken = proc ? (byte)0xFE : (byte)0xFD;
        if (s.FmtOnly && verb != "select")
        {
            w.Done(doneToken, 0, curCmd, 0);
            return;
        }
        try
        {
            lock (dbLock)
            {
                using var cmd = db.CreateCommand();
                cmd.CommandText = sql;
                foreach (var p in parameters)
                {
                    if (Regex.IsMatch(sql, Regex.Escape(p.Key) + @"\b", RegexOptions.IgnoreCase))
                        cmd.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
                }
                using var reader = cmd.ExecuteReader();
                if (reader.FieldCount == 0)
                {
                    w.Done(doneToken, 0x10, curCmd, (ulong)Math.Max(0, reader.RecordsAffected));
                    return;
                }
                // Only the reader's first result set is written, since NextResult is never called,
                // whereas SQL Server returns a result set for each statement in a batch.
                Result.Write(reader, s, w, sql);
                w.Done(doneToken, 0x10, curCmd, (ulong)Result.LastRowCount);
            }
        }
        catch (Exception ex)
        {
            // Every SQLite failure is reported as error 50000, severity 16, with SQLite's message,
            // whereas SQL Server returns the number and text of the actual error.
            w.Error(ex.Message);
            w.Done(doneToken, 0x02, curCmd, 0);
        }
    }
}

/// <summary>
/// T-SQL 到 SQLite 的改写：库名和 dbo、方括号里的空格、日期文字、datepart、datediff、与数字比较的引号
/// </summary>
static class Sql
{
    static readonly string[] dateFormats = {
        "yyyy-M-d H:m:s", "yyyy-M-d H:m", "yyyy-M-d", "yyyy/M/d H:m:s", "yyyy/M/d", "yyyy-M-dTH:m:s",
        "M/d/yyyy H:m:s", "M/d/yyyy h:m:s tt", "M/d/yyyy", "yyyy-M-d H:m:s.FFFFFFF" };

    public static bool TryDate(string s, out DateTime dt)
    {
        return DateTime.TryParseExact(s.Trim(), dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
    }

    public static string Iso(DateTime dt)
    {
        return dt.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
    }

    public static string Translate(string sql)
    {
        sql = Regex.Replace(sql, @"'([^']*)'", m => TryDate(m.Groups[1].Value, out DateTime dt) ? "'" + Iso(dt) + "'" : m.Value);
        sql = Regex.Replace(sql, @"(?:\[[^\]]+\]\s*\.\s*)?\[dbo\]\s*\.\s*", "", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\[\s*([^\]]*?)\s*\]", "[$1]");
        sql = Regex.Replace(sql, @"datepart\s*\(\s*(?:mi|n|minute)\s*,\s*([^()]+?)\s*\)", "cast(strftime('%M',$1) as integer)", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"datediff\s*\(\s*(day|dd|d|second|ss|s)\s*,\s*([^,()]+?)\s*,\s*([^,()]+?)\s*\)", m =>
            m.Groups[1].Value.ToLowerInvariant().StartsWith("d")
                ? "cast(julianday(date(" + m.Groups[3].Value + ")) - julianday(date(" + m.Groups[2].Value + ")) as integer)"
                : "cast(round((julianday(" + m.Groups[3].Value + ") - julianday(" + m.Groups[2].Value + ")) * 86400) as integer)",
            RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"(<>|[<>]=?|=)\s*'(-?\d+(?:\.\d+)?)'", "$1 $2");
        return sql;
    }
}

/// <summary>
/// 结果集：COLMETADATA（int、float、datetime、nvarchar）、TABNAME/COLINFO（NO_BROWSETABLE 时）、ROW
/// </summary>
static class Result
{
    enum Kind { Int, Float, Date, Text }

    [ThreadStatic] public static long LastRowCount;

    public static void Write(SqliteDataReader reader, Session s, Tds w, string sql)
    {
        int n = reader.FieldCount;
        string[] decl = new string[n];
        for (int i = 0; i < n; i++)
        {
            try { decl[i] = reader.GetDataTypeName(i); } catch { decl[i] = null; }
        }
        var rows = new List<object[]>();
        while (reader.Read())
        {
            object[] row = new object[n];
            reader.GetValues(row);
            rows.Add(row);
        }
        Kind[] kinds = new Kind[n];
        for (int i = 0; i < n; i++)
        {
            // 表的列有声明的类型；表达式只有值的类型（大写的 INTEGER、REAL、TEXT、BLOB）
            string raw = decl[i] ?? "";
            string d = raw.ToLowerInvariant();
            object first = rows.Select(r => r[i]).FirstOrDefault(v => v != null && v != DBNull.Value);
            if (raw == "" || raw == "INTEGER" || raw == "REAL" || raw == "TEXT" || raw == "BLOB")
                kinds[i] = first is long ? Kind.Int : first is double ? Kind.Float : Kind.Text;
            else if (d.Contains("date")) kinds[i] = Kind.Date;
            else if (d.Contains("int")) kinds[i] = Kind.Int;
            else if (d.Contains("float") || d.Contains("real") || d.Contains("double")) kinds[i] = Kind.Float;
            else kinds[i] = Kind.Text;
        }

        w.Byte(0x81);
        w.UShort((ushort)n);
        for (int i = 0; i < n; i++)
        {
            w.UInt(0);
            w.UShort(0x0009);
            switch (kinds[i])
            {
                // Every integer column is described as a 4-byte int and its values are cast to
                // int, whereas SQL Server describes bigint columns with 8 bytes.
                case Kind.Int: w.Byte(0x26); w.Byte(4); break;
                case Kind.Float: w.Byte(0x6D); w.Byte(8); break;
                case Kind.Date: w.Byte(0x6F); w.Byte(8); break;
                // Every text column is described as nvarchar of 8000 bytes whatever its declared
                // length, whereas SQL Server reports the declared type and length.
                default: w.Byte(0xE7); w.UShort(8000); w.Bytes(Tds.Collation); break;
            }
            w.BVarchar(reader.GetName(i));
        }
        if (s.Browse)
        {
            Match m = Regex.Match(sql, @"\bfrom\s+\[?(\w+)\]?", RegexOptions.IgnoreCase);
            var t = new Tds();
            t.Byte(1);
            t.UsVarchar(m.Success ? m.Groups[1].Value : "");
            w.Byte(0xA4); w.UShort((ushort)t.Length); w.Bytes(t.ToArray());
            w.Byte(0xA5); w.UShort((ushort)(n * 3));
            for (int i = 0; i < n; i++)
            {
                w.Byte((byte)(i + 1)); w.Byte(1); w.Byte(0);
            }
        }
        LastRowCount = rows.Count;
        if (s.FmtOnly)
        {
            LastRowCount = 0;
            return;
        }
        foreach (object[] row in rows)
        {
            w.Byte(0xD1);
            for (int i = 0; i < n; i++)
            {
                object v = row[i] == DBNull.Value ? null : row[i];
                switch (kinds[i])
                {
                    case Kind.Int:
                        if (v != null && long.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out long l))
                        { w.Byte(4); w.Int((int)l); }
                        else if (v is double dd) { w.Byte(4); w.Int((int)Math.Round(dd)); }
                        else w.Byte(0);
                        break;
                    case Kind.Float:
                        if (v != null && double.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out double f))
                        { w.Byte(8); w.Double(f); }
                        else w.Byte(0);
                        break;
                    case Kind.Date:
                        if (v != null && (Sql.TryDate(Convert.ToString(v, CultureInfo.InvariantCulture), out DateTime dt)))
                        { w.Byte(8); w.DateTime(dt); }
                        else w.Byte(0);
                        break;
                    default:
                        if (v == null) w.UShort(0xFFFF);
                        else
                        {
                            byte[] b = Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                            w.UShort((ushort)b.Length); w.Bytes(b);
                        }
                        break;
                }
            }
        }
    }
}

/// <summary>
/// 一个客户端连接：PRELOGIN、LOGIN7、SQL 批、RPC（sp_executesql）、ATTENTION
/// </summary>
class Session
{
    readonly TcpClient client;
    readonly NetworkStream stream;
    int packetSize = 4096;
    byte packetId = 1;
    public bool FmtOnly;
    public bool Browse;

    public Session(TcpClient c)
    {
        client = c;
        stream = c.GetStream();
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                byte type;
                byte[] payload = ReadMessage(out type);
                if (payload == null) break;
                Tds w = new Tds();
                switch (type)
                {
                    case 0x12: PreLogin(w); break;
                    case 0x10: Login(payload, w); break;
                    case 0x01: Batch(payload, w); break;
                    case 0x03: Rpc(payload, w); break;
                    case 0x06: w.Done(0xFD, 0x20, 0, 0); break;
                    // A transaction manager request gets only a DONE, so no transaction is begun
                    // or ended and no transaction ENVCHANGE is sent, unlike SQL Server.
                    case 0x0E: w.Done(0xFD, 0, 0, 0); break;
                    default: continue;
                }
                Send(w.ToArray());
            }
        }
        catch (IOException) { }
        catch (Exception ex) { Console.WriteLine(ex); }
        client.Close();
    }

    byte[] ReadMessage(out byte type)
    {
        type = 0;
        var ms = new MemoryStream();
        while (true)
        {
            byte[] head = ReadExactly(8);
            if (head == null) return null;
            type = head[0];
            int length = (head[2] << 8) | head[3];
            byte[] body = ReadExactly(length - 8);
            if (body == null) return null;
            ms.Write(body, 0, body.Length);
            // Only the end-of-message bit is read and the reset-connection bit is ignored, so
            // FmtOnly and Browse survive a reset, whereas SQL Server resets session state.
            if ((head[1] & 0x01) != 0) return ms.ToArray();
        }
    }

    byte[] ReadExactly(int n)
    {
        byte[] b = new byte[n];
        int got = 0;
        while (got < n)
        {
            int r = stream.Read(b, got, n - got);
            if (r <= 0) return null;
            got += r;
        }
        return b;
    }

    void Send(byte[] data)
    {
        int max = packetSize - 8;
        int offset = 0;
        do
        {
            int len = Math.Min(max, data.Length - offset);
            bool last = offset + len >= data.Length;
            // The SPID field is always 0 here, whereas SQL Server puts the session's SPID there.
            byte[] head = { 0x04, (byte)(last ? 1 : 0), (byte)((len + 8) >> 8), (byte)(len + 8), 0, 0, packetId++, 0 };
            stream.Write(head, 0, 8);
            stream.Write(data, offset, len);
            offset += len;
        } while (offset < data.Length);
    }

    static void PreLogin(Tds w)
    {
        // VERSION, ENCRYPTION（不支持）, INSTOPT, THREADID, MARS
        byte[][] values = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
        int offset = values.Length * 5 + 1;
        for (int i = 0; i < values.Length; i++)
        {
            w.Byte((byte)i);
            w.Byte((byte)(offset >> 8)); w.Byte((byte)offset);
            w.Byte((byte)(values[i].Length >> 8)); w.Byte((byte)values[i].Length);
            offset += values[i].Length;
        }
        w.Byte(0xFF);
        foreach (byte[] v in values) w.Bytes(v);
    }

    void Login(byte[] p, Tds w)
    {
        // The user name and password are never read, so any credentials are accepted, whereas SQL
        // Server authenticates them.
        int requested = BitConverter.ToInt32(p, 8);
        if (requested >= 512 && requested <= 32767) packetSize = requested;
        // 登录数据包中 Database 的偏移和长度（字符数）在第 68、70 字节
        string database = Encoding.Unicode.GetString(p, BitConverter.ToUInt16(p, 68), BitConverter.ToUInt16(p, 70) * 2);
        if (database.Length > 0 && !database.Equals(Program.DatabaseName, StringComparison.OrdinalIgnoreCase))
        {
            w.Error("Cannot open database \"" + database + "\" requested by the login. The login failed.", 4060, 11);
            w.Done(0xFD, 0x02, 0, 0);
            return;
        }
        var ack = new Tds();
        ack.Byte(1);
        ack.Bytes(new byte[] { 0x74, 0, 0, 4 });
        ack.BVarchar("Microsoft SQL Server");
        ack.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
        w.Byte(0xAD); w.UShort((ushort)ack.Length); w.Bytes(ack.ToArray());
        w.EnvChange(1, database.Length > 0 ? database : "master", "master");
        var coll = new Tds();
        coll.Byte(7); coll.Byte(5); coll.Bytes(Tds.Collation); coll.Byte(0);
        w.Byte(0xE3); w.UShort((ushort)coll.Length); w.Bytes(coll.ToArray());
        w.EnvChange(4, packetSize.ToString(), packetSize.ToString());
        w.Done(0xFD, 0, 0, 0);
    }

    static int SkipHeaders(byte[] p)
    {
        int total = BitConverter.ToInt32(p, 0);
        return total >= 4 && total < p.Length ? total : 0;
    }

    void Batch(byte[] p, Tds w)
    {
        int start = SkipHeaders(p);
        RunText(Encoding.Unicode.GetString(p, start, p.Length - start), new Dictionary<string, object>(), w, false);
    }

    /// <summary>
    /// SET FMTONLY / SET NO_BROWSETABLE 改变本连接的状态；出现在语句之前的，对这条语句起作用
    /// </summary>
    void RunText(string text, Dictionary<string, object> parameters, Tds w, bool proc)
    {
        Regex set = new Regex(@"\bSET\s+(FMTONLY|NO_BROWSETABLE)\s+(ON|OFF)\s*;?", RegexOptions.IgnoreCase);
        string stripped = set.Replace(text, m => new string(' ', m.Length));
        string body = stripped.Trim();
        int bodyStart = body.Length == 0 ? text.Length : stripped.IndexOf(body[0]);
        var later = new List<Match>();
        foreach (Match m in set.Matches(text))
        {
            if (m.Index < bodyStart) Apply(m); else later.Add(m);
        }
        body = Regex.Replace(body, @"^\s*SET\s+\w+\s+\w+\s*;?", "", RegexOptions.IgnoreCase | RegexOptions.Multiline).Trim();
        if (body.Length > 0) Program.Execute(body, parameters, this, w, proc);
        else w.Done(proc ? (byte)0xFE : (byte)0xFD, 0, 0, 0);
        later.ForEach(Apply);
    }

    void Apply(Match m)
    {
        bool on = m.Groups[2].Value.ToUpperInvariant() == "ON";
        if (m.Groups[1].Value.ToUpperInvariant() == "FMTONLY") FmtOnly = on; else Browse = on;
    }

    void Rpc(byte[] p, Tds w)
    {
        var r = new BinaryReader(new MemoryStream(p), Encoding.Unicode);
        r.BaseStream.Position = SkipHeaders(p);
        ushort nameLen = r.ReadUInt16();
        // The procedure name or ID is skipped and parameter 0 is always run as SQL text, so every
        // RPC acts as sp_executesql, unlike SQL Server, which calls the named procedure.
        if (nameLen == 0xFFFF) r.ReadUInt16(); else r.ReadBytes(nameLen * 2);
        r.ReadUInt16();
        var values = new List<KeyValuePair<string, object>>();
        while (r.BaseStream.Position < p.Length)
        {
            string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            r.ReadByte();
            values.Add(new KeyValuePair<string, object>(name, Tds.ReadValue(r)));
        }
        var parameters = new Dictionary<string, object>();
        // Output parameters are never sent back, whereas SQL Server returns their values after the
        // call.
        for (int i = 2; i < values.Count; i++)
        {
            object v = values[i].Value;
            if (v is string s && Sql.TryDate(s, out DateTime dt)) v = Sql.Iso(dt);
            if (v is DateTime d) v = Sql.Iso(d);
            parameters[values[i].Key] = v;
        }
        // sp_executesql 里的 SET 只在这次调用中有效
        bool fmtOnly = FmtOnly, browse = Browse;
        RunText(Convert.ToString(values[0].Value), parameters, w, true);
        FmtOnly = fmtOnly;
        Browse = browse;
    }
}

/// <summary>
/// TDS 令牌的写入和参数值的读取
/// </summary>
class Tds
{
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    readonly MemoryStream ms = new MemoryStream();

    public int Length => (int)ms.Length;
    public byte[] ToArray() => ms.ToArray();
    public void Byte(byte b) => ms.WriteByte(b);
    public void Bytes(byte[] b) => ms.Write(b, 0, b.Length);
    public void UShort(ushort v) => Bytes(BitConverter.GetBytes(v));
    public void UInt(uint v) => Bytes(BitConverter.GetBytes(v));
    public void Int(int v) => Bytes(BitConverter.GetBytes(v));
    public void Double(double v) => Bytes(BitConverter.GetBytes(v));
    public void BVarchar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarchar(string s) { UShort((ushort)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    public void DateTime(DateTime dt)
    {
        Int((dt.Date - new DateTime(1900, 1, 1)).Days);
        UInt((uint)Math.Round(dt.TimeOfDay.TotalMilliseconds * 300 / 1000));
    }

    public void EnvChange(byte type, string newValue, string oldValue)
    {
        var t = new Tds();
        t.Byte(type); t.BVarchar(newValue); t.BVarchar(oldValue);
        Byte(0xE3); UShort((ushort)t.Length); Bytes(t.ToArray());
    }

    public void Done(byte token, ushort status, ushort curCmd, ulong count)
    {
        Byte(token); UShort(status); UShort(curCmd); Bytes(BitConverter.GetBytes(count));
    }

    public void Error(string message, int number = 50000, byte severity = 16)
    {
        var t = new Tds();
        t.Int(number); t.Byte(1); t.Byte(severity);
        t.UsVarchar(message); t.BVarchar("sqlserver-stub"); t.BVarchar(""); t.Int(1);
        Byte(0xAA); UShort((ushort)t.Length); Bytes(t.ToArray());
    }

    /// <summary>
    /// 读 RPC 参数的 TYPE_INFO 和值
    /// </summary>
    public static object ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte();
        switch (type)
        {
            case 0xE7: case 0xA7: case 0xEF: case 0xAF: case 0xA5: case 0xAD:
            {
                ushort max = r.ReadUInt16();
                bool isChar = type != 0xA5 && type != 0xAD;
                if (isChar) r.ReadBytes(5);
                byte[] b;
                if (max == 0xFFFF)
                {
                    ulong total = r.ReadUInt64();
                    if (total == ulong.MaxValue) return null;
                    var ms = new MemoryStream();
                    for (uint chunk = r.ReadUInt32(); chunk != 0; chunk = r.ReadUInt32()) ms.Write(r.ReadBytes((int)chunk));
                    b = ms.ToArray();
                }
                else
                {
                    ushort len = r.ReadUInt16();
                    if (len == 0xFFFF) return null;
                    b = r.ReadBytes(len);
                }
                if (!isChar) return b;
                return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
            }
            case 0x26: case 0x6D: case 0x6F: case 0x68: case 0x6E: case 0x24:
            {
                r.ReadByte();
                byte len = r.ReadByte();
                if (len == 0) return null;
                byte[] b = r.ReadBytes(len);
                return Fixed(type, b);
            }
            case 0x6A: case 0x6C:
            {
                r.ReadByte(); r.ReadByte();
                byte scale = r.ReadByte();
                byte len = r.ReadByte();
                if (len == 0) return null;
                byte sign = r.ReadByte();
                byte[] b = r.ReadBytes(len - 1);
                decimal v = (decimal)new System.Numerics.BigInteger(b.Concat(new byte[] { 0 }).ToArray());
                v /= (decimal)Math.Pow(10, scale);
                return (double)(sign == 1 ? v : -v);
            }
            case 0x2A:
            {
                byte scale = r.ReadByte();
                byte len = r.ReadByte();
                if (len == 0) return null;
                byte[] b = r.ReadBytes(len);
                long t = 0;
                for (int i = len - 4; i >= 0; i--) t = (t << 8) | b[i];
                int days = b[len - 3] | (b[len - 2] << 8) | (b[len - 1] << 16);
                return new DateTime(1, 1, 1).AddDays(days).AddTicks(t * (long)Math.Pow(10, 7 - scale));
            }
            case 0x38: return r.ReadInt32();
            case 0x34: return (int)r.ReadInt16();
            case 0x30: return (int)r.ReadByte();
            case 0x7F: return r.ReadInt64();
            case 0x3E: return r.ReadDouble();
            case 0x3B: return (double)r.ReadSingle();
            case 0x32: return (int)r.ReadByte();
            case 0x3D: return Fixed(0x6F, r.ReadBytes(8));
            default: throw new NotSupportedException("参数类型 0x" + type.ToString("X2"));
        }
    }

    static object Fixed(byte type, byte[] b)
    {
        switch (type)
        {
            case 0x26:
                return b.Length == 1 ? b[0] : b.Length == 2 ? BitConverter.ToInt16(b, 0) : b.Length == 4 ? BitConverter.ToInt32(b, 0) : (object)BitConverter.ToInt64(b, 0);
            case 0x6D: return b.Length == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
            case 0x68: return (int)b[0];
            case 0x6F:
                if (b.Length == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2));
                return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(BitConverter.ToUInt32(b, 4) * 1000.0 / 300);
            case 0x6E:
                long money = b.Length == 4 ? BitConverter.ToInt32(b, 0) : ((long)BitConverter.ToInt32(b, 0) << 32) | BitConverter.ToUInt32(b, 4);
                return money / 10000.0;
            default: return new Guid(b).ToString();
        }
    }
}
