/*
 * Reads a text license file line by line to get a serial number and an anonymous flag. A line that
 * starts with # and contains both SerialNumber and = yields the text after its first =, and the
 * last such line wins. The flag is set when a line containing ANONYMOUS appears on or after the
 * first line containing VENDOR_STRING. Load does not reset either field, so a missing file or a
 * failed read leaves earlier values, and errors are only logged.
 */
using System;
using System.Text;
using System.IO;

using Intel.SoftwareManager.Logging;

namespace Intel.SoftwareManager.DataProvider.IRC.Providers.Parsers
{
    /// <summary>
    /// Service class to parse license file
    /// </summary>
    public class LicenceFile
    {
        string _serialNumber;
        bool _anonymousFlag;
        /// <summary>
        /// Constructor; demonstrates the initial status of object
        /// </summary>
        public LicenceFile()
        {
            _serialNumber = "";
            _anonymousFlag = false;
        }
        public string SerialNumber
        {
            get { return _serialNumber; }
        }
        public bool AnonymousFlag
        {
            get { return _anonymousFlag; }
        }
        /// <summary>
        /// Load and process .lic file to get from it serial number and 'anonymous' flag states
        /// </summary>
        /// <param name="fileName">Full name of file to load</param>
        public void Load(string fileName)
        {
            try
            {
                // A file that does not exist returns silently, with no log entry.
                if (File.Exists(fileName))
                {
                    using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                    {
                        // ASCII decoding turns non-ASCII bytes into '?', so the markers searched
                        // for below match only when written in ASCII.
                        using (StreamReader sr = new StreamReader(fs, Encoding.ASCII))
                        {
                            sr.BaseStream.Seek(0, SeekOrigin.Begin);
                            bool vendorFlag = false;
                            string buf;
                            while ((buf = sr.ReadLine()) != null)
                            {
                                if (!String.IsNullOrEmpty(buf))
                                {
                                    if (buf.StartsWith("#") && buf.IndexOf("SerialNumber") != -1 && buf.IndexOf("=") != -1)
                                    {
                                        // For example, "# SerialNumber=AB-12 " gives "AB-12 ".
                                        // Nothing is trimmed, and any later = stays in the value.
                                        _serialNumber = buf.Substring(buf.IndexOf("=") + 1);
                                    }
                                    if (vendorFlag == false && buf.IndexOf("VENDOR_STRING") != -1)
                                    {
                                        vendorFlag = true;
                                    }
                                    // This runs after the VENDOR_STRING check on the same line, so
                                    // a single line holding both words sets the flag. ANONYMOUS
                                    // before any VENDOR_STRING line is ignored.
                                    if (vendorFlag == true && buf.IndexOf("ANONYMOUS") != -1)
                                    {
                                        _anonymousFlag = true;
                                    }
                                }
                            }
                            sr.Close();
                            fs.Close();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Intel.SoftwareManager.Logging.Log.LogError("Exception during loading license file: " + e.Message);
            }
        }
    }
}
