/*
 * Holds the state of one installed product as a mutable record whose record ID is fixed at
 * construction and whose other fields are mostly strings, with an empty string meaning not yet
 * known. FillByLocalProductRecord fills those gaps from a LocalProductRecord without overwriting
 * anything already set, so whichever source fills a field first wins. Serial numbers live in a
 * single value plus a semicolon-separated list, and update IDs in a semicolon-separated list whose
 * last entry is treated as current. IsAllowToDownloadUpdates folds license end dates, the
 * incorrect-serials flag, evaluation days and the serial list into one decision, and
 * PluginXMLBuilder reads the ID, name, version and message lists to build XML.
 */
using System;
using System.Collections.Generic;
using Intel.SoftwareManager.DataProvider.IRC.Providers.Parsers;

namespace Intel.SoftwareManager.DataProvider.IRC.Data
{
    public class Product
    {
        private string _recordId;
        private string _productName;
        private string _productVersion;
        private string _serialNumber;
        private string _serialNumberEx;
        private string _mediaId;

        private string _productId;
        private string _fulfillmentId;

        /// <summary>
        /// Semicolon-separated update IDs; UpdateIdList exposes the raw string, and UpdateId
        /// exposes its last segment.
        /// </summary>
        private string _updateId;

        private string _ownerProductCode;

        private string _autoUninstallMode;
        private string _recordMigrated;

        private string _hideActivateButton;
        private string _hideOnLicenseTab;
        private string _hideUpgradeMode;

        private string _commandLineInstallFullImage;
        private string _commandLineUpgradeGetDownloadList;
        private string _commandLineUpgradeFullImage;

        private string _keyFeatureName;
        private string _keyFeatureVersion;


        /// <summary>
        /// Int32.MinValue marks that no evaluation information is known; any other nonzero value,
        /// including a negative one, lets IsAllowToDownloadUpdates grant downloads.
        /// </summary>
        private int _evaluationDaysLeft;
        /// <summary>
        /// DateTime.MaxValue in either license date means that end date is unknown, and the
        /// download check skips it.
        /// </summary>
        private DateTime _licenseSubscriptionEndDate;
        private DateTime _licenseLicenseEndDate;
        private string _licenseSupportType;
        private string _licenseProductName;
        private string _licenseSerialNumber;


        /// <summary>
        /// When true, this cancels any date-based permission in IsAllowToDownloadUpdates, though
        /// evaluation days or an empty serial list can still grant it.
        /// </summary>
        private bool _incorrectAllSerialNumbers;
        private bool _isUpdatedfieldSerialNumberEx;

        private List<UpdateMsg> _listUpdateMsg;
        private List<NewsMsg> _listNewsMsg;


        /// <summary>
        /// Every string field starts empty so FillByLocalProductRecord treats it as unset. License
        /// support type is the exception and starts at COM. The lists start empty rather than null,
        /// so callers and the XML builder can iterate them at once.
        /// </summary>
        public Product(string recordId)
        {
            _recordId = recordId;
            _productName = "";
            _productVersion = "";
            _serialNumber = "";
            _serialNumberEx = "";
            _mediaId = "";
            _productId = "";
            _fulfillmentId = "";
            _updateId = "";
            _ownerProductCode = "";
            _autoUninstallMode = "";
            _recordMigrated = "";

            _hideActivateButton = "";
            _hideOnLicenseTab = "";
            _hideUpgradeMode = "";

            _commandLineInstallFullImage = "";
            _commandLineUpgradeGetDownloadList = "";
            _commandLineUpgradeFullImage = "";

            _keyFeatureName = "";
            _keyFeatureVersion = "";

            _evaluationDaysLeft = Int32.MinValue;
            _licenseSubscriptionEndDate = DateTime.MaxValue;
            _licenseLicenseEndDate = DateTime.MaxValue;
            _licenseSupportType = "COM";
            _licenseProductName = "";
            _licenseSerialNumber = "";

            _incorrectAllSerialNumbers = false;
            _isUpdatedfieldSerialNumberEx = false;

            _listUpdateMsg = new List<UpdateMsg>(0);
            _listNewsMsg = new List<NewsMsg>(0);
        }
       


