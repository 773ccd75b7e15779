/*
 * Runs the data-gathering passes behind the plugin's product, per-product and license requests and
 * turns their results into XML strings. GetProductList rebuilds the shared product list and
 * Licenses object from registry records, scanned license files and server or cached serial-number
 * data. GetDataByProduct and GetLicenseData then read that same state, so they only see what an
 * earlier GetProductList pass loaded. Each pass polls a shared cancel handle between steps and
 * returns CancelledError with empty data as soon as it is set, leaving whatever state was filled
 * so far.
 */
using System.Collections.Generic;
using Intel.SoftwareManager.DataProvider.Interface;
using Intel.SoftwareManager.DataProvider.IRC.Providers;
using static Intel.SoftwareManager.DataProvider.IRC.Tools.Config;
using Intel.SoftwareManager.Logging;


namespace Intel.SoftwareManager.DataProvider.IRC.Data
{
    /// <summary>
    /// Data manager (Singleton design pattern is used)
    /// </summary>
    public class DataManager
    {
        #region local data

        /// <summary>
        /// Product list
        /// </summary>
        List<Product> _listProducts;

        /// <summary>
        /// Data structure with all license and serial numbers
        /// </summary>
        Licenses _licenses;
        #endregion

        #region Constructors
        public DataManager()
        {
            // Starts empty so that ListProducts and GetDataByProduct work, finding nothing, before
            // any GetProductList call.
            _listProducts = new List<Product>(0);
            _licenses = new Licenses();
        }
        #endregion

        #region Default instance
        /// <summary>
        /// Default data manager
        /// </summary>
        public static DataManager DefaultDataManager = new DataManager();
        #endregion

        #region Properties
        /// <summary>
        /// Products list
        /// </summary>
        public List<Product> ListProducts
        {
            get { return _listProducts; }
        }

        /// <summary>
        /// Licenses
        /// </summary>
        public Licenses Licenses
        {
            get { return _licenses; }
        }
        #endregion

        #region GetProductList method
        /// <summary>
        /// Get Product List
        /// </summary>
        public EGetDataError GetProductList(out string data, bool useLocalCache)
        {
            // Assigned first because every early return, including cancellation and InternalError,
            // must still set the out parameter; in those cases callers get an empty string.
            data = "";

            // Both containers are cleared so that results from a previous pass never mix with this
            // one, even if a later step fails or is cancelled.
            _listProducts.Clear();
            _licenses.Clear();

            EGetDataError result = EGetDataError.Success;

            // Make Fetunea NC version Registration records compatible with ISM
            Log.LogMessage("IRC Data Provider: Migrade old ISM product registration records to new format");
            FNCPrdRegsMigration fncMigration = new FNCPrdRegsMigration();
            fncMigration.MigrateFNCRecords();

            // WaitOne with a zero timeout only polls the handle and never blocks; a set handle
            // means a cancel was requested.
            if (Core.CancelCurrentAction.WaitOne(0, false))
                return EGetDataError.CancelledError;

            //
            // Get list of registered products from registry records ISM and Featurenet
            //
            Log.LogMessage("IRC Data Provider: Get list of registered products");
            LocalProductDataProvider ldp = new LocalProductDataProvider();
            // The out argument replaces the field with the list the provider produces, so
            // ListProducts returns that new list object afterwards.
            if (!ldp.GetListOfProducts(out _listProducts))
                return EGetDataError.InternalError;

            // Remove migrated record from FNC registry (If it was migrated)
            fncMigration.RemoveMigratedRecord(ref _listProducts);

            if (Core.CancelCurrentAction.WaitOne(0, false))
                return EGetDataError.CancelledError;

            //
            // Scan all license files
            //
            Log.LogMessage("IRC Data Provider: Scan all license files");
            // On a failed scan the license file list stays as Clear left it, so the serial-number
            // step below is skipped.
            _licenses.ScannerLicenseFiles();

            IRCSerialNumberValidator serialNumberValidator = new IRCSerialNumberValidator();

            // Serial numbers from license files are applied only when at least one license file
            // was found.
            if (_licenses.ListLicenseFile.LicensesList.Count > 0)
            {
                // Apply mupliple serial number to get right information
                serialNumberValidator.ApplySerialNumberToProducts(_licenses.ListLicenseFile.GetSerialNumberList(), ref _listProducts, useLocalCache);
            }

            if (Core.CancelCurrentAction.WaitOne(0, false))
                return EGetDataError.CancelledError;

            if (Core.CancelCurrentAction.WaitOne(0, false))
                return EGetDataError.CancelledError;

            Log.LogMessage("IRC Data Provider: Get license information from IRC server");

            // A non-success code here does not stop the pass: it is mapped to a result, and the
            // XML is still built from whatever the product list holds.
            EProductActivationError resultError = serialNumberValidator.GetSerialNumberInformation(ref _listProducts, ref _licenses, useLocalCache);
            
            if (resultError != EProductActivationError.Success)
                switch (resultError)
                {
                    // Example: no server connection gives NoConnection, a cached answer gives
                    // SuccessCahedData, and any other non-success code gives InternalError;
                    // Success leaves the result at Success.
                    case EProductActivationError.ErrorNoIRCServerConnection:
                        result = EGetDataError.NoConnection;
                        break;
                    case EProductActivationError.SuccessCachedData:
                        result = EGetDataError.SuccessCahedData;
                        break;
                    default:
                        result = EGetDataError.InternalError;
                        break;
                }


            if (Core.CancelCurrentAction.WaitOne(0, false))
                return EGetDataError.CancelledError;

            // Form XML responce

            PluginXMLBuilder xmlHelper = new PluginXMLBuilder();
            // Passed by ref, so any reassignment the builder makes lands in the field itself.
            data = xmlHelper.BuildProductListXML(ref _listProducts);

            return result;
        }
        #endregion

