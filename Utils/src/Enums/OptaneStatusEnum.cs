namespace Utils.Enums
{
    /// <summary>
    /// The acceleration status shown to the user, as the service sends it to the tray client.
    /// </summary>
    public enum OptaneStatusEnum
    {
        /// <summary>
        /// Dunno is 0, the status of a StatusMessage whose Status was never set. Members are
        /// numbered by position and sent as numbers, so inserting or reordering one shifts every
        /// later value.
        /// </summary>
        Dunno,
        STARTING,
        Enabled,
        EnabledRestartRequired,
        Enabling,
        Enabling0,
        Enabling1,
        EnableOptaneRestartRequired,
        RestartAfterEnabling,
        RestartAfterFailEnabling,
        Disabled,
        DisabledRestartRequired,
        Disabling,
        Disabling0,
        Disabling1,
        Disabling2,
        DisableOptaneRestartRequired,
        RestartAfterDisabling,
        RestartAfterFailDisabling,
        Concatenation,
        ConcatenationPerformed,
        DriveConcatenationNotSupported,
        StabilizationPerformed,
        Failure,
        RebootRequired,
        Pinned,
        PinnedShutdownRequired,
        PinningFailed,
        PinDriveFailed,
        EventErrorHappenedWhenEnabling,
        SmartEvent,
        PmemSmartEvent,
        SmartAnomalies,
        ProbablySsdSerialChanged,
        BrokenVisibilityPage,
        NativeError,
        UnknownError,
        Error,
        FatalError
    }
}
