using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Konfigurator
{
    /// <summary>
    /// Keeps Setup.xml encrypted in place (Windows data protection, current user); it is decrypted only while the
    /// program reads it. A file that is not encrypted yet is left as it is by DecryptFile and encrypted by EncryptFile.
    /// </summary>
    public static class CreateConfigFile
    {
        private static readonly byte[] Marker = Encoding.ASCII.GetBytes("XL2TN-DPAPI1");

        public static void EncryptFile(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            if (IsEncrypted(data)) return;
            byte[] encrypted = ProtectedData.Protect(data, Marker, DataProtectionScope.CurrentUser);
            File.WriteAllBytes(path, Marker.Concat(encrypted).ToArray());
        }

        public static void DecryptFile(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            if (!IsEncrypted(data)) return;
            File.WriteAllBytes(path, ProtectedData.Unprotect(data.Skip(Marker.Length).ToArray(), Marker, DataProtectionScope.CurrentUser));
        }

        private static bool IsEncrypted(byte[] data)
        {
            return data.Length >= Marker.Length && data.Take(Marker.Length).SequenceEqual(Marker);
        }
    }
}
