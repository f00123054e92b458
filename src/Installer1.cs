using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;

using Microsoft.Win32;

namespace InstallAction
{
    [RunInstaller(true)]
    public class Installer1 : Installer
    {
        private string exeName = "";
        private string pathInstall = "";

        private string parmeters = "";
        private IContainer components = null;
        public Installer1()
        {
            InitializeComponent();
        }
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            pathInstall = this.Context.Parameters["path"];
            exeName = this.Context.Parameters["exe"];
            parmeters = this.Context.Parameters["parmeters"];
            // Handler runs every action right here during Install, before commit; it returns null,
            // so nothing is attached to Committed.
            this.Committed += Handler(stateSaver);

        }

        public InstallEventHandler Handler(IDictionary dictionary)
        {
           
            string[] flags;
            // The parmeters parameter must be supplied, since Split on null throws.
            flags = parmeters.Split(',');
            // Flags are positional and only an exact "1" turns one on; missing trailing entries
            // count as off. For example, "1,0,1" starts the program and opens help.doc but skips
            // autostart.
            if (flags.Length >= 1 && "1".Equals(flags[0]))
            {
                System.Diagnostics.Process.Start(pathInstall+"//"+exeName);
               
            }
            if (flags.Length >= 2 && ("1".Equals(flags[1])))
            {
                RegistryKey LocalMachine = Registry.LocalMachine;

                // The LocalMachine Run key starts the program for every user and needs
                // administrator rights.
                RegistryKey Run = LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                
                try
                {
                    // The value is named after the exe, so reinstalling overwrites the same entry.
                    // Quoted, so a folder with spaces can't start a program at a shorter path.
                    Run.SetValue(exeName, "\""+pathInstall+"//"+exeName+"\"");
                    Run.Close();

                    LocalMachine.Close();
                }
                catch (Exception)
                {
                    
                }
            }
            if (flags.Length >= 3 && "1".Equals(flags[2]))
            {
                System.Diagnostics.Process.Start(pathInstall + "//help.doc");
            }

            return null;
        }
        

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
