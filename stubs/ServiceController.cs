// Stand-in for System.ServiceProcess.ServiceController off Windows, where Mono has no Service
// Control Manager: the service counts as installed when ServerCategorizer.exe sits in the
// program's folder and as running while the mono-service process that hosts it lives and takes
// connections on the port of its configuration (as on Windows, once its OnStart has run).
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Threading;

public class ServiceController
{
    private const string PROGRAM = "ServerCategorizer.exe";
    private readonly string folder = Path.GetDirectoryName(typeof(ServiceController).Assembly.Location);

    public ServiceController(string name)
    {
    }

    private static string LockFile
    {
        get { return Path.Combine(Path.GetTempPath(), PROGRAM + ".lock"); }
    }

    public ServiceControllerStatus Status
    {
        get
        {
            if (!File.Exists(Path.Combine(folder, PROGRAM)))
                throw new InvalidOperationException("The service is not installed.");
            int pid;
            bool isRunning = File.Exists(LockFile)
                && int.TryParse(File.ReadAllText(LockFile).Trim(), out pid)
                && Directory.Exists("/proc/" + pid)
                && IsListening();
            return isRunning ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
        }
    }

    private bool IsListening()
    {
        Configuration config = ConfigurationManager.OpenExeConfiguration(Path.Combine(folder, PROGRAM));
        try
        {
            new TcpClient("127.0.0.1", int.Parse(config.AppSettings.Settings["PortTCP"].Value)).Close();
            return true;
        }
        catch (SocketException)
        {
            return false;
        }
    }

    public void Start()
    {
        ProcessStartInfo info = new ProcessStartInfo("mono-service", "-l:" + LockFile + " " + PROGRAM);
        info.WorkingDirectory = folder;
        info.UseShellExecute = false;
        Process.Start(info).WaitForExit();
    }

    public void WaitForStatus(ServiceControllerStatus status, TimeSpan timeout)
    {
        DateTime end = DateTime.Now + timeout;
        while (Status != status)
        {
            if (DateTime.Now > end)
                throw new System.ServiceProcess.TimeoutException();
            Thread.Sleep(100);
        }
    }

    public void Close()
    {
    }
}
