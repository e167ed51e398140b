// Stand-in for the storage middleware's data rows (namespace PSI): the members the project reads,
// filled from the stand-in's state file.
using StorageCommon;

namespace PSI
{
    public class DiskData
    {
        public uint DeviceID { get; set; }
        public ulong TotalSize { get; set; }
        public bool IsSystemDisk { get; set; }
        public bool IsSsd { get; set; }
        public bool IsSshd { get; set; }
        public DiskTypeDomain DiskType { get; set; }

        /// <summary>What DirectActions.CheckIfDiskNgsaValid answers for this disk as a slow member.</summary>
        public NgsaDiskValidStatusDomain SlowMemberStatus { get; set; }

        /// <summary>What DirectActions.CheckIfDiskNgsaValid answers for this disk as a fast member.</summary>
        public NgsaDiskValidStatusDomain FastMemberStatus { get; set; }
    }

    public class EndDeviceData
    {
        public uint DeviceID { get; set; }
        public string Model { get; set; }
        public int ScsiHost { get; set; }
        public int ScsiBus { get; set; }
        public int ScsiTarget { get; set; }
        public int ScsiLun { get; set; }
        public string FirmwareVersion { get; set; }
        public bool DoesFirmwareNeedUpdate { get; set; }
    }

    public class NGSAData
    {
        public uint ConcatenatedVolumeID { get; set; }
        public uint ControllerID { get; set; }
        public uint Controller { get; set; }
        public uint? AcceleratedDiskHandle { get; set; }
        public uint? FastDiskHandle { get; set; }
        public bool IsSupported { get; set; }
        public bool IsSupported_CPU { get; set; }
        public bool IsSupported_Feature { get; set; }
        public bool IsSupported_OS { get; set; }
        public bool IsSupported_PCH { get; set; }
        public bool IsFeature_DataDrive { get; set; }
        public NgsaOperationStatusDomain OperationStatus { get; set; }
        public NgsaVolumeConcatStateDomain VolumeConcatState { get; set; }
        public NgsaInitialDataLocationDomain InitialDataLocation { get; set; }
        public NgsaPinningStatusDomain PinningStatus { get; set; }
        public bool NgsaInitialMigrationHang { get; set; }
        public bool IsRestartRequired { get; set; }
        public ulong? FileCacheSize { get; set; }
        public uint NgsaInitialBlockMigrationProgress { get; set; }
        public uint NgsaInitialBootOptimizationProgress { get; set; }
        public uint NgsaBlockCacheSynchProgress { get; set; }
    }

    public class VolumeData
    {
        public uint VolumeID { get; set; }
        public uint DeviceNumber { get; set; }
    }

    public class NgsaDiskPairData
    {
        public int PairID { get; set; }
        public uint FastDiskHandle { get; set; }
        public uint SlowDiskHandle { get; set; }
        public NgsaDiskPairStatusDomain NgsaDiskPairStatus { get; set; }
    }

    public class ControllerData
    {
        public uint Controller { get; set; }
        public ControllerDomain ControllerType { get; set; }
        public bool NotCompatibleWithDriver { get; set; }
    }

    public class SignatureFeatureData
    {
        public uint Controller { get; set; }
        public SignatureFeaturesDomain Feature { get; set; }
        public bool IsSupported { get; set; }
    }

    public class VersionData
    {
        public uint ID { get; set; }
        public ComponentDomain Component { get; set; }
        public string VersionString { get; set; }
    }

    public class OptaneOptimizationInfo
    {
        public long LastOptimizationStart { get; set; }
        public long LastOptimizationEnd { get; set; }
        public long OptimizationStart { get; set; }
        public bool IsMigrationInProgress { get; set; }
    }

    public enum DataModelReadiness
    {
        NotReady,
        Ready,
        InitError
    }

    /// <summary>An error the middleware reports; HResult holds its status code.</summary>
    public class MwError : System.Exception
    {
        public MwError(int hresult, string message) : base(message)
        {
            HResult = hresult;
        }
    }

    public class PsiSystemDataChangedEventArgs : System.EventArgs
    {
    }
}
