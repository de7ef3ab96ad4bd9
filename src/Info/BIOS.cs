/*
 * Exposes firmware details of the local machine as read-only static properties. Version,
 * ReleaseDate and Manufacturer come from the BIOS key under HARDWARE\DESCRIPTION\System in the
 * registry, and the rest come from WMI's Win32_BIOS class. All WMI-backed properties share one
 * searcher and run its query again on each get. When several instances come back, the last one's
 * value is returned. Registry-backed properties open and close the key on each get.
 */
using Microsoft.Win32;
using System;
using System.Management;

namespace TweakAPI.Info
{
    public static class BIOS
    {
        /// <summary>
        /// Every WMI property below uses this one searcher. It is created once, when the class is
        /// first used, and Get() is called on it for each property read.
        /// </summary>
        private static ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BIOS");

        public static string Name
        {
            get
            {
                string obj = null;

                // Each pass overwrites obj, so the last Win32_BIOS instance wins. With no
                // instances the result stays null.
                foreach (ManagementObject bios in searcher.Get())
                {
                    obj = bios["Name"].ToString();
                }

                return obj;
            }
        }

        public static string Version
        {
            get
            {
                using (RegistryKey key =
                    Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\BIOS",
                                                     RegistryKeyPermissionCheck.ReadSubTree))
                {
                    return key.GetValue("BIOSVersion").ToString();
                }
            }
        }

        public static string ReleaseDate
        {
            get
            {
                RegistryKey key =
                    Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\BIOS",
                                                     RegistryKeyPermissionCheck.ReadSubTree);
                string regValue = key.GetValue("BIOSReleaseDate").ToString();
                key.Close();
                DateTime date = new DateTime();
                // An empty value leaves date at its default, DateTime.MinValue, and that value is
                // still formatted and returned below.
                if (regValue != string.Empty)
                {
                    // The value is read as month/day/year: after splitting on '/', index 2 gives
                    // the year, index 0 the month and index 1 the day.
                    string[] split = regValue.Split('/');
                    date = new DateTime(Convert.ToInt32(split[2]), Convert.ToInt32(split[0]), Convert.ToInt32(split[1]));
                }

                // ToShortDateString uses the current culture, so the returned text may not use
                // slashes or the same field order as the registry value.
                return date.ToShortDateString();
            }
        }

        public static string Manufacturer
        {
            get
            {
                using (RegistryKey key =
                    Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\BIOS",
                                                     RegistryKeyPermissionCheck.ReadSubTree))
                {
                    return key.GetValue("BIOSVendor").ToString();
                }
            }
        }

        public static string SerialNumber
        {
            get
            {
                string obj = null;

                foreach (ManagementObject bios in searcher.Get())
                {
                    obj = bios["SerialNumber"].ToString();
                }

                return obj;
            }
        }

        public static string CurrentLanguage
        {
            get
            {
                string obj = null;

                foreach (ManagementObject bios in searcher.Get())
                {
                    obj = bios["CurrentLanguage"].ToString();
                }

                return obj;
            }
        }
        public static int InstallableLanguages
        {
            get
            {
                int obj = 0;

                foreach (ManagementObject bios in searcher.Get())
                {
                    // The value goes through its string form before conversion. The result is the
                    // count reported by the last instance, or 0 when there are none.
                    obj = Convert.ToInt32(bios["InstallableLanguages"].ToString());
                }

                return obj;
            }
        }
        public static string[] Languages
        {
            get
            {
                string[] obj = null;

                foreach (ManagementObject bios in searcher.Get())
                {
                    // ListOfLanguages is an array-valued WMI property, so it is cast directly
                    // instead of going through ToString. It stays null when there are no
                    // instances.
                    obj = (string[])bios["ListOfLanguages"];
                }

                return obj;
            }
        }

        public static bool IsPrimaryBIOS
        {
            get
            {
                bool obj = false;

                foreach (ManagementObject bios in searcher.Get())
                {
                    // A WMI boolean turns into the text "True" or "False", which Convert.ToBoolean
                    // accepts. The result is false when no instance exists.
                    obj = Convert.ToBoolean(bios["PrimaryBIOS"].ToString());
                }

                return obj;
            }
        }
        public static string SMBIOSVersion
        {
            get
            {
                string obj = null;

                foreach (ManagementObject bios in searcher.Get())
                {
                    obj = bios["SMBIOSBIOSVersion"].ToString();
                }

                return obj;
            }
        }
        public static string SoftwareElementID
        {
            get
            {
                string obj = null;

                foreach (ManagementObject bios in searcher.Get())
                {
                    obj = bios["SoftwareElementID"].ToString();
                }

                return obj;
            }
        }
        public static int TargetOS
        {
            get
            {
                int obj = 0;

                foreach (ManagementObject bios in searcher.Get())
                {
                    // The numeric code is returned as it is, without mapping it to an operating
                    // system name.
                    obj = Convert.ToInt32(bios["TargetOperatingSystem"].ToString());
                }

                return obj;
            }
        }
    }
}
