/*
 * Wraps a native licensing library to read a host identifier and a license file's expiry details.
 * The static constructor loads the library from the assembly's own directory. Each public call
 * first runs the private init method, which initializes the library once per process through a
 * shared static flag and tries again on later calls if initialization failed. Native error codes
 * and exceptions are logged and turned into empty or default results rather than thrown.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Intel.SoftwareManager.Logging;

namespace Intel.SoftwareManager.DataProvider.IRC.Providers
{
    public class TrastedStorageDataProvider
    {
        /// <summary>
        /// Static, so one successful initialization is shared by every instance in the process.
        /// </summary>
        private static bool _issaActivated = false;        

        [DllImport("islapi.dll", EntryPoint = "flex_api_init", CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int flex_api_init(string sActLibPath);

        [DllImport("islapi.dll", EntryPoint = "flex_api_get_hostid", CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int flex_api_get_hostid(StringBuilder sHostIds, Int32 buffSize);        

        [DllImport("islapi.dll", EntryPoint = "flex_api_get_lic_expired_info", CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int flex_api_get_lic_expired_info(string licFile, StringBuilder sExpiredStr, Int32 buffSize, ref Int32 expiredDays);
       
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Auto)]
        static extern IntPtr LoadLibrary(string lpFileName); 

        /// <summary>
        /// Loading the DLL by full path before any P/Invoke call lets the later calls bind to that
        /// copy. If the load fails, the first native call throws, and the init method catches and
        /// logs that.
        /// </summary>
        static TrastedStorageDataProvider()
        {
            string executingPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (executingPath != null)
            {
                LoadLibrary(Path.Combine(executingPath, "islapi.dll"));
            }
            _issaActivated = false;
        }

        public string GetNodeId()
        {
            if (!InitFlexAPI())
            {
                return "";
            }
            try
            {
                // Uses a 4096-character buffer whose capacity is passed as the size limit. A
                // non-zero return gives an empty string, the same result as a failed init.
                StringBuilder nodeId = new StringBuilder(0x1000);
                int ret = flex_api_get_hostid(nodeId, nodeId.Capacity);
                if (ret == 0)
                {
                    return nodeId.ToString();
                }                
            }
            catch (Exception e)
            {
                Log.LogError("Getting Flex NodeId. Exception: " + e.Message);
            }
            return "";
        }

        public bool GetLicExpiredData(string licFile, out LicExpiredData licExpiredData)
        {
            bool _result = false;
            // Both out fields are set before the first return, as C# requires for an out struct.
            // These values, -1 and empty, are what the caller sees on any failure.
            licExpiredData.ExpirationDays = -1;
            licExpiredData.ExpiredDate = "";

            if (!InitFlexAPI())
            {
                return false;
            }
            try
            {
                StringBuilder sExpiredStr = new StringBuilder(0x1000);
                int expired_days = 0;

                // Only a zero return copies the day count and date string into the result;
                // otherwise both are discarded.
                int ret = flex_api_get_lic_expired_info(licFile, sExpiredStr, sExpiredStr.Capacity, ref expired_days);
                if (ret == 0)
                {
                    licExpiredData.ExpirationDays = expired_days;
                    licExpiredData.ExpiredDate = sExpiredStr.ToString();
                    _result = true;
                }                              
            }
            catch (Exception e)
            {
                Log.LogError("Getting GetLicExpiredData. Exception: " + e.Message);
            }
            return _result;
        }

        public struct LicExpiredData 
        {
            public string ExpiredDate;
            public Int32 ExpirationDays; 
        }

        private bool InitFlexAPI()
        {            
            if (!_issaActivated)
            {                
                try
                {
                    Log.LogMessage("Init FlexNet library");

                    int status = flex_api_init(null);

                    Log.LogMessage(string.Format("FlexNet library initialization code: {0} ", status));

                    // Negative codes mean failure, except -7053, which is accepted. Zero and
                    // positive codes count as success.
                    if (status < 0 && status != -7053)
                    {
                        Log.LogError("FlexNet library initialization failed.");
                        // The flag stays false, so the next public call tries initializing again.
                        _issaActivated = false;
                        return false;
                    }
                    _issaActivated = true;
                }
                catch (Exception e)
                {
                    Log.LogError("FlexNet library initialization failed. Exception: " + e.Message);
                    return false;
                }
            }
            return true;
        }  

        private void GetLocalEvalData(ref int days)
        {
            System.Threading.Thread.Sleep(10);

            Random rm = new Random(DateTime.Now.Millisecond);
            int rnd = rm.Next(0, 1000);
           
            if (rnd < 330)
            {
                days = -1;
                return;
            }

            if (rnd < 660)
            {
                days = 0;
                return;
            }
           
            rnd = rm.Next(1, 31);
            days = rnd;
            return;
        }
    }
}
