// Stand-in for SharpDX.DirectInput: one attached game controller, read from its device file (see
// DirectInput.cs). Lines appended to the file while the program runs are read at the next Poll,
// GetBufferedData or GetCurrentState; a removed file detaches the device and these calls throw.
using System;
using System.Collections.Generic;

namespace SharpDX.DirectInput
{
    public class Capabilities
    {
        public int AxeCount { get; set; }
        public int ButtonCount { get; set; }
        public int PovCount { get; set; }
    }

    public class DeviceProperties
    {
        /// <summary>
        /// The most events held between two GetBufferedData calls; later ones are lost.
        /// </summary>
        public int BufferSize { get; set; }
        public string InterfacePath { get; set; }
        public string InstanceName { get; set; }
        public int ProductId { get; set; }
        public int VendorId { get; set; }
    }

    public struct JoystickUpdate
    {
        public JoystickOffset Offset { get; set; }
        public int RawOffset { get; set; }
        public int Sequence { get; set; }
        public int Timestamp { get; set; }
        public int Value { get; set; }
    }

    public class JoystickState
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Z { get; set; }
        public int RotationX { get; set; }
        public int RotationY { get; set; }
        public int RotationZ { get; set; }
        public int[] Sliders { get; } = new int[2];
        public int[] PointOfViewControllers { get; } = new int[4];
        public bool[] Buttons { get; } = new bool[128];
    }

    /// <summary>
    /// Each value is the byte offset of that input in the device's state, as RawOffset gives it.
    /// </summary>
    public enum JoystickOffset
    {
        X = 0, Y = 4, Z = 8, RotationX = 12, RotationY = 16, RotationZ = 20,
        Sliders0 = 24, Sliders1 = 28,
        PointOfViewControllers0 = 32, PointOfViewControllers1 = 36, PointOfViewControllers2 = 40, PointOfViewControllers3 = 44,
        Buttons0 = 48, Buttons1, Buttons2, Buttons3, Buttons4, Buttons5, Buttons6, Buttons7,
        Buttons8, Buttons9, Buttons10, Buttons11, Buttons12, Buttons13, Buttons14, Buttons15,
        Buttons16, Buttons17, Buttons18, Buttons19, Buttons20, Buttons21, Buttons22, Buttons23,
        Buttons24, Buttons25, Buttons26, Buttons27, Buttons28, Buttons29, Buttons30, Buttons31,
        Buttons32, Buttons33, Buttons34, Buttons35, Buttons36, Buttons37, Buttons38, Buttons39,
        Buttons40, Buttons41, Buttons42, Buttons43, Buttons44, Buttons45, Buttons46, Buttons47,
        Buttons48, Buttons49, Buttons50, Buttons51, Buttons52, Buttons53, Buttons54, Buttons55,
        Buttons56, Buttons57, Buttons58, Buttons59, Buttons60, Buttons61, Buttons62, Buttons63,
        Buttons64, Buttons65, Buttons66, Buttons67, Buttons68, Buttons69, Buttons70, Buttons71,
        Buttons72, Buttons73, Buttons74, Buttons75, Buttons76, Buttons77, Buttons78, Buttons79,
        Buttons80, Buttons81, Buttons82, Buttons83, Buttons84, Buttons85, Buttons86, Buttons87,
        Buttons88, Buttons89, Buttons90, Buttons91, Buttons92, Buttons93, Buttons94, Buttons95,
        Buttons96, Buttons97, Buttons98, Buttons99, Buttons100, Buttons101, Buttons102, Buttons103,
        Buttons104, Buttons105, Buttons106, Buttons107, Buttons108, Buttons109, Buttons110, Buttons111,
        Buttons112, Buttons113, Buttons114, Buttons115, Buttons116, Buttons117, Buttons118, Buttons119,
        Buttons120, Buttons121, Buttons122, Buttons123, Buttons124, Buttons125, Buttons126, Buttons127
    }

    public class Joystick
    {
        private readonly string file;
        /// <summary>
        /// The last value read for each input, indexed by its raw offset.
        /// </summary>
        private readonly int[] values = new int[176];
        private readonly List<JoystickUpdate> buffer = new List<JoystickUpdate>();
        private int linesRead;
        private int sequence;

        public Capabilities Capabilities { get; }
        public DeviceProperties Properties { get; }
        public DeviceInstance Information { get; }

        /// <summary>
        /// The inputs already in the file give the state the device starts in; only later lines
        /// are buffered as events.
        /// </summary>
        public Joystick(DirectInput directInput, Guid instanceGuid)
        {
            Dictionary<string, string> header = null;
            foreach (string deviceFile in DirectInput.DeviceFiles())
            {
                header = DirectInput.ReadHeader(deviceFile);
                if (header != null && new Guid(header["Guid"]) == instanceGuid)
                {
                    file = deviceFile;
                    break;
                }
            }
            if (file == null)
                throw new InvalidOperationException("No attached device has the instance GUID " + instanceGuid);

            Information = new DeviceInstance { InstanceGuid = instanceGuid, InstanceName = header["Name"] };
            Capabilities = new Capabilities { AxeCount = Number(header, "Axes"), ButtonCount = Number(header, "Buttons"), PovCount = Number(header, "Povs") };
            Properties = new DeviceProperties
            {
                InterfacePath = header.ContainsKey("InterfacePath") ? header["InterfacePath"] : "",
                InstanceName = header["Name"],
                ProductId = Number(header, "ProductId"),
                VendorId = Number(header, "VendorId")
            };
            ReadInputs(false);
        }

        private static int Number(Dictionary<string, string> header, string key)
        {
            string text;
            if (!header.TryGetValue(key, out text))
                return 0;
            return Convert.ToInt32(text, text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? 16 : 10);
        }

        /// <summary>
        /// Reads the complete lines added since the last read. A file with fewer lines than were
        /// read was put back anew, so it is read from its start.
        /// </summary>
        private void ReadInputs(bool buffered)
        {
            string[] lines = DirectInput.ReadLines(file);
            // The last line waits for its line end.
            int complete = lines.Length - 1;
            if (complete < linesRead)
                linesRead = 0;
            if (linesRead == 0)
            {
                Array.Clear(values, 0, values.Length);
                for (int pov = 0; pov < 4; pov++)
                    values[(int)JoystickOffset.PointOfViewControllers0 + pov * 4] = -1;
            }
            for (; linesRead < complete; linesRead++)
            {
                string[] parts = lines[linesRead].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                // Header lines and blank lines name no input.
                if (parts.Length != 2 || !Enum.IsDefined(typeof(JoystickOffset), parts[0]))
                    continue;
                var offset = (JoystickOffset)Enum.Parse(typeof(JoystickOffset), parts[0]);
                values[(int)offset] = int.Parse(parts[1]);
                if (buffered && buffer.Count < Properties.BufferSize)
                    buffer.Add(new JoystickUpdate { Offset = offset, RawOffset = (int)offset, Sequence = ++sequence, Timestamp = Environment.TickCount, Value = values[(int)offset] });
            }
        }

        public void Acquire()
        {
        }

        public void Poll()
        {
            lock (buffer)
                ReadInputs(true);
        }

        /// <summary>
        /// The events buffered since the last call, oldest first.
        /// </summary>
        public JoystickUpdate[] GetBufferedData()
        {
            lock (buffer)
            {
                ReadInputs(true);
                JoystickUpdate[] updates = buffer.ToArray();
                buffer.Clear();
                return updates;
            }
        }

        public void GetCurrentState(ref JoystickState state)
        {
            lock (buffer)
            {
                ReadInputs(true);
                state.X = values[0];
                state.Y = values[4];
                state.Z = values[8];
                state.RotationX = values[12];
                state.RotationY = values[16];
                state.RotationZ = values[20];
                for (int slider = 0; slider < 2; slider++)
                    state.Sliders[slider] = values[24 + slider * 4];
                for (int pov = 0; pov < 4; pov++)
                    state.PointOfViewControllers[pov] = values[32 + pov * 4];
                for (int button = 0; button < 128; button++)
                    state.Buttons[button] = values[48 + button] != 0;
            }
        }
    }
}
