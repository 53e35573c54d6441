/*
 * Fakes installed runtimes as version-named folders under the Program Files dotnet path, runs the
 * custom action on a fresh session and checks which version it writes to VR_DOTNETCORE_INSTALLED.
 * Run creates the folders, reads the property, then removes what it created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Deployment.WindowsInstaller;
using Xunit;

namespace InstallerCustomActions
{
    public class CustomActionsTests
    {
        private static string Run(params string[] names)
        {
            char sep = Path.DirectorySeparatorChar;
            string root = $"{Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)}{sep}dotnet";
            string search = $"{root}{sep}shared{sep}Microsoft.WindowsDesktop.App";
            // Checked before any folder is made; otherwise the later cleanup could not tell a
            // pre-existing dotnet root from one this call created.
            bool rootMade = !Directory.Exists(root);
            var made = new List<string>();
            try
            {
                foreach (var name in names)
                {
                    string dir = Path.Combine(search, name);
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                        made.Add(dir);
                    }
                }
                var session = new Session();
                Assert.Equal(ActionResult.Success, CustomActions.dotnetCore31Installed(session));
                return session["VR_DOTNETCORE_INSTALLED"];
            }
            finally
            {
                // Only folders this call created are removed, so real installs survive;
                // intermediate folders such as shared go only with a root this call made.
                made.ForEach(Directory.Delete);
                if (rootMade)
                {
                    Directory.Delete(root, true);
                }
            }
        }

        [Fact]
        public void SelectsNewestParsable3xVersion()
        {
            // Expects numeric ordering, since "3.1.10" sorts below "3.1.9" as text.
            Assert.Equal("3.1.10", Run("3.1.9", "3.1.10", "6.0.36", "3.0.3", "5.0.0-preview.1", "x"));
        }

        [Fact]
        public void LeavesPropertyUnsetBelow31()
        {
            // The stub session reads a never-set property as "".
            Assert.Equal("", Run("3.0.3", "2.2", "6.0.36"));
        }
    }
}
