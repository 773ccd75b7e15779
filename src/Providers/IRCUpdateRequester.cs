/*
 * Fills a Product's update and news lists from IRC product data, using a locally cached copy of
 * the reply when allowed and not older than the configured lifetime. The reply text comes from the
 * cache or from IRCDataProvider.GetProductDataFromIRC and is parsed by IRCProductData. Only while
 * the result is still a success code are updates merged through SaveUpdatesToProductObject and
 * news appended; a freshly fetched reply is then written back to the cache and saved. The cache is
 * the shared CacheManager.DefaultCacheManager dataset, keyed by media ID and update ID.
 */
using System;
using System.Collections.Generic;
using Intel.SoftwareManager.DataProvider.IRC.Data;
using Intel.SoftwareManager.Logging;
using Intel.SoftwareManager.DataProvider.IRC.Tools;
using Intel.SoftwareManager.DataProvider.IRC.Providers.Parsers;
using Intel.SoftwareManager.DataProvider.IRC.DataCache;

namespace Intel.SoftwareManager.DataProvider.IRC.Providers 
{
    public class IRCUpdateRequester
    {
        /// <summary>
        /// One provider, and so one web-service proxy, per requester.
        /// </summary>
        private IRCDataProvider _ircDataProvider;

        #region Constructors

        public IRCUpdateRequester()
        {
            _ircDataProvider = new IRCDataProvider();
        }

        #endregion


