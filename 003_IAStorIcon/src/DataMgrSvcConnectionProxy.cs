using IxraDor;
using IAStorDataMgrSvcInterfaces;
using System.ServiceModel;

namespace IAStorIcon
{
    /// <summary>
    /// WCF duplex client: the ISubscriber instance receives callbacks from the service while these
    /// methods forward calls over the channel.
    /// </summary>
    internal class DataMgrSvcConnectionProxy : DuplexClientBase<IPublisher>, IPublisher
    {
        public DataMgrSvcConnectionProxy(ISubscriber instance) : base(instance)
        {
        }

        public bool Subscribe()
        {
            return Channel.Subscribe();
        }

        public bool Unsubscribe()
        {
            return Channel.Unsubscribe();
        }

        public bool GetServerBit()
        {
            return Channel.GetServerBit();
        }

        public SystemStateType GetSystemState()
        {
            return Channel.GetSystemState();
        }
    }
}
