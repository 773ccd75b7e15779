/*
 * Turns an XML reply into a list of update messages, a list of news messages and a numeric return
 * code. ParseXMLAndFillProductDataLists clears both lists and loads the text with external
 * resolution turned off. It then requires /root/return_code and then /root/format, stopping at the
 * first one missing. Only after both are found does it pass the updates and product_news children
 * of /root to the two private node parsers, which append to the shared lists. Any exception while
 * loading or converting is logged and makes the result false, and the lists keep whatever was
 * appended before the failure.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

using Intel.SoftwareManager.Logging;
using Intel.SoftwareManager.DataProvider.IRC.Data;

namespace Intel.SoftwareManager.DataProvider.IRC.Providers.Parsers
{
    /// <summary>
    /// Class IRCProductData
    /// The class provide functionality to hold and process products data of IRC service
    /// </summary>
    public class IRCProductData
    {
        /// <summary>
        /// Trimmed-free text of /root/format, set only when /root/return_code was found first in
        /// the same parse.
        /// </summary>
        private string _rawDatFormat;
        private List<UpdateMsg> _listUpdateMsg;
        private List<NewsMsg> _listNewsMsg;
        /// <summary>
        /// Set from /root/return_code. Nothing resets it at the start of a parse, so a later reply
        /// that lacks that node or fails to convert it leaves the previous code in place.
        /// </summary>
        private int _ircErrorCode;

        private CultureInfo _culture;

        /// <summary>
        /// Constructor; demonstrates the initial status of object
        /// </summary>
        public IRCProductData()
        {
            _rawDatFormat = "";
            _listUpdateMsg = new List<UpdateMsg>();
            _listNewsMsg = new List<NewsMsg>();

            _ircErrorCode = 0;

            _culture = new CultureInfo("en-US");
        }
        /// <summary>
        /// List of Update MSGs that were listed by IRC
        /// </summary>
        public List<UpdateMsg> ListUpdateMsg
        {
            get { return _listUpdateMsg; }
        }
        /// <summary>
        /// List of News MSGs that were listed by IRC
        /// </summary>
        public List<NewsMsg> ListNewsMsg
        {
            get { return _listNewsMsg; }
        }
        /// <summary>
        /// Contains IRC error code
        /// </summary>
        public int IrcErrorCode
        {
            get { return _ircErrorCode; }
        }
        /// <summary>
        /// Mthod to process raw data (XML format) that was returned by IRC and fill list of products from this data
        /// </summary>
        /// <param name="xmlRawData">Raw data in XML format (string structure) that was returned by IRC service</param>
        /// <returns>True in case of success, False - otherwise</returns>
        public bool ParseXMLAndFillProductDataLists(string xmlRawData)
        {
            bool retValue = true;
            // Clearing both lists first keeps entries from an earlier call out of this result, so
            // the same instance can be parsed again.
            _listUpdateMsg.Clear();
            _listNewsMsg.Clear();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, LoadXml does not fetch external DTDs or entities the reply
                // refers to, so only the given string is parsed.
                xmlDoc.XmlResolver = null;
                // LoadXml throws on malformed or empty text, and the catch below turns that into
                // false with both lists still empty.
                xmlDoc.LoadXml(xmlRawData);
                XmlNode node = xmlDoc.SelectSingleNode("/root/return_code");
                if (node != null)
                {
                    // Convert.ToInt32 throws on non-numeric text, which lands in the catch. The
                    // code is stored but not checked here, so a reply with
                    // <return_code>5</return_code> still returns true if the rest parses, and
                    // IrcErrorCode reads 5.
                    _ircErrorCode = Convert.ToInt32(node.InnerText);
                }
                else
                {
                    Intel.SoftwareManager.Logging.Log.LogError("ParseXMLAndFillProductDataLists: IRC returns incorrect data: there is no /root/return_code");
                    retValue = false;
                }
                // The format node is only looked up when the return code was present, so a reply
                // missing return_code logs one error and skips everything after it.
                if (retValue)
                {
                    node = xmlDoc.SelectSingleNode("/root/format");
                    if (node != null)
                    {
                        _rawDatFormat = node.InnerText;
                    }
                    else
                    {
                        Intel.SoftwareManager.Logging.Log.LogError("ParseXMLAndFillProductDataLists: IRC returns incorrect data: there is no /root/format");
                        retValue = false;
                    }
                }
                // A missing updates or product_news element is not an error; the matching list
                // just stays empty.
                if (retValue)
                {
                    node = xmlDoc.SelectSingleNode("/root");
                    if (node != null)
                    {
                        XmlNode nodeUpdates = node["updates"];
                        if (nodeUpdates != null)
                        {
                            // Both node parsers only ever return true, so a failure inside them
                            // shows up only as an exception caught below.
                            retValue = ParserNodeUpdates(nodeUpdates);
                        }
                        XmlNode nodeNews = node["product_news"];
                        if (nodeNews != null)
                        {
                            retValue = ParserNodeNews(nodeNews);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Intel.SoftwareManager.Logging.Log.LogError("ParseXMLAndFillProductDataLists error:" + e.Message);
                retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// Mthod to process raw data (XML format) that was returned by IRC to obtain product data
        /// </summary>
        /// <param name="node">Node containing parsed XML Mgs report</param>
        /// <returns>True in case of success, False - otherwise</returns>
        private bool ParserNodeUpdates(XmlNode node)
        {
            // SelectNodes with a bare name matches only direct children called update; other
            // elements under updates are ignored.
            XmlNodeList nodeList = node.SelectNodes("update");
            if (nodeList != null)
            {
                foreach (XmlNode element in nodeList)
                {
                    XmlNode childNode = element["id"];
                    // The id is taken untrimmed, unlike every other field. An update with no id
                    // element or an empty id is skipped whole, while an id of only spaces passes
                    // the check.
                    string id = (childNode != null) ? childNode.InnerText : "";
                    if (id != "")
                    {
                        UpdateMsg updateMsg = new UpdateMsg();
                        updateMsg.Id = id;

                        // Each optional text child is copied trimmed only when present. An absent
                        // child leaves the property as the new UpdateMsg set it.
                        childNode = element["title"];
                        if (childNode != null)
                        {
                            updateMsg.Title = childNode.InnerText.Trim();
                        }
                        childNode = element["description"];
                        if (childNode != null)
                        {
                            updateMsg.Description = childNode.InnerText.Trim();
                        }
                        childNode = element["update_id"];
                        if (childNode != null)
                        {
                            updateMsg.UpdateId = childNode.InnerText.Trim();
                        }
                        childNode = element["download_url"];
                        if (childNode != null)
                        {
                            updateMsg.DownloadURL = childNode.InnerText.Trim();
                        }
                        childNode = element["download_url_akamai"];
                        if (childNode != null)
                        {
                            updateMsg.DownloadURLAlt = childNode.InnerText.Trim();
                        }
                        childNode = element["download_url_online"];
                        if (childNode != null)
                        {
                            updateMsg.DownloadURLOnline = childNode.InnerText.Trim();
                        }
                        childNode = element["download_url_online_akamai"];
                        if (childNode != null)
                        {
                            updateMsg.DownloadURLOnlineAlt = childNode.InnerText.Trim();
                        }
                        childNode = element["download_file_name"];
                        if (childNode != null)
                        {
                            updateMsg.DownloadFileName = childNode.InnerText.Trim();
                        }
                        childNode = element["download_file_name_online"];
                        if (childNode != null)
                        {
                            updateMsg.DownloadFileNameOnline = childNode.InnerText.Trim();
                        }
                        childNode = element["download_size"];
                        // Numeric and date fields also require non-empty text because XmlConvert
                        // throws on an empty string. Text of only spaces still passes this check,
                        // becomes empty after Trim and throws. XmlConvert uses the invariant
                        // format, so 12.5 parses but 12,5 throws and fails the whole parse.
                        if (childNode != null && childNode.InnerText != "")
                        {
                            updateMsg.DownloadSize = XmlConvert.ToDouble(childNode.InnerText.Trim());
                        }
                        childNode = element["download_cheksum"];
                        if (childNode != null)
                        {
                            updateMsg.DownloadCheksum = childNode.InnerText.Trim();
                        }
                        childNode = element["download_cheksum_online"];
                        if (childNode != null)
                        {
                            updateMsg.DownloadCheksumOnline = childNode.InnerText.Trim();
                        }
                        childNode = element["publish_date"];
                        if (childNode != null && childNode.InnerText != "")
                        {
                            // In Local mode, a value carrying an offset or Z is converted to local
                            // time, and a value without one is taken as local.
                            updateMsg.PublishedDate = XmlConvert.ToDateTime(childNode.InnerText.Trim(), XmlDateTimeSerializationMode.Local);
                        }
                        childNode = element["additional_info_url"];
                        if (childNode != null)
                        {
                            updateMsg.AdditionalInfoURL = childNode.InnerText.Trim();
                        }
                        childNode = element["package_name"];
                        if (childNode != null)
                        {
                            updateMsg.PackageName = childNode.InnerText.Trim();
                        }

                        childNode = element["additional_xml_config"];
                        if (childNode != null)
                        {
                            // Kept as the trimmed inner text of additional_xml_config; it is not
                            // parsed further here.
                            updateMsg.AdditionalXMLConfigString = childNode.InnerText.Trim();
                        }

                        XmlNode additionalNode = element["related_updates"];
                        if (additionalNode != null)
                        {
                            // Every direct id child is appended in document order. Unlike the
                            // top-level id check, empty ids are added as empty strings.
                            XmlNodeList nodelist = additionalNode.SelectNodes("id");
                            if (nodelist != null)
                            {
                                foreach (XmlNode el in nodelist)
                                {
                                    updateMsg.RelatedUpdatesList.Add(el.InnerText.Trim());
                                }
                            }
                        }
                        // The entry is added only after all its fields convert. A conversion
                        // exception drops this update and all later ones, while entries already
                        // added stay in the list.
                        _listUpdateMsg.Add(updateMsg);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Mthod to process raw data (XML format) that was returned by IRC to obtain news data
        /// </summary>
        /// <param name="node">Node containing parsed XML news report</param>
        /// <returns>True in case of success, False - otherwise</returns>
        private bool ParserNodeNews(XmlNode node)
        {
            // News items follow the same rules as updates: direct message children, an untrimmed
            // non-empty id, and optional trimmed title, description and publish date.
            XmlNodeList nodeList = node.SelectNodes("message");
            if (nodeList != null)
            {
                foreach (XmlNode element in nodeList)
                {
                    XmlNode childNode = element["id"];
                    string id = (childNode != null) ? childNode.InnerText : "";
                    if (id != "")
                    {
                        NewsMsg newsMsg = new NewsMsg();
                        newsMsg.Id = id;

                        childNode = element["title"];
                        if (childNode != null)
                        {
                            newsMsg.Title = childNode.InnerText.Trim();
                        }
                        childNode = element["description"];
                        if (childNode != null)
                        {
                            newsMsg.Description = childNode.InnerText.Trim();
                        }
                        childNode = element["publish_date"];
                        if (childNode != null && childNode.InnerText != "")
                        {
                            newsMsg.PublishedDate = XmlConvert.ToDateTime(childNode.InnerText.Trim(), XmlDateTimeSerializationMode.Local);
                        }
                        _listNewsMsg.Add(newsMsg);
                    }
                }
            }
            return true;
        }
    }
}
