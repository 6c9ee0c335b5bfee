/*
 * Signs PDF documents with a certificate from the Windows certificate stores by embedding a
 * detached CMS signature in the PDF, optionally extended with a timestamp token fetched from a web
 * service; it also lists signing certificates and merges PDFs. There are two signing paths. The
 * serial-number path, SignBytes, SignFiles and the Stream overload of SignStream, finds the
 * certificate, resolves its key container, sets a PIN when one is given and signs in one call. The
 * other path calls GetCertAndProviderSetPIN once, then the SignFile overloads or the PdfReader
 * overload of SignStream any number of times, and finally ReleaseProvider. Both paths reserve a
 * fixed gap in the PDF, sign the bytes around it, optionally timestamp the result, then pad it and
 * write it into the gap. The static key and iv encrypt the credentials sent to the timestamp
 * service, and the static dictionary caches key container details per certificate thumbprint.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Asn1.Ess;
using Org.BouncyCastle.Cms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Digests;
using System.Security.Cryptography.Pkcs;

namespace PELDARIX
{
    /// <summary>
    /// Holds only static members; the state shared between calls is the derived key and iv and the
    /// key container cache, which lasts for the life of the process.
    /// </summary>
    class Factory
    {
        #region private variables

        // key and iv for aes encrypt login and password to tsa
        private static PasswordDeriveBytes p = new PasswordDeriveBytes(new byte[32] /* KEY_SEED_PLACEHOLDER */,
                    null, "SHA1", 3);

        /// <summary>
        /// Static field initializers run in textual order, so p exists before these two lines run;
        /// the first 32 derived bytes become the key.
        /// </summary>
        private static byte[] key = p.GetBytes(32);
        /// <summary>
        /// GetBytes continues from where the previous call stopped, so the iv is the next 16 bytes
        /// of the same stream, and swapping these two lines would change both values.
        /// </summary>
        private static byte[] iv = p.GetBytes(16);

        /// <summary>
        /// Copies the three CSP fields into plain values so they remain usable after the
        /// RSACryptoServiceProvider they came from is disposed in GetKeyContainer.
        /// </summary>
        private class KeyContainerNameInfo
        {
            public string KeyContainerName;
            public string ProviderName;
            public int ProviderType;

            public KeyContainerNameInfo(CspKeyContainerInfo info)
            {
                KeyContainerName = info.KeyContainerName;
                ProviderName = info.ProviderName;
                ProviderType = info.ProviderType;
            }
        }

        // dictionary that store key container name informations
        // this is there in order to support cert stores that can timeout (etoken)
        private static Dictionary<string, KeyContainerNameInfo> KeyContainerNames = new Dictionary<string, KeyContainerNameInfo>();

        #endregion

        #region public methods

        // signs bytes array and returns signed file as byte[]
        public static byte[] SignBytes(byte[] bytes, string sn, byte[] pin, string login, string password, bool timestamp)
        {
            // Runs the PDF signing between two memory streams; MemoryStream.ToArray still returns
            // the contents even if the stamper has closed the output stream.
            using (MemoryStream inStream = new MemoryStream(bytes))
            using (MemoryStream outStream = new MemoryStream())
            {
                SignStream(inStream, outStream, sn, pin, login, password, timestamp);
                return outStream.ToArray();
            }
        }

        // signs files and replace them with signed ones
        public static void SignFiles(string[] fileCollection, string sn, byte[] pin, string login, string password, bool timestamp)
        {
            // Maps each original path to its temporary signed copy; Add throws ArgumentException
            // if the same path appears twice, and the finally block still removes the temporary
            // files created before that point.
            Dictionary<string, string> tempCollection = new Dictionary<string, string>();
            // sign one file at the time and replace it after sucessfull signing
            // this way if the signing process failes, we have not destroyed any file
            try
            {
                foreach (string inFile in fileCollection)
                {
                    // The existence check is made per file, so files earlier in the list may
                    // already be signed into temporary files, but no original has been overwritten
                    // yet.
                    if (!System.IO.File.Exists(inFile))
                        throw new DirectorySignerException(DirectorySignerError.FILE_NOT_EXISTS, inFile);

                    // The temporary copy sits next to the original with a GUID suffix, so "a.pdf"
                    // is written as "a.pdf.<guid>".
                    string tempFile = inFile + "." + Guid.NewGuid().ToString();
                    // The pair is recorded before the file is created, so a temporary file left
                    // half written by a failed signing is still deleted in the finally block.
                    tempCollection.Add(inFile, tempFile);
                    // The original is only opened for reading here; it is overwritten later, by
                    // the copy loop, and only after every file in the list has been signed.
                    using (Stream inStream = System.IO.File.OpenRead(inFile))
                    using (Stream outStream = System.IO.File.Create(tempFile))
                        SignStream(inStream, outStream, sn, pin, login, password, timestamp);
                }

                // copy all files after sucessfull signing
                foreach (KeyValuePair<string, string> pair in tempCollection)
                    System.IO.File.Copy(pair.Value, pair.Key, true);
            }
            finally
            {
                // delete all temp files
                foreach (string file in tempCollection.Values)
                    if (System.IO.File.Exists(file))
                        System.IO.File.Delete(file);
            }
        }

        // signs pdf stream and writes it to Stream signedPdf
        public static void SignStream(Stream originalPdf, Stream signedPdf, string sn, byte[] pin, string login, string password, bool timestamp)
        {
            // Trace.Enter is paired with the Trace.Exit in the finally block, so the trace is
            // closed even when signing throws.
            try
            {
                Trace.Enter();

                // get cert and convert it to bouncy
                X509Certificate2 cert = CertFromSN(sn);
                // CertFromSN returns null rather than throwing when neither store has the serial
                // number.
                if (cert == null)
                    throw new DirectorySignerException(DirectorySignerError.USER_CERT_NOT_FOUND, sn);
                Trace.Info("certificate sn={0}", sn);

                X509CertificateParser parser = new X509CertificateParser();
                // The certificate is also parsed into BouncyCastle form because SetCrypto,
                // GetSubjectFields and the signing-certificate attribute below take that type; the
                // chain holds only the signer certificate.
                Org.BouncyCastle.X509.X509Certificate[] certificates = { parser.ReadCertificate(cert.RawData) };

                // open pdf reader
                iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(originalPdf);
                // Becomes the append argument of CreateSignature; when the document already has
                // signatures, the new one is added as an incremental update, so the bytes that
                // earlier signatures cover stay unchanged.
                bool certification = false;

                // check if pdf is already signed
                // if so, allow multiple signing
                iTextSharp.text.pdf.AcroFields af = reader.AcroFields;
                if (af.GetSignatureNames().Count > 0)
                    certification = true;

                // create stamper
                iTextSharp.text.pdf.PdfStamper stp = iTextSharp.text.pdf.PdfStamper.CreateSignature(reader, signedPdf, '\0', null, certification);
                iTextSharp.text.pdf.PdfSignatureAppearance sap = stp.SignatureAppearance;
                // This single timestamp is reused for the /M entry and the CMS signing-time
                // attribute, so both record the same instant.
                sap.SignDate = DateTime.Now;
                // No private key is given to iText; the signature bytes are computed below with
                // SignedCms and inserted later through Close.
                sap.SetCrypto(null, certificates, null, null);

                // The adbe.pkcs7.detached subfilter means the Contents entry holds a CMS signature
                // over the document's byte ranges without embedding those bytes.
                iTextSharp.text.pdf.PdfSignature dic = new iTextSharp.text.pdf.PdfSignature(iTextSharp.text.pdf.PdfName.AdobePpklite, iTextSharp.text.pdf.PdfName.AdbePkcs7Detached);
                dic.Date = new iTextSharp.text.pdf.PdfDate(sap.SignDate);
                dic.Name = iTextSharp.text.pdf.PdfPkcs7.GetSubjectFields(certificates[0]).GetField("CN");
                sap.CryptoDictionary = dic;

                // Reserves 8000 bytes for the CMS blob; the Contents entry is written as hex, so
                // the gap is 8000 * 2 + 2 = 16002 characters, which covers two digits per byte
                // plus the enclosing angle brackets.
                int contentEstimated = 8000;
                System.util.NullValueDictionary<PdfName, int> exc = new System.util.NullValueDictionary<PdfName, int>();
                exc.Add(iTextSharp.text.pdf.PdfName.Contents, contentEstimated * 2 + 2);
                // PreClose writes the document with the Contents value left as a placeholder of
                // that size, which must later be filled with exactly that many bytes.
                sap.PreClose(exc);

                // RangeStream returns every output byte except the reserved Contents gap; it is
                // copied in 8192-byte chunks into data, which is the content that gets signed.
                Stream s = sap.RangeStream;
                MemoryStream ss = new MemoryStream();
                byte[] buf = new byte[8192];
                int n;
                while ((n = s.Read(buf, 0, buf.Length)) > 0)
                    ss.Write(buf, 0, n);

                byte[] data = ss.ToArray();
                byte[] p7Byte = null;
                IntPtr providerHandle = IntPtr.Zero;

                Trace.Info("get KeyContainerName");
                string keyContainerName, providerName;
                int providerType;
                // Runs before the inner try, so a certificate without a private key fails here
                // with NO_PRIVATEKEY_FOR_CERT before any provider handle is opened.
                GetKeyContainer(cert, out keyContainerName, out providerName, out providerType);
                try
                {
                    // software keys are signed silently, hardware keys may need the pin
                    bool hardwareDevice = true;
                    if (cert.HasPrivateKey)
                    {
                        RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)cert.PrivateKey;
                        hardwareDevice = rsa.CspKeyContainerInfo.HardwareDevice;
                    }

                    // A CryptoAPI handle is opened only for hardware keys with a non-empty PIN;
                    // the Silent flag asks the provider not to show any UI, and a failure raises
                    // the last Win32 error as a CryptographicException.
                    if (hardwareDevice && pin != null && pin.Length > 0)
                    {
                        Trace.Info("acquire context");
                        if (!SafeNativeMethods.CryptAcquireContext(ref providerHandle, keyContainerName, providerName, providerType, SafeNativeMethods.CryptContextFlags.Silent))
                            throw new CryptographicException(Marshal.GetLastWin32Error());

                        Trace.Info("set pin");
                        // The PIN bytes go to the provider unchanged, so the caller decides their
                        // encoding; the handle stays open until the finally block, after
                        // ComputeSignature has run.
                        if (!SafeNativeMethods.CryptSetProvParam(providerHandle, SafeNativeMethods.CryptParameter.KeyExchangePin, pin, 0u))
                            throw new CryptographicException(Marshal.GetLastWin32Error());
                    }

                    ContentInfo content = new ContentInfo(data);
                    // Detached mode keeps the byte ranges out of the encoded CMS, which matches
                    // the subfilter set in the signature dictionary.
                    SignedCms signedCms = new SignedCms(content, true);
                    CmsSigner signer = new CmsSigner(cert);
                    // Only the end certificate is included, without its chain, which helps keep
                    // the encoded signature within the 8000-byte reservation.
                    signer.IncludeOption = X509IncludeOption.EndCertOnly;
                    signer.SignedAttributes.Add(new Pkcs9SigningTime(sap.SignDate));

                    // signing certificate attribute
                    IDigest digest = new Sha1Digest();
                    byte[] certBytes = certificates[0].GetEncoded();
                    digest.BlockUpdate(certBytes, 0, certBytes.Length);
                    byte[] certHash = new byte[digest.GetDigestSize()];
                    digest.DoFinal(certHash, 0);

                    GeneralNames issuerNames = new GeneralNames(new GeneralName(certificates[0].IssuerDN));
                    IssuerSerial issuerSerial = new IssuerSerial(issuerNames, new DerInteger(certificates[0].SerialNumber));
                    EssCertID essCertId = new EssCertID(certHash, issuerSerial);
                    SigningCertificate signingCertificate = new SigningCertificate(essCertId);
                    Pkcs9AttributeObject signingCertificateAttribute = new Pkcs9AttributeObject("1.2.840.113549.1.9.16.2.12", signingCertificate.GetDerEncoded());
                    signer.SignedAttributes.Add(signingCertificateAttribute);

                    if (hardwareDevice)
                        signedCms.ComputeSignature(signer);
                    else
                        signedCms.ComputeSignature(signer, false);

                    // Encode returns the DER SignedData, which is the value later placed in the
                    // Contents gap.
                    p7Byte = signedCms.Encode();
                }
                finally
                {
                    // Releasing the handle in finally frees it even when acquiring the PIN or
                    // signing throws.
                    if (providerHandle != IntPtr.Zero)
                        SafeNativeMethods.CryptReleaseContext(providerHandle, 0);
                }

                if (p7Byte == null)
                    throw new DirectorySignerException(DirectorySignerError.NO_SIGNATURE);

                // GetTimeStamp re-encodes the CMS with a token added, so the result grows; for
                // that reason the size is checked only after this step.
                if (timestamp)
                    p7Byte = GetTimeStamp(p7Byte, login, password);

                // The blob must fit the space reserved by PreClose; a 9000-byte result throws
                // SIGN_LEN with 9000 and 8000, and nothing retries with a larger gap.
                if (p7Byte.Length > contentEstimated)
                    throw new DirectorySignerException(DirectorySignerError.SIGN_LEN, p7Byte.Length, contentEstimated);

                // pad the signature to the size of the embedded signature
                byte[] paddedSignature = new byte[contentEstimated];
                Array.Copy(p7Byte, 0, paddedSignature, 0, p7Byte.Length);

                // save signature
                PdfString outp = new PdfString(paddedSignature).SetHexWriting(true);
                PdfDictionary dic2 = new PdfDictionary();
                dic2.Put(iTextSharp.text.pdf.PdfName.Contents, outp);
                // Close writes the hex string into the gap and completes the output; the gap size
                // fixed in PreClose cannot change at this point.
                sap.Close(dic2);
            }
            finally
            {
                Trace.Exit();
            }
        }

        // returns certificates sorted by validity, latest first
        public static string[,] CertificateTable()
        {
            // The view is sorted ascending by the DateTime column Valid, which holds NotAfter, so
            // the loop reads it from the last index backwards.
            DataSet ds = CertificateList();
            DataView view = ds.Tables[0].DefaultView;
            view.Sort = "Valid";

            // The rows hold serial number, subject, issuer and the formatted expiry; the Store
            // column is dropped. Rows.Count equals view.Count here because the view has no filter.
            string[,] result = new string[view.Table.Rows.Count, 4];
            int row = 0;
            // With three certificates expiring in the order A, B, C, the sorted view holds A, B,
            // C; index starts at 2, so result holds C, B, A.
            int index = view.Count - 1;
            while (row < view.Count)
            {
                DataRow dataRow = view[index].Row;
                result[row, 0] = dataRow[0].ToString();
                result[row, 1] = dataRow[1].ToString();
                result[row, 2] = dataRow[2].ToString();
                result[row, 3] = ((DateTime)dataRow[3]).ToString("yyyy-MM-dd HH:mm");
                row++;
                index--;
            }
            return result;
        }

        // returns certificates usable for signing from user and machine stores
        public static DataSet CertificateList()
        {
            // Typing Valid as DateTime makes CertificateTable sort by date instead of by text.
            DataSet ds = new DataSet();
            DataTable tbl = ds.Tables.Add("Certificates");
            tbl.Columns.Add("SN");
            tbl.Columns.Add("Subject");
            tbl.Columns.Add("Issuer");
            tbl.Columns.Add("Valid").DataType = typeof(DateTime);
            tbl.Columns.Add("Store");

            // X509Store created from a location alone opens the personal (My) store, and the same
            // certificate found in both locations yields two rows labelled "User" and "Computer".
            X509Store store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            foreach (X509Certificate2 c in store.Certificates)
                Cert2Table(tbl, c, "User");
            store.Close();

            store = new X509Store(StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);
            foreach (X509Certificate2 c in store.Certificates)
                Cert2Table(tbl, c, "Computer");
            store.Close();

            return ds;
        }

        // finds certificate and sets pin on its provider; release the handle with ReleaseProvider
        public static void GetCertAndProviderSetPIN(string sn, byte[] pin, out X509Certificate2 certificate, out Org.BouncyCastle.X509.X509Certificate[] certificates, out IntPtr providerHandle, out bool hardwareDevice)
        {
            // The out values are cleared first, so providerHandle is zero unless
            // CryptAcquireContext succeeds below.
            providerHandle = IntPtr.Zero;
            certificate = null;
            certificates = null;
            try
            {
                try
                {
                    Trace.Enter();

                    certificate = CertFromSN(sn);
                    if (certificate == null)
                        throw new DirectorySignerException(DirectorySignerError.USER_CERT_NOT_FOUND, sn);
                    Trace.Info("certificate sn={0}", sn);

                    X509CertificateParser parser = new X509CertificateParser();
                    certificates = new Org.BouncyCastle.X509.X509Certificate[] { parser.ReadCertificate(certificate.RawData) };

                    Trace.Info("get KeyContainerName");
                    string keyContainerName, providerName;
                    int providerType;
                    GetKeyContainer(certificate, out keyContainerName, out providerName, out providerType);

                    // The caller gets this flag and must pass it to SignFile or SignStream so they
                    // choose the same ComputeSignature overload as the serial-number path.
                    hardwareDevice = true;
                    if (certificate.HasPrivateKey)
                    {
                        RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)certificate.PrivateKey;
                        hardwareDevice = rsa.CspKeyContainerInfo.HardwareDevice;
                    }

                    // On success the handle with the PIN set stays open and belongs to the caller,
                    // who releases it with ReleaseProvider after the signing calls.
                    if (hardwareDevice && pin != null && pin.Length > 0)
                    {
                        Trace.Info("acquire context");
                        if (!SafeNativeMethods.CryptAcquireContext(ref providerHandle, keyContainerName, providerName, providerType, SafeNativeMethods.CryptContextFlags.Silent))
                            throw new CryptographicException(Marshal.GetLastWin32Error());

                        Trace.Info("set pin");
                        if (!SafeNativeMethods.CryptSetProvParam(providerHandle, SafeNativeMethods.CryptParameter.KeyExchangePin, pin, 0u))
                            throw new CryptographicException(Marshal.GetLastWin32Error());
                    }
                }
                catch (Exception)
                {
                    // On any failure the handle is released and zeroed before the exception is
                    // rethrown, so the caller owns a handle only after a normal return.
                    ReleaseProvider(ref providerHandle);
                    throw;
                }
            }
            finally
            {
                Trace.Exit();
            }
        }

        /// <summary>
        /// Zeroing the handle through ref makes a second call do nothing instead of releasing the
        /// same context twice.
        /// </summary>
        public static void ReleaseProvider(ref IntPtr providerHandle)
        {
            if (providerHandle != IntPtr.Zero)
                SafeNativeMethods.CryptReleaseContext(providerHandle, 0);
            providerHandle = IntPtr.Zero;
        }

        // signs pdf given as bytes and returns the signed pdf
        public static void SignFile(byte[] inFile, out byte[] outFile, X509Certificate2 cert, Org.BouncyCastle.X509.X509Certificate[] certificates, string login, string password, bool timestamp, bool hardwareDevice)
        {
            // The reader reference is cleared after a successful signing, so the finally block
            // closes it only when signing threw, and any error from that Close is ignored.
            iTextSharp.text.pdf.PdfReader reader = null;
            outFile = null;
            try
            {
                using (MemoryStream outStream = new MemoryStream())
                {
                    reader = new iTextSharp.text.pdf.PdfReader(inFile);
                    SignStream(reader, outStream, cert, certificates, login, password, timestamp, hardwareDevice);
                    outFile = outStream.ToArray();
                }
                reader = null;
            }
            finally
            {
                try
                {
                    if (reader != null)
                        reader.Close();
                }
                catch
                {
                }
            }
        }

        // signs file and replaces it with the signed one
        public static void SignFile(string file, X509Certificate2 cert, Org.BouncyCastle.X509.X509Certificate[] certificates, string login, string password, bool timestamp, bool hardwareDevice)
        {
            if (!System.IO.File.Exists(file))
                throw new DirectorySignerException(DirectorySignerError.FILE_NOT_EXISTS, file);

            // The signed output goes to a GUID-suffixed file beside the original, and File.Replace
            // moves it over the original without keeping a backup.
            string tempFile = file + "." + Guid.NewGuid().ToString();
            iTextSharp.text.pdf.PdfReader reader = null;
            try
            {
                using (Stream outStream = System.IO.File.Create(tempFile))
                {
                    reader = new iTextSharp.text.pdf.PdfReader(file);
                    SignStream(reader, outStream, cert, certificates, login, password, timestamp, hardwareDevice);
                }
                System.IO.File.Replace(tempFile, file, null);
                reader = null;
            }
            finally
            {
                try
                {
                    if (reader != null)
                        reader.Close();
                }
                catch
                {
                }

                // The temporary file still exists only if signing or Replace failed, and in that
                // case it is deleted here.
                if (System.IO.File.Exists(tempFile))
                    System.IO.File.Delete(tempFile);
            }
        }

        // signs pdfReader with already prepared certificate and writes it to Stream signedPdf
        public static void SignStream(iTextSharp.text.pdf.PdfReader reader, Stream signedPdf, X509Certificate2 cert, Org.BouncyCastle.X509.X509Certificate[] certificates, string login, string password, bool timestamp, bool hardwareDevice)
        {
            // Follows the same steps as the Stream overload but uses a certificate, chain and
            // hardware flag prepared by the caller; it opens no provider handle and sets no PIN.
            try
            {
                Trace.Enter();

                bool certification = false;

                // check if pdf is already signed
                // if so, allow multiple signing
                iTextSharp.text.pdf.AcroFields af = reader.AcroFields;
                if (af.GetSignatureNames().Count > 0)
                    certification = true;

                // create stamper
                iTextSharp.text.pdf.PdfStamper stp = iTextSharp.text.pdf.PdfStamper.CreateSignature(reader, signedPdf, '\0', null, certification);
                iTextSharp.text.pdf.PdfSignatureAppearance sap = stp.SignatureAppearance;
                sap.SignDate = DateTime.Now;
                sap.SetCrypto(null, certificates, null, null);

                iTextSharp.text.pdf.PdfSignature dic = new iTextSharp.text.pdf.PdfSignature(iTextSharp.text.pdf.PdfName.AdobePpklite, iTextSharp.text.pdf.PdfName.AdbePkcs7Detached);
                dic.Date = new iTextSharp.text.pdf.PdfDate(sap.SignDate);
                dic.Name = iTextSharp.text.pdf.PdfPkcs7.GetSubjectFields(certificates[0]).GetField("CN");
                sap.CryptoDictionary = dic;

                int contentEstimated = 8000;
                System.util.NullValueDictionary<PdfName, int> exc = new System.util.NullValueDictionary<PdfName, int>();
                exc.Add(iTextSharp.text.pdf.PdfName.Contents, contentEstimated * 2 + 2);
                sap.PreClose(exc);

                Stream s = sap.RangeStream;
                MemoryStream ss = new MemoryStream();
                byte[] buf = new byte[8192];
                int n;
                while ((n = s.Read(buf, 0, buf.Length)) > 0)
                    ss.Write(buf, 0, n);

                byte[] data = ss.ToArray();
                byte[] p7Byte = null;

                ContentInfo content = new ContentInfo(data);
                SignedCms signedCms = new SignedCms(content, true);
                CmsSigner signer = new CmsSigner(cert);
                signer.IncludeOption = X509IncludeOption.EndCertOnly;
                signer.SignedAttributes.Add(new Pkcs9SigningTime(sap.SignDate));

                // signing certificate attribute
                IDigest digest = new Sha1Digest();
                byte[] certBytes = certificates[0].GetEncoded();
                digest.BlockUpdate(certBytes, 0, certBytes.Length);
                byte[] certHash = new byte[digest.GetDigestSize()];
                digest.DoFinal(certHash, 0);

                GeneralNames issuerNames = new GeneralNames(new GeneralName(certificates[0].IssuerDN));
                IssuerSerial issuerSerial = new IssuerSerial(issuerNames, new DerInteger(certificates[0].SerialNumber));
                EssCertID essCertId = new EssCertID(certHash, issuerSerial);
                SigningCertificate signingCertificate = new SigningCertificate(essCertId);
                Pkcs9AttributeObject signingCertificateAttribute = new Pkcs9AttributeObject("1.2.840.113549.1.9.16.2.12", signingCertificate.GetDerEncoded());
                signer.SignedAttributes.Add(signingCertificateAttribute);

                if (hardwareDevice)
                    signedCms.ComputeSignature(signer);
                else
                    signedCms.ComputeSignature(signer, false);

                p7Byte = signedCms.Encode();

                // GetTimeStamp below expects a CMS with at least one signer, which is what
                // SignedCms.Encode produces here.
                if (p7Byte == null)
                    throw new DirectorySignerException(DirectorySignerError.NO_SIGNATURE);

                if (timestamp)
                    p7Byte = GetTimeStamp(p7Byte, login, password);

                if (p7Byte.Length > contentEstimated)
                    throw new DirectorySignerException(DirectorySignerError.SIGN_LEN, p7Byte.Length, contentEstimated);

                // pad the signature to the size of the embedded signature
                byte[] paddedSignature = new byte[contentEstimated];
                Array.Copy(p7Byte, 0, paddedSignature, 0, p7Byte.Length);

                // save signature
                PdfString outp = new PdfString(paddedSignature).SetHexWriting(true);
                PdfDictionary dic2 = new PdfDictionary();
                dic2.Put(iTextSharp.text.pdf.PdfName.Contents, outp);
                sap.Close(dic2);
            }
            finally
            {
                Trace.Exit();
            }
        }

        // merges pdf files into one output file
        public static void MergeFiles(string[] files, string output)
        {
            // The merged PDF is built in memory and written to output only after the document
            // closes without an exception, so a failing input leaves the output file untouched.
            using (MemoryStream outStream = new MemoryStream())
            {
                iTextSharp.text.Document document = new iTextSharp.text.Document();
                try
                {
                    iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, outStream);
                    document.Open();
                    iTextSharp.text.pdf.PdfContentByte cb = writer.DirectContent;

                    foreach (string file in files)
                    {
                        iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(file);
                        try
                        {
                            int pageCount = reader.NumberOfPages;
                            for (int page = 1; page <= pageCount; page++)
                            {
                                // The size must be set before NewPage so the new page takes the
                                // imported page's rotated dimensions.
                                document.SetPageSize(reader.GetPageSizeWithRotation(page));
                                document.NewPage();
                                iTextSharp.text.pdf.PdfImportedPage importedPage = writer.GetImportedPage(reader, page);
                                int rotation = reader.GetPageRotation(page);
                                // For rotated pages the matrix (0, -1, 1, 0, 0, h) maps a point
                                // (x, y) to (y, h - x); a 612 by 792 page with /Rotate 90 has a
                                // rotated size of 792 by 612, so h is 612 and the content fills 0
                                // to 792 across and 0 to 612 up.
                                if (rotation == 90 || rotation == 270)
                                    cb.AddTemplate(importedPage, 0f, -1f, 1f, 0f, 0f, reader.GetPageSizeWithRotation(page).Height);
                                else
                                    cb.AddTemplate(importedPage, 1f, 0f, 0f, 1f, 0f, 0f);
                            }
                        }
                        finally
                        {
                            reader.Close();
                        }
                    }
                }
                finally
                {
                    document.Close();
                }

                System.IO.File.WriteAllBytes(output, outStream.ToArray());
            }
        }

        /// <summary>
        /// Adds a timestamp token as an unsigned attribute of the CMS signer and returns the
        /// re-encoded SignedData.
        /// </summary>
        private static byte[] GetTimeStamp(byte[] msg, string login, string password)
        {
            try
            {
                Trace.Enter();
                CmsSignedData signedData = new CmsSignedData(msg);
                SignerInformationStore signerInfo = signedData.GetSignerInfos();

                SignerInformation signer = null;
                // Only the first signer is used; a SignedData with no signers leaves signer null,
                // and the next line then throws NullReferenceException.
                foreach (SignerInformation si in signerInfo.GetSigners())
                {
                    signer = si;
                    break;
                }

                // The value hashed is the signature value, not the document, so the token proves
                // that this signature existed at the time it was issued.
                byte[] signerInfoBytes = signer.GetSignature();

                IDigest digest = new Sha1Digest();
                digest.BlockUpdate(signerInfoBytes, 0, signerInfoBytes.Length);
                byte[] digestBytes = new byte[digest.GetDigestSize()];
                digest.DoFinal(digestBytes, 0);

                byte[] received = null;
                using (global::PELDARIX.PELDARIX.GM24IntegrationService service = new global::PELDARIX.PELDARIX.GM24IntegrationService())
                {
                    byte[] loginBytes = System.Text.Encoding.Unicode.GetBytes(login);
                    byte[] passwordBytes = System.Text.Encoding.Unicode.GetBytes(password);
                    // Packet layout: one length byte, the login in UTF-16, one length byte, the
                    // password in UTF-16, then the 20-byte SHA-1 digest; a login of "abc" gives 6
                    // bytes and a leading byte of 6.
                    byte[] data = new byte[2 + loginBytes.Length + passwordBytes.Length + digestBytes.Length];
                    int index = 0;
                    // Convert.ToByte throws OverflowException when a UTF-16 length exceeds 255
                    // bytes, which happens for strings longer than 127 characters; a null login or
                    // password already throws in GetBytes.
                    data[index++] = Convert.ToByte(loginBytes.Length);
                    loginBytes.CopyTo(data, index);
                    index += loginBytes.Length;
                    data[index++] = Convert.ToByte(passwordBytes.Length);
                    passwordBytes.CopyTo(data, index);
                    index += passwordBytes.Length;
                    digestBytes.CopyTo(data, index);

                    // RijndaelManaged defaults to a 128-bit block, CBC mode and PKCS7 padding, and
                    // the 32-byte key gives AES-256 with the static key and iv.
                    using (RijndaelManaged rm = new RijndaelManaged())
                    {
                        rm.Key = key;
                        rm.IV = iv;

                        using (ICryptoTransform encryptor = rm.CreateEncryptor())
                        {
                            byte[] encryptedData = encryptor.TransformFinalBlock(data, 0, data.Length);
                            Trace.Info("before call to tsa");
                            // The service is expected to return a DER-encoded token; the cast
                            // below throws InvalidCastException if the top-level object is not a
                            // SEQUENCE.
                            received = service.DirectorySignerGetTimeStamp(encryptedData);
                            Trace.Info("after call to tsa");
                        }
                    }
                }

                // id-aa-timeStampToken, the unsigned attribute type that holds the token.
                string timeStampTokenOid = "1.2.840.113549.1.9.16.2.14";

                using (Asn1InputStream aIS = new Asn1InputStream(new MemoryStream(received)))
                {
                    // Builds the attribute by hand as SEQUENCE { OID, SET { token } }, and vec
                    // holds that single attribute.
                    Asn1EncodableVector vec = new Asn1EncodableVector();
                    Asn1EncodableVector v2 = new Asn1EncodableVector();
                    v2.Add(new DerObjectIdentifier(timeStampTokenOid));

                    Asn1Sequence seq = (Asn1Sequence)aIS.ReadObject();
                    v2.Add(new DerSet((Asn1Encodable)seq));
                    vec.Add(new DerSequence(v2));

                    Org.BouncyCastle.Asn1.Cms.AttributeTable previousUnsigned = new Org.BouncyCastle.Asn1.Cms.AttributeTable(vec);
                    // ReplaceUnsignedAttributes replaces the whole unsigned set instead of merging
                    // with it, so any earlier unsigned attributes of this signer are dropped.
                    SignerInformation ns = SignerInformation.ReplaceUnsignedAttributes(signer, previousUnsigned);

                    List<SignerInformation> signerList = new List<SignerInformation>();
                    signerList.Add(ns);
                    // The new store holds only the updated signer, so the re-encoded SignedData
                    // contains exactly one signer.
                    signedData = CmsSignedData.ReplaceSigners(signedData, new SignerInformationStore(signerList));
                    return signedData.GetEncoded();
                }
            }
            finally
            {
                Trace.Exit();
            }
        }

        #endregion

        #region private methods

        // find cert with given serial number
        private static X509Certificate2 CertFromSN(String sn)
        {
            // The current user store is searched before the local machine store, so a serial
            // number present in both resolves to the user's certificate.
            X509Certificate2 cert = null;

            // first let's try user location
            X509Store store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            foreach (X509Certificate2 c in store.Certificates)
            {
                // Equals is an ordinal, case-sensitive comparison against SerialNumber, which .NET
                // returns as uppercase hex, so the caller must pass the same form, for example
                // "0A1B" and not "0a1b".
                if (c.SerialNumber.Equals(sn))
                {
                    cert = c;
                    break;
                }
            }
            store.Close();

            // if certificate was found in user location, return it
            if (cert != null)
                return cert;

            // open machine location
            store = new X509Store(StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);
            foreach (X509Certificate2 c in store.Certificates)
            {
                if (c.SerialNumber.Equals(sn))
                {
                    cert = c;
                    break;
                }
            }
            store.Close();

            // return cert, even if null
            return cert;
        }

        // fill collection with certificate informations
        private static void Cert2Table(DataTable tbl, X509Certificate2 cert, string store)
        {
            // A certificate is listed only if it has a KeyUsage extension with NonRepudiation;
            // certificates without that extension are skipped, and exceptions are swallowed so one
            // unreadable certificate does not stop the listing.
            try
            {
                // keep only certs whose key usage allows non repudiation
                bool ok = false;
                foreach (System.Security.Cryptography.X509Certificates.X509Extension ex in cert.Extensions)
                {
                    if (ex is X509KeyUsageExtension)
                    {
                        X509KeyUsageExtension ext = (X509KeyUsageExtension)ex;
                        if ((ext.KeyUsages & X509KeyUsageFlags.NonRepudiation) == X509KeyUsageFlags.NonRepudiation)
                            ok = true;
                    }
                }

                if (ok)
                    tbl.Rows.Add(cert.SerialNumber, cert.Subject, cert.Issuer, cert.NotAfter, store);
            }
            catch (Exception)
            {
            }
        }

        // gets key container informations, cached by certificate thumbprint
        private static void GetKeyContainer(X509Certificate2 cert, out string KeyContainerName, out string ProviderName, out int ProviderType)
        {
            KeyContainerName = null;
            ProviderName = null;
            ProviderType = 0;

            KeyContainerNameInfo info = null;
            // After the first lookup for a thumbprint, later calls return the cached values
            // without reading cert.PrivateKey again.
            if (!KeyContainerNames.TryGetValue(cert.Thumbprint, out info))
            {
                // Disposing the CSP object only releases the managed wrapper; the copied container
                // name, provider name and type are what later calls to CryptAcquireContext need.
                using (RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)cert.PrivateKey)
                {
                    if (rsa == null)
                        throw new DirectorySignerException(DirectorySignerError.NO_PRIVATEKEY_FOR_CERT, cert.SerialNumber);

                    info = new KeyContainerNameInfo(rsa.CspKeyContainerInfo);
                    lock (KeyContainerNames)
                    {
                        // The Add is done under a lock on the dictionary; the TryGetValue above
                        // runs without it.
                        KeyContainerNames.Add(cert.Thumbprint, info);
                    }
                    rsa.Clear();
                }
            }

            if (info == null)
                throw new DirectorySignerException(DirectorySignerError.NO_PRIVATEKEY_FOR_CERT, cert.SerialNumber);

            // The out values are set only after a cache entry has been found or created; every
            // failure path throws before reaching this point.
            KeyContainerName = info.KeyContainerName;
            ProviderName = info.ProviderName;
            ProviderType = info.ProviderType;
        }

        #endregion
    }
}
