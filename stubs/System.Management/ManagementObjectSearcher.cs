// Stand-in for WMI (System.Management), which Mono lacks. It answers queries on the plug and play
// devices (Win32_PnPEntity) from the file that the WMI_DEVICES_FILE environment variable names:
// one device a line, its hardware ids separated by ';'. No file means no devices.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        public const string DEVICES_FILE_VARIABLE = "WMI_DEVICES_FILE";

        private readonly string _query;

        public ManagementObjectSearcher(string queryString)
        {
            _query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            var file = Environment.GetEnvironmentVariable(DEVICES_FILE_VARIABLE);
            // Any query that does not name Win32_PnPEntity throws NotSupportedException in this
            // stub, whereas System.Management runs any WQL query against WMI.
            if (_query.IndexOf("Win32_PnPEntity", StringComparison.OrdinalIgnoreCase) < 0)
            {
                throw new NotSupportedException($"Only Win32_PnPEntity is served: {_query}");
            }
            var lines = File.Exists(file) ? File.ReadAllLines(file) : new string[0];
            return new ManagementObjectCollection(lines.Where(line => line.Trim().Length > 0)
                .Select(line => new ManagementBaseObject(new Dictionary<string, object> { { "HardwareID", line.Trim().Split(';') } })));
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable<ManagementBaseObject>, IDisposable
    {
        private readonly List<ManagementBaseObject> _objects;

        internal ManagementObjectCollection(IEnumerable<ManagementBaseObject> objects)
        {
            _objects = objects.ToList();
        }

        public IEnumerator<ManagementBaseObject> GetEnumerator() => _objects.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose()
        {
        }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> _properties;

        internal ManagementBaseObject(Dictionary<string, object> properties)
        {
            _properties = properties;
        }

        /// <summary>
        /// A property the object lacks gives null in this stub, unlike System.Management, which
        /// throws a ManagementException.
        /// </summary>
        public object this[string propertyName] => _properties.TryGetValue(propertyName, out var value) ? value : null;
    }
}
