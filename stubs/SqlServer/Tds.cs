// Stand-in for SQL Server: the part of the TDS 7.x protocol that System.Data.SqlClient speaks
// (PRELOGIN without encryption, LOGIN7, SQL batches, RPC sp_executesql, ATTENTION), each batch
// run on MariaDB after Translator has rewritten it.
using System.Buffers.Binary;
using System.Data;
using System.Net.Sockets;
using System.Text;
using MySqlConnector;

namespace SqlServerStandIn;

public sealed class TdsSession(TcpClient client, string mariaDb)
{
    readonly NetworkStream stream = client.GetStream();
    MySqlConnection? db;
    int packetSize = 4096;

    public void Run()
    {
        using (client)
        {
            try
            {
                while (true)
                {
                    var (type, payload) = ReadMessage();
                    if (type < 0) return;
                    switch (type)
                    {
                        case 0x12: Send(PreLoginAnswer()); break;
                        case 0x10: Send(Login(payload)); break;
                        case 0x01: Send(Batch(Text(payload, SkipHeaders(payload)), null, false)); break;
                        case 0x03: Send(Rpc(payload)); break;
                        // SQL Server cancels the running batch on an attention; here a batch runs
                        // to its end before the next message is read, so this only answers with
                        // the attention DONE.
                        case 0x06: Send(Done(0x20, 0, 0xFD)); break;
                        // A transaction manager request gets a bare DONE; no transaction is begun,
                        // committed or rolled back, unlike SQL Server.
                        case 0x0E: Send(Done(0, 0, 0xFD)); break;
                    }
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            finally { db?.Dispose(); }
        }
    }

    (int type, byte[] payload) ReadMessage()
    {
        var body = new MemoryStream();
        int type = -1;
        while (true)
        {
            var header = new byte[8];
            if (!ReadExactly(header)) return (-1, []);
            type = header[0];
            int length = BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2));
            var data = new byte[length - 8];
            if (!ReadExactly(data)) return (-1, []);
            body.Write(data);
            if ((header[1] & 0x01) != 0) return (type, body.ToArray());
        }
    }

