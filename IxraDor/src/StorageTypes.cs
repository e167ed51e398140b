/*
 * Declares the enumerations shared across the namespace for disks, links, controllers, volumes,
 * system state and storage events. Most are plain lists whose members take implicit consecutive
 * values, while VolCacheSize and StripSize are bit flags whose members can be combined into sets.
 * Enums that declare Unknown = 0 make an unset field read as Unknown. The others default to
 * whichever member is first, or to the one explicitly given 0.
 */
using System;

namespace IxraDor
{
    /// <summary>
    /// Members after Unknown take 1 to 4 in declaration order, so inserting a member renumbers
    /// every member after it.
    /// </summary>
    public enum DiskType
    {
        Unknown = 0,
        Sata,
        PCIe,
        DiskPhysical,
        DiskLogical
    };

    public enum LinkProtocol
    {
        Unknown = 0,
        Sas,
        Sata,
    }

    /// <summary>
    /// Gen1 to Gen3 are 1 to 3, and Max is 4, one above Gen3.
    /// </summary>
    public enum PhySpeed
    {
        Unknown = 0,
        Gen1,
        Gen2,
        Gen3,
        Max,
    }
    /// <summary>
    /// Each non-zero member is its own bit (1, 2, 4, 0x10), so several can be combined with bitwise
    /// OR. Size0 is 0, and Enum.HasFlag reports a zero flag as present in every value, so Size0 has
    /// to be tested by equality.
    /// </summary>
    [Flags]
    public enum VolCacheSize
    {
        Size0 = 0x0000,
        SafeMode = 0x0001,
        Inbox = 0x0002,
        Size4MB = 0x0004,
        Size16MB = 0x0010,
    }
    /// <summary>
    /// Every size from SS2KB to SS64MB owns one bit, doubling from 0x0001 to 0x8000, so a set of
    /// sizes fits in 16 bits. For example, SS4KB | SS64KB is 0x0022. None is 0, the empty set, and
    /// like any zero flag it has to be tested by equality rather than HasFlag.
    /// </summary>
    [Flags]
    public enum StripSize
    {
        None = 0x0000,
        SS2KB = 0x0001,
        SS4KB = 0x0002,
        SS8KB = 0x0004,
        SS16KB = 0x0008,
        SS32KB = 0x0010,
        SS64KB = 0x0020,
        SS128KB = 0x0040,
        SS256KB = 0x0080,
        SS512KB = 0x0100,
        SS1MB = 0x0200,
        SS2MB = 0x0400,
        SS4MB = 0x0800,
        SS8MB = 0x1000,
        SS16MB = 0x2000,
        SS32MB = 0x4000,
        SS64MB = 0x8000,
        Max = 0x11,
    }

    /// <summary>
    /// No values are given, so Unknown is 0 and is the default.
    /// </summary>
    public enum IrrtSubstate
    {
        Unknown,
        Normal,
        Syncing,
        PartnerMounted,
        InvalidPartner,
        FastSyncing,
        FastSyncLost,
        ReverseSyncing,
    }

    /// <summary>
    /// Normal is first and so has value 0, which means an uninitialized IrrtState reads as Normal,
    /// not as IrrtUnknown, which is 27. Inserting a member anywhere renumbers all the members after
    /// it.
    /// </summary>
    public enum IrrtState
    {
        Normal,
        DCPowerSave,
        ManualNoBackup,
        ManualNormal,
        ManualRecoveryFailed,
        ManualRecoveryInUse,
        ManualRecoveryInUseMasterFailed,
        ManualRecoveryInUseMasterNotPresent,
        ManualRecoveryInUseMasterMounted,
        ManualRecoveryInUseNoBackup,
        ManualRecoveryNotPresent,
        ManualRecoveryMounted,
        ManualRecoveryNotPresentNoBackup,
        ManualRecoveryInUseMasterNotPresentNoBackup,
        ManualReverseSyncing,
        ManualSyncing,
        RecoveryFailed,
        RecoveryInUse,
        RecoveryInUseDCPowerSave,
        RecoveryInUseMasterFailed,
        RecoveryInUseMasterNotPresent,
        RecoveryInUseMasterNotPresentNoBackup,
        RecoveryNotPresent,
        RecoveryNotPresentNoBackup,
        ReverseSyncing,
        Syncing,
        SyncPausedDCPowerSave,
        IrrtUnknown,
        NonRedundantVolumeFailedDisk,
        Failed,
    }

