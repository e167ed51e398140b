/*
 * Root object of the XML file, holding the system data and the expected simulated events.
 */
using System.Xml.Serialization;

namespace StorageModel.SerializableObjects
{

    public class SerializableApplicationConfig
    {
        public SerializableSystemData SystemData { get; set; }
        public SerializableEventConfig ExpectedEvents { get; set; }
    }
}
