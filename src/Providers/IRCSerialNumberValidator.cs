/*
 * Matches serial numbers to products and works out which license data applies to each product.
 * ApplySerialNumberToProducts builds a sorted list of the products' media ids. For each serial
 * number, it gets the ids that serial may activate, from a cached status string or from the IRC
 * provider, appends the serial to matching products' SerialNumberEx and saves the changed records.
 * GetSerialNumberInformation gathers serial numbers from products and license files into
 * licenses.ListSerialNumber. It fills their data from fresh cache rows or one IRC request, writes
 * results back to the cache, lets lic-file expiration data override EVAL serials, and then chooses
 * one serial per product. Both methods read and write rows of
 * CacheManager.DefaultCacheManager.DataSetCache and save it.
 */
using System;
using System.Collections.Generic;
using Intel.SoftwareManager.DataProvider.IRC.Data;
using Intel.SoftwareManager.DataProvider.IRC.DataCache;
using Intel.SoftwareManager.DataProvider.IRC.Providers.Parsers;
using Intel.SoftwareManager.DataProvider.IRC.Tools;
using Intel.SoftwareManager.Logging;

namespace Intel.SoftwareManager.DataProvider.IRC.Providers
{
    public class IRCSerialNumberValidator
    {
        //Support Type
        public const string SNTypeACAD = "ACAD";
        public const string SNTypeBETA = "BETA";
        public const string SNTypeCOM = "COM";
        public const string SNTypeENA = "ENA";
        /// <summary>
        /// Of these values, the logic in this file compares serial support types only against EVAL
        /// and TLL.
        /// </summary>
        public const string SNTypeEVAL = "EVAL";
        public const string SNTypeINT = "INT";
        public const string SNTypeNCOM = "NCOM";
        public const string SNTypePROMO = "PROMO";
        public const string SNTypeSTU = "STU";
        public const string SNTypeOTHER = "OTHER";
        public const string SNTypeTLL = "TLL";

        /// <summary>
        /// One provider instance is created per validator and reused for every IRC request made by
        /// both methods.
        /// </summary>
        private IRCDataProvider _ircDataProvider;

        public IRCSerialNumberValidator()
        {
            _ircDataProvider = new IRCDataProvider();
        }

        /// <summary>
        /// Holds media ids, each with an allow-activate flag, in two string forms: an id list like
        /// "A;B" that is sent to IRC and compared with the cache, and a cache form like "A=1;B=0".
        /// Both forms sort the list first, and the positional status string from IRC is matched
        /// against that sorted order.
        /// </summary>
        protected class MediaIdActList
        {
            /// <summary>
            /// This is a value type, so an entry read from the list is a copy, and changing a flag
            /// means writing the whole struct back.
            /// </summary>
            public struct MediaIdActivationBySNStatus
            {
                public string MediaId;
                public bool AllowActivate;
            }

            private List<MediaIdActivationBySNStatus> _mediaIdActivationStatusList;

            public MediaIdActList()
            {
                _mediaIdActivationStatusList = new List<MediaIdActivationBySNStatus>();
            }

            /// <summary>
            /// The linear scan keeps ids unique by ordinal string equality. New entries start with
            /// AllowActivate false, so an id only becomes activatable through a status string or a
            /// cache string.
            /// </summary>
            public void AddMediaIdToList(string mediaId)
            {
                for (int i = 0; i < _mediaIdActivationStatusList.Count; i++)
                {
                    if (_mediaIdActivationStatusList[i].MediaId == mediaId)
                    {//Media id already in th list
                        return;
                    }
                }
                
                MediaIdActivationBySNStatus mai = new MediaIdActivationBySNStatus();
                mai.MediaId = mediaId;
                mai.AllowActivate = false;
                _mediaIdActivationStatusList.Add(mai);
            }

