using System;
using System.Diagnostics;
using System.IO;
using System.Net;

namespace Galrivik.VPN.UI.Utilities
{
    public class UpdateHandler
    {
        const string installerName = "DralaTorsetup.exe";
        readonly string downloadUrl;

        public UpdateHandler(string downloadUrl)
        {
            this.downloadUrl = downloadUrl;
        }

        public void InstallUpdates()
        {
            try
            {
                WebClient wc = new WebClient();
                string path = Path.GetTempPath();
                path = path + "\\" + installerName;
                wc.DownloadFile(new Uri(downloadUrl), path);

                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = path;
                psi.WindowStyle = ProcessWindowStyle.Hidden;
                psi.UseShellExecute = true;
                psi.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                psi.Verb = "runas";

                Process p = Process.Start(psi);
                Environment.Exit(0);
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
        }
    }
}
