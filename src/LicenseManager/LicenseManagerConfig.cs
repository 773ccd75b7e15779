/*
 * Collects three kinds of license manager instructions (license files to delete, license files to
 * write with their text, and serial numbers to remove) and moves them to and from an XML file. One
 * side fills the lists through the Add methods and calls SaveConfigurationToFile, which turns them
 * into XML with BuildConfigXML, writes it to a new temporary file and returns that path. The other
 * side calls LoadConfigFromFile, which clears the lists and refills them from the file through the
 * same Add methods, so duplicates are dropped both when adding and when loading. The element names
 * written in BuildConfigXML must match the names ParseConfigXML selects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using Intel.SoftwareManager.Logging;

namespace Intel.SoftwareManager.DataProvider.IRC.LicenseManager
{
    /// <summary>
    /// License Manager configuration
    /// </summary>
    public class LicenseManagerConfig
    {
        /// <summary>
        /// The three lists start empty and are never null. They are private, but the getters hand
        /// out the lists themselves, so callers can change them directly and skip the duplicate
        /// checks.
        /// </summary>
        private List<string> _removeLicenseFileList;    // File path
        private List<SLicenseFile> _saveLicenseFileList; // File path and content
        private List<string> _removeSerialNumberList;   // SNs
        public LicenseManagerConfig()
        {
            _removeLicenseFileList = new List<string>(0);
            _saveLicenseFileList = new List<SLicenseFile>(0);
            _removeSerialNumberList = new List<string>(0);
        }

        /// <summary>
        /// Return save list 
        /// </summary>
        public List<SLicenseFile> SaveLicenseFileList
        {
            // Returns the live list, not a copy, so entries added here bypass the FileName
            // duplicate check.
            get
            {
                return _saveLicenseFileList;
            }
        }

        /// <summary>
        /// Return remove licese file list
        /// </summary>
        public List<string> RemoveLicenseFileList
        {
            get
            {
                return _removeLicenseFileList;
            }
        }

        public List<string> RemoveSerialNumberList
        {
            get
            {
                return this._removeSerialNumberList;
            }
        }

        /// <summary>
        /// Add license file to remove list
        /// </summary>
        /// <param name="file">File path</param>
        public void AddLicenseFileToRemoveList(string file)
        {
            // List Contains uses ordinal, case-sensitive string equality, so "A.lic" and "a.lic"
            // are both kept.
            if (!_removeLicenseFileList.Contains(file))
            {
                _removeLicenseFileList.Add(file);
            }
        }

        /// <summary>
        /// Add license file to the list  
        /// </summary>
        /// <param name="file">File path</param>
        /// <param name="licenseContent">License file content</param>
        public void AddLicenseFileToSaveList(string file, string licenseContent)
        {
            // Duplicates are judged by FileName alone, and the first entry wins: adding ("x.lic",
            // "old") and then ("x.lic", "new") keeps "old".
            foreach(SLicenseFile lic in _saveLicenseFileList)
            {
                if (lic.FileName == file)
                    return; // alredy exist in the list
            }
            
            // SLicenseFile is a struct, so Add stores a copy, and later changes to licFile would
            // not reach the list.
            SLicenseFile licFile = new SLicenseFile();
            licFile.FileName = file;
            licFile.LicenseContent = licenseContent;
            _saveLicenseFileList.Add(licFile);
        }

        public void AddSerialNumberToRemoveList(string sn)
        {
            // Same ordinal duplicate rule as the file remove list.
            if (!_removeSerialNumberList.Contains(sn))
            {
                _removeSerialNumberList.Add(sn);
            }
        }

        /// <summary>
        /// Save configuration into XML file
        /// </summary>
        /// <returns>Result of config file, return "" if error</returns>
        public string SaveConfigurationToFile()
        {
            // On any failure "" is returned, even if the temp file was already created. Callers
            // treat "" as the only error signal.
            string configFile = "";
            // The XML is built outside the try, so an exception in BuildConfigXML reaches the
            // caller instead of turning into "".
            string xmlData = BuildConfigXML();
            try
            {
                // GetTempFileName creates an empty file with a unique name, and WriteAllText then
                // overwrites it. Encoding.UTF8 writes a byte order mark, which the UTF8 read in
                // LoadConfigFromFile strips again.
                configFile = System.IO.Path.GetTempFileName();
                System.IO.File.WriteAllText(configFile, xmlData, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                Log.LogError("SaveConfigurationToFile: Exception: " + ex.Message);
                configFile = "";
            }
            return configFile;
        }

        /// <summary>
        /// Build XML content
        /// </summary>
        private string BuildConfigXML()
        {
            // The XML text is gathered in memory, and SaveConfigurationToFile fixes the bytes on
            // disk later.
            StringBuilder sb = new StringBuilder();

            System.Xml.XmlWriterSettings ws = new System.Xml.XmlWriterSettings();
            ws.Encoding = Encoding.UTF8;

            XmlWriter xw = System.Xml.XmlTextWriter.Create(sb, ws);

            // The output has the shape root > remove_license_file > file, then save_license_file >
            // file and content, then remove_serial_number > serial_number, with all entries of
            // each kind grouped in list order.
            xw.WriteStartElement("root");
            foreach (string file in _removeLicenseFileList)
            {
                xw.WriteStartElement("remove_license_file");
                xw.WriteElementString("file", file);
                xw.WriteEndElement();
            }

            foreach (SLicenseFile file in _saveLicenseFileList)
            {
                xw.WriteStartElement("save_license_file");
                xw.WriteElementString("file", file.FileName);
                // WriteElementString escapes characters such as < and &, so license text that
                // contains markup survives the round trip, and InnerText unescapes it on load.
                xw.WriteElementString("content", file.LicenseContent);
                xw.WriteEndElement();
            }

            foreach (string sn in _removeSerialNumberList)
            {
                xw.WriteStartElement("remove_serial_number");
                xw.WriteElementString("serial_number", sn);
                xw.WriteEndElement();
            }

            xw.WriteEndElement();
            // Flush pushes buffered output into sb; ToString read before this point could return a
            // cut-off document.
            xw.Flush();
            return sb.ToString();
        }

        /// <summary>
        /// Parse XML file 
        /// </summary>
        /// <param name="configFile">Config file path</param>
        public bool LoadConfigFromFile(string configFile)
        {
            // Returns false if the file cannot be read or if parsing fails. A read failure leaves
            // the lists as they were, because the clearing happens only in ParseConfigXML.
            bool result = false;
            try
            {
                string xmlRawData = System.IO.File.ReadAllText(configFile, Encoding.UTF8);
                result = ParseConfigXML(xmlRawData);
            }
            catch (Exception ex)
            {
                Log.LogError("LoadConfigFromFile: Exception: " + ex.Message);
            }
            return result;
        }

        private bool ParseConfigXML(string xmlRawData)
        {
            bool result = true;

            // The lists are cleared first, so a load replaces the earlier contents rather than
            // merging with them. If an error occurs partway, the entries added before it stay in
            // the lists.
            _removeLicenseFileList.Clear();
            _saveLicenseFileList.Clear();
            _removeSerialNumberList.Clear();

            try
            {
                XmlDocument xDoc = new XmlDocument();
                // With no resolver, the document's external references such as DTDs or entities
                // are not fetched while loading.
                xDoc.XmlResolver = null;
                xDoc.LoadXml(xmlRawData);

                // The XPath "/root" requires the document element to be named root. Any other name
                // is logged and gives false.
                XmlNode rootNode = xDoc.SelectSingleNode("/root");
                if (rootNode != null)
                {
                    XmlNodeList nodes = rootNode.SelectNodes("remove_license_file");
                    if (nodes != null)
                    {
                        foreach (XmlNode licenseFileNode in nodes)
                        {
                            // The indexer returns the first child element named file. An entry
                            // without one is skipped and does not count as an error.
                            XmlNode fileNode = licenseFileNode["file"];
                            if (fileNode != null)
                            {
                                AddLicenseFileToRemoveList(fileNode.InnerText);
                            }
                        }
                    }


                    nodes = rootNode.SelectNodes("save_license_file");
                    if (nodes != null)
                    {
                        foreach (XmlNode licenseFileNode in nodes)
                        {
                            // A missing file or content child defaults to "", and the entry is
                            // still added. A second entry with an empty name is then dropped by
                            // the FileName duplicate check.
                            string fileName = ""; 
                            string licenseContent = "";

                            XmlNode fileNode = licenseFileNode["file"];
                            if (fileNode != null)
                            {
                                fileName = fileNode.InnerText;
                            }

                            fileNode = licenseFileNode["content"];
                            if (fileNode != null)
                            {
                                licenseContent = fileNode.InnerText;
                            }

                            AddLicenseFileToSaveList(fileName, licenseContent);
                        }
                    }

                    nodes = rootNode.SelectNodes("remove_serial_number");
                    if (nodes != null)
                    {
                        foreach (XmlNode licenseFileNode in nodes)
                        {
                            // The loop variable name is reused from the file loops; here each node
                            // is a remove_serial_number element, and one without a serial_number
                            // child is skipped.
                            XmlNode snNode = licenseFileNode["serial_number"];
                            if (snNode != null)
                            {
                                AddSerialNumberToRemoveList(snNode.InnerText);
                            }
                        }
                    }

                }
                else
                {
                    Log.LogError("ParseConfigXML: no /root node");
                    result = false;
                }
            }
            catch (Exception ex)
            {
                Log.LogError("ParseConfigXML error:" + ex.Message);
                result = false;
            }
            return result;
        }



        /// <summary>
        /// One pending write: FileName is both the target path and the duplicate key, and
        /// LicenseContent is the full text to write.
        /// </summary>
        public struct SLicenseFile
        {
            public string FileName;
            public string LicenseContent;
        }

    }
}
