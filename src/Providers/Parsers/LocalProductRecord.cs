/*
 * Keeps one product record as a key=value file in a data directory chosen by the per-user flag. It
 * loads the file into a string map, lets callers read and change fields, and writes the map back.
 * Setting RecordId derives the file path from that directory and the id, while Load(fileName)
 * replaces that path, and Save writes to whichever path is current. Save stamps LastUpdateDate on
 * each write, so the field map changes even when the caller changed nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Timers;
using Intel.SoftwareManager.Logging;


namespace Intel.SoftwareManager.DataProvider.IRC.Providers.Parsers
{
    public class LocalProductRecord
    {
        /// <summary>
        /// These constants are field names (and one placeholder value) that callers use as keys;
        /// within this class only LastUpdateDate is written by the code itself.
        /// </summary>
        public const string ISMFieldUndefinedValue = "NONE";
        public const string ISMFieldLastUpdateDate = "LastUpdateDate";
        public const string ISMFieldProductName = "ProductName";
        public const string ISMFieldProductVersion = "ProductVersion";
        public const string ISMFieldSerialNumber = "SerialNumber";
        public const string ISMFieldSerialNumberEx = "SerialNumberEx";
        public const string ISMFieldMediaId = "MediaID";
        public const string ISMFieldProductId = "ProductID";
        public const string ISMFieldFulfillmentId = "FulfillmentID";
        public const string ISMFieldUpdateId = "UpdateID";
        public const string ISMFieldOwnerProductCode = "OwnerProductCode";
        public const string ISMFieldAutoUninstallMode = "AutoUninstallMode";
        public const string ISMFieldRecordMigrated = "RecordMigrated";
        public const string ISMFieldHideActivateButton = "HideActivateButton";
        public const string ISMFieldHideOnLicenseTab = "HideOnLicenseTab";
        public const string ISMFieldHideUpgradeMode = "HideUpgradeMode";
        public const string ISMFieldCommandLineInstallFullImage = "CommandLineInstallFullImage";
        public const string ISMFieldCommandLineUpgradeGetDownloadList = "CommandLineUpgradeGetDownloadList";
        public const string ISMFieldCommandLineUpgradeFullImage = "CommandLineUpgradeFullImage";
        public const string ISMFieldKeyFeatureName = "KeyFeatureName";
        public const string ISMFieldKeyFeatureVersion = "KeyFeatureVersion";
        

        private Dictionary<string, string> _fieldlist;
        private string _recordId;
        private bool _perUser;
        /// <summary>
        /// Resolved once in the constructor; RecordFileName is built from this stored value, not
        /// from a fresh lookup.
        /// </summary>
        private string _dataBaseLocation;        
        private string _recordFileName;

        public LocalProductRecord(bool perUser)
        {
            _fieldlist = new Dictionary<string, string> (0);
            _recordId = "";
            _perUser = perUser;
            _dataBaseLocation = LocalProductDataProvider.GetDataBaseLocation(_perUser);            
            _recordFileName = "";
        }
      
        public string RecordId
        {
            get { return _recordId; }
            // Setting the id rebuilds RecordFileName. An empty id leaves the previous file name in
            // place.
            set 
            {
                _recordId = value;
                MakeRecordFileName();
            }
        }

        public bool PerUser
        {
            get { return _perUser; }
        }

        public string RecordFileName
        {
            get { return _recordFileName; }
        }

        private void MakeRecordFileName()
        {
            if (_recordId != "")
            {
                // For example, id "abc" with location C:\data gives C:\data\abc.ini.
                _recordFileName = Path.Combine(_dataBaseLocation, _recordId + ".ini");
            }
        }       
       
        public bool Load()
        {
            // Uses the path derived from RecordId. If no non-empty id was ever set, the path is
            // empty and File.Exists is false, so this returns true with no fields.
            return Load(_recordFileName);
        }

        public bool Load(string fileName)
        {
            _fieldlist.Clear();
            // Remembering the given path makes a later Save write back to this same file.
            _recordFileName = fileName;
            try
            {
                if (File.Exists(fileName))
                {
                    using (FileStream fs = new FileStream (fileName, FileMode.Open, FileAccess.Read))
                    using (StreamReader sr = new StreamReader(fs, Encoding.ASCII))
                    {
                        sr.BaseStream.Seek(0, SeekOrigin.Begin);

                        string fullstr;
                        while ((fullstr = sr.ReadLine()) != null)
                        {
                            // Trimming before the tests lets indented "[section]" lines and "#"
                            // comment lines be skipped too.
                            fullstr = fullstr.Trim();
                            if (!string.IsNullOrEmpty(fullstr) && !fullstr.StartsWith("[") && !fullstr.StartsWith("#") && fullstr.IndexOf("=") != -1)
                            {
                                string field_name = fullstr.Substring(0, fullstr.IndexOf("=")).Trim();
                                // The split is at the first "=": "Name = A=B" stores "Name" with
                                // value "A=B", which Save writes back as "Name=A=B".
                                string field_value = fullstr.Substring(fullstr.IndexOf("=") + 1).Trim();
                                _fieldlist[field_name] = field_value;
                            }
                        }
                        sr.Close();
                        fs.Close();
                    }
                }
            }
            catch (Exception exc)
            {
                Log.LogError("Exception during loading IRC product Registration record: " + exc.Message);
                return false;
            }            
            return true;           
        }

        public bool Save()
        {
            try
            {
                // The stamp enters the map before the file opens, so it stays in the map even if
                // the write then fails.
                SetValue(ISMFieldLastUpdateDate, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                // FileMode.Create truncates an existing file. An empty RecordFileName makes the
                // FileStream constructor throw, which is caught and returns false.
                using (FileStream fs = new FileStream(_recordFileName, FileMode.Create, FileAccess.Write))
                using (StreamWriter sw = new StreamWriter(fs, Encoding.ASCII))
                {
                    sw.BaseStream.Seek(0, SeekOrigin.Begin);

                    // Only key=value lines are written, with no section header, in the map's
                    // enumeration order. Load skips headers anyway, so the file round-trips.
                    foreach (KeyValuePair<string,string> item in _fieldlist)
                    {
                        sw.WriteLine(item.Key + "=" + item.Value);
                    }

                    sw.Flush();
                    sw.Close();
                    fs.Close();
                }                
            }
            catch (Exception exc)
            {
                Log.LogError("Exception during Writing IRC product Registration record: " + exc.Message);
                return false;
            }
            return true;
        }

        public string GetValue(string name, string defaultValue)
        {
            if (!_fieldlist.ContainsKey(name))
            {
                return defaultValue;
            }
            return _fieldlist[name];
        }

        /// <summary>
        /// Adds a new key or overwrites an existing one. Keys are case-sensitive.
        /// </summary>
        public void SetValue(string name, string value)
        {
            if (_fieldlist.ContainsKey(name))
            {
                _fieldlist[name] = value;
            }            
            else
            {
                _fieldlist.Add(name, value);
            }
        } 

       public bool IsExistRecord()
        {
            // Checks only whether a file exists at the current path, not whether Load found any
            // fields in it.
            return File.Exists(_recordFileName);
        }
    }
}
