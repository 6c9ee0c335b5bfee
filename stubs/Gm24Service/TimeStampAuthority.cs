using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.Utilities.Collections;
using Org.BouncyCastle.X509;

namespace Gm24Service
{
    /// <summary>
    /// The service's time-stamping authority: an RSA key and certificate made at start, and RFC 3161 tokens
    /// over the SHA-1 digest that the signer library sends.
    /// </summary>
    class TimeStampAuthority
    {
        private readonly TimeStampTokenGenerator generator;
        private long serial = DateTime.UtcNow.Ticks;

        // The request is encrypted the way the library encrypts it: AES with a key and IV derived from its seed.
        private static readonly byte[] key;
        private static readonly byte[] iv;

        static TimeStampAuthority()
        {
            PasswordDeriveBytes p = new PasswordDeriveBytes(new byte[32], (byte[])null, "SHA1", 3);
            key = p.GetBytes(32);
            iv = p.GetBytes(16);
        }

        public TimeStampAuthority()
        {
            RsaKeyPairGenerator keys = new RsaKeyPairGenerator();
            keys.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            AsymmetricCipherKeyPair pair = keys.GenerateKeyPair();

            X509V3CertificateGenerator cg = new X509V3CertificateGenerator();
            X509Name name = new X509Name("CN=TelroNor TSA stand-in, O=XL2TelroNor test, C=PL");
            cg.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            cg.SetIssuerDN(name);
            cg.SetSubjectDN(name);
            cg.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            cg.SetNotAfter(DateTime.UtcNow.AddYears(10));
            cg.SetPublicKey(pair.Public);
            cg.AddExtension(X509Extensions.ExtendedKeyUsage, true, new ExtendedKeyUsage(KeyPurposeID.id_kp_timeStamping));
            X509Certificate certificate = cg.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private));

            generator = new TimeStampTokenGenerator(pair.Private, certificate, TspAlgorithms.Sha256, "1.2.616.1.113527.2.5.1.1");
            generator.SetCertificates(CollectionUtilities.CreateStore(new List<X509Certificate> { certificate }));
        }

        /// <summary>
        /// Reads [login length][login UTF-16][password length][password UTF-16][SHA-1 digest], checks the login and
        /// answers the DER TimeStampToken over the digest.
        /// </summary>
        public byte[] Stamp(byte[] encrypted, Users users)
        {
            byte[] data;
            try
            {
                using (RijndaelManaged rm = new RijndaelManaged())
                {
                    rm.Key = key;
                    rm.IV = iv;
                    using (ICryptoTransform decryptor = rm.CreateDecryptor())
                        data = decryptor.TransformFinalBlock(encrypted, 0, encrypted.Length);
                }
            }
            catch (CryptographicException)
            {
                throw new SoapFault("Nieprawidłowe żądanie znacznika czasu");
            }

            int index = 0;
            string login = Encoding.Unicode.GetString(data, index + 1, data[index]);
            index += 1 + data[index];
            string password = Encoding.Unicode.GetString(data, index + 1, data[index]);
            index += 1 + data[index];
            byte[] digest = new byte[data.Length - index];
            Array.Copy(data, index, digest, 0, digest.Length);

            if (!users.Check(login, password)) throw new SoapFault("Zły login lub hasło");
            if (digest.Length != 20) throw new SoapFault("Skrót musi mieć 20 bajtów (SHA-1)");

            TimeStampRequestGenerator requests = new TimeStampRequestGenerator();
            requests.SetCertReq(true);
            TimeStampRequest request = requests.Generate(TspAlgorithms.Sha1, digest);
            lock (generator)
                return generator.Generate(request, BigInteger.ValueOf(++serial), DateTime.UtcNow).GetEncoded();
        }
    }
}
