/*
 * Reports processor details on Windows from three sources: the registry key for processor 0 (name,
 * identifier, vendor, clock speed), a shared WMI query over Win32_Processor for most other
 * figures, and a separate root\WMI thermal-zone query for temperatures. Each property reads its
 * source again on every access, and only the searcher object is kept between calls. The WMI
 * getters walk every returned processor instance and keep the value from the last one. If no
 * instance comes back, they return 0, null or false.
 */
using System;
using System.Collections.Generic;
using System.Management;
using Microsoft.Win32;
using TweakAPI.Helper;

namespace TweakAPI.Info
{
	public static class Processor
	{
		public static string Name {
			get {
				// Only the subkey for processor 0 is opened, so this and the other registry
				// getters describe that processor alone.
				using (var key = Registry.LocalMachine.OpenSubKey("HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0", RegistryKeyPermissionCheck.ReadSubTree))
					return key.GetValue("ProcessorNameString").ToString();
			}
		}

		public static string ID {
			get {
				using (var key = Registry.LocalMachine.OpenSubKey("HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0", RegistryKeyPermissionCheck.ReadSubTree))
					return key.GetValue("Identifier").ToString();
			}
		}

		public static string VendorID {
			get {
				using (var key = Registry.LocalMachine.OpenSubKey("HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0", RegistryKeyPermissionCheck.ReadSubTree))
					return key.GetValue("VendorIdentifier").ToString();
			}
		}

		public static string ClockSpeed {
			get {
				string getspeed;
				// The raw ~MHz text is used twice: converted to decimal for the GHz part and shown
				// as is for the MHz part. For example, 3392 gives "3.39 GHz (3392 MHz)".
				using (var key = Registry.LocalMachine.OpenSubKey("HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0", RegistryKeyPermissionCheck.ReadSubTree))
					getspeed = key.GetValue("~MHz").ToString();
				// The GHz figure keeps two decimals, so 2500 MHz shows as "2.5 GHz".
				return Math.Round(Convert.ToDecimal(getspeed) / 1000, 2) + " GHz (" + getspeed + " MHz)";
			}
		}

		public static int AddressWidth {
			get
			{
				int result = 0;
				// Get runs the Win32_Processor query again on each call. The loop overwrites
				// result for each instance, so the last processor's width wins.
				foreach(var obj in searcher.Get())
				{
					result = int.Parse(obj["AddressWidth"].ToString());
				}
				return result;
			}
		}

		public static Architecture Architecture {
			get
			{
				// Starts as x64, so any width other than 32 still reports x64. That includes 0,
				// which AddressWidth returns when the query yields no instances.
				Architecture result = Architecture.x64;
				int width = AddressWidth;

				if (width == 64)
				{
					result = Architecture.x64;
				}

				else if (width == 32)
				{
					result = Architecture.x86;
				}

				return result;
			}
		}

		public static string CPUStatus {
			get
			{
				string result = null;
				foreach (var obj in searcher.Get())
				{
					result = obj["CpuStatus"].ToString();
				}
				return result;
			}
		}

		public static int ProcessorType {
			get
			{
				int result = 0;
				foreach(var obj in searcher.Get())
				{
					result = Convert.ToInt32(obj["ProcessorType"].ToString());
				}
				return result;
			}
		}

		public static int DataWidth {
			get
			{
				int result = 0;
				foreach(var obj in searcher.Get())
				{
					result = Convert.ToInt32(obj["DataWidth"].ToString());
				}
				return result;
			}
		}

		public static string DeviceID {
			get
			{
				string result = null;
				foreach(var obj in searcher.Get())
				{
					result = obj["DeviceID"].ToString();
				}
				return result;
			}
		}

		public static string ExternalClockSpeed {
			get
			{
				string result = null;
				foreach(var obj in searcher.Get())
				{
					// ExtClock is passed through as a raw number; only the unit text is appended,
					// with no conversion.
					result = obj["ExtClock"].ToString() + " MHz";
				}
				return result;
			}
		}

		public static string Family {
			get
			{
				string result = null;
				foreach(var obj in searcher.Get())
				{
					result = obj["Family"].ToString();
				}
				return result;
			}
		}

		public static string L2CacheSize {
			get
			{
				string result = null;
				foreach(var obj in searcher.Get())
				{
					// The WMI figure is shown unconverted with a unit suffix, the same as
					// L3CacheSize.
					result = obj["L2CacheSize"].ToString() + " KiB";
				}
				return result;
			}
		}

