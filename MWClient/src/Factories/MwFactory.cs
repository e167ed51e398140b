/*
 * Shared base for factories that read the middleware data model; it accepts only an MwDataProvider
 * and exposes it to subclasses.
 */
using StorageModel;
using PSI;
using StorageCommon;
using StorageModel.Data;
using Utils.ErrorCodes;
using Utils.Exceptions;

namespace MWClient.Factories
{
    public abstract class MwFactory
    {
        protected readonly MwDataProvider StorageDataProvider;

        protected MwFactory(IStorageDataProvider storageDataProvider)
        {
            // Null is tested first so that it reports NullDataProvider. The later message calls
            // GetType on the provider, which needs a non-null value.
            if (storageDataProvider is null)
            {
                throw new UIException(UIErrorCode.NullDataProvider);
            }

            StorageDataProvider = storageDataProvider as MwDataProvider;

            if (StorageDataProvider == null)
            {
                throw new UIException(UIErrorCode.DataProviderType,
                    $"Given DataProvider has type {storageDataProvider.GetType()} but should be {typeof(MwDataProvider)}");
            }
        }
    }
}
