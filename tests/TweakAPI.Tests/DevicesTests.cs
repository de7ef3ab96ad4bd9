/*
 * Tests the Devices tweaks: two Explorer registry settings that are written and read back, and the
 * optical-drive door. The test reads the door's state from a file named by CDAUDIO_DOOR. Each
 * registry test deletes its value first so it starts from the absent state, and RegistryValues
 * deletes it again on dispose.
 */
using System;
using System.IO;
using Microsoft.Win32;
using TweakAPI.Tweak;
using Xunit;

namespace TweakAPI.Tests
{
    public class DevicesTests
    {
        [Fact]
        public void DriveLetterFirstReadsBackWhatWasSet()
        {
            using (var values = new RegistryValues(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer"))
            {
                values.Delete("ShowDriveLetterFirst");

                Devices.DriveLetterFirst = true;
                Assert.True(Devices.DriveLetterFirst);
                Devices.DriveLetterFirst = false;
                Assert.False(Devices.DriveLetterFirst);

                values.Set("ShowDriveLetterFirst", 1, RegistryValueKind.DWord);
                // The test expects a raw DWord 1, written behind the property's back, to read as
                // false.
                Assert.False(Devices.DriveLetterFirst);
            }
        }

        [Fact]
        public void DiskSpaceCheckWritesTheInverseOfItsValue()
        {
            using (var values = new RegistryValues(Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer"))
            {
                values.Delete("NoLowDiskSpaceChecks");
                // With the value absent, the check is expected to be on.
                Assert.True(Devices.DiskSpaceCheck);

                Devices.DiskSpaceCheck = false;
                // Turning the check off stores 1, its inverse; turning it on stores 0.
                Assert.Equal(1, values.Get("NoLowDiskSpaceChecks"));
                Assert.False(Devices.DiskSpaceCheck);

                Devices.DiskSpaceCheck = true;
                Assert.Equal(0, values.Get("NoLowDiskSpaceChecks"));
                Assert.True(Devices.DiskSpaceCheck);
            }
        }

        [Fact]
        public void OpticalDriveDoorOpensAndCloses()
        {
            string door = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("CDAUDIO_DOOR", door);
            try
            {
                Devices.OpenOpticalDrive();
                Assert.Equal("open", File.ReadAllText(door).Trim());

                Devices.CloseOpticalDrive();
                Assert.Equal("closed", File.ReadAllText(door).Trim());
            }
            finally
            {
                // Deletes the temporary file even when an assertion fails.
                File.Delete(door);
            }
        }
    }
}
