/*
 * Reads the config file named by the only command-line argument, then applies it in three passes:
 * it deletes the listed license files, writes the listed license files whose folder passes a
 * read/write check, and blanks the serial number of each per-machine product whose serial is on
 * the removal list. A failure in one item does not stop the later ones; failures only clear one
 * flag that decides the exit code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Intel.SoftwareManager.DataProvider.IRC.Data;
using Intel.SoftwareManager.DataProvider.IRC.Providers;
using Intel.SoftwareManager.Logging;

namespace Intel.SoftwareManager.DataProvider.IRC.LicenseManager
{
    /// <summary>
    /// Elevated helper started by LicenseManagerExecutor: applies the config written by
    /// LicenseManagerConfig. Exit code 0 means that all of it succeeded.
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            LicenseManagerConfig config = new LicenseManagerConfig();
            // The length check short-circuits, so LoadConfigFromFile is never called with a
            // missing or extra argument.
            if (args.Length != 1 || !config.LoadConfigFromFile(args[0]))
            {
                Log.LogError("IRC license manager: cannot load config file");
                return 1;
            }

            bool result = true;

            foreach (string file in config.RemoveLicenseFileList)
            {
                Log.LogMessage("Remove license file: " + file);
                // Using &= keeps the flag false after any failed removal while the loop still
                // tries every remaining file.
                result &= Tools.Tools.RemoveFile(file);
            }

            foreach (LicenseManagerConfig.SLicenseFile licenseFile in config.SaveLicenseFileList)
            {
                Log.LogMessage("Save license file: " + licenseFile.FileName);
                try
                {
                    // Backslashes become the platform separator only for finding the folder to
                    // check; the write below uses FileName unchanged.
                    string directory = Path.GetDirectoryName(licenseFile.FileName.Replace('\\', Path.DirectorySeparatorChar));
                    if (Tools.Tools.IsRWPermissionsAvailableForDirectory(directory) == Tools.Tools.ValidatePathStatus.Sucess)
                    {
                        File.WriteAllText(licenseFile.FileName, licenseFile.LicenseContent);
                    }
                    else
                    {
                        // A folder failing the permission check skips this file and fails the run.
                        result = false;
                    }
                }
                catch (Exception exc)
                {
                    Log.LogError("Cannot save license file: " + licenseFile.FileName + " ; Exception: " + exc.Message);
                    result = false;
                }
            }

            // Products are loaded only when there is at least one serial number to clear.
            if (config.RemoveSerialNumberList.Count > 0)
            {
                LocalProductDataProvider localProductDP = new LocalProductDataProvider();
                List<Product> listProducts;
                result &= localProductDP.GetListOfProductsPerMachineOnly(out listProducts);
                foreach (Product product in listProducts)
                {
                    if (config.RemoveSerialNumberList.Contains(product.SerialNumber))
                    {
                        Log.LogMessage(String.Format("Update product {0}. Clean up SerialNumber (all users)", product.RecordId));
                        // Overwrites the product's serial number with an empty string.
                        localProductDP.SaveSerialNumber(product.RecordId, "", false);
                    }
                }
            }

            return result ? 0 : 1;
        }
    }
}
