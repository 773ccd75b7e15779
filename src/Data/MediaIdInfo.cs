/*
 * Holds what is known about one media ID: product name, version, purchase URL, support type and an
 * error code. The constructor marks the entry as having no information yet, which is what
 * MediaIdList.GetMediaIdStringListWithNoData checks when joining IDs into a semicolon-separated
 * string.
 */
namespace Intel.SoftwareManager.DataProvider.IRC.Data
{
    /// <summary>
    /// MediaId info class
    /// </summary>
    public class MediaIdInfo
    {
        #region Constructor
        public MediaIdInfo( string mediaId )
        {
            _mediaId = mediaId;
            _productName = "";
            _productVersion = "";
            _purchaseUrl = "";
            _supportType = "";
            // Starts at zero; no code in this class reads or changes it.
            _ircErrorCode = 0;
            // Stays true until other code sets it false, so every new entry is listed as lacking
            // data until then.
            _noInfo = true;
        }
        #endregion

        #region Properties
        private string _mediaId;
        public string MediaId
        {
            get { return _mediaId; }
            set { _mediaId = value; }
        }
        
        private string _productName;
        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        private string _productVersion;
        public string ProductVersion
        {
            get { return _productVersion; }
            set { _productVersion = value; }
        }

        private string _purchaseUrl;
        public string PurchaseUrl
        {
            get { return _purchaseUrl; }
            set { _purchaseUrl = value; }
        }

        private string _supportType;
        public string SupportType
        {
            get { return _supportType; }
            set { _supportType = value; }
        }

        private int _ircErrorCode;
        public int IrcErrorCode
        {
            get { return _ircErrorCode; }
            set { _ircErrorCode = value; }
        }

        bool _noInfo;
        public bool NoInfo
        {
            get { return _noInfo; }
            set { _noInfo = value; }
        }
        #endregion
    }
}