        /// <summary>
        /// Both product lists are cleared first, so every error path leaves the product with no
        /// updates or news. Returns SuccessCachedData when the cache answered and the provider's
        /// code when the fetch failed. Returns ErrorUnknown for an empty successful reply, a parse
        /// failure or an unhandled IRC code.
        /// </summary>
        public EProductActivationError GetUpdatesAndNewsInformation(ref Product product, bool useLocalCache)
        {
            EProductActivationError returnErrorCode = EProductActivationError.Success;
            string rawData = "";

            product.ListUpdateMsg.Clear();
            product.ListNewsMsg.Clear();
            rawData = "";
            bool useCache = false;
            // Looked up even when useLocalCache is false, because the row is reused at the end to
            // overwrite the entry rather than add one.
            DataSetCache.ProductDataRow productDataRow = CacheManager.DefaultCacheManager.DataSetCache.ProductData.FindBymedia_idupdate_id(product.MediaId, product.UpdateId);
            if (null != productDataRow)
            {
                // Local cache exists
                if (useLocalCache)
                {
                    // data is locally cached and expired?
                    DateTime saveDate = DateTime.MinValue;
                    // A row without save_date keeps DateTime.MinValue, whose age is enormous, so
                    // that row is treated as expired.
                    if (!productDataRow.Issave_dateNull())
                    {
                        saveDate = productDataRow.save_date;
                    }

                    // The lifetime is compared in hours. With ProductDataCacheLife 24 and a row
                    // saved 10 hours ago, 10 < 24 and the cached reply is used; at 30 hours the
                    // data is requested again.
                    if (DateTime.Now.Subtract(saveDate).TotalHours < Config.DefaultConfig.ProductDataCacheLife)
                    {
                        // Cached value is still valid
                        rawData = productDataRow.irc_data;
                        // Prevents both the fetch and rewriting the cache with the same data.
                        useCache = true;
                        returnErrorCode = EProductActivationError.SuccessCachedData;
                        Log.LogMessage(" Use cached value: " + rawData);
                    }
                    else
                    {
                        Log.LogMessage(" Cached is old. Request data again. ");
                    }
                }
                else
                {
                    Log.LogMessage("Skip using local cache");
                }
            }

            // Read from IRC Server if we couldn't use cached data.
            if (!useCache)
            {
                // On an exception the provider leaves rawData as an empty string, which sends
                // control to the empty-reply branch below.
                returnErrorCode = _ircDataProvider.GetProductDataFromIRC(product.MediaId, product.UpdateId, Config.DefaultConfig.ShowTestUpdatesAndNews, out rawData);
            }

            // save data to product object
            if (rawData != "")
            {
                IRCProductData ircProductData = new IRCProductData();
                // A parse failure sets ErrorUnknown, yet the IRC code is still logged and checked;
                // the later success test then keeps the parsed lists out of the product.
                if (!ircProductData.ParseXMLAndFillProductDataLists(rawData))
                {
                    returnErrorCode = EProductActivationError.ErrorUnknown;
                }
                
                Log.LogMessage("IRC error code is " + ircProductData.IrcErrorCode);

                // It is necessary to see if there was any error code in IRC response
                EIRCError ircError = (EIRCError)ircProductData.IrcErrorCode;
                // UPDATE_ID_NF, MEDIA_ID_NF and ERROR_IRC_ANSWER are only logged and leave the
                // result unchanged, so such a reply is still merged and cached. Any other
                // non-SUCCESS code becomes ErrorUnknown.
                if (ircError != EIRCError.SUCCESS)
                {
                    if (ircError == EIRCError.UPDATE_ID_NF)
                    {
                        Log.LogError(" IRC: Incorrect Update ID in ISM product registration record");
                    }
                    else if (ircError == EIRCError.MEDIA_ID_NF)
                    {
                        Log.LogError(" IRC: Incorrect Media ID in ISM product registration record");
                    }
                    else if (ircError == EIRCError.ERROR_IRC_ANSWER)
                    {
                        Log.LogError(" IRC: Incorrect product information on IRC server");
                    }
                    else
                    {
                        returnErrorCode = EProductActivationError.ErrorUnknown;
                    }
                }

                 // It is necessary to see if there was any error during update parsing
                if ((returnErrorCode == EProductActivationError.Success) ||
                    (returnErrorCode == EProductActivationError.SuccessCachedData))
                {
                    // save all updates to product object
                    SaveUpdatesToProductObject(ref product, ref ircProductData);

                    // save all news to product object
                    product.ListNewsMsg.AddRange(ircProductData.ListNewsMsg);

                    // save info to  cache if info was taken from IRC
                    if (!useCache)
                    {
                        // Only fresh data that passed the checks reaches here. An existing row is
                        // updated in place, otherwise a new row is added, and the whole cache is
                        // then saved to persist the change.
                        if (null != productDataRow)
                        {
                            productDataRow.irc_data = rawData;
                            productDataRow.save_date = DateTime.Now;
                        }
                        else
                        {
                            CacheManager.DefaultCacheManager.DataSetCache.ProductData.AddProductDataRow(product.MediaId, product.UpdateId, rawData, DateTime.Now);
                        }
                        CacheManager.DefaultCacheManager.Save();
                    }
                }
            }
            else
            {
                // An empty reply reported as Success is turned into a failure, while a provider
                // error such as ErrorNoIRCServerConnection is kept.
                if (returnErrorCode == EProductActivationError.Success)
                {
                    returnErrorCode = EProductActivationError.ErrorUnknown;
                }
            }

            return returnErrorCode;
        }

