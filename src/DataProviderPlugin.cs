using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Diagnostics;

using Intel.SoftwareManager.DataProvider.Interface;
using Intel.SoftwareManager.DataProvider.IRC.Tools;
using static Intel.SoftwareManager.DataProvider.IRC.Tools.Config;
using Intel.SoftwareManager.DataProvider.IRC.Data;
using Intel.SoftwareManager.DataProvider.IRC.Providers;
using Intel.SoftwareManager.DataProvider.IRC.ProductActivation;
using Intel.SoftwareManager.DataProvider.IRC.DataCache;
using Intel.SoftwareManager.Logging;

namespace Intel.SoftwareManager.DataProvider.IRC
{
    /// <summary>
    /// Plugin entry point for the host software manager. Each public call forwards to the shared
    /// static DataManager, ProductActivationTaskManager or UpdateFileValidator instances.
    /// </summary>
    public class DataProviderPlugin : IDataProviderPlugin
    {
        public DataProviderPlugin()
        {
        }

        #region IDataProviderPlugin Members

        /// <summary>
        /// Plugin Name
        /// </summary>
        /// <value>Name</value>
        public string Name
        {
            // This fixed name identifies the plugin to the host, so changing it changes how the
            // host sees the plugin.
            get { return "IRC"; }
        }

        /// <summary>
        /// Plugin Version
        /// </summary>
        /// <value>Version</value>
        public string Version
        {
            // The version is taken from this assembly's own version attribute.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }
        
        /// <summary>
        /// Initialize plugin
        /// </summary>
        /// <returns>Result</returns>
        public bool Initialize()
        {
            // Path.GetDirectoryName can return null, so "??" falls back to "". Combining "" with
            // the file name gives a path relative to the current directory.
            string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Config.xml is loaded before ConfigEx.xml, and the two loads pass different flags.
            // Keep this order and keep both loads ahead of the cache load.
            DefaultConfig.LoadConfigFile(Path.Combine(assemblyPath??"", "Config.xml"), true);
            // CFG file may be updated by Administrator only, The one is used for local tests
            DefaultConfig.LoadConfigFile(Path.Combine(assemblyPath??"", "ConfigEx.xml"), false);
            // Init cache manager
            CacheManager.DefaultCacheManager.Load();

            // Nothing above reports failure, so initialization always reports success.
            Log.LogMessage("IRC Data Provider is Initialized");

            return true;
        }

        /// <summary>
        /// Validate ISM version that is used in IRC requests
        /// </summary>
        /// <param name="ismVersion">ISM version</param>
        /// <returns>true if validation OK</returns>
        public bool ValidateISMVersion(Version ismVersion)
        {
            // Every version is accepted, because this method never returns false.
            return true;
        }

        /// <summary>
        /// Collect Product List
        /// </summary>
        /// <param name="useLocalCache"></param>
        /// <returns></returns>
        public EGetDataError GetProductList(out string data, bool useLocalCache)
        {
            data = "";
            
            // The shared cancel event is reset at the start of each call. Without this, a
            // cancellation left over from an earlier request would stop this one at its first
            // check.
            Core.CancelCurrentAction.Reset();

            // The caller can only turn the cache off. If the config disables the local cache, it
            // stays off even when the caller asks for it.
            if (useLocalCache)
                useLocalCache = DefaultConfig.UseLocalCache;

            // DataManager refills its product and license lists here. GetDataByProduct and
            // GetLicenseData read those lists later.
            return DataManager.DefaultDataManager.GetProductList(out data, useLocalCache);
        }

        /// <summary>
        /// GetDataByProduct
        /// </summary>
        /// <param name="productId">Product Id</param>
        /// <param name="useLocalCache">Use Local Cache</param>
        /// <returns></returns>
        public EGetDataError GetDataByProduct(string productId, out string data, bool useLocalCache)
        {
            data = "";

            Core.CancelCurrentAction.Reset();

            if (useLocalCache)
                useLocalCache = DefaultConfig.UseLocalCache;

            return DataManager.DefaultDataManager.GetDataByProduct(productId, out data, useLocalCache);
        }

        /// <summary>
        /// Get License Information
        /// </summary>
        /// <param name="data">XML data</param>
        /// <param name="useLocalCache">Use Local Cache</param>
        /// <returns></returns>
        public EGetDataError GetLicenseData(out string data, bool useLocalCache)
        {
            data = "";

            Core.CancelCurrentAction.Reset();

            if (useLocalCache)
                useLocalCache = DefaultConfig.UseLocalCache;

            return DataManager.DefaultDataManager.GetLicenseData(out data, useLocalCache);
        }

        /// <summary>
        /// Call to CancelCurrentActionAsync method
        /// </summary>
        public void CancelCurrentActionAsync()
        {
            // This only signals the event. DataManager polls it with WaitOne(0) between stages, so
            // a stage that is already running finishes before the call returns CancelledError.
            Core.CancelCurrentAction.Set();
        }
        #endregion

        #region License activation

        /// <summary>
        /// Process "license add" command is raised by the server tile.
        /// </summary>
        /// <param name="licenseMsgId">Message Id</param>
        /// <returns>Success result</returns>
        public bool AddLicense(string licenseMsgId)
        {
            Core.CancelCurrentAction.Reset();

            // Add, refresh and remove differ only in the mode passed to ActivateProduct.
            return ProductActivationTaskManager.ActivateProduct(
                licenseMsgId,
                ProductActivation.ProductActivation.Mode.AddLicese);
        }

        /// <summary>
        /// Process "license refresh" command is raised by the server tile.
        /// </summary>
        /// <param name="licenseMsgId">Message Id</param>
        /// <returns>Success result</returns>
        public bool RefreshLicense(string licenseMsgId)
        {
            Core.CancelCurrentAction.Reset();

            return ProductActivationTaskManager.ActivateProduct(
                licenseMsgId,
                ProductActivation.ProductActivation.Mode.RefreshLicense);
        }

        /// <summary>
        /// Process "license remove" command is raised by the server tile.
        /// </summary>
        /// <param name="licenseMsgId">Message Id</param>
        /// <returns>Success result</returns>
        public bool RemoveLicense(string licenseMsgId)
        {
            Core.CancelCurrentAction.Reset();

            return ProductActivationTaskManager.ActivateProduct(
                licenseMsgId,
                ProductActivation.ProductActivation.Mode.RemoveLicense);
        }

        #endregion

        #region Update Validator
        ///<summary>
        ///Validate Downloaded Update
        ///</summary>
        public bool ValidateDownloadedUpdate(string fileName, string checksum, out string errorMessage)
        {
            // The out value is set first, so errorMessage is always assigned before the validator
            // runs.
            errorMessage = "";

            Core.CancelCurrentAction.Reset();

            return UpdateFileValidator.ValidateDownloadedUpdate(fileName, checksum, out errorMessage);
        }
        #endregion
    }
}
