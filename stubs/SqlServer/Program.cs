// Stand-in for the host's database server (SQL Server): speaks enough of its wire protocol (TDS 7.4)
// on loopback for System.Data.SqlClient and hands every statement to SQLite through Microsoft.Data.Sqlite.
// Usage: SqlServer <port, 0 for a free one> <database file> [script.sql ...]
// With scripts the database file is made anew from them. It prints "Listening on 127.0.0.1:<port>".
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

if (args.Length < 2)
{
    Console.Error.WriteLine("Usage: SqlServer <port> <database file> [script.sql ...]");
    return 2;
}
string connectionString = new SqliteConnectionStringBuilder { DataSource = args[1], ForeignKeys = true }.ToString();
if (args.Length > 2)
{
    File.Delete(args[1]);
    using SqliteConnection db = new SqliteConnection(connectionString);
    db.Open();
    using SqliteCommand command = db.CreateCommand();
    command.CommandText = "PRAGMA journal_mode=WAL;" + string.Concat(args.Skip(2).Select(File.ReadAllText));
    using SqliteDataReader reader = command.ExecuteReader();
    while (reader.NextResult())
    {
    }
}
TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
Console.WriteLine("Listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
while (true)
{
    TcpClient client = listener.AcceptTcpClient();
    new Thread(() => new TdsSession(client, connectionString).Run()) { IsBackground = true }.Start();
}

enum ColumnType { Int, BigInt, Bit, Decimal, Float, DateTime, Guid, NVarChar, VarBinary }

// One client connection: one SQLite connection.
class TdsSession(TcpClient client, string connectionString)
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly DateTime BaseDate = new DateTime(1900, 1, 1);
    readonly NetworkStream stream = client.GetStream();
    readonly SqliteConnection db = new SqliteConnection(connectionString);
    int packetSize = 4096;
    long transactionId;
    BinaryWriter output;

    public void Run()
    {
        try
        {
            db.Open();
            while (true)
            {
                (byte type, byte[] message) = ReadMessage();
                output = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                switch (type)
                {
                    case 0x12: Prelogin(); break;
                    case 0x10: Login(message); break;
                    case 0x01: Execute(new Reader(message).AfterHeaders().Rest(), [], false); break;
                    case 0x03: Rpc(new Reader(message).AfterHeaders()); break;
                    case 0x0E: TransactionRequest(new Reader(message).AfterHeaders()); break;
                    // The attention signal is only acknowledged with a DONE carrying the attention
                    // bit; each request here has already run to its end, so nothing is cancelled,
                    // whereas SQL Server stops the running batch.
                    case 0x06: Done(0xFD, 0x20, 0, 0); break;
                    default: throw new InvalidDataException("Unknown packet type " + type);
                }
                Send();
            }
        }
        catch (Exception ex)
        {
            // A client that hangs up ends its session quietly; anything else is told before the session ends.
            if (ex is not IOException and not SocketException)
            {
                Console.Error.WriteLine(ex);
            }
        }
        finally
        {
            db.Dispose();
            client.Dispose();
        }
    }

    (byte, byte[]) ReadMessage()
    {
        MemoryStream message = new MemoryStream();
        byte[] header = new byte[8];
        byte type;
        do
        {
            stream.ReadExactly(header);
            type = header[0];
            byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
            stream.ReadExactly(body);
            message.Write(body);
        }
        while ((header[1] & 0x01) == 0);
        return (type, message.ToArray());
    }

    // Splits the reply into packets of the negotiated size.
    void Send()
    {
        byte[] data = ((MemoryStream)output.BaseStream).ToArray();
        byte packetId = 1;
        int offset = 0;
        do
        {
            int length = Math.Min(packetSize - 8, data.Length - offset);
            bool last = offset + length == data.Length;
            stream.Write([0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, packetId++, 0]);
            stream.Write(data, offset, length);
            offset += length;
        }
        while (offset < data.Length);
    }

    void Prelogin()
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, MARS (off), then their data.
        output.Write(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 2, 0, 0 });
    }

    /// <summary>
    /// Every login is accepted: only the requested packet size at offset 8 is read, and the user
    /// name, password and database in the login record are ignored, whereas SQL Server checks them.
    /// The reply names only the collation and packet size.
    /// </summary>
    void Login(byte[] login)
    {
        int requested = BitConverter.ToInt32(login, 8);
        EnvChange(7, Varbyte(Collation), Varbyte([]));
        EnvChange(4, Varchar(requested.ToString()), Varchar(packetSize.ToString()));
        byte[] name = Varchar("SQLite stand-in");
        output.Write((byte)0xAD);
        output.Write((ushort)(1 + 4 + name.Length + 4));
        output.Write(new byte[] { 1, 0x74, 0, 0, 4 });
        output.Write(name);
        output.Write(new byte[] { 16, 0, 0, 0 });
        Done(0xFD, 0, 0, 0);
        packetSize = requested;
    }

    void TransactionRequest(Reader request)
    {
        byte[] descriptor = BitConverter.GetBytes(transactionId);
        // Only the request type is read, and the isolation level a begin request carries is
        // ignored; a savepoint or any other request type ends the session with an exception, where
        // SQL Server would serve it.
        switch (request.UInt16())
        {
            case 5:
                ExecuteStatement("BEGIN");
                descriptor = BitConverter.GetBytes(++transactionId);
                EnvChange(8, Varbyte(descriptor), Varbyte([]));
                break;
            case 7:
                ExecuteStatement("COMMIT");
                EnvChange(9, Varbyte([]), Varbyte(descriptor));
                break;
            case 8:
                ExecuteStatement("ROLLBACK");
                EnvChange(10, Varbyte([]), Varbyte(descriptor));
                break;
            default:
                throw new InvalidDataException("Unknown transaction request");
        }
        Done(0xFD, 0, 0, 0);
    }

    void ExecuteStatement(string sql)
    {
        using SqliteCommand command = db.CreateCommand();
        command.CommandText = sql;
        try
        {
            command.ExecuteNonQuery();
        }
        catch (SqliteException ex)
        {
            Error(ex.Message);
        }
    }

    // sp_executesql: the statement, the declarations, then the named values.
    void Rpc(Reader request)
    {
        ushort nameLength = request.UInt16();
        string procedure = nameLength == 0xFFFF ? request.UInt16().ToString() : request.Unicode(nameLength);
        if (procedure != "10" && !procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            throw new InvalidDataException("Only sp_executesql is served, not " + procedure);
        }
        request.UInt16();
        List<(string, object)> parameters = new List<(string, object)>();
        while (request.Position < request.Data.Length)
        {
            string name = request.Unicode(request.Byte());
            // The status flags are dropped, so an output parameter gets no value back, unlike SQL
            // Server, which returns it in a RETURNVALUE token.
            request.Byte();
            parameters.Add((name, request.TypedValue()));
        }
        // The first value is the statement and the second the declaration list, which is skipped.
        // SQLite therefore sees each value only as the CLR type it was read as.
        Execute((string)parameters[0].Item2, parameters.Skip(2), true);
    }

    void Execute(string sql, IEnumerable<(string Name, object Value)> parameters, bool inProcedure)
    {
        byte doneToken = inProcedure ? (byte)0xFF : (byte)0xFD;
        using SqliteCommand command = db.CreateCommand();
        // Only the dbo prefix and SCOPE_IDENTITY() are rewritten; any other T-SQL, such as TOP,
        // reaches SQLite unchanged and comes back as an error.
        command.CommandText = Regex.Replace(Regex.Replace(sql, @"\[dbo\]\.|\bdbo\.", "", RegexOptions.IgnoreCase), @"SCOPE_IDENTITY\(\)", "last_insert_rowid()", RegexOptions.IgnoreCase);
        foreach ((string name, object value) in parameters)
        {
            // Decimals go to SQLite as doubles, so digits beyond what a double holds are lost,
            // whereas SQL Server keeps decimals exact.
            command.Parameters.AddWithValue(name, value switch
            {
                null => DBNull.Value,
                decimal d => (double)d,
                DateTime t => t.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
                Guid g => g.ToString(),
                _ => value,
            });
        }
        try
        {
            using SqliteDataReader reader = command.ExecuteReader();
            do
            {
                if (reader.FieldCount > 0)
                {
                    Done(doneToken, 0x11, 0xC1, ResultSet(reader));
                }
            }
            while (reader.NextResult());
            if (reader.RecordsAffected >= 0)
            {
                Done(doneToken, 0x11, 0xC3, reader.RecordsAffected);
            }
        }
        catch (Exception ex)
        {
            Error(ex.Message);
            Done(doneToken, 0x03, 0, 0);
        }
        if (inProcedure)
        {
            output.Write((byte)0x79);
            output.Write(0);
        }
        Done(inProcedure ? (byte)0xFE : (byte)0xFD, 0, 0, 0);
    }

    // Column types come from the declared types, else from the values; a decimal's scale from its values.
    int ResultSet(SqliteDataReader reader)
    {
        List<object[]> rows = new List<object[]>();
        string[] declared = new string[reader.FieldCount];
        while (reader.Read())
        {
            object[] row = new object[reader.FieldCount];
            reader.GetValues(row);
            rows.Add(row);
            for (int i = 0; i < declared.Length && rows.Count == 1; i++)
            {
                declared[i] = reader.GetDataTypeName(i).ToLowerInvariant();
            }
        }
        output.Write((byte)0x81);
        output.Write((ushort)reader.FieldCount);
        ColumnType[] types = new ColumnType[reader.FieldCount];
        byte[] scales = new byte[reader.FieldCount];
        // With no rows, declared stays all null, so every column of an empty result is described
        // as nvarchar(max), whereas SQL Server reports the column's real type.
        for (int i = 0; i < types.Length; i++)
        {
            object sample = rows.Select(r => r[i]).FirstOrDefault(v => v is not DBNull);
            types[i] = TypeOf(declared[i] ?? "", sample);
            output.Write(0);
            output.Write((ushort)0x0009);
            switch (types[i])
            {
                case ColumnType.Int: output.Write(new byte[] { 0x26, 4 }); break;
                case ColumnType.BigInt: output.Write(new byte[] { 0x26, 8 }); break;
                case ColumnType.Bit: output.Write(new byte[] { 0x68, 1 }); break;
                case ColumnType.Float: output.Write(new byte[] { 0x6D, 8 }); break;
                case ColumnType.DateTime: output.Write(new byte[] { 0x6F, 8 }); break;
                case ColumnType.Guid: output.Write(new byte[] { 0x24, 16 }); break;
                case ColumnType.NVarChar: output.Write(new byte[] { 0xE7, 0xFF, 0xFF }); output.Write(Collation); break;
                case ColumnType.VarBinary: output.Write(new byte[] { 0xA5, 0xFF, 0xFF }); break;
                case ColumnType.Decimal:
                    // The scale is the largest among the column's values, capped at 10, and the
                    // precision is always 38, unlike SQL Server, which sends the declared
                    // precision and scale. For values 1.5 and 2.25, the column goes out as
                    // decimal(38,2).
                    scales[i] = (byte)Math.Min(10, rows.Where(r => r[i] is not DBNull).Select(r => (decimal.GetBits(System.Convert.ToDecimal(r[i], CultureInfo.InvariantCulture))[3] >> 16) & 0xFF).DefaultIfEmpty(0).Max());
                    output.Write(new byte[] { 0x6A, 17, 38, scales[i] });
                    break;
            }
            output.Write(Varchar(reader.GetName(i)));
            foreach (object[] row in rows)
            {
                row[i] = row[i] is DBNull ? null : ToClr(types[i], row[i], scales[i]);
            }
        }
        foreach (object[] row in rows)
        {
            output.Write((byte)0xD1);
            for (int i = 0; i < row.Length; i++)
            {
                WriteValue(types[i], row[i], scales[i]);
            }
        }
        return rows.Count;
    }

    static ColumnType TypeOf(string declared, object sample)
    {
        if (declared.StartsWith("bigint")) return ColumnType.BigInt;
        // Any declared type containing int, such as smallint or tinyint, is sent as a 4-byte int,
        // whereas SQL Server sends those as 2-byte and 1-byte values.
        if (declared.Contains("int")) return ColumnType.Int;
        if (declared == "bit") return ColumnType.Bit;
        if (declared is "decimal" or "numeric" or "money") return ColumnType.Decimal;
        if (declared is "float" or "real" or "double") return ColumnType.Float;
        if (declared is "uniqueidentifier") return ColumnType.Guid;
        if (declared.Contains("binary") || declared is "blob" or "timestamp" or "rowversion" or "image") return sample is string ? ColumnType.NVarChar : ColumnType.VarBinary;
        if (declared.Contains("date")) return ColumnType.DateTime;
        return ColumnType.NVarChar;
    }

    static object ToClr(ColumnType type, object value, byte scale)
    {
        IFormatProvider invariant = CultureInfo.InvariantCulture;
        return type switch
        {
            ColumnType.Int => System.Convert.ToInt32(value, invariant),
            ColumnType.BigInt => System.Convert.ToInt64(value, invariant),
            ColumnType.Bit => System.Convert.ToInt64(value, invariant) != 0,
            ColumnType.Decimal => Math.Round(System.Convert.ToDecimal(value, invariant), scale, MidpointRounding.AwayFromZero),
            ColumnType.Float => System.Convert.ToDouble(value, invariant),
            ColumnType.DateTime => DateTime.Parse((string)value, invariant),
            ColumnType.Guid => value is byte[] bytes ? new Guid(bytes) : Guid.Parse((string)value),
            ColumnType.VarBinary => (byte[])value,
            _ => System.Convert.ToString(value, invariant),
        };
    }

    void WriteValue(ColumnType type, object value, byte columnScale)
    {
        if (value == null)
        {
            if (type is ColumnType.NVarChar or ColumnType.VarBinary) output.Write(ulong.MaxValue);
            else output.Write((byte)0);
            return;
        }
        switch (value)
        {
            case int i: output.Write((byte)4); output.Write(i); break;
            case long l: output.Write((byte)8); output.Write(l); break;
            case bool b: output.Write((byte)1); output.Write(b); break;
            case double d: output.Write((byte)8); output.Write(d); break;
            case Guid g: output.Write((byte)16); output.Write(g.ToByteArray()); break;
            case DateTime t:
                output.Write((byte)8);
                output.Write((t.Date - BaseDate).Days);
                output.Write((uint)(t.TimeOfDay.Ticks * 300 / TimeSpan.TicksPerSecond));
                break;
            case decimal m:
                int[] bits = decimal.GetBits(m);
                BigInteger unscaled = new BigInteger(bits.Take(3).SelectMany(BitConverter.GetBytes).ToArray(), isUnsigned: true) * BigInteger.Pow(10, columnScale - ((bits[3] >> 16) & 0xFF));
                byte[] magnitude = new byte[16];
                unscaled.ToByteArray(isUnsigned: true).CopyTo(magnitude, 0);
                output.Write((byte)17);
                output.Write((byte)(m < 0 ? 0 : 1));
                output.Write(magnitude);
                break;
            default:
                byte[] data = value as byte[] ?? Encoding.Unicode.GetBytes((string)value);
                output.Write((ulong)data.Length);
                if (data.Length > 0)
                {
                    output.Write(data.Length);
                    output.Write(data);
                }
                output.Write(0);
                break;
        }
    }

    void Error(string message)
    {
        byte[] text = Encoding.Unicode.GetBytes(message);
        byte[] server = Varchar("localhost");
        output.Write((byte)0xAA);
        output.Write((ushort)(4 + 1 + 1 + 2 + text.Length + server.Length + 1 + 4));
        output.Write(50000);
        output.Write((byte)1);
        output.Write((byte)16);
        output.Write((ushort)message.Length);
        output.Write(text);
        output.Write(server);
        output.Write((byte)0);
        output.Write(1);
    }

    void Done(byte token, ushort status, ushort command, long rowCount)
    {
        output.Write(token);
        output.Write(status);
        output.Write(command);
        output.Write(rowCount);
    }

    void EnvChange(byte type, byte[] newValue, byte[] oldValue)
    {
        output.Write((byte)0xE3);
        output.Write((ushort)(1 + newValue.Length + oldValue.Length));
        output.Write(type);
        output.Write(newValue);
        output.Write(oldValue);
    }

    static byte[] Varchar(string text)
    {
        return [(byte)text.Length, .. Encoding.Unicode.GetBytes(text)];
    }

    static byte[] Varbyte(byte[] data)
    {
        return [(byte)data.Length, .. data];
    }
}

