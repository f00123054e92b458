// Stands in for InstallUtil, the installer host: it hands Installer1 its /name=value arguments and runs Install.
using System.Collections;
using System.Configuration.Install;

class Program
{
    static void Main(string[] args)
    {
        var installer = new InstallAction.Installer1();
        installer.Context = new InstallContext();
        foreach (string arg in args)
        {
            string[] pair = arg.Substring(arg.StartsWith("/") || arg.StartsWith("-") ? 1 : 0).Split(new[] { '=' }, 2);
            installer.Context.Parameters[pair[0]] = pair.Length > 1 ? pair[1] : "";
        }
        installer.Install(new Hashtable());
    }
}
