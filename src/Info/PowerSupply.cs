/*
 * Reports AC power state and battery charge from the Windows Forms PowerStatus, mapping the power
 * line state into the library's own enum with a separate charging case.
 */
using System.Windows.Forms;
using PowerLineStatus = TweakAPI.Helper.PowerLineStatus;

namespace TweakAPI.Info
{
    public static class PowerSupply
    {
        public static PowerLineStatus PowerLineStatus
        {
            get
            {
                PowerStatus powerStatus = SystemInformation.PowerStatus;
                PowerLineStatus powerLineStatus = PowerLineStatus.Unknown;

                // BatteryLifePercent is a fraction. While online, 0.85 gives 85, which is below
                // 100, so the result is IsBeingCharged. A value of 1.0 gives 100 and falls through
                // to Online.
                if (powerStatus.PowerLineStatus == System.Windows.Forms.PowerLineStatus.Online
                    && powerStatus.BatteryLifePercent * 100 < 100)
                {
                    powerLineStatus = PowerLineStatus.IsBeingCharged;
                }
                else if (powerStatus.PowerLineStatus == System.Windows.Forms.PowerLineStatus.Online)
                {
                    powerLineStatus = PowerLineStatus.Online;
                }
                else if (powerStatus.PowerLineStatus == System.Windows.Forms.PowerLineStatus.Offline)
                {
                    powerLineStatus = PowerLineStatus.Offline;
                }
                else
                {
                    powerLineStatus = PowerLineStatus.Unknown;
                }

                return powerLineStatus;
            }
        }

        public static int Charge
        {
            // The cast truncates, so 0.857 becomes 85.
            get { return (int)(SystemInformation.PowerStatus.BatteryLifePercent * 100); }
        }
    }
}
