/*
 * Loads and saves the system data in serializable form and reads the event configuration.
 */
using StorageModel.Data;
using StorageModel.SerializableObjects;

namespace StorageModel.StorageRepository
{
    public interface ISystemDataRepository
    {
        SerializableSystemData GetSystemData();

        void SaveSystemData(SerializableSystemData systemData);

        EventConfig GetEventConfig();
    }
}
