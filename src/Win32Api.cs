using System.Runtime.InteropServices;

namespace TweakAPI
{
    internal static class Win32Api
    {
        /// <summary>
        /// Sends an MCI command string to winmm.dll; returns true when the command succeeded.
        /// </summary>
        [DllImport("winmm.dll", CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool mciExecute(string command);
    }
}
