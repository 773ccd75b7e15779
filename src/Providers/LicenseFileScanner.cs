/*
 * Collects serial numbers from license files on disk and groups the files by serial number in a
 * LicenseFileList. GetSerialNumberListFromLicenseFiles scans the LicenseDataBaseRefPath folder
 * under CommonProgramFiles, then each semicolon-separated directory in the license-file
 * environment variable. Each directory goes to ScanDirectory, which parses every *.lic file with
 * LicenceFile and adds non-empty serial numbers. A failed directory makes the overall result
 * false, but scanning continues, so the list can be partial.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Intel.SoftwareManager.Logging;
using Intel.SoftwareManager.DataProvider.IRC.Providers.Parsers;
using Intel.SoftwareManager.DataProvider.IRC.DataCache;

namespace Intel.SoftwareManager.DataProvider.IRC.Providers 
{
    public class LicenseFileScanner 
    {

        #region Constants

        /// <summary>
        /// Appended by string concatenation rather than Path.Combine, so it supplies its own
        /// leading separator.
        /// </summary>
        private const string LicenseDataBaseRefPath = "\\Intel\\Licenses";
        private const string IntelLicenseFileEnvVar = "INTEL_LICENSE_FILE";

        #endregion


        #region License File list

        /// <summary>
        /// Each serial number appears once. Its files accumulate in the order found, and the
        /// anonymous flag comes from the first file seen for that serial.
        /// </summary>
        public class LicenseFileList
        {
            /// <summary>
            /// Because this is a struct, reading an entry from _licensesList yields a copy. The
            /// copy shares the same ListLicenseFiles list, so files can be appended through the
            /// indexer, but SerialNumber and AnonymousFlag cannot be changed that way.
            /// </summary>
            public struct SLicenseFile
            {
                public string SerialNumber;
                public bool AnonymousFlag;
                public List<string> ListLicenseFiles;
            }

            #region Members

            List<SLicenseFile> _licensesList;

            #endregion

            #region Constructor

            public LicenseFileList()
            {
                _licensesList = new List<SLicenseFile>(0);
            }

            #endregion

            #region properties

            public List<SLicenseFile> LicensesList
            {
                get
                {
                    return _licensesList;
                }
            }
            #endregion

            #region Methods

            /// <summary>
            /// Linear search with exact, case-sensitive serial matching. Example: Add("A", true,
            /// "x.lic") then Add("A", false, "y.lic") leaves one entry with AnonymousFlag true and
            /// files x.lic, y.lic; adding x.lic again changes nothing.
            /// </summary>
            public void Add(string serialNumber, bool anonymousFlag, string fileName)
            {
                int i;
                for (i = 0; i < _licensesList.Count; i++)
                {
                    if (_licensesList[i].SerialNumber == serialNumber)
                    {
                        //check if file was already added
                        
                        if (!_licensesList[i].ListLicenseFiles.Contains(fileName))
                        {
                            _licensesList[i].ListLicenseFiles.Add(fileName);
                        }
                        return;
                    }
                }
                // this serial number wasn't found - add new one
                SLicenseFile tmpLicenseFile = new SLicenseFile();

                tmpLicenseFile.SerialNumber = serialNumber;
                tmpLicenseFile.AnonymousFlag = anonymousFlag;
                tmpLicenseFile.ListLicenseFiles = new List<string>(0);
                tmpLicenseFile.ListLicenseFiles.Add(fileName);
                _licensesList.Add(tmpLicenseFile);
            }

            public void Clear()
            {
                _licensesList.Clear();
            }

            public List<string> GetSerialNumberList()
            {
                List<string> serialNumbersList = new List<string>(0);
                foreach (SLicenseFile licenseFile in _licensesList)
                {
                    serialNumbersList.Add(licenseFile.SerialNumber);
                }

                return serialNumbersList;
            }

            /// <summary>
            /// Returns the stored list itself, so a caller's changes affect this collection; an
            /// unknown serial gets a new empty list.
            /// </summary>
            public List<string> GetLisenseFileListBySerialNumber(string serialNumber)
            {
                foreach (SLicenseFile licenseFile in _licensesList)
                {
                    if (licenseFile.SerialNumber == serialNumber)
                    {
                        return licenseFile.ListLicenseFiles;
                    }
                }
                return new List<string>(0);
            }

            /// <summary>
            /// An unknown serial yields a default struct with null SerialNumber and null
            /// ListLicenseFiles.
            /// </summary>
            public SLicenseFile GetLicenseFileBySerialNumber(string serialNumber)
            {
                foreach (SLicenseFile licenseFile in _licensesList)
                {
                    if (licenseFile.SerialNumber == serialNumber)
                    {
                        return licenseFile;
                    }
                }
                return new SLicenseFile();
            }

            /// <summary>
            /// Returns false for an unknown serial, the same value as for a non-anonymous one.
            /// </summary>
            public bool GetLicenseFileAnomymosFlagBySerialNumber(string serialNumber)
            {
                foreach (SLicenseFile licenseFile in _licensesList)
                {
                    if (licenseFile.SerialNumber == serialNumber)
                    {
                        return licenseFile.AnonymousFlag;
                    }
                }
                return false;
            }

            #endregion
        }

        #endregion

        #region public methods

        /// <summary>
        /// Returns true only when every directory scan succeeded. listOfSerialNumber still holds
        /// whatever was found when false is returned.
        /// </summary>
        public bool GetSerialNumberListFromLicenseFiles(out LicenseFileList listOfSerialNumber)
        {
             listOfSerialNumber = new LicenseFileList();

            bool returnResult = true;
            try
            {
                // Scan %CommonProgramFiles%\Intel\Licenses directory
                string SpecialFoldersDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles) + LicenseDataBaseRefPath;
                if (!ScanDirectory(ref listOfSerialNumber, SpecialFoldersDirectory))
                {
                    returnResult = false;
                }
                // Entries equal to the common folder string are skipped to avoid scanning it
                // twice. The test is plain string equality, so the same folder written differently
                // is scanned again; LicenseFileList.Add then ignores file names already recorded
                // for a serial.
                string intelLicensePath = System.Environment.GetEnvironmentVariable(LicenseFileScanner.IntelLicenseFileEnvVar);
                // An unset variable gives null, and only the common folder is scanned.
                if (intelLicensePath != null)
                {
                    // An empty entry, such as one from a trailing ';', is still passed to
                    // ScanDirectory and handled by its catch.
                    string[] directoriesArray = intelLicensePath.Split(';');
                    foreach (string strTemp in directoriesArray)
                    {
                        if (strTemp != SpecialFoldersDirectory)
                        {
                           if (!ScanDirectory(ref listOfSerialNumber, strTemp))
                           {
                               returnResult = false;
                           }
                        }
                    }
                }
                // Let's scan and print result Serial Numbers , Secial Files and Anonymous flags
                Log.LogMessage(" Founded License : ");
                // Builds each entry's files into a string like 'a.lic;b.lic;' for the log line.
                foreach (LicenseFileList.SLicenseFile licFile in listOfSerialNumber.LicensesList)
                {
                    string strTemp = "";
                    foreach (string tmpFile in licFile.ListLicenseFiles)
                    {
                        strTemp = strTemp + tmpFile + ";";
                    }
                    Log.LogMessage(string.Format("   Serial Number: {0} ; Files: {1} ; Anonymous: {2}", licFile.SerialNumber, strTemp, licFile.AnonymousFlag));
                }
            }
            catch (Exception ex)
            {
                Log.LogError("GetSerialNumberListFromLicenseFiles: exceptions: " + ex.Message);
                returnResult = false;
            }

            return returnResult;
        }

        #endregion


        #region private methods
        /// <summary>
        /// Returns true for a missing directory, since there is nothing to scan. Only *.lic files
        /// directly in path are read, not subdirectories. An exception from any file stops the
        /// loop, so later files in that directory are not added and false is returned.
        /// </summary>
        private bool ScanDirectory(ref LicenseFileList listOfSerialNumber, string path)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(path);
                if (di.Exists)
                { 
                    // Get a list of all license files in the directory
                    FileInfo[] myFileArray;
                    myFileArray = di.GetFiles("*.lic");
                    //now let's go though all license files and get serial numbers
                    foreach (FileInfo file in myFileArray)
                    {
                        Log.LogMessage(" Scan License file: " + file.FullName);
                        LicenceFile xmlLicenseParser = new LicenceFile();
                        xmlLicenseParser.Load(file.FullName);
                        // get Serial Number string from license file
                        if (xmlLicenseParser.SerialNumber != "")
                        {
                            // Files whose parser reports an empty serial number are left out.
                            listOfSerialNumber.Add(xmlLicenseParser.SerialNumber, xmlLicenseParser.AnonymousFlag, file.FullName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.LogError("ScanDirectory: exceptions: " + ex.Message);
                return false;
            }
            return true;
        }

        #endregion

    }
}