    /// <summary>
    /// Normal is 0, Warning 1 and Error 2, so the default is Normal.
    /// </summary>
    public enum StorageStatus
    {
        Normal = 0,
        Warning,
        Error,
    }

    /// <summary>
    /// SRT is explicitly 0, so the default value is SRT rather than None, which is 2.
    /// </summary>
    public enum AccelerationType
    {
        SRT = 0,
        Optane,
        None,
    }

    public enum ControllerType
    {
        Unknown = 0,
        Ahci,
        Scu,
        InterfaceLSI,
    }

    public enum DiskEncryptionState
    {
        Unencrypted,
        Encrypted,
    }

    /// <summary>
    /// Unencrypted and Encrypted have the same values, 0 and 1, as in DiskEncryptionState, so a
    /// cast between the two types keeps them. Mixed, 2, has no counterpart there.
    /// </summary>
    public enum ArrayEncryptionState
    {
        Unencrypted,
        Encrypted,
        Mixed,
    };

    /// <summary>
    /// Unknown is 0, and the usages run PassThru 1 through PartialConfigured 6 in declaration
    /// order.
    /// </summary>
    public enum DiskUsage
    {
        Unknown = 0,
        PassThru,
        Spare,
        ArrayMember,
        Configured,
        NotConfigured,
        PartialConfigured,
    }

    public enum PartitionType
    {
        Unknown = 0,
        GptPartitionType,
        MbrPartitionType
    }

    public enum AddressType
    {
        Unknown = 0,
        Sas,
        Scsi
    }

