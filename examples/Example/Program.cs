/*
 * Prints hardware readings and two Explorer settings to the console, reading each static property
 * of the Info and Tweak classes once, in order. Array readings such as temperatures, BIOS
 * languages and codecs are joined with commas, and each baseboard prints its own pair of lines.
 * Fonts are reduced to a count. Only the power-supply readings sit in a try block, so an exception
 * there prints as a message and Main still returns normally.
 */
using System;
using TweakAPI.Info;
using TweakAPI.Tweak;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            Console.WriteLine("Processor Name: " + Processor.Name);
            Console.WriteLine("Processor ClockSpeed: " + Processor.ClockSpeed);
            Console.WriteLine("Processor Architecture: " + Processor.Architecture);
            Console.WriteLine("Processor Cores: " + Processor.Cores);
            Console.WriteLine("Processor Temperature: " + string.Join(", ", Processor.Temperature));

            Console.WriteLine("BIOS Manufacturer: " + BIOS.Manufacturer);
            Console.WriteLine("BIOS Version: " + BIOS.Version);
            Console.WriteLine("BIOS ReleaseDate: " + BIOS.ReleaseDate);
            Console.WriteLine("BIOS Name: " + BIOS.Name);
            Console.WriteLine("BIOS Languages: " + string.Join(", ", BIOS.Languages));

            Console.WriteLine("Boot BootMode: " + Boot.BootMode);
            Console.WriteLine("Boot BootDevice: " + Boot.BootDevice);
            Console.WriteLine("Boot BootDirectory: " + Boot.BootDirectory);

            foreach (Baseboard board in Baseboard.EnumerateBoards())
            {
                Console.WriteLine("Baseboard Manufacturer: " + board.Manufacturer);
                Console.WriteLine("Baseboard Product: " + board.Product);
            }

            Console.WriteLine("Audio Codecs: " + string.Join(", ", Audio.EnumerateCodecs()));
            Console.WriteLine("Fonts: " + Fonts.EnumerateFonts().Count);

            Console.WriteLine("Devices DriveLetterFirst: " + Devices.DriveLetterFirst);
            Console.WriteLine("Devices DiskSpaceCheck: " + Devices.DiskSpaceCheck);

            // Any exception from either power-supply read is caught here and only its message is
            // shown. A failure in the first read also skips the charge line.
            try
            {
                Console.WriteLine("PowerSupply PowerLineStatus: " + PowerSupply.PowerLineStatus);
                Console.WriteLine("PowerSupply Charge: " + PowerSupply.Charge);
            }
            catch (Exception e)
            {
                Console.WriteLine("PowerSupply: " + e.Message);
            }
        }
    }
}