    bool ReadExactly(byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n == 0) return false;
            read += n;
        }
        return true;
    }

    void Send(byte[] message)
    {
        int max = packetSize - 8, id = 1, offset = 0;
        do
        {
            int n = Math.Min(max, message.Length - offset);
            var packet = new byte[n + 8];
            packet[0] = 0x04;
            packet[1] = (byte)(offset + n >= message.Length ? 0x01 : 0x00);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)(n + 8));
            packet[6] = (byte)id++;
            Array.Copy(message, offset, packet, 8, n);
            stream.Write(packet);
            offset += n;
        } while (offset < message.Length);
    }

    static byte[] PreLoginAnswer()
    {
        // VERSION, ENCRYPTION (2: not supported), INSTOPT, THREADID, MARS, terminator
        var options = new (byte token, byte[] data)[]
        {
            (0, [10, 50, 0, 0, 0, 0]), (1, [2]), (2, [0]), (3, [0, 0, 0, 0]), (4, [0])
        };
        var w = new MemoryStream();
        int offset = options.Length * 5 + 1;
        foreach (var (token, data) in options)
        {
            w.WriteByte(token);
            w.WriteByte((byte)(offset >> 8)); w.WriteByte((byte)offset);
            w.WriteByte((byte)(data.Length >> 8)); w.WriteByte((byte)data.Length);
            offset += data.Length;
        }
        w.WriteByte(0xFF);
        foreach (var (_, data) in options) w.Write(data);
        return w.ToArray();
    }

    byte[] Login(byte[] p)
    {
        var version = p.AsSpan(4, 4).ToArray();
        packetSize = Math.Clamp(BinaryPrimitives.ReadInt32LittleEndian(p.AsSpan(8)), 512, 32767);
        // Login name and password are never read: any login succeeds while MariaDB accepts the
        // connection, where SQL Server checks the credentials.
        string database = Field(p, 68);
        try
        {
            db = new MySqlConnection(mariaDb);
            db.Open();
            using var mode = new MySqlCommand("SET SESSION sql_mode='MSSQL'", db);
            mode.ExecuteNonQuery();
        }
        catch (Exception e)
        {
            return Failure(18456, "Login failed: " + e.Message);
        }
        var w = new TokenWriter();
        Array.Reverse(version);
        var ack = new TokenWriter();
        ack.Byte(1); ack.Bytes(version); ack.BVarChar("Microsoft SQL Server"); ack.Bytes([10, 50, 0, 0]);
        w.Byte(0xAD); w.UShort(ack.Length); w.Bytes(ack.ToArray());
        w.EnvChange(1, string.IsNullOrEmpty(database) ? "PrileDorDialer" : database, "master");
        w.Byte(0xE3); w.UShort(8); w.Byte(7); w.Byte(5); w.Bytes([0x09, 0x04, 0xD0, 0x00, 0x34]); w.Byte(0);
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Done(0, 0, 0xFD);
        return w.ToArray();
    }

    static string Field(byte[] p, int at)
    {
        int offset = BinaryPrimitives.ReadUInt16LittleEndian(p.AsSpan(at));
        int chars = BinaryPrimitives.ReadUInt16LittleEndian(p.AsSpan(at + 2));
        return Encoding.Unicode.GetString(p, offset, chars * 2);
    }

    static int SkipHeaders(byte[] p) => p.Length >= 4 ? BinaryPrimitives.ReadInt32LittleEndian(p) : 0;

    static string Text(byte[] p, int from) => Encoding.Unicode.GetString(p, from, p.Length - from);

    static byte[] Done(ushort status, long count, byte token)
    {
        var w = new TokenWriter();
        w.Done(status, count, token);
        return w.ToArray();
    }

    byte[] Rpc(byte[] p)
    {
        var r = new TdsReader(p, SkipHeaders(p));
        ushort nameLength = r.UShort();
        string proc = nameLength == 0xFFFF ? "proc" + r.UShort() : r.Unicode(nameLength);
        r.UShort();
        var values = new List<(string name, object? value)>();
        while (!r.End)
        {
            string name = r.Unicode(r.Byte());
            r.Byte();
            values.Add((name, r.TypedValue()));
        }
        // Only sp_executesql, by name or by its id 10, runs; every other procedure gets error
        // 2812, even ones SQL Server has.
        if (proc != "proc10" && !proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            return Failure(2812, "Could not find stored procedure '" + proc + "'.");
        string sql = values[0].value as string ?? "";
        return Batch(sql, values.Skip(2).ToList(), true);
    }

    static byte[] Failure(int number, string message)
    {
        var w = new TokenWriter();
        w.Error(number, message);
        w.Done(0x02, 0, 0xFD);
        return w.ToArray();
    }

    byte[] Batch(string sql, List<(string name, object? value)>? parameters, bool rpc)
    {
        var w = new TokenWriter();
        byte inner = rpc ? (byte)0xFF : (byte)0xFD;
        try
        {
            using var cmd = new MySqlCommand(Translator.Translate(sql), db);
            foreach (var (name, value) in parameters ?? [])
                cmd.Parameters.AddWithValue(name, value is string s && Translator.UsDateToIso(s) is string iso ? iso : value ?? DBNull.Value);
            using var reader = cmd.ExecuteReader();
            do
            {
                if (reader.FieldCount == 0) continue;
                long rows = WriteResult(w, reader);
                w.Done(0x11, rows, inner);
            } while (reader.NextResult());
            long affected = Math.Max(reader.RecordsAffected, 0);
            if (rpc)
            {
                w.Byte(0x79); w.Int(0);
                w.Done(0x10, affected, 0xFE);
            }
            else w.Done(0x10, affected, 0xFD);
            return w.ToArray();
        }
        catch (MySqlException e)
        {
            Console.Error.WriteLine("SQL failed: " + e.Message + " [" + sql + "]");
            // Error numbers are 50000 plus the MariaDB number, not SQL Server's own numbers.
            return Failure(50000 + e.Number, e.Message);
        }
    }

    enum Kind { Int, Bit, Float, DateTime, Text }

    static long WriteResult(TokenWriter w, MySqlDataReader reader)
    {
        int n = reader.FieldCount;
        var rows = new List<object?[]>();
        while (reader.Read())
        {
            var row = new object?[n];
            for (int i = 0; i < n; i++) row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
            rows.Add(row);
        }
        var kinds = new Kind[n];
        var wide = new bool[n];
        for (int i = 0; i < n; i++)
        {
            var type = reader.GetFieldType(i);
            kinds[i] = type == typeof(bool) ? Kind.Bit
                : type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(sbyte) || type == typeof(byte) || type == typeof(uint) || type == typeof(ulong) || type == typeof(ushort) ? Kind.Int
                : type == typeof(decimal) || type == typeof(double) || type == typeof(float) ? Kind.Float
                : type == typeof(DateTime) ? Kind.DateTime : Kind.Text;
            // Wire types follow the returned values, not the declared column: int unless some
            // value overflows it, then bigint; text is nvarchar(4000) unless a value is longer,
            // then nvarchar(max). SQL Server sends the declared types.
            wide[i] = kinds[i] == Kind.Int
                ? rows.Any(r => r[i] != null && (Convert.ToDecimal(r[i]) > int.MaxValue || Convert.ToDecimal(r[i]) < int.MinValue))
                : rows.Any(r => r[i] != null && Convert.ToString(r[i])!.Length > 4000);
        }
        w.Byte(0x81); w.UShort(n);
        for (int i = 0; i < n; i++)
        {
            w.Int(0); w.UShort(0x0009);
            switch (kinds[i])
            {
                case Kind.Int: w.Byte(0x26); w.Byte((byte)(wide[i] ? 8 : 4)); break;
                case Kind.Bit: w.Byte(0x68); w.Byte(1); break;
                // Decimal columns go out as 8-byte float, unlike SQL Server's decimal type, so
                // exact values can lose digits.
                case Kind.Float: w.Byte(0x6D); w.Byte(8); break;
                case Kind.DateTime: w.Byte(0x6F); w.Byte(8); break;
                default: w.Byte(0xE7); w.UShort(wide[i] ? 0xFFFF : 8000); w.Bytes([0x09, 0x04, 0xD0, 0x00, 0x34]); break;
            }
            w.BVarChar(reader.GetName(i));
        }
        foreach (var row in rows)
        {
            w.Byte(0xD1);
            for (int i = 0; i < n; i++)
            {
                object? v = row[i];
                switch (kinds[i])
                {
                    case Kind.Int:
                        if (v == null) { w.Byte(0); break; }
                        if (wide[i]) { w.Byte(8); w.Long(Convert.ToInt64(v)); } else { w.Byte(4); w.Int(Convert.ToInt32(v)); }
                        break;
                    case Kind.Bit:
                        if (v == null) w.Byte(0); else { w.Byte(1); w.Byte((byte)((bool)v ? 1 : 0)); }
                        break;
                    case Kind.Float:
                        if (v == null) w.Byte(0); else { w.Byte(8); w.Double(Convert.ToDouble(v)); }
                        break;
                    case Kind.DateTime:
                        if (v == null) { w.Byte(0); break; }
                        var d = (DateTime)v;
                        w.Byte(8);
                        w.Int((d.Date - new DateTime(1900, 1, 1)).Days);
                        w.Int((int)Math.Round(d.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0)));
                        break;
                    default:
                        string? s = v == null ? null : v is byte[] b ? Encoding.UTF8.GetString(b) : v is DateTime dt ? dt.ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
                        if (wide[i]) w.Plp(s); else w.NVarChar(s);
                        break;
                }
            }
        }
        return rows.Count;
    }
}

