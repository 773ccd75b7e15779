using System;
using System.Xml;

using Intel.SoftwareManager.Logging;
using Intel.SoftwareManager.DataProvider.IRC.Data;

namespace Intel.SoftwareManager.DataProvider.IRC.Providers.Parsers
{
    /// <summary>
    /// Class IRCUpdateAdditionalConfigData
    /// The class provide functionality to hold and process additional configuration data of IRC service
    /// </summary>
    public class IRCUpdateAdditionalConfigData
    {
        UpdateMsg.AdditionalXMLConfig _data;

        /// <summary>
        /// Constructor; demonstrates the initial status of object
        /// </summary>
        public IRCUpdateAdditionalConfigData()
        {
            // Parsing never replaces this object. Values from an earlier parse stay unless the new
            // reply sets them.
            _data = new UpdateMsg.AdditionalXMLConfig();
        }
        public UpdateMsg.AdditionalXMLConfig AdditionalConfigData
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }
        /// <summary>
        /// Method to process raw data (XML format) and fill data structure "AdditionalConfigData"
        /// </summary>
        /// <param name="xmlRawData">Raw data in XML format (string structure) that was returned by IRC service</param>
        /// <returns>True in case of success, False - otherwise</returns>
        public bool ParseXMLAndFillDataObject(string xmlRawData)
        {
            bool retValue = true;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlRawData);
                // A reply without /root/update still returns true and leaves the data unchanged.
                XmlNode updateNode = xmlDoc.SelectSingleNode("/root/update");
                if (updateNode != null)
                {
                    // Each command line is optional. A missing element keeps the previous value.
                    XmlNode node = updateNode["install_full_image_command_line"];
                    if (node != null)
                    {
                        _data.CommandLineInstallFullImage = node.InnerText.Trim();
                    }
                    node = updateNode["upgrade_get_download_list_command_line"];
                    if (node != null)
                    {
                        _data.CommandLineUpgradeGetDownloadList = node.InnerText.Trim();
                    }
                    node = updateNode["upgrade_full_image_command_line"];
                    if (node != null)
                    {
                        _data.CommandLineUpgradeFullImage = node.InnerText.Trim();
                    }
                }
            }
            catch (Exception e)
            {
                // Only unreadable XML reaches this point, because no value here is converted.
                Intel.SoftwareManager.Logging.Log.LogError("ParseXMLAndFillDataObject error:" + e.Message);
                retValue = false;
            }
            return retValue;
        }
    }
}
