/*
 * Carries out a license add, refresh or removal for one serial number and reports a single error
 * code. ActivateLicense runs its stages in order: optional media check, license download, building
 * a LicenseManagerConfig, writing it to a temp file, and handing that file to
 * LicenseManagerExecutor. Each stage runs only if resultError is still Success, so the first
 * failure's code is the one returned. For removals, a last step clears the serial number from the
 * product records held by DataManager and saves each changed record through
 * LocalProductDataProvider.
 */
using System;
using System.Collections.Generic;
using Intel.SoftwareManager.DataProvider.IRC.Providers;
using Intel.SoftwareManager.DataProvider.IRC.LicenseManager;
using Intel.SoftwareManager.Logging;
using Intel.SoftwareManager.DataProvider.IRC.Data;
using System.ComponentModel;

namespace Intel.SoftwareManager.DataProvider.IRC.ProductActivation
{
    public class ProductActivation
    {
        /// <summary>
        /// Product activation mode
        /// </summary>
        public enum Mode
        {
            /// <summary>
            /// Add new license
            /// </summary>
            AddLicese = 0,
            /// <summary>
            /// Refresh license with identical Serial Number
            /// </summary>
            RefreshLicense = 1,
            /// <summary>
            /// Remove license with identical Serial Number
            /// </summary>
            RemoveLicense = 2
        }

        /// <summary>
        /// Wraps the single outcome code that ActivateLicense returns.
        /// </summary>
        public struct ProductActivationResult
        {
            public EProductActivationError ProductActivationError;
        }

        /// <summary>
        /// Activate License
        /// </summary>
        /// <param name="mediaId">Media Id (if empty, dies nnot required, empty for non RDM mode)</param>
        /// <param name="mode">Product activation mode</param>
        public ProductActivationResult ActivateLicense(string licenseMsgId, string serialNumber, string mediaId, Mode mode, BackgroundWorker worker, DoWorkEventArgs e)
        {
            // This switch only logs. Any value outside the three modes logs nothing and still goes
            // through the stages below.
            switch (mode)
            {
                case Mode.AddLicese:
                    Log.LogMessage(" Add new license with serial number='" + serialNumber + "'");
                    break;
                case Mode.RefreshLicense:
                    Log.LogMessage(" Refresh license with serial number='" + serialNumber + "'");
                    break;
                case Mode.RemoveLicense:
                    Log.LogMessage(" Remove license with serial number='" + serialNumber + "'");
                    break;
            }

            ProductActivationResult result = new ProductActivationResult();
            // ErrorUnknown is only a placeholder, since the result is overwritten at the end with
            // the final resultError.
            result.ProductActivationError = EProductActivationError.ErrorUnknown;
            string licenseFile = "";

            IRCDataProvider ircDP = new IRCDataProvider();

            EProductActivationError resultError;

            // The media check runs only when adding with a media id. A null mediaId is not equal
            // to "", so it also goes to validation. Refresh and remove skip the check and start
            // from Success.
            if (mode == Mode.AddLicese && mediaId != "")
            {
                resultError = ircDP.ValidateSNForMediaIdonIRC(serialNumber, mediaId);
            }
            else
            {
                resultError = EProductActivationError.Success;
            }

            if (resultError == EProductActivationError.Success)
            {
                // Removal needs no download, so licenseFile stays "" in that mode.
                if (mode == Mode.AddLicese || mode == Mode.RefreshLicense)
                {
                    TrastedStorageDataProvider tsDP = new TrastedStorageDataProvider();
                    string tsId = "";

                    // The download's error code replaces the earlier result, and on success
                    // licenseFile holds the license text returned through the out parameter.
                    resultError = ircDP.GetLicenseFromIRC(serialNumber, tsId, out licenseFile);
                }
            }

            if (resultError == EProductActivationError.Success)
            {
                LicenseManagerConfig config = new LicenseManagerConfig();

                if (mode == Mode.AddLicese || mode == Mode.RefreshLicense)
                {
                    string licenseFileName;
                    // Builds a path under the Licenses folder beneath the common program files
                    // folder. For serial "AB-12" this gives "AB_12_<ticks>.lic"; the tick count
                    // makes each call produce a new name.
                    licenseFileName = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) +
                        @"\Intel\Licenses\" + serialNumber.Replace('-', '_') + "_" + DateTime.Now.Ticks + ".lic";
                    config.AddLicenseFileToSaveList(licenseFileName, licenseFile);
                }

                if (mode == Mode.RefreshLicense || mode == Mode.RemoveLicense)
                {
                    // Only the first license message with a matching Id is used. If none matches,
                    // no files are queued for removal and this is not an error.
                    foreach (Data.LicenseMsg licenseMsg in DataManager.DefaultDataManager.Licenses.ListLicenseMsg)
                    {
                        if (licenseMsg.Id == licenseMsgId)
                        {
                            foreach (String licenseFilePath in licenseMsg.LicenseFilesList)
                            {
                                config.AddLicenseFileToRemoveList(licenseFilePath);
                            }
                            break;
                        }
                    }
                }

                if (mode == Mode.RemoveLicense)
                {
                    config.AddSerialNumberToRemoveList(serialNumber);
                }

                // An empty path means the temp file could not be written, which gives
                // ErrorUnknown. A false return from the executor gives ErrorCannonCopyLic.
                string configFile = config.SaveConfigurationToFile();
                if (configFile != "")
                {
                    if (!LicenseManagerExecutor.ExecuteLicenseManager(configFile))
                    {
                        resultError = EProductActivationError.ErrorCannonCopyLic;
                    }
                }
                else
                {
                    resultError = EProductActivationError.ErrorUnknown;
                }
            }

