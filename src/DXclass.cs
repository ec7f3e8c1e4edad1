/*
 * Keeps static lists of attached DirectInput devices and turns their buffered input into flat
 * Event records for callers. DXinitialize, or getDeviceList with update set, enumerates attached
 * game controllers and adds each usable one to the gaming list, already acquired with an input
 * buffer. The getInput overloads then call Input, which polls every device marked OK in the
 * requested class and copies each buffered entry into an Event. A device that throws while polling
 * is marked not OK through itemCopy and is skipped from then on until a later enumeration removes
 * and re-adds it. An optional offset-name filter and a per-axis minimum-change filter narrow the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SharpDX.DirectInput;

namespace PriveZa
{
    public class DXclass
    {
        /// <summary>
        /// One entry in a device list; OK decides whether Input polls the device, and it is the
        /// only field that itemCopy changes.
        /// </summary>
        public struct DevProps
        {
            public string name { get; set; }
            public Guid GUID { get; set; }
            public Joystick joystick { get; set; }
            public bool OK { get; set; }
        }

        /// <summary>
        /// One buffered input entry copied from DirectInput, tagged with the name and instance GUID
        /// of the device it came from.
        /// </summary>
        public struct Event
        {
            public string DevName { get; set; }
            public JoystickOffset Offset { get; set; }
            public int RawOffset { get; set; }
            public int Sequence { get; set; }
            public int Timestamp { get; set; }
            public int Value { get; set; }
            public Guid GUID { get; set; }
        }

        /// <summary>
        /// Shared by every static method; DXinit only ever adds entries to DevList_Gaming, so the
        /// other two lists hold only what is already in them.
        /// </summary>
        static IList<DevProps> DevList_KB = new List<DevProps>();
        static IList<DevProps> DevList_Gaming = new List<DevProps>();
        static IList<DevProps> DevList_Others = new List<DevProps>();

        // DeviceClass: 0=all, 1=keyboards, 2=gamepads and 3=others
        public static IList<DevProps> getDeviceList(int DeviceClass = 0, bool update = false)
        {
            // For class 0 the three lists are copied into this new list in keyboard, gaming, other
            // order, but for classes 1 to 3 the live static list itself is returned, so a caller
            // can change it. Any other class value gives an empty list.
            IList<DevProps> tmpList = new List<DevProps>();
            // Passing false keeps existing entries, so devices already marked OK keep their
            // Joystick objects and only new or failed devices are added again.
            if (update)
                DXinit(false);

            if (DeviceClass == 0)
            {
                foreach (var item in DevList_KB)
                    tmpList.Add(item);
                foreach (var item in DevList_Gaming)
                    tmpList.Add(item);
                foreach (var item in DevList_Others)
                    tmpList.Add(item);
            }
            else if (DeviceClass == 1)
                tmpList = DevList_KB;
            else if (DeviceClass == 2)
                tmpList = DevList_Gaming;
            else if (DeviceClass == 3)
                tmpList = DevList_Others;
            return tmpList;
        }
        public static void DXinitialize()
        {
            DXinit();
        }

        /// <summary>
        /// List elements are structs, and a property cannot be set on a copy returned by the
        /// indexer, so the entry is rebuilt with the new OK flag and put back at the same index.
        /// Class values other than 1 to 3 do nothing.
        /// </summary>
        private static void itemCopy(int DeviceClass, int idx, bool active)
        {
            DevProps tmpItem = new DevProps();
            if (DeviceClass == 1)
            {
                tmpItem.GUID = DevList_KB[idx].GUID;
                tmpItem.joystick = DevList_KB[idx].joystick;
                tmpItem.name = DevList_KB[idx].name;
                tmpItem.OK = active;

                DevList_KB.RemoveAt(idx);
                DevList_KB.Insert(idx, tmpItem);
            }
            else if (DeviceClass == 2)
            {
                tmpItem.GUID = DevList_Gaming[idx].GUID;
                tmpItem.joystick = DevList_Gaming[idx].joystick;
                tmpItem.name = DevList_Gaming[idx].name;
                tmpItem.OK = active;

                DevList_Gaming.RemoveAt(idx);
                DevList_Gaming.Insert(idx, tmpItem);
            }
            else if (DeviceClass == 3)
            {
                tmpItem.GUID = DevList_Others[idx].GUID;
                tmpItem.joystick = DevList_Others[idx].joystick;
                tmpItem.name = DevList_Others[idx].name;
                tmpItem.OK = active;

                DevList_Others.RemoveAt(idx);
                DevList_Others.Insert(idx, tmpItem);
            }
        }
        /// <summary>
        /// Creates a new DirectInput object on each call and looks only at attached game-control
        /// devices.
        /// </summary>
        private static void DXinit(bool clearList = true)
        {
            if (clearList)
            {
                DevList_Gaming.Clear();
                DevList_KB.Clear();
                DevList_Others.Clear();
            }
            DevProps tmpItem = new DevProps();
            DirectInput directInput = new DirectInput();
            Guid joystickGuid = Guid.Empty;
            bool found;
            Joystick joystick;

            // Devices with an empty instance GUID are skipped.
            foreach (var deviceInstance in directInput.GetDevices(SharpDX.DirectInput.DeviceClass.GameControl, DeviceEnumerationFlags.AttachedOnly))
            {
                joystickGuid = deviceInstance.InstanceGuid;
                if (joystickGuid != Guid.Empty)
                {
                    found = false;
                    // An existing entry that is OK is kept as is; a failed one is removed so that
                    // it is opened again below. The break leaves the loop at once, so removing
                    // inside it does not disturb the indexing.
                    for (int i = 0; i < DevList_Gaming.Count; i++)
                    {
                        if (DevList_Gaming[i].GUID == joystickGuid)
                        {
                            if (DevList_Gaming[i].OK)
                                found = true;
                            else
                                DevList_Gaming.RemoveAt(i);
                            break;
                        }
                    }
                    if (!found)
                    {
                        joystick = new Joystick(directInput, joystickGuid);
                        // tmpItem is reused across devices, but as a struct it is copied when
                        // added, so earlier entries are not changed.
                        tmpItem.joystick = joystick;
                        int axeCnt = joystick.Capabilities.AxeCount;
                        int buttonCnt = joystick.Capabilities.ButtonCount;
                        int povCnt = joystick.Capabilities.PovCount;
                        // Devices that report no axes, no buttons and no POVs are opened but never
                        // added.
                        if ((axeCnt > 0) || (buttonCnt > 0) || (povCnt > 0))
                        {
                            // The buffer is sized before Acquire, because Input reads from it with
                            // GetBufferedData.
                            joystick.Properties.BufferSize = 256;
                            joystick.Acquire();
                            var devInstance = joystick.Information;
                            tmpItem.name = devInstance.InstanceName;
                            tmpItem.GUID = joystickGuid;
                            tmpItem.OK = true;
                            DevList_Gaming.Add(tmpItem);
                        }
                    }
                }
            }
        }

        // DeviceClass: 0=all, 1=keyboards, 2=gamepads and 3=others
        public static IList<Event> getInput(int DeviceClass, string[] OffsetFilter = null, int MinChangeFilter = 0, bool NextInput = false)
        {
            // With NextInput set, the events from this first poll are dropped and only those
            // buffered after it are returned.
            IList<Event> evt = Input(DeviceClass, OffsetFilter);
            if (NextInput)
            {
                evt = Input(DeviceClass, OffsetFilter);
            }
            if (MinChangeFilter > 0)
            {
                // Applied after the offset filter, so only events that passed it update the stored
                // last axis values.
                evt = evt.Where(e => AxisMoved(e, MinChangeFilter)).ToList();
            }
            return evt;
        }

        /// <summary>
        /// Last kept value per device GUID and axis offset, shared by every getInput call that uses
        /// MinChangeFilter.
        /// </summary>
        static IDictionary<Tuple<Guid, JoystickOffset>, int> LastAxisValues = new Dictionary<Tuple<Guid, JoystickOffset>, int>();

        /// <summary>
        /// Axis offsets lie below the POVs. An axis event is kept when it moved at least MinChange
        /// from the last value kept for that axis of that device; buttons and POVs are always kept.
        /// </summary>
        private static bool AxisMoved(Event e, int MinChange)
        {
            if (e.Offset >= JoystickOffset.PointOfViewControllers0)
                return true;
            // For example, with MinChange 100 and a stored 500, a value of 550 differs by 50 and
            // is dropped while 500 stays stored; a later 620 differs by 120, is kept and stored.
            // The first event for a key is always kept.
            var key = Tuple.Create(e.GUID, e.Offset);
            int last;
            if (LastAxisValues.TryGetValue(key, out last) && Math.Abs(e.Value - last) < MinChange)
                return false;
            LastAxisValues[key] = e.Value;
            return true;
        }

        // DeviceClass: 0=all input devices
        public static IList<Event> getInput(bool NextInput = false)
        {
            // Same as getInput(0) with no filters; NextInput again drops the first batch of
            // events.
            IList<Event> evt = Input(0, null);
            if (NextInput)
            {
                evt = Input(0, null);
            }
            return evt;
        }
        /// <summary>
        /// Each class is read only when DeviceClass matches it or is 0, in keyboard, gaming, other
        /// order, so events are grouped by device and not by timestamp.
        /// </summary>
        private static IList<Event> Input(int DeviceClass, string[] OffsetFilter)
        {
            IList<Event> evt = new List<Event>();
            if ((DeviceClass == 1) || (DeviceClass == 0))
            {
                for (int id = 0; id < DevList_KB.Count; id++)
                {
                    // Devices marked not OK are skipped without being polled.
                    if (DevList_KB[id].OK)
                    {
                        try
                        {
                            // Poll comes before GetBufferedData so that the device's latest data
                            // is in the buffer before it is read.
                            DevList_KB[id].joystick.Poll();
                            foreach (var bufferedData in DevList_KB[id].joystick.GetBufferedData())
                            {
                                Event tmpEvent = new Event();
                                tmpEvent.DevName = DevList_KB[id].name;
                                tmpEvent.GUID = DevList_KB[id].GUID;
                                tmpEvent.Offset = bufferedData.Offset;
                                tmpEvent.RawOffset = bufferedData.RawOffset;
                                tmpEvent.Sequence = bufferedData.Sequence;
                                tmpEvent.Timestamp = bufferedData.Timestamp;
                                tmpEvent.Value = bufferedData.Value;
                                evt.Add(tmpEvent);

                                if (!DevList_KB[id].OK)
                                    itemCopy(1, id, true);
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception from polling or reading marks the device not OK, but
                            // events already added from it stay in the result.
                            if (DevList_KB[id].OK)
                                itemCopy(1, id, false);
                        }
                    }
                }
            }
            if ((DeviceClass == 2) || (DeviceClass == 0))
            {
                for (int id = 0; id < DevList_Gaming.Count; id++)
                {
                    if (DevList_Gaming[id].OK)
                    {
                        try
                        {
                            // Same steps as for keyboards, with class 2 passed to itemCopy.
                            DevList_Gaming[id].joystick.Poll();
                            foreach (var bufferedData in DevList_Gaming[id].joystick.GetBufferedData())
                            {
                                Event tmpEvent = new Event();
                                tmpEvent.DevName = DevList_Gaming[id].name;
                                tmpEvent.GUID = DevList_Gaming[id].GUID;
                                tmpEvent.Offset = bufferedData.Offset;
                                tmpEvent.RawOffset = bufferedData.RawOffset;
                                tmpEvent.Sequence = bufferedData.Sequence;
                                tmpEvent.Timestamp = bufferedData.Timestamp;
                                tmpEvent.Value = bufferedData.Value;
                                evt.Add(tmpEvent);

                                if (!DevList_Gaming[id].OK)
                                    itemCopy(2, id, true);
                            }
                        }
                        catch (Exception)
                        {
                            // Only entries already marked OK reach this catch, so the device is
                            // always switched to not OK here.
                            itemCopy(2, id, false);
                        }
                    }
                }
            }
            if ((DeviceClass == 3) || (DeviceClass == 0))
            {
                for (int id = 0; id < DevList_Others.Count; id++)
                {
                    if (DevList_Others[id].OK)
                    {
                        try
                        {
                            // Same steps as for keyboards, with class 3 passed to itemCopy.
                            DevList_Others[id].joystick.Poll();
                            foreach (var bufferedData in DevList_Others[id].joystick.GetBufferedData())
                            {
                                Event tmpEvent = new Event();
                                tmpEvent.DevName = DevList_Others[id].name;
                                tmpEvent.GUID = DevList_Others[id].GUID;
                                tmpEvent.Offset = bufferedData.Offset;
                                tmpEvent.RawOffset = bufferedData.RawOffset;
                                tmpEvent.Sequence = bufferedData.Sequence;
                                tmpEvent.Timestamp = bufferedData.Timestamp;
                                tmpEvent.Value = bufferedData.Value;
                                evt.Add(tmpEvent);

                                if (!DevList_Others[id].OK)
                                    itemCopy(3, id, true);
                            }
                        }
                        catch (Exception)
                        {
                            if (DevList_Others[id].OK)
                                itemCopy(3, id, false);
                        }
                    }
                }
            }
            // OffsetFilter holds offset names such as "X" or "Buttons3"; null keeps every event.
            if (OffsetFilter != null)
            {
                // Offsets are matched by enum name, case-sensitive, and an empty filter array
                // drops every event.
                evt = evt.Where(e => OffsetFilter.Contains(e.Offset.ToString())).ToList();
            }
            return evt;
        }

        /// <summary>
        /// Reads the current state directly, without the buffer that Input uses; any exception from
        /// the read gives null, not a partly filled state.
        /// </summary>
        public static JoystickState GetState(Joystick joystick)
        {
            JoystickState state = new JoystickState();
            try
            {
                joystick.GetCurrentState(ref state);
            }
            catch (Exception)
            {
                return null;
            }
            return state;
        }

    }
}