            /// <summary>
            /// Ids not in the list give false, so products whose media id is "" or "NONE", which
            /// ApplySerialNumberToProducts never adds, never match a serial number.
            /// </summary>
            public bool GetMediaIdStatus(string mediaId)
            {
                for (int i = 0; i < _mediaIdActivationStatusList.Count; i++)
                {
                    if (_mediaIdActivationStatusList[i].MediaId == mediaId)
                    {
                        return _mediaIdActivationStatusList[i].AllowActivate;
                    }
                }
                return false;
            }
            /// <summary>
            /// Returns string like "ID1;ID2;ID3;ID4"
            /// </summary>
            /// <returns></returns>
            public string GetMediaIdListString()
            {
                // The sort is in place and changes the stored order. Ids added as C, A, B yield
                // "A;B;C", so the same set of ids always gives the same string and lines up with
                // the order used by GetCacheString.
                _mediaIdActivationStatusList.Sort(ComparetMediaIdListByMediaId);

                string res = "";

                if (_mediaIdActivationStatusList.Count > 0)
                {
                    res = _mediaIdActivationStatusList[0].MediaId;
                }

                // The first id was written without a separator, so joining starts at index 1. An
                // empty list yields "".
                for (int i = 1; i < _mediaIdActivationStatusList.Count; i++)
                {
                    res += ";" + _mediaIdActivationStatusList[i].MediaId;
                }
                return res;
            }

            /// <summary>
            /// Equal ids return 0 at once. Otherwise string.CompareTo orders them, which is a
            /// culture-sensitive comparison.
            /// </summary>
            private static int ComparetMediaIdListByMediaId(MediaIdActivationBySNStatus x, MediaIdActivationBySNStatus y)
            {
                if (x.MediaId == y.MediaId)
                {
                    return 0;
                }
                else
                {
                    return x.MediaId.CompareTo( y.MediaId) ;
                }
            }
            /// <summary>
            /// Returns the string for cache like "ID1=0;ID2=0;ID3=1;ID4=1"
            /// </summary>
            /// <returns></returns>
            public string GetCacheString()
            {
                // Sorting here too makes the cache string independent of insertion order. For
                // example, B allowed and A not allowed gives "A=0;B=1".
                _mediaIdActivationStatusList.Sort(ComparetMediaIdListByMediaId);

                string res = "";

                if (_mediaIdActivationStatusList.Count > 0)
                {
                    res = _mediaIdActivationStatusList[0].MediaId;
                    res += "=";
                    res += _mediaIdActivationStatusList[0].AllowActivate ? "1":"0";
                }

                for (int i = 1; i < _mediaIdActivationStatusList.Count; i++)
                {
                    res += ";" + _mediaIdActivationStatusList[i].MediaId;
                    res += "=";
                    res += _mediaIdActivationStatusList[i].AllowActivate ? "1" : "0";
                }
                return res;
            }
            /// <summary>
            /// Parses the string of MediaId activation state coming from IRC and applies it to the MediaIdActList ordering the list.
            /// </summary>
            /// <param name="statusList">string like "0;0;1;0;1"</param>
            public void ApplyStatusStringToMediaIdList(string statusList)
            {
                // A blank answer leaves every flag as it was. Otherwise values apply by position
                // to the current list order. With ids A;B;C and status "0;1", A becomes false, B
                // becomes true and C keeps its flag. Extra values are ignored, and only a trimmed
                // "1" counts as allowed.
                if (statusList.Trim() == "")
                {
                    return;
                }

                string[] statusArray = statusList.Split(';');

                for (int i = 0; i < statusArray.Length && i < _mediaIdActivationStatusList.Count; i++)
                {
                    // The list indexer returns a copy of the struct, so the entry is copied,
                    // changed and stored back at the same index.
                    MediaIdActivationBySNStatus m;
                    m = _mediaIdActivationStatusList[i];
                    m.AllowActivate = statusArray[i].Trim() == "1";
                    _mediaIdActivationStatusList[i] = m;
                }
            }

