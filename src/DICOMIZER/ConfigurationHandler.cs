/*
 * Keeps two appSettings configurations, a per-user one under the user's application data folder
 * and a shared one under the common application data folder. Each is a copy that is seeded from
 * the executable's own config when it is missing or fails to open. The constructor loads the user
 * copy first and then the shared one, and joins any error text into its out parameter. Setting
 * IsUserLevel chooses which copy the getters, ResetOneSettingValue and Save act on through
 * currentConfig. Until it is set, currentConfig is null: reads then return defaults, while
 * IsKeyExists, writes and Save throw. The getters turn missing keys and unparsable numbers into
 * "", 0 or false instead of throwing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Configuration;
using System.Security.Permissions;
using DICOMCommon;

namespace DICOMIZER
{
	public class ConfigurationHandler
	{
		
		/// <summary>
		/// Full path of the executable; its file name names both copies, and its folder holds the
		/// config they are seeded from.
		/// </summary>
		string ExecutablePath;
		bool _IsUserLevel;
		/// <summary>
		/// Every later read, write and Save goes to the configuration selected here; if that copy
		/// failed to load, currentConfig becomes null.
		/// </summary>
		public bool IsUserLevel
		{
			set
			{
				_IsUserLevel = value;
				currentConfig = _IsUserLevel ? userConfig : appConfig;
			}
			get
			{
				return _IsUserLevel;
			}
		}
		/// <summary>
		/// Reads the flag directly, so it throws when the selected configuration failed to load.
		/// </summary>
		public string CurrentConfPath
		{
			get
			{
				return _IsUserLevel ? userConfig.FilePath : appConfig.FilePath;
			}
		}
		System.Configuration.Configuration userConfig = null;
		System.Configuration.Configuration appConfig = null;
        System.Configuration.Configuration currentConfig = null;

		/// <summary>
		/// res is "" when both loads succeed; otherwise it holds the user copy's message followed
		/// by the shared copy's message.
		/// </summary>
		public ConfigurationHandler(string pExecutablePath, out string res)
		{
			ExecutablePath = pExecutablePath;
			string res1 = LoadConfigFile(true);
			string res2 = LoadConfigFile(false);
			res = res1 + res2;
		}

        public bool IsKeyExists(string KeyName)
        {
            // True whenever the key is present, even when its value is empty.
            return currentConfig.AppSettings.Settings[KeyName] != null;
        }
		/// <summary>
		/// A missing key makes the indexer return null, so .Value throws; the catch turns that, and
		/// a null currentConfig, into "".
		/// </summary>
		public string GetStringValue(string KeyName)
		{
			try
			{
				return currentConfig.AppSettings.Settings[KeyName].Value;
			}
			catch(Exception)
			{
				return "";
			}
		}

		public int GetIntegerValue(string KeyName)
		{
			try
			{
				// A missing key reads as "", which Convert.ToInt32 rejects, so it gives 0, as do
				// non-numeric and out-of-range text.
				return Convert.ToInt32(GetStringValue(KeyName));
			}
			catch(Exception)
			{
				return 0;
			}
		}
		public ushort GetUshortValue(string KeyName)
		{
			try
			{
				// ushort.Parse rejects negative numbers and anything above 65535, so "70000" gives
				// 0.
				return ushort.Parse(GetStringValue(KeyName));
			}
			catch(Exception)
			{
				return 0;
			}
		}


		public bool GetBooleanValue(string KeyName)
		{
			string val = GetStringValue(KeyName);
			// The comparison ignores case and surrounding spaces, so " True " counts as true,
			// while "1" or "yes" count as false.
			return (val.ToLower().Trim() == "true");
		}

        public void ResetOneSettingValue(string keyName, string newValue)
        {
            try
            {
                // For a missing key this line throws and the catch adds the key. An equal value is
                // left untouched, and a different one is replaced by Remove then Add. Nothing
                // reaches disk until Save.
                if (currentConfig.AppSettings.Settings[keyName].Value != newValue)
                {
                    currentConfig.AppSettings.Settings.Remove(keyName);
                    currentConfig.AppSettings.Settings.Add(keyName, newValue);
                }
            }
            catch (Exception)
            {
                //not exist => Add it
                currentConfig.AppSettings.Settings.Add(keyName, newValue);
            }
        }

        public void ResetOneBooleanSettingValue(string keyName, bool newValue)
        {
            // Writes lowercase text, which GetBooleanValue reads back as true or false.
            ResetOneSettingValue(keyName, newValue ? "true" : "false");
        }

        /// <summary>
        /// Saves the whole file, to the file currentConfig points to at the time of the call. Mono
        /// leaves an unmodified appSettings section out when saving only modified ones, which
        /// emptied the file whenever no value had changed.
        /// </summary>
        public void Save()
        {
            currentConfig.Save(ConfigurationSaveMode.Full);
        }

		/// <summary>
		/// Opens the per-user (ApplicationData) or shared (CommonApplicationData) copy of the
		/// config file, creating the folder if needed. If the copy is missing or fails to open, the
		/// executable's own config is saved to that path and reopened. Returns any error text from
		/// that copy or from the upgrade step.
		/// </summary>
		private string LoadConfigFile(bool UserLevel)
		{
			// The user level uses ApplicationData; the shared level uses CommonApplicationData.
			string path = System.Environment.GetFolderPath(UserLevel ? System.Environment.SpecialFolder.ApplicationData : System.Environment.SpecialFolder.CommonApplicationData);
            string company = "DALVONEX";
			path += @"\" + company+ @"\";
			if (!Directory.Exists(path))
				Directory.CreateDirectory(path);

			FileInfo fi = new FileInfo(ExecutablePath);
			string exeFileName = fi.Name;
			string exeFolder = fi.DirectoryName;

			// For an executable named App.exe the copy is App.exe.config inside the folder built
			// above.
			path += exeFileName + @".config";
			bool existingFileOpened = true;
			ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
			fileMap.ExeConfigFilename = path;

			if (File.Exists(path))
			{
				try
				{
					if (UserLevel)
					{
						userConfig = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
					}
					else
					{
						appConfig = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
					}
				}
				catch (Exception)
				{
					existingFileOpened = false;
				}
			}
			else
				existingFileOpened = false;

			if (!existingFileOpened)
			{
				try
				{
					string exeFilePath = Path.Combine(exeFolder, exeFileName);
					// OpenExeConfiguration takes the executable's path and reads the .config file
					// that sits beside it.
					Configuration exeConfig = ConfigurationManager.OpenExeConfiguration(exeFilePath);
					// Full: Mono writes only modified sections otherwise, so the copy would lose the
					// executable's defaults.
					exeConfig.SaveAs(path, ConfigurationSaveMode.Full);
					if(UserLevel)
					{
						userConfig = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
					}
					else
					{
						appConfig = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
					}
				}
				catch (Exception ex)
				{
					// Without a copy there is no configuration to upgrade or use.
					return "Your configuration file " + path + " can not be created.\r\n" + ex.Message + "\r\n";
				}
			}

            // The upgrade runs on existing copies and on freshly seeded ones alike.
            string res = "";
            if(UserLevel)
                res = UpgradeConfigFile(ref userConfig);
            else
                res = UpgradeConfigFile(ref appConfig);
            return res;
			
		}
		/// <summary>
		/// Same parsing as the public overload, but against a configuration passed in instead of
		/// currentConfig.
		/// </summary>
		private ushort GetUshortValue(Configuration config, string KeyName)
		{
			try
			{
				return ushort.Parse(GetStringValue(config, KeyName));
			}
			catch(Exception)
			{
				return 0;
			}
		}


		private string GetStringValue(Configuration config, string KeyName)
		{
			try
			{
				return config.AppSettings.Settings[KeyName].Value;
			}
			catch(Exception)
			{
				return "";
			}
		}
        /// <summary>
        /// Builds a list with one server from flat keys of the selected configuration, so
        /// DefaultIndex is always 0. TargetAEEdit is passed as both the first and the fourth
        /// argument. Missing keys yield empty strings, port 0 and false flags.
        /// </summary>
        public List<ServerInfo> LoadRemoteServers(out int DefaultIndex)
        {
            List<ServerInfo> res = new List<ServerInfo>();
            DefaultIndex = 0;
            res.Add(new ServerInfo(GetStringValue("TargetAEEdit"), GetStringValue("HostEdit"), 
                GetUshortValue("PortEdit"), GetStringValue("TargetAEEdit"), GetBooleanValue("UseTLS"), 
                GetStringValue("ClientCertificate"), GetBooleanValue("VerifyCertificate"), GetStringValue("RemoteCertificate"),
                GetIntegerValue("CertificatesStore"), GetIntegerValue("RetrieveMethod"), GetIntegerValue("VerificationMethod")));
            return res;
        }

        /// <summary>
        /// Adds HistoryAsTree with the value "false" when the key is absent, and saves only in that
        /// case; it returns the error text if that save fails, and "" otherwise.
        /// </summary>
        public string UpgradeConfigFile(ref Configuration config)
        {
            bool changed = false;
            try
            {
                // Reading .Value throws when the key is missing, which is how absence is detected.
                string s1 = config.AppSettings.Settings["HistoryAsTree"].Value;
            }
            catch (Exception)
            {
                config.AppSettings.Settings.Add(new KeyValueConfigurationElement("HistoryAsTree", "false"));
                changed = true;
            }

            if (changed)
            {
                try
                {
                    config.Save(ConfigurationSaveMode.Modified);
                }
                catch (Exception)
                {
                    return "Your configuration file " + config.FilePath + " is read-only or locked.\r\nPlease unlock or remove it.\r\n";
                }
            }
            return "";
        }


	}
}
