/*
 * Finds the highest Microsoft.WindowsDesktop.App version with major 3 under Program
 * Files\dotnet\shared, and sets VR_DOTNETCORE_INSTALLED to it when it is at least 3.1.0.
 */
using System;
using System.IO;
using Microsoft.Deployment.WindowsInstaller;

namespace InstallerCustomActions
{
    public class CustomActions
    {
        [CustomAction]
        public static ActionResult dotnetCore31Installed(Session session)
        {
            Version expected = new Version("3.1.0");
            session.Log("Detecting .net core version");

            string search = $@"{Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)}{Path.DirectorySeparatorChar}dotnet{Path.DirectorySeparatorChar}shared{Path.DirectorySeparatorChar}Microsoft.WindowsDesktop.App";
            session.Log("Searching " + search);
            Version selected = new Version("0.0.0.0");
            try
            {
                foreach (var path in Directory.GetDirectories(search))
                {
                    var dirName = Path.GetFileName(path);
                    session.Log("Checking " + dirName);
                    try {
                        // Folder names that Version cannot parse throw here and are skipped.
                        Version dirVersion = new Version(dirName);
                        // Only major 3 counts, so a 5.0.0 folder is ignored even though it is
                        // newer.
                        if (dirVersion > selected && dirVersion.Major == expected.Major)
                        { 
                            selected = dirVersion;
                            session.Log("Selected " + selected);
                        }
                    }
                    catch {
                        session.Log("skipped: " + dirName);
                    }

                }
            }
            catch ( Exception ex)
            { session.Log(ex.Message); }
            
            if ( selected >= expected )
            {
                session["VR_DOTNETCORE_INSTALLED"] = selected.ToString();
            }
            else
            {
                session.Log($"No acceptable version.  Target: {expected} Found: {selected}");
            }

            // Success is returned either way; callers read the property instead.
            return ActionResult.Success;
        }
    }
}