            // Product records are cleaned only after the license manager run succeeded, so a
            // failed removal leaves them unchanged.
            if ((resultError == EProductActivationError.Success) &&
                (mode == Mode.RemoveLicense))
            {
                // remove serial numbe from product records
                if (!RemoveSerialNumberFromProductRecords(serialNumber))
                {
                    resultError = EProductActivationError.ErrorUnknown;
                }

            }

            result.ProductActivationError = resultError;

            return result;
        }

        /// <summary>
        /// Removed deleted serialNumber from Product Records
        /// </summary>
        private bool RemoveSerialNumberFromProductRecords(string serialNumber)
        {
            bool result = true;

            Log.LogMessage(String.Format("Remove Serial Number '{0}' from products records (per-user)", serialNumber));

            LocalProductDataProvider localProductDP = new LocalProductDataProvider();

            // Each product is checked in two places: SerialNumber holds one exact value, and
            // SerialNumberEx holds a semicolon-separated list.
            foreach (Product product in DataManager.DefaultDataManager.ListProducts)
            {
                if (product.SerialNumber == serialNumber)
                {
                    // The in-memory product is updated before the save, so DataManager's list
                    // reflects the removal right away.
                    product.SerialNumber = "";
                    Log.LogMessage(String.Format("Update product {0}. Clean up SerialNumber", product.RecordId));
                    localProductDP.SaveSerialNumber(product.RecordId, 
                                                    product.SerialNumber, 
                                                    true);
                }

                if (product.SerialNumberEx.Contains(serialNumber))
                {
                    // Trace with "A;B;C": removing "B" gives "A;;C" and then "A;C". Removing "A"
                    // gives ";B;C" and then "B;C". Removing "C" gives "A;B;" and then "A;B".
                    product.SerialNumberEx = product.SerialNumberEx.Replace(serialNumber, "");
                    product.SerialNumberEx = product.SerialNumberEx.Replace(";;", ";");

                    if (product.SerialNumberEx.StartsWith(";"))
                        product.SerialNumberEx = product.SerialNumberEx.Remove(0, 1);

                    if (product.SerialNumberEx.EndsWith(";"))
                        product.SerialNumberEx = product.SerialNumberEx.Remove(product.SerialNumberEx.Length - 1, 1);
                    
                    Log.LogMessage(String.Format("Update product {0}. Clean up SerialNumberEx: {1}", product.RecordId, product.SerialNumberEx));
                    localProductDP.SaveSerialNumberEx(product.RecordId,
                                                      product.SerialNumberEx);
                }
            }

            return result;
        }

    }
}
