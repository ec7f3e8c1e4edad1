using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PriveZa.Tests
{
    public class CalibrationTests : Ui
    {
        [Fact]
        public void AnalogCalibrationSendsTheFullRangeThenTheConfirmedMinAndMax()
        {
            BoardDevices();
            Start();
            var window = OpenWith<CalibrateAnalogs>("btnCalibrateAnalogs");
            var start = window.Controls.Find("0", true).OfType<Button>().Single();
            var min = Find<Label>(window, "Lbl_Min_0");
            var max = Find<Label>(window, "Lbl_Max_0");
            Press("col01", "Sliders0 1234");
            // The wait checks that Slider0 reaches slot 6 of ax_values.
            WaitFor(() => Field<int[]>(window, "ax_values")[6] == 1234, "Slider0 in its own slot");

            // Start sends the full 0..65535 range, which the main window saves at once.
            start.PerformClick();
            Assert.Contains("Analog0=0,65535", File.ReadAllLines(SettingsFile));
            Press("col01", "X 1000");
            WaitFor(() => min.Text == "1000");
            Press("col01", "X 60000");
            WaitFor(() => max.Text == "60000");
            start.PerformClick();
            // The second click turns Start into Confirm and restarts both labels from the current
            // reading, 60000. Later moves widen them again from there.
            Assert.Equal(new[] { "Confirm", "60000", "60000" }, new[] { start.Text, min.Text, max.Text });
            Press("col01", "X 2000");
            WaitFor(() => min.Text == "2000");
            start.PerformClick();

            Assert.Equal("Start", start.Text);
            // Only the confirmed pair, 2000 and 60000, reaches the main window and the file.
            Assert.Equal(new[] { 2000, 60000 }, new[] { Field<int[]>(Main, "AnalogCalMin")[0], Field<int[]>(Main, "AnalogCalMax")[0] });
            Assert.Contains("Analog0=2000,60000", File.ReadAllLines(SettingsFile));
        }

        [Fact]
        public void PedalCalibrationRefusesAnUnmovedPedalAndClosesAfterTheBrakeWithoutAClutch()
        {
            // Two axes, so these pedals have no clutch.
            Pedals(2);
            Start();
            Select("pedals");
            Find<ComboBox>(Main, "comboPedalAxe").SelectedIndex = 3;
            Click(Main, "btnPedalCalibration");
            // Asking for the clutch alone on such pedals closes the window before it is shown.
            Assert.Null(Open<PedalCalibration>());
            Find<ComboBox>(Main, "comboPedalAxe").SelectedIndex = 0;
            var window = OpenWith<PedalCalibration>("btnPedalCalibration");
            var axe = Find<Label>(window, "lblAxe");

            // Done needs movement. No reading at all, and then a single reading of 3000, are both
            // refused, and the stage stays on the throttle.
            Assert.Equal("Didn't Move Pedal!", Answer(() => Click(window, "btnDone")));
            Press("pedals", "X 3000");
            WaitFor(() => Field<int?>(window, "Hi") == 3000);
            Assert.Equal("Didn't Move Pedal Enough!", Answer(() => Click(window, "btnDone")));
            Assert.Equal("Throttle", axe.Text);

            Press("pedals", "X 62000");
            WaitFor(() => Field<int?>(window, "Hi") == 62000);
            Click(window, "btnDone");
            Assert.Equal("Brake", axe.Text);
            Press("pedals", "Y 1000", "Y 64000");
            WaitFor(() => Field<int?>(window, "Lo") == 1000 && Field<int?>(window, "Hi") == 64000);
            // All pedals goes throttle then brake, and with no clutch it closes after the brake.
            Click(window, "btnDone");

            Assert.True(window.IsDisposed);
            Assert.False(Main.isOpen_PedalCalF);
            Assert.Equal(new[] { 3000, 62000, 1000, 64000 }, new[] { Main.AxeProperties[0].CalLo, Main.AxeProperties[0].CalHi, Main.AxeProperties[1].CalLo, Main.AxeProperties[1].CalHi });
            // Each pedal's span runs from its lowest to its highest reading, and the dead zones
            // stay 0.
            Assert.Equal(new[] { "Pedal0=3000,62000,0,0", "Pedal1=1000,64000,0,0" }, File.ReadAllLines(SettingsFile).Take(2));
        }

        [Fact]
        public void ClutchCalibrationOrdersItsTwoBitePoints()
        {
            Pedals(3);
            Start();
            Select("pedals");
            Find<ComboBox>(Main, "comboPedalAxe").SelectedIndex = 3;
            var window = OpenWith<PedalCalibration>("btnPedalCalibration");
            Assert.Equal("Clutch", Find<Label>(window, "lblAxe").Text);

            Press("pedals", "Z 500", "Z 65000");
            WaitFor(() => Field<int?>(window, "Hi") == 65000);
            Click(window, "btnDone");
            Assert.Equal("BytePoint 1", Find<Label>(window, "lblStage").Text);
            Press("pedals", "Z 30000");
            WaitFor(() => Field<int>(window, "Curr_val") == 30000);
            Click(window, "btnDone");
            Assert.Equal("BytePoint 2", Find<Label>(window, "lblStage").Text);
            Press("pedals", "Z 20000");
            WaitFor(() => Field<int>(window, "Curr_val") == 20000);
            Click(window, "btnDone");

            Assert.True(window.IsDisposed);
            // The bite points were taken as 30000 then 20000 and are stored in order, Lo 20000 and
            // Hi 30000.
            Assert.Equal(new[] { 500, 65000, 20000, 30000 }, new[] { Main.AxeProperties[2].CalLo, Main.AxeProperties[2].CalHi, Main.ClutchBytePoint.Lo, Main.ClutchBytePoint.Hi });
            Assert.Contains("ClutchBytePoint=20000,30000", File.ReadAllLines(SettingsFile));
        }
    }
}
