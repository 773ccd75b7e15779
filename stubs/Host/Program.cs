// Stand-in for the host software manager (the project's start): loads the plug-in DLL from this
// program's folder as a host does, calls Initialize, then the one command given on the command line.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Intel.SoftwareManager.DataProvider.Interface;

namespace Host
{
    /// <summary>
    /// Main rejects an empty command line, then loads the first concrete IDataProviderPlugin type
    /// found in this folder's DLLs, skipping any DLL whose types cannot be loaded, and initializes
    /// it. Every command except validate first calls GetProductList. Any other command besides
    /// products and product then also calls GetLicenseData before it acts.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Host.exe products | product <id> | licenses | add|refresh|remove <licence id> | validate <file> <checksum>");
                return 2;
            }

            IDataProviderPlugin plugin = LoadPlugin();
            if (plugin == null || !plugin.Initialize())
            {
                Console.Error.WriteLine("No plug-in could be loaded and initialized.");
                return 1;
            }
            // Ctrl+C acts as the host's cancel button.
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; plugin.CancelCurrentActionAsync(); };

            string data;
            string command = args[0];
            if (command == "validate")
            {
                Console.WriteLine(plugin.ValidateDownloadedUpdate(args[1], args[2], out data));
                Console.WriteLine(data);
                return 0;
            }

            Console.WriteLine(plugin.GetProductList(out data, true));
            if (command == "products")
            {
                Console.WriteLine(data);
            }
            else if (command == "product")
            {
                Console.WriteLine(plugin.GetDataByProduct(args[1], out data, true));
                Console.WriteLine(data);
            }
            else
            {
                Console.WriteLine(plugin.GetLicenseData(out data, true));
                if (command == "licenses")
                    Console.WriteLine(data);
                else if (command == "add")
                    Console.WriteLine(plugin.AddLicense(args[1]));
                else if (command == "refresh")
                    Console.WriteLine(plugin.RefreshLicense(args[1]));
                else if (command == "remove")
                    Console.WriteLine(plugin.RemoveLicense(args[1]));
            }
            return 0;
        }

        private static IDataProviderPlugin LoadPlugin()
        {
            string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            foreach (string file in Directory.GetFiles(folder, "*.dll"))
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetTypes();
                }
                catch (Exception)
                {
                    continue;
                }
                Type pluginType = types.FirstOrDefault(t => typeof(IDataProviderPlugin).IsAssignableFrom(t) && !t.IsInterface && !t.IsAbstract);
                if (pluginType != null)
                    return (IDataProviderPlugin)Activator.CreateInstance(pluginType);
            }
            return null;
        }
    }
}
