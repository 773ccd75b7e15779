/*
 * Runs a license manager executable located beside the current assembly, passes it a config file
 * path, and reports success from the exit code. The single static method resolves the executable
 * path, starts the process with the runas verb and blocks until it exits. It then deletes the
 * config file and logs each step. Exceptions are caught and logged, so a failure reaches the
 * caller only as false.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Reflection;
using System.Diagnostics;
using Intel.SoftwareManager.Logging;
using Intel.SoftwareManager.DataProvider.IRC.Tools;


namespace Intel.SoftwareManager.DataProvider.IRC.LicenseManager
{
    public class LicenseManagerExecutor
    {
       
        /// <summary>
        /// Returns true only when the process ran and exited with code 0. The config file is
        /// removed after a normal exit and after a Win32Exception, but not after other exceptions
        /// or when the assembly directory cannot be resolved.
        /// </summary>
        public static bool ExecuteLicenseManager(string configFile)
        {
            bool retVal = false;

            try
            {
                string dllDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string lmFile = "";

                if (dllDir != null)
                {
                    lmFile = Path.Combine(dllDir, "IRCLicenseManager.exe");
                }

                Log.LogMessage("Execute IRC lincese manager: " + lmFile + " " + configFile);

                if (lmFile != "")
                {
                    // The runas verb asks the shell to start the process elevated, and quoting the
                    // path keeps a config path with spaces as a single argument.
                    ProcessStartInfo startInfo = new ProcessStartInfo
                    {
                        WorkingDirectory = Environment.CurrentDirectory,
                        FileName = lmFile,
                        Arguments = "\"" + configFile + "\"",
                        Verb = "runas"
                    };

                    Process processLicenseManager = Process.Start(startInfo);
                    // Blocks the calling thread until the license manager exits, with no timeout.
                    processLicenseManager.WaitForExit();
                        
                    // The file is deleted only after the process has exited, so the license
                    // manager can still read it while it runs.
                    Tools.Tools.RemoveFile(configFile);

                    Log.LogMessage("  IRC lincese manager Exit code: " + processLicenseManager.ExitCode);
                    if (processLicenseManager.ExitCode == 0)
                    {
                        retVal = true;
                    }
                }

            }
            catch (Win32Exception e)
            {
                // Process.Start throws Win32Exception when the process cannot be launched,
                // including when the user declines the elevation prompt; the config file is still
                // deleted in that case.
                Log.LogError("Unable to execute license manager: " + e.Message);
                Tools.Tools.RemoveFile(configFile);
            }
            catch (Exception e)
            {
                // Any other failure is only logged, and the config file is left on disk.
                Log.LogError("Unable to execute license manager: " + e.Message);
            }

            return retVal;
        }
    }
}
