/*
 * Converts between TDS and .NET values. RPC parameters are decoded from their TDS type. Each
 * result column gets a TDS type chosen from the PostgreSQL type name, not from a declared SQL
 * Server type.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// TDS data types: reading the typed RPC parameters SqlClient sends, writing result columns.
    /// </summary>
    static class TdsValues
    {
        private static readonly DateTime Epoch = new DateTime(1900, 1, 1);

        public static object Read(byte[] m, ref int pos)
        {
            byte type = m[pos++];
            switch (type)
            {
                case 0x26: // INTN
                case 0x68: // BITN
                case 0x6D: // FLTN
                case 0x6F: // DATETIMN
                case 0x6E: // MONEYN
                    {
                        pos++;
                        int length = m[pos++];
                        int at = pos;
                        pos += length;
                        if (length == 0) return null;
                        if (type == 0x26) return length == 1 ? m[at] : length == 2 ? BitConverter.ToInt16(m, at) : length == 4 ? BitConverter.ToInt32(m, at) : (object)BitConverter.ToInt64(m, at);
                        if (type == 0x68) return m[at] != 0;
                        if (type == 0x6D) return length == 4 ? BitConverter.ToSingle(m, at) : BitConverter.ToDouble(m, at);
                        if (type == 0x6E) return length == 4 ? BitConverter.ToInt32(m, at) / 10000m : ((long)BitConverter.ToInt32(m, at) << 32 | BitConverter.ToUInt32(m, at + 4)) / 10000m;
                        return DateTime(m, at, length);
                    }
                case 0x6A: // DECIMALN
                case 0x6C: // NUMERICN
                    {
                        pos++;
                        byte scale = m[pos + 1];
                        pos += 2;
                        int length = m[pos++];
                        int at = pos;
                        pos += length;
                        if (length == 0) return null;
                        decimal value = new decimal(BitConverter.ToInt32(m, at + 1), length > 5 ? BitConverter.ToInt32(m, at + 5) : 0, length > 9 ? BitConverter.ToInt32(m, at + 9) : 0, m[at] == 0, scale);
                        return value;
                    }
                case 0x28: // DATEN
                    {
                        int length = m[pos++];
                        int at = pos;
                        pos += length;
                        return length == 0 ? null : (object)new DateTime(1, 1, 1).AddDays(m[at] | m[at + 1] << 8 | m[at + 2] << 16);
                    }
                case 0x2A: // DATETIME2N
                    {
                        byte scale = m[pos++];
                        int length = m[pos++];
                        int at = pos;
                        pos += length;
                        if (length == 0) return null;
                        long time = 0;
                        for (int i = length - 4; i >= 0; i--) time = time << 8 | m[at + i];
                        int days = m[at + length - 3] | m[at + length - 2] << 8 | m[at + length - 1] << 16;
                        return new DateTime(1, 1, 1).AddDays(days).AddTicks(time * (long)Math.Pow(10, 7 - scale));
                    }
                case 0x24: // GUID
                    {
                        pos++;
                        int length = m[pos++];
                        int at = pos;
                        pos += length;
                        return length == 0 ? null : (object)new Guid(m.Skip(at).Take(16).ToArray());
                    }
                case 0xE7: // NVARCHAR
                case 0xA7: // VARCHAR
                case 0xA5: // VARBINARY
                    {
                        int max = BitConverter.ToUInt16(m, pos);
                        pos += 2;
                        if (type != 0xA5) pos += 5; // collation
                        byte[] bytes = max == 0xFFFF ? Plp(m, ref pos) : Short(m, ref pos);
                        if (bytes == null || type == 0xA5) return bytes;
                        // VARCHAR parameters are decoded with code page 1250 whatever collation
                        // the client sent, where SQL Server uses the parameter's collation.
                        return type == 0xE7 ? Encoding.Unicode.GetString(bytes) : Encoding.GetEncoding(1250).GetString(bytes);
                    }
                case 0x63: // NTEXT
                    {
                        pos += 4 + 5;
                        int tableLength = m[pos++];
                        pos += tableLength;
                        if (m[pos - tableLength - 1] == 0 && m[pos] == 0) { pos++; return null; }
                        pos += 1 + m[pos] + 8; // text pointer, timestamp
                        int length = BitConverter.ToInt32(m, pos);
                        pos += 4;
                        string s = Encoding.Unicode.GetString(m, pos, length);
                        pos += length;
                        return s;
                    }
                default:
                    // Parameter types not handled above, such as time or datetimeoffset, end the
                    // request with an error, while SQL Server accepts them.
                    throw new SqlError("Unsupported parameter type 0x" + type.ToString("X2"));
            }
        }

        private static byte[] Short(byte[] m, ref int pos)
        {
            int length = BitConverter.ToUInt16(m, pos);
            pos += 2;
            if (length == 0xFFFF) return null;
            byte[] bytes = new byte[length];
            Array.Copy(m, pos, bytes, 0, length);
            pos += length;
            return bytes;
        }

        private static byte[] Plp(byte[] m, ref int pos)
        {
            ulong total = BitConverter.ToUInt64(m, pos);
            pos += 8;
            if (total == ulong.MaxValue) return null;
            MemoryStream data = new MemoryStream();
            while (true)
            {
                int chunk = BitConverter.ToInt32(m, pos);
                pos += 4;
                if (chunk == 0) break;
                data.Write(m, pos, chunk);
                pos += chunk;
            }
            return data.ToArray();
        }

        private static DateTime DateTime(byte[] m, int at, int length)
        {
            if (length == 4) return Epoch.AddDays(BitConverter.ToUInt16(m, at)).AddMinutes(BitConverter.ToUInt16(m, at + 2));
            return Epoch.AddDays(BitConverter.ToInt32(m, at)).AddMilliseconds(BitConverter.ToUInt32(m, at + 4) * 10 / 3.0);
        }

        private enum Column { Int, BigInt, Decimal, Float, Bit, DateTime, NVarChar, NVarCharMax }

        private static Column TypeOf(ResultSet rows, int i)
        {
            switch (rows.Types[i])
            {
                case "smallint": case "integer": return Column.Int;
                case "bigint": return Column.BigInt;
                case "numeric": return Column.Decimal;
                case "real": case "double precision": return Column.Float;
                case "boolean": return Column.Bit;
                // Date and timestamp columns all go out as datetime, so any time zone offset is
                // dropped. Times are also rounded to 1/300 second: 12:00:00.001 gives round(0.3) =
                // 0 and arrives as 12:00:00.000.
                case "date": case "timestamp without time zone": case "timestamp with time zone": return Column.DateTime;
                // Any other PostgreSQL type goes out as nvarchar text. It becomes nvarchar(max)
                // once some value in the result is longer than 4000 characters.
                default: return rows.Rows.Any(r => r[i] is string && ((string)r[i]).Length > 4000) ? Column.NVarCharMax : Column.NVarChar;
            }
        }

        /// <summary>
        /// Decimal columns are declared with precision 38, and with the largest scale among the
        /// rows' values, capped at 12; SQL Server would send the column's declared scale. Example:
        /// values 1.5 and 2.125 give scale 3, so 1.5 is written as 1500.
        /// </summary>
        private static byte Scale(ResultSet rows, int i)
        {
            int scale = 0;
            foreach (object[] row in rows.Rows)
                if (row[i] is decimal) scale = Math.Max(scale, (decimal.GetBits((decimal)row[i])[3] >> 16) & 0xFF);
            return (byte)Math.Min(scale, 12);
        }

        public static void Metadata(Stream o, ResultSet rows)
        {
            o.WriteByte(0x81);
            o.Write(BitConverter.GetBytes((ushort)rows.Names.Length), 0, 2);
            for (int i = 0; i < rows.Names.Length; i++)
            {
                o.Write(new byte[] { 0, 0, 0, 0, 0x01, 0x00 }, 0, 6); // user type, flags: nullable
                switch (TypeOf(rows, i))
                {
                    case Column.Int: o.Write(new byte[] { 0x26, 4 }, 0, 2); break;
                    case Column.BigInt: o.Write(new byte[] { 0x26, 8 }, 0, 2); break;
                    case Column.Decimal: o.Write(new byte[] { 0x6A, 17, 38, Scale(rows, i) }, 0, 4); break;
                    case Column.Float: o.Write(new byte[] { 0x6D, 8 }, 0, 2); break;
                    case Column.Bit: o.Write(new byte[] { 0x68, 1 }, 0, 2); break;
                    case Column.DateTime: o.Write(new byte[] { 0x6F, 8 }, 0, 2); break;
                    case Column.NVarChar: o.Write(new byte[] { 0xE7, 0x40, 0x1F, 0x15, 0x04, 0xD0, 0x00, 0x34 }, 0, 8); break;
                    case Column.NVarCharMax: o.Write(new byte[] { 0xE7, 0xFF, 0xFF, 0x15, 0x04, 0xD0, 0x00, 0x34 }, 0, 8); break;
                }
                byte[] name = Encoding.Unicode.GetBytes(rows.Names[i]);
                o.WriteByte((byte)rows.Names[i].Length);
                o.Write(name, 0, name.Length);
            }
        }

        public static void Write(Stream o, ResultSet rows, int i, object value)
        {
            bool isNull = value == null || value is DBNull;
            switch (TypeOf(rows, i))
            {
                case Column.Int:
                    if (isNull) o.WriteByte(0); else { o.WriteByte(4); o.Write(BitConverter.GetBytes(Convert.ToInt32(value)), 0, 4); }
                    break;
                case Column.BigInt:
                    if (isNull) o.WriteByte(0); else { o.WriteByte(8); o.Write(BitConverter.GetBytes(Convert.ToInt64(value)), 0, 8); }
                    break;
                case Column.Decimal:
                    if (isNull) { o.WriteByte(0); break; }
                    decimal d = Convert.ToDecimal(value);
                    byte scale = Scale(rows, i);
                    decimal whole = decimal.Truncate(Math.Abs(d) * Pow10(scale));
                    int[] bits = decimal.GetBits(whole);
                    o.WriteByte(17);
                    o.WriteByte((byte)(d < 0 ? 0 : 1));
                    for (int b = 0; b < 3; b++) o.Write(BitConverter.GetBytes(bits[b]), 0, 4);
                    o.Write(new byte[4], 0, 4);
                    break;
                case Column.Float:
                    if (isNull) o.WriteByte(0); else { o.WriteByte(8); o.Write(BitConverter.GetBytes(Convert.ToDouble(value)), 0, 8); }
                    break;
                case Column.Bit:
                    if (isNull) o.WriteByte(0); else { o.WriteByte(1); o.WriteByte((byte)(Convert.ToBoolean(value) ? 1 : 0)); }
                    break;
                case Column.DateTime:
                    if (isNull) { o.WriteByte(0); break; }
                    DateTime t = Convert.ToDateTime(value);
                    o.WriteByte(8);
                    o.Write(BitConverter.GetBytes((int)(t.Date - Epoch).TotalDays), 0, 4);
                    o.Write(BitConverter.GetBytes((uint)Math.Round(t.TimeOfDay.TotalMilliseconds * 3 / 10)), 0, 4);
                    break;
                case Column.NVarChar:
                    if (isNull) { o.Write(new byte[] { 0xFF, 0xFF }, 0, 2); break; }
                    byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                    o.Write(BitConverter.GetBytes((ushort)text.Length), 0, 2);
                    o.Write(text, 0, text.Length);
                    break;
                case Column.NVarCharMax:
                    if (isNull) { o.Write(BitConverter.GetBytes(ulong.MaxValue), 0, 8); break; }
                    byte[] plp = Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                    o.Write(BitConverter.GetBytes((ulong)plp.Length), 0, 8);
                    if (plp.Length > 0)
                    {
                        o.Write(BitConverter.GetBytes(plp.Length), 0, 4);
                        o.Write(plp, 0, plp.Length);
                    }
                    o.Write(new byte[4], 0, 4);
                    break;
            }
        }

        private static decimal Pow10(int n)
        {
            decimal p = 1;
            for (int k = 0; k < n; k++) p *= 10;
            return p;
        }
    }
}
