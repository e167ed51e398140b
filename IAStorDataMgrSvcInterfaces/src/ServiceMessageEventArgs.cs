using System;
using System.Runtime.Serialization;
using IAStorUtil;
using IxraDor;

namespace IAStorDataMgrSvcInterfaces
{
    /// <summary>
    /// An event of the data manager service: its type and severity, the system state it leaves,
    /// and the disk or volume it concerns.
    /// </summary>
    [DataContract]
    public class ServiceMessageEventArgs : EventArgs
    {
        [DataMember]
        public StorageEventType EventType { get; set; }

        [DataMember]
        public EventSeverity Severity { get; set; }

        [DataMember]
        public SystemEvent SystemEvent { get; set; }

        [DataMember]
        public DiskEvent DiskEvent { get; set; }

        [DataMember]
        public VolumeEvent VolumeEvent { get; set; }
    }

    /// <summary>
    /// The system state after the event, and the event types whose strings give the balloon title
    /// and the tooltip; EventArguments fills the tooltip string's placeholder.
    /// </summary>
    [DataContract]
    public class SystemEvent
    {
        [DataMember]
        public SystemStateType SystemState { get; set; }

        [DataMember]
        public StorageEventType EventTitle { get; set; }

        [DataMember]
        public StorageEventType EventDescription { get; set; }

        [DataMember]
        public string EventArguments { get; set; }
    }

    /// <summary>
    /// The disk of a disk event and where it is attached.
    /// </summary>
    [DataContract]
    public class DiskEvent
    {
        [DataMember]
        public DiskType Type { get; set; }

        [DataMember]
        public DiskUsage Usage { get; set; }

        [DataMember]
        public ControllerType ParentControllerType { get; set; }

        [DataMember]
        public int ParentController { get; set; }

        [DataMember]
        public int Port { get; set; }

        [DataMember]
        public int Phy { get; set; }
    }

    /// <summary>
    /// The volume of a volume event.
    /// </summary>
    [DataContract]
    public class VolumeEvent
    {
        [DataMember]
        public string VolumeName { get; set; }

        [DataMember]
        public bool IsOptane { get; set; }

        [DataMember]
        public int VerifyErrors { get; set; }
    }
}