sealed class TokenWriter
{
    readonly MemoryStream m = new();
    public int Length => (int)m.Length;
    public byte[] ToArray() => m.ToArray();
    public void Byte(byte b) => m.WriteByte(b);
    public void Bytes(byte[] b) => m.Write(b);
    public void UShort(int v) { Span<byte> s = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(s, (ushort)v); m.Write(s); }
    public void Int(int v) { Span<byte> s = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(s, v); m.Write(s); }
    public void Long(long v) { Span<byte> s = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(s, v); m.Write(s); }
    public void Double(double v) { Span<byte> s = stackalloc byte[8]; BinaryPrimitives.WriteDoubleLittleEndian(s, v); m.Write(s); }
    public void BVarChar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void USVarChar(string s) { UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void NVarChar(string? s)
    {
        if (s == null) { UShort(0xFFFF); return; }
        var b = Encoding.Unicode.GetBytes(s);
        UShort(b.Length); Bytes(b);
    }
    public void Plp(string? s)
    {
        if (s == null) { Long(-1); return; }
        var b = Encoding.Unicode.GetBytes(s);
        Long(b.Length);
        if (b.Length > 0) { Int(b.Length); Bytes(b); }
        Int(0);
    }
    public void EnvChange(byte type, string now, string before)
    {
        Byte(0xE3); UShort(1 + 1 + now.Length * 2 + 1 + before.Length * 2);
        Byte(type); BVarChar(now); BVarChar(before);
    }
    public void Done(ushort status, long count, byte token) { Byte(token); UShort(status); UShort(0xC1); Long(count); }
    public void Error(int number, string message)
    {
        var e = new TokenWriter();
        e.Int(number); e.Byte(1); e.Byte(16); e.USVarChar(message); e.BVarChar("SqlServerStandIn"); e.BVarChar(""); e.Int(1);
        Byte(0xAA); UShort(e.Length); Bytes(e.ToArray());
    }
}

// Reads the typed values of RPC parameters.
sealed class TdsReader(byte[] p, int position)
{
    int pos = position;
    public bool End => pos >= p.Length;
    public byte Byte() => p[pos++];
    public ushort UShort() { var v = BinaryPrimitives.ReadUInt16LittleEndian(p.AsSpan(pos)); pos += 2; return v; }
    byte[] Take(int n) { var b = p.AsSpan(pos, n).ToArray(); pos += n; return b; }
    public string Unicode(int chars) => Encoding.Unicode.GetString(Take(chars * 2));

