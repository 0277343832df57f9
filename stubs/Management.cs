// Stand-in for the framework's System.Management (WMI), which Mono does not implement.
// It answers Win32_OperatingSystem with one object whose Caption is this machine's
// operating-system name, read from /etc/os-release; other classes give no objects.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            var objects = new List<ManagementObject>();
            if (Regex.IsMatch(query, @"\bFROM\s+Win32_OperatingSystem\b", RegexOptions.IgnoreCase))
            {
                objects.Add(new ManagementObject("Caption", OperatingSystemName()));
            }
            return new ManagementObjectCollection(objects);
        }

        private static string OperatingSystemName()
        {
            const string osRelease = "/etc/os-release";
            if (File.Exists(osRelease))
            {
                foreach (string line in File.ReadAllLines(osRelease))
                {
                    if (line.StartsWith("PRETTY_NAME="))
                    {
                        return line.Substring("PRETTY_NAME=".Length).Trim('"');
                    }
                }
            }
            return Environment.OSVersion.VersionString;
        }

        // Nothing is held open: the query is answered from a file read at once.
        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        internal ManagementObject(string name, object value)
        {
            properties[name] = value;
        }

        public object GetPropertyValue(string propertyName)
        {
            object value;
            // An unknown property name gives null in this stub, unlike System.Management, where
            // GetPropertyValue throws a ManagementException.
            return properties.TryGetValue(propertyName, out value) ? value : null;
        }
    }
}
