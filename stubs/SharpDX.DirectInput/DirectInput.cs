// Stand-in for SharpDX.DirectInput. DirectInput needs Windows and real game controllers, so this
// reads the attached controllers from text files instead: each *.txt file in the folder named by
// the environment variable DIRECTINPUT_DEVICES is one attached game controller. A file starts
// with Key=Value lines (Name, Guid, VendorId, ProductId, InterfacePath, Axes, Buttons, Povs) and
// every later line is one input, "<JoystickOffset name> <value>", such as "Buttons3 128".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SharpDX.DirectInput
{
    public enum DeviceClass
    {
        GameControl = 4
    }

    public enum DeviceEnumerationFlags
    {
        AttachedOnly = 1
    }

    public class DeviceInstance
    {
        public Guid InstanceGuid { get; set; }
        public string InstanceName { get; set; }
    }

    public class DirectInput
    {
        /// <summary>
        /// Every device file in the folder is an attached game controller, so both arguments only
        /// name what is listed anyway.
        /// </summary>
        public IList<DeviceInstance> GetDevices(DeviceClass deviceClass, DeviceEnumerationFlags enumerationFlags)
        {
            var devices = new List<DeviceInstance>();
            foreach (string file in DeviceFiles())
            {
                Dictionary<string, string> header = ReadHeader(file);
                if (header != null)
                    devices.Add(new DeviceInstance { InstanceGuid = new Guid(header["Guid"]), InstanceName = header["Name"] });
            }
            return devices;
        }

        internal static IEnumerable<string> DeviceFiles()
        {
            string folder = Environment.GetEnvironmentVariable("DIRECTINPUT_DEVICES");
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return new string[0];
            return Directory.GetFiles(folder, "*.txt").OrderBy(file => file);
        }

        /// <summary>
        /// The Key=Value lines at the top of a device file, or null when the file is gone.
        /// </summary>
        internal static Dictionary<string, string> ReadHeader(string file)
        {
            var header = new Dictionary<string, string>();
            try
            {
                foreach (string line in ReadLines(file))
                {
                    int equals = line.IndexOf('=');
                    if (equals < 0)
                        break;
                    header[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                }
            }
            catch (IOException)
            {
                return null;
            }
            return header;
        }

        /// <summary>
        /// The file's lines, read while others may append to it. The last one has no line end
        /// yet when a write is still under way.
        /// </summary>
        internal static string[] ReadLines(string file)
        {
            using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                return reader.ReadToEnd().Split('\n');
        }
    }
}