            public void FillMediaIdListByCacheString(string cacheString)
            {
                // The list is cleared first, so it reflects only the given string. A blank string
                // leaves it empty.
                _mediaIdActivationStatusList.Clear();

                if (cacheString.Trim() == "")
                {
                    return;
                }
                
                string[] mediaIdStatusArray = cacheString.Split(';');
                string mediaId, allowActivate;

                foreach (string mediaIdStatus in mediaIdStatusArray)
                {
                    // Each entry is split at its first '='. For example, "A=1" gives id "A",
                    // allowed. An entry without '=' makes IndexOf return -1, and Substring then
                    // throws ArgumentOutOfRangeException. Entries are added in string order,
                    // without sorting or duplicate checks.
                    mediaId = mediaIdStatus.Substring(0, mediaIdStatus.IndexOf("="));
                    allowActivate = mediaIdStatus.Substring(mediaIdStatus.IndexOf("=")+1);

                    MediaIdActivationBySNStatus mai = new MediaIdActivationBySNStatus();
                    mai.MediaId = mediaId;
                    mai.AllowActivate = allowActivate.Trim() == "1";
                    _mediaIdActivationStatusList.Add(mai);
                }
            }
        }

        /// <summary>
        /// Only the Product objects inside listProducts are changed. Each changed product is saved
        /// through LocalProductDataProvider, and the cache is saved at the end.
        /// </summary>
        public void ApplySerialNumberToProducts(List<string> snList, ref List<Product> listProducts, bool useLocalCache)
        {
            MediaIdActList mediaIdMasterList = new MediaIdActList();
            foreach (Product p in listProducts)
            {
                // Media ids "" and "NONE" are left out of the query, so such products can never
                // receive a serial number here.
                if (p.MediaId != "" && p.MediaId != "NONE")
                {
                    mediaIdMasterList.AddMediaIdToList(p.MediaId);
                }
            }

            // The id list string is sent to IRC and compared with cached id lists. The cache
            // string lists every id with flag 0 and is the starting state for each serial that is
            // not answered from the cache.
            string mediaIdMasterListString = mediaIdMasterList.GetMediaIdListString();
            string mediaIdMasterCacheString = mediaIdMasterList.GetCacheString();

            string IRCanswer;
            LocalProductDataProvider localProductDataProvider;

            foreach (string sn in snList)
            {
                Log.LogMessage(" Validate status of Serial Number: " + sn);

                MediaIdActList mediaIdList = new MediaIdActList();

                bool validatedByCache = false;
                
                //Check if we have cached MediaId validation information

                DataSetCache.SerialNumbersMediaIDValudationRow cachedValidationRow = 
                    CacheManager.DefaultCacheManager.DataSetCache.SerialNumbersMediaIDValudation.FindByserial_number(sn);

                // A cached row is reused only when its id set equals the current one and
                // useLocalCache is true. For example, a cached "A=1;B=0" matches products with ids
                // B and A, because both sides are sorted. Adding or removing any product media id
                // forces a new IRC query.
                if (cachedValidationRow != null)
                {
                    mediaIdList.FillMediaIdListByCacheString(cachedValidationRow.media_id_status_list);

                    if (mediaIdList.GetMediaIdListString() == mediaIdMasterListString)
                    {
                        if (useLocalCache == true)
                        {
                            validatedByCache = true;
                            Log.LogMessage(" Use cached value: " + mediaIdList.GetCacheString());
                        }
                        else
                        {
                            Log.LogMessage("Skip using local cache");
                        }
                    }
                }

                if (!validatedByCache)
                {
                    // Resetting to the master list with all flags 0 drops any cached flags. If the
                    // IRC call is skipped or fails, this serial then matches no product in this
                    // run.
                    mediaIdList.FillMediaIdListByCacheString(mediaIdMasterCacheString);

                    // With no media ids there is nothing to ask, and no cache row is written.
                    if (mediaIdMasterListString != "")
                    {
                        // On any result other than Success, the cache is not touched and
                        // mediaIdList keeps all flags at 0.
                        if (_ircDataProvider.ValidateSNForMediaIdonIRC(sn, mediaIdMasterListString, out IRCanswer) ==
                            EProductActivationError.Success)
                        {
                            mediaIdList.ApplyStatusStringToMediaIdList(IRCanswer);
                            // The stored string holds both the ids and the flags, so the next run
                            // can compare id sets before reusing it.
                            if (cachedValidationRow != null)
                            { //Update value
                                cachedValidationRow.media_id_status_list = mediaIdList.GetCacheString();
                            }
                            else
                            {
                                //Add to Cache
                                CacheManager.DefaultCacheManager.DataSetCache.SerialNumbersMediaIDValudation.AddSerialNumbersMediaIDValudationRow(sn, mediaIdList.GetCacheString());
                            }
                        }
                    }
                }
                
                foreach (Product p in listProducts)
                {
                    // Skips products that already list this serial number, so running the method
                    // again adds no duplicates.
                    if (!p.GetSerialNumberList().Contains(sn))
                    {
                        // SerialNumberEx is a ';'-separated list in which "" or "NONE" means
                        // empty. So "S1" plus S2 becomes "S1;S2", and "NONE" plus S2 becomes "S2".
                        // The flag marks the product for saving after the loop.
                        if (mediaIdList.GetMediaIdStatus(p.MediaId))
                        {
                            if (p.SerialNumberEx == "" || p.SerialNumberEx == "NONE")
                            {
                                p.SerialNumberEx = sn;
                            }
                            else
                            {
                                p.SerialNumberEx += ";" + sn;
                            }
                            p.IsUpdatedfieldSerialNumberEx = true;
                        }
                    }
                }

                // Cancellation is polled without waiting after each serial. Breaking skips the
                // remaining serials, but products already marked are still saved below and the
                // cache is still saved.
                if (Core.CancelCurrentAction.WaitOne(0, false))
                {
                    break;
                }
            }

            // Only flagged products are written, each by its record id. The flag is then cleared
            // on every product so the next run starts clean.
            foreach (Product p in listProducts)
            {
                if (p.IsUpdatedfieldSerialNumberEx == true)
                {
                    Log.LogMessage(" Update Product Record: " + p.RecordId + " ; SerialNumberEx=" + p.SerialNumberEx);
                    localProductDataProvider = new LocalProductDataProvider();
                    localProductDataProvider.SaveSerialNumberEx(p.RecordId, p.SerialNumberEx);
                }
                p.IsUpdatedfieldSerialNumberEx = false;
            }


            // The cache is saved unconditionally, even when no row changed.
            CacheManager.DefaultCacheManager.Save();
        }

