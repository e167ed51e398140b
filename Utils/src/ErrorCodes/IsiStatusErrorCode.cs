namespace Utils.ErrorCodes
{
    /// <summary>
    /// Status codes that the storage middleware reports as the HResult of its errors.
    /// </summary>
    public enum IsiStatusErrorCode
    {
        ISI_STATUS_SUCCESS = 0,
        ISI_STATUS_FAILED = 1,
        ISI_STATUS_OPERATION_NOT_SUPPORTED_BY_CURRENT_DRIVER = 2
    }
}
