// Does the installer host's part: runs the action and prints its result.
using System;
using InstallerCustomActions;
using Microsoft.Deployment.WindowsInstaller;

var session = new Session();
Console.WriteLine(CustomActions.dotnetCore31Installed(session));
Console.WriteLine("VR_DOTNETCORE_INSTALLED=" + session["VR_DOTNETCORE_INSTALLED"]);
