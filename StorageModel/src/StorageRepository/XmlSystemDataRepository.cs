/*
 * Reads the application config from one XML file on first request, keeps it in memory, and writes
 * system data back to the same file. The config is loaded through a Lazy, so GetSystemData and
 * GetEventConfig share one parse. SaveSystemData replaces that Lazy, so the next read parses the
 * newly written file.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Xml.Serialization;
using StorageModel.Data;
using StorageModel.SerializableObjects;

namespace StorageModel.StorageRepository
{
    public class XmlSystemDataRepository : ISystemDataRepository
    {
        private readonly string _filename;
        private readonly Lazy<XmlSerializer> _serializerLazy = new Lazy<XmlSerializer>(() => new XmlSerializer(typeof(SerializableApplicationConfig)));
        /// <summary>
        /// An exception thrown by LoadConfig is cached by this Lazy and rethrown on every later
        /// access until SaveSystemData replaces it.
        /// </summary>
        private Lazy<SerializableApplicationConfig> _loadedValue;

        public XmlSystemDataRepository(string filename)
        {
            _filename = filename;
            _loadedValue = new Lazy<SerializableApplicationConfig>(LoadConfig);
        }

        private SerializableApplicationConfig LoadConfig()
        {
            using (StreamReader sr = new StreamReader(_filename))
            {
                return (SerializableApplicationConfig)_serializerLazy.Value.Deserialize(sr);
            }
        }

        public SerializableSystemData GetSystemData()
        {
            return _loadedValue.Value.SystemData;
        }

        public EventConfig GetEventConfig()
        {
            return new EventConfig(_loadedValue.Value.ExpectedEvents);
        }

        public void SaveSystemData(SerializableSystemData systemData)
        {
            // FileMode.Create creates the file or truncates an existing one.
            using (FileStream fs = new FileStream(_filename, FileMode.Create))
            {
                var acl = new FileSecurity();
                // Mono has no file ACLs; the empty descriptor changes nothing where they exist.
                try { fs.SetAccessControl(acl); } catch (PlatformNotSupportedException) { }


                using (TextWriter writer = new StreamWriter(fs))
                {
                    // Only the system data is kept: the expected events are written as an empty
                    // SerializableEventConfig, so any events in the old file are lost after a
                    // save.
                    _serializerLazy.Value.Serialize(writer, new SerializableApplicationConfig() { SystemData = systemData, ExpectedEvents = new SerializableEventConfig() });
                }
            }
            _loadedValue = new Lazy<SerializableApplicationConfig>(LoadConfig);
        }
    }
}
