// Stand-in for the storage middleware's system data model (namespace PSI). Its state is the XML
// file that the PSI_STATE_FILE environment variable names; actions change that state, and a change
// of the file, by an action or from outside, raises PsiSystemDataChanged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using StorageCommon;

namespace PSI
{
    public class PsiSystemDataModel
    {
        public const string STATE_FILE_VARIABLE = "PSI_STATE_FILE";

        /// <summary>The status code (HResult) of the middleware's start error, when the state has one.</summary>
        private const int ISI_STATUS_FAILED = 1;

        public List<DiskData> DiskCollection { get; set; } = new List<DiskData>();
        public List<NGSAData> NGSACollection { get; set; } = new List<NGSAData>();
        public List<EndDeviceData> EndDeviceCollection { get; set; } = new List<EndDeviceData>();
        public List<VolumeData> VolumeCollection { get; set; } = new List<VolumeData>();
        public List<NgsaDiskPairData> NgsaDiskPairCollection { get; set; } = new List<NgsaDiskPairData>();
        public List<ControllerData> ControllerCollection { get; set; } = new List<ControllerData>();
        public List<SignatureFeatureData> SignatureFeatureCollection { get; set; } = new List<SignatureFeatureData>();
        public List<VersionData> VersionCollection { get; set; } = new List<VersionData>();
        public OptaneOptimizationInfo OptimizationInfo { get; set; }

        /// <summary>When set, Connect fails with this status code as the middleware's InitError.</summary>
        public int? InitErrorCode { get; set; }

        public static DataModelReadiness Readiness { get; private set; }

        public static MwError InitError { get; private set; }

        public static event EventHandler<PsiSystemDataChangedEventArgs> PsiSystemDataChanged;

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(PsiSystemDataModel));
        private static readonly object Sync = new object();
        private static FileSystemWatcher _watcher;
        private static string _lastState;

        private static string StateFile => Environment.GetEnvironmentVariable(STATE_FILE_VARIABLE);

        public static bool Connect()
        {
            lock (Sync)
            {
                var state = Load(out _lastState);
                InitError = state?.InitErrorCode is int code ? new MwError(code, "The middleware could not start.") : null;
                Readiness = state == null ? DataModelReadiness.NotReady : InitError != null ? DataModelReadiness.InitError : DataModelReadiness.Ready;
                if (Readiness != DataModelReadiness.Ready)
                {
                    return false;
                }

                _watcher?.Dispose();
                var path = Path.GetFullPath(StateFile);
                _watcher = new FileSystemWatcher(Path.GetDirectoryName(path), Path.GetFileName(path));
                _watcher.Changed += (sender, e) => OnStateFileChanged();
                _watcher.Created += (sender, e) => OnStateFileChanged();
                _watcher.Renamed += (sender, e) => OnStateFileChanged();
                _watcher.EnableRaisingEvents = true;
                return true;
            }
        }

        public static PsiSystemDataModel Create() => Readiness == DataModelReadiness.Ready ? Load(out _) : null;

        /// <summary>Brings the given model up to the current state, in place.</summary>
        public static void UpdateForCompaction(PsiSystemDataModel model)
        {
            var state = Load(out _);
            if (state == null)
            {
                return;
            }

            model.DiskCollection = state.DiskCollection;
            model.NGSACollection = state.NGSACollection;
            model.EndDeviceCollection = state.EndDeviceCollection;
            model.VolumeCollection = state.VolumeCollection;
            model.NgsaDiskPairCollection = state.NgsaDiskPairCollection;
            model.ControllerCollection = state.ControllerCollection;
            model.SignatureFeatureCollection = state.SignatureFeatureCollection;
            model.VersionCollection = state.VersionCollection;
            model.OptimizationInfo = state.OptimizationInfo;
        }

        public static void Terminate()
        {
            lock (Sync)
            {
                _watcher?.Dispose();
                _watcher = null;
                Readiness = DataModelReadiness.NotReady;
            }
        }

        public static OptaneOptimizationInfo GetOptimizationInfoData() => Load(out _)?.OptimizationInfo;

        /// <summary>
        /// Enable pairs the "fastdiskID" and "slowdiskID" disks on the first acceleration entry;
        /// disable clears the entry whose controller is "NgsaControllerHandle". A disk or
        /// controller that the state does not hold is reported in errors and changes nothing.
        /// </summary>
        public static void InvokeAction(UpdateReasonDomain action, Dictionary<string, object> parameters, out List<MwError> errors)
        {
            errors = new List<MwError>();
            lock (Sync)
            {
                var state = Load(out _);
                if (action == UpdateReasonDomain.NgsaControllerEnable)
                {
                    var fast = (uint)parameters["fastdiskID"];
                    var slow = (uint)parameters["slowdiskID"];
                    var ngsa = state?.NGSACollection.FirstOrDefault();
                    if (ngsa == null || !state.DiskCollection.Any(d => d.DeviceID == fast) || !state.DiskCollection.Any(d => d.DeviceID == slow))
                    {
                        errors.Add(new MwError(ISI_STATUS_FAILED, $"Disks {fast} and {slow} cannot be paired."));
                        return;
                    }
                    ngsa.FastDiskHandle = fast;
                    ngsa.AcceleratedDiskHandle = slow;
                    ngsa.InitialDataLocation = NgsaInitialDataLocationDomain.SlowDisk;
                }
                else
                {
                    var controller = (uint)parameters["NgsaControllerHandle"];
                    var ngsa = state?.NGSACollection.FirstOrDefault(n => n.ControllerID == controller);
                    if (ngsa == null)
                    {
                        errors.Add(new MwError(ISI_STATUS_FAILED, $"Controller {controller} is not accelerated."));
                        return;
                    }
                    ngsa.FastDiskHandle = null;
                    ngsa.AcceleratedDiskHandle = null;
                    ngsa.InitialDataLocation = NgsaInitialDataLocationDomain.NotSpecified;
                }

                using (var writer = new StringWriter())
                {
                    Serializer.Serialize(writer, state);
                    _lastState = writer.ToString();
                }
                File.WriteAllText(StateFile, _lastState);
            }
            PsiSystemDataChanged?.Invoke(null, new PsiSystemDataChangedEventArgs());
        }

        private static void OnStateFileChanged()
        {
            lock (Sync)
            {
                // A half-written file does not parse, and a file the last action wrote is no news.
                if (Load(out var text) == null || text == _lastState)
                {
                    return;
                }
                _lastState = text;
            }
            PsiSystemDataChanged?.Invoke(null, new PsiSystemDataChangedEventArgs());
        }

        /// <summary>Reads the state file; null when it is not set, missing or not whole.</summary>
        internal static PsiSystemDataModel Load(out string text)
        {
            text = null;
            try
            {
                text = File.ReadAllText(StateFile);
                using (var reader = new StringReader(text))
                {
                    return (PsiSystemDataModel)Serializer.Deserialize(reader);
                }
            }
            catch (Exception e) when (e is IOException || e is InvalidOperationException || e is ArgumentException || e is UnauthorizedAccessException)
            {
                return null;
            }
        }
    }

    public static class DirectActions
    {
        public static NgsaDiskValidStatusDomain CheckIfDiskNgsaValid(uint deviceId, NgsaDiskConcatenationMemberDomain member)
        {
            var disk = PsiSystemDataModel.Load(out _)?.DiskCollection.FirstOrDefault(d => d.DeviceID == deviceId)
                ?? throw new ArgumentException($"Disk {deviceId} is not in the system.");
            return member == NgsaDiskConcatenationMemberDomain.SlowMember ? disk.SlowMemberStatus : disk.FastMemberStatus;
        }
    }
}
