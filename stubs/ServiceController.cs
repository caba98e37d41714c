// Stand-in for System.ServiceProcess.ServiceController off Windows, where Mono has no Service
// Control Manager: the service counts as installed when ServerCategorizer.exe sits in the
// program's folder and as running while the mono-service process that hosts it lives.
using System;
using System.Diagnostics;
using System.IO;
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
                && Directory.Exists("/proc/" + pid);
            return isRunning ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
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
