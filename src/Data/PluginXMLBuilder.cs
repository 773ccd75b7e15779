/*
 * Serializes product, update, news and license data into XML strings that share one layout: a root
 * element holding a format element with value 1.0, then one child element per item. Each public
 * method creates its own XmlWriter over a fresh StringBuilder and writes elements in a fixed
 * order. It then closes root, flushes and returns the accumulated text. No state is kept between
 * calls, so one instance can serve any number of calls. Product supplies the product list and its
 * update and news messages, and Licenses supplies the license messages.
 */
using System.Collections.Generic;
using System.Xml;
using System.Text;


namespace Intel.SoftwareManager.DataProvider.IRC.Data
{
    public class PluginXMLBuilder
    {
        /// <summary>
        /// Writes one product element per list entry, in list order, holding the record ID, name
        /// and version; the list is only read, never changed. An empty list yields a root that
        /// holds just the format element.
        /// </summary>
        public string BuildProductListXML(ref List<Product> listProducts)
        {
            StringBuilder stringBuilder = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            // The writer targets the StringBuilder directly, so the output exists only in memory
            // and is complete only after Flush below.
            XmlWriter xmlWriter = XmlWriter.Create(stringBuilder, settings);

            xmlWriter.WriteStartElement("root");
            
            xmlWriter.WriteElementString("format", "1.0");

            foreach (Product product in listProducts)
            {
                xmlWriter.WriteStartElement("product");

                // The record ID is fixed by the Product constructor, while name and version start
                // as empty strings and produce empty elements if nothing ever filled them.
                xmlWriter.WriteElementString("id", product.RecordId);
                xmlWriter.WriteElementString("name", product.ProductName);
                xmlWriter.WriteElementString("version", product.ProductVersion);


                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();

            // Flush pushes buffered output into the StringBuilder; without it ToString could
            // return a truncated document. Root was closed just above, so the tree is complete at
            // this point.
            xmlWriter.Flush();
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Writes all update messages of the product first, then all news messages, as sibling
        /// update and message elements directly under root, so a reader sees every update before
        /// any news regardless of their dates.
        /// </summary>
        public string BuildProductDataXML(Product product)
        {
            StringBuilder stringBuilder = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            XmlWriter xmlWriter = XmlWriter.Create(stringBuilder, settings);

            xmlWriter.WriteStartElement("root");

            xmlWriter.WriteElementString("format", "1.0");

            foreach (UpdateMsg update in product.ListUpdateMsg)
            {
                xmlWriter.WriteStartElement("update");

                xmlWriter.WriteElementString("id", update.Id);
                xmlWriter.WriteElementString("title", update.Title);
                xmlWriter.WriteElementString("description", update.Description);
                xmlWriter.WriteElementString("download_url", update.DownloadURL);
                xmlWriter.WriteElementString("download_url_online", update.DownloadURLOnline);
                xmlWriter.WriteElementString("download_file_name", update.DownloadFileName);
                xmlWriter.WriteElementString("download_file_name_online", update.DownloadFileNameOnline);

                // WriteValue formats the double with invariant XML rules, so 1.5 is written as 1.5
                // whatever the current culture's decimal separator, unlike string fields, which
                // are written as-is.
                xmlWriter.WriteStartElement("download_size");
                xmlWriter.WriteValue(update.DownloadSize);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteElementString("download_cheksum", update.DownloadCheksum);
                xmlWriter.WriteElementString("download_cheksum_online", update.DownloadCheksumOnline);

                xmlWriter.WriteStartElement("publish_date");
                // A DateTime goes out in XML Schema dateTime form, so an update whose
                // PublishedDate was never set still gets a value, DateTime.MinValue, rather than
                // an empty element.
                xmlWriter.WriteValue(update.PublishedDate);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteElementString("additional_info_url", update.AdditionalInfoURL);
                // Booleans are written as 1 or 0 rather than true or false, here and for
                // update_mode_is_supported below.
                xmlWriter.WriteElementString("allow_to_download_update", update.AllowToDownloadUpdate ? "1" : "0");

                xmlWriter.WriteElementString("license_renew_url", update.LicenseRenewURL);
                xmlWriter.WriteElementString("update_mode_is_supported", update.OneClickUpdateModeIsSupported ? "1" : "0");

                xmlWriter.WriteElementString("install_full_image_command_line", update.CommandLineInstallFullImage);
                xmlWriter.WriteElementString("upgrade_get_download_list_command_line", update.CommandLineUpgradeGetDownloadList);
                xmlWriter.WriteElementString("upgrade_full_image_command_line", update.CommandLineUpgradeFullImage);

                // The related_updates wrapper is written only when at least one ID exists, so a
                // reader must treat its absence as an empty list. RelatedUpdatesList has a public
                // setter, and it must be non-null here because Count is read unconditionally.
                if (update.RelatedUpdatesList.Count > 0)
                {
                    xmlWriter.WriteStartElement("related_updates");

                    foreach (string relatedUpdateId in update.RelatedUpdatesList)
                    {
                        xmlWriter.WriteElementString("id", relatedUpdateId);
                    }

                    xmlWriter.WriteEndElement();
                }

                xmlWriter.WriteEndElement();
            }

            // A news message carries only ID, title, description and publish date, and its date
            // uses the same dateTime formatting as an update's.
            foreach (NewsMsg news in product.ListNewsMsg)
            {
                xmlWriter.WriteStartElement("message");
                xmlWriter.WriteElementString("id", news.Id);
                xmlWriter.WriteElementString("title", news.Title);
                xmlWriter.WriteElementString("description", news.Description);
               
                xmlWriter.WriteStartElement("publish_date");
                xmlWriter.WriteValue(news.PublishedDate);
                xmlWriter.WriteEndElement();

                
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();

            xmlWriter.Flush();
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Writes one license element per entry of licenses.ListLicenseMsg, in list order, under
        /// the same root and format header as the other two methods.
        /// </summary>
        public string BuildLicenseDataXML(Licenses licenses)
        {
            StringBuilder stringBuilder = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            XmlWriter xmlWriter = XmlWriter.Create(stringBuilder, settings);

            xmlWriter.WriteStartElement("root");

            xmlWriter.WriteElementString("format", "1.0");

            foreach (LicenseMsg license in licenses.ListLicenseMsg)
            {
                xmlWriter.WriteStartElement("license");

                xmlWriter.WriteElementString("id", license.Id);
                xmlWriter.WriteElementString("serial_number", license.SerialNumber);
                xmlWriter.WriteElementString("title", license.Title);
                xmlWriter.WriteElementString("product_version", license.ProductVersion);
                xmlWriter.WriteElementString("description", license.Description);
               

                xmlWriter.WriteStartElement("license_type");
                // The enums are cast to int, so the XML carries the numeric member value rather
                // than its name; renumbering those enums changes the output.
                xmlWriter.WriteValue((int)license.LicenseType);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("license_expiration_status");
                xmlWriter.WriteValue((int)license.LicenseExpirationStatus);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("license_expiration_end_date");
                xmlWriter.WriteValue(license.LicenseExpirationEndDate);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteElementString("additional_information_url", license.AdditionalInfoURL);
                xmlWriter.WriteElementString("license_renew_url", license.LicenseRenewURL);

                // The license_files block is likewise written only when files exist, with each
                // entry in its own license_file element, so its absence means no files.
                if (license.LicenseFilesList.Count > 0)
                {
                    xmlWriter.WriteStartElement("license_files");

                    foreach (string licenseFileId in license.LicenseFilesList)
                    {
                        xmlWriter.WriteElementString("license_file", licenseFileId);
                    }

                    xmlWriter.WriteEndElement();
                }

                // license_support_type always comes last in a license element, whether or not the
                // optional license_files block precedes it.
                xmlWriter.WriteElementString("license_support_type", license.LicenseSupportType);

                

                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();

            xmlWriter.Flush();
            return stringBuilder.ToString();
        }
    }
}
