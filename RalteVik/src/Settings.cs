using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.Windows.Forms;

namespace RalteVik
{
    /// <summary>
    /// Static wrapper over the executable's appSettings. Each call reopens the config file instead
    /// of keeping a handle open.
    /// </summary>
    public static class Settings
    {
        internal static KeyValueConfigurationCollection m_keyValueCollection = null;
        
        /// <summary>
        /// Reading the application config and encrypting its section
        /// </summary>
        static Settings()
        {
            // Runs on first use. It protects appSettings on disk if it is not protected yet, then
            // loads it without protection into m_keyValueCollection.
            m_keyValueCollection = new KeyValueConfigurationCollection();
            encryptConfigSection("appSettings");
            decryptConfigSection("appSettings");
        }

        /// <summary>
        /// Method to get setting value from the application config
        /// </summary>
        /// <param name="keyName">key whose value is to be obtained</param>
        /// <returns>string</returns>
        internal static string GetSettingValue(String keyName)
        {
            string keyValue = null;
            try
            {
                Configuration appConfiguration = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                ConfigurationManager.RefreshSection("appSettings");
                ConfigurationSection configSection = appConfiguration.GetSection("appSettings");
                // An empty cached collection makes this return null for every key, as it does when
                // the constructor failed to load it.
                if (m_keyValueCollection.Count != 0)
                {
                    if (configSection.SectionInformation.IsProtected)
                        configSection.SectionInformation.UnprotectSection();
                    // A missing key throws NullReferenceException, which is swallowed, so the
                    // caller gets null.
                    keyValue = appConfiguration.AppSettings.Settings[keyName].Value;
                }
            }
            catch (Exception exp)
            {

            }
            return keyValue;
        }

       
        /// <summary>
        /// Add Key and value to the application config file
        /// </summary>
        /// <param name="p_Key">Name of key to be added</param>
        /// <param name="p_Value">string Value</param>
        /// <returns></returns>
        internal static bool AddKeyValueinAppSetting(string p_Key, string p_Value)
        {
            try
            {
                Configuration appConfiguration = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                appConfiguration.AppSettings.Settings.Add(p_Key, p_Value);
                // Settings.Add on an existing key adds the value to it, comma-separated, and does
                // not replace it. Modified mode writes only changed sections.
                appConfiguration.Save(ConfigurationSaveMode.Modified);
                // The cached collection follows the saved settings, so a key added to an empty
                // appSettings reads back through GetSettingValue.
                m_keyValueCollection = appConfiguration.AppSettings.Settings;
                // Refreshing makes later ConfigurationManager reads see the saved file and not the
                // cached section.
                ConfigurationManager.RefreshSection(appConfiguration.AppSettings.SectionInformation.Name);
                return true;
            }
            catch (Exception exp)
            {
                return false;
            }
        }

        /// <summary>
        /// Remove key from the application config file
        /// </summary>
        /// <param name="p_Key">Key to be removed</param>
        /// <returns></returns>
        internal static bool RemoveKeyinAppSetting(string p_Key)
        {
            try
            {
                Configuration appConfiguration = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                appConfiguration.AppSettings.Settings.Remove(p_Key);
                appConfiguration.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection(appConfiguration.AppSettings.SectionInformation.Name);
                return true;
            }
            catch (Exception exp)
            {
                return false;
            }
        }

        /// <summary>
        /// Encrypt information in config file
        /// </summary>
        /// <param name="p_strSectName">SectionName</param>
        /// <returns></returns>
        internal static bool encryptConfigSection(string p_strSectName)
        {
            try
            {

                Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                ConfigurationSection configSect = config.GetSection(p_strSectName);

                if (!configSect.SectionInformation.IsProtected)
                {
                    // Uses the Windows DPAPI provider, so the file can only be decrypted by the
                    // same machine or user context that encrypted it.
                    configSect.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                    // ForceSave makes Save write the section even though none of its values
                    // changed.
                    configSect.SectionInformation.ForceSave = true;
                    config.Save();
                }
            }
            catch (Exception err)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Decrtpt information in config file
        /// </summary>
        /// <param name="p_strSectName"></param>
        /// <returns></returns>
        internal static bool decryptConfigSection(string p_strSectName)
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                ConfigurationSection configSect = config.GetSection(p_strSectName);
                if (configSect.SectionInformation.IsProtected)
                    configSect.SectionInformation.UnprotectSection();
                // The cached collection is replaced by the live settings object of this
                // Configuration instance.
                m_keyValueCollection = config.AppSettings.Settings;
            }
            catch (Exception exp)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Decrtpt information in config file
        /// </summary>
        /// <param name="p_strSectName"></param>
        /// <returns></returns>
        internal static bool decryptConfigSection(string p_strSectName, string p_strExecutablePath)
        {
            // Same as the other overload, but for another executable's config file. It still
            // replaces the shared cached collection.
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(p_strExecutablePath);
                ConfigurationSection configSect = config.GetSection(p_strSectName);
                if (configSect.SectionInformation.IsProtected)
                    configSect.SectionInformation.UnprotectSection();

                m_keyValueCollection = config.AppSettings.Settings;
            }
            catch (Exception exp)
            {
                return false;
            }
            return true;
        }
    }
}
