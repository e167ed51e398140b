using System;

namespace IAStorDataMgrSvcInterfaces
{
    /// <summary>
    /// The subscriber's end: raises MessageEventHandler for each event the service publishes.
    /// </summary>
    public class PublisherClient : ISubscriber
    {
        public event EventHandler<ServiceMessageEventArgs> MessageEventHandler;

        public void Publish(ServiceMessageEventArgs e)
        {
            MessageEventHandler?.Invoke(this, e);
        }
    }
}
