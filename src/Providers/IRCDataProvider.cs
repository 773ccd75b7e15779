/*
 * Wraps the wsRegCenter web-service proxy so that each public method signs a request, calls one
 * remote operation, and turns the reply or any exception into an EProductActivationError. Before
 * each call, the method computes an AuthHeader from the identifier it was given (a serial number
 * list, a serial number or a media ID) and stores it on the shared proxy, so the header must be
 * set immediately before the call it belongs to. Some replies carry a numeric IRC code in square
 * brackets followed by a payload; those methods split the reply, map the code, and return the
 * payload through an out parameter. A WebException maps to ErrorNoIRCServerConnection and every
 * other exception to ErrorUnknown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Intel.SoftwareManager.DataProvider.IRC.Data;
using Intel.SoftwareManager.DataProvider.IRC.Providers.Parsers;
using Intel.SoftwareManager.DataProvider.IRC.Tools;
using Intel.SoftwareManager.Logging;
using Intel.SoftwareManager.DataProvider.IRC.IRCWebService;
using System.Security.Cryptography;

namespace Intel.SoftwareManager.DataProvider.IRC.Providers
{
    /// <summary>
    /// One instance owns one proxy, and each method overwrites its AuthHeaderValue, so a request's
    /// header lasts only until the next method sets its own.
    /// </summary>
    public class IRCDataProvider
    {
        /// <summary>
        /// Created once in the constructor and reused for all requests.
        /// </summary>
        private wsRegCenter _ircProxy;
        /// <summary>
        /// HMAC-SHA256 key used by GenerateSOAPHeader: the UTF-8 bytes of a fixed string, so every
        /// instance signs with the same key.
        /// </summary>
        private readonly byte[] _key = Encoding.UTF8.GetBytes("HMAC_KEY_PLACEHOLDER");

        #region Constructors

        public IRCDataProvider()
        {
            _ircProxy = new wsRegCenter();
            // The endpoint is copied from Config.DefaultConfig at construction, so a later change
            // to IRCWebServiceUrl affects only providers created afterwards.
            _ircProxy.Url = Config.DefaultConfig.IRCWebServiceUrl;
        }

        #endregion


        #region Private methods
        /// <summary>
        /// Generate new SOAP header.
        /// </summary>
        /// <returns>SOAP header </returns>
        private AuthHeader GenerateSOAPHeader(string login)
        {
            // A new HMAC object is created for each header and disposed once the header is built.
            using (HMACSHA256 algorithm = new HMACSHA256(_key))
            {
                // Password is the HMAC-SHA256 of the login's UTF-8 bytes written as hex.
                // BitConverter renders the 32 bytes as 'AB-01-...', and removing the dashes leaves
                // 64 uppercase hex characters. The header is deterministic: the same login always
                // yields the same password.
                AuthHeader header = new AuthHeader
                {
                    Login = login,
                    Password = BitConverter.ToString(
                        algorithm.ComputeHash(
                            Encoding.UTF8.GetBytes(login)
                        )).Replace("-", "")
                };
                return header;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Asks IRC for subscription end dates for serialNumberList, which is sent as one string
        /// and also used as the header login. Returns Success only when the bracketed code is
        /// SUCCESS and a non-empty payload follows. A non-empty payload is still returned when the
        /// code is not SUCCESS.
        /// </summary>
        public EProductActivationError GetSubscriptionEndDate(string serialNumberList, out string subscriptionInformationList)
        {
            // Set up front, so every exception path leaves an empty string.
            subscriptionInformationList = "";
            string rawData;
            EProductActivationError returnErrorCode = EProductActivationError.Success;

            Log.LogMessage(" IRC: Get Subscription End Date for Serial numbers: " + serialNumberList);
            try
            {
                _ircProxy.AuthHeaderValue = GenerateSOAPHeader(serialNumberList);
                rawData = _ircProxy.GetSubscriptionEndDates(serialNumberList);
                rawData = rawData.Trim();
                Log.LogMessage("Response string from IRC is \"" + rawData + "\"");
                // The reply layout is '[code]payload'. For '[7]abc', splitting on ']' gives '[7'
                // and 'abc', and splitting '[7' on '[' gives '' and '7', hence index 1 in both
                // places.
                string[] strResultArray = rawData.Split(']');
                string[] actErrCodeArrSTR = strResultArray[0].Split('[');
                // A reply missing either bracket throws IndexOutOfRangeException here or at
                // strResultArray[1], and a non-numeric code makes Convert.ToInt32 throw
                // FormatException; the general catch reports both as ErrorUnknown.
                string actErrCodeSTR = actErrCodeArrSTR[1];

                // The cast accepts any integer, including ones with no EIRCError member; those
                // take the non-SUCCESS branch.
                EIRCError ircError = (EIRCError)Convert.ToInt32(actErrCodeSTR);
                returnErrorCode = (ircError == EIRCError.SUCCESS) ? EProductActivationError.Success : EProductActivationError.ErrorInvalidSerialNumber;

                // An empty payload overrides a SUCCESS code, so a reply of just '[code]' still
                // reports ErrorInvalidSerialNumber.
                if (String.IsNullOrEmpty(strResultArray[1]))
                {
                    Log.LogError("Unable to get subscription end dates from IRC, error " + ircError);
                    returnErrorCode = EProductActivationError.ErrorInvalidSerialNumber;
                }
                else
                {
                    subscriptionInformationList = strResultArray[1];
                }
            }
            catch (System.Net.WebException ex)
            {
                // WebException covers connection and HTTP-level failures of the proxy call; all
                // other exceptions, including the parsing ones above, fall to the next catch.
                Log.LogError("Error during getting subscription end dates from IRC: " + ex.Message);
                returnErrorCode = EProductActivationError.ErrorNoIRCServerConnection;
            }
            catch (Exception ex)
            {
                Log.LogError("Error during getting subscription end dates from IRC: " + ex.Message);
                returnErrorCode = EProductActivationError.ErrorUnknown;
            }

            return returnErrorCode;
        }

        /// <summary>
        /// Returns the trimmed reply unparsed: no bracketed code is extracted, so the whole reply
        /// goes to the caller, and the result is Success whenever no exception occurs.
        /// </summary>
        public EProductActivationError GetLicensesInfo(string serialNumberList, out string licenseInformationList)
        {
            licenseInformationList = "";
            string rawData;
            EProductActivationError returnErrorCode = EProductActivationError.Success;

            Log.LogMessage(" IRC: Get License Information for Serial Numbers: " + serialNumberList);
            try
            {
                _ircProxy.AuthHeaderValue = GenerateSOAPHeader(serialNumberList);
                rawData = _ircProxy.GetLicensesInfo(serialNumberList);
                // A null reply throws on Trim and is reported as ErrorUnknown.
                rawData = rawData.Trim();
                Log.LogMessage("Response string from IRC is \"" + rawData + "\"");
                licenseInformationList = rawData;
            }
            catch (System.Net.WebException ex)
            {
                Log.LogError("Error during getting License Information from IRC: " + ex.Message);
                returnErrorCode = EProductActivationError.ErrorNoIRCServerConnection;
            }
            catch (Exception ex)
            {
                Log.LogError("Error during getting License Information from IRC: " + ex.Message);
                returnErrorCode = EProductActivationError.ErrorUnknown;
            }

            return returnErrorCode;
        }

        /// <summary>
        /// Checks one serial number against one media ID using only the code. SUCCESS maps to
        /// Success, SN_NF_ANON_REG_NOT_ALLOWED maps to ErrorInvalidSerialNumberFloating, and any
        /// other value, including an integer with no enum member, maps to
        /// ErrorInvalidSerialNumberForProduct. The payload after ']' is ignored.
        /// </summary>
        public EProductActivationError ValidateSNForMediaIdonIRC(string serialNumber, string mediaId)
        {
            string rawData = string.Empty;
            EProductActivationError returnErrorCode = EProductActivationError.Success;
            Log.LogMessage(String.Format(" IRC: Validate Serial Number {0} for MediaId {1}",serialNumber, mediaId));
            try
            {
                _ircProxy.AuthHeaderValue = GenerateSOAPHeader(serialNumber);
                // The proxy takes the media ID first and the serial number second, the reverse of
                // this method's parameters.
                rawData = _ircProxy.CheckSNVsMediaID(mediaId, serialNumber);
                Log.LogMessage("IRC response is \"" + rawData + "\"");
                rawData = rawData.Trim();

                // Same split as GetSubscriptionEndDate, but only the code part is read. A reply
                // like '[5' with no ']' still parses, because strResultArray[1] is never touched.
                string[] strResultArray = rawData.Split(']');
                string[] actErrCodeArrSTR = strResultArray[0].Split('[');
                string actErrCodeSTR = actErrCodeArrSTR[1];
                Log.LogMessage("IRC error code is " + actErrCodeSTR);
                // parse error code
                EIRCError ircError = (EIRCError)Convert.ToInt32(actErrCodeSTR);
                switch (ircError)
                {
                    case EIRCError.SUCCESS: //Valid SN to Media ID
                        returnErrorCode = EProductActivationError.Success;
                        break;

                    case EIRCError.SN_NF_ANON_REG_NOT_ALLOWED: //Invalid SN to Media ID - Floating
                        returnErrorCode = EProductActivationError.ErrorInvalidSerialNumberFloating;
                        break;
                    default:
                        returnErrorCode = EProductActivationError.ErrorInvalidSerialNumberForProduct;
                        break;
                }
            }
            catch (System.Net.WebException ex)
            {
                Log.LogError("Error during validating Serial Number on IRC: " + ex.Message);
                // Exceptions return at once instead of reaching the final return.
                return EProductActivationError.ErrorNoIRCServerConnection;
            }
            catch (Exception ex)
            {
                Log.LogError("Error during validating Serial Number on IRC: " + ex.Message);
                return EProductActivationError.ErrorUnknown;
            }
            return returnErrorCode;
        }

        /// <summary>
        /// This method would access the IRC via the web service call throguh the Web service proxy to validate Serial Num an return a list
        /// of the Media ID's & if its valid, invalid, or floating
        /// 
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="mediaIdList"></param>
        /// <param name="statusList"></param>
        /// <returns></returns>
        public EProductActivationError ValidateSNForMediaIdonIRC(string serialNumber, string mediaIdList, out string statusList)
        {
            // Sends the whole mediaIdList as one string and returns the trimmed reply as
            // statusList without extracting any code, so per-media-ID results must be read by the
            // caller. Success means only that the call completed.
            string rawData = string.Empty;
            statusList = "";
            Log.LogMessage(String.Format(" IRC: Validate Serial Number {0} for MediaId list {1}", serialNumber, mediaIdList));
            try
            {
                _ircProxy.AuthHeaderValue = GenerateSOAPHeader(serialNumber);
                // The media IDs again come before the serial number.
                rawData = _ircProxy.CheckSNVsMediaIDList(mediaIdList, serialNumber);
                Log.LogMessage("IRC response is \"" + rawData + "\"");
                rawData = rawData.Trim();
                statusList = rawData;

            }
            catch (System.Net.WebException ex)
            {
                Log.LogError("Error during validating Serial Number on IRC for List Of MediaID: " + ex.Message);
                return EProductActivationError.ErrorNoIRCServerConnection;
            }
            catch (Exception ex)
            {
                Log.LogError("Error during validating Serial Number on IRC for List Of MediaID: " + ex.Message);
                return EProductActivationError.ErrorUnknown;
            }

            return EProductActivationError.Success;
        }

        /// <summary>
        /// Requests a license for serialNumber. license receives the trimmed text after the first
        /// ']' before the code is mapped, so it is filled even when the result is an error.
        /// SUCCESS, SN_ALREADY_ASSIGNED, COUNTED_LIC_SN_ASSIGNED and SN_ANON_REGISTERED all count
        /// as Success. SN_NF_ANON_REG_NOT_ALLOWED gives ErrorInvalidSerialNumberFloating, and any
        /// other code gives ErrorInvalidSerialNumber.
        /// </summary>
        public EProductActivationError GetLicenseFromIRC(string serialNumber, out string license)
        {
            string rawData = string.Empty;
            license = "";
            EProductActivationError returnErrorCode = EProductActivationError.Success;

            Log.LogMessage(" IRC: Get License file for Serial number: " + serialNumber);
            try
            {
                _ircProxy.AuthHeaderValue = GenerateSOAPHeader(serialNumber);
                rawData = _ircProxy.ActivateLicense(serialNumber, "");
                Log.LogMessage("IRC response is \"" + rawData + "\"");
                rawData = rawData.Trim();

                string[] strResultArray = rawData.Split(']');
                string[] actErrCodeArrSTR = strResultArray[0].Split('[');
                string actErrCodeSTR = actErrCodeArrSTR[1];
                // Unlike the validation call, the payload index is always read, so a reply without
                // ']' ends in ErrorUnknown before any code is mapped.
                string tmpLicense = strResultArray[1];
                tmpLicense = tmpLicense.Trim();
                Log.LogMessage("IRC error code is " + actErrCodeSTR);
                license = tmpLicense;
                // parse error code
                EIRCError ircError = (EIRCError)Convert.ToInt32(actErrCodeSTR);
                switch (ircError)
                {
                    case EIRCError.SUCCESS:
                        returnErrorCode = EProductActivationError.Success;
                        break;
                    case EIRCError.SN_ALREADY_ASSIGNED:
                        returnErrorCode = EProductActivationError.Success;
                        break;
                    case EIRCError.COUNTED_LIC_SN_ASSIGNED:
                        returnErrorCode = EProductActivationError.Success;
                        break;
                    case EIRCError.SN_ANON_REGISTERED:
                        returnErrorCode = EProductActivationError.Success;
                        break;
                    case EIRCError.SN_NF_ANON_REG_NOT_ALLOWED:
                        returnErrorCode = EProductActivationError.ErrorInvalidSerialNumberFloating;
                        break;
                    default:
                        returnErrorCode = EProductActivationError.ErrorInvalidSerialNumber;
                        break;
                }
            }
            catch (System.Net.WebException ex)
            {
                Log.LogError("Error during getting license from IRC: " + ex.Message);
                return EProductActivationError.ErrorNoIRCServerConnection;
            }
            catch (Exception ex)
            {
                Log.LogError("Error during getting license from IRC: " + ex.Message);
                return EProductActivationError.ErrorUnknown;
            }

            return returnErrorCode;
        }

        /// <summary>
        /// Node-locked variant with the same parsing and code mapping as the overload above; the
        /// request also carries nodeId, but the header is still derived from serialNumber alone.
        /// </summary>
        public EProductActivationError GetLicenseFromIRC(string serialNumber, string nodeId, out string license)
        {
            string rawData = string.Empty;
            license = "";
            EProductActivationError returnErrorCode = EProductActivationError.Success;

            Log.LogMessage(" IRC: Get License file for Serial number: " + serialNumber + ", NodeId:" + nodeId);
            try
            {
                _ircProxy.AuthHeaderValue = GenerateSOAPHeader(serialNumber);
                rawData = _ircProxy.ActivateNodeLockedLicense(serialNumber, nodeId, "");
                Log.LogMessage("IRC response is \"" + rawData + "\"");
                rawData = rawData.Trim();

                string[] strResultArray = rawData.Split(']');
                string[] actErrCodeArrSTR = strResultArray[0].Split('[');
                string actErrCodeSTR = actErrCodeArrSTR[1];
                string tmpLicense = strResultArray[1];
                tmpLicense = tmpLicense.Trim();
                Log.LogMessage("IRC error code is " + actErrCodeSTR);
                license = tmpLicense;
                // parse error code
                EIRCError ircError = (EIRCError)Convert.ToInt32(actErrCodeSTR);
                switch (ircError)
                {
                    case EIRCError.SUCCESS:
                        returnErrorCode = EProductActivationError.Success;
                        break;
                    case EIRCError.SN_ALREADY_ASSIGNED:
                        returnErrorCode = EProductActivationError.Success;
                        break;
                    case EIRCError.COUNTED_LIC_SN_ASSIGNED:
                        returnErrorCode = EProductActivationError.Success;
                        break;
                    case EIRCError.SN_ANON_REGISTERED:
                        returnErrorCode = EProductActivationError.Success;
                        break;
                    case EIRCError.SN_NF_ANON_REG_NOT_ALLOWED:
                        returnErrorCode = EProductActivationError.ErrorInvalidSerialNumberFloating;
                        break;
                    default:
                        returnErrorCode = EProductActivationError.ErrorInvalidSerialNumber;
                        break;
                }
            }
            catch (System.Net.WebException ex)
            {
                Log.LogError("Error during getting license from IRC: " + ex.Message);
                return EProductActivationError.ErrorNoIRCServerConnection;
            }
            catch (Exception ex)
            {
                Log.LogError("Error during getting license from IRC: " + ex.Message);
                return EProductActivationError.ErrorUnknown;
            }

            return returnErrorCode;
        }

        /// <summary>
        /// Fetches update and news data for mediaId and updateId, using the media ID as header
        /// login and sending the flag as 'y' or 'n'. The trimmed reply is returned unparsed in
        /// rawData. returnErrorCode is never changed, so the result is Success whenever the call
        /// and Trim succeed, even for an empty reply.
        /// </summary>
        public EProductActivationError GetProductDataFromIRC(string mediaId, string updateId, bool getTestUpdates, out string rawData)
        {
            string tmp = string.Empty;
            rawData = "";
            EProductActivationError returnErrorCode = EProductActivationError.Success;

            Log.LogMessage(String.Format(" IRC: Get Updates and News for MediaId: {0}, Update ID: {1}, getTestUpdates: {2}", mediaId, updateId, getTestUpdates));
            try
            {
               _ircProxy.AuthHeaderValue = GenerateSOAPHeader(mediaId);
               tmp = _ircProxy.GetISMProductInfo(mediaId, updateId, getTestUpdates ? "y":"n");
               // Logged before trimming, so the log shows any surrounding whitespace.
               Log.LogMessage("IRC response is \"" + tmp + "\"");
               tmp = tmp.Trim();
               rawData = tmp;
            }
            catch (System.Net.WebException ex)
            {
                Log.LogError("Error during geting Updates and News from IRC: " + ex.Message);
                return EProductActivationError.ErrorNoIRCServerConnection;
            }
            catch (Exception ex)
            {
                Log.LogError("Error during geting Updates and News from IRC: " + ex.Message);
                return EProductActivationError.ErrorUnknown;
            }
            
            return returnErrorCode;
        }

        #endregion

    }
}
