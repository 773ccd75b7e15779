/*
 * Gathers license state for all products and turns it into user-facing license messages. The
 * object holds four collections: parsed license files, per-serial-number data, media IDs and the
 * built messages, and Clear empties all of them before a new pass. ScannerLicenseFiles fills the
 * file list, while the serial-number and media-ID lists are only read or cleared in this class.
 * MakeLicenseMessage combines the file list with the serial-number list: for each serial number it
 * picks a license type, computes an expiration status from the days left, and chooses description
 * text and URLs from resources and configuration.
 */
using System;
using System.Collections.Generic;
using Intel.SoftwareManager.DataProvider.IRC.Providers;
using static Intel.SoftwareManager.DataProvider.IRC.Tools.Config;
using Intel.SoftwareManager.DataProvider.IRC.Properties;


namespace Intel.SoftwareManager.DataProvider.IRC.Data
{
    /// <summary>
    /// License information
    /// List of following data
    /// all license files
    /// license messages for all products
    /// </summary>
    public class Licenses
    {
        #region Local data

        /// <summary>
        /// List of all contet of Intel(R) Software Manager License files
        /// </summary>
        LicenseFileScanner.LicenseFileList _listLicenseFile;

        /// <summary>
        /// License message
        /// </summary>
        List<LicenseMsg> _listLicenseMsg;

        /// <summary>
        /// Per-serial-number data (product, dates, support type, flags) that MakeLicenseMessage
        /// turns into messages.
        /// </summary>
        SerialNumberList _listSerialNumber;

