/*
 * Calls the licence rules directly instead of through the host interface.
 * Licenses.MakeLicenseMessage turns SerialNumberInfo objects into LicenseMsg entries.
 * Product.IsAllowToDownloadUpdates decides from a product's dates and flags.
 * IRCSerialNumberValidator.GetSerialNumberInformation picks a licence per product from rows placed
 * in the default cache's SerialNumbersInformation table. Day offsets are counted from one Today
 * value, so a date like Today+10 means the same day in the setup and in the asserts.
 */
using System;
using System.Collections.Generic;
using Intel.SoftwareManager.DataProvider.IRC;
using Intel.SoftwareManager.DataProvider.IRC.Data;
using Intel.SoftwareManager.DataProvider.IRC.DataCache;
using Intel.SoftwareManager.DataProvider.IRC.Providers;
using Xunit;
using Type = Intel.SoftwareManager.DataProvider.IRC.Data.LicenseMsg.ELicenseType;
using Status = Intel.SoftwareManager.DataProvider.IRC.Data.LicenseMsg.ELicenseExpirationStatus;

namespace IRCDataProvider.Tests
{
    /// <summary>
    /// The licence rules behind the registration service's answer: these tests build the serial
    /// number information themselves.
    /// </summary>
    [Collection("plugin")]
    public class LicenseRulesTests
    {
        /// <summary>
        /// Date part of the current time, taken once when the class is loaded.
        /// </summary>
        private static readonly DateTime Today = DateTime.Now.Date;
        private readonly StandIn _standIn;

        public LicenseRulesTests(StandIn standIn)
        {
            _standIn = standIn;
        }

        /// <summary>
        /// Builds a SerialNumberInfo with its subscription ending subscriptionDays from Today. Its
        /// licence ends licenseDays from Today, or at DateTime.MaxValue when no licence days are
        /// given. For example, Info("LIC", "COM", 100, 10) gives a subscription end of Today+100
        /// and a licence end of Today+10.
        /// </summary>
        private static SerialNumberInfo Info(string serialNumber, string supportType, int subscriptionDays, int? licenseDays = null)
        {
            return new SerialNumberInfo(serialNumber)
            {
                SupportType = supportType,
                SubscriptionEndDate = Today.AddDays(subscriptionDays),
                LicenseEndDate = licenseDays.HasValue ? Today.AddDays(licenseDays.Value) : DateTime.MaxValue,
                NoInfo = false
            };
        }

        [Fact]
        public void LicenseMessagesTakeTypeStatusAndTextFromTheSerialNumber()
        {
            _standIn.Reset();
            var licenses = new Licenses();
            // Each entry aims at one rule. SUB has only a future subscription end, so it is Ok.
            // LIC's licence end at +10 puts it at Warning. TLL's licence ended 400 days ago, so it
            // is Expired12MAgo. EVAL ends at +5, so it is Warning. EVAL-OVER ended yesterday and
            // BETA ended 10 days ago, so both are Expired. RETIRED and BAD carry future dates but
            // are decided by the flags set below.
            var infos = new[]
            {
                Info("SUB", "COM", 100),
                Info("LIC", "COM", 100, 10),
                Info("TLL", "TLL", 100, -400),
                Info("EVAL", "EVAL", 20, 5),
                Info("EVAL-OVER", "EVAL", -1),
                Info("BETA", "BETA", -10),
                Info("RETIRED", "COM", 100),
                Info("BAD", "COM", 100),
                Info("ANON", "EVAL", 20, 20),
            };
            // The purchase URL is what BETA's message reports as its renew URL.
            infos[5].PurchaseUrl = "http://127.0.0.1/buy";
            infos[6].Retired = true;
            infos[7].Invalid = true;
            foreach (SerialNumberInfo info in infos)
                licenses.ListSerialNumber.AddSerialNumber(info);
            // Registers anon.lic for ANON with the flag true. This is the case the last asserts
            // check: its serial number and link are empty and its file is listed.
            licenses.ListLicenseFile.Add("ANON", true, "anon.lic");

            Assert.True(licenses.MakeLicenseMessage());

            // Messages are keyed by Id; a later message with the same Id would replace an earlier
            // one.
            var messages = new Dictionary<string, LicenseMsg>();
            foreach (LicenseMsg message in licenses.ListLicenseMsg)
                messages[message.Id] = message;
            void Expect(string id, Type type, Status status, string description)
            {
                Assert.Equal(type, messages[id].LicenseType);
                Assert.Equal(status, messages[id].LicenseExpirationStatus);
                Assert.Equal(description, messages[id].Description);
            }
            Expect("SUB", Type.SubscriptionExpiration, Status.Ok, "Your support subscription is active.");
            Expect("LIC", Type.LicenseExpiration, Status.Warning, "Your license expires soon.");
            Expect("TLL", Type.LicenseExpiration, Status.Expired12MAgo, "Your term license expired more than 12 months ago.");
            Expect("EVAL", Type.EvaluationExpiration, Status.Warning, "Your evaluation license expires soon.");
            Expect("EVAL-OVER", Type.EvaluationExpiration, Status.Expired, "Your evaluation license has expired.");
            Expect("BETA", Type.SubscriptionExpiration, Status.Expired, "Your support subscription has expired.");
            Expect("RETIRED", Type.RetiredLicense, Status.Unknown, "This license has been retired.");
            Expect("BAD", Type.IncorrectSerialNumber, Status.Unknown, "The serial number is not valid.");
            Expect("ANON", Type.EvaluationExpiration, Status.Warning, "Your evaluation license expires soon.");

            // The message's end date is the licence end (+10), not the subscription end (+100).
            Assert.Equal(Today.AddDays(10), messages["LIC"].LicenseExpirationEndDate);
            Assert.Equal(Today.AddDays(5), messages["EVAL"].LicenseExpirationEndDate);
            // The info link for SUB ends with the serial number itself.
            Assert.Equal("https://registrationcenter.example/en/products/license/SUB/", messages["SUB"].AdditionalInfoURL);
            Assert.Equal("http://127.0.0.1/buy", messages["BETA"].LicenseRenewURL);
            // An anonymous evaluation hides its serial number and its links.
            Assert.Equal("", messages["ANON"].SerialNumber);
            Assert.Equal("", messages["ANON"].AdditionalInfoURL);
            Assert.Equal(new[] { "anon.lic" }, messages["ANON"].LicenseFilesList);
        }

