// Stand-in for the TelroNor delivery service (GM24IntegrationService), which can't be reached from here.
// A small SOAP 1.1 server over HTTP on 127.0.0.1 (port: App.config "Port" or the first argument) that does the
// service's work for both of its clients: the signer library (namespace http://telronor.example/GM24IntegrationService:
// DirectorySignerLogin, DirectorySignerGetTimeStamp) and the program (http://telronor.pl/GM24IntegrationService:
// GenerateAndSend, GetSentDocumentsStatus; Documents.cs).
// Logins are checked against users.txt beside it; timestamps are real RFC 3161 tokens from a TSA key it makes.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace Gm24Service
{
    class Program
    {
        static int Main(string[] args)
        {
            int port = Convert.ToInt32(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"] ?? "8090");
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            Users users = Users.Load(Path.Combine(baseDir, "users.txt"));
            string dataDir = Path.Combine(baseDir, ConfigurationManager.AppSettings["DataDir"] ?? "documents");
            Service service = new Service(users, new TimeStampAuthority(), new Documents(dataDir, users));

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // its id, so that only this process is stopped (setup.sh, the tests)
            File.WriteAllText(Path.Combine(baseDir, "Gm24Service.pid"), Process.GetCurrentProcess().Id.ToString());
            Console.WriteLine("TelroNor service stand-in listening on http://127.0.0.1:{0}/", port);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => service.Handle(context));
            }
        }
    }

    /// <summary>
    /// Login and password pairs the service accepts, one "login;password" a line.
    /// </summary>
    class Users
    {
        private readonly Dictionary<string, string> passwords = new Dictionary<string, string>();

        public static Users Load(string path)
        {
            Users users = new Users();
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
                string[] parts = line.Split(new[] { ';' }, 2);
                users.passwords[parts[0]] = parts.Length > 1 ? parts[1] : string.Empty;
            }
            return users;
        }

        public bool Check(string login, string password)
        {
            string known;
            return login != null && passwords.TryGetValue(login, out known) && known == (password ?? string.Empty);
        }
    }

    /// <summary>
    /// A SOAP fault the client receives as a SoapException or FaultException.
    /// </summary>
    class SoapFault : Exception
    {
        public SoapFault(string message) : base(message) { }
    }

    class Service
    {
        public const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        public const string SignerNs = "http://telronor.example/GM24IntegrationService";

        private readonly Users users;
        private readonly TimeStampAuthority tsa;
        private readonly Documents documents;

        public Service(Users users, TimeStampAuthority tsa, Documents documents)
        {
            this.users = users;
            this.tsa = tsa;
            this.documents = documents;
        }

        public void Handle(HttpListenerContext context)
        {
            string response;
            int status = 200;
            try
            {
                // the whole body is read before the answer, so that the connection is left clean for the next request
                MemoryStream body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                body.Position = 0;
                XmlDocument request = new XmlDocument();
                request.Load(body);
                XmlElement call = FirstElement(request.GetElementsByTagName("Body", SoapNs)[0]);
                if (call == null) throw new SoapFault("Brak operacji w żądaniu");
                response = Envelope(Dispatch(call));
            }
            catch (Exception x)
            {
                status = 500;
                string message = x is SoapFault ? x.Message : "Błąd serwera: " + x.Message;
                Console.WriteLine("fault: {0}", message);
                response = Envelope("<s:Fault><faultcode>s:Client</faultcode><faultstring>" + Escape(message) + "</faultstring></s:Fault>");
            }
            byte[] bytes = Encoding.UTF8.GetBytes(response);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private string Dispatch(XmlElement call)
        {
            Console.WriteLine("{0} {1}", call.NamespaceURI, call.LocalName);
            if (call.NamespaceURI == SignerNs && call.LocalName == "DirectorySignerLogin")
            {
                // a known user gets a non-empty answer, anyone else an empty one
                string allowed = users.Check(Arg(call, "login"), Arg(call, "password")) ? "sign;timestamp" : string.Empty;
                return Reply(call, "allowed", allowed);
            }
            if (call.NamespaceURI == SignerNs && call.LocalName == "DirectorySignerGetTimeStamp")
            {
                byte[] token = tsa.Stamp(Convert.FromBase64String(Arg(call, "data") ?? string.Empty), users);
                return Reply(call, "ts", Convert.ToBase64String(token));
            }
            if (call.NamespaceURI == Documents.ProgramNs) return documents.Dispatch(call);
            throw new SoapFault("Nieznana operacja: " + call.LocalName);
        }

        /// <summary>
        /// The text of a request's parameter, or null when it is missing or nil.
        /// </summary>
        public static string Arg(XmlElement call, string name)
        {
            foreach (XmlNode node in call.ChildNodes)
            {
                XmlElement e = node as XmlElement;
                if (e != null && e.LocalName == name)
                    return e.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance") == "true" ? null : e.InnerText;
            }
            return null;
        }

        public static string Reply(XmlElement call, string resultName, string value)
        {
            return "<" + call.LocalName + "Response xmlns=\"" + call.NamespaceURI + "\"><" + resultName + ">" + Escape(value) + "</" + resultName + "></" + call.LocalName + "Response>";
        }

        private static string Envelope(string body)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><s:Envelope xmlns:s=\"" + SoapNs + "\"><s:Body>" + body + "</s:Body></s:Envelope>";
        }

        public static string Escape(string value)
        {
            return System.Security.SecurityElement.Escape(value ?? string.Empty);
        }

        private static XmlElement FirstElement(XmlNode parent)
        {
            if (parent == null) return null;
            foreach (XmlNode node in parent.ChildNodes)
                if (node is XmlElement) return (XmlElement)node;
            return null;
        }
    }
}
