using System;
using System.IO;
using System.Collections.Generic;

using Intel.SoftwareManager.Logging;
using Intel.SoftwareManager.DataProvider.IRC.Data;
using Intel.SoftwareManager.DataProvider.IRC.Tools;
using Intel.SoftwareManager.DataProvider.IRC.Providers.Parsers;

namespace Intel.SoftwareManager.DataProvider.IRC.Providers
{
    /// <summary>
    /// Provide functionality to obtain products registered on client platform.
    /// </summary>
    public class LocalProductDataProvider
    {
        /// <summary>
        /// Constant string that represents the relative path to the 
        /// directory that contains IRC regristration data
        /// </summary>
        const string DataBaseRefPath = @"\Intel Corporation\Intel® Software Manager\DataBase\IRC\";

        
        /// <summary>
        /// Method which returns path to IRC database location.
        /// Value depends on perUser flag; records for all users and records for current user have different path
        /// </summary>
        /// <param name="perUser">
        /// A bool value indicating whether the database available for all users (when value is false) or only for current user (when value is true).
        /// </param>
        /// <returns>
        /// A string value indicating full path to appropriate directory.
        /// </returns>
        public static string GetDataBaseLocation(bool perUser)
        {
            // check that database exist and if not create the database by specified path
            string path = Environment.GetFolderPath((perUser) ? (Environment.SpecialFolder.LocalApplicationData) : (Environment.SpecialFolder.CommonApplicationData)) + DataBaseRefPath;
            // A failure to create the directory is only logged. The path is still returned, and
            // the scanners treat a directory that does not exist as holding no records.
            try
            {
                if (!Directory.Exists(path))
                {
                    // if directory does not exist - create it
                    Directory.CreateDirectory(path);
                }
            }
            catch (Exception e)
            {
                Log.LogWarning("Cannot create path: " + path + " ; exception: " + e.Message);
            }
            return path;
        }

        /// <summary>
        /// Service method to obtain all records about Intel software products that registered on platform.
        /// This method scans all files in IRC database directory and read its content.
        /// If record exist in database - program status will be changed to 'registered'
        /// Additionally, if Application ID is specified - program will be removed from list
        /// of candidate to registration to exclude duplication
        /// </summary>
        /// <param name="listProducts">Output parameter. Contains list of products registered on platform to notify IRC service about</param>
        /// <returns>True in case of success, False in case of error</returns>
        public bool GetListOfProducts(out List<Product> listProducts)
        {
            // The list is created before the try block, so a caller that gets false still receives
            // every product collected before the failure.
            listProducts = new List<Product>(0);
            bool retValue = true;
            try
            {
                // Per-user records are scanned first. A product with the same record id in the
                // all-users database is then filled again from that record rather than added
                // twice.
                if (!ScanDirectory(ref listProducts, GetDataBaseLocation(true), true))
                {
                    retValue = false;
                }
                // A failed per-user scan does not stop the all-users scan. The result is false,
                // but the list still holds what both scans found.
                if (!ScanDirectory(ref listProducts, GetDataBaseLocation(false), false))
                {
                    retValue = false;
                }
                // Filtering runs only after both locations have been applied, so each product is
                // judged on everything both records supplied.
                ValidateProductInformation(ref listProducts);
            }
            catch (Exception e)
            {
                Log.LogError("GetListOfProducts: exceptions: " + e.Message);
                retValue = false;
            }
            return retValue;
        }

        /// <summary>
        /// Method to obtain records about Intel software products that registered on platform - PER MACHINE ONLY
        /// This method scans files in IRC database directory and read its content.
        /// Only root of DB will be checked, no search for any subdirectories
        /// If record exist in database - program status will be changed to 'registered'
        /// Additionally, if Application ID is specified - program will be removed from list
        /// of candidate to registration to exclude duplication
        /// </summary>
        /// <param name="listProducts">Output parameter. Contains list of products registered on platform to notify IRC service about</param>
        /// <returns>True in case of success, False in case of error</returns>
        public bool GetListOfProductsPerMachineOnly(out List<Product> listProducts)
        {
            listProducts = new List<Product>(0);
            bool retValue = true;
            try
            {
                // Only the all-users database is read here, so per-user records never appear in
                // this list.
                if (!ScanDirectory(ref listProducts, GetDataBaseLocation(false), false))
                {
                    retValue = false;
                }
                ValidateProductInformation(ref listProducts);
            }
            catch (Exception e)
            {
                Log.LogError("GetListOfProductsPerMachineOnly: exceptions: " + e.Message);
                retValue = false;
            }
            return retValue;
        }

