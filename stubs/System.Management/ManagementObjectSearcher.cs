// A stand-in for WMI: answers "SELECT * FROM <Class>" from the instance file
// <WMI_REPOSITORY>/<scope>/<Class>.txt, where the scope's backslashes are folder separators.
// Instances are separated by blank lines; each line is Property=Value, and {a,b,c} is a string array.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private static readonly Regex SelectAll = new Regex(@"^\s*SELECT\s+\*\s+FROM\s+(\w+)\s*$", RegexOptions.IgnoreCase);

        private readonly string scope;
        private readonly string query;

        public ManagementObjectSearcher(string scope, string query)
        {
            this.scope = scope;
            this.query = query;
        }

        /// <summary>
        /// Reads the class's instance file again on every call; throws when WMI_REPOSITORY is
        /// unset or the class has no file, as WMI does for a class it does not have.
        /// </summary>
        public IEnumerable<ManagementObject> Get()
        {
            string repository = Environment.GetEnvironmentVariable("WMI_REPOSITORY");
            if (repository == null)
            {
                throw new InvalidOperationException("WMI_REPOSITORY names no instance repository.");
            }

            Match match = SelectAll.Match(query);
            if (!match.Success)
            {
                throw new ArgumentException("Only SELECT * FROM <Class> is answered: " + query);
            }

            string file = Path.Combine(repository, scope.Replace('\\', Path.DirectorySeparatorChar), match.Groups[1].Value + ".txt");
            var instances = new List<ManagementObject>();
            var properties = new Dictionary<string, object>();

            // The blank line added at the end closes the last instance.
            foreach (string line in File.ReadAllLines(file).Concat(new[] { "" }))
            {
                if (line.Trim().Length == 0)
                {
                    if (properties.Count > 0)
                    {
                        instances.Add(new ManagementObject(properties));
                        properties = new Dictionary<string, object>();
                    }

                    continue;
                }

                int split = line.IndexOf('=');
                string value = line.Substring(split + 1);
                properties[line.Substring(0, split)] = value.StartsWith("{") && value.EndsWith("}")
                    ? (object)value.Substring(1, value.Length - 2).Split(',')
                    : value;
            }

            return instances;
        }
    }
}
