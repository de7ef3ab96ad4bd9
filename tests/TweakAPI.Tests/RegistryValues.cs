using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace TweakAPI.Tests
{
    /// <summary>
    /// Creates a registry key for a test and deletes, on Dispose, every value the test set in it.
    /// </summary>
    public sealed class RegistryValues : IDisposable
    {
        private readonly RegistryKey key;
        private readonly List<string> names = new List<string>();

        public RegistryValues(RegistryKey root, string path)
        {
            key = root.CreateSubKey(path);
        }

        public void Set(string name, object value, RegistryValueKind kind = RegistryValueKind.String)
        {
            names.Add(name);
            key.SetValue(name, value, kind);
        }

        public object Get(string name)
        {
            return key.GetValue(name);
        }

        public void Delete(string name)
        {
            names.Add(name);
            key.DeleteValue(name, false);
        }

        public void Dispose()
        {
            foreach (string name in names)
            {
                key.DeleteValue(name, false);
            }

            key.Close();
        }
    }
}
