/*
 * Compares two version strings numerically, through System.Version.
 */
using System;

namespace Galrivik.VPN.UI.Utilities
{
    internal class Utils
    {
        public static bool IsNewerVersion(string strCurrentVersion, string strNewVersion)
        {
            bool isNewer = false;
            var newVer = string.IsNullOrEmpty(strNewVersion) ? new Version("1.0.0.0") : new Version(strNewVersion);
            Version curVer = new Version(strCurrentVersion);
            // Null or empty means not newer. Otherwise parts compare as numbers, so "1.10.0" is
            // newer than "1.2.0".
            if (string.IsNullOrEmpty(strNewVersion))
                isNewer = false;
            else if (newVer.CompareTo(curVer) > 0)
            {
                isNewer = true;
            } else
            isNewer = false;

            return isNewer;
        }
    }
}
