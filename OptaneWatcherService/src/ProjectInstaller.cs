/*
 * Installer that installation tools pick up through RunInstaller. It registers the watcher as an
 * automatically starting Windows service under LocalSystem, with a localized display name and
 * description. It starts the service right after installation so that it runs without a reboot.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using Localization.Languages;

namespace OptaneWatcherService
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
            AfterInstall += OnAfterInstall;
        }

        private void OnAfterInstall(object sender, InstallEventArgs installEventArgs)
        {
            // This name matches the ServiceName that Service sets in its own InitializeComponent;
            // if the two differ, the controller cannot find the installed service.
            using (var serviceController = new ServiceController(ServiceInstaller.ServiceName))
            {
                serviceController.Start();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ServiceProcessInstaller = new ServiceProcessInstaller();
            ServiceInstaller = new ServiceInstaller();

            ServiceProcessInstaller.Account = ServiceAccount.LocalSystem;
            ServiceProcessInstaller.Password = null;
            ServiceProcessInstaller.Username = null;

            ServiceInstaller.Description = Resources.SERVICE_DESCRIPTION;
            ServiceInstaller.DisplayName = Resources.SERVICE_NAME;
            ServiceInstaller.ServiceName = "OptaneWatcherService";
            ServiceInstaller.StartType = ServiceStartMode.Automatic;

            Installers.AddRange(new Installer[] {
                ServiceProcessInstaller,
                ServiceInstaller});
        }

        private IContainer components;

        private ServiceProcessInstaller ServiceProcessInstaller;
        private ServiceInstaller ServiceInstaller;
    }
}
