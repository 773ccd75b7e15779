namespace Intel.SoftwareManager.DataProvider.IRC
{
    /// <summary>
    /// Result of a licence, update or serial-number request to the registration service.
    /// </summary>
    public enum EProductActivationError
    {
        Success,
        SuccessCachedData,
        ErrorUnknown,
        ErrorNoIRCServerConnection,
        ErrorInvalidSerialNumber,
        ErrorInvalidSerialNumberFloating,
        ErrorInvalidSerialNumberForProduct,
        ErrorCannonCopyLic
    }
}
