// Stand-in for Microsoft SQL Server, which can't be had here. Not SQL Server: a small TDS 7.4 server that speaks
// the part of the protocol System.Data.SqlClient uses (pre-login, login, SQL batches, sp_executesql with int and
// nvarchar parameters, result sets, row counts, errors) and runs each statement on SQLite after a few T-SQL rewrites.
// Run: SqlServer <port> <database file> [script ...]; the scripts (batches split at lines holding only GO) run
// only when the database file is new.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

var connectionString = "Data Source=" + args[1] + ";Foreign Keys=True";
if (!File.Exists(args[1]))
{
    using var db = new SqliteConnection(connectionString);
    db.Open();
    foreach (var script in args.Skip(2))
        foreach (var batch in Regex.Split(File.ReadAllText(script), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
        {
            using var command = db.CreateCommand();
            command.CommandText = Tds.Rewrite(batch);
            command.ExecuteNonQuery();
        }
}
var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + args[0] + ", database " + args[1]);
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => new Tds(client.GetStream(), connectionString).Serve()) { IsBackground = true }.Start();
}

class Tds(Stream stream, string connectionString)
{
    static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];
    // Pre-login reply: VERSION (15.0) and ENCRYPTION = 0x02, not supported.
    static readonly byte[] Prelogin = [0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 15, 0, 0, 0, 0, 0, 0x02];
    int packetSize = 4096;

    public static string Rewrite(string sql)
    {
        sql = Regex.Replace(sql, @"SCOPE_IDENTITY\(\)", "last_insert_rowid()", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bint\s+IDENTITY\(1,\s*1\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
        // Only a + beside a quoted literal becomes ||, so a + between two columns or parameters
        // stays SQLite's numeric addition, where SQL Server concatenates strings.
        sql = Regex.Replace(sql, @"'\s*\+", "' ||");
        return Regex.Replace(sql, @"\+\s*'", "|| '");
    }

    public void Serve()
    {
        using var db = new SqliteConnection(connectionString);
        db.Open();
        try
        {
            for (var data = Read(out var type); data != null; data = Read(out type))
            {
                var reply = new MemoryStream();
                var w = new BinaryWriter(reply);
                try
                {
                    if (type == 0x12)
                        w.Write(Prelogin);
                    else if (type == 0x10)
                        Login(w, data);
                    else if (type == 0x01)
                        Run(w, db, Encoding.Unicode.GetString(data.AsSpan(BitConverter.ToInt32(data))), []);
                    else if (type == 0x03)
                        Rpc(w, db, data);
                }
                // Nothing is written before a request fails, so the reply is the error alone; the connection stays usable.
                catch (Exception e) when (e is not IOException)
                {
                    Error(w, e);
                }
                Send(reply.ToArray());
            }
        }
        catch (IOException) { }
    }

    byte[]? Read(out byte type)
    {
        var message = new MemoryStream();
        var header = new byte[8];
        type = 0;
        while (true)
        {
            if (stream.ReadAtLeast(header, 8, false) < 8) return null;
            var body = new byte[((header[2] << 8) | header[3]) - 8];
            stream.ReadExactly(body);
            message.Write(body);
            if ((header[1] & 0x01) != 0) { type = header[0]; return message.ToArray(); }
        }
    }

    void Send(byte[] message)
    {
        for (int offset = 0, id = 1; ; id++)
        {
            var n = Math.Min(packetSize - 8, message.Length - offset);
            var last = offset + n == message.Length;
            // Each packet carries SPID 0, where SQL Server puts the session's id.
            stream.Write([0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, (byte)id, 0]);
            stream.Write(message, offset, n);
            offset += n;
            if (last) return;
        }
    }

    /// <summary>
    /// Any login is accepted: the user name, password and database in the request are not read,
    /// unlike SQL Server, which checks them.
    /// </summary>
    void Login(BinaryWriter w, byte[] data)
    {
        packetSize = BitConverter.ToInt32(data, 8);
        w.Write([0xE3, 0x08, 0x00, 0x07, 0x05, .. Collation, 0x00]);
        var name = Encoding.Unicode.GetBytes("SQLite");
        w.Write((byte)0xAD);
        w.Write((ushort)(10 + name.Length));
        w.Write([1, 0x74, 0x00, 0x00, 0x04, (byte)(name.Length / 2), .. name, 1, 0, 0, 0]);
        Done(w, 0, 0, 0);
    }

    // sp_executesql: the statement, its declarations, then the values by name.
    void Rpc(BinaryWriter w, SqliteConnection db, byte[] data)
    {
        // The procedure in the request is not read. Every RPC runs as sp_executesql, taking the
        // first value as the statement and skipping the second, the declarations. SQL Server runs
        // whichever procedure is named.
        var p = BitConverter.ToInt32(data) + 6;
        var values = new List<(string Name, object? Value)>();
        while (p < data.Length)
        {
            var name = Encoding.Unicode.GetString(data, p + 1, data[p] * 2);
            p += 1 + data[p] * 2 + 1;
            object? value = null;
            int length;
            switch (data[p++])
            {
                case 0x26:
                    length = data[p + 1];
                    p += 2;
                    if (length > 0) value = length == 8 ? BitConverter.ToInt64(data, p) : length == 4 ? BitConverter.ToInt32(data, p) : length == 2 ? BitConverter.ToInt16(data, p) : data[p];
                    break;
                case 0xE7:
                    length = BitConverter.ToUInt16(data, p + 7);
                    p += 9;
                    if (length == 0xFFFF) length = 0; else value = Encoding.Unicode.GetString(data, p, length);
                    break;
                default:
                    throw new NotSupportedException("parameter type " + data[p - 1]);
            }
            p += length;
            values.Add((name, value));
        }
        Run(w, db, (string)values[0].Value!, values.Skip(2));
    }

    static void Run(BinaryWriter w, SqliteConnection db, string sql, IEnumerable<(string Name, object? Value)> parameters)
    {
        var results = new List<(string[] Names, List<object[]> Rows)>();
        using var command = db.CreateCommand();
        command.CommandText = Rewrite(sql);
        foreach (var (name, value) in parameters) command.Parameters.AddWithValue(name, value ?? DBNull.Value);
        using var reader = command.ExecuteReader();
        do
        {
            if (reader.FieldCount == 0) continue;
            var rows = new List<object[]>();
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
            results.Add((Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray(), rows));
        } while (reader.NextResult());
        var affected = reader.RecordsAffected;
        foreach (var (names, rows) in results)
        {
            Result(w, names, rows);
            Done(w, 0x11, 0xC1, rows.Count);
        }
        // One final DONE carries RecordsAffected for the whole batch, where SQL Server sends a
        // DONE after each statement.
        Done(w, affected < 0 ? 0 : 0x10, 0xC3, Math.Max(affected, 0));
    }

    // SQLite types values, not columns: a column is int (4 or 8 bytes) when all its values are integers, else nvarchar.
    static void Result(BinaryWriter w, string[] names, List<object[]> rows)
    {
        // A REAL value thus goes out as its invariant-culture text in an nvarchar column, where
        // SQL Server sends the column's own type.
        var widths = names.Select((_, i) => rows.Any(r => r[i] is not long and not DBNull) || rows.All(r => r[i] is DBNull) ? 0
            : rows.All(r => r[i] is DBNull || (long)r[i] is >= int.MinValue and <= int.MaxValue) ? 4 : 8).ToArray();
        w.Write((byte)0x81);
        w.Write((ushort)names.Length);
        for (var i = 0; i < names.Length; i++)
        {
            w.Write(0);
            w.Write((ushort)1);
            if (widths[i] > 0) w.Write([0x26, (byte)widths[i]]);
            else w.Write([0xE7, 0x40, 0x1F, .. Collation]);
            w.Write((byte)names[i].Length);
            w.Write(Encoding.Unicode.GetBytes(names[i]));
        }
        foreach (var row in rows)
        {
            w.Write((byte)0xD1);
            for (var i = 0; i < names.Length; i++)
            {
                if (row[i] is DBNull) { if (widths[i] > 0) w.Write((byte)0); else w.Write((ushort)0xFFFF); }
                else if (widths[i] == 4) w.Write([4, .. BitConverter.GetBytes((int)(long)row[i])]);
                else if (widths[i] == 8) w.Write([8, .. BitConverter.GetBytes((long)row[i])]);
                else
                {
                    var text = Encoding.Unicode.GetBytes(Convert.ToString(row[i], CultureInfo.InvariantCulture)!);
                    w.Write((ushort)text.Length);
                    w.Write(text);
                }
            }
        }
    }

    // SQLite's constraint errors as SQL Server's numbers: NOT NULL 515, foreign key 547, unique 2627.
    static void Error(BinaryWriter w, Exception e)
    {
        // Every other error is 50000, and all errors go out with state 1, class 16 and SQLite's
        // message text rather than SQL Server's.
        var number = (e as SqliteException)?.SqliteExtendedErrorCode switch { 1299 => 515, 787 => 547, 1555 or 2067 => 2627, _ => 50000 };
        var message = Encoding.Unicode.GetBytes(e.Message);
        var server = Encoding.Unicode.GetBytes("SQLite");
        w.Write((byte)0xAA);
        w.Write((ushort)(14 + message.Length + server.Length));
        w.Write(number);
        w.Write([1, 16]);
        w.Write((ushort)(message.Length / 2));
        w.Write(message);
        w.Write((byte)(server.Length / 2));
        w.Write(server);
        w.Write((byte)0);
        w.Write(0);
        Done(w, 0x02, 0, 0);
    }

    static void Done(BinaryWriter w, int status, int command, long count)
    {
        w.Write((byte)0xFD);
        w.Write((ushort)status);
        w.Write((ushort)command);
        w.Write(count);
    }
}
