// Stand-in for the storage data manager service: hosts IPublisher over net.tcp on this machine and
// reads its input line by line:
//   server true|false              the server bit
//   state <SystemStateType>        the system state
//   event Name=Value ...           publishes an event; each name is a member of the event or of
//                                  its SystemEvent, DiskEvent or VolumeEvent part
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using IAStorDataMgrSvcInterfaces;
using IxraDor;

namespace DataMgrSvc
{
    public static class Program
    {
        public const string ADDRESS = "net.tcp://localhost:8733/DataMgrSvc";

        public static void Main()
        {
            Publisher publisher = new Publisher();
            using (ServiceHost host = new ServiceHost(publisher))
            {
                host.AddServiceEndpoint(typeof(IPublisher), new NetTcpBinding(SecurityMode.None), ADDRESS);
                host.Open();
                Console.WriteLine("Data manager service (stand-in) listening on {0}", host.Description.Endpoints[0].Address);

                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    try
                    {
                        Console.WriteLine(Execute(publisher, line));
                    }
                    catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
                    {
                        Console.WriteLine("Not understood: {0}", e.Message);
                    }
                }
            }
        }

        public static string Execute(Publisher publisher, string line)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (words.FirstOrDefault())
            {
                case null:
                    return string.Empty;
                case "server":
                    publisher.ServerBit = bool.Parse(words[1]);
                    return "Server bit: " + publisher.ServerBit;
                case "state":
                    publisher.SystemState = (SystemStateType)Enum.Parse(typeof(SystemStateType), words[1]);
                    return "System state: " + publisher.SystemState;
                case "event":
                    ServiceMessageEventArgs e = new ServiceMessageEventArgs
                    {
                        SystemEvent = new SystemEvent(),
                        DiskEvent = new DiskEvent(),
                        VolumeEvent = new VolumeEvent()
                    };
                    foreach (string pair in words.Skip(1))
                    {
                        string[] nameValue = pair.Split(new[] { '=' }, 2);
                        Set(e, nameValue[0], nameValue[1]);
                    }
                    publisher.Publish(e);
                    return string.Format("Published {0} to {1} subscriber(s)", e.EventType, publisher.SubscriberCount);
                default:
                    throw new ArgumentException(words[0]);
            }
        }

        private static void Set(ServiceMessageEventArgs e, string name, string value)
        {
            foreach (object target in new object[] { e, e.SystemEvent, e.DiskEvent, e.VolumeEvent })
            {
                PropertyInfo property = target.GetType().GetProperty(name);
                TypeConverter converter = property == null ? null : TypeDescriptor.GetConverter(property.PropertyType);
                if (converter != null && converter.CanConvertFrom(typeof(string)))
                {
                    property.SetValue(target, converter.ConvertFromInvariantString(value));
                    return;
                }
            }
            throw new ArgumentException(name);
        }
    }
}
