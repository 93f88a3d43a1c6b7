/*
 * An installer that registers this assembly's COM types with the runtime's regasm tool after
 * install, and unregisters them with "/u" before uninstall. After uninstall it loads and clears
 * the stored configuration. CreateProcess builds the regasm process that both install steps use.
 * Its one argument is the quoted local path of the assembly, taken from the assembly's CodeBase
 * URL.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Configuration.Install;
using VeltaRio.Config;
using System.Diagnostics;

namespace VeltaRio
{
    /// <summary>
    /// RunInstaller(true) lets installer tools such as InstallUtil find and run this class.
    /// </summary>
    [RunInstaller(true)]
    public class Registrar : Installer
    {
        public Registrar()
        {
        }

        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            using (System.Diagnostics.Process process = CreateProcess())
            {
                // Appends the unregister switch after the quoted assembly path that CreateProcess
                // set.
                process.StartInfo.Arguments += " /u";
                process.Start();

                // 2 * 60 * 1000 = 120000 ms, so the uninstall step waits at most two minutes for
                // regasm.
                process.WaitForExit(2 * 60 * 1000);
                int exitCode = process.ExitCode;
            }
        }

        protected override void OnAfterUninstall(IDictionary savedState)
        {
            // GetConfig is called before Clear, and its result is not kept.
            Config.Config.GetConfig();
            Config.Config.Clear();
        }

        protected override void OnAfterInstall(IDictionary savedState)
        {
            using (System.Diagnostics.Process process = CreateProcess())
            {
                process.Start();

                process.WaitForExit(2 * 60 * 1000);
                int exitCode = process.ExitCode;
            }
        }

        private Process CreateProcess()
        {
            //Process for registering for .NET (filenames are case-sensitive in CreateProcess call).
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.EnableRaisingEvents = false;
            process.StartInfo.FileName = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory() + "regasm.exe ";
            process.StartInfo.CreateNoWindow = true;

            // Workaround for Url -> local file name conversion. 
            // Assembly.CodeBase gives Url and String.Split doesn't do what I want to. 
            string fullModulePath = Assembly.GetExecutingAssembly().CodeBase;
            if (fullModulePath.Substring(0, 5).ToLower() == @"file:")
            { fullModulePath = fullModulePath.Substring(5); }
            // Locate drive letter and back off one character.
            int drivePos = fullModulePath.IndexOf(':');
            // A path with no colon makes the install or uninstall step fail with a plain
            // Exception.
            if (drivePos >= 0)
            { process.StartInfo.Arguments = @"""" + fullModulePath.Substring(drivePos - 1) + @""""; }
            else
            { throw new Exception(); }
            // The process is returned unstarted; callers start it and dispose it through using.
            return process;
        }
    }
}
