namespace Intel.SoftwareManager.DataProvider.IRC
{
    /// <summary>
    /// Numeric answer codes of the registration service: the "[code]" that starts its text
    /// replies and return_code / error_code in its XML replies.
    /// </summary>
    public enum EIRCError
    {
        SUCCESS = 0,
        SN_ALREADY_ASSIGNED = 1,
        COUNTED_LIC_SN_ASSIGNED = 2,
        SN_ANON_REGISTERED = 3,
        SN_NF_ANON_REG_NOT_ALLOWED = 4,
        UPDATE_ID_NF = 5,
        MEDIA_ID_NF = 6,
        ERROR_IRC_ANSWER = 7
    }
}
