/*
 * Reads a key=value text file into an in-memory string map and answers lookups by name, returning
 * a caller-supplied default for absent keys. Each Load replaces whatever an earlier Load read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Intel.SoftwareManager.Logging;

namespace Intel.SoftwareManager.DataProvider.IRC.Providers.Parsers
{
    public class LocalProductFNCRecord
    {
        public const string ProfileItemProductName = "ProductName";
        public const string ProfileItemProductVersion = "ProductVersion";
        public const string ProfileItemSn = "SN";
        public const string ProfileItemMediaId = "MediaID";
        public const string ProfileItemProductId = "ProductID";
        public const string ProfileItemFulfillmentId = "FulfillmentID";
        public const string ProfileItemUpdateId = "UpdateID";
        public const string ProfileItemMsiProductCode = "MSIProductCode";

        /// <summary>
        /// Holds the fields from the last Load. Keys compare case-sensitively, so "sn" does not
        /// find "SN".
        /// </summary>
        private Dictionary<string, string> _fieldlist;

        public LocalProductFNCRecord()
        {
            _fieldlist = new Dictionary<string, string> (0);
        }

        public bool Load(string fileName)
        {
            // Clearing first means a missing or unreadable file leaves no stale fields from an
            // earlier call.
            _fieldlist.Clear();
            try
            {
                // A file that does not exist is not an error: Load still returns true with an
                // empty field map.
                if (File.Exists(fileName))
                {
                    using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                    using (StreamReader sr = new StreamReader(fs, Encoding.ASCII))
                    {                       

                        sr.BaseStream.Seek(0, SeekOrigin.Begin);

                        string fullstr;
                        while ((fullstr = sr.ReadLine()) != null)
                        {
                            // The line is not trimmed before the "[" test, so only section headers
                            // at column one are skipped. Any other line with an "=" is stored,
                            // including lines that begin with "#".
                            if (!string.IsNullOrEmpty(fullstr) && !fullstr.StartsWith("[") && fullstr.IndexOf("=") != -1)
                            {
                                // The split is at the first "=", so "SN = AB=C" yields key "SN"
                                // and value "AB=C". A repeated key keeps its last value.
                                string field_name = fullstr.Substring(0, fullstr.IndexOf("=")).Trim();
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
                Log.LogError("Exception during loading FNC record: " + exc.Message);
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
    }
}
