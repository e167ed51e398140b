// Stand-in for the storage middleware's common domain types (namespace StorageCommon): the members
// that the project names, plus the few values its sample states need to express (marked below).
namespace StorageCommon
{
    public enum StripSizeDomain
    {
        StripSize2KB, StripSize4KB, StripSize8KB, StripSize16KB, StripSize32KB, StripSize64KB,
        StripSize128KB, StripSize256KB, StripSize512KB, StripSize1MB, StripSize2MB, StripSize4MB,
        StripSize8MB, StripSize16MB, StripSize32MB, StripSize64MB
    }

    public enum PhySpeedDomain { Unknown, GEN1, GEN2, GEN3 }

    public enum PcieBusSpeedDomain { Unknown, Gen1, Gen2, Gen3 }

    public enum PcieBusWidthDomain { Unknown, Width1, Width2, Width4 }

    public enum UpdateReasonDomain { NgsaControllerEnable, NgsaControllerDisable }

    public enum NgsaDiskValidStatusDomain { Valid, NgsaDiskFormatted, NoValidBadPartition, NoValidTooSmallForFast }

    public enum NgsaDiskPairStatusDomain
    {
        Valid, NoPairSystemOnFastError, NoPairFastTooBigError, NoPairIntegrationError, NoPairNoMDMemberError,
        NoPairSlowDiskDynamic
    }

    public enum NgsaOperationStatusDomain
    {
        None, EnableMigration, EnableMigrationForData, DisableMigration, DisableMigrationForData,
        ConcatenationMigration, ConcatenationMigrationForData, StabilizeFailureMigration,
        StabilizeFailureMigrationForData, RebootRequired, ProcessingInitialObjectMigration,
        InitialObjectMigrationHang, ProcessingFlushStreams, FlushStreamsHang, SynchronizeInProgress,
        SynchronizeHang, NormalCacheDegraded, NormalCacheNoSpace, NormalStreamsNoSpace
    }

    /// <summary>NotConcatenated (the unset value) is the stand-in's own.</summary>
    public enum NgsaVolumeConcatStateDomain { NotConcatenated, ConcatNotSupported, PinnedToSingleDevice, PinnedToConcatenatedDevice }

    /// <summary>SlowDisk (where an enabled pair keeps its data) is the stand-in's own.</summary>
    public enum NgsaInitialDataLocationDomain { NotSpecified, SlowDisk }

    /// <summary>No member is named by the project; NotPinned is the stand-in's unset value.</summary>
    public enum NgsaPinningStatusDomain { NotPinned }

    public enum NgsaDiskConcatenationMemberDomain { SlowMember, FastMember }

    /// <summary>SATA (the unset value) is the stand-in's own.</summary>
    public enum DiskTypeDomain { SATA, NVME, SAS }

    public enum ControllerDomain { Unknown, NGSA }

    public enum ComponentDomain { Unknown, DriverPackage }

    public enum SignatureFeaturesDomain { Unknown, FeatureOptaneDataDrive }
}
