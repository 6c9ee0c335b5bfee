using System;
using System.Runtime.InteropServices;

namespace PELDARIX
{
    /// <summary>
    /// CryptoAPI calls that put the PIN on a hardware key's provider before it signs.
    /// </summary>
    internal static class SafeNativeMethods
    {
        [Flags]
        internal enum CryptContextFlags : uint
        {
            Silent = 0x40
        }

        internal enum CryptParameter : uint
        {
            KeyExchangePin = 32
        }

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern bool CryptAcquireContext(ref IntPtr hProv, string pszContainer, string pszProvider, int dwProvType, CryptContextFlags dwFlags);

        [DllImport("advapi32.dll", SetLastError = true)]
        internal static extern bool CryptSetProvParam(IntPtr hProv, CryptParameter dwParam, byte[] pbData, uint dwFlags);

        [DllImport("advapi32.dll", SetLastError = true)]
        internal static extern bool CryptReleaseContext(IntPtr hProv, uint dwFlags);
    }
}