        public string RecordId
        {
            get { return _recordId; }
        }

        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        public string ProductVersion
        {
            get { return _productVersion; }
            set { _productVersion = value; }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }

        public string SerialNumberEx
        {
            get { return _serialNumberEx; }
            set { _serialNumberEx = value; }
        }

        public string MediaId
        {
            get { return _mediaId; }
            set { _mediaId = value; }
        }

        public string ProductId
        {
            get { return _productId; }
            set { _productId = value; }
        }

        public string FulfillmentId
        {
            get { return _fulfillmentId; }
            set { _fulfillmentId = value; }
        }

        /// <summary>
        /// Exposes the raw semicolon-separated string that UpdateId and
        /// IsUpdateIdExistsInUpdateIdList parse.
        /// </summary>
        public string UpdateIdList
        {
            get { return _updateId; }
            set { _updateId = value; }
        }

        /// <summary>
        /// Returns the last segment of the semicolon-separated list: for a;b;c it yields c. For an
        /// empty string, Split returns one empty element, so the result is empty. A trailing
        /// semicolon, as in a;b;, also yields an empty string.
        /// </summary>
        public string UpdateId
        {
            get
            {
                if (_updateId.Split(';').Length > 0)
                {
                    return _updateId.Split(';')[_updateId.Split(';').Length-1];
                }
                else
                {
                    return "";
                }
            }            
        }

        /// <summary>
        /// Compares each segment by exact, case-sensitive equality, so a partial or differently
        /// cased ID returns false. With an empty list only an empty argument matches, because
        /// splitting an empty string gives one empty segment.
        /// </summary>
        public bool IsUpdateIdExistsInUpdateIdList(string updateId)
        {
            foreach (string id in _updateId.Split(';'))
            {
                if (id == updateId)
                {
                    return true;
                }
            }

            return false;
        }

        public string OwnerProductCode
        {
            get { return _ownerProductCode; }
            set { _ownerProductCode = value; }
        }

        public string AutoUninstallMode
        {
            get { return _autoUninstallMode; }
            set { _autoUninstallMode = value; }
        }

        public string RecordMigrated
        {
            get { return _recordMigrated; }
            set { _recordMigrated = value; }
        }

        public string HideActivateButton
        {
            get { return _hideActivateButton; }
            set { _hideActivateButton = value; }
        }

        public string HideOnLicenseTab
        {
            get { return _hideOnLicenseTab; }
            set { _hideOnLicenseTab = value; }
        }

