using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace Gm24Service
{
    /// <summary>
    /// The program's side of the service (namespace http://telronor.pl/GM24IntegrationService): documents sent with
    /// GenerateAndSend are checked, kept (their envelope as DataDir/id.xml, listed in DataDir/index.txt) and followed
    /// by GetSentDocumentsStatus. An e-mail document counts as delivered, one on paper as sent.
    /// </summary>
    class Documents
    {
        public const string ProgramNs = "http://telronor.pl/GM24IntegrationService";

        private class Document
        {
            public string Id, Login, Identifier, Channel;
            public DateTime Sent;
        }

        private readonly string dir;
        private readonly Users users;
        private readonly List<Document> kept = new List<Document>();

        public Documents(string dir, Users users)
        {
            this.dir = dir;
            this.users = users;
            Directory.CreateDirectory(dir);
            string index = Path.Combine(dir, "index.txt");
            if (File.Exists(index))
                foreach (string line in File.ReadAllLines(index))
                {
                    string[] f = line.Split(';');
                    kept.Add(new Document { Id = f[0], Login = f[1], Identifier = f[2], Channel = f[3], Sent = DateTime.ParseExact(f[4], "yyyy-MM-dd", null) });
                }
        }

        public string Dispatch(XmlElement call)
        {
            string login = Service.Arg(call, "login");
            if (!users.Check(login, Service.Arg(call, "password"))) throw new SoapFault("Zły login lub hasło");
            switch (call.LocalName)
            {
                case "GenerateAndSend":
                    return Service.Reply(call, "GenerateAndSendResult", Keep(login, Service.Arg(call, "xml"), Service.Arg(call, "deliveryMethodCode")));
                case "GetSentDocumentsStatus":
                    return Service.Reply(call, "GetSentDocumentsStatusResult", Statuses(login, Service.Arg(call, "sourceID")));
                default:
                    throw new SoapFault("Nieznana operacja: " + call.LocalName);
            }
        }

        private string Keep(string login, string xml, string deliveryMethod)
        {
            XmlDocument envelope = new XmlDocument();
            try
            {
                envelope.LoadXml(xml ?? string.Empty);
            }
            catch (XmlException x)
            {
                throw new SoapFault("Dokument nie jest poprawnym XML: " + x.Message);
            }
            if (Text(envelope, "/Dokument/Szablon").Length == 0) throw new SoapFault("Dokument nie ma szablonu");
            string identifier = Text(envelope, "/Dokument/Metadane/Identyfikator");
            if (identifier.Length == 0) throw new SoapFault("Dokument nie ma identyfikatora");
            string email = Text(envelope, "/Dokument/Metadane/Odbiorca/Email");
            string address = Text(envelope, "/Dokument/Metadane/Odbiorca/Adres/Adres");
            if (email.Length == 0 && address.Length == 0) throw new SoapFault("Dokument nie ma odbiorcy (e-mail ani adres)");

            Document document = new Document
            {
                Id = Guid.NewGuid().ToString(),
                Login = login,
                Identifier = identifier,
                Channel = email.Length == 0 || deliveryMethod == "POCZTA" ? "papier" : "email",
                Sent = DateTime.Today
            };
            File.WriteAllText(Path.Combine(dir, document.Id + ".xml"), xml, Encoding.UTF8);
            lock (kept)
            {
                kept.Add(document);
                File.AppendAllText(Path.Combine(dir, "index.txt"), string.Join(";", document.Id, login, identifier, document.Channel, document.Sent.ToString("yyyy-MM-dd")) + "\n");
            }
            return document.Id;
        }

        private string Statuses(string login, string identifier)
        {
            StringBuilder sb = new StringBuilder("<Statusy>");
            lock (kept)
                foreach (Document d in kept.Where(d => d.Login == login && (string.IsNullOrEmpty(identifier) || d.Identifier == identifier)))
                    sb.Append("<Dokument><Identyfikator>").Append(Service.Escape(d.Identifier)).Append("</Identyfikator><Status>")
                      .Append(d.Channel == "email" ? "05" : "03").Append("</Status><Data>").Append(d.Sent.ToString("yyyy-MM-dd")).Append("</Data></Dokument>");
            return sb.Append("</Statusy>").ToString();
        }

        private static string Text(XmlDocument document, string path)
        {
            XmlNode node = document.SelectSingleNode(path);
            return node == null ? string.Empty : node.InnerText.Trim();
        }
    }
}
