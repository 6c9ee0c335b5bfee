using System;

namespace PELDARIX
{
    class DirectorySignerException : Exception
    {
        /// <summary>
        /// Message and HResult come from the same code, so COM callers see both the text and a
        /// distinguishable error number.
        /// </summary>
        public DirectorySignerException(int error, params object[] info) : base(MsgFromError(error, info))
        {
            // HResult is 0xA0000000 plus the code, which sets the high bit so it reads as a
            // failure HRESULT. unchecked lets the uint become a negative int, e.g. code 3 gives
            // 0xA0000003.
            HResult = unchecked((int)0xA0000000) + error;
        }

        /// <summary>
        /// The info values fill the {0} and {1} placeholders in order. SIGN_LEN needs two values,
        /// or string.Format throws a FormatException.
        /// </summary>
        public static string MsgFromError(int error, params object[] info)
        {
            switch(error)
            {
                case DirectorySignerError.MISSING_PIN:
                    return "Brak PIN'u";
                case DirectorySignerError.LOGIN_PASSWORD:
                    return "Zły login lub hasło do systemu telronor";

                case DirectorySignerError.FILE_NOT_EXISTS:
                    // When info has fewer items than the message has placeholders, string.Format
                    // throws instead of returning a message.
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
                    return string.Format("Komponent nie zalogowany do systemu telronor", info);
                case DirectorySignerError.NO_ACCESS:
                    return string.Format("Brak uprawnień do systemu telronor", info);
                case DirectorySignerError.NO_SIGNATURE:
                    return string.Format("Podpis jest pusty");
                case DirectorySignerError.SIGN_LEN:
                    return string.Format("Zła długość podpisu {0} > {1}", info);
                case DirectorySignerError.ALREADY_SIGNED:
                    return string.Format("Dokument już podpisany");
                case DirectorySignerError.OFFLINE_UNSUPPORTED:
                    return string.Format("Funkcja nie supportowana w trybie offline");
                case DirectorySignerError.QUEUE_CLOSED:
                    return string.Format("Kolejka zamknięta");
                case DirectorySignerError.NO_DATA:
                    return string.Format("Brak danych");

                // Any code not listed here gets the generic text "Error", but HResult still
                // carries the code.
                default:
                    break;
            }

            return "Error";
        }

    }
}
