/*
 * Swaps one specific build of FSharp.Core.dll in the install folder for the copy shipped under
 * Assets\DLLs during installation, then lets the base installer finish.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using UHPC_Control.Services;

namespace UHPC_Control
{
    [System.ComponentModel.RunInstaller(true)]
    public class CustomInstaller : System.Configuration.Install.Installer
    {
        public override void Install(IDictionary stateSaver)
        {
            try 
            { 
                // The folder comes from the installer context's assemblypath parameter, so the
                // check applies to the directory holding the installed assembly.
                string TargetDirectory = Path.GetDirectoryName(Context.Parameters["assemblypath"]);
                // 1). if file exists, verify the version discrepancy issue with known bad FSharp.Core.dll
                string badOldFSharpLibPath = Path.Combine(TargetDirectory, "FSharp.Core.dll");
                bool exists = File.Exists(badOldFSharpLibPath);

                if (exists && FileVersionInfo.GetVersionInfo(badOldFSharpLibPath).FileVersion.Equals("2018.12.7.2"))
                {
                    File.Delete(badOldFSharpLibPath);
                    File.Copy(Path.Combine(TargetDirectory, "Assets", "DLLs", "FSharp.Core.dll"), badOldFSharpLibPath, true);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, and base.Install still runs, so a failed swap does not
                // stop installation.
                LogService.WriteToErrorLog(this.GetType().ToString(), "Install", ex.Message, ex.StackTrace);
            }
            base.Install(stateSaver);
        }
            
    }
}
