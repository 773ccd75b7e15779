/*
 * Carries the data of one update message, extending MsgBase, as settable properties whose defaults
 * are set in the constructor. BuildProductDataXML writes most of these properties into an update
 * element and also reads the Id, Title and Description that UpdateMsg inherits. The alternate
 * URLs, online download size, package name and additional XML config string are not part of that
 * output. The nested AdditionalXMLConfig holds three command lines that default to NO_VALUE, the
 * same marker that Product.FillByLocalProductRecord treats as unset.
 */
using System;
using System.Collections.Generic;

namespace Intel.SoftwareManager.DataProvider.IRC.Data
{
    public class UpdateMsg : MsgBase
    {

        /// <summary>
        /// Kept apart from the inherited Id; the XML builder writes Id, not this field, into the
        /// update element.
        /// </summary>
        private string _updateId;
        private double _downloadSize;
        private double _downloadSizeOnline;
        private string _downloadURL;
        private string _downloadURLAlt;
        private string _downloadURLOnline;
        private string _downloadURLOnlineAlt;
        private string _downloadFileName;
        private string _downloadFileNameOnline;
        private string _downloadCheksum;
        private string _downloadCheksumOnline;
        private DateTime _publishedDate;
        private string _additionalInfoURL;
        private string _packageName;
        private string _commandLineInstallFullImage;
        private string _commandLineUpgradeGetDownloadList;
        private string _commandLineUpgradeFullImage;
        private string _licenseRenewURL;
        private string _additionalXMLConfigString;

        private List<String> _relatedUpdatesList;

        private bool _allowToDownloadUpdate;
        private bool _oneClickUpdateModeIsSupported;

        /// <summary>
        /// String fields start empty, except the download-list command line, which starts as a
        /// fixed argument template with bracketed placeholders. PublishedDate starts at
        /// DateTime.MinValue, AllowToDownloadUpdate starts true, and one-click support starts
        /// false.
        /// </summary>
        public UpdateMsg()
        {
            _updateId = "";
            _downloadSize = 0;
            _downloadSizeOnline = 0;
            _downloadURL = "";
            _downloadURLAlt= "";
            _downloadURLOnline= "";
            _downloadURLOnlineAlt = "";
            _downloadFileName= "";
            _downloadFileNameOnline= "";
            _downloadCheksum = "";
            _downloadCheksumOnline = "";
            _publishedDate = DateTime.MinValue;
            _additionalInfoURL = "";
            _packageName = "";
            _commandLineInstallFullImage = "";
            _commandLineUpgradeGetDownloadList = "--download-list=[DOWNLOAD_LIST_FILE_NAME] --download-dir=[DOWNLOAD_PATH]";
            _commandLineUpgradeFullImage = "";
            _additionalXMLConfigString = "";
            _licenseRenewURL = "";

            _relatedUpdatesList = new List<string>(0);

            _allowToDownloadUpdate = true;
            _oneClickUpdateModeIsSupported = false;
        }

        public string UpdateId
        {
            get { return _updateId; }
            set { _updateId = value; }
        }

        /// <summary>
        /// Stored as a double and written through WriteValue, so it appears in invariant numeric
        /// form in the XML.
        /// </summary>
        public double DownloadSize
        {
            get {return  _downloadSize;}
            set { _downloadSize = value; }
        }

        public double DownloadSizeOnline
        {
            get {  return _downloadSizeOnline;}
            set { _downloadSizeOnline = value; }
        }

        public string DownloadURL
        {
            get { return _downloadURL;}
            set { _downloadURL = value; }
        }

        public string DownloadURLAlt
        {
            get { return _downloadURLAlt; }
            set { _downloadURLAlt = value; }
        }

        public string DownloadURLOnline
        {
            get { return _downloadURLOnline;}
            set { _downloadURLOnline = value; }
        }

        public string DownloadURLOnlineAlt
        {
            get { return _downloadURLOnlineAlt; }
            set { _downloadURLOnlineAlt = value; }
        }

        public string DownloadFileName
        {
            get { return _downloadFileName;}
            set { _downloadFileName = value; }
        }

        public string DownloadFileNameOnline
        {
            get {return  _downloadFileNameOnline;}
            set { _downloadFileNameOnline = value; }
        }

        public string DownloadCheksum
        {
            get{ return _downloadCheksum;}
            set { _downloadCheksum = value; }
        }

        public string DownloadCheksumOnline
        {
            get {  return _downloadCheksumOnline;}
            set { _downloadCheksumOnline = value; }
        }

        public DateTime PublishedDate
        {
            get{ return _publishedDate;}
            set { _publishedDate = value; }
        }

        public string AdditionalInfoURL
        {
            get {  return _additionalInfoURL;}
            set { _additionalInfoURL = value; }
        }

        public string PackageName
        {
            get {  return _packageName;}
            set { _packageName = value; }
        }

        public string CommandLineInstallFullImage
        {
            get { return _commandLineInstallFullImage; }   
            set { _commandLineInstallFullImage = value; }    
        }

        public string CommandLineUpgradeGetDownloadList
        {
            get { return _commandLineUpgradeGetDownloadList; }
            set { _commandLineUpgradeGetDownloadList = value; }
        }

        public string CommandLineUpgradeFullImage
        {
            get { return _commandLineUpgradeFullImage; }
            set { _commandLineUpgradeFullImage = value; }
        }

        public string AdditionalXMLConfigString
        {
            get {  return _additionalXMLConfigString;}
            set { _additionalXMLConfigString = value; }
        }

        public string LicenseRenewURL
        {
            get {  return _licenseRenewURL;}
            set { _licenseRenewURL = value; }
        }

        /// <summary>
        /// The setter accepts any list, but BuildProductDataXML reads Count unconditionally, so the
        /// value must stay non-null before serialization.
        /// </summary>
        public List<String> RelatedUpdatesList
        {
            get { return _relatedUpdatesList;}
            set { _relatedUpdatesList = value; }
        }

        public bool AllowToDownloadUpdate
        {
            get { return _allowToDownloadUpdate;}
            set { _allowToDownloadUpdate = value; }
        }

        /// <summary>
        /// Serialized as 1 or 0 under the element name update_mode_is_supported.
        /// </summary>
        public bool OneClickUpdateModeIsSupported
        {
            get { return _oneClickUpdateModeIsSupported;}
            set { _oneClickUpdateModeIsSupported = value; }
        }


        /// <summary>
        /// Every command line defaults to NO_VALUE rather than an empty string, so an absent
        /// setting can be told apart from one explicitly set to empty.
        /// </summary>
        public class AdditionalXMLConfig
        {
            private string _commandLineInstallFullImage;
            private string _commandLineUpgradeGetDownloadList;
            private string _commandLineUpgradeFullImage;

            public AdditionalXMLConfig()
            {
                _commandLineInstallFullImage = "NO_VALUE";
                _commandLineUpgradeGetDownloadList = "NO_VALUE";
                _commandLineUpgradeFullImage = "NO_VALUE";
            }

            public string CommandLineInstallFullImage
            {
                get { return _commandLineInstallFullImage; }
                set { _commandLineInstallFullImage = value; }
            }

            public string CommandLineUpgradeGetDownloadList
            {
                get { return _commandLineUpgradeGetDownloadList; }
                set { _commandLineUpgradeGetDownloadList = value; }
            }

            public string CommandLineUpgradeFullImage
            {
                get { return _commandLineUpgradeFullImage; }
                set { _commandLineUpgradeFullImage = value; }
            }
        } 
    }
}