        /// <summary>
        /// Returns the last IRC error, with ErrorInvalidSerialNumber reported as Success. It
        /// returns Success when no serial needed an IRC request.
        /// </summary>
        public EProductActivationError GetSerialNumberInformation(ref List<Product> listProducts, ref Licenses licenses, bool useLocalCache)
        {
            EProductActivationError lastError = EProductActivationError.Success;
            string serialNumbersListToCheck = "";

            //Check if we already have information about this serial number in cache
            SerialNumberList listSN = licenses.ListSerialNumber;
            // Clearing means the list holds only serials from this call's products and license
            // files. Entries whose data come from the cache or IRC get NoInfo false.
            // GetSerialNumberStringListWithNoData later gathers the rest.
            listSN.Clear();

            foreach (Product product in listProducts)
            {
                List<string> serialNumberList = product.GetSerialNumberList();
                foreach (string sn in serialNumberList)
                {
                    listSN.AddSerialNumber(sn);
                }
            }

            foreach (LicenseFileScanner.LicenseFileList.SLicenseFile lf in licenses.ListLicenseFile.LicensesList)
            {//Add SN that we don't know yet from lic files
                listSN.AddSerialNumber(lf.SerialNumber);
            }

            // A row with a null save_date counts as saved at DateTime.MinValue, so it is always
            // stale. A row is used only if its age in hours is below ProductDataCacheLife. For
            // example, with a life of 24, a row saved 30 hours ago is requested again. Purchase
            // URL is not copied from the cache.
            if (useLocalCache)
            {
                for (int i = 0; i < listSN.List.Count; i++)
                {
                    SerialNumberInfo sni = listSN.List[i];
                    DataSetCache.SerialNumbersInformationRow snir =
                            CacheManager.DefaultCacheManager.DataSetCache.SerialNumbersInformation.FindByserial_number(sni.SerialNumber);

                    if (snir != null)
                    {
                        DateTime saveDate = DateTime.MinValue;
                        if (!snir.Issave_dateNull())
                        {
                            saveDate = snir.save_date;
                        }

                        if ((DateTime.Now.Subtract(saveDate).TotalHours) < Config.DefaultConfig.ProductDataCacheLife) //hrs
                        {
                            sni.SubscriptionEndDate = snir.subscription_end_date;
                            sni.LicenseEndDate = snir.license_end_date;
                            sni.SupportType = snir.support_type;
                            sni.ProductName = snir.product_name;
                            sni.ProductVersion = snir.product_version;
                            sni.Retired = snir.retired;
                            sni.Invalid = snir.invalid;
                            sni.NoInfo = false;

                            Log.LogMessage(String.Format(" Use cached license information for '{0}'; SubEnd:{1}; LicEnd:{2}; {3}; '{4} {5}'; R:{6}; I:{7}", 
                                sni.SerialNumber, snir.subscription_end_date, snir.license_end_date, snir.support_type, snir.product_name, snir.product_version, snir.retired, snir.invalid) );
                        }
                        else
                        {
                            Log.LogMessage(" Cached is old for '" + sni.SerialNumber + "'. Request data again. ");
                        }
                    }
                }
            }
            else
            {
                Log.LogMessage("Skip using local cache");
            }

            // The serials still lacking data, joined with ';' (they are split on ';' below). If
            // the string is empty, IRC is not contacted at all.
            serialNumbersListToCheck = listSN.GetSerialNumberStringListWithNoData();

            if (serialNumbersListToCheck != "")
            {
                bool bNeedSaveCache = false;
                // All outstanding serials go out in one request.
                lastError = _ircDataProvider.GetLicensesInfo(serialNumbersListToCheck, out string ircAnswerXMLString);

                if (lastError == EProductActivationError.Success)
                {
                    IRCLicenseData licData = new IRCLicenseData();
                    if (licData.ParseXMLAndFillLicenseDataLists(ircAnswerXMLString))
                    {
                        foreach (SerialNumberInfo sni in licData.ListSerialNumberInfo)
                        {
                            // For entries with error code 0, an EVAL serial whose subscription end
                            // is DateTime.MaxValue is marked invalid, and a TLL serial with no
                            // license end (MaxValue) takes its subscription end. Entries with a
                            // non-zero code are not applied to listSN.
                            if (sni.IrcErrorCode == 0)
                            {
                                sni.Invalid = sni.SupportType == SNTypeEVAL && sni.SubscriptionEndDate == DateTime.MaxValue;
                                sni.NoInfo = false;

                                if(sni.SupportType == SNTypeTLL && sni.LicenseEndDate == DateTime.MaxValue)
                                {
                                    sni.LicenseEndDate = sni.SubscriptionEndDate;
                                }

                                listSN.SetSerialNumberInfo(sni);
                            }
                            else
                            {
                                Log.LogWarning(string.Format("Skip serial number '{0}' due to IRC error code '{1}'", sni.SerialNumber, sni.IrcErrorCode));
                            }
                            // A cache row is written for every parsed entry, including entries
                            // skipped above for an error code. If parsing fails, lastError stays
                            // Success, so the block below marks every serial still lacking data as
                            // invalid.
                            DataSetCache.SerialNumbersInformationRow snir = 
                                CacheManager.DefaultCacheManager.DataSetCache.SerialNumbersInformation.FindByserial_number(sni.SerialNumber);
                            
                            if (snir != null)
                            {
                                snir.subscription_end_date = sni.SubscriptionEndDate;
                                snir.license_end_date = sni.LicenseEndDate;
                                snir.support_type = sni.SupportType;
                                snir.product_name = sni.ProductName;
                                snir.product_version = sni.ProductVersion;
                                snir.purchase_url = sni.PurchaseUrl;
                                snir.retired = sni.Retired;
                                snir.invalid = sni.Invalid;
                                snir.save_date = DateTime.Now;
                            }
                            else
                            {
                                CacheManager.DefaultCacheManager.DataSetCache.SerialNumbersInformation.AddSerialNumbersInformationRow(sni.SerialNumber,
                                    sni.SubscriptionEndDate, sni.LicenseEndDate, sni.SupportType, sni.ProductName, sni.ProductVersion, sni.PurchaseUrl, sni.Retired, sni.Invalid, DateTime.Now);
                            }

                            bNeedSaveCache = true;
                        }
                    }
                }

                // After this mapping, an invalid-serial answer takes the same path as Success, so
                // its unanswered serials are marked invalid and the method reports Success.
                if (lastError == EProductActivationError.ErrorInvalidSerialNumber)
                {//Invalid sn should not affect mapping mechanism
                    lastError = EProductActivationError.Success;
                }

                if (lastError == EProductActivationError.Success)
                {//Make serial numbers that we didn't get data from IRC invalid
                    // Serials still lacking data after a successful request are marked invalid and
                    // cached with MaxValue dates and empty text fields. The MaxValue subscription
                    // end makes the product selection below skip them.
                    foreach (SerialNumberInfo sni in listSN.List)
                    {
                        if (sni.NoInfo == true)
                        {//Serial number is invalid
                            sni.Invalid = true;

                            DataSetCache.SerialNumbersInformationRow snir = CacheManager.DefaultCacheManager.DataSetCache.SerialNumbersInformation.FindByserial_number(sni.SerialNumber);
                            if (snir != null)
                            {
                                snir.subscription_end_date = DateTime.MaxValue;
                                snir.license_end_date = DateTime.MaxValue;
                                snir.support_type = "";
                                snir.product_name = "";
                                snir.product_version = "";
                                snir.purchase_url = "";
                                snir.retired = false;
                                snir.invalid = sni.Invalid;
                                snir.save_date = DateTime.Now;
                            }
                            else
                            {
                                CacheManager.DefaultCacheManager.DataSetCache.SerialNumbersInformation.AddSerialNumbersInformationRow(
                                    sni.SerialNumber, DateTime.MaxValue, DateTime.MaxValue, "", "", "", "", false, sni.Invalid, DateTime.Now);
                            }

                            bNeedSaveCache = true;
                        }
                    }
                }
                else
                {
                    // For any other error, the cached row is used whatever its age, since the
                    // freshness check skipped stale rows. Serials with no row stay without data.
                    string[] serialNumbers = serialNumbersListToCheck.Split(';');

                    foreach (string sn in serialNumbers)
                    {//Use last time gottem information about SN from cache
                        SerialNumberInfo sni;
                        if ( listSN.GetSerialNumber(sn, out sni) == true)
                        {
                            DataSetCache.SerialNumbersInformationRow snir =
                                    CacheManager.DefaultCacheManager.DataSetCache.SerialNumbersInformation.FindByserial_number(sni.SerialNumber);

                            if (snir != null)
                            {
                                sni.SubscriptionEndDate = snir.subscription_end_date;
                                sni.LicenseEndDate = snir.license_end_date;
                                sni.SupportType = snir.support_type;
                                sni.ProductName = snir.product_name;
                                sni.ProductVersion = snir.product_version;
                                sni.Retired = snir.retired;
                                sni.Invalid = snir.invalid;
                                sni.NoInfo = false;

                                Log.LogMessage(String.Format(
                                        " Use cached license information for '{0}' due to no connection to IRC ; SubEnd:{1}; LicEnd:{2}; {3}; '{4} {5}'; R:{6}; I:{7}",
                                        sni.SerialNumber, snir.subscription_end_date, snir.license_end_date, snir.support_type, snir.product_name, snir.product_version, snir.retired, snir.invalid));
                            }
                        }
                    }
                }

                // The cache is saved only when at least one row was written.
                if (bNeedSaveCache)
                {
                    CacheManager.DefaultCacheManager.Save();
                }
            }

            foreach (SerialNumberInfo sni in listSN.List)
            {
                TrastedStorageDataProvider tsdp = new TrastedStorageDataProvider();
                // Only valid, non-retired EVAL serials can take their dates from the license file.
                // The lookup result is used only when its serial equals this one, the file is
                // anonymous, at least one file path exists and trusted storage returns expiration
                // data.
                if (!sni.Invalid && !sni.Retired && 
                    sni.SupportType == IRCSerialNumberValidator.SNTypeEVAL)
                {
                    LicenseFileScanner.LicenseFileList.SLicenseFile lf = licenses.ListLicenseFile.GetLicenseFileBySerialNumber(sni.SerialNumber);
                    TrastedStorageDataProvider.LicExpiredData licExpiredData;

                    if (lf.SerialNumber == sni.SerialNumber && 
                        lf.AnonymousFlag && 
                        lf.ListLicenseFiles.Count > 0 && 
                        tsdp.GetLicExpiredData(lf.ListLicenseFiles[0], out licExpiredData))
                    {
                        Log.LogMessage(String.Format(
                            "License expiration data (from lic file): Serial Number: {0} ; License file: '{1}' ; Expiration Days: {2} ; Expired Date: {3}",
                            sni.SerialNumber, lf.ListLicenseFiles[0], licExpiredData.ExpirationDays, licExpiredData.ExpiredDate));

                        // A negative ExpirationDays gives DateTime.MaxValue, which the selection
                        // below treats as invalid. Otherwise the end is today's date plus the
                        // days; for example, 10 gives midnight ten days from today.
                        sni.SubscriptionEndDate = licExpiredData.ExpirationDays < 0 ? DateTime.MaxValue : DateTime.Now.Date.AddDays(licExpiredData.ExpirationDays);
                        sni.LicenseEndDate = sni.SubscriptionEndDate;
                    }
                }
            }

            // For each product, the serial with the latest subscription end is chosen, and the
            // result depends on serial order. With [EVAL ending in 30 days, COM ending in 10
            // days], EVAL wins because 10 days does not beat 30. In reverse order, COM is chosen
            // first and EVAL is then skipped.
            foreach (Product product in listProducts)
            {
                string productName = product.ProductName;

                string licenseSupportType = "";
                DateTime licenseSubscriptionEndDate = DateTime.MinValue;
                DateTime licenseLicenseEndDate = DateTime.MinValue;
                bool bProductHasValidLicense = false;
                bool bProductLicenseInfoSaved = false;
                string licenseSerialNumber = "";

                List<string> serialNumberList = product.GetSerialNumberList();

                foreach (string sn in serialNumberList)
                {
                    SerialNumberInfo sni;

                    if (listSN.GetSerialNumber(sn, out sni) == true)
                    {
                        // Validity is recorded before the skip checks, so a non-invalid serial
                        // counts even if it is not chosen. Serials not found in listSN never
                        // count.
                        if (sni.Invalid == false)
                        {
                            bProductHasValidLicense = true;
                        }

                        if (licenseSupportType != "" && licenseSupportType != SNTypeEVAL && sni.SupportType == SNTypeEVAL)
                        {// active license should have higher priority
                            continue;
                        }

                        // MaxValue marks an invalid or expiry-less serial here (see the IRC and
                        // lic-file steps), so such serials can never be chosen.
                        if (sni.SubscriptionEndDate == DateTime.MaxValue)
                        {//This serial number is invalid. Skip it
                            continue;
                        }

                        if (licenseSubscriptionEndDate < sni.SubscriptionEndDate)
                        {
                            licenseSubscriptionEndDate = sni.SubscriptionEndDate;
                            licenseLicenseEndDate = sni.LicenseEndDate;
                            licenseSupportType = sni.SupportType;
                            licenseSerialNumber = sn;

                            if (sni.ProductName != "")
                            {
                                productName = sni.ProductName;
                            }
                            bProductLicenseInfoSaved = true;
                        }
                    }
                }

                // When no serial qualifies, the product's license fields keep whatever values they
                // already had.
                if (bProductLicenseInfoSaved)
                {
                    product.LicenseSerialNumber = licenseSerialNumber;
                    product.LicenseSubscriptionEndDate = licenseSubscriptionEndDate;
                    product.LicenseLicenseEndDate = licenseLicenseEndDate;
                    product.LicenseSupportType = licenseSupportType;
                    product.LicenseProductName = productName;
                }

                // Products without serial numbers keep their flag unchanged. For the others it is
                // true when none of their serials is known and not invalid.
                if (serialNumberList.Count > 0)
                {
                    product.IncorrectAllSerialNumbers = !bProductHasValidLicense;
                }
            }

            return lastError;
        }
    }
}
