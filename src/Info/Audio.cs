/*
 * Reads every value under the drivers.desc key in the local machine registry and returns each
 * value's data as a string, in the order GetValueNames lists them; if the key cannot be opened,
 * the array is empty.
 */
using Microsoft.Win32;
using System.Collections.Generic;

namespace TweakAPI.Info
{
    public static class Audio
    {
        public static string[] EnumerateCodecs()
        {
            List<string> codecs = new List<string>();

            RegistryKey key =
                Registry.LocalMachine.OpenSubKey(
                    @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\drivers.desc",
                    RegistryKeyPermissionCheck.ReadSubTree);

            // OpenSubKey returns null when the key is absent, and then the list stays empty.
            string[] valueNames = key?.GetValueNames();

            if (valueNames != null)
            {
                foreach (string valueName in valueNames)
                {
                    // If a value is gone by the time it is read, the literal text "null" is added
                    // in its place.
                    codecs.Add(key.GetValue(valueName, "null").ToString());
                }
            }

            key?.Close();
            return codecs.ToArray();
        }
    }
}
