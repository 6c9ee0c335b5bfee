using System;
using System.IO;

namespace MelroRel
{
    /// <summary>
    /// The log of the unattended modes: the day's file under logPath and, with LogDoBazy, cdn.PS_GP_Logi.
    /// </summary>
    static class Log
    {
        public static void LogMessage(string message)
        {
            if (!string.IsNullOrEmpty(Ustawienia.logPath)) Directory.CreateDirectory(Ustawienia.logPath.TrimEnd('\\', '/'));
            Ustawienia.Logger(message);
            Ustawienia.dodajLogDoBazy(Environment.UserName, message);
        }
    }
}
