/*
 * Exercises DataProviderPlugin through its host interface against the StandIn fixture. The fixture
 * provides record files in the user store (true) and the machine store (false), licence files,
 * config files in the plug-in folder, and a service URL. Config.DefaultConfig,
 * DataManager.DefaultDataManager and CacheManager.DefaultCacheManager are static, so state carries
 * between calls. Tests in one xUnit collection do not run in parallel. The usual order is Reset,
 * write records, GetProductList, and then the call under test.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Intel.SoftwareManager.DataProvider.Interface;
using Intel.SoftwareManager.DataProvider.IRC;
using Intel.SoftwareManager.DataProvider.IRC.Data;
using Intel.SoftwareManager.DataProvider.IRC.DataCache;
using Intel.SoftwareManager.DataProvider.IRC.Tools;
using Xunit;

namespace IRCDataProvider.Tests
{
    [Collection("plugin")]
    public class PluginTests
    {
        /// <summary>
        /// A record with no serial number, so its updates are expected to be downloadable ("1").
        /// </summary>
        private const string FreeProduct = "ProductName=Compiler\nMediaID=MEDIA-COMPILER-2026\nUpdateID=UPD-2026-0\n";

        private readonly StandIn _standIn;

        public PluginTests(StandIn standIn)
        {
            _standIn = standIn;
        }

        [Fact]
        public void InitializeReadsConfigThenConfigEx()
        {
            // Config.xml sets a URL and a warning day of 45. The asserts expect the fixture's URL
            // to win, since ConfigEx is read second, while the warning day, set only in
            // Config.xml, is kept.
            StandIn.WriteConfig("Config.xml", "irc_web_service_url", "http://127.0.0.1:1/config", "license_subscription_expiry_warning_day", "45");
            try
            {
                DataProviderPlugin plugin = _standIn.Reset();

                Assert.Equal("IRC", plugin.Name);
                Assert.Equal(_standIn.Url, Config.DefaultConfig.IRCWebServiceUrl);
                Assert.Equal(45, Config.DefaultConfig.LicenseSubscriptionExpiryWarningDay);
            }
            finally
            {
                // The file sits in the shared plug-in folder, so it is removed even when an assert
                // fails.
                File.Delete(Path.Combine(StandIn.PluginFolder, "Config.xml"));
            }
        }

        [Fact]
        public void GetProductListWithNoRecordsHoldsOnlyTheFormat()
        {
            DataProviderPlugin plugin = _standIn.Reset();

            Assert.Equal(EGetDataError.Success, plugin.GetProductList(out string data, true));
            // With no records, the list holds only the format element.
            Assert.Equal("<root><format>1.0</format></root>", XElement.Parse(data).ToString(SaveOptions.DisableFormatting));
        }

        [Fact]
        public void ValidateDownloadedUpdateComparesTheSha1()
        {
            DataProviderPlugin plugin = _standIn.Reset();
            string file = Path.Combine(StandIn.Root, "update.bin");
            File.WriteAllText(file, "update");
            // File.WriteAllText writes UTF-8 without a byte order mark, so the file's bytes equal
            // the hashed bytes. The checksum is lowercase hex with the dashes removed.
            string checksum = BitConverter.ToString(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes("update"))).Replace("-", "").ToLower();

            Assert.True(plugin.ValidateDownloadedUpdate(file, checksum, out string error));
            Assert.Equal("", error);
            // A 40-hex-digit checksum that does not match must fail and give a message.
            Assert.False(plugin.ValidateDownloadedUpdate(file, "0123456789abcdef0123456789abcdef01234567", out error));
            Assert.NotEqual("", error);
            // An empty checksum is accepted.
            Assert.True(plugin.ValidateDownloadedUpdate(file, "", out error));
        }

        [Fact]
        public void GetProductListMergesRecordsMigratesFncAndDropsUninstalled()
        {
            DataProviderPlugin plugin = _standIn.Reset();
            StandIn.WriteRecord(true, "{TEST-MERGED}", "ProductName=User name\nMediaID=MEDIA-COMPILER-2026\n");
            // The machine record uses [Product] and [Update] sections. After the merge, the name
            // comes from the user record ("User name") and the version from the machine record.
            StandIn.WriteRecord(false, "{TEST-MERGED}", "[Product]\nProductName=Machine name\nProductVersion=2026.1\n[Update]\nProductVersion=2026.1\nUpdateID=UPD-2026-1\n");
            // This record is the one expected to be missing from the list.
            StandIn.WriteRecord(true, "{TEST-UNINSTALLED}", "ProductName=Gone\nMediaID=NONE\n");
            string fncFolder = Path.Combine(StandIn.Root, "config", "FLEXnet", "Connect", "Database", "Intel");
            Directory.CreateDirectory(fncFolder);
            // An FNC .ini in this folder is expected to be copied into a user record. That record
            // gains RecordMigrated=1 and the [Update] section's UpdateID.
            File.WriteAllText(Path.Combine(fncFolder, "{TEST-FNC}.ini"), "[Product]\nProductName=Old product\nMediaID=MEDIA-OLD\nSN=FNC-0001\n[Update]\nProductName=Old product\nUpdateID=UPD-OLD\n");
            // A licence file alone is enough to bring LIC-0001 into the serial number list, where
            // it ends up marked invalid.
            StandIn.WriteLicense("refused.lic", "LIC-0001");

            Assert.Equal(EGetDataError.Success, plugin.GetProductList(out string data, true));

            var products = XElement.Parse(data).Elements("product").ToDictionary(p => (string)p.Element("id"));
            Assert.Equal(new[] { "{TEST-FNC}", "{TEST-MERGED}" }, products.Keys.OrderBy(id => id));
            Assert.Equal("User name", (string)products["{TEST-MERGED}"].Element("name"));
            Assert.Equal("2026.1", (string)products["{TEST-MERGED}"].Element("version"));
            Assert.Equal("Old product", (string)products["{TEST-FNC}"].Element("name"));
            Assert.Contains("RecordMigrated=1", File.ReadAllLines(StandIn.RecordFile(true, "{TEST-FNC}")));
            Assert.Contains("UpdateID=UPD-OLD", File.ReadAllLines(StandIn.RecordFile(true, "{TEST-FNC}")));
            Assert.True(DataManager.DefaultDataManager.Licenses.ListSerialNumber.GetSerialNumber("LIC-0001", out SerialNumberInfo info));
            Assert.True(info.Invalid);
            // The migrated product's serial number FNC-0001 is also marked incorrect.
            Assert.True(DataManager.DefaultDataManager.ListProducts.Single(p => p.RecordId == "{TEST-FNC}").IncorrectAllSerialNumbers);
        }

        [Fact]
        public void GetDataByProductServesUpdatesAndNewsThenTheCache()
        {
            DataProviderPlugin plugin = _standIn.Reset();
            StandIn.WriteRecord(true, "{TEST-FREE}", FreeProduct);
            StandIn.WriteRecord(true, "{TEST-REFUSED}", "ProductName=Refused\nMediaID=MEDIA-COMPILER-2026\nUpdateID=UPD-2026-1\nSerialNumber=REF-0001\n");
            plugin.GetProductList(out _, true);

            Assert.Equal(EGetDataError.Success, plugin.GetDataByProduct("{TEST-FREE}", out string fresh, true));
            XElement root = XElement.Parse(fresh);
            // Only UPD-2026-2 appears; UPD-2026-3-BETA shows up only with test updates enabled, as
            // the next test checks.
            Assert.Equal(new[] { "UPD-2026-2" }, root.Elements("update").Select(u => (string)u.Element("id")));
            Assert.Equal("1", (string)root.Element("update").Element("allow_to_download_update"));
            Assert.Equal("NEWS-1", (string)root.Element("message").Element("id"));

            Assert.Equal(EGetDataError.Success, plugin.GetDataByProduct("{TEST-REFUSED}", out string refused, true));
            // REF-0001 is refused, so this product's update is marked not downloadable ("0").
            Assert.Equal("0", (string)XElement.Parse(refused).Element("update").Element("allow_to_download_update"));

            // cache.xml, saved with the answer, is read back by Initialize and serves it again.
            CacheManager.DefaultCacheManager.DataSetCache.Clear();
            // The cache was cleared in memory only. Initialize reloads cache.xml from disk, and
            // the answer then comes back as cached data, identical to the fresh string.
            plugin.Initialize();
            Assert.Equal(EGetDataError.SuccessCahedData, plugin.GetDataByProduct("{TEST-FREE}", out string cached, true));
            Assert.Equal(fresh, cached);
        }

        [Fact]
        public void GetDataByProductShowsTestUpdatesOnlyWhenConfigured()
        {
            DataProviderPlugin plugin = _standIn.Reset(null, "show_test_updates_and_news", "true");
            StandIn.WriteRecord(true, "{TEST-FREE}", FreeProduct);
            plugin.GetProductList(out _, true);

            // Passing false for useLocalCache asks the service again; with the setting on, the
            // beta update is listed too.
            Assert.Equal(EGetDataError.Success, plugin.GetDataByProduct("{TEST-FREE}", out string data, false));
            Assert.Equal(new[] { "UPD-2026-2", "UPD-2026-3-BETA" }, XElement.Parse(data).Elements("update").Select(u => (string)u.Element("id")));
        }

        [Fact]
        public void GetDataByProductReportsUnknownProductsAndNoServer()
        {
            DataProviderPlugin plugin = _standIn.Reset();
            StandIn.WriteRecord(true, "{TEST-FREE}", FreeProduct);
            StandIn.WriteRecord(true, "{TEST-UNKNOWN-MEDIA}", "ProductName=Unknown\nMediaID=MEDIA-UNKNOWN\nUpdateID=UPD-1\n");
            plugin.GetProductList(out _, true);

            // A record id never listed and a media id the service does not know both give
            // InternalError.
            Assert.Equal(EGetDataError.InternalError, plugin.GetDataByProduct("{NOT-REGISTERED}", out _, true));
            Assert.Equal(EGetDataError.InternalError, plugin.GetDataByProduct("{TEST-UNKNOWN-MEDIA}", out _, true));

            // ConfigEx now points at a closed URL and Initialize rereads it. With useLocalCache
            // false, the call reports NoConnection.
            StandIn.WriteConfig("ConfigEx.xml", "irc_web_service_url", StandIn.ClosedUrl());
            plugin.Initialize();
            Assert.Equal(EGetDataError.NoConnection, plugin.GetDataByProduct("{TEST-FREE}", out _, false));
        }

        [Fact]
        public void GetLicenseDataListsEachSerialNumberWithItsFiles()
        {
            DataProviderPlugin plugin = _standIn.Reset();
            StandIn.WriteRecord(true, "{TEST-P}", "ProductName=P\nMediaID=MEDIA-COMPILER-2026\nSerialNumber=SN-0001\n");
            string first = StandIn.WriteLicense("a.lic", "SN-0002");
            // Two licence files name the same serial number, so SN-0002 is listed once with both
            // files.
            string second = StandIn.WriteLicense("b.lic", "SN-0002");
            plugin.GetProductList(out _, true);

            Assert.Equal(EGetDataError.Success, plugin.GetLicenseData(out string data, true));

            var licenses = XElement.Parse(data).Elements("license").ToList();
            Assert.Equal(new[] { "SN-0001", "SN-0002" }, licenses.Select(l => (string)l.Element("serial_number")));
            // Every serial number is refused, so each comes out as IncorrectSerialNumber.
            Assert.All(licenses, l => Assert.Equal((int)LicenseMsg.ELicenseType.IncorrectSerialNumber, (int)l.Element("license_type")));
            Assert.Null(licenses[0].Element("license_files"));
            // File order is not fixed, so the paths are sorted before comparing.
            Assert.Equal(new[] { first, second }, licenses[1].Element("license_files").Elements().Select(f => f.Value).OrderBy(f => f));
        }

        [Fact]
        public async Task CancelWhileWaitingForTheServiceGivesCancelledError()
        {
            // The test's own listener stands in for the service on a free port, so it can hold a
            // request unanswered.
            int port = StandIn.FreePort();
            DataProviderPlugin plugin = _standIn.Reset("http://127.0.0.1:" + port + "/wsregcenter.asmx");
            StandIn.WriteRecord(true, "{TEST-P}", "ProductName=P\nMediaID=MEDIA-COMPILER-2026\nSerialNumber=SN-0001\n");
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            try
            {
                // The record carries a serial number, so GetProductList contacts the service; it
                // runs on another task because it blocks.
                Task<EGetDataError> call = Task.Run(() => plugin.GetProductList(out _, true));
                Task<HttpListenerContext> request = listener.GetContextAsync();
                // The request must reach the listener before the call finishes; otherwise the
                // cancel below would come too late.
                Assert.Same(request, await Task.WhenAny(request, call));

                plugin.CancelCurrentActionAsync();
                HttpListenerContext context = await request;
                // After the cancel, the held request is answered with a 500 to release the call.
                // The expected result is CancelledError rather than a connection error.
                context.Response.StatusCode = 500;
                context.Response.Close();

                Assert.Equal(EGetDataError.CancelledError, await call);
            }
            finally
            {
                // Closing in finally frees the port even when an assert fails.
                listener.Close();
            }
        }
    }
}