    /// <summary>
    /// Every member takes an implicit consecutive value starting from SystemNormalEvent = 0.
    /// Reordering or inserting a member renumbers every later event, so a number already cast or
    /// stored would then name a different event.
    /// </summary>
    public enum StorageEventType
    {
        SystemNormalEvent = 0,
        SystemErrorEvent,
        SystemWarningEvent,
        DiskDetectedEvent,
        DiskFailedEvent,
        DiskMissingEvent,
        DiskRemovedEvent,
        DiskSmartEvent,
        DiskUnlockedEvent,
        VolumeDetectedEvent,
        VolumeDegradedEvent,
        VolumeFailedEvent,
        VolumeRemovedEvent,
        VolumeUnlockedEvent,
        VolumeRebuildingProgressEvent,
        VolumeRebuildingCompleteEvent,
        VolumeInitializationProgressEvent,
        VolumeInitializationCompleteEvent,
        VolumeVerificationProgressEvent,
        VolumeVerificationCompleteEvent,
        VolumeVerificationAndRepairProgressEvent,
        VolumeVerificationAndRepairCompleteEvent,
        VolumeMigrationProgressEvent,
        VolumeMigrationCompleteEvent,
        VolumeDataRecoveryProgressEvent,
        VolumeDataRecoveryCompleteEvent,
        VolumeDataUpdateProgressEvent,
        VolumeDataUpdateCompleteEvent,
        VolumeInvalidRecoveryDiskEvent,
        VolumeInvalidMasterDiskEvent,
        VolumeMasterDiskFailedEvent,
        VolumeRecoveryDiskFailedEvent,
        SimpleCreateDiskAvailableEvent,
        SimpleCreateDiskHotPlugEvent,
        ShowSystemInformationEvent,
        ShowSystemWarningEvent,
        ShowSystemErrorEvent,
        GeneralEvent,
        ServiceNotRunningEvent,
        ReportSystemWarningEvent,
        ReportSystemErrorEvent,
        RaidSupportedEvent,
        DataRecoveryCompleteEvent,
        UpdateDataCompleteEvent,
        VerifyAndRepairCompleteEvent,
        InitializationCompleteEvent,
        RebuildingCompleteEvent,
        VerificationCompleteEvent,
        MigrationCompleteEvent,
        ClientPlatformEvent,
        ServerPlatformEvent,
        OffToSafeEvent,
        SafeToOffEvent,
        SafeToPerformanceEvent,
        OffToPerformanceEvent,
        PerformanceToOffEvent,
        PerformanceToSafeEvent,
        StorageEventUnsupportedPlatform,
        StorageEventFileUpdateError,
        StorageEventFileLockError,
        StorageEventDXE_SRepaired,
        StorageEventRebuildStarted,
        StorageEventRebuildResumed,
        StorageEventRebuildCompleted,
        StorageEventRebuildOfHotSpareDiskStarted,
        StorageEventRebuildOfHotSpareDiskCompleted,
        StorageEventDegradedArray,
        StorageEventRebuildError,
        StorageEventDiskUnhealthyConfig,
        StorageEventMetadataCorruption,
        StorageEventRebuildStopped_SmartFailure,
        StorageEventRebuildStopped_MediaError,
        StorageEventRebuildStopped_SmartTimeout,
        StorageEventVerifyStarted,
        StorageEventVerifyResumed,
        StorageEventVerifyCompleted,
        StorageEventIOError,
        StorageEventDiskReset,
        StorageEventRebuildNotStarted,
        StorageEventVerifyNotStarted,
        StorageEventVolumeVerifyNotStarted,
        StorageEventClusterStarted,
        StorageEventClusterLost,
        StorageEventClusteredStateLost,
        StorageEventLegacyMetadataFormat,
        StorageEventMCDDiskError,
        StorageEventFailedRedundancy,
        StorageEventInterruptedVerify,
        StorageEventSpareActive,
        StorageEventMultipleDegraded,
        StorageEventVerifyMismatch,
        StorageEventVerify0Fix,
        StorageEventVerifyParityFix,
        StorageEventVerifyParity0Fix,
        StorageEventAutorespond,
        StorageEventWriteBackRetired,
        StorageEventWriteBackRetiredFailed,
        StorageEventVolumePartialRebuild,
        StorageEventVolumeAllRebuild,
        StorageEventVolumePartialInitialize,
        StorageEventCorruptedData,
        StorageEventFalsePositiveBadBlock,
        StorageEventGenuineBadBlock,
        StorageEventUnknownBadBlock,
        StorageEventWriteCacheInValidated,
        StorageEventVolumeInit,
        StorageIEventGroupVerifyCompleted,
        StorageIEventGroupVerifyStalled,
        StorageIEventVSSVerifyEnd,
        StorageIEventVolumeVerifyCompleted,
        StorageIEventVolumeVerifyStalled,
        StorageIEventVSSVerifyStalled
    }

    /// <summary>
    /// None is 0 and the default; Added is 1 and Deleted is 2.
    /// </summary>
    public enum CollectionUpdateType
    {
        None = 0,
        Added,
        Deleted
    }

    /// <summary>
    /// None is 0, followed by Disk 1, Volume 2 and Comprehensive 3.
    /// </summary>
    public enum SdmEventType
    {
        None = 0,
        Disk,
        Volume,
        Comprehensive
    }

    /// <summary>
    /// None is 0 and the default. Short names and System-prefixed names are separate values, for
    /// example Error is 2 while SystemError is 9, so they do not compare equal.
    /// </summary>
    public enum SystemStateType
    {
        None = 0,
        NoServiceWarning,
        Error,
        Warning,
        Busy,
        Normal,
        NormalWithSimpleCreate,
        NormalWithRedundantVolume,
        WarningWithRecoveryInUseVolume,
        SystemError,
        SystemWarning,
        AtLeastOneRebuildPending,
        SystemBusy,
        SystemNormal,
        NormalRebuildRunning,
        ConfigurationSyncInProgress,
        Raid0_HasRepair,
        Raid0_NeedRepair,
        Degraded,
        Rebuilding,
        Failure,
    }
}
