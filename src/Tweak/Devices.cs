	/*
	 * Exposes two Explorer registry settings as boolean properties and opens or closes the optical
	 * drive door through MCI string commands. Each getter opens its key read-only, parses the
	 * stored value, closes the key in a finally block, and returns a default when the key or value
	 * is missing or cannot be parsed. Each setter writes a DWORD that the matching getter reads
	 * back as the same boolean.
	 */
	namespace TweakAPI.Tweak
	{
		using Microsoft.Win32;

		public static class Devices
		{
			#region DriveLetterFirst
			public static bool DriveLetterFirst
			{
				get
				{
					int value = 0;

					var Key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer", RegistryKeyPermissionCheck.ReadSubTree);
					if (Key == null) return false;

					try
					{
						// A missing value makes GetValue return null, so ToString throws and the
						// catch returns false.
						value = int.Parse(Key.GetValue("ShowDriveLetterFirst").ToString());
					}
					catch
					{
						return false;
					}
					finally
					{
						Key.Close();
					}

					// Only 4 counts as true; a stored 0 or 2 reads as false.
					if (value == 4) return true;

					return false;
				}
				set
				{
					RegistryKey Key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer", RegistryKeyPermissionCheck.ReadWriteSubTree);
					// Writes 4 for true and 0 for false, the values the getter checks.
					if (value) Key.SetValue("ShowDriveLetterFirst", 4, RegistryValueKind.DWord);
					else Key.SetValue("ShowDriveLetterFirst", 0, RegistryValueKind.DWord);
					Key.Close();
				}
			}
			#endregion

			#region DiskSpaceCheck
			public static bool DiskSpaceCheck
			{
				get
				{
					int value = 0;

					var Key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", RegistryKeyPermissionCheck.ReadSubTree);
					// When the key is absent the property reads true, the same as a stored 0.
					if (Key == null) return true;

					try
					{
						value = int.Parse(Key.GetValue("NoLowDiskSpaceChecks").ToString());
					}
					catch
					{
						return true;
					}
					finally
					{
						Key.Close();
					}

					// The stored flag is inverted: 0 reads as true, and 1 reads as false.
					if (value == 0) return true;

					return false;
				}
				set
				{
					RegistryKey Key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", RegistryKeyPermissionCheck.ReadWriteSubTree);
					// Stores 0 for true and 1 for false, matching the getter's inversion.
					if (value) Key.SetValue("NoLowDiskSpaceChecks", 0, RegistryValueKind.DWord);
					else Key.SetValue("NoLowDiskSpaceChecks", 1, RegistryValueKind.DWord);
					Key.Close();
				}
			}
			#endregion

			#region Optical Drive
			public static void OpenOpticalDrive()
			{
				// Passes an MCI command string that targets the CDAudio device.
				Win32Api.mciExecute("Set CDAudio door open");
			}

			public static void CloseOpticalDrive()
			{
				Win32Api.mciExecute("Set CDAudio door closed");
			}
			#endregion
		}
	}
