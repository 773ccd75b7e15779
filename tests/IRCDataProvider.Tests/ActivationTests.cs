/*
 * Drives the plug-in's licence calls with their dialog open. Dialog.Run gets the call plus a
 * sequence of handlers, and each handler reads controls by name and presses buttons on the form.
 * The value Run returns is what the tests assert as the call's result. Each test starts from
 * StandIn.Reset, which hands back a plug-in, optionally bound to a given service URL. The last
 * test skips the dialog and gives a LicenseManagerConfig file straight to the helper executable.
 * It then checks the files and record lines on disk.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Intel.SoftwareManager.DataProvider.IRC;
using Intel.SoftwareManager.DataProvider.IRC.LicenseManager;
using Xunit;

namespace IRCDataProvider.Tests
{
    /// <summary>
    /// Adding, refreshing and removing a licence through the dialog, and the helper program that
    /// the dialog's work starts.
    /// </summary>
    [Collection("plugin")]
    public class ActivationTests
    {
        /// <summary>
        /// Shared by every class in the "plugin" collection; each test here calls Reset before
        /// using it.
        /// </summary>
        private readonly StandIn _standIn;

        public ActivationTests(StandIn standIn)
        {
            _standIn = standIn;
        }

        /// <summary>
        /// Starts IRCLicenseManager.exe from the plug-in folder, with the config path in quotes so
        /// a path with spaces stays one argument. It blocks until the helper exits and returns its
        /// exit code.
        /// </summary>
        private static int RunHelper(string configFile)
        {
            using (Process helper = Process.Start(new ProcessStartInfo(Path.Combine(StandIn.PluginFolder, "IRCLicenseManager.exe"), "\"" + configFile + "\"") { UseShellExecute = false }))
            {
                helper.WaitForExit();
                return helper.ExitCode;
            }
        }

        [Fact]
        public void AddLicenseRejectsAMalformedSerialNumberBeforeStarting()
        {
            DataProviderPlugin plugin = _standIn.Reset(StandIn.ClosedUrl());
            string title = null;
            bool mainEnabled = false;

            bool result = Dialog.Run(() => plugin.AddLicense("NEW"),
                form =>
                {
                    // A space and a "!" fail the format check, so the dialog changes its title
                    // instead of starting any work.
                    Dialog.Find(form, "textBoxSerialNumber").Text = "ABCD 1234!";
                    Dialog.Click(form, "buttonMain");
                    title = Dialog.Find(form, "labelTitle").Text;
                    mainEnabled = Dialog.Find(form, "buttonMain").Enabled;
                    return true;
                },
                form => { Dialog.Click(form, "buttonCancel"); return true; });

            Assert.False(result);
            Assert.Equal("Incorrect serial number format", title);
            // The main button stays enabled after the rejection, so the number can be corrected
            // and submitted again.
            Assert.True(mainEnabled);
        }

        [Fact]
        public void AddLicenseWithoutAServerOffersRetry()
        {
            DataProviderPlugin plugin = _standIn.Reset(StandIn.ClosedUrl());
            string title = null, button = null;
            bool errorShown = false;

            bool result = Dialog.Run(() => plugin.AddLicense("NEW"),
                form =>
                {
                    // This number passes the format check, so the dialog tries the service at the
                    // closed URL.
                    Dialog.Find(form, "textBoxSerialNumber").Text = "ABCD-12345678";
                    Dialog.Click(form, "buttonMain");
                    return true;
                },
                form =>
                {
                    // Returns false while the main button is disabled; the state is read only once
                    // the button is enabled again.
                    if (!Dialog.Find(form, "buttonMain").Enabled)
                        return false;
                    title = Dialog.Find(form, "labelTitle").Text;
                    button = Dialog.Find(form, "buttonMain").Text;
                    // The error case is detected by the icon picture box holding an image.
                    errorShown = ((PictureBox)Dialog.Find(form, "pictureBoxIcon")).Image != null;
                    return true;
                },
                form => { Dialog.Click(form, "buttonCancel"); return true; });

            Assert.False(result);
            Assert.Equal("No connection to the registration service", title);
            Assert.Equal("Retry", button);
            Assert.True(errorShown);
        }

        [Fact]
        public void RefreshLicenseWithoutASerialNumberShowsNoDialog()
        {
            DataProviderPlugin plugin = _standIn.Reset();
            // Products and licences are loaded first, in the same order the host stub uses before
            // a licence command.
            plugin.GetProductList(out _, true);
            plugin.GetLicenseData(out _, true);
            bool opened = false;

            bool result = Dialog.Run(() => plugin.RefreshLicense("NO-SUCH-LICENSE"),
                form => { opened = true; Dialog.Click(form, "buttonCancel"); return true; });

            Assert.False(result);
            Assert.False(opened);
        }

        [Fact]
        public void RemoveLicenseDeletesItsFilesAndSerialNumbers()
        {
            DataProviderPlugin plugin = _standIn.Reset();
            // The same serial number is written into both the user record (true) and the machine
            // record (false).
            string record = "ProductName=P\nMediaID=MEDIA-COMPILER-2026\nSerialNumber=SN-REMOVE\n";
            StandIn.WriteRecord(true, "{TEST-P}", record);
            StandIn.WriteRecord(false, "{TEST-P}", record);
            string licenseFile = StandIn.WriteLicense("remove.lic", "SN-REMOVE");
            plugin.GetProductList(out _, true);
            plugin.GetLicenseData(out _, true);
            string title = null;

            // The first handler confirms the removal. The second returns false until the main
            // button reads "Close", then reads the title and closes the dialog.
            bool result = Dialog.Run(() => plugin.RemoveLicense("SN-REMOVE"),
                form => { Dialog.Click(form, "buttonMain"); return true; },
                form =>
                {
                    if (Dialog.Find(form, "buttonMain").Text != "Close")
                        return false;
                    title = Dialog.Find(form, "labelTitle").Text;
                    Dialog.Click(form, "buttonMain");
                    return true;
                });

            Assert.True(result);
            Assert.Equal("The license was removed successfully.", title);
            Assert.False(File.Exists(licenseFile));
            Assert.DoesNotContain("SN-REMOVE", File.ReadAllText(StandIn.RecordFile(true, "{TEST-P}")));
            Assert.DoesNotContain("SN-REMOVE", File.ReadAllText(StandIn.RecordFile(false, "{TEST-P}")));
            // Reloading products and licences shows that no licence element remains for the
            // removed serial number.
            plugin.GetProductList(out _, true);
            plugin.GetLicenseData(out string licenses, true);
            Assert.Empty(XElement.Parse(licenses).Elements("license"));
        }

        [Fact]
        public void LicenseManagerAppliesItsConfig()
        {
            _standIn.Reset();
            string removed = StandIn.WriteLicense("old.lic", "SN-OLD");
            string saved = Path.Combine(StandIn.Root, "new", "new.lic");
            StandIn.WriteRecord(false, "{TEST-GONE}", "ProductName=G\nMediaID=MEDIA-X\nSerialNumber=SN-GONE\n");
            StandIn.WriteRecord(false, "{TEST-KEPT}", "ProductName=K\nMediaID=MEDIA-X\nSerialNumber=SN-KEPT\n");
            var config = new LicenseManagerConfig();
            config.AddLicenseFileToRemoveList(removed);
            // The angle brackets check that the content comes out unchanged after passing through
            // the config file and the helper.
            config.AddLicenseFileToSaveList(saved, "licence <content>");
            config.AddSerialNumberToRemoveList("SN-GONE");

            Assert.Equal(0, RunHelper(config.SaveConfigurationToFile()));

            Assert.False(File.Exists(removed));
            Assert.Equal("licence <content>", File.ReadAllText(saved));
            // The removed serial number leaves its "SerialNumber=" line in place with an empty
            // value, and the other record keeps its value.
            Assert.Contains("SerialNumber=", File.ReadAllLines(StandIn.RecordFile(false, "{TEST-GONE}")));
            Assert.Contains("SerialNumber=SN-KEPT", File.ReadAllLines(StandIn.RecordFile(false, "{TEST-KEPT}")));
            // A config path that does not exist must make the helper exit with a nonzero code.
            Assert.NotEqual(0, RunHelper(Path.Combine(StandIn.Root, "missing.xml")));
        }
    }
}
