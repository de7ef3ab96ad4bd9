using System;
using System.IO;

namespace TweakAPI.Tests
{
    /// <summary>
    /// A temporary WMI repository that WMI_REPOSITORY names for the whole test run; each test class
    /// writes the instance files of its own WMI classes.
    /// </summary>
    public static class WmiRepository
    {
        private static readonly string Folder = Create();

        private static string Create()
        {
            string folder = Path.Combine(Path.GetTempPath(), "tweakapi-wmi-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("WMI_REPOSITORY", folder);
            return folder;
        }

        public static void Write(string scope, string className, params string[] lines)
        {
            string directory = Path.Combine(Folder, scope);
            Directory.CreateDirectory(directory);
            File.WriteAllLines(Path.Combine(directory, className + ".txt"), lines);
        }

        public static void Delete(string scope, string className)
        {
            File.Delete(Path.Combine(Folder, scope, className + ".txt"));
        }
    }
}
