/*
 * Checks the main window: the device list, the message each button shows when it cannot open, that
 * no window opens twice, and that pedal settings are saved to the settings file, read back on
 * restart and restored when a calibration is cancelled.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PriveZa.Tests
{
    public class MainWindowTests : Ui
    {
        [Fact]
        public void ListsTheDevicesAndEachButtonOpensItsWindow()
        {
            BoardDevices();
            Pedals(3);
            Start();

            var list = Find<ListBox>(Main, "listDevices");
            // The list holds the five board collections, then the pedals.
            Assert.Equal(new[] { "col01", "col02", "col03", "col04", "col05", "pedals" }, list.Items.Cast<DXclass.DevProps>().Select(device => device.name));

            // With no device selected, each button only shows a message, and Main stays the only
            // open form.
            Assert.Equal("No Device Selected!", Answer(() => Click(Main, "btnInputTest")));
            Answer(() => Click(Main, "btnPedalCalibration"));
            Answer(() => Click(Main, "btnPedalTest"));
            Assert.Equal(new Form[] { Main }, Application.OpenForms.Cast<Form>());

            Select("col01");
            Close(OpenWith<IXNENORInputTest>("btnInputTest"));
            Close(OpenWith<IXNENORInputTestFull>("btnFullInputTest"));
            Close(OpenWith<IXNENORInputTestFullTickBoxes>("btnTickBoxes"));
            Close(OpenWith<CalibrateAnalogs>("btnCalibrateAnalogs"));
            Select("pedals");
            Close(OpenWith<PedalCalibration>("btnPedalCalibration"));
            Close(OpenWith<PedalTest>("btnPedalTest"));
        }

        [Fact]
        public void OpensNoSecondWindowAndNoneForAMissingCollection()
        {
            // Col03 is left out, so the full test has a collection to miss.
            BoardDevices(1, 2, 4, 5);
            Pedals(3);
            Start();

            Select("col02");
            OpenWith<IXNENORInputTest>("btnInputTest");
            Click(Main, "btnInputTest");
            Select("pedals");
            OpenWith<PedalTest>("btnPedalTest");
            Click(Main, "btnPedalTest");
            OpenWith<PedalCalibration>("btnPedalCalibration");
            Click(Main, "btnPedalCalibration");
            // Main plus the three first openings make four forms, because each second click opened
            // nothing.
            Assert.Equal(4, Application.OpenForms.Count);

            Assert.Equal("Input board collection col03 is not connected!", Answer(() => Click(Main, "btnFullInputTest")));
            Assert.Null(Open<IXNENORInputTestFull>());
        }

        [Fact]
        public void PedalSettingsSurviveARestartAndACancelledCalibrationRevertsToThem()
        {
            Pedals(3);
            Start();
            // With no settings file, axis 1 defaults to the full 0..65535 range with no dead zone,
            // and there is no clutch byte point.
            Assert.Equal(new[] { 0, 65535, 0, 0 }, new[] { Main.AxeProperties[1].CalLo, Main.AxeProperties[1].CalHi, Main.AxeProperties[1].DeadZoneLo, Main.AxeProperties[1].DeadZoneHi });
            Assert.Null(Main.ClutchBytePoint);

            Main.SendPedalCalMin(1, 1000);
            Main.SendPedalCalMax(1, 64000);
            Main.ClutchBytePoint = new BytePointRange { Lo = 20000, Hi = 30000 };
            Main.SavePedalSettings();
            Close(Main);
            // A hand-written line adds dead zones 700 and 800 to axis 2, and the next start reads
            // it alongside the saved values.
            File.AppendAllText(SettingsFile, "Pedal2=0,65535,700,800\n");
            Start();
            Assert.Equal(new[] { 1000, 64000, 20000, 30000, 700, 800 }, new[] { Main.AxeProperties[1].CalLo, Main.AxeProperties[1].CalHi, Main.ClutchBytePoint.Lo, Main.ClutchBytePoint.Hi, Main.AxeProperties[2].DeadZoneLo, Main.AxeProperties[2].DeadZoneHi });

            Select("pedals");
            Find<ComboBox>(Main, "comboPedalAxe").SelectedIndex = 2;
            var calibration = OpenWith<PedalCalibration>("btnPedalCalibration");
            // Opening calibration puts axis 1 back to 0 and 65535 while the window is open.
            Assert.Equal(new[] { 0, 65535 }, new[] { Main.AxeProperties[1].CalLo, Main.AxeProperties[1].CalHi });
            // Answering No keeps the window open, and Yes closes it and restores 1000 and 64000.
            Answer(calibration.Close, DialogResult.No);
            Assert.False(calibration.IsDisposed);
            Answer(calibration.Close, DialogResult.Yes);
            Assert.True(calibration.IsDisposed);
            Assert.Equal(new[] { 1000, 64000 }, new[] { Main.AxeProperties[1].CalLo, Main.AxeProperties[1].CalHi });
        }
    }
}
