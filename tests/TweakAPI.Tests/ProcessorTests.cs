/*
 * Tests Processor readings from two sources: the registry key of processor 0, and WMI instance
 * files for Win32_Processor and MSAcpi_ThermalZoneTemperature. Each test rewrites its file, so it
 * sees only its own values.
 */
using Microsoft.Win32;
using TweakAPI.Helper;
using TweakAPI.Info;
using Xunit;

namespace TweakAPI.Tests
{
    public class ProcessorTests
    {
        [Fact]
        public void RegistryReadingsComeFromTheFirstProcessorKey()
        {
            using (var values = new RegistryValues(Registry.LocalMachine, @"HARDWARE\DESCRIPTION\System\CentralProcessor\0"))
            {
                values.Set("ProcessorNameString", "Test CPU @ 2.90GHz");
                values.Set("Identifier", "Intel64 Family 6 Model 158 Stepping 10");
                values.Set("VendorIdentifier", "GenuineIntel");
                values.Set("~MHz", 2900, RegistryValueKind.DWord);

                Assert.Equal("Test CPU @ 2.90GHz", Processor.Name);
                Assert.Equal("Intel64 Family 6 Model 158 Stepping 10", Processor.ID);
                Assert.Equal("GenuineIntel", Processor.VendorID);
                // ~MHz 2900 is expected as 2.9 GHz followed by the raw MHz. The decimal is
                // concatenated, so its separator follows the current culture, as the property's
                // text is expected to.
                Assert.Equal(2.9m + " GHz (2900 MHz)", Processor.ClockSpeed);
            }
        }

        [Fact]
        public void WmiReadingsComeFromWin32Processor()
        {
            WmiRepository.Write("root/CIMV2", "Win32_Processor",
                "AddressWidth=64",
                "NumberOfCores=4",
                "L2CacheSize=512",
                "ExtClock=100",
                "PowerManagementSupported=False");

            Assert.Equal(4, Processor.Cores);
            // L2CacheSize 512 is expected with a KiB suffix, and ExtClock 100 with MHz.
            Assert.Equal("512 KiB", Processor.L2CacheSize);
            Assert.Equal("100 MHz", Processor.ExternalClockSpeed);
            Assert.False(Processor.PowerManagementSupported);
        }

        [Theory]
        [InlineData("32", Architecture.x86)]
        [InlineData("64", Architecture.x64)]
        public void ArchitectureFollowsAddressWidth(string width, Architecture expected)
        {
            // Only AddressWidth is written, so the theory checks that mapping alone.
            WmiRepository.Write("root/CIMV2", "Win32_Processor", "AddressWidth=" + width);

            Assert.Equal(expected, Processor.Architecture);
        }

        [Fact]
        public void TemperatureConvertsTenthsOfKelvin()
        {
            WmiRepository.Write("root/WMI", "MSAcpi_ThermalZoneTemperature", "CurrentTemperature=3032");

            // 3032 tenths of Kelvin is 303.2 K; 303.2 − 273.15 = 30.05 °C, and 30.05 × 9/5 + 32 =
            // 86.09 °F.
            Assert.Equal(new[] { 30.05 + " °C (" + 303.2 + " K; " + 86.09 + " °F)" }, Processor.Temperature);
        }

        [Fact]
        public void TemperatureWithoutThermalZoneIsNotSupported()
        {
            // Deleting the class file makes the searcher's file read throw. The test expects a
            // single German not-supported entry rather than an exception.
            WmiRepository.Delete("root/WMI", "MSAcpi_ThermalZoneTemperature");

            Assert.Equal(new[] { "Nicht unterstützt" }, Processor.Temperature);
        }
    }
}
