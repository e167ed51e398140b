using System.ServiceModel;
using IxraDor;

namespace IAStorDataMgrSvcInterfaces
{
    /// <summary>
    /// The data manager service's contract: a subscriber receives its events through the
    /// ISubscriber callback until it unsubscribes.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(ISubscriber))]
    public interface IPublisher
    {
        [OperationContract]
        bool Subscribe();

        [OperationContract]
        bool Unsubscribe();

        /// <summary>
        /// True on a server platform.
        /// </summary>
        [OperationContract]
        bool GetServerBit();

        [OperationContract]
        SystemStateType GetSystemState();
    }
}
