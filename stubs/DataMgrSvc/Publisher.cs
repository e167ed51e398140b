// Stand-in for the storage data manager service: the IPublisher end that the tray icon subscribes
// to. It answers GetServerBit and GetSystemState with what its input set and publishes the events
// it is given to every subscriber.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using IAStorDataMgrSvcInterfaces;
using IxraDor;

namespace DataMgrSvc
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class Publisher : IPublisher
    {
        readonly Dictionary<string, ISubscriber> _subscribers = new Dictionary<string, ISubscriber>();

        public bool ServerBit { get; set; }

        public SystemStateType SystemState { get; set; } = SystemStateType.SystemNormal;

        public int SubscriberCount
        {
            get { lock (_subscribers) return _subscribers.Count; }
        }

        public bool Subscribe()
        {
            lock (_subscribers)
            {
                _subscribers[OperationContext.Current.SessionId] = OperationContext.Current.GetCallbackChannel<ISubscriber>();
            }
            return true;
        }

        public bool Unsubscribe()
        {
            lock (_subscribers)
            {
                return _subscribers.Remove(OperationContext.Current.SessionId);
            }
        }

        public bool GetServerBit()
        {
            return ServerBit;
        }

        public SystemStateType GetSystemState()
        {
            return SystemState;
        }

        /// <summary>
        /// Sends the event to each subscriber; one that cannot be reached is dropped.
        /// </summary>
        public void Publish(ServiceMessageEventArgs e)
        {
            KeyValuePair<string, ISubscriber>[] subscribers;
            lock (_subscribers)
            {
                subscribers = _subscribers.ToArray();
            }

            foreach (KeyValuePair<string, ISubscriber> subscriber in subscribers)
            {
                try
                {
                    subscriber.Value.Publish(e);
                }
                catch (Exception ex) when (ex is CommunicationException || ex is TimeoutException || ex is ObjectDisposedException)
                {
                    lock (_subscribers)
                    {
                        _subscribers.Remove(subscriber.Key);
                    }
                }
            }
        }
    }
}
