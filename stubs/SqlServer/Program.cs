// Stand-in for the XL ERP's SQL Server, which can't run here: a TDS 7.4 listener on 127.0.0.1 (port: App.config
// "Port" or the argument after "serve") that runs each batch or sp_executesql call on PostgreSQL after a small
// T-SQL to PostgreSQL translation (Translator.cs). The XL host's tables, functions and demo data are in xl_host.sql;
// setup.sh makes the database and runs the program's own script (002_MelroRel/sql) through this listener.
//   SqlServer.exe [serve [port]]   listen
//   SqlServer.exe script file.sql  run a T-SQL script through the listener, batch by batch at GO lines
//   SqlServer.exe pdfs dir         print the XL documents' PDFs into dir\faktury and dir\noty, as the ERP does
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace SqlServerStandIn
{
    class Program
    {
        static int Main(string[] args)
        {
            string command = args.Length > 0 ? args[0] : "serve";
            if (command == "script") return Script(args[1]);
            if (command == "pdfs") return Pdfs(args[1]);

            int port = Convert.ToInt32(args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["Port"]);
            string postgres = ConfigurationManager.AppSettings["PostgreSQL"];
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            // its id, so that only this process is stopped (setup.sh)
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlServer.pid"), Process.GetCurrentProcess().Id.ToString());
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:{0}", port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(new TdsConnection(client, postgres).Serve) { IsBackground = true }.Start();
            }
        }

        private static SqlConnection Connect()
        {
            SqlConnection connection = new SqlConnection(ConfigurationManager.AppSettings["SqlServer"]);
            connection.Open();
            return connection;
        }

        private static int Script(string file)
        {
            using (SqlConnection connection = Connect())
            {
                foreach (string batch in Regex.Split(File.ReadAllText(file), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    if (batch.Trim().Length == 0) continue;
                    new SqlCommand(batch, connection).ExecuteNonQuery();
                }
            }
            Console.WriteLine("{0}: done", file);
            return 0;
        }

        private static int Pdfs(string dir)
        {
            using (SqlConnection connection = Connect())
            {
                Print(connection, Path.Combine(dir, "faktury"), @"select trn_gidnumer, trn_dokumentobcy, knt_nazwa1, trn_nettor + trn_vatr, trn_waluta
                    from cdn.tranag join cdn.kntkarty on knt_gidnumer = trn_kntnumer");
                Print(connection, Path.Combine(dir, "noty"), @"select upn_gidnumer, cdn.NumerDokumentu(upn_gidtyp, 0, 0, upn_numer, upn_rok, upn_seria, 0), knt_nazwa1,
                    (select sum(upe_kwotazal + upe_kwotaods) from cdn.upoelem where upe_gidnumer = upn_gidnumer), upn_waluta
                    from cdn.uponag join cdn.kntkarty on knt_gidnumer = upn_kntnumer");
            }
            return 0;
        }

        private static void Print(SqlConnection connection, string dir, string sql)
        {
            Directory.CreateDirectory(dir);
            using (SqlDataReader r = new SqlCommand(sql, connection).ExecuteReader())
            {
                while (r.Read())
                {
                    using (FileStream fs = File.Create(Path.Combine(dir, r[0] + ".pdf")))
                    {
                        Document document = new Document();
                        PdfWriter.GetInstance(document, fs);
                        document.Open();
                        document.Add(new Paragraph("Dokument " + r[1]));
                        document.Add(new Paragraph("Nabywca: " + r[2]));
                        document.Add(new Paragraph("Kwota: " + r[3] + " " + r[4]));
                        document.Close();
                    }
                    Console.WriteLine("{0}{1}{2}.pdf", dir, Path.DirectorySeparatorChar, r[0]);
                }
            }
        }
    }
}