        /// <summary>
        /// Merges parsed updates into product, skipping any whose UpdateId the product already
        /// lists. Each kept update gets the product's download permission and a renewal URL. With a
        /// serial number S, that URL is LicenseRenewBySerialNumberURL formatted with S as {0}; with
        /// an empty serial it is the plain LicenseRenewURL. When an update carries additional XML
        /// config, its command lines are used instead of the product's.
        /// </summary>
        private void SaveUpdatesToProductObject(ref Product product, ref IRCProductData ircProductData)
        {
            // Save updates
            foreach (UpdateMsg updateMsgTmp in ircProductData.ListUpdateMsg)
            {
                // if such Update (with Repeat = 0) alredy was installed - doesn't add it to product data
                if (!product.IsUpdateIdExistsInUpdateIdList(updateMsgTmp.UpdateId))
                {
                    // Set common product information to UpdateMsg object
                    updateMsgTmp.AllowToDownloadUpdate = product.IsAllowToDownloadUpdates;

                    // pupulate Update.LicenseRenewURL
                    updateMsgTmp.LicenseRenewURL = (product.LicenseSerialNumber != "") ? String.Format(Config.DefaultConfig.LicenseRenewBySerialNumberURL, product.LicenseSerialNumber) 
                                                : Config.DefaultConfig.LicenseRenewURL;
                    // check if user is in Intel network or not.
                    if (!Tools.Tools.IsIntelNetwork())
                    {
                        // Reached only when the network check fails. A non-empty alternate URL
                        // replaces the primary one; an empty alternate leaves the primary in
                        // place.
                        if (updateMsgTmp.DownloadURLAlt != "")
                        {
                            updateMsgTmp.DownloadURL = updateMsgTmp.DownloadURLAlt;
                        }
                        if (updateMsgTmp.DownloadURLOnlineAlt != "")
                        {
                            updateMsgTmp.DownloadURLOnline = updateMsgTmp.DownloadURLOnlineAlt;
                        }
                    }
                    // Updated Update object by attributes, that have higher priority

                    //get information about Update support OnClick update model
                    if (product.RecordMigrated != "1")
                    {
                        // Order matters. RecordMigrated other than '1' enables one-click mode,
                        // then HideUpgradeMode '1' forces it off regardless. When RecordMigrated
                        // is '1' and HideUpgradeMode is not, the parsed value is left unchanged.
                        updateMsgTmp.OneClickUpdateModeIsSupported = true;
                    }
                    if (product.HideUpgradeMode == "1")
                    {
                        updateMsgTmp.OneClickUpdateModeIsSupported = false;
                    }
                    //
                    // Update command lines
                    //
                    if (updateMsgTmp.AdditionalXMLConfigString == "")
                    {
                        //overwrite command line settings for Update
                        if (product.CommandLineInstallFullImage != "NO_VALUE")
                            updateMsgTmp.CommandLineInstallFullImage = product.CommandLineInstallFullImage;
                        // 'NO_VALUE' marks an unset product command line; only real values
                        // overwrite the update's own setting.
                        if (product.CommandLineUpgradeGetDownloadList != "NO_VALUE")
                            updateMsgTmp.CommandLineUpgradeGetDownloadList = product.CommandLineUpgradeGetDownloadList;
                        if (product.CommandLineUpgradeFullImage != "NO_VALUE")
                            updateMsgTmp.CommandLineUpgradeFullImage = product.CommandLineUpgradeFullImage;
                    }
                    else
                    {
                        // Create additional update config parser and populate AdditionalConfigData 
                        IRCUpdateAdditionalConfigData ircAdditionalUpdateParser = new IRCUpdateAdditionalConfigData();
                        // If the additional XML fails to parse, the update keeps the command lines
                        // it arrived with and is still added to the product.
                        if (ircAdditionalUpdateParser.ParseXMLAndFillDataObject(updateMsgTmp.AdditionalXMLConfigString))
                        {
                            //overwrite command line settings for Update
                            if (ircAdditionalUpdateParser.AdditionalConfigData.CommandLineInstallFullImage != "NO_VALUE")
                                updateMsgTmp.CommandLineInstallFullImage = ircAdditionalUpdateParser.AdditionalConfigData.CommandLineInstallFullImage;
                            if (ircAdditionalUpdateParser.AdditionalConfigData.CommandLineUpgradeGetDownloadList != "NO_VALUE")
                                updateMsgTmp.CommandLineUpgradeGetDownloadList = ircAdditionalUpdateParser.AdditionalConfigData.CommandLineUpgradeGetDownloadList;
                            if (ircAdditionalUpdateParser.AdditionalConfigData.CommandLineUpgradeFullImage != "NO_VALUE")
                                updateMsgTmp.CommandLineUpgradeFullImage = ircAdditionalUpdateParser.AdditionalConfigData.CommandLineUpgradeFullImage;
                        }
                        else
                        {
                            Log.LogError(String.Format(" Error during parsing Update additional XML config"));
                        }
                    }
                    // Save updates
                    product.ListUpdateMsg.Add(updateMsgTmp);
                }
                else
                {
                    // Product id (with repeat = 0) already installed
                    // skip if already installed
                    Log.LogWarning(String.Format(" Skip update because it is already installed: {0}, '{1}' ", updateMsgTmp.Id, updateMsgTmp.Title)); 
                
                }
            }
        }
    }
}
