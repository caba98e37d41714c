// Stand-in for the Windows Installer host, which runs an installer's custom actions once the
// installation is committed; Mono's Installer.Commit does not reach OnCommitted. Usage:
//   mono InstallerHost.exe <installer assembly> [NAME=value ...]
// Every [RunInstaller(true)] installer of the assembly gets the Context the installer would give
// it (assemblypath and the parameters) and has its OnCommitted run.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;

static class InstallerHost
{
    static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: InstallerHost.exe <installer assembly> [NAME=value ...]");
            return 2;
        }
        string pathAssembly = Path.GetFullPath(args[0]);
        MethodInfo onCommitted = typeof(Installer).GetMethod("OnCommitted", BindingFlags.Instance | BindingFlags.NonPublic);
        foreach (Type type in Assembly.LoadFrom(pathAssembly).GetTypes())
        {
            RunInstallerAttribute run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
            if (run == null || !run.RunInstaller || !typeof(Installer).IsAssignableFrom(type))
                continue;
            Installer installer = (Installer)Activator.CreateInstance(type);
            // Mono's InstallContext does not parse a command line, so the parameters are set here.
            installer.Context = new InstallContext();
            installer.Context.Parameters["assemblypath"] = pathAssembly;
            foreach (string parameter in args.Skip(1))
            {
                int equals = parameter.IndexOf('=');
                installer.Context.Parameters[parameter.Substring(0, equals)] = parameter.Substring(equals + 1);
            }
            onCommitted.Invoke(installer, new object[] { new Hashtable() });
        }
        return 0;
    }
}
