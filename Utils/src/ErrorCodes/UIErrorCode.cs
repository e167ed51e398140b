namespace Utils.ErrorCodes
{
    /// <summary>
    /// Errors raised by the tool itself, carried by UIException.
    /// </summary>
    public enum UIErrorCode
    {
        /// <summary>
        /// Codes count up from 1, so 0 names no member; RebootPending is 3, OptaneUINotRespoding
        /// 22, and inserting a member shifts all later codes.
        /// </summary>
        UiException = 1,
        StandardUserException,
        RebootPending,
        AhciMode,
        DriverNotInAhci,
        IncompatibleHardware,
        DataModelCreationError,
        GetModelStatusFailed,
        NullDataProvider,
        DataProviderType,
        InvalidFastDiskHandle,
        InvalidSlowDiskHandle,
        InvalidControllerHandler,
        DirectoryOFDllIsNotResolved,
        DirectoryDoesNotExistToGetPathToProvider,
        MockWrapperClientLibraryIsNotResolved,
        MockFileIsNull,
        MWWrapperClientLibraryIsNotResolved,
        DataProviderIsNotResolvedWithMEF,
        OptaneControllerIsNotResolvedWithMEF,
        CannotResolveAssemblyParts,
        OptaneUINotRespoding
    }
}