        /// <summary>
        /// Media ID entries; this class only creates and clears the list.
        /// </summary>
        MediaIdList _listMediaId;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public Licenses()
        {
            // Every collection starts empty, so MakeLicenseMessage yields no messages until
            // serial-number data is present.
            _listLicenseFile = new LicenseFileScanner.LicenseFileList();
            _listLicenseMsg = new List<LicenseMsg>(0);

            _listSerialNumber = new SerialNumberList();

            _listMediaId = new MediaIdList();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Container with all contetn of Intel(R) Software Manager License files
        /// </summary>
        public LicenseFileScanner.LicenseFileList ListLicenseFile
        {
            get { return _listLicenseFile; }
        }

        /// <summary>
        /// Property of list License  Message
        /// </summary>
        public List<LicenseMsg> ListLicenseMsg
        {
            get { return _listLicenseMsg; }
        }

        /// <summary>
        /// List of serial numbers
        /// </summary>
        public SerialNumberList ListSerialNumber
        {
            get { return _listSerialNumber; }
        }

        public MediaIdList ListMediaId
        {
            get { return _listMediaId; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Clear all list
        /// </summary>
        public void Clear()
        {
            // DataManager calls this at the start of each product-list pass.
            _listLicenseFile.Clear();
            _listLicenseMsg.Clear();
            _listSerialNumber.Clear();
            _listMediaId.Clear();
        }


        /// <summary>
        /// Scan License files and fill member data _listLicenseFile
        /// </summary>
        public void ScannerLicenseFiles()
        {
            LicenseFileScanner licenseFileScanner = new LicenseFileScanner();
            
            LicenseFileScanner.LicenseFileList tmpListLicenseFile;
            
            // The scanned list replaces the current one only when the scanner reports success; on
            // failure the previous list, which is empty after Clear, stays in place.
            if( licenseFileScanner.GetSerialNumberListFromLicenseFiles( out tmpListLicenseFile ))
                _listLicenseFile = tmpListLicenseFile;
        }

        /// <summary>
        /// License message is collected from tile _listLicenseFile Items and IRC returned products
        /// </summary>
        /// <returns>Sucess. It always true right now</returns>
        public bool MakeLicenseMessage()
        {
            // Clearing first means repeated calls rebuild the messages instead of appending
            // duplicates.
            _listLicenseMsg.Clear();

            // Make license message all serial numbers
            foreach (SerialNumberInfo item in _listSerialNumber.List)
            {
                LicenseMsg licenseMsg = new LicenseMsg();

                // The serial number doubles as the message Id; the anonymous-evaluation branch
                // below blanks SerialNumber but leaves Id unchanged.
                licenseMsg.Id = item.SerialNumber;
                licenseMsg.Title = item.ProductName;
                licenseMsg.ProductVersion = item.ProductVersion;
                licenseMsg.SerialNumber = item.SerialNumber;
                // Collects the scanned license files that belong to this serial number.
                licenseMsg.LicenseFilesList = _listLicenseFile.GetLisenseFileListBySerialNumber(licenseMsg.SerialNumber);
                // A non-empty serial number is inserted into the configured per-serial renew URL
                // format; an empty one falls back to the general renew URL.
                licenseMsg.LicenseRenewURL = licenseMsg.SerialNumber != "" ? string.Format(DefaultConfig.LicenseRenewBySerialNumberURL, licenseMsg.SerialNumber) : DefaultConfig.LicenseRenewURL;
                licenseMsg.LicenseSupportType = item.SupportType;

                // The subscription end date is the default; the evaluation and license-expiration
                // branches below may replace it.
                licenseMsg.LicenseExpirationEndDate = item.SubscriptionEndDate;

                // Check Error
                if (item.Invalid)
                {
                    // The type is chosen by priority: invalid, then retired, then EVAL support
                    // type, then a license end that is set and not later than the subscription
                    // end, otherwise subscription expiration.
                    licenseMsg.LicenseType = LicenseMsg.ELicenseType.IncorrectSerialNumber;
                }
                // check retired license/subscription
                else if (item.Retired)
                {
                    licenseMsg.LicenseType = LicenseMsg.ELicenseType.RetiredLicense;
                }
                // Check evaluation expiration
                else if (item.SupportType == "EVAL")
                {
                    // For EVAL the earlier of the license and subscription end dates is kept, e.g.
                    // a license ending in 14 days and a subscription ending in 90 gives the 14-day
                    // date.
                    licenseMsg.LicenseType = LicenseMsg.ELicenseType.EvaluationExpiration;

                    // For WW44 update: Eval products will rely on the license end date only
                    // because they do not have subscription end date
                    if (item.LicenseEndDate < item.SubscriptionEndDate)
                        licenseMsg.LicenseExpirationEndDate = item.LicenseEndDate;
                }
                // license end date comes before subscription end date
                else if (item.LicenseEndDate != DateTime.MaxValue && item.LicenseEndDate <= item.SubscriptionEndDate)
                {
                    // Example: a license ending in 30 days and a subscription ending in 90 gives
                    // LicenseExpiration with the 30-day date; equal dates also land here, while a
                    // license end of DateTime.MaxValue falls to SubscriptionExpiration.
                    licenseMsg.LicenseType = LicenseMsg.ELicenseType.LicenseExpiration;
                    licenseMsg.LicenseExpirationEndDate = item.LicenseEndDate;
                }
                else
                    licenseMsg.LicenseType = LicenseMsg.ELicenseType.SubscriptionExpiration;


                // Use purchase_url if product is a BETA product
                if (item.SupportType == "BETA")
                {
                    // BETA overrides the renew URL chosen above with the item's purchase URL, or
                    // the general renew URL when that is empty.
                    licenseMsg.LicenseRenewURL = (item.PurchaseUrl != "") ? item.PurchaseUrl : DefaultConfig.LicenseRenewURL;
                }

                // -1 is the fallback for evaluation days left: an evaluation message without a
                // serial number or a real end date keeps it and is therefore marked Expired.
                MakeLicenseMessageStatusAndDescription(ref licenseMsg, -1);

                //Check Anonymous Flag
                if (_listLicenseFile.GetLicenseFileAnomymosFlagBySerialNumber(licenseMsg.SerialNumber) && licenseMsg.LicenseType == LicenseMsg.ELicenseType.EvaluationExpiration)
                {
                    // License file anonymous flag.
                    // The licensing service recognizes the licensees evaluating the software as anonymous (if there
                    // is no registration) or known users. There are different time limits for these 2 user types.

                    licenseMsg.SerialNumber = "";
                    // This branch runs after status and description are set, so those still
                    // reflect the serial number that is blanked here; the anonymous-flag lookup
                    // also uses the serial number before it is cleared.
                    licenseMsg.LicenseRenewURL = (item.PurchaseUrl != "") ? item.PurchaseUrl : DefaultConfig.LicenseRenewURL;
                    licenseMsg.AdditionalInfoURL = "";
                }
                // Every serial number yields exactly one message, whichever branch ran.
                _listLicenseMsg.Add(licenseMsg);

            } // Serial Number
            
            // Nothing in the loop returns false, so the result is always true.
            return true;
        }


        /// <summary>
        /// Calculate license message status and description
        /// </summary>
        /// <param name="licenseMsg"></param>
        /// <param name="evaluationDaysLeft"></param>
        private void MakeLicenseMessageStatusAndDescription(ref LicenseMsg licenseMsg, int evaluationDaysLeft)
        {
            // Set License status message
            licenseMsg.LicenseExpirationStatus = LicenseMsg.ELicenseExpirationStatus.Ok ;
            
            // The first switch sets the status; the Ok set just above survives only for
            // subscription or license types with more days left than the warning threshold.
            switch (licenseMsg.LicenseType)
            {
                case LicenseMsg.ELicenseType.SubscriptionExpiration:
                case LicenseMsg.ELicenseType.LicenseExpiration:
                    {
                        // Days from today's midnight to the end date, rounded to the nearest whole
                        // number by Convert.ToInt32; an end date five days after today's midnight
                        // gives 5, and a DateTime.MaxValue end date gives roughly 2.9 million,
                        // which still fits in an int and yields Ok.
                        int expirationDays = Convert.ToInt32((licenseMsg.LicenseExpirationEndDate - DateTime.Now.Date).TotalDays);

                        // Zero or fewer days means expired; from one day up to the configured
                        // warning-day count inclusive gives Warning, e.g. 10 days with a threshold
                        // of 30.
                        if (expirationDays <= 0)
                        {
                            licenseMsg.LicenseExpirationStatus = LicenseMsg.ELicenseExpirationStatus.Expired;
                            // Upsales 12mo_followup_06122013
							var daysToConsider = 365;
                            // Example: -400 days has an absolute value of at least 365, so the
                            // status becomes Expired12MAgo; -100 days stays Expired.
                            if(Math.Abs(expirationDays) >= daysToConsider)
                            {
                                licenseMsg.LicenseExpirationStatus = LicenseMsg.ELicenseExpirationStatus.Expired12MAgo;
                            }
                        }
                        else if (expirationDays <= DefaultConfig.LicenseSubscriptionExpiryWarningDay)
                            licenseMsg.LicenseExpirationStatus = LicenseMsg.ELicenseExpirationStatus.Warning;
                    }
                    break;
                case LicenseMsg.ELicenseType.EvaluationExpiration:
                    // Evaluation messages start at Warning and can only move to Expired here,
                    // never to Ok.
                    licenseMsg.LicenseExpirationStatus = LicenseMsg.ELicenseExpirationStatus.Warning;

                    // Days are recomputed only when a serial number and a real end date exist;
                    // otherwise the caller's value decides, which is -1 and thus Expired when
                    // called from MakeLicenseMessage.
                    if (licenseMsg.SerialNumber != "" && licenseMsg.LicenseExpirationEndDate != DateTime.MaxValue)
                        evaluationDaysLeft = Convert.ToInt32((licenseMsg.LicenseExpirationEndDate - DateTime.Now.Date).TotalDays);

                    if (evaluationDaysLeft <= 0) // Break on daylight saving
                        licenseMsg.LicenseExpirationStatus = LicenseMsg.ELicenseExpirationStatus.Expired;
                    break;
                // Retired and invalid entries get Unknown status, which the description switch
                // below does not consult for them.
                case LicenseMsg.ELicenseType.RetiredLicense:
                    licenseMsg.LicenseExpirationStatus = LicenseMsg.ELicenseExpirationStatus.Unknown;
                    break;
                case LicenseMsg.ELicenseType.IncorrectSerialNumber:
                    licenseMsg.LicenseExpirationStatus = LicenseMsg.ELicenseExpirationStatus.Unknown;
                    break;

            } // switch


            // By product albel type generate diffeent message title and description
            switch (licenseMsg.LicenseType)
            {
                case LicenseMsg.ELicenseType.SubscriptionExpiration:

                    // Subscription and license messages link to a per-serial information page when
                    // a serial number exists, else to the general subscription page; evaluation
                    // and retired messages get no link without a serial number.
                    licenseMsg.AdditionalInfoURL = (licenseMsg.SerialNumber != "") ? string.Format(DefaultConfig.LicenseSerialNumberInformationURL, licenseMsg.SerialNumber) :
                        DefaultConfig.LicenseSubscriptionInformationURL;

                    switch (licenseMsg.LicenseExpirationStatus)
                    {
                        case LicenseMsg.ELicenseExpirationStatus.Ok:
                            licenseMsg.Description = Resources.subscription_ok_desc;
                            break;
                        case LicenseMsg.ELicenseExpirationStatus.Warning:
                            licenseMsg.Description = Resources.subscription_expired_warning_desc;
                            break;
                        case LicenseMsg.ELicenseExpirationStatus.Expired:
                            licenseMsg.Description = Resources.subscription_expired_desc;
                            break;
                        case LicenseMsg.ELicenseExpirationStatus.Expired12MAgo:
                            licenseMsg.Description = Resources.subscription_expired_12m_ago_desc;
                            break;
                    }
                    break;

                case LicenseMsg.ELicenseType.EvaluationExpiration:

                    // An evaluation message has no Expired12MAgo case, because the first switch
                    // never gives it that status.
                    licenseMsg.AdditionalInfoURL = (licenseMsg.SerialNumber != "") ? string.Format(DefaultConfig.LicenseSerialNumberInformationURL, licenseMsg.SerialNumber) : "";
                    switch (licenseMsg.LicenseExpirationStatus)
                    {
                        case LicenseMsg.ELicenseExpirationStatus.Ok:
                            licenseMsg.Description = Resources.eval_ok_desc;
                            break;
                        case LicenseMsg.ELicenseExpirationStatus.Warning:
                            licenseMsg.Description = Resources.eval_expired_warning_desc;
                            break;
                        case LicenseMsg.ELicenseExpirationStatus.Expired:
                            licenseMsg.Description = Resources.eval_expired_desc;
                            break;
                    }
                    break;
                case LicenseMsg.ELicenseType.LicenseExpiration:

                    licenseMsg.AdditionalInfoURL = (licenseMsg.SerialNumber != "") ? string.Format(DefaultConfig.LicenseSerialNumberInformationURL, licenseMsg.SerialNumber) :
                        DefaultConfig.LicenseSubscriptionInformationURL;
            
                    switch (licenseMsg.LicenseExpirationStatus)
                    {
                        case LicenseMsg.ELicenseExpirationStatus.Ok:
                            licenseMsg.Description = Resources.license_ok_desc;
                            break;

                        case LicenseMsg.ELicenseExpirationStatus.Warning:
                            licenseMsg.Description = Resources.license_expired_warning_desc;
                            // The TLL support type swaps in its own text for Warning, Expired and
                            // Expired12MAgo; an Ok license uses the common text regardless of
                            // support type.
                            if (licenseMsg.LicenseSupportType == "TLL")
                                licenseMsg.Description = Resources.license_tll_expired_warning_desc;
                            break;

                        case LicenseMsg.ELicenseExpirationStatus.Expired:
                            licenseMsg.Description = Resources.license_expired_desc;
                            if (licenseMsg.LicenseSupportType == "TLL")
                                licenseMsg.Description = Resources.license_tll_expired_desc;
                            break;

                        case LicenseMsg.ELicenseExpirationStatus.Expired12MAgo:
                            licenseMsg.Description = Resources.license_expired_12m_ago_desc;
                            if (licenseMsg.LicenseSupportType == "TLL")
                                licenseMsg.Description = Resources.license_tll_expired_12m_ago_desc;
                            break;
                    }
                    break;

                case LicenseMsg.ELicenseType.RetiredLicense:

                    licenseMsg.AdditionalInfoURL = (licenseMsg.SerialNumber != "") ? string.Format(DefaultConfig.LicenseSerialNumberInformationURL, licenseMsg.SerialNumber) : "";
            
                    // Retired messages use one fixed description whatever their status.
                    licenseMsg.Description = Resources.retired_license_desc;
                    break;

                case LicenseMsg.ELicenseType.IncorrectSerialNumber:
                    // Invalid serial numbers get only a description; AdditionalInfoURL keeps the
                    // empty value set by the LicenseMsg constructor.
                    licenseMsg.Description = Resources.invalid_serial_number_desc;
                    break;
            }

        }
        #endregion

    }
}
