/*
 * Registers the service with the installer and starts it right after installation completes. The
 * controller uses the designer's ServiceName, so the service that starts is the one just
 * installed.
 */
using System.ComponentModel;
using System.ServiceProcess;
using System.Configuration.Install;

namespace CyveBex
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
        }

        protected override void OnAfterInstall(System.Collections.IDictionary savedState)
        {
            base.OnAfterInstall(savedState);

            using (ServiceController controller = new ServiceController(serviceInstaller1.ServiceName))
            {
                controller.Start();
            }
        }
    }
}
