// Stand-in for SQL Server, which can't run here. It listens on localhost:1433 and speaks the part of
// TDS 7.4 that SqlClient uses for Peces' stored-procedure calls: prelogin, login, and RPC with NVARCHAR
// and INT parameters. It reads the schema file named by its argument and runs each procedure's body
// in an in-memory SQLite database.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace Peces.Stubs
{
    /// <summary>
    /// Loads a schema script split on GO lines, keeping CREATE TABLE batches as tables in one
    /// shared in-memory SQLite database and CREATE PROCEDURE bodies by name, then serves each TCP
    /// client on its own thread. Each complete TDS message is answered by its packet type: a fixed
    /// prelogin reply, a fixed login acknowledgement, or otherwise an RPC that runs the named body
    /// against the shared database under a lock.
    /// </summary>
    public static class SqlServer
    {
        static readonly SqliteConnection db = new SqliteConnection("Data Source=:memory:");
        static readonly Dictionary<string, string> procedimientos = new Dictionary<string, string>();
        // NVARCHAR(4000) and its collation.
        static readonly byte[] nvarchar = { 0xE7, 0x40, 0x1F, 0x09, 0x04, 0xD0, 0x00, 0x34 };

        public static void Main(string[] args)
        {
            db.Open();
            foreach (string batch in Regex.Split(File.ReadAllText(args[0]), @"^GO\s*$", RegexOptions.Multiline))
            {
                Match m = Regex.Match(batch, @"^\s*CREATE (TABLE|PROCEDURE (\w+).*?\bAS\b(.*))", RegexOptions.Singleline);
                if (m.Groups[2].Success)
                {
                    procedimientos[m.Groups[2].Value] = m.Groups[3].Value;
                }
                else if (m.Success)
                {
                    new SqliteCommand(batch.Replace("INT IDENTITY(1,1)", "INTEGER"), db).ExecuteNonQuery();
                }
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, 1433);
            listener.Start();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Atender(client)).Start();
            }
        }

        static void Atender(TcpClient client)
        {
            using(client)
            {
                Stream s = client.GetStream();
                BinaryReader r = new BinaryReader(s);
                byte[] cabecera;
                MemoryStream mensaje = new MemoryStream();
                try
                {
                    while ((cabecera = r.ReadBytes(8)).Length == 8)
                    {
                        byte[] datos = r.ReadBytes((cabecera[2] << 8 | cabecera[3]) - 8);
                        mensaje.Write(datos, 0, datos.Length);
                        if ((cabecera[1] & 0x01) == 0)
                        {
                            continue;
                        }
                        // Prelogin gets VERSION and ENCRYPTION = not supported, so that the client starts no TLS.
                        byte[] respuesta = cabecera[0] == 0x12 ? new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 15, 0, 0, 0, 0, 0, 2 }
                            : cabecera[0] == 0x10 ? Login() : Rpc(mensaje.ToArray());
                        mensaje.SetLength(0);
                        for (int inicio = 0, id = 1; inicio == 0 || inicio < respuesta.Length; inicio += 4088, id++)
                        {
                            int largo = Math.Min(4088, respuesta.Length - inicio);
                            s.Write(new byte[] { 4, (byte)(inicio + largo == respuesta.Length ? 1 : 0), (byte)((largo + 8) >> 8), (byte)(largo + 8), 0, 0, (byte)id, 0 }, 0, 8);
                            s.Write(respuesta, inicio, largo);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex.Message);
                }
            }
        }

        static byte[] Login()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms, Encoding.Unicode);
            // ENVCHANGE with the collation, then LOGINACK for TDS 7.4 and DONE.
            w.Write(new byte[] { 0xE3, 8, 0, 7, 5 });
            w.Write(nvarchar, 3, 5);
            w.Write(new byte[] { 0, 0xAD, 28, 0, 1, 0x74, 0, 0, 4, 9 });
            w.Write("SqlServer".ToCharArray());
            w.Write(new byte[] { 1, 0, 0, 0 });
            Done(w, 0xFD, 0, 0, 0);
            return ms.ToArray();
        }

        static void Done(BinaryWriter w, byte token, ushort estado, ushort comando, long cuenta)
        {
            w.Write(token);
            w.Write(estado);
            w.Write(comando);
            w.Write(cuenta);
        }

        static byte[] Rpc(byte[] m)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(m), Encoding.Unicode);
            r.BaseStream.Position = r.ReadUInt32();
            SqliteCommand cmd = new SqliteCommand(procedimientos[new string(r.ReadChars(r.ReadUInt16()))], db);
            r.ReadUInt16();
            while (r.BaseStream.Position < m.Length)
            {
                string parametro = new string(r.ReadChars(r.ReadByte()));
                r.ReadByte();
                // NVARCHAR: max length and collation, then the byte length. INT: max length and length.
                bool texto = r.ReadByte() == 0xE7;
                r.ReadBytes(texto ? 7 : 2);
                object valor = texto ? (object)Encoding.Unicode.GetString(r.ReadBytes(r.ReadUInt16())) : r.ReadInt32();
                cmd.Parameters.AddWithValue(parametro, valor);
            }

            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms, Encoding.Unicode);
            lock (db)
            {
                using(SqliteDataReader dr = cmd.ExecuteReader())
                {
                    long cuenta = dr.RecordsAffected;
                    if (dr.FieldCount > 0)
                    {
                        w.Write((byte)0x81);
                        w.Write((ushort)dr.FieldCount);
                        for (int i = 0; i < dr.FieldCount; i++)
                        {
                            w.Write(0);
                            w.Write((ushort)1);
                            // Unlike SQL Server, which reports each column's declared type, this
                            // stub reports SQLite integer columns as 4-byte INT and every other
                            // column as NVARCHAR(4000).
                            w.Write(dr.GetFieldType(i) == typeof(long) ? new byte[] { 0x26, 4 } : nvarchar);
                            w.Write((byte)dr.GetName(i).Length);
                            w.Write(dr.GetName(i).ToCharArray());
                        }
                        for (cuenta = 0; dr.Read(); cuenta++)
                        {
                            w.Write((byte)0xD1);
                            for (int i = 0; i < dr.FieldCount; i++)
                            {
                                if (dr.GetFieldType(i) == typeof(long))
                                {
                                    w.Write((byte)4);
                                    w.Write(dr.GetInt32(i));
                                }
                                else
                                {
                                    w.Write((ushort)(dr.GetString(i).Length * 2));
                                    w.Write(dr.GetString(i).ToCharArray());
                                }
                            }
                        }
                    }
                    // DONEINPROC with the count, for a select (0xC1) or a change (0xC3).
                    Done(w, 0xFF, 0x11, (ushort)(dr.FieldCount > 0 ? 0xC1 : 0xC3), cuenta);
                }
            }
            // Unlike SQL Server, which sends a RETURNSTATUS token after an RPC, this stub goes
            // straight to the final DONEPROC.
            Done(w, 0xFE, 0, 0, 0);
            return ms.ToArray();
        }
    }
}
