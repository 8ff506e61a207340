// SQL Server stand-in (stubs/SqlServer), not SQL Server: a small TDS 7.4 server (MS-TDS) on
// 127.0.0.1 for the SqlClient of Mono 6.8. It serves the melreno procedures and the one query
// that CyveBex calls (Melreno.cs) and answers anything else with an ERROR token. No TLS, no
// SQL parser, no login check.
// Usage: mono SqlServerStub.exe <melreno.json> <port>
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStub
{
    class TdsServer
    {
        const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Login7 = 0x10, PreLogin = 0x12;
        const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
        const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10;
        const int PacketSize = 4096;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS

        static void Main(string[] args)
        {
            var db = new Melreno(args[0]);
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[1]));
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            Console.WriteLine("melreno stand-in listening on 127.0.0.1:" + args[1]);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                // CyveBex opens a connection for each call: one thread each
                new Thread(() =>
                {
                    using (client)
                        try { new TdsServer(client.GetStream(), db).Serve(); }
                        catch (IOException) { }
                }) { IsBackground = true }.Start();
            }
        }

        class Parameter
        {
            public string Name;
            public bool Output;
            public int Ordinal;
            public ushort MaxLength;
            public string Value;
        }

        readonly Stream stream;
        readonly Melreno db;
        readonly MemoryStream reply = new MemoryStream();
        readonly BinaryWriter w;
        byte packetId;

        TdsServer(Stream stream, Melreno db)
        {
            this.stream = stream;
            this.db = db;
            w = new BinaryWriter(reply);
        }

        void Serve()
        {
            byte type;
            byte[] message;
            while ((message = ReadMessage(out type)) != null)
            {
                var r = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
                switch (type)
                {
                    case PreLogin: PreLoginReply(); break;
                    case Login7: LoginReply(); break;
                    case SqlBatch:
                        r.ReadBytes(r.ReadInt32() - 4); // ALL_HEADERS
                        Batch(Encoding.Unicode.GetString(r.ReadBytes(message.Length - (int)r.BaseStream.Position)));
                        break;
                    case Rpc: Execute(r); break;
                    default:
                        // An ATTENTION message (type 6) also lands here and gets this error. SQL
                        // Server instead acknowledges it with a DONE token whose status has the
                        // attention bit (0x20) set.
                        Error(50000, "Unsupported TDS message type " + type);
                        DoneToken(Done, DoneError, 0, 0);
                        break;
                }
                Send();
            }
        }

        // One TDS message: its packets' payloads up to the one whose status has EOM.
        byte[] ReadMessage(out byte type)
        {
            var message = new MemoryStream();
            byte[] header;
            do
            {
                header = ReadExactly(8);
                if (header == null)
                {
                    type = 0;
                    return null;
                }
                message.Write(ReadExactly((header[2] << 8 | header[3]) - 8), 0, (header[2] << 8 | header[3]) - 8);
            } while ((header[1] & 0x01) == 0);
            type = header[0];
            return message.ToArray();
        }

        byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                    return null;
            return buffer;
        }

        void Send()
        {
            var payload = reply.ToArray();
            reply.SetLength(0);
            int offset = 0;
            do
            {
                int length = Math.Min(PacketSize - 8, payload.Length - offset);
                bool last = offset + length == payload.Length;
                stream.Write(new byte[] { Reply, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, ++packetId, 0 }, 0, 8);
                stream.Write(payload, offset, length);
                offset += length;
            } while (offset < payload.Length);
        }

        // PRELOGIN options VERSION, ENCRYPTION (NOT_SUP: no TLS), INSTOPT, MARS (off), then the data
        void PreLoginReply()
        {
            w.Write(new byte[] { 0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF });
            w.Write(new byte[] { 15, 0, 0x07, 0xD0, 0, 0, 0x02, 0x00, 0x00 });
        }

        void LoginReply()
        {
            // The database change always reports melreno, whatever database the LOGIN7 message
            // names, because that message is never read. SQL Server switches to the login's
            // database, or fails the login if it cannot open it.
            EnvChange(1, BVarChar("melreno"), BVarChar("master"));
            EnvChange(7, new byte[] { 5, Collation[0], Collation[1], Collation[2], Collation[3], Collation[4] }, new byte[] { 0 });
            Token(0xAD, b => // LOGINACK: SQL interface, TDS 7.4, program name and version
            {
                b.Write(new byte[] { 1, 0x74, 0x00, 0x00, 0x04 });
                b.Write(BVarChar("melreno stand-in"));
                b.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            });
            // The packet size is fixed at 4096, and Send always splits replies on it, whatever
            // size the client asks for in LOGIN7. SQL Server grants the requested size within its
            // limits.
            EnvChange(4, BVarChar(PacketSize.ToString()), BVarChar(PacketSize.ToString()));
            DoneToken(Done, 0, 0, 0);
        }

        void Batch(string sql)
        {
            if (Regex.Replace(sql, @"\s+", " ").Trim().Equals("SELECT EndDate FROM melreno..property_details", StringComparison.OrdinalIgnoreCase))
            {
                var rows = ResultSet(db.EndDates());
                DoneToken(Done, DoneCount, 0xC1, rows);
            }
            else
            {
                // Error 102 is SQL Server's syntax error, yet here it answers every other batch,
                // valid SQL included, which SQL Server would run.
                Error(102, "The melreno stand-in does not run this batch: " + sql);
                DoneToken(Done, DoneError, 0, 0);
            }
        }

        // RPC: ALL_HEADERS, procedure name, option flags, then the parameters
        void Execute(BinaryReader r)
        {
            string procedure = null;
            try
            {
                r.ReadBytes(r.ReadInt32() - 4);
                procedure = new string(r.ReadChars(r.ReadUInt16()));
                // The RPC option flags, such as recompile or no-metadata, are read and ignored,
                // whereas SQL Server acts on them.
                r.ReadUInt16();
                var parameters = new Dictionary<string, Parameter>(StringComparer.OrdinalIgnoreCase);
                while (r.BaseStream.Position < r.BaseStream.Length)
                {
                    var p = new Parameter { Ordinal = parameters.Count, Name = new string(r.ReadChars(r.ReadByte())) };
                    p.Output = (r.ReadByte() & 0x01) != 0;
                    byte type = r.ReadByte();
                    if (type != 0xE7)
                        throw new NotSupportedException("The melreno stand-in takes only nvarchar parameters, not type 0x" + type.ToString("X2"));
                    p.MaxLength = r.ReadUInt16();
                    r.ReadBytes(5); // collation
                    p.Value = p.MaxLength == 0xFFFF ? ReadPlp(r) : ReadUsVarChar(r);
                    parameters[p.Name] = p;
                }
                switch (procedure.ToLowerInvariant())
                {
                    case "melreno..fetch_api":
                        DoneToken(DoneInProc, DoneMore | DoneCount, 0xC1, ResultSet(db.FetchApi()));
                        ReturnStatus();
                        break;
                    case "melreno..accounts_bi_save":
                    case "melreno..inv_bi_save":
                        bool saved = db.Save(procedure.ToLowerInvariant() == "melreno..inv_bi_save" ? "inv_bi" : "accounts_bi",
                            parameters["@pJson"].Value, parameters["@propertyId"].Value);
                        ReturnStatus();
                        ReturnValue(parameters["@status_msg"], saved ? "Y" : "N");
                        break;
                    case "melreno..update_bi_date":
                        db.UpdateDate(parameters["@propertyId"].Value, parameters["@flag"].Value);
                        ReturnStatus();
                        break;
                    default:
                        Error(2812, "Could not find stored procedure '" + procedure + "'.", procedure);
                        DoneToken(DoneProc, DoneError, 0xE0, 0);
                        return;
                }
                DoneToken(DoneProc, 0, 0xE0, 0);
            }
            catch (Exception ex) when (!(ex is IOException))
            {
                reply.SetLength(0);
                Error(50000, ex.Message, procedure);
                DoneToken(DoneProc, DoneError, 0xE0, 0);
            }
        }

        static string ReadUsVarChar(BinaryReader r)
        {
            ushort length = r.ReadUInt16();
            return length == 0xFFFF ? null : Encoding.Unicode.GetString(r.ReadBytes(length));
        }

        // nvarchar(max): total length (all ones for NULL), then chunks up to one of length 0
        static string ReadPlp(BinaryReader r)
        {
            if (r.ReadUInt64() == ulong.MaxValue)
                return null;
            var value = new MemoryStream();
            for (int chunk; (chunk = r.ReadInt32()) != 0; )
                value.Write(r.ReadBytes(chunk), 0, chunk);
            return Encoding.Unicode.GetString(value.ToArray());
        }

        static byte[] BVarChar(string s)
        {
            var text = Encoding.Unicode.GetBytes(s);
            var result = new byte[text.Length + 1];
            result[0] = (byte)s.Length;
            text.CopyTo(result, 1);
            return result;
        }

        void UsVarChar(BinaryWriter b, string s)
        {
            b.Write((ushort)s.Length);
            b.Write(Encoding.Unicode.GetBytes(s));
        }

        // A token with a USHORT length before its body
        void Token(byte token, Action<BinaryWriter> body)
        {
            var data = new MemoryStream();
            body(new BinaryWriter(data));
            w.Write(token);
            w.Write((ushort)data.Length);
            w.Write(data.ToArray());
        }

        void EnvChange(byte type, byte[] newValue, byte[] oldValue) =>
            Token(0xE3, b => { b.Write(type); b.Write(newValue); b.Write(oldValue); });

        void Error(int number, string message, string procedure = null) => Token(0xAA, b =>
        {
            b.Write(number);
            b.Write((byte)1);  // state
            b.Write((byte)16); // class: an error the client raises as SqlException
            UsVarChar(b, message);
            b.Write(BVarChar("melreno stand-in"));
            b.Write(BVarChar(procedure ?? ""));
            b.Write(1); // line
        });

        void DoneToken(byte token, ushort status, ushort command, long rows)
        {
            w.Write(token);
            w.Write(status);
            w.Write(command);
            w.Write(rows);
        }

        void ReturnStatus()
        {
            w.Write((byte)0x79);
            w.Write(0);
        }

        // RETURNVALUE of an output nvarchar parameter
        void ReturnValue(Parameter p, string value)
        {
            w.Write((byte)0xAC);
            w.Write((ushort)p.Ordinal);
            w.Write(BVarChar(p.Name));
            w.Write((byte)0x01); // output parameter
            w.Write(0);          // user type
            w.Write((ushort)1);  // nullable
            w.Write((byte)0xE7);
            w.Write(p.MaxLength);
            w.Write(Collation);
            w.Write((ushort)(value.Length * 2));
            w.Write(Encoding.Unicode.GetBytes(value));
        }

        // COLMETADATA and ROW tokens: strings as nvarchar(4000), dates as datetime; returns the row count
        int ResultSet(DataTable table)
        {
            w.Write((byte)0x81);
            w.Write((ushort)table.Columns.Count);
            foreach (DataColumn c in table.Columns)
            {
                w.Write(0);         // user type
                w.Write((ushort)1); // nullable
                if (c.DataType == typeof(DateTime))
                    w.Write(new byte[] { 0x6F, 8 }); // DATETIMN(8)
                else
                {
                    w.Write((byte)0xE7);
                    w.Write((ushort)8000);
                    w.Write(Collation);
                }
                w.Write(BVarChar(c.ColumnName));
            }
            foreach (DataRow row in table.Rows)
            {
                w.Write((byte)0xD1);
                foreach (DataColumn c in table.Columns)
                {
                    object value = row[c];
                    if (c.DataType == typeof(DateTime))
                    {
                        if (value is DateTime date)
                        {
                            w.Write((byte)8);
                            w.Write((date.Date - new DateTime(1900, 1, 1)).Days);
                            w.Write((uint)Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3));
                        }
                        else
                            w.Write((byte)0);
                    }
                    else if (value is string text)
                    {
                        w.Write((ushort)(text.Length * 2));
                        w.Write(Encoding.Unicode.GetBytes(text));
                    }
                    else
                        w.Write((ushort)0xFFFF);
                }
            }
            return table.Rows.Count;
        }
    }
}
