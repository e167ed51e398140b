using System;
using System.Threading.Tasks;
using StorageModel;
using Utils.Exceptions;
using Utils.Interfaces;

namespace StorageManager
{
    /// <summary>
    /// Contract for the shared middleware link. Init must finish before DataProvider or
    /// OptaneController are used. Until then they are null. ProviderInitializingError is raised
    /// before Init rethrows, so listeners hear about a failure even if the caller does not await
    /// it.
    /// </summary>
    public interface IMiddlewareManager
    {
        /// <summary>
        /// Instance of the Middle Ware data provider
        /// </summary>
        IStorageDataProvider DataProvider { get; }

        /// <summary>
        /// Instance of the Optane controller
        /// </summary>
        IOptaneController OptaneController { get; }

        /// <summary>
        /// This method will create a new instance of a provider
        /// that will be used for all communication to the middleware
        /// throughout the application.
        /// </summary>
        Task Init(bool usingMock,
            string mockReadStatusFileName,
            string mockWriteStatusFileName,
            string productId);

        /// <summary>
        /// Returns if the MiddleWare is initialized or not
        /// </summary>
        bool IsMiddlewareInitialized { get; }

        /// <summary>
        /// Occurs when the middleware is fully initialized and running.
        /// </summary>
        event EventHandler MiddlewareInitialized;

        /// <summary>
        ///  This event is raised when the storage manager has a problem initializing
        /// </summary>
        event EventHandler<OptaneException> ProviderInitializingError;
    }
}
