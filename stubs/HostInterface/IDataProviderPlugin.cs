// Stand-in for the host software manager's plug-in interface, which can't be had here.
using System;

namespace Intel.SoftwareManager.DataProvider.Interface
{
    /// <summary>
    /// Result codes of the data calls, and the contract a plug-in class must implement.
    /// </summary>
    public enum EGetDataError
    {
        Success,
        SuccessCahedData,
        NoConnection,
        InternalError,
        CancelledError
    }

    public interface IDataProviderPlugin
    {
        string Name { get; }
        string Version { get; }
        bool Initialize();
        bool ValidateISMVersion(Version ismVersion);
        EGetDataError GetProductList(out string data, bool useLocalCache);
        EGetDataError GetDataByProduct(string productId, out string data, bool useLocalCache);
        EGetDataError GetLicenseData(out string data, bool useLocalCache);
        void CancelCurrentActionAsync();
        bool AddLicense(string licenseMsgId);
        bool RefreshLicense(string licenseMsgId);
        bool RemoveLicense(string licenseMsgId);
        bool ValidateDownloadedUpdate(string fileName, string checksum, out string errorMessage);
    }
}