		public static string L3CacheSize {
			get
			{
				string result = null;
				foreach(var obj in searcher.Get())
				{
					result = obj["L3CacheSize"].ToString() + " KiB";
				}
				return result;
			}
		}

		public static int Level {
			get
			{
				int result = 0;
				foreach(var obj in searcher.Get())
				{
					result = Convert.ToInt32(obj["Level"].ToString());
				}
				return result;
			}
		}

		public static int LoadPercentage {
			get
			{
				int result = 0;
				foreach(var obj in searcher.Get())
				{
					result = Convert.ToInt32(obj["LoadPercentage"].ToString());
				}
				return result;
			}
		}

		public static int Cores {
			get
			{
				int result = 0;
				foreach(var obj in searcher.Get())
				{
					result = Convert.ToInt32(obj["NumberOfCores"].ToString());
				}
				return result;
			}
		}

		public static int LogicalProcessors {
			get
			{
				// Comes from the runtime rather than WMI, so, unlike Cores, it is not taken from
				// the last processor instance alone.
				return Environment.ProcessorCount;
			}
		}

		public static bool PowerManagementSupported {
			get
			{
				bool result = false;
				foreach(var obj in searcher.Get())
				{
					// Convert.ToBoolean parses the text form, so it depends on ToString of the WMI
					// value yielding "True" or "False".
					result = Convert.ToBoolean(obj["PowerManagementSupported"].ToString());
				}
				return result;
			}
		}

		public static string Revision {
			get
			{
				string result = null;
				foreach(var obj in searcher.Get())
				{
					result = obj["Revision"].ToString();
				}
				return result;
			}
		}

		public static string Role {
			get
			{
				string result = null;
				foreach(var obj in searcher.Get())
				{
					result = obj["Role"].ToString();
				}
				return result;
			}
		}

		public static string SocketDesignation {
			get
			{
				string result = null;
				foreach(var obj in searcher.Get())
				{
					result = obj["SocketDesignation"].ToString();
				}
				return result;
			}
		}

		public static string Stepping {
			get
			{
				string result = null;
				foreach(var obj in searcher.Get())
				{
					result = obj["Stepping"].ToString();
				}
				return result;
			}
		}

		public static string SystemName {
			get
			{
				string result = null;
				foreach(var obj in searcher.Get())
				{
					result = obj["SystemName"].ToString();
				}
				return result;
			}
		}

		public static string UniqueID {
			get
			{
				string result = null;
				foreach(var obj in searcher.Get())
				{
					result = obj["UniqueId"].ToString();
				}
				return result;
			}
		}

		public static int UpgradeMethod {
			get
			{
				int result = 0;
				foreach(var obj in searcher.Get())
				{
					result = Convert.ToInt32(obj["UpgradeMethod"].ToString());
				}
				return result;
			}
		}

		public static bool VirtualizationFirmwareEnabled {
			get
			{
				bool result = false;
				foreach(var obj in searcher.Get())
				{
					result = Convert.ToBoolean(obj["VirtualizationFirmwareEnabled"].ToString());
				}
				return result;
			}
		}

		public static bool VMMonitorModeExtensions {
			get
			{
				bool result = false;
				foreach(var obj in searcher.Get())
				{
					result = Convert.ToBoolean(obj["VMMonitorModeExtensions"].ToString());
				}
				return result;
			}
		}

		public static string[] Temperature {
			get
			{
				List<string> result = new List<string>();
				// A local searcher against the root\WMI namespace shadows the shared
				// Win32_Processor field for this property only.
				ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSAcpi_ThermalZoneTemperature");
				try
				{
					foreach (var obj in searcher.Get())
					{
						// CurrentTemperature is in tenths of a kelvin. For example, 3000 gives
						// (3000 - 2731.5) / 10 = 26.85 °C, which is also shown as 300 K and 80.33
						// °F. Each thermal zone adds one entry.
						var temp = (double.Parse(obj["CurrentTemperature"].ToString()) - 2731.5) / 10;
						result.Add(temp + " °C (" + (temp + 273.15) + " K; " + (temp * 1.8 + 32) + " °F)");
					}
				}

				catch
				{
					// Any exception from the query or parsing appends one fixed message. Entries
					// added before the failure stay ahead of it in the array.
					result.Add("Nicht unterstützt");
				}
				return result.ToArray();
			}
		}

		/// <summary>
		/// Shared by every WMI getter except Temperature. It is created once when the type is
		/// initialized, but each Get call re-executes the query.
		/// </summary>
		private static ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_Processor");
	}
}