        /// <summary>
        /// Private method for scanning directory
        /// </summary>
        /// <param name="dataBasePath">A string with path to directory which should be scanned</param>
        /// <returns>True in case of success, False in case of error</returns>
        private bool ScanDirectory(ref List<Product> listProducts, String dataBasePath, bool perUser)
        {
            // Any exception ends the scan of this directory with false. Products already added to
            // the list stay in it.
            try
            {
                DirectoryInfo directory = new DirectoryInfo(dataBasePath);
                if (directory.Exists)
                {
                    // A three-letter pattern such as "*.ini" also matches longer extensions on
                    // Windows. The explicit extension check below keeps only exact ".ini" files.
                    FileInfo[] files = directory.GetFiles("*.ini");
                    foreach (FileInfo file in files)
                    {
                        if (file.Extension == ".ini")
                        {
                            // The record id is the file name up to its first dot. For example,
                            // "{A}.v2.ini" gives the record id "{A}".
                            string fileName = file.Name.Remove(file.Name.IndexOf("."));

                            string action = "Update";

                            LocalProductRecord localProductRecord = new LocalProductRecord(perUser);
                            // Files that fail to load are skipped without a log entry and without
                            // changing the return value.
                            if (localProductRecord.Load(file.FullName))
                            {
                                Product product = FindProductInProductList(listProducts, fileName);
                                if (product == null)
                                {
                                    product = new Product(fileName);
                                    product.FillByLocalProductRecord(localProductRecord);
                                    listProducts.Add(product);
                                    action = "Add";
                                }
                                else
                                {
                                    product.FillByLocalProductRecord(localProductRecord);
                                }
                                // Serial numbers are masked before logging. The other fields are
                                // written in full.
                                Log.LogMessage(" " + action + " Product: record_id='" + product.RecordId + "' name='" + product.ProductName + "' version='" + product.ProductVersion + "' sn='" + MaskSecret(product.SerialNumber) + "' sn_ex='" + MaskSecret(product.SerialNumberEx) + "' media_id='" + product.MediaId + "' update_id='" + product.UpdateIdList + "' product_id='" + product.ProductId + "' fulfillment_id='" + product.FulfillmentId + "' record_migrated='" + product.RecordMigrated + "' hide_activate_button='" + product.HideActivateButton + "' hide_on_license_tab='" + product.HideOnLicenseTab + "' hide_upgrade_mode='" + product.HideUpgradeMode + "' key_feature_name='" + product.KeyFeatureName + "' key_feature_version='" + product.KeyFeatureVersion + "'");
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.LogError("ScanDirectory: exceptions: " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hides a serial number before it is written to the log
        /// </summary>
        internal static string MaskSecret(string value)
        {
            // Null, empty and "NONE" are returned unchanged because they carry no serial. Any
            // other value becomes "***".
            return (String.IsNullOrEmpty(value) || value == "NONE") ? value : "***";
        }

        /// <summary>
        /// Linear search that returns the first product whose record id matches exactly
        /// (case-sensitive), or null.
        /// </summary>
        private static Product FindProductInProductList(List<Product> listProducts, string recordId)
        {
            foreach (Product product in listProducts)
            {
                if (product.RecordId == recordId)
                {
                    return product;
                }
            }
            return null;
        }

        private void ValidateProductInformation(ref List<Product> listProducts)
        {
            // remove not installed records
            listProducts.RemoveAll(delegate (Product prd)
            {
                // A product is removed only when both MediaId and UpdateIdList are empty or
                // "NONE". If either holds a value, the product is kept. A null value matches
                // neither test, so such a product is kept.
                if (prd.MediaId == "" || prd.MediaId == "NONE")
                {
                    if (prd.UpdateIdList == "" || prd.UpdateIdList == "NONE")
                    {
                        Log.LogWarning(" Remove uninstalled Product (no required data): " + prd.RecordId);
                        return true;
                    }
                }
                return false;
            }
            );
        }

        /// <summary>
        /// This always writes to the per-user database, whatever location the record was read from.
        /// </summary>
        public void SaveSerialNumberEx(string recordId, string serialNumberEx)
        {
            LocalProductRecord localProductRecord = new LocalProductRecord(true);
            localProductRecord.RecordId = recordId;
            // The record is loaded before one value is set so that Save keeps the record's other
            // values. The load result is not checked.
            localProductRecord.Load();
            localProductRecord.SetValue("SerialNumberEx", serialNumberEx);
            localProductRecord.Save();
        }

        public void SaveSerialNumber(string recordId, string serialNumber, bool perUser)
        {
            // The perUser flag chooses which database, per-user or all-users, receives the serial
            // number.
            LocalProductRecord localProductRecord = new LocalProductRecord(perUser);
            localProductRecord.RecordId = recordId;
            localProductRecord.Load();
            localProductRecord.SetValue("SerialNumber", serialNumber);
            localProductRecord.Save();
        }
    }

    /// <summary>
    /// Copies product records from the FNC database into the per-user IRC database and deletes
    /// migrated records once their FNC source is gone.
    /// </summary>
    public class FNCPrdRegsMigration
    {
        /// <summary>
        /// Constant string that represents the relative path to the directory that contains FNC regristration data
        /// </summary>
        const string FncLocalDbRefPath = @"\FLEXnet\Connect\Database\Intel\";

        /// <summary>
        /// Constant for ISM GUID - used to remove related *.ini file during migration process
        /// </summary>
        public const string ISMProductGuid = "{2FF6F6D1-2214-42BF-821E-11CA32C3D785}";


        /// <summary>
        /// Service method to obtain all records about Intel software products that registered on platform with FlexNet (Macrovision).
        /// This method scans all files in FNC database directory and read its content.
        /// </summary>
        public void MigrateFNCRecords()
        {
            // All three FNC locations feed the same per-user IRC database. A record created from
            // an earlier location can be refreshed by a later one when its UpdateID differs.
            ScanFNCdbDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + FncLocalDbRefPath, false);
            ScanFNCdbDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + FncLocalDbRefPath, true);
            ScanFNCdbDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + FncLocalDbRefPath, true);
        }

        private void ScanFNCdbDirectory(string fncDbPath, bool perUser)
        {
            try
            {
                DirectoryInfo directory = new DirectoryInfo(fncDbPath);
                if (directory.Exists)
                {
                    FileInfo[] files = directory.GetFiles("*.ini");
                    foreach (FileInfo file in files)
                    {
                        // Only files whose names start with "{" are taken as product records.
                        if (file.Extension == ".ini" && file.Name.StartsWith("{"))
                        {
                            string fileName = file.Name.Remove(file.Name.IndexOf("."));
                            // The ISM record is deleted from the FNC database instead of being
                            // migrated.
                            if (fileName == ISMProductGuid)
                            {
                                Tools.Tools.RemoveFile(file.FullName);
                                continue;
                            }

                            Log.LogMessage(" Migrade record: " + file.FullName);
                            LocalProductFNCRecord localProductFncRecord = new LocalProductFNCRecord();
                            // A record that cannot be read is skipped, so its local record is
                            // neither created nor overwritten. Keys it lacks fall back to "NONE"
                            // in the copies below.
                            if (!localProductFncRecord.Load(file.FullName))
                            {
                                continue;
                            }

                            LocalProductRecord localProductRecord = new LocalProductRecord(true);
                            localProductRecord.RecordId = fileName;
                            // A new record gets every field, including the serial number.
                            // RecordMigrated is set to "1" so that RemoveMigratedRecord can delete
                            // the record once its FNC source disappears.
                            if (!localProductRecord.IsExistRecord())
                            {
                                localProductRecord.SetValue("ProductName", localProductFncRecord.GetValue("ProductName", "NONE"));
                                localProductRecord.SetValue("ProductVersion", localProductFncRecord.GetValue("ProductVersion", "NONE"));
                                localProductRecord.SetValue("SerialNumber", localProductFncRecord.GetValue("SN", "NONE"));
                                localProductRecord.SetValue("MediaID", localProductFncRecord.GetValue("MediaID", "NONE"));
                                localProductRecord.SetValue("ProductID", localProductFncRecord.GetValue("ProductID", "NONE"));
                                localProductRecord.SetValue("FulfillmentID", localProductFncRecord.GetValue("FulfillmentID", "NONE"));
                                localProductRecord.SetValue("UpdateID", localProductFncRecord.GetValue("UpdateID", "NONE"));
                                localProductRecord.SetValue("OwnerProductCode", localProductFncRecord.GetValue("MSIProductCode", "NONE"));
                                localProductRecord.SetValue("RecordMigrated", "1");
                                if (localProductRecord.Save())
                                {
                                    Log.LogMessage(" New IRC Product registration Record: Product: id=" + localProductRecord.RecordId + " ProductName=" + localProductRecord.GetValue("ProductName", "") + " ProductVersion=" + localProductRecord.GetValue("ProductVersion", "") + " SerialNumber=" + LocalProductDataProvider.MaskSecret(localProductRecord.GetValue("SerialNumber", "")) + " MediaId=" + localProductRecord.GetValue("MediaID", "") + " UpdateId=" + localProductRecord.GetValue("UpdateID", "") + " ProductId=" + localProductRecord.GetValue("ProductID", "") + " FulfillmentId=" + localProductRecord.GetValue("FulfillmentID", "") + " OwnerProductCode=" + localProductRecord.GetValue("OwnerProductCode", ""));
                                }
                            }
                            else
                            {
                                // An existing record is rewritten only when its UpdateID differs
                                // from the FNC one. SerialNumber and RecordMigrated are left
                                // untouched, so a serial number already stored locally is kept.
                                localProductRecord.Load();
                                var fncUpdateId = localProductFncRecord.GetValue("UpdateID", "NONE");
                                var localUpdateId = localProductRecord.GetValue("UpdateID", "NONE");
                                if (localUpdateId != fncUpdateId)
                                {
                                    localProductRecord.SetValue("ProductName", localProductFncRecord.GetValue("ProductName", "NONE"));
                                    localProductRecord.SetValue("ProductVersion", localProductFncRecord.GetValue("ProductVersion", "NONE"));
                                    localProductRecord.SetValue("MediaID", localProductFncRecord.GetValue("MediaID", "NONE"));
                                    localProductRecord.SetValue("ProductID", localProductFncRecord.GetValue("ProductID", "NONE"));
                                    localProductRecord.SetValue("FulfillmentID", localProductFncRecord.GetValue("FulfillmentID", "NONE"));
                                    localProductRecord.SetValue("UpdateID", localProductFncRecord.GetValue("UpdateID", "NONE"));
                                    localProductRecord.SetValue("OwnerProductCode", localProductFncRecord.GetValue("MSIProductCode", "NONE"));
                                    if (localProductRecord.Save())
                                    {
                                        Log.LogMessage(" Update IRC Product registration Record: Product: id=" + localProductRecord.RecordId + " ProductName=" + localProductRecord.GetValue("ProductName", "") + " ProductVersion=" + localProductRecord.GetValue("ProductVersion", "") + " SerialNumber=" + LocalProductDataProvider.MaskSecret(localProductRecord.GetValue("SerialNumber", "")) + " MediaId=" + localProductRecord.GetValue("MediaID", "") + " UpdateId=" + localProductRecord.GetValue("UpdateID", "") + " ProductId=" + localProductRecord.GetValue("ProductID", "") + " FulfillmentId=" + localProductRecord.GetValue("FulfillmentID", "") + " OwnerProductCode=" + localProductRecord.GetValue("OwnerProductCode", ""));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception abandons the remaining files in this directory only. Each location
                // is scanned in its own call, so the other locations are still processed.
                Log.LogError("ScanFNCdbDirectory: exceptions: " + e.Message);
            }
        }

        /// <summary>
        /// Method to remove *.ini file if source part ID equal to "OLD" and related *.ini has been removed from the DB
        /// Works for FNC migrated records only
        /// </summary>
        public void RemoveMigratedRecord(ref List<Product> listProducts)
        {
            // These are the same three locations that MigrateFNCRecords reads, and a migrated
            // record is kept while its source .ini exists in any of them.
            string fncDbLocationAllUser = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + FncLocalDbRefPath;
            string fncDbLocationCurrentUser = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + FncLocalDbRefPath;
            string fncDbLocationCurrentUserLocal = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + FncLocalDbRefPath;

            listProducts.RemoveAll(delegate (Product prd)
            {
                // Only records created by migration are candidates. Records registered directly
                // are never removed here.
                if (prd.RecordMigrated == "1")
                {
                    if (!File.Exists(fncDbLocationAllUser + prd.RecordId + ".ini") &&
                        !File.Exists(fncDbLocationCurrentUser + prd.RecordId + ".ini") &&
                        !File.Exists(fncDbLocationCurrentUserLocal + prd.RecordId + ".ini"))
                    {
                        LocalProductRecord localProductRecord = new LocalProductRecord(true);
                        localProductRecord.RecordId = prd.RecordId;
                        Log.LogWarning(String.Format(" Remove product record '{0}' becuase related FNC product record was removed.", prd.RecordId));
                        // The per-user record file is deleted and the product is also dropped from
                        // the caller's list.
                        Tools.Tools.RemoveFile(localProductRecord.RecordFileName);
                        return true;
                    }
                }
                return false;
            }
            );
        }
    }
}
