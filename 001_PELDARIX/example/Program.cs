using System;
using System.IO;
using PELDARIX;

namespace PeldarixExample
{
    /// <summary>
    /// Uses DirectorySigner the way a COM caller does: log in, set the PIN of a certificate from the store,
    /// sign a PDF in place with a timestamp, merge it with itself, and print each result code.
    /// Usage: PeldarixExample file.pdf [login password [pin]]
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: PeldarixExample file.pdf [login password [pin]]");
                return 2;
            }
            string file = Path.GetFullPath(args[0]);
            string login = args.Length > 2 ? args[1] : "demo";
            string password = args.Length > 2 ? args[2] : "demo123";
            string pin = args.Length > 3 ? args[3] : string.Empty;

            DirectorySigner signer = new DirectorySigner();
            Console.WriteLine("GetVersion:       {0}", signer.GetVersion());
            Console.WriteLine("iAuthenticate:    {0}", signer.iAuthenticate(login, password));

            object certificates = signer.iGetCertificates();
            string[,] table = certificates as string[,];
            if (table == null || table.GetLength(0) == 0)
            {
                Console.WriteLine("iGetCertificates: {0}", table == null ? certificates : "no certificate for signing");
                return 1;
            }
            Console.WriteLine("iGetCertificates: {0} ({1}, valid to {2})", table[0, 1], table[0, 0], table[0, 3]);

            Console.WriteLine("iSetPin:          {0}", signer.iSetPin(table[0, 0], pin));
            int signed = signer.iSignDocument(file, true);
            Console.WriteLine("iSignDocument:    {0}", signed);

            string merged = Path.ChangeExtension(file, ".merged.pdf");
            int mergedRc = signer.iMergePDFs(file, file, merged);
            Console.WriteLine("iMergePDFs:       {0} ({1})", mergedRc, merged);
            return signed == 0 && mergedRc == 0 ? 0 : 1;
        }
    }
}
