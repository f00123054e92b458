using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Threading;
using InstallAction;
using Microsoft.Win32;
using Xunit;

public class InstallerTests
{
    static InstallerTests()
    {
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", NewFolder());
    }

    static string NewFolder()
    {
        return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Program Files", Guid.NewGuid().ToString())).FullName;
    }

    // Installs with the given flags into a fresh folder whose App.exe and help.doc leave a mark when started.
    static string Install(string parmeters)
    {
        string path = NewFolder();
        foreach (string name in new[] { "App.exe", "help.doc" })
        {
            File.WriteAllText(Path.Combine(path, name), "#!/bin/sh\ntouch \"$0.ran\"\n");
            Process.Start("chmod", "+x \"" + Path.Combine(path, name) + "\"").WaitForExit();
        }
        var installer = new Installer1 { Context = new InstallContext() };
        installer.Context.Parameters["path"] = path;
        installer.Context.Parameters["exe"] = "App.exe";
        installer.Context.Parameters["parmeters"] = parmeters;
        installer.Install(new Hashtable());
        return path;
    }

    static bool Ran(string path, string name)
    {
        for (int i = 0; i < 50 && !File.Exists(Path.Combine(path, name + ".ran")); i++)
            Thread.Sleep(100);
        return File.Exists(Path.Combine(path, name + ".ran"));
    }

    [Fact]
    public void FirstFlagStartsTheProgram()
    {
        Assert.True(Ran(Install("1"), "App.exe"));
    }

    [Fact]
    public void SecondFlagRegistersTheProgramToStartWithTheSystem()
    {
        string path = Install("0,1");
        var run = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
        Assert.Equal("\"" + path + "//App.exe\"", run.GetValue("App.exe"));
    }

    [Fact]
    public void ThirdFlagOpensHelpAndOnlyAnExactOneTurnsAFlagOn()
    {
        string path = Install("true,0,1");
        Assert.True(Ran(path, "help.doc"));
        Assert.False(File.Exists(Path.Combine(path, "App.exe.ran")));
    }
}
