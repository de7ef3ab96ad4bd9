/*
 * Reports how Windows started and where it started from. BootMode translates the Windows Forms
 * boot mode into the library's own enum, and BootDevice reads a registry value under the current
 * control set. The directory properties query Win32_BootConfiguration through one shared searcher,
 * run the query again on each get and keep the last instance's value.
 */
using Microsoft.Win32;
using System.Management;
using System.Windows.Forms;
using BootMode = TweakAPI.Helper.BootMode;

namespace TweakAPI.Info
{
    public static class Boot
    {
        public static BootMode BootMode
        {
            get
            {
                BootMode mode;

                // Only three Forms values are mapped and any other value becomes Unknown, so a new
                // member in the helper enum needs its own case here.
                switch (SystemInformation.BootMode)
                {
                    case System.Windows.Forms.BootMode.Normal:
                        mode = BootMode.Normal;
                        break;
                    case System.Windows.Forms.BootMode.FailSafe:
                        mode = BootMode.FailSafe;
                        break;
                    case System.Windows.Forms.BootMode.FailSafeWithNetwork:
                        mode = BootMode.FailSafeNetwork;
                        break;
                    default:
                        mode = BootMode.Unknown;
                        break;
                }

                return mode;
            }
        }

        public static string BootDevice
        {
            get
            {
                // The key is opened for reading, and the using block closes it even when GetValue
                // throws.
                using (RegistryKey key =
                    Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control",
                                                     RegistryKeyPermissionCheck.ReadSubTree))
                {
                    // The raw registry text is returned without conversion.
                    return key.GetValue("SystemBootDevice").ToString();
                }
            }
        }

        /// <summary>
        /// The four path properties below share this searcher. Each get calls Get() again, so the
        /// result reflects the moment of the read.
        /// </summary>
        private static ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BootConfiguration");

        public static string ConfigurationPath
        {
            get
            {
                string obj = null;

                // If several boot configurations come back, obj is overwritten on each pass and
                // the last one is returned. With none, the result is null.
                foreach (ManagementObject configuration in searcher.Get())
                {
                    obj = configuration["ConfigurationPath"].ToString();
                }

                return obj;
            }
        }

        public static string BootDirectory
        {
            get
            {
                string obj = null;

                foreach (ManagementObject configuration in searcher.Get())
                {
                    obj = configuration["BootDirectory"].ToString();
                }

                return obj;
            }
        }

        public static string ScratchDirectory
        {
            get
            {
                string obj = null;

                foreach (ManagementObject configuration in searcher.Get())
                {
                    obj = configuration["ScratchDirectory"].ToString();
                }

                return obj;
            }
        }

        public static string TempDirectory
        {
            get
            {
                string obj = null;

                foreach (ManagementObject configuration in searcher.Get())
                {
                    obj = configuration["TempDirectory"].ToString();
                }

                return obj;
            }
        }
    }
}
