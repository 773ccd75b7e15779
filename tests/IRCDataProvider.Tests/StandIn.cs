/*
 * Sets up a shared test machine for the IRC plug-in: a static constructor moves the per-user data,
 * config and licence locations under a fresh temporary Root, and the fixture starts IRCServer.exe
 * on a free loopback port. Reset empties that machine, writes ConfigEx.xml beside the plug-in
 * assembly and hands back an initialized plug-in. The Dialog class queues plug-in calls onto one
 * STA thread, where a WinForms timer finds the visible activation form and runs caller-supplied
 * steps against it. Parallel runs are off for the whole assembly because every test shares these
 * static folders and config files.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Intel.SoftwareManager.DataProvider.IRC;
using Intel.SoftwareManager.DataProvider.IRC.DataCache;
using Intel.SoftwareManager.DataProvider.IRC.ProductActivation;
using Intel.SoftwareManager.DataProvider.IRC.Providers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IRCDataProvider.Tests
{
    /// <summary>
    /// Tests marked with the "plugin" collection share one StandIn, created before the first of
    /// them and disposed after the last.
    /// </summary>
    [CollectionDefinition("plugin")]
    public class PluginCollection : ICollectionFixture<StandIn>
    {
    }

    /// <summary>
    /// The registration service's stand-in on a free loopback port, and a machine of the tests'
    /// own: per-user data, licence folder and the plug-in's config files.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each run gets its own folder.
        /// </summary>
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "irc-tests-" + Guid.NewGuid().ToString("N"));
        public static readonly string LicenseFolder = Path.Combine(Root, "licenses");
        public static readonly string PluginFolder = Path.GetDirectoryName(typeof(DataProviderPlugin).Assembly.Location);
        /// <summary>
        /// Machine-wide records from WriteRecord; Clean deletes each one before removing Root.
        /// </summary>
        private static readonly List<string> MachineFiles = new List<string>();

        public readonly string Url;
        private readonly Process _server;

        /// <summary>
        /// Static field initializers run before this body, so Root and LicenseFolder already hold
        /// their paths here.
        /// </summary>
        static StandIn()
        {
            // Mono reads these on every call: the plug-in's per-user folders move under Root.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Environment.SetEnvironmentVariable("INTEL_LICENSE_FILE", LicenseFolder);
        }

        public StandIn()
        {
            // The server gets the port and the quoted catalogue path as its two arguments.
            int port = FreePort();
            Url = "http://127.0.0.1:" + port + "/wsregcentertools/wsregcenter.asmx";
            _server = Process.Start(new ProcessStartInfo(Path.Combine(PluginFolder, "IRCServer.exe"),
                port + " \"" + Path.Combine(PluginFolder, "catalogue.xml") + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server prints its first line, which is treated as its signal that
            // it is ready.
            _server.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // ConfigEx.xml sits in PluginFolder, not under Root, so Clean does not remove it and
            // it is deleted separately.
            _server.Kill();
            Clean();
            File.Delete(Path.Combine(PluginFolder, "ConfigEx.xml"));
        }

        public static int FreePort()
        {
            // Port 0 lets the OS pick a free port, which is freed again by Stop; another process
            // could take it before it is used.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>A loopback URL where nothing answers.</summary>
        public static string ClosedUrl()
        {
            // Nothing listens on a port that was only just released, so requests to this URL fail
            // to connect.
            return "http://127.0.0.1:" + FreePort() + "/wsregcentertools/wsregcenter.asmx";
        }

        /// <summary>
        /// Empties the machine, writes ConfigEx.xml (the service URL, then name/value pairs) and
        /// returns an initialized plug-in.
        /// </summary>
        public DataProviderPlugin Reset(string url = null, params string[] settings)
        {
            Clean();
            // Clean has just deleted Root, so the licence folder must be made again.
            Directory.CreateDirectory(LicenseFolder);
            // Clears cached data sets so one test's service results do not leak into the next.
            CacheManager.DefaultCacheManager.DataSetCache.Clear();
            // For example, Reset(null, "a", "b") writes irc_web_service_url = Url and then a = b.
            WriteConfig("ConfigEx.xml", new[] { "irc_web_service_url", url ?? Url }.Concat(settings).ToArray());
            var plugin = new DataProviderPlugin();
            Assert.True(plugin.Initialize());
            return plugin;
        }

        private static void Clean()
        {
            MachineFiles.ForEach(File.Delete);
            MachineFiles.Clear();
            if (Directory.Exists(Root))
                Directory.Delete(Root, true);
        }

        public static void WriteConfig(string fileName, params string[] nameValues)
        {
            var config = new XElement("config");
            // Reads names and values in pairs; an odd count throws on the missing last value.
            for (int i = 0; i < nameValues.Length; i += 2)
                config.Add(new XElement("setting", new XElement("name", nameValues[i]), new XElement("value", nameValues[i + 1])));
            config.Save(Path.Combine(PluginFolder, fileName));
        }

        public static string RecordFile(bool perUser, string recordId)
        {
            // For example, record "abc" maps to abc.ini in the per-user or machine database
            // folder.
            return Path.Combine(LocalProductDataProvider.GetDataBaseLocation(perUser), recordId + ".ini");
        }

        public static void WriteRecord(bool perUser, string recordId, string content)
        {
            File.WriteAllText(RecordFile(perUser, recordId), content);
            if (!perUser)
                MachineFiles.Add(RecordFile(perUser, recordId));
        }

        public static string WriteLicense(string fileName, string serialNumber)
        {
            string file = Path.Combine(LicenseFolder, fileName);
            // Writes "#SerialNumber=<serial>" on the first line and "SERVER HOST ANY" on the
            // second.
            File.WriteAllText(file, "#SerialNumber=" + serialNumber + "\nSERVER HOST ANY\n");
            return file;
        }
    }

    /// <summary>
    /// Runs plug-in calls that open the dialog on one thread, and drives the open dialog from a
    /// timer on its message loop: each tick runs the current step until it returns true.
    /// </summary>
    public static class Dialog
    {
        /// <summary>
        /// Consumed in order by a single thread, so queued calls never overlap.
        /// </summary>
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static Dialog()
        {
            var thread = new Thread(() => { foreach (Action action in Work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            // WinForms dialogs and their message loop need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static bool Run(Func<bool> call, params Func<Form, bool>[] steps)
        {
            var result = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Work.Add(() =>
            {
                int step = 0;
                // After 60 seconds the next tick sets Abort, which closes a modal dialog instead
                // of leaving the run hanging.
                DateTime deadline = DateTime.Now.AddSeconds(60);
                // A WinForms timer ticks only while this thread pumps messages, which happens
                // while call() shows its modal dialog.
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        Form form = Application.OpenForms.OfType<ProductActivationForm>().FirstOrDefault(f => f.Visible);
                        if (form == null)
                            return;
                        if (DateTime.Now > deadline)
                            form.DialogResult = DialogResult.Abort;
                        else if (step < steps.Length && steps[step](form))
                            step++;
                    };
                    timer.Start();
                    try
                    {
                        // The call's result or exception goes back to the waiting test, and the
                        // timer is disposed once the call returns.
                        result.SetResult(call());
                    }
                    catch (Exception e)
                    {
                        result.SetException(e);
                    }
                }
            });
            // Blocks the test thread until the queued call finishes on the dialog thread.
            return result.Task.GetAwaiter().GetResult();
        }

        public static Control Find(Form form, string name)
        {
            // Searches nested controls too and takes the first match; if none matches, indexing
            // throws.
            return form.Controls.Find(name, true)[0];
        }

        public static void Click(Form form, string name)
        {
            ((Button)Find(form, name)).PerformClick();
        }
    }
}
