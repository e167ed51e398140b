using System.ServiceModel;

namespace IAStorDataMgrSvcInterfaces
{
    /// <summary>
    /// Callback contract of IPublisher: the service publishes each event to its subscribers.
    /// </summary>
    [ServiceContract]
    public interface ISubscriber
    {
        [OperationContract(IsOneWay = true)]
        void Publish(ServiceMessageEventArgs e);
    }
}
