// Stand-in for WMI (System.Management), which these hosts lack. Every caller runs
// "SELECT * FROM Win32_PnpEntity WHERE ConfigManagerErrorCode = 0" and keeps the names that contain
// "(COM"; the query is therefore not parsed. Get() returns one working Plug and Play entity per
// serial port present: each entry named COM<number> (a file, or a symlink such as COM5 -> /dev/pts/3)
// in the current working directory, which is where SerialPort opens PortName "COM<number>". Its
// Name is "<device name> (COM<number>)", the device name being the first line of the sidecar file
// COM<number>.name that the port's device stand-in writes beside it, else "Serial Port".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            SortedDictionary<int, ManagementObject> ports = new SortedDictionary<int, ManagementObject>();
            string directory = Directory.GetCurrentDirectory();
            foreach (string path in Directory.GetFileSystemEntries(directory, "COM*"))
            {
                string port = Path.GetFileName(path);
                int number;
                // Only COM<number> exactly (no leading zeros), and no directories.
                if (!int.TryParse(port.Substring(3), NumberStyles.None, CultureInfo.InvariantCulture, out number) ||
                    port != "COM" + number.ToString(CultureInfo.InvariantCulture) || !File.Exists(path))
                {
                    continue;
                }
                string deviceName = "";
                string sidecar = Path.Combine(directory, port + ".name");
                if (File.Exists(sidecar))
                {
                    using (StreamReader reader = new StreamReader(sidecar))
                    {
                        deviceName = (reader.ReadLine() ?? "").Trim();
                    }
                }
                if (deviceName == "") deviceName = "Serial Port";
                ports[number] = new ManagementObject(deviceName + " (" + port + ")");
            }
            return new ManagementObjectCollection(new List<ManagementObject>(ports.Values));
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return this.objects.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        private readonly string name;

        internal ManagementObject(string name)
        {
            this.name = name;
        }

        // Callers read only "Name"; any other property reads as absent (null).
        public object GetPropertyValue(string propertyName)
        {
            return propertyName == "Name" ? this.name : null;
        }
    }
}