        public string HideUpgradeMode
        {
            get { return _hideUpgradeMode; }
            set { _hideUpgradeMode = value; }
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

        public string KeyFeatureName
        {
            get { return _keyFeatureName; }
            set { _keyFeatureName = value; }
        }

        public string KeyFeatureVersion
        {
            get { return _keyFeatureVersion; }
            set { _keyFeatureVersion = value; }
        }

        public int EvaluationDaysLeft
        {
            get { return _evaluationDaysLeft; }
            set { _evaluationDaysLeft = value; }
        }

        public DateTime LicenseSubscriptionEndDate
        {
            get { return _licenseSubscriptionEndDate; }
            set { _licenseSubscriptionEndDate = value; }
        }

        public DateTime LicenseLicenseEndDate
        {
            get { return _licenseLicenseEndDate; }
            set { _licenseLicenseEndDate = value; }
        }

        public string LicenseSupportType
        {
            get { return _licenseSupportType; }
            set { _licenseSupportType = value; }
        }

        public string LicenseProductName
        {
            get { return _licenseProductName; }
            set { _licenseProductName = value; }
        }

        public string LicenseSerialNumber
        {
            get { return _licenseSerialNumber; }
            set { _licenseSerialNumber = value; }
        }

        public bool IncorrectAllSerialNumbers
        {
            get { return _incorrectAllSerialNumbers; }
            set { _incorrectAllSerialNumbers = value; }
        }

        public bool IsUpdatedfieldSerialNumberEx
        {
            get { return _isUpdatedfieldSerialNumberEx; }
            set { _isUpdatedfieldSerialNumberEx = value; }
        }        

        /// <summary>
        /// Only a getter is exposed; callers add messages to the returned list in place, and
        /// BuildProductDataXML serializes them in that order.
        /// </summary>
        public List<UpdateMsg> ListUpdateMsg
        {
            get { return _listUpdateMsg; }
        }

        public List<NewsMsg> ListNewsMsg
        {
            get { return _listNewsMsg; }
        }

        /// <summary>
        /// The four steps below run in order and each later step can override the earlier result,
        /// so reordering them changes which rule wins.
        /// </summary>
        public bool IsAllowToDownloadUpdates
        {
            get
            {
                bool retVal = false;

                // The date step runs only when at least one end date is known; with both at
                // MaxValue it is skipped and the result stays false at this point.
                if (_licenseSubscriptionEndDate != DateTime.MaxValue || _licenseLicenseEndDate != DateTime.MaxValue)
                {
                    DateTime endDate = _licenseSubscriptionEndDate;

                    // When the license date is set, the earlier of the two dates is used: with a
                    // subscription ending in 30 days and a license that ended yesterday, the
                    // license date decides. Because MaxValue is the largest date, a set license
                    // date always wins over an unset subscription date.
                    if (_licenseLicenseEndDate != DateTime.MaxValue && _licenseLicenseEndDate <= _licenseSubscriptionEndDate)
                    {
                        endDate = _licenseLicenseEndDate;
                    }

                    // The comparison uses today at midnight, so an end date of exactly today's
                    // midnight already counts as expired, while one later today still allows
                    // downloads.
                    if (DateTime.Now.Date < endDate)
                    {
                        retVal = true;
                    }

                }

                // This overrides a positive date result, but the evaluation and serial-list steps
                // below can still turn the result back to true.
                if (_incorrectAllSerialNumbers)
                {
                    retVal = false;
                }

                // Applies only when downloads are not already allowed. Any known nonzero count
                // grants them, so -3 days left counts as allowed while 0 does not.
                if (!retVal && (_evaluationDaysLeft != Int32.MinValue) && _evaluationDaysLeft != 0)
                {
                    retVal = true;
                }

                List<string> listSerialNumber = GetSerialNumberList();

                // A product with no usable serial numbers is always allowed, which overrides every
                // earlier step, including the incorrect-serials flag.
                if (listSerialNumber.Count == 0)
                {
                    retVal = true;
                }

                return retVal;
            }
        }

        /// <summary>
        /// True when neither serial field holds a value, empty or NONE, while both fulfillment ID
        /// and product ID are present; NONE is treated the same as empty in all four checks.
        /// </summary>
        public bool IsEvaluationInTrustedStorageProduct
        {
            get
            {
                if ((_serialNumber == "" || _serialNumber == "NONE") &&
                    (_serialNumberEx == "" || _serialNumberEx == "NONE") &&
                    (_fulfillmentId != "" && _fulfillmentId != "NONE") &&
                    (_productId != "" && _productId != "NONE"))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Each field is overwritten only while it is still empty, so values set by an earlier
        /// source take priority, and a second call with a different record changes nothing the
        /// first call filled. Record ID, license fields, evaluation days, boolean flags and message
        /// lists are not touched.
        /// </summary>
        public void FillByLocalProductRecord( LocalProductRecord localProductRecord)
        {
            if (_productName == string.Empty)
            {
                _productName = localProductRecord.GetValue("ProductName", "");
            }

            if (_productVersion == string.Empty)
            {
                _productVersion = localProductRecord.GetValue("ProductVersion", "");
            }

            if (_serialNumber == string.Empty)
            {
                _serialNumber = localProductRecord.GetValue("SerialNumber", "");
            }

            if (_serialNumberEx == string.Empty)
            {
                _serialNumberEx = localProductRecord.GetValue("SerialNumberEx", "");
            }

            if (_mediaId == string.Empty)
            {
                _mediaId = localProductRecord.GetValue("MediaID", "");
            }

            if (_productId == string.Empty)
            {
                _productId = localProductRecord.GetValue("ProductID", "");
            }

            if (_fulfillmentId == string.Empty)
            {
                _fulfillmentId = localProductRecord.GetValue("FulfillmentID", "");
            }

            if (_updateId == string.Empty)
            {
                _updateId = localProductRecord.GetValue("UpdateID", "");
            }

            if (_ownerProductCode == string.Empty)
            {
                _ownerProductCode = localProductRecord.GetValue("OwnerProductCode", "");
            }

            if (_autoUninstallMode == string.Empty)
            {
                _autoUninstallMode = localProductRecord.GetValue("AutoUninstallMode", "");
            }

            if (_recordMigrated == string.Empty)
            {
                _recordMigrated = localProductRecord.GetValue("RecordMigrated", "");
            }

            if (_hideActivateButton == string.Empty)
            {
                _hideActivateButton = localProductRecord.GetValue("HideActivateButton", "");
            }

            if (_hideOnLicenseTab == string.Empty)
            {
                _hideOnLicenseTab = localProductRecord.GetValue("HideOnLicenseTab", "");
            }

            if (_hideUpgradeMode == string.Empty)
            {
                _hideUpgradeMode = localProductRecord.GetValue("HideUpgradeMode", "");
            }

            if (_keyFeatureName == string.Empty)
            {
                _keyFeatureName = localProductRecord.GetValue("KeyFeatureName", "");
            }

            if (_keyFeatureVersion == string.Empty)
            {
                _keyFeatureVersion = localProductRecord.GetValue("KeyFeatureVersion", "");
            }

            // The command-line fields also count the NO_VALUE marker as unset and pass NO_VALUE as
            // the fallback to GetValue, matching the defaults of UpdateMsg.AdditionalXMLConfig.
            if (_commandLineInstallFullImage == string.Empty || _commandLineInstallFullImage == "NO_VALUE")
            {
                _commandLineInstallFullImage = localProductRecord.GetValue("CommandLineInstallFullImage", "NO_VALUE");
            }

            if (_commandLineUpgradeGetDownloadList == string.Empty || _commandLineUpgradeGetDownloadList == "NO_VALUE")
            {
                _commandLineUpgradeGetDownloadList = localProductRecord.GetValue("CommandLineUpgradeGetDownloadList", "NO_VALUE");
            }

            if (_commandLineUpgradeFullImage == string.Empty || _commandLineUpgradeFullImage == "NO_VALUE")
            {
                _commandLineUpgradeFullImage = localProductRecord.GetValue("CommandLineUpgradeFullImage", "NO_VALUE");
            }
        }

        /// <summary>
        /// Builds a new list with SerialNumber first, if set, followed by each semicolon segment of
        /// SerialNumberEx: with SerialNumber C and SerialNumberEx A;B the result is C, A, B.
        /// Segments are not trimmed, filtered or deduplicated, so A;;B adds an empty entry and C
        /// with C adds C twice.
        /// </summary>
        public List<string> GetSerialNumberList()
        {
            List<string> retVal = new List<string>(0);

            if (_serialNumber != "" && _serialNumber != "NONE")
            {
                retVal.Add(_serialNumber);
            }

            if (_serialNumberEx != "" && _serialNumberEx != "NONE")
            {
                string[] snList =_serialNumberEx.Split(';');
                foreach (string sn in snList)
                {
                    retVal.Add(sn);
                }
            }
            return retVal;
        }
    }
}
