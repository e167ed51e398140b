namespace Utils.ErrorCodes
{
    /// <summary>
    /// Errors of an acceleration operation (the Optane error category).
    /// </summary>
    public enum OptaneErrorCode
    {
        EnableFailed = 1,
        DisableFailed
    }
}
