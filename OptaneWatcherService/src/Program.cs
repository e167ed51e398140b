/*
 * Entry point that hands one Service instance to the Windows service control manager.
 */
using System.ServiceProcess;

namespace OptaneWatcherService
{
    public static class Program
    {
        public static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new Service() });
        }
    }
}