        [Fact]
        public void UpdatesMayBeDownloadedOnlyBeforeTheEarlierEndDate()
        {
            // Builds a product with a serial number and the given end dates; evaluationDays stays
            // int.MinValue unless an evaluation case sets it.
            Product Make(DateTime subscriptionEnd, DateTime licenseEnd, bool incorrect = false, int evaluationDays = int.MinValue)
            {
                return new Product("{P}")
                {
                    SerialNumber = "SN",
                    LicenseSubscriptionEndDate = subscriptionEnd,
                    LicenseLicenseEndDate = licenseEnd,
                    IncorrectAllSerialNumbers = incorrect,
                    EvaluationDaysLeft = evaluationDays
                };
            }

            // A product with no serial number may always download.
            Assert.True(new Product("{P}").IsAllowToDownloadUpdates);
            // The earlier end date is the subscription end at Today+10, which is still ahead, so
            // downloading is allowed.
            Assert.True(Make(Today.AddDays(10), DateTime.MaxValue).IsAllowToDownloadUpdates);
            // The licence end is Today itself, which already blocks downloading even though the
            // subscription runs 10 more days.
            Assert.False(Make(Today.AddDays(10), Today).IsAllowToDownloadUpdates);
            // A serial number with no end date at all blocks downloading.
            Assert.False(Make(DateTime.MaxValue, DateTime.MaxValue).IsAllowToDownloadUpdates);
            // The incorrect flag blocks downloading even with valid dates.
            Assert.False(Make(Today.AddDays(10), DateTime.MaxValue, incorrect: true).IsAllowToDownloadUpdates);
            // An ended subscription is outweighed by 5 evaluation days left.
            Assert.True(Make(Today.AddDays(-10), DateTime.MaxValue, evaluationDays: 5).IsAllowToDownloadUpdates);
        }

        [Fact]
        public void AProductTakesItsLatestDatedLicencePreferringNonEvaluation()
        {
            _standIn.Reset();
            // Rows go straight into the default cache's table, and the validator reads serial
            // number information from it.
            DataSetCache.SerialNumbersInformationDataTable known = CacheManager.DefaultCacheManager.DataSetCache.SerialNumbersInformation;
            void Know(string sn, string type, DateTime subscriptionEnd, bool invalid = false, string name = "")
            {
                known.AddSerialNumbersInformationRow(sn, subscriptionEnd, DateTime.MaxValue, type, name, "", "", false, invalid, DateTime.Now);
            }
            Know("COM-EARLY", "COM", Today.AddDays(100), name: "Named product");
            Know("EVAL-LATE", "EVAL", Today.AddDays(300));
            Know("COM-LATE", "COM", Today.AddDays(200));
            Know("NO-DATE", "COM", DateTime.MaxValue);
            Know("BAD", "COM", DateTime.MaxValue, invalid: true);
            // {MIXED} has one main serial number plus a semicolon-separated list of extras. Its
            // candidates are COM-EARLY (+100), EVAL-LATE (+300) and COM-LATE (+200). The
            // evaluation is latest, but a non-evaluation licence is preferred, so COM-LATE with
            // +200 is expected.
            var products = new List<Product>
            {
                new Product("{MIXED}") { SerialNumber = "COM-EARLY", SerialNumberEx = "EVAL-LATE;COM-LATE" },
                new Product("{EVAL}") { SerialNumber = "EVAL-LATE" },
                new Product("{NO-DATE}") { SerialNumber = "NO-DATE" },
                new Product("{BAD}") { SerialNumber = "BAD" },
            };
            var licenses = new Licenses();

            Assert.Equal(EProductActivationError.Success, new IRCSerialNumberValidator().GetSerialNumberInformation(ref products, ref licenses, true));

            Assert.Equal("COM-LATE", products[0].LicenseSerialNumber);
            Assert.Equal(Today.AddDays(200), products[0].LicenseSubscriptionEndDate);
            // The product name expected is COM-EARLY's, even though the chosen serial number is
            // COM-LATE.
            Assert.Equal("Named product", products[0].LicenseProductName);
            Assert.Equal("EVAL-LATE", products[1].LicenseSerialNumber);
            // A serial number with no dates leaves the licence serial number empty without marking
            // the product incorrect.
            Assert.Equal("", products[2].LicenseSerialNumber);
            Assert.False(products[2].IncorrectAllSerialNumbers);
            // An invalid-only serial number marks every serial number of the product as incorrect.
            Assert.True(products[3].IncorrectAllSerialNumbers);
        }
    }
}
