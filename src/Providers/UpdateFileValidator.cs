/*
 * Checks a downloaded file against an expected SHA-1 checksum and returns a localized error
 * message when they differ.
 */
using Intel.SoftwareManager.DataProvider.IRC.Properties;
using Intel.SoftwareManager.DataProvider.IRC.Tools;
using Intel.SoftwareManager.Logging;

namespace Intel.SoftwareManager.DataProvider.IRC.Providers
{
    public class UpdateFileValidator
    {
       
        public static bool ValidateDownloadedUpdate(string fileName, string checksum, out string errorMessage)
        {
            Log.LogMessage(string.Format("Validate File '{0}' ; Checksum '{1}' ", fileName, checksum));
            errorMessage = "";

            // An empty checksum skips the check and passes without reading the file.
            if (checksum == "")
            {
                return true;
            }            

            // The computed hash is 40 lowercase hex digits and the comparison is exact. An
            // uppercase checksum, or a missing file (empty hash), therefore fails.
            if (Tools.Tools.CalculateFileSHA1Hash(fileName) == checksum)
            {
                return true;
            }            

            errorMessage = Resources.download_file_checksum_error;
            
            return false;
        }

    }
}
