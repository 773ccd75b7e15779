using System;
using System.Collections.Generic;


namespace Intel.SoftwareManager.DataProvider.IRC.Data
{
    /// <summary>
    /// License message class.
    /// Note: CheckForUpdateOptimize methods requeres updates if LicneseMsg class is changed
    /// </summary>
    public class LicenseMsg: MsgBase
    {
        #region Constructor

        /// <summary>
        /// Defaults mark the message as an incorrect serial number with Unknown status.
        /// DateTime.MaxValue stands for "no end date" in the expiry checks in Licenses.
        /// </summary>
        public LicenseMsg()
        {
            _serialNumber = "";
            _mediaId = "";
            _productVersion = "";
            _licenseType = ELicenseType.IncorrectSerialNumber;
            _licenseExpirationStatus = ELicenseExpirationStatus.Unknown;
            _licenseExpirationEndDate = DateTime.MaxValue;
            _licenseFilesList = new List<string>(0);
            _additionalInfoURL = "";
            _licenseRenewURL = "";
            _licenseSupportType = "";
        }
        #endregion

        #region Private data - all LicenseMsg Properties
        private string _serialNumber;           // Serial Number
        private string _mediaId;                // MediaId
        private string _productVersion;           // Product Version
        /// <summary>
        /// The type decides which end date and which description texts Licenses picks.
        /// </summary>
        private ELicenseType _licenseType;         // "Expired", "Expires Soon" , "Ends" and etc ( EProductsLicenseStatus )
        private ELicenseExpirationStatus _licenseExpirationStatus;
        private DateTime _licenseExpirationEndDate;  // license end date
        private List<string> _licenseFilesList;        // List of license files that are using
        private string _additionalInfoURL;      // URL for Get Additional Info button
        private string _licenseRenewURL;
        private string _licenseSupportType;
        #endregion

        #region Public enums and Properties

        /// <summary>
        /// The first member is explicitly 0, so a default value of this enum means
        /// IncorrectSerialNumber.
        /// </summary>
        public enum ELicenseType
        {
            IncorrectSerialNumber = 0,
            // For product registration and subscription
            SubscriptionExpiration,
            // For all evaluation products
            EvaluationExpiration,
            // For product registration and license (WW06) and subscription
            LicenseExpiration,
            // Retired subscription and license
            RetiredLicense
        }

        /// <summary>
        /// Expired12MAgo is only set for subscription and license types whose end date lies 365 or
        /// more days in the past.
        /// </summary>
        public enum ELicenseExpirationStatus
        {
            Unknown = 0,
            Ok,
            Warning,
            Expired,
            Expired12MAgo
        }


        public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }

        public string MediaId
        {
            get { return _mediaId; }
            set { _mediaId = value; }
        }

        public string ProductVersion
        {
            get { return _productVersion; }
            set { _productVersion = value; }
        }

        public ELicenseType LicenseType
        {
            get { return _licenseType; }
            set { _licenseType = value; }
        }

        public ELicenseExpirationStatus LicenseExpirationStatus
        {
            get { return _licenseExpirationStatus; }
            set { _licenseExpirationStatus = value; }
        }
        
        /// <summary>
        /// License End-Date
        /// </summary>
        public DateTime LicenseExpirationEndDate
        {
            get { return _licenseExpirationEndDate; }
            set { _licenseExpirationEndDate = value; }
        }

        /// <summary>
        /// List of license files
        /// </summary>
        public List<string> LicenseFilesList
        {
            // The setter replaces the whole list. Licenses assigns the list returned by the
            // scanner's lookup.
            get { return _licenseFilesList; }
            set { _licenseFilesList = value; }
        }

        public string AdditionalInfoURL
        {
            get { return _additionalInfoURL; }
            set { _additionalInfoURL = value; }
        }

        public string LicenseRenewURL
        {
            get { return _licenseRenewURL; }
            set { _licenseRenewURL = value; }
        }

        // Serial Number support type
        // TLL -> Term LicenseList/All files (renew subscription in Intel only)
        // LL -> License/All (Can buy license once and renew subscription)
        public string LicenseSupportType
        {
            get { return _licenseSupportType; }
            set { _licenseSupportType = value; }
        }
        #endregion
    }
}
