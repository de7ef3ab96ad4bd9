/*
 * Tests Boot readings from three places. The boot device comes from a registry value under the
 * Control key, and the boot mode is read without any setup. Four directory paths come from a
 * Win32_BootConfiguration instance.
 */
using Microsoft.Win32;
using TweakAPI.Helper;
using TweakAPI.Info;
using Xunit;

namespace TweakAPI.Tests
{
    public class BootTests
    {
        [Fact]
        public void BootDeviceComesFromTheControlKey()
        {
            using (var values = new RegistryValues(Registry.LocalMachine, @"SYSTEM\CurrentControlSet\Control"))
            {
                values.Set("SystemBootDevice", @"multi(0)disk(0)rdisk(0)partition(1)");

                Assert.Equal(@"multi(0)disk(0)rdisk(0)partition(1)", Boot.BootDevice);
            }
        }

        [Fact]
        public void BootModeIsNormal()
        {
            // No value is set here, so the test expects the host it runs on to have booted
            // normally.
            Assert.Equal(BootMode.Normal, Boot.BootMode);
        }

        [Fact]
        public void DirectoriesComeFromWin32BootConfiguration()
        {
            // Each line splits only at its first =, so the backslashes and colons in the paths
            // reach the properties unchanged.
            WmiRepository.Write("root/CIMV2", "Win32_BootConfiguration",
                @"ConfigurationPath=C:\Windows",
                @"BootDirectory=C:\Boot",
                @"ScratchDirectory=C:\Windows\system32\config\systemprofile\AppData\Local\Temp",
                @"TempDirectory=C:\Windows\Temp");

            Assert.Equal(@"C:\Windows", Boot.ConfigurationPath);
            Assert.Equal(@"C:\Boot", Boot.BootDirectory);
            Assert.Equal(@"C:\Windows\system32\config\systemprofile\AppData\Local\Temp", Boot.ScratchDirectory);
            Assert.Equal(@"C:\Windows\Temp", Boot.TempDirectory);
        }
    }
}
