/*
 * Tests BIOS readings from two sources. One is registry values under the BIOS hardware key, set
 * per test and removed on dispose. The other is a Win32_BIOS instance file in the test WMI
 * repository.
 */
using System;
using Microsoft.Win32;
using TweakAPI.Info;
using Xunit;

namespace TweakAPI.Tests
{
    public class BIOSTests
    {
        private const string BiosKey = @"HARDWARE\DESCRIPTION\System\BIOS";

        [Fact]
        public void RegistryReadingsComeFromTheBiosKey()
        {
            using (var values = new RegistryValues(Registry.LocalMachine, BiosKey))
            {
                values.Set("BIOSVersion", "1.2.3");
                values.Set("BIOSVendor", "Test Vendor");
                values.Set("BIOSReleaseDate", "03/15/2019");

                Assert.Equal("1.2.3", BIOS.Version);
                Assert.Equal("Test Vendor", BIOS.Manufacturer);
                // The expected text goes through ToShortDateString, so it follows the current
                // culture; the raw 03/15/2019 is month/day/year.
                Assert.Equal(new DateTime(2019, 3, 15).ToShortDateString(), BIOS.ReleaseDate);
            }
        }

        [Fact]
        public void EmptyReleaseDateReadsAsMinValue()
        {
            using (var values = new RegistryValues(Registry.LocalMachine, BiosKey))
            {
                values.Set("BIOSReleaseDate", "");

                // An empty date value is expected to read as DateTime.MinValue rather than throw.
                Assert.Equal(DateTime.MinValue.ToShortDateString(), BIOS.ReleaseDate);
            }
        }

        [Fact]
        public void WmiReadingsComeFromWin32Bios()
        {
            // The braces make ListOfLanguages a string array split on commas, giving two entries;
            // the | inside each entry stays as text.
            WmiRepository.Write("root/CIMV2", "Win32_BIOS",
                "Name=Test BIOS 1.2",
                "SerialNumber=SN-0042",
                "PrimaryBIOS=True",
                "InstallableLanguages=2",
                "TargetOperatingSystem=0",
                "ListOfLanguages={en|US|iso8859-1,de|DE|iso8859-1}");

            Assert.Equal("Test BIOS 1.2", BIOS.Name);
            Assert.Equal("SN-0042", BIOS.SerialNumber);
            Assert.True(BIOS.IsPrimaryBIOS);
            Assert.Equal(2, BIOS.InstallableLanguages);
            Assert.Equal(0, BIOS.TargetOS);
            Assert.Equal(new[] { "en|US|iso8859-1", "de|DE|iso8859-1" }, BIOS.Languages);
        }
    }
}
