using System;
using System.Reflection;
using System.Configuration;

namespace PELDARIX
{
    /// <summary>
    /// Reads the HidePIN flag and the ServiceUrl address once from the config file that sits beside this assembly, not the
    /// host application's config.
    /// </summary>
    internal static class DirectorySignerConfig
    {
        private static bool? m_hidePIN = null;

        internal static bool HidePIN
        {
            get
            {
                // Once a value is cached, the config file is never read again, so an edit takes
                // effect only after the process restarts.
                if (m_hidePIN != null)
                    return (bool)m_hidePIN;

                // Set to false before the read, so a missing key, an unparsable value or any
                // exception leaves the cached result at false.
                m_hidePIN = false;

                try
                {
                    KeyValueConfigurationElement cfgHidePIN = Setting("HidePIN");
                    if (cfgHidePIN != null)
                    {
                        bool v = false;
                        if (bool.TryParse(cfgHidePIN.Value, out v))
                            m_hidePIN = v;
                    }
                }
                catch (Exception)
                {
                    // Exception during config access
                }
                return (bool)m_hidePIN;
            }
        }

        private static string m_serviceUrl = null;

        /// <summary>
        /// The TelroNor service address; empty when the key is missing, and then the proxy keeps its own.
        /// </summary>
        internal static string ServiceUrl
        {
            get
            {
                if (m_serviceUrl != null)
                    return m_serviceUrl;

                m_serviceUrl = string.Empty;
                try
                {
                    KeyValueConfigurationElement cfgServiceUrl = Setting("ServiceUrl");
                    if (cfgServiceUrl != null)
                        m_serviceUrl = cfgServiceUrl.Value;
                }
                catch (Exception)
                {
                    // Exception during config access
                }
                return m_serviceUrl;
            }
        }

        private static KeyValueConfigurationElement Setting(string key)
        {
            // OpenExeConfiguration with the assembly path finds the assembly's own .config
            // file, which matters when a COM host loads this DLL.
            Configuration cfg = System.Configuration.ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
            AppSettingsSection cfgAppSettings = (AppSettingsSection)cfg.GetSection("appSettings");
            return cfgAppSettings.Settings[key];
        }
    }
}