    public object? TypedValue()
    {
        byte type = Byte();
        switch (type)
        {
            case 0x1F: return null;
            case 0x30: return (int)Byte();
            case 0x32: return Byte() != 0;
            case 0x34: return (int)BinaryPrimitives.ReadInt16LittleEndian(Take(2));
            case 0x38: return BinaryPrimitives.ReadInt32LittleEndian(Take(4));
            case 0x7F: return BinaryPrimitives.ReadInt64LittleEndian(Take(8));
            case 0x3E: return BinaryPrimitives.ReadDoubleLittleEndian(Take(8));
            case 0x3B: return (double)BinaryPrimitives.ReadSingleLittleEndian(Take(4));
            case 0x3D: return DateTime8(Take(8));
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E: case 0x24:
            {
                Byte();
                int len = Byte();
                if (len == 0) return null;
                var b = Take(len);
                return type switch
                {
                    0x26 => len switch { 1 => (long)b[0], 2 => BinaryPrimitives.ReadInt16LittleEndian(b), 4 => BinaryPrimitives.ReadInt32LittleEndian(b), _ => BinaryPrimitives.ReadInt64LittleEndian(b) },
                    0x68 => b[0] != 0,
                    0x6D => len == 4 ? BinaryPrimitives.ReadSingleLittleEndian(b) : BinaryPrimitives.ReadDoubleLittleEndian(b),
                    0x6F => len == 4 ? new DateTime(1900, 1, 1).AddDays(BinaryPrimitives.ReadUInt16LittleEndian(b)).AddMinutes(BinaryPrimitives.ReadUInt16LittleEndian(b.AsSpan(2))) : DateTime8(b),
                    0x6E => (len == 4 ? BinaryPrimitives.ReadInt32LittleEndian(b) : ((long)BinaryPrimitives.ReadInt32LittleEndian(b) << 32) | BinaryPrimitives.ReadUInt32LittleEndian(b.AsSpan(4))) / 10000m,
                    _ => new Guid(b).ToString()
                };
            }
            case 0x6A: case 0x6C:
            {
                Byte(); Byte(); int scale = Byte();
                int len = Byte();
                if (len == 0) return null;
                var b = Take(len);
                var magnitude = new System.Numerics.BigInteger(b.AsSpan(1), isUnsigned: true);
                decimal value = (decimal)magnitude / (decimal)Math.Pow(10, scale);
                return b[0] == 1 ? value : -value;
            }
            case 0x28:
            {
                int len = Byte();
                if (len == 0) return null;
                var b = Take(3);
                return new DateTime(1, 1, 1).AddDays(b[0] | b[1] << 8 | b[2] << 16);
            }
            case 0x29: case 0x2A: case 0x2B:
            {
                int scale = Byte();
                int len = Byte();
                if (len == 0) return null;
                var b = Take(len);
                int timeLen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                long units = 0;
                for (int i = timeLen - 1; i >= 0; i--) units = units << 8 | b[i];
                var time = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - scale));
                if (type == 0x29) return time.ToString();
                int days = b[timeLen] | b[timeLen + 1] << 8 | b[timeLen + 2] << 16;
                return new DateTime(1, 1, 1).AddDays(days).Add(time);
            }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
            {
                ushort max = UShort();
                bool text = type is 0xE7 or 0xEF or 0xA7 or 0xAF;
                if (text) Take(5);
                byte[]? data;
                if (max == 0xFFFF) data = Plp();
                else
                {
                    ushort len = UShort();
                    data = len == 0xFFFF ? null : Take(len);
                }
                if (data == null) return null;
                if (!text) return data;
                return type is 0xE7 or 0xEF ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data);
            }
            default:
                throw new InvalidDataException("Unsupported parameter type 0x" + type.ToString("X2"));
        }
    }

    byte[]? Plp()
    {
        ulong total = BinaryPrimitives.ReadUInt64LittleEndian(Take(8));
        if (total == ulong.MaxValue) return null;
        var m = new MemoryStream();
        while (true)
        {
            int chunk = BinaryPrimitives.ReadInt32LittleEndian(Take(4));
            if (chunk == 0) return m.ToArray();
            m.Write(Take(chunk));
        }
    }

    static DateTime DateTime8(byte[] b) =>
        new DateTime(1900, 1, 1).AddDays(BinaryPrimitives.ReadInt32LittleEndian(b)).AddTicks((long)Math.Round(BinaryPrimitives.ReadUInt32LittleEndian(b.AsSpan(4)) * (TimeSpan.TicksPerSecond / 300.0)));
}
