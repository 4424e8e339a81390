/*
 * Downloads an installer from the URL given at construction into the temp folder, verifies its
 * Authenticode signature with WinVerifyTrust, then starts it elevated and ends the current
 * process. IsSignatureTrusted copies the file path into the unmanaged structures the API reads,
 * and frees them whatever the result.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;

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

        /// <summary>
        /// On success Environment.Exit ends the process, so any return means a failure. Any error
        /// in download, check or start is rethrown as a plain Exception with only the original
        /// message.
        /// </summary>
        public void InstallUpdates()
        {
            try
            {
                WebClient wc = new WebClient();
                string path = Path.GetTempPath();
                path = path + "\\" + installerName;
                // The file name is fixed, so each call overwrites the same temp file. The
                // signature is checked only after the whole download has finished.
                wc.DownloadFile(new Uri(downloadUrl), path);
                // The installer runs elevated, so it runs only with a valid Authenticode signature.
                if (!IsSignatureTrusted(path))
                    throw new Exception("The downloaded installer has no valid signature.");

                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = path;
                psi.WindowStyle = ProcessWindowStyle.Hidden;
                // The runas verb needs shell execute to raise the elevation prompt.
                psi.UseShellExecute = true;
                psi.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                psi.Verb = "runas";

                Process.Start(psi);
                // Exit does not wait, so the installer goes on running after this process ends.
                Environment.Exit(0);
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
        }

        // WINTRUST_ACTION_GENERIC_VERIFY_V2: the Authenticode policy.
        static readonly Guid genericVerifyV2 = new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE");

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        class WinTrustFileInfo
        {
            public uint cbStruct = (uint)Marshal.SizeOf(typeof(WinTrustFileInfo));
            public string pcwszFilePath;
            public IntPtr hFile;
            public IntPtr pgKnownSubject;
        }

        [StructLayout(LayoutKind.Sequential)]
        class WinTrustData
        {
            public uint cbStruct = (uint)Marshal.SizeOf(typeof(WinTrustData));
            public IntPtr pPolicyCallbackData;
            public IntPtr pSIPClientData;
            public uint dwUIChoice = 2;       // WTD_UI_NONE
            public uint fdwRevocationChecks;  // WTD_REVOKE_NONE
            public uint dwUnionChoice = 1;    // WTD_CHOICE_FILE
            public IntPtr pFile;
            public uint dwStateAction;        // WTD_STATEACTION_IGNORE
            public IntPtr hWVTStateData;
            public IntPtr pwszURLReference;
            public uint dwProvFlags;
            public uint dwUIContext;
        }

        [DllImport("wintrust.dll", CharSet = CharSet.Unicode)]
        static extern int WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, WinTrustData pWVTData);

        static bool IsSignatureTrusted(string path)
        {
            var fileInfo = new WinTrustFileInfo { pcwszFilePath = path };
            // pFile must point to unmanaged memory, so the file info is copied into an
            // AllocHGlobal buffer.
            var data = new WinTrustData { pFile = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinTrustFileInfo))) };
            try
            {
                Marshal.StructureToPtr(fileInfo, data.pFile, false);
                // Zero means the signature verified. Every other code, including no signature at
                // all, counts as untrusted.
                return WinVerifyTrust(IntPtr.Zero, genericVerifyV2, data) == 0;
            }
            finally
            {
                // This frees the path string that StructureToPtr allocated, before the buffer
                // itself is released.
                Marshal.DestroyStructure(data.pFile, typeof(WinTrustFileInfo));
                Marshal.FreeHGlobal(data.pFile);
            }
        }
    }
}
