// Stand-in for WMI (System.Management), which works only on Windows. It holds just the members
// that CReg calls and answers its three classes from this machine: Win32_Processor from
// /proc/cpuinfo, Win32_DiskDrive from /sys/block/*/device/model and
// Win32_NetworkAdapterConfiguration from System.Net.NetworkInformation.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace System.Management
{
    public class ManagementClass
    {
        private readonly string className;

        public ManagementClass(string path)
        {
            className = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            switch (className)
            {
                case "Win32_Processor":
                    return new ManagementObjectCollection(new[] { Processor() });
                case "Win32_DiskDrive":
                    return new ManagementObjectCollection(DiskDrives());
                case "Win32_NetworkAdapterConfiguration":
                    return new ManagementObjectCollection(NetworkAdapters());
                default:
                    // Any other class name throws NotSupportedException here, while WMI reports an
                    // unknown class with a ManagementException.
                    throw new NotSupportedException(className);
            }
        }

        // The lines of the first processor in /proc/cpuinfo that identify it, on x86 and on Arm.
        private static ManagementObject Processor()
        {
            string[] keys = { "vendor_id", "cpu family", "model", "stepping",
                "CPU implementer", "CPU architecture", "CPU variant", "CPU part", "CPU revision" };
            var parts = new List<string>();
            foreach (string line in File.ReadLines("/proc/cpuinfo").TakeWhile(l => l.Trim().Length > 0))
            {
                int colon = line.IndexOf(':');
                if (colon > 0 && keys.Contains(line.Substring(0, colon).Trim()))
                {
                    parts.Add(line.Substring(colon + 1).Trim());
                }
            }
            return new ManagementObject("ProcessorId", string.Join("-", parts));
        }

        private static IEnumerable<ManagementObject> DiskDrives()
        {
            foreach (string dir in Directory.GetDirectories("/sys/block"))
            {
                string model = Path.Combine(dir, "device", "model");
                if (File.Exists(model))
                {
                    yield return new ManagementObject("Model", File.ReadAllText(model).Trim());
                }
            }
        }

        // Like WMI, it lists no loopback adapter.
        private static IEnumerable<ManagementObject> NetworkAdapters()
        {
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    continue;
                }
                bool ipEnabled = adapter.OperationalStatus == OperationalStatus.Up
                    && adapter.GetIPProperties().UnicastAddresses.Count > 0;
                string mac = string.Join(":", adapter.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
                yield return new ManagementObject("IPEnabled", ipEnabled, "MacAddress", mac);
            }
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(IEnumerable<ManagementObject> objects)
        {
            this.objects = objects.ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementObject : IDisposable
    {
        public Dictionary<string, PropertyData> Properties { get; } = new Dictionary<string, PropertyData>();

        internal ManagementObject(params object[] namesAndValues)
        {
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                Properties[(string)namesAndValues[i]] = new PropertyData(namesAndValues[i + 1]);
            }
        }

        public object this[string propertyName]
        {
            // A property that was never added throws KeyNotFoundException from the dictionary
            // here, where WMI throws a ManagementException.
            get { return Properties[propertyName].Value; }
        }

        /// <summary>
        /// Does nothing in this stub, whereas WMI's Dispose releases the underlying WMI object.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class PropertyData
    {
        internal PropertyData(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }
}
