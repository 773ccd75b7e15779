/*
 * Static helpers for files, the current user's role, network domain checks and file hashing. Most
 * of them catch their own exceptions and report failure through a return value or an empty result,
 * logging as they go, so callers test results instead of handling exceptions. The domain check
 * builds on GetNetworkDomainName and GetDNSSuffixes. CalculateFileSHA1Hash produces the lowercase
 * hex string that checksum validation compares against.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Windows.Forms;
using Intel.SoftwareManager.Logging;

namespace Intel.SoftwareManager.DataProvider.IRC.Tools
{
    public class Tools
    {      
        public enum ValidatePathStatus
        {            
            Sucess = 0,            
            UnauthorizedAccess,
            InvalidPath,
            PathTooLong
        }

        /// <summary>
        /// Returns true when the file was deleted or did not exist, and false only when deletion
        /// threw.
        /// </summary>
        public static bool RemoveFile(string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }
            catch (Exception exc)
            {                
                Log.LogWarning("Cannot remove file: " + fileName + " ; Exception: " + exc.Message);                
                return false;
            }
            return true;        
        }

        public static bool IsAdmin()
        {
            // Uses the identity of the running process, so the result depends on how that process
            // was started, not only on the user account.
            WindowsIdentity wi = WindowsIdentity.GetCurrent();
            WindowsPrincipal wp = new WindowsPrincipal (wi);
            return wp.IsInRole(WindowsBuiltInRole.Administrator);
        }

        public static ValidatePathStatus IsRWPermissionsAvailableForDirectory(string path)
        {
            // A missing directory is created first, so a successful check can leave a new
            // directory behind.
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (System.IO.PathTooLongException exc)
                {
                    Log.LogWarning("Path is tool long:  " + path + ", error " + exc.Message);
                    return ValidatePathStatus.PathTooLong;
                }
                catch (System.UnauthorizedAccessException exc)
                {
                    Log.LogWarning("Can not create directory  " + path + ", error: " + exc.Message);
                    return ValidatePathStatus.UnauthorizedAccess;
                }
                catch (IOException exc)
                {
                    Log.LogWarning("Can not create directory  " + path + ", error: " + exc.Message);
                    return ValidatePathStatus.UnauthorizedAccess;
                }
                catch (Exception exc)
                {
                    Log.LogWarning("Can not create directory  " + path + ", error: " + exc.Message);
                    return ValidatePathStatus.InvalidPath;
                }
            }

            try
            {
                // Writing and then deleting a randomly named file tests both create and delete
                // rights. A failure at either step returns a non-success status.
                string filefortest = path + "\\" + Path.GetRandomFileName();
                File.WriteAllText(filefortest, "file to verify R/W permission");
                File.Delete(filefortest);
            }
            catch (System.IO.PathTooLongException exc)
            {
                Log.LogWarning("Path is tool long:  " + path + ", error " + exc.Message);
                return ValidatePathStatus.PathTooLong;
            }
            catch (System.UnauthorizedAccessException exc)
            {
                Log.LogWarning("Current user have not R/W permissions to write into directory " + 
                    path + ", error " + exc.Message);
                return ValidatePathStatus.UnauthorizedAccess;
            }
            catch (System.Security.SecurityException exc)
            {
                Log.LogWarning("Current user have not R/W permissions to write into directory " +
                    path + ", error " + exc.Message);
                return ValidatePathStatus.UnauthorizedAccess;
            }
            catch (Exception exc)
            {
                Log.LogWarning("Exeption in IsRWPermissionsAvailableForDirectory for directory " + path + ", error " + exc.Message);
                return ValidatePathStatus.InvalidPath;
            }
            return ValidatePathStatus.Sucess;
        }        

        /// <summary>
        /// Any exception yields an empty string, which the domain check treats as no domain.
        /// </summary>
        public static string GetNetworkDomainName()
        {
            string result = "";
            try
            {
                result = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            }
            catch
            {
            }
            return result;
        }

        public static List<string> GetDNSSuffixes()
        {
            List<string> resultList = new List<string>();
            try
            {
                NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();                
                foreach (NetworkInterface nic in nics)
                {                    
                    // Adds one trimmed entry per interface, empty ones included. An exception
                    // partway through returns the entries gathered so far.
                    resultList.Add(nic.GetIPProperties().DnsSuffix.Trim());
                }
            }
            catch
            {
            }
            return resultList;
        }

        public static bool IsIntelNetwork()
        {
            bool result = false;

            string domainName = GetNetworkDomainName().Trim();
            
            // A non-empty domain decides the answer on its own. DNS suffixes are consulted only
            // when no domain is set.
            if (!string.IsNullOrEmpty(domainName))
            {                
                // This is a case-insensitive substring test, so the fixed text must appear inside
                // the name, with its dots on both sides.
                return domainName.ToLower().Contains(".example.");
            }
            else
            {                
                List<string> suffixList = GetDNSSuffixes();
                foreach (string suffix in suffixList)
                {
                    if (!string.IsNullOrEmpty (suffix))
                    {
                        // Stops at the first matching suffix. Empty suffixes are skipped, and if
                        // none matches the result stays false.
                        result = suffix.ToLower().Contains(".example.");
                        if (result)
                        {
                            break;
                        }
                    }
                }
            }
            return result;
        }

        public static string CalculateFileSHA1Hash(string filePath)
        {
            var checksum = string.Empty;
            
            // A missing file returns an empty string without logging. Read errors are logged and
            // also return empty.
            if (!File.Exists(filePath))
            {
                return checksum;
            }

            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider())
                {
                    sha1.ComputeHash(fs);
                    // The 20-byte digest becomes 40 lowercase hex digits once BitConverter's
                    // dashes are removed; for example, bytes 0A-1B become "0a1b".
                    checksum = BitConverter.ToString(sha1.Hash).Replace("-", "").ToLower();
                }                
            }
            catch (Exception exc)
            {
                Log.LogError("CalculateFileSHA1Hash error: " + exc.Message);
            }
            return checksum;
        }
    }
}
