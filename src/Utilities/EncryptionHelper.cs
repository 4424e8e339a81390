/*
 * Provides a character-wise XOR transform and UTF-8 Base64 encode and decode helpers. Each returns
 * an empty string instead of throwing when its input fails, e.g. a null argument.
 */
using System;
using System.Linq;
using System.Text;

namespace Galrivik.VPN.UI.Utilities
{
    public class EncryptionHelper
    {
        /// <summary>
        /// Each character is XORed with every key character in turn, which equals one XOR with all
        /// key characters combined. Key "ab" gives 0x61^0x62 = 0x03, so "A" (0x41) becomes "B"
        /// (0x42). Running the output through again with the same key restores the input.
        /// </summary>
        public static string EncryptDecrypt(string szPlainText, string szEncryptionKey)
        {
            try
            {
                StringBuilder sbinput = new StringBuilder(szPlainText);
                StringBuilder sboutput = new StringBuilder(szPlainText.Length);
                char ch;

                for (int iCount = 0; iCount < szPlainText.Length; iCount++)
                {
                    ch = sbinput[iCount];

                    for (int iCountKey = 0; iCountKey < szEncryptionKey.Length; iCountKey++)
                    {
                        ch = (char)(ch ^ szEncryptionKey[iCountKey]);
                    }

                    sboutput.Append(ch);
                }

                return sboutput.ToString();
            }
            catch
            {
                return "";
            }
        }

        public static string Base64Encode(string plainText)
        {
            try
            {
                var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
                return System.Convert.ToBase64String(plainTextBytes);
            }
            catch
            {
                return "";
            }
        }

        public static string Base64Decode(string base64EncodedData)
        {
            try
            {
                // A null input returns "" before FromBase64String is reached; malformed Base64
                // also ends as "" through the catch.
                if (base64EncodedData == null)
                    return "";

                var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
                return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
            }
            catch
            {
                return "";
            }
        }
    }
}
