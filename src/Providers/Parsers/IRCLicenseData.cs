using System;
using System.Collections.Generic;
using System.Xml;

using Intel.SoftwareManager.Logging;
using Intel.SoftwareManager.DataProvider.IRC.Data;

namespace Intel.SoftwareManager.DataProvider.IRC.Providers.Parsers
{
    /// <summary>
    /// Class IRCLicenseData
    /// The class provide functionality to hold and process license data of IRC service
    /// </summary>
    public class IRCLicenseData
    {
        List<SerialNumberInfo> _listSerialNumberInfo;
        List<MediaIdInfo> _listMediaIdInfo;

        /// <summary>
        /// Constructor; demonstrates the initial status of object
        /// </summary>
        public IRCLicenseData()
        {
            _listSerialNumberInfo = new List<SerialNumberInfo>(0);
            _listMediaIdInfo = new List<MediaIdInfo>(0);
        }
        public List<SerialNumberInfo> ListSerialNumberInfo
        {
            get { return _listSerialNumberInfo; }
        }
        public List<MediaIdInfo> ListMediaIdInfo
        {
            get { return _listMediaIdInfo; }
        }
        /// <summary>
        /// Mthod to process raw data (XML format) that was returned by IRC and fill list of products from this data
        /// </summary>
        /// <param name="xmlRawData">Raw data in XML format (string structure) that was returned by IRC service</param>
        /// <returns>True in case of success, False - otherwise</returns>
        public bool ParseXMLAndFillLicenseDataLists(string xmlRawData)
        {
            bool retValue = true;
            // Only the serial number list is reset here. The media id list keeps its contents.
            _listSerialNumberInfo.Clear();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities in the reply are not fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlRawData);
                XmlNode node = xmlDoc.SelectSingleNode("/root");
                if (node != null)
                {
                    // A reply without a licenses node is not treated as an error. The result is
                    // true and the list stays empty.
                    XmlNode nodeRoot = node["licenses"];
                    if (nodeRoot != null)
                    {
                        retValue = ParserNodeLicenses(nodeRoot);
                    }
                }
                else
                {
                    Intel.SoftwareManager.Logging.Log.LogError("ParseXMLAndFillLicenseDataLists: IRC returns incorrect data: there is no /root node");
                    retValue = false;
                }
            }
            catch (Exception e)
            {
                // A malformed value in any license ends parsing with false. Licenses already added
                // stay in the list.
                Intel.SoftwareManager.Logging.Log.LogError("ParseXMLAndFillLicenseDataLists error:" + e.Message);
                retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// Mthod to process raw data (XML format) that was returned by IRC to obtain serial number data
        /// </summary>
        /// <param name="node">Node containing parsed XML Mgs report</param>
        /// <returns>True in case of success, False - otherwise</returns>
        private bool ParserNodeLicenses(XmlNode node)
        {
            // Only direct children named "license" are read. Other elements are ignored.
            XmlNodeList nodeList = node.SelectNodes("license");
            if (nodeList != null)
            {
                foreach (XmlNode element in nodeList)
                {
                    XmlNode childNode = element["sn"];
                    string serialNumber = (childNode != null) ? childNode.InnerText : "";
                    // A license with a missing or empty sn element is skipped entirely.
                    if (serialNumber != "")
                    {
                        SerialNumberInfo snInfo = new SerialNumberInfo(serialNumber);

                        childNode = element["product_name"];
                        if (childNode != null)
                        {
                            snInfo.ProductName = childNode.InnerText.Trim();
                        }
                        childNode = element["product_version"];
                        if (childNode != null)
                        {
                            snInfo.ProductVersion = childNode.InnerText.Trim();
                        }
                        childNode = element["subscription_end_date"];
                        if (childNode != null && childNode.InnerText != "")
                        {
                            // The date is parsed as an XML dateTime and converted to local time. A
                            // malformed value throws and fails the whole parse.
                            snInfo.SubscriptionEndDate = XmlConvert.ToDateTime(childNode.InnerText.Trim(), XmlDateTimeSerializationMode.Local);
                        }
                        childNode = element["license_end_date"];
                        if (childNode != null && childNode.InnerText != "")
                        {
                            snInfo.LicenseEndDate = XmlConvert.ToDateTime(childNode.InnerText.Trim(), XmlDateTimeSerializationMode.Local);
                        }
                        childNode = element["purchase_url"];
                        if (childNode != null)
                        {
                            snInfo.PurchaseUrl = childNode.InnerText.Trim();
                        }
                        childNode = element["support_type"];
                        if (childNode != null)
                        {
                            snInfo.SupportType = childNode.InnerText.Trim();
                        }
                        childNode = element["retired"];
                        if (childNode != null && childNode.InnerText != "")
                        {
                            // XmlConvert accepts only "true", "false", "1" and "0". Any other text
                            // throws.
                            snInfo.Retired = XmlConvert.ToBoolean(childNode.InnerText.Trim());
                        }
                        childNode = element["error_code"];
                        if (childNode != null && childNode.InnerText != "")
                        {
                            // The error code must be a plain integer. Text such as "12a" throws
                            // and fails the whole parse.
                            snInfo.IrcErrorCode = XmlConvert.ToInt32(childNode.InnerText.Trim());
                        }

                        _listSerialNumberInfo.Add(snInfo);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Method to process raw data (XML format) that was returned by IRC and fill list of products from this data
        /// </summary>
        /// <param name="xmlRawData">Raw data in XML format (string structure) that was returned by IRC service</param>
        /// <returns>True in case of success, False - otherwise</returns>
        public bool ParseXMLAndFillMediaIdDataLists(string xmlRawData)
        {
            bool retValue = true;
            // Only the media id list is reset here. The serial number list keeps its contents.
            _listMediaIdInfo.Clear();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlRawData);
                XmlNode node = xmlDoc.SelectSingleNode("/root");
                if (node != null)
                {
                    XmlNode nodeRoot = node["licenses"];
                    if (nodeRoot != null)
                    {
                        retValue = ParserNodeMediaIds(nodeRoot);
                    }
                }
                else
                {
                    Intel.SoftwareManager.Logging.Log.LogError("ParseXMLAndFillMediaIdDataLists: IRC returns incorrect data: there is no /root node");
                    retValue = false;
                }
            }
            catch (Exception e)
            {
                Intel.SoftwareManager.Logging.Log.LogError("ParseXMLAndFillMediaIdDataLists error:" + e.Message);
                retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// Method to process raw data (XML format) that was returned by IRC to obtain serial number data
        /// </summary>
        /// <param name="node">Node containing parsed XML Mgs report</param>
        /// <returns>True in case of success, False - otherwise</returns>
        private bool ParserNodeMediaIds(XmlNode node)
        {
            XmlNodeList nodeList = node.SelectNodes("license");
            if (nodeList != null)
            {
                foreach (XmlNode element in nodeList)
                {
                    XmlNode childNode = element["sn"];
                    // The media id is read from the sn element, so an entry is skipped when sn is
                    // missing or empty.
                    string mediaId = (childNode != null) ? childNode.InnerText : "";
                    if (mediaId != "")
                    {
                        MediaIdInfo midInfo = new MediaIdInfo(mediaId);

                        childNode = element["product_name"];
                        if (childNode != null)
                        {
                            midInfo.ProductName = childNode.InnerText.Trim();
                        }
                        childNode = element["product_version"];
                        if (childNode != null)
                        {
                            midInfo.ProductVersion = childNode.InnerText.Trim();
                        }
                        childNode = element["purchase_url"];
                        if (childNode != null)
                        {
                            midInfo.PurchaseUrl = childNode.InnerText.Trim();
                        }
                        childNode = element["support_type"];
                        if (childNode != null)
                        {
                            midInfo.SupportType = childNode.InnerText.Trim();
                        }
                        childNode = element["error_code"];
                        if (childNode != null && childNode.InnerText != "")
                        {
                            // A non-integer error code throws, and the whole parse returns false.
                            midInfo.IrcErrorCode = XmlConvert.ToInt32(childNode.InnerText.Trim());
                        }

                        _listMediaIdInfo.Add(midInfo);
                    }
                }
            }
            return true;
        }
    }
}