// Reads a request's fields, and the typed parameter values of an RPC.
class Reader(byte[] data)
{
    public byte[] Data = data;
    public int Position;

    public byte Byte() => Data[Position++];
    public ushort UInt16() { Position += 2; return BitConverter.ToUInt16(Data, Position - 2); }
    public int Int32() { Position += 4; return BitConverter.ToInt32(Data, Position - 4); }
    public byte[] Bytes(int count) { Position += count; return Data[(Position - count)..Position]; }
    public string Unicode(int characters) => Encoding.Unicode.GetString(Bytes(characters * 2));
    public string Rest() => Unicode((Data.Length - Position) / 2);

    // Skips ALL_HEADERS, which starts every batch, RPC and transaction request with its own length.
    public Reader AfterHeaders()
    {
        Position = Int32();
        return this;
    }

    public object TypedValue()
    {
        byte type = Byte();
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24:
            {
                Byte();
                byte[] value = Bytes(Byte());
                if (value.Length == 0) return null;
                return type switch
                {
                    0x68 => value[0] != 0,
                    0x6D => value.Length == 8 ? BitConverter.ToDouble(value) : BitConverter.ToSingle(value),
                    0x6F => new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(value)).AddTicks(BitConverter.ToUInt32(value, 4) * TimeSpan.TicksPerSecond / 300),
                    0x24 => new Guid(value),
                    _ => value.Length switch { 1 => value[0], 2 => BitConverter.ToInt16(value), 4 => BitConverter.ToInt32(value), _ => BitConverter.ToInt64(value) },
                };
            }
            case 0x6A: case 0x6C:
            {
                Bytes(2);
                byte scale = Byte();
                byte[] value = Bytes(Byte());
                if (value.Length == 0) return null;
                decimal magnitude = (decimal)new BigInteger(value.AsSpan(1), isUnsigned: true) / (decimal)BigInteger.Pow(10, scale);
                return value[0] == 1 ? magnitude : -magnitude;
            }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
            {
                bool text = type != 0xA5 && type != 0xAD;
                ushort maxLength = UInt16();
                if (text) Bytes(5);
                byte[] value;
                if (maxLength == 0xFFFF)
                {
                    if (BitConverter.ToUInt64(Data, Position) == ulong.MaxValue) { Position += 8; return null; }
                    Position += 8;
                    MemoryStream chunks = new MemoryStream();
                    for (int length = Int32(); length > 0; length = Int32()) chunks.Write(Bytes(length));
                    value = chunks.ToArray();
                }
                else
                {
                    ushort length = UInt16();
                    if (length == 0xFFFF) return null;
                    value = Bytes(length);
                }
                if (!text) return value;
                return type is 0xE7 or 0xEF ? Encoding.Unicode.GetString(value) : Encoding.Latin1.GetString(value);
            }
            case 0x63: case 0x23: case 0x22:
            {
                Int32();
                if (type != 0x22) Bytes(5);
                int length = Int32();
                if (length < 0) return null;
                byte[] value = Bytes(length);
                return type == 0x63 ? Encoding.Unicode.GetString(value) : type == 0x23 ? Encoding.Latin1.GetString(value) : value;
            }
            default:
                throw new InvalidDataException("Unsupported parameter type 0x" + type.ToString("X2"));
        }
    }
}
