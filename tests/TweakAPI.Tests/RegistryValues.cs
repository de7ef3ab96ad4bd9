using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace TweakAPI.Tests
{
    /// <summary>
    /// Creates a registry key for a test and deletes, on Dispose, every value the test set in it.
    /// The key is opened anew for each step, as Mono's registry voids every open key of a path
    /// once the library closes its own.
    /// </summary>
    public sealed class RegistryValues : IDisposable
    {
        private readonly RegistryKey root;
        private readonly string path;
        private readonly List<string> names = new List<string>();

        public RegistryValues(RegistryKey root, string path)
        {
            this.root = root;
            this.path = path;
        }

        public void Set(string name, object value, RegistryValueKind kind = RegistryValueKind.String)
        {
            names.Add(name);
            using (RegistryKey key = root.CreateSubKey(path))
            {
                key.SetValue(name, value, kind);
            }
        }

        public object Get(string name)
        {
            using (RegistryKey key = root.CreateSubKey(path))
            {
                return key.GetValue(name);
            }
        }

        public void Delete(string name)
        {
            names.Add(name);
            using (RegistryKey key = root.CreateSubKey(path))
            {
                key.DeleteValue(name, false);
            }
        }

        public void Dispose()
        {
            using (RegistryKey key = root.CreateSubKey(path))
            {
                foreach (string name in names)
                {
                    key.DeleteValue(name, false);
                }
            }
        }
    }
}
