/*
 * Defines the numeric error codes and an exception type that carries one of them in both its
 * message and its HResult. MsgFromError maps a code to a Polish message and fills any placeholders
 * from the extra info arguments. The constructor builds the exception's message from that call.
 * Cause gives situation names to ten of the fifteen codes.
 */
using System;

namespace PELDARIX
{
    /// <summary>
    /// Error codes, in the order MsgFromError lists them.
    /// </summary>
    static class DirectorySignerError
    {
        /// <summary>
        /// Codes run from 1 to 15 without gaps. Zero is not a code, so MsgFromError returns "Error"
        /// for it.
        /// </summary>
        public const int MISSING_PIN = 1;
        public const int LOGIN_PASSWORD = 2;
        public const int FILE_NOT_EXISTS = 3;
        public const int USER_CERT_NOT_FOUND = 4;
        public const int DIRECTORY_NOT_EXISTS = 5;
        public const int NO_FILES_IN_DIRECTORY = 6;
        public const int NO_PRIVATEKEY_FOR_CERT = 7;
        public const int NOT_LOGGED_IN = 8;
        public const int NO_ACCESS = 9;
        public const int NO_SIGNATURE = 10;
        public const int SIGN_LEN = 11;
        public const int ALREADY_SIGNED = 12;
        public const int OFFLINE_UNSUPPORTED = 13;
        public const int QUEUE_CLOSED = 14;
        public const int NO_DATA = 15;
    }

    class DirectorySignerException : Exception
    {
        /// <summary>
        /// The causes Signer and ParallelSigner throw, named by situation; each is one of the codes above.
        /// </summary>
        public static class Cause
        {
            /// <summary>
            /// Cause values are aliases, not new numbers. FileNotFound equals 3 and yields the same
            /// message and HResult as FILE_NOT_EXISTS. Codes 4, 7, 10, 11 and 12 have no name here.
            /// </summary>
            public const int FileNotFound = DirectorySignerError.FILE_NOT_EXISTS;
            public const int NoPinSet = DirectorySignerError.MISSING_PIN;
            public const int InvalidLogPass = DirectorySignerError.LOGIN_PASSWORD;
            public const int NotAuthenticated = DirectorySignerError.NOT_LOGGED_IN;
            public const int AuthenticationFailed = DirectorySignerError.NO_ACCESS;
            public const int NotOnline = DirectorySignerError.OFFLINE_UNSUPPORTED;
            public const int DirNotFound = DirectorySignerError.DIRECTORY_NOT_EXISTS;
            public const int DirNoFiles = DirectorySignerError.NO_FILES_IN_DIRECTORY;
            public const int QueueClosed = DirectorySignerError.QUEUE_CLOSED;
            public const int NoFileData = DirectorySignerError.NO_DATA;
        }

        public DirectorySignerException(int error, params object[] info) : base(MsgFromError(error, info))
        {
            // 0xA0000000 sets the HRESULT severity bit and customer bit, and the code is added
            // into the low bits. Error 3 gives 0xA0000003, a negative int that COM callers read as
            // a failure.
            HResult = unchecked((int)0xA0000000) + error;
        }

        public static string MsgFromError(int error, params object[] info)
        {
            // Codes outside 1 to 15 fall through to the default branch and produce the plain
            // "Error" text.
            switch(error)
            {
                case DirectorySignerError.MISSING_PIN:
                    return "Brak PIN'u";
                case DirectorySignerError.LOGIN_PASSWORD:
                    return "Zły login lub hasło do systemu telronor";

                case DirectorySignerError.FILE_NOT_EXISTS:
                    // info is the format argument array, so {0} takes its first element. With an
                    // empty info array string.Format throws FormatException, and that exception
                    // escapes the constructor before this exception is ever created.
                    return string.Format("Plik {0} nie istnieje", info);
                case DirectorySignerError.USER_CERT_NOT_FOUND:
                    return string.Format("Nie odnaleziono Certifikatu {0} w magazynie użytkownika", info);
                case DirectorySignerError.DIRECTORY_NOT_EXISTS:
                    return string.Format("Katalog {0} nie istnieje", info);
                case DirectorySignerError.NO_FILES_IN_DIRECTORY:
                    return string.Format("Katalog {0} jest pusty", info);
                case DirectorySignerError.NO_PRIVATEKEY_FOR_CERT:
                    return string.Format("Certifikat {0} nie posiada klucza prywatnego", info);
                case DirectorySignerError.NOT_LOGGED_IN:
                    // There is no placeholder here, so info elements are ignored and an empty info
                    // array is fine.
                    return string.Format("Komponent nie zalogowany do systemu telronor", info);
                case DirectorySignerError.NO_ACCESS:
                    return string.Format("Brak uprawnień do systemu telronor", info);
                case DirectorySignerError.NO_SIGNATURE:
                    // string.Format with no arguments simply returns the text unchanged.
                    return string.Format("Podpis jest pusty");
                case DirectorySignerError.SIGN_LEN:
                    // Needs two info elements: 300 and 256 give "... 300 > 256". Fewer than two
                    // throws FormatException.
                    return string.Format("Zła długość podpisu {0} > {1}", info);
                case DirectorySignerError.ALREADY_SIGNED:
                    return string.Format("Dokument już podpisany");
                case DirectorySignerError.OFFLINE_UNSUPPORTED:
                    return string.Format("Funkcja nie supportowana w trybie offline");
                case DirectorySignerError.QUEUE_CLOSED:
                    return string.Format("Kolejka zamknięta");
                case DirectorySignerError.NO_DATA:
                    return string.Format("Brak danych");

                default:
                    break;
            }

            return "Error";
        }

    }
}
