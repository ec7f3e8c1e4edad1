/*
 * Checks the device layer against devices that are backed by files. Lines appended to a device's
 * file come back from getInput as events. A device whose file vanishes is marked failed and
 * skipped, until getDeviceList with true as its second argument finds the file again.
 */
using System.IO;
using System.Linq;
using SharpDX.DirectInput;
using Xunit;

namespace PriveZa.Tests
{
    public class DeviceLayerTests : Ui
    {
        [Fact]
        public void GetInputGivesAppendedInputsAndSkipsAFailedDeviceUntilARescanReopensIt()
        {
            Device("stick", 1, "stick", 2, 8, 1);
            Device("wheel", 2, "wheel", 2, 8, 0);
            DXclass.DXinitialize();

            Press("wheel", "Buttons3 128");
            Press("stick", "X 40000", "PointOfViewControllers0 9000");
            var events = DXclass.getInput(false);
            // The events come grouped by device, with the stick's events before the wheel's, even
            // though the wheel was pressed first.
            Assert.Equal(new[] { (DeviceGuid(1), JoystickOffset.X, 0, 40000), (DeviceGuid(1), JoystickOffset.PointOfViewControllers0, 32, 9000), (DeviceGuid(2), JoystickOffset.Buttons3, 51, 128) },
                events.Select(e => (e.GUID, e.Offset, e.RawOffset, e.Value)));
            Assert.Equal(new[] { "stick", "stick", "wheel" }, events.Select(e => e.DevName));
            Press("stick", "X 100", "X 130", "Buttons1 128", "X 400", "Y 5");
            // Only X values are expected here. Of those, 130 lies just 30 from the preceding 100
            // and is left out, while 400 is kept, with 50 passed as the third argument.
            Assert.Equal(new[] { 100, 400 }, DXclass.getInput(2, new[] { "X" }, 50).Select(e => e.Value));

            string stick = Path.Combine(Devices, "stick.txt");
            // Renaming the file makes the stick unreadable while the wheel goes on reporting.
            File.Move(stick, stick + ".off");
            Press("wheel", "Buttons3 0");
            Assert.Equal(new[] { DeviceGuid(2) }, DXclass.getInput(false).Select(e => e.GUID));
            var failed = DXclass.getDeviceList().Single(device => device.GUID == DeviceGuid(1));
            Assert.False(failed.OK);
            Assert.Null(DXclass.GetState(failed.joystick));
            // A rescan while the file is still missing keeps the stick failed, and it recovers
            // only on the rescan after the file is restored.
            Assert.False(DXclass.getDeviceList(0, true).Single(device => device.GUID == DeviceGuid(1)).OK);

            File.Move(stick + ".off", stick);
            Assert.True(DXclass.getDeviceList(0, true).Single(device => device.GUID == DeviceGuid(1)).OK);
            Press("stick", "Y 100");
            Assert.Equal(new[] { (DeviceGuid(1), JoystickOffset.Y, 100) }, DXclass.getInput(false).Select(e => (e.GUID, e.Offset, e.Value)));
        }
    }
}
