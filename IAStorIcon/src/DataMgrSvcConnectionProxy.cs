using IxraDor;
using IAStorDataMgrSvcInterfaces;
using System;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel;

namespace IAStorIcon
{
    /// <summary>
    /// WCF duplex client: the ISubscriber instance receives callbacks from the service while these
    /// methods forward calls over the channel.
    /// </summary>
    internal class DataMgrSvcConnectionProxy : DuplexClientBase<IPublisher>, IPublisher
    {
        public DataMgrSvcConnectionProxy(ISubscriber instance) : base(instance, "*")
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

        /// <summary>
        /// Mono's net.tcp channel connects when it is created, where .NET's connects when it is
        /// first used; a connection left unopened holds up the service's next ones, so the channel
        /// is opened at once. When the service cannot be reached, an unreachable channel takes its
        /// place, so that creating the channel succeeds and its calls fail as they do on .NET.
        /// </summary>
        protected override IPublisher CreateChannel()
        {
            try
            {
                IPublisher channel = base.CreateChannel();
                ((ICommunicationObject)channel).Open();
                return channel;
            }
            catch (SocketException e)
            {
                return (IPublisher)new UnreachableChannel(e).GetTransparentProxy();
            }
        }

        /// <summary>
        /// A channel to a service that cannot be reached: each call throws
        /// EndpointNotFoundException, its state is Faulted, Abort does nothing and its events are
        /// never raised.
        /// </summary>
        private class UnreachableChannel : RealProxy, IRemotingTypeInfo
        {
            readonly SocketException _error;

            public UnreachableChannel(SocketException error) : base(typeof(IPublisher))
            {
                _error = error;
            }

            public string TypeName { get; set; }

            public bool CanCastTo(Type fromType, object o)
            {
                return true;
            }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                if (call.MethodName.StartsWith("add_") || call.MethodName.StartsWith("remove_") || call.MethodName == "Abort")
                {
                    return new ReturnMessage(null, null, 0, null, call);
                }

                if (call.MethodName == "get_State")
                {
                    return new ReturnMessage(CommunicationState.Faulted, null, 0, null, call);
                }

                return new ReturnMessage(new EndpointNotFoundException(_error.Message, _error), call);
            }
        }
    }
}
