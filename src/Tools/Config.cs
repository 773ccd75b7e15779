/*
 * Holds string settings read from XML files and exposes them as typed properties that fall back to
 * built-in defaults when a setting is absent or unparsable. LoadConfigFile fills a name-to-value
 * map from rows of a "setting" table with "name" and "value" columns. With init false it layers
 * another file over what is already loaded. DefaultConfig is one shared static instance that
 * callers can load and read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Data;
using Intel.SoftwareManager.Logging;

namespace Intel.SoftwareManager.DataProvider.IRC.Tools
{
    public class Config
    {
        /// <summary>
        /// Created at type load with an empty map, so its properties return defaults until
        /// LoadConfigFile runs on it.
        /// </summary>
        public static Config DefaultConfig = new Config();

        private Dictionary<string, string> _settinglist;

        public Config()
        {
            _settinglist = new Dictionary<string, string>(0);
        }

        private string GetSetting(string name, string defaultValue)
        {
            if (!_settinglist.ContainsKey(name))
            {
                return defaultValue;                
            }
            return _settinglist[name];
        }

        /// <summary>
        /// Parses with XmlConvert, so "30" gives 30. A value such as "30.5", "abc" or an empty
        /// string throws, the exception is swallowed, and the default is returned.
        /// </summary>
        private int GetSetting(string name, int defaultValue)
        {
            try
            {
                if (_settinglist.ContainsKey(name))
                    return XmlConvert.ToInt32(_settinglist[name]);
            }
            catch (Exception)
            {               
            }
            return defaultValue;
        }

        /// <summary>
        /// XmlConvert accepts only "true", "false", "1" and "0", ignoring surrounding whitespace,
        /// so "yes" falls back to the default.
        /// </summary>
        private bool GetSetting(string name, bool defaultValue)
        {
            try
            {
                if (_settinglist.ContainsKey(name))
                    return XmlConvert.ToBoolean(_settinglist[name]);
            }
            catch (Exception)
            {               
            }
            return defaultValue;
        }


        public void LoadConfigFile(string fileName, bool init)
        {
            if (init)
            {
                // Clearing happens before the file check, so init with a missing file leaves an
                // empty map and every property at its default.
                _settinglist.Clear();
            } 
          
            try
            {
                if (File.Exists(fileName))
                {
                    using (DataSet dataSet = new DataSet())
                    {
                        // ReadXml builds tables from the XML. Only a table named "setting" that
                        // has both "name" and "value" columns is used; anything else is ignored.
                        dataSet.ReadXml(fileName);
                        if ((dataSet.Tables["setting"] != null) && (dataSet.Tables["setting"].Columns["name"] != null) && (dataSet.Tables["setting"].Columns["value"] != null))
                        {
                            for (int i = 0; i < dataSet.Tables["setting"].Rows.Count; i++)
                            {
                                // A row missing a cell yields DBNull, whose ToString is empty, so
                                // that setting is stored with an empty name or value.
                                string setting_name = (dataSet.Tables["setting"].Rows[i]["name"].ToString().Trim());
                                string setting_value = (dataSet.Tables["setting"].Rows[i]["value"].ToString().Trim());
                                // Both branches store the row's value under its name, so within
                                // one file and across merged files the last row for a name wins.
                                if (init)
                                {
                                    _settinglist[setting_name] = setting_value;
                                }
                                else
                                {
                                    if (_settinglist.ContainsKey(setting_name))
                                    {
                                        _settinglist[setting_name] = setting_value;
                                    }
                                    else
                                    {
                                        _settinglist.Add(setting_name, setting_value);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are only logged, and settings stored before the failure stay in the map.
                Log.LogError("Failed to load config file: " + fileName + " ; Exception:" + exc.Message);
            }
        }

        /// <summary>
        /// Each property looks up its key on every access, so a later LoadConfigFile changes what
        /// it returns.
        /// </summary>
        public string IRCWebServiceUrl 
        {
            get { return GetSetting("irc_web_service_url", "https://ircws.example/wsregcentertools/wsregcenter.asmx"); }
        }

        public int LicenseSubscriptionExpiryWarningDay
        {
            get { return GetSetting("license_subscription_expiry_warning_day", 30); }
        }

        public string LicenseSubscriptionInformationURL
        {
            get { return GetSetting("license_subscription_information_url", "http://software.example/en-us/download-registration-licensing/"); }            
        }

        public string LicenseEvaluationInformationURL
        {
            get { return GetSetting("license_evaluation_information_url", "http://software.example/en-us/download-registration-licensing/"); }            
        }

        public string LicenseSerialNumberInformationURL
        {
            get { return GetSetting("license_serial_number_information_url", "https://registrationcenter.example/en/products/license/{0}/"); }            
        }

        public string LicenseRenewURL 
        {
            get { return GetSetting("license_renew_url", "http://software.example/en-us/articles/buy-or-renew/"); }            
        }

        public string LicenseRenewBySerialNumberURL 
        {
            get { return GetSetting("license_renew_by_serial_number_url", "https://registrationcenter.example/RegCenter/SerialNumberLookup.aspx?sn={0}&ISM=yes"); }
        }       

        public string HowToFindMySerialNumberURL 
        {
            get { return GetSetting("how_to_find_my_serial_number_url", "http://software.example/en-us/articles/find-my-serial-number/"); }            
        }

        public int ProductDataCacheLife 
        {
            get { return GetSetting("product_data_cache_life", 24); }
        }

        public bool ShowTestUpdatesAndNews 
        {
            get { return GetSetting("show_test_updates_and_news", false);  } 
        }

        public bool UseLocalCache
        {
            get { return GetSetting("use_local_cache", true); }
        }
    }   

}
