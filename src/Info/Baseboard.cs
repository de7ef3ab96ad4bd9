/*
 * Collects motherboard descriptions from WMI into an array of value-type records, one per
 * Win32_BaseBoard instance. EnumerateBoards walks the baseboard results and copies each property
 * into a new record inside its own try block. It then adds the record to a list, and the list's
 * count picks the matching Win32_MotherboardDevice entry. A property that is missing or fails to
 * parse keeps its default: null for text, 0 for numbers and false for flags.
 */
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace TweakAPI.Info
{
    public struct Baseboard
    {
        public static Baseboard[] EnumerateBoards()
        {
            var boards = new List<Baseboard>();

            // baseboardSearcher gives the boards; the DeviceID of each comes from the
            // Win32_MotherboardDevice instance at the same position in motherboardDeviceSearcher's
            // results.
            foreach (ManagementObject obj in baseboardSearcher.Get())
            {
                // Each board gets a fresh struct, so values from one board never carry over to the
                // next.
                var board = new Baseboard();

                // Each try/catch stands alone. A null property makes ToString throw, and the catch
                // leaves only that field at its default while the remaining fields are still
                // filled.
                try
                {
                    board.Name = obj["Name"].ToString();
                }
                catch { }
                try
                {
                    // boards.Count is read before the Add below, so it equals this board's
                    // zero-based index: for the third board it is 2 and ElementAt(2) is used. The
                    // motherboard query runs again for each board. If it returns fewer entries
                    // than there are boards, ElementAt throws and DeviceID stays null.
                    board.DeviceID = motherboardDeviceSearcher.Get().Cast<ManagementObject>().ElementAt(boards.Count)["DeviceID"].ToString();
                }
                catch { }
                try
                {
                    // int.Parse works on the text form. A value with a decimal point, or one
                    // outside the int range, fails and leaves Depth at 0.
                    board.Depth = int.Parse(obj["Depth"].ToString());
                }
                catch { }
                try
                {
                    board.Height = int.Parse(obj["Height"].ToString());
                }
                catch { }
                try
                {
                    // bool.Parse accepts the "True" or "False" text that a WMI boolean turns into.
                    // Any other text leaves the flag false.
                    board.IsHostingBoard = bool.Parse(obj["HostingBoard"].ToString());
                }
                catch { }
                try
                {
                    board.IsHotSwappable = bool.Parse(obj["HotSwappable"].ToString());
                }
                catch { }
                try
                {
                    board.Manufacturer = obj["Manufacturer"].ToString();
                }
                catch { }
                try
                {
                    // Only a part number that is plain integer text fills this field. Any other
                    // text leaves it at 0.
                    board.PartNumber = int.Parse(obj["PartNumber"].ToString());
                }
                catch { }
                try
                {
                    board.PoweredOn = bool.Parse(obj["PoweredOn"].ToString());
                }
                catch { }
                try
                {
                    board.Product = obj["Product"].ToString();
                }
                catch { }
                try
                {
                    board.IsRemovable = bool.Parse(obj["Removable"].ToString());
                }
                catch { }
                try
                {
                    board.IsReplaceable = bool.Parse(obj["Replaceable"].ToString());
                }
                catch { }
                try
                {
                    board.RequiresDaughterBoard = bool.Parse(obj["RequiresDaughterBoard"].ToString());
                }
                catch { }
                try
                {
                    board.SerialNumber = obj["SerialNumber"].ToString();
                }
                catch { }
                try
                {
                    board.SKU = obj["SKU"].ToString();
                }
                catch { }
                try
                {
                    board.SlotLayout = obj["SlotLayout"].ToString();
                }
                catch { }
                try
                {
                    board.Version = obj["Version"].ToString();
                }
                catch { }
                try
                {
                    board.Weight = int.Parse(obj["Weight"].ToString());
                }
                catch { }
                try
                {
                    board.Width = int.Parse(obj["Width"].ToString());
                }
                catch { }

                // The board is added even if every property failed, so the array holds one entry
                // for each baseboard instance.
                boards.Add(board);
            }

            return boards.ToArray();
        }

        /// <summary>
        /// These auto-properties are filled only by EnumerateBoards. Because Baseboard is a struct,
        /// a copy taken from the returned array is independent of the array element.
        /// </summary>
        public string Name { get; set; }
        public string DeviceID { get; set; }
        public int Depth { get; set; }
        public int Height { get; set; }
        public bool IsHostingBoard { get; set; }
        public bool IsHotSwappable { get; set; }
        public string Manufacturer { get; set; }
        public int PartNumber { get; set; }
        public bool PoweredOn { get; set; }
        public string Product { get; set; }
        public bool IsRemovable { get; set; }
        public bool IsReplaceable { get; set; }
        public bool RequiresDaughterBoard { get; set; }
        public string SerialNumber { get; set; }
        public string SKU { get; set; }
        public string SlotLayout { get; set; }
        public string Version { get; set; }
        public int Weight { get; set; }
        public int Width { get; set; }

        /// <summary>
        /// motherboardDeviceSearcher gives each board's DeviceID, which Win32_BaseBoard does not
        /// have.
        /// </summary>
        private static ManagementObjectSearcher motherboardDeviceSearcher = new ManagementObjectSearcher("root\\CIMV2",
                                "SELECT * FROM Win32_MotherboardDevice");
        /// <summary>
        /// This searcher supplies every board property except DeviceID, and its results drive the
        /// loop in EnumerateBoards.
        /// </summary>
        private static ManagementObjectSearcher baseboardSearcher = new ManagementObjectSearcher("root\\CIMV2",
                                "SELECT * FROM Win32_BaseBoard");
    }
}
