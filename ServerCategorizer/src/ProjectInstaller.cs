/*
 * Registers the service as RenlatecCategorizer, running as LocalSystem with automatic start, and
 * starts it once installation is committed. The constructor also finds a free TCP port by binding
 * a listener to port 0. It records that port in gl for both server and client use.
 */
using System.Collections;
using System.Configuration.Install;
using System.Net;
using System.Net.Sockets;
using System.ServiceProcess;
using System.ComponentModel;

namespace ServerCategorizer
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private ServiceProcessInstaller process;
        private ServiceInstaller service;

        private string nameService = "RenlatecCategorizer";
        
        public ProjectInstaller()
        {
            process = new ServiceProcessInstaller();
            process.Account = ServiceAccount.LocalSystem;
            service = new ServiceInstaller();
            service.ServiceName = nameService;
            
            service.StartType = ServiceStartMode.Automatic;
            
            Installers.Add(process);
            Installers.Add(service);
            
            // Binding to port 0 lets the system choose an unused port. The listener is stopped
            // right away, so the port is known to be free only at that moment.
            TcpListener tcpl = new TcpListener(IPAddress.Any, 0);
            tcpl.Start();
            int tcpport = ((IPEndPoint)tcpl.LocalEndpoint).Port;
            gl.portTCP = tcpport;
            gl.portTCP_Client = tcpport;
            tcpl.Stop();

        }

        protected override void OnCommitted(IDictionary savedState)
        {
            base.OnCommitted(savedState);
            // Runs after commit, when the service is registered, so the controller can find it by
            // name.
            ServiceController sc = new ServiceController(nameService);
            sc.Start();
            sc.Close();
        }
    }
}
