/*
 * Checks that EnumerateBoards returns one Baseboard per Win32_BaseBoard instance, in file order.
 * Each board is paired with the Win32_MotherboardDevice instance at the same position for its
 * DeviceID.
 */
using TweakAPI.Info;
using Xunit;

namespace TweakAPI.Tests
{
    public class BaseboardTests
    {
        [Fact]
        public void EnumerateBoardsReadsEveryWin32BaseBoard()
        {
            // The empty line separates the two instances in the written file.
            WmiRepository.Write("root/CIMV2", "Win32_BaseBoard",
                "Manufacturer=Test Boards",
                "Product=TB-1",
                "PartNumber=1234",
                "HostingBoard=True",
                "Replaceable=True",
                "",
                "Manufacturer=Test Boards",
                "Product=TB-2",
                "PartNumber=X12",
                "HostingBoard=False",
                "Replaceable=False");
            // Two device instances, one per board, so the positional pairing can be checked.
            WmiRepository.Write("root/CIMV2", "Win32_MotherboardDevice", "DeviceID=Motherboard 1", "", "DeviceID=Motherboard 2");

            Baseboard[] boards = Baseboard.EnumerateBoards();

            Assert.Equal(2, boards.Length);
            Assert.Equal("Test Boards", boards[0].Manufacturer);
            Assert.Equal("TB-1", boards[0].Product);
            Assert.Equal(1234, boards[0].PartNumber);
            Assert.True(boards[0].IsHostingBoard);
            Assert.True(boards[0].IsReplaceable);
            Assert.Equal("Motherboard 1", boards[0].DeviceID);
            Assert.Equal("TB-2", boards[1].Product);
            // PartNumber X12 is not a number, and the test expects it to read as 0 instead of
            // failing.
            Assert.Equal(0, boards[1].PartNumber);
            Assert.False(boards[1].IsHostingBoard);
            Assert.False(boards[1].IsReplaceable);
            Assert.Equal("Motherboard 2", boards[1].DeviceID);
        }
    }
}
