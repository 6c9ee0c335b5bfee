/*
 * Answers one TDS client on its own thread, one message at a time. Each reply is built in memory,
 * then sent in packets of the negotiated size. Only prelogin, login, SQL batches and RPC calls are
 * served, with no encryption and no check of credentials.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Npgsql;

namespace SqlServerStandIn
{
    /// <summary>
    /// One client connection speaking TDS 7.4: PRELOGIN (no encryption), LOGIN7, SQL batches and RPC calls
    /// (sp_executesql), answered with column metadata, rows, row counts and errors.
    /// </summary>
    class TdsConnection : IResults
    {
        private const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;
        private const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;

        private readonly NetworkStream stream;
        private readonly string connectionString;
        private NpgsqlConnection pg;
        private Executor executor;
        private int packetSize = 4096;
        private MemoryStream output;
        private bool inProc;

        public TdsConnection(TcpClient client, string connectionString)
        {
            stream = client.GetStream();
            this.connectionString = connectionString;
        }

        public void Serve()
        {
            try
            {
                byte type;
                byte[] message;
                while (ReadMessage(out type, out message))
                {
                    output = new MemoryStream();
                    switch (type)
                    {
                        case PreLogin: PreLoginReply(); break;
                        case Login7: LoginReply(message); break;
                        case SqlBatch: Batch(message); break;
                        case Rpc: Call(message); break;
                        // An attention is read only after the previous message's reply has been
                        // sent, so here it cancels nothing and is just acknowledged. SQL Server
                        // stops the running request.
                        case Attention: Done(0xFD, DoneAttn, 0, 0); break;
                        default: Error("Unsupported TDS message " + type); Done(0xFD, DoneError, 0, 0); break;
                    }
                    Send(output.ToArray());
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                stream.Close();
                if (pg != null) pg.Dispose();
            }
        }

        private bool ReadMessage(out byte type, out byte[] message)
        {
            MemoryStream body = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            while (true)
            {
                if (!ReadExactly(header, 8)) { message = null; return false; }
                type = header[0];
                int length = (header[2] << 8) | header[3];
                byte[] data = new byte[length - 8];
                if (!ReadExactly(data, data.Length)) { message = null; return false; }
                body.Write(data, 0, data.Length);
                if ((header[1] & 0x01) != 0) break;
            }
            message = body.ToArray();
            return true;
        }

        private bool ReadExactly(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0) return false;
                read += n;
            }
            return true;
        }

        private void Send(byte[] data)
        {
            int offset = 0, packet = 1;
            do
            {
                int chunk = Math.Min(packetSize - 8, data.Length - offset);
                bool last = offset + chunk >= data.Length;
                byte[] header = { Reply, (byte)(last ? 1 : 0), (byte)((chunk + 8) >> 8), (byte)(chunk + 8), 0, 0, (byte)packet++, 0 };
                stream.Write(header, 0, 8);
                stream.Write(data, offset, chunk);
                offset += chunk;
            } while (offset < data.Length);
        }

        private void PreLoginReply()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS (off)
            byte[][] options = { new byte[] { 16, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0, 0, 0, 0 }, new byte[] { 0 } };
            int offset = options.Length * 5 + 1;
            for (byte i = 0; i < options.Length; i++)
            {
                output.WriteByte(i);
                output.WriteByte((byte)(offset >> 8));
                output.WriteByte((byte)offset);
                output.WriteByte(0);
                output.WriteByte((byte)options[i].Length);
                offset += options[i].Length;
            }
            output.WriteByte(0xFF);
            foreach (byte[] option in options) output.Write(option, 0, option.Length);
        }

        private void LoginReply(byte[] login)
        {
            // The user name and password in LOGIN7 are never read. Login fails only when
            // PostgreSQL can't be reached, and then reports SQL Server's login-failed number
            // 18456. The requested database is reported back as current without being checked.
            packetSize = Math.Max(512, BitConverter.ToInt32(login, 8));
            string database = Unicode(login, BitConverter.ToUInt16(login, 68), BitConverter.ToUInt16(login, 70));
            try
            {
                pg = new NpgsqlConnection(connectionString);
                pg.Open();
                executor = new Executor(pg, new Routines(pg));
            }
            catch (Exception x)
            {
                Error("Login failed: " + x.Message, 18456, 14);
                Done(0xFD, DoneError, 0, 0);
                return;
            }
            EnvChange(1, database.Length > 0 ? database : "XL", "master");
            EnvChange(4, packetSize.ToString(), "4096");
            // collation Polish_CI_AS
            byte[] env = { 7, 5, 0x15, 0x04, 0xD0, 0x00, 0x34, 0 };
            output.WriteByte(0xE3);
            WriteUShort(env.Length);
            output.Write(env, 0, env.Length);

            MemoryStream ack = new MemoryStream();
            ack.WriteByte(1);
            ack.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }, 0, 4);
            byte[] name = Encoding.Unicode.GetBytes("SQL Server stand-in");
            ack.WriteByte((byte)(name.Length / 2));
            ack.Write(name, 0, name.Length);
            ack.Write(new byte[] { 16, 0, 0x07, 0xD0 }, 0, 4);
            output.WriteByte(0xAD);
            WriteUShort((int)ack.Length);
            ack.WriteTo(output);
            if ((login[27] & 0x10) != 0) output.Write(new byte[] { 0xAE, 0xFF }, 0, 2);
            Done(0xFD, 0, 0, 0);
        }

        private void EnvChange(byte type, string newValue, string oldValue)
        {
            byte[] n = Encoding.Unicode.GetBytes(newValue), o = Encoding.Unicode.GetBytes(oldValue);
            output.WriteByte(0xE3);
            WriteUShort(3 + n.Length + o.Length);
            output.WriteByte(type);
            output.WriteByte((byte)newValue.Length);
            output.Write(n, 0, n.Length);
            output.WriteByte((byte)oldValue.Length);
            output.Write(o, 0, o.Length);
        }

        private void Batch(byte[] message)
        {
            int start = BitConverter.ToInt32(message, 0);
            string sql = Encoding.Unicode.GetString(message, start, message.Length - start);
            inProc = false;
            Execute(sql, new Dictionary<string, object>(), 0xFD);
        }

        private void Call(byte[] message)
        {
            int pos = BitConverter.ToInt32(message, 0);
            int nameLength = BitConverter.ToUInt16(message, pos);
            pos += 2;
            string procedure;
            if (nameLength == 0xFFFF)
            {
                int id = BitConverter.ToUInt16(message, pos);
                procedure = id == 10 ? "sp_executesql" : "proc" + id;
                pos += 2;
            }
            else
            {
                procedure = Unicode(message, pos, nameLength);
                pos += nameLength * 2;
            }
            pos += 2; // option flags

            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
            while (pos < message.Length)
            {
                int length = message[pos++];
                string name = Unicode(message, pos, length).ToLowerInvariant();
                pos += length * 2 + 1; // status flags
                parameters.Add(new KeyValuePair<string, object>(name, TdsValues.Read(message, ref pos)));
            }

            inProc = true;
            if (procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                Dictionary<string, object> scope = new Dictionary<string, object>();
                // The declaration list that sp_executesql receives second is skipped. Values are
                // therefore bound by name only and are never checked against the declared types,
                // as SQL Server would check them.
                foreach (KeyValuePair<string, object> p in parameters.Skip(2)) scope[p.Key] = p.Value;
                Execute((string)parameters[0].Value, scope, 0xFF);
            }
            else
            {
                string call = "exec " + procedure + " " + string.Join(", ", parameters.Select(p => p.Key));
                Execute(call, parameters.ToDictionary(p => p.Key, p => p.Value), 0xFF);
            }
            // return status, then the end of the procedure
            output.WriteByte(0x79);
            // The return status is always 0, and output parameters are never sent back, unlike in
            // SQL Server.
            output.Write(BitConverter.GetBytes(0), 0, 4);
            Done(0xFE, 0, 0, 0);
        }

        private void Execute(string sql, Dictionary<string, object> scope, byte doneToken)
        {
            long before = output.Length;
            try
            {
                executor.Run(sql, scope, this);
                if (!inProc)
                {
                    if (output.Length == before) Done(0xFD, 0, 0, 0);
                    else MarkLastDone();
                }
            }
            catch (Exception x)
            {
                string message = x is NpgsqlException || x is SqlError ? x.Message : x.GetType().Name + ": " + x.Message;
                Console.WriteLine("error: {0}\n  in: {1}", message, sql);
                Error(message);
                Done(inProc ? (byte)0xFF : (byte)0xFD, DoneError, 0, 0);
            }
        }

        /// <summary>
        /// Clears DONE_MORE on the batch's last DONE token, which ends the response.
        /// </summary>
        private void MarkLastDone()
        {
            byte[] data = output.GetBuffer();
            long last = output.Length - 13;
            data[last + 1] = (byte)(data[last + 1] & ~DoneMore);
        }

        public void Rows(ResultSet rows)
        {
            TdsValues.Metadata(output, rows);
            foreach (object[] row in rows.Rows)
            {
                output.WriteByte(0xD1);
                for (int i = 0; i < row.Length; i++) TdsValues.Write(output, rows, i, row[i]);
            }
        }

        public void Done(long count, bool select)
        {
            Done(inProc ? (byte)0xFF : (byte)0xFD, (ushort)(DoneMore | DoneCount), select ? (ushort)0xC1 : (ushort)0xC3, count);
        }

        private void Done(byte token, ushort status, ushort command, long count)
        {
            output.WriteByte(token);
            WriteUShort(status);
            WriteUShort(command);
            output.Write(BitConverter.GetBytes(count), 0, 8);
        }

        private void Error(string message, int number = 50000, byte severity = 16)
        {
            MemoryStream e = new MemoryStream();
            e.Write(BitConverter.GetBytes(number), 0, 4);
            e.WriteByte(1);
            e.WriteByte(severity);
            byte[] text = Encoding.Unicode.GetBytes(message.Length > 4000 ? message.Substring(0, 4000) : message);
            e.Write(BitConverter.GetBytes((ushort)(text.Length / 2)), 0, 2);
            e.Write(text, 0, text.Length);
            byte[] server = Encoding.Unicode.GetBytes("stand-in");
            e.WriteByte((byte)(server.Length / 2));
            e.Write(server, 0, server.Length);
            e.WriteByte(0);
            e.Write(BitConverter.GetBytes(1), 0, 4);
            output.WriteByte(0xAA);
            WriteUShort((int)e.Length);
            e.WriteTo(output);
        }

        private void WriteUShort(int value)
        {
            output.WriteByte((byte)value);
            output.WriteByte((byte)(value >> 8));
        }

        private static string Unicode(byte[] data, int offset, int chars)
        {
            return Encoding.Unicode.GetString(data, offset, chars * 2);
        }
    }
}