        #region GetDataByProduct method

        /// <summary>
        /// Download data for one product specified by product ID
        /// 
        /// </summary>
        public EGetDataError GetDataByProduct(string recordId, out string data, bool useLocalCache)
        {
            data = "";

            // Gives the variable a definite value; it is replaced when a match is found and
            // otherwise never used, because the method returns first.
            Product currentProduct = new Product("");
            EGetDataError result = EGetDataError.Success;

            bool isProductFound = false;

            // Linear search on RecordId; the first match wins, so duplicate record IDs resolve to
            // the earliest entry in the list.
            for (int i = 0; i < _listProducts.Count; i++)
                if (_listProducts[i].RecordId == recordId)
                {
                    currentProduct = _listProducts[i];
                    isProductFound = true;
                    break;
                }

            // An unknown ID, or an empty list because GetProductList has not yet run, yields
            // InternalError with empty data.
            if (!isProductFound)
            {
                // product not found
                return EGetDataError.InternalError;
            }

            Log.LogMessage(" ----------<-==***==->------------");
            // The product name here comes from the matched list entry.
            Log.LogMessage("IRC Data Provider: Get Update/License/News messages for " + recordId + " ; " + currentProduct.ProductName);

            if (Core.CancelCurrentAction.WaitOne(0, false))
            {
                return EGetDataError.CancelledError;
            }

            Log.LogMessage("IRC Data Provider: Get Updates and News information from IRC server");
            IRCUpdateRequester dr = new IRCUpdateRequester();

            // Mapped the same way as in GetProductList; XML is still produced for a non-success
            // result unless a cancel arrives first.
            EProductActivationError resultDownloadInfo = dr.GetUpdatesAndNewsInformation(ref currentProduct, useLocalCache);

            if (resultDownloadInfo != EProductActivationError.Success)
                switch (resultDownloadInfo)
                {
                    case EProductActivationError.SuccessCachedData:
                        result = EGetDataError.SuccessCahedData;
                        break;
                    case EProductActivationError.ErrorNoIRCServerConnection:
                        result = EGetDataError.NoConnection;
                        break;
                    default:
                        result = EGetDataError.InternalError;
                        break;
                }

            if (Core.CancelCurrentAction.WaitOne(0, false))
            {
                return EGetDataError.CancelledError;
            }

            //
            // Make Result
            //

            PluginXMLBuilder xmlHelper = new PluginXMLBuilder();
            data = xmlHelper.BuildProductDataXML(currentProduct);
            
            return result;
        }
        #endregion


        #region GetLicenseData method
        /// <summary>
        /// This method is used to get license messages only
        /// </summary>
        /// <param name="data">out:Xml formatted license messages</param>
        /// <returns>Success</returns>
        public EGetDataError GetLicenseData(out string data, bool useLocalCache)
        {
            data = "";

            EGetDataError result = EGetDataError.Success;

            Log.LogMessage(" ----------<-==***==->------------");
            Log.LogMessage("IRC Data Provider: Get License messages ");

            // Rebuilds the license messages from the serial-number list and license files in the
            // shared Licenses object, so the output reflects the last GetProductList pass.
            _licenses.MakeLicenseMessage();

            if (Core.CancelCurrentAction.WaitOne(0, false))
            {
                return EGetDataError.CancelledError;
            }

            PluginXMLBuilder xmlBuilder = new PluginXMLBuilder();
            
            data = xmlBuilder.BuildLicenseDataXML(_licenses);
            
            return result;
        }
        #endregion
    }
}
