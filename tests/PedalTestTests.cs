/*
 * Tests the pedal test window's CSV writing and connection display. Each test opens the window on
 * a pedals device, waits for a worker mode, and picks the save folder through the answered folder
 * dialog. It then appends inputs and reads back every CSV file under Folder. Messages raised on
 * the worker's thread are closed from here by WorkerMessage.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PriveZa.Tests
{
    public class PedalTestTests : Ui
    {
        /// <summary>
        /// The folder sits inside Devices, so Dispose deletes it with the device files.
        /// </summary>
        private string Folder => Path.Combine(Devices, "csv");

        private PedalTest OpenPedalTest(int axes)
        {
            // The folder must exist before the folder dialog picks it.
            Directory.CreateDirectory(Folder);
            Pedals(axes);
            Start();
            Select("pedals");
            var window = OpenWith<PedalTest>("btnPedalTest");
            WaitForMode(window, "EventDriven");
            return window;
        }

        /// <summary>
        /// A worker sets CurrMode only once it runs, and Start Writing does nothing before that.
        /// </summary>
        private static void WaitForMode(PedalTest window, string mode)
        {
            WaitFor(() => Field<object>(window, "CurrMode").ToString() == mode, mode + " mode");
        }

        /// <summary>
        /// The workers show their messages on their own thread, where no timer of this thread
        /// reaches them, so the message is waited for here and closed from this thread.
        /// </summary>
        private static string WorkerMessage()
        {
            Form box = null;
            WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal)) != null, "a message");
            string text = Field<string>(box, "msgbox_text");
            // Setting DialogResult on the modal form is what closes it.
            box.DialogResult = DialogResult.OK;
            WaitFor(() => !box.Visible, "the message to close");
            return text;
        }

        private string[][] CsvFiles()
        {
            // Files are sorted by path, so files[0] is the first file written, and subfolders are
            // searched too.
            return Directory.GetFiles(Folder, "*.csv", SearchOption.AllDirectories).OrderBy(file => file).Select(File.ReadAllLines).ToArray();
        }

        [Fact]
        public void EventModeWritesCsvFilesOfTheChosenLengthWithTheCalibrationHeader()
        {
            // Written before Start so that the header picks up axis 0's dead zone 50..60 and
            // calibration 100..65000.
            File.WriteAllLines(SettingsFile, new[] { "Pedal0=100,65000,50,60" });
            var window = OpenPedalTest(3);
            Find<ComboBox>(window, "comboBoxSeperator").SelectedIndex = 0;
            Find<ComboBox>(window, "comboBoxLines").SelectedIndex = 0;
            Find<CheckBox>(window, "checkBoxClutch").Checked = false;

            Answer(() => Click(window, "buttonStartWriting"), DialogResult.OK, Folder);
            Assert.True(window.isWriting());
            // Closing Main while writing is refused with a message, and Main stays open.
            Assert.Equal("Stop Writing to File first!", Answer(Main.Close));
            Assert.False(Main.IsDisposed);

            Press("pedals", Enumerable.Range(1, 60).Select(value => "X " + value * 1000).ToArray());
            WaitFor(() => CsvFiles().Length == 1);
            Press("pedals", "Y 500");
            WaitFor(() => Field<int>(window, "CurrBrakeVal") == 500);
            Click(window, "buttonStartWriting");
            Assert.False(window.isWriting());

            var files = CsvFiles();
            Assert.Equal(2, files.Length);
            // Final adds the dead zone to the calibration: 100 + 50 = 150 and 65000 − 60 = 64940,
            // giving a range of 64790. The Y axis keeps 0..65535.
            Assert.Equal(new[] { "v1.1,,Low,High,Range,Low,High,Range,", "", "DeadZone,,50,60,,0,0,,", "Calibration,,100,65000,64900,0,65535,65535,", "Final,,150,64940,64790,0,65535,65535,", "", "TimeStamp,Diff_TS,Throttle_(X),%_Win_(X),%_Sensor_(X),Brake_(Y),%_Win_(Y),%_Sensor_(Y),", "" },
                files[0].Take(8));
            // Eight header lines, then the 60 rows that fill the first file at line-count choice
            // 0.
            Assert.Equal(60, files[0].Length - 8);
            Assert.Equal("1000", files[0][8].Split(',')[2]);
            // Stopping writes the remaining Y row into a second file, with the brake value in
            // field 5 and the throttle fields empty.
            Assert.Equal(new[] { "", "", "", "500" }, files[1][8].Split(',').Skip(2).Take(4));
        }

        [Fact]
        public void AFailedWriteIsReportedOnceAndItsRowsAreNotCarriedIntoTheNextSession()
        {
            var window = OpenPedalTest(3);
            Find<ComboBox>(window, "comboBoxLines").SelectedIndex = 0;
            // The first pass picks a path other than Folder and expects some other message. The
            // second pass picks Folder, which is deleted below, so it expects the
            // missing-directory message. Only one message per pass is waited for.
            foreach (string folder in new[] { "/proc", Folder })
            {
                Answer(() => Click(window, "buttonStartWriting"), DialogResult.OK, folder);
                Directory.Delete(Folder, true);
                Press("pedals", Enumerable.Range(1, 60).Select(value => "X " + value).ToArray());
                Assert.Equal(folder == Folder, WorkerMessage() == "Couldn't find Saving Directory!");
                // The worker must go on reading values after the failure without showing a second
                // message.
                foreach (int value in new[] { 777, 778 })
                {
                    Press("pedals", "X " + value);
                    WaitFor(() => Field<int>(window, "CurrThrottleVal") == value, "the worker to go on");
                }
                Click(window, "buttonStartWriting");
                Assert.False(window.isWriting());
                Directory.CreateDirectory(Folder);
            }

            Answer(() => Click(window, "buttonStartWriting"), DialogResult.OK, Folder);
            Press("pedals", "Y 500");
            WaitFor(() => Field<int>(window, "CurrBrakeVal") == 500);
            Click(window, "buttonStartWriting");
            // Only the single row written after the failures may appear, and with the default
            // separator the fields are split on ';'.
            Assert.Equal(new[] { "500" }, CsvFiles().Single().Skip(8).Select(row => row.Split(';')[5]));
        }

        [Fact]
        public void PollingModeWritesOneRowPerPoll()
        {
            var window = OpenPedalTest(3);
            Press("pedals", "X 1234", "Z 4321");
            // X and Z are pressed before switching, so each poll sees the same state.
            Find<RadioButton>(window, "radioButtonPulling").Checked = true;
            WaitFor(() => Field<int>(window, "CurrThrottleVal") == 1234);
            WaitForMode(window, "Polling");

            Answer(() => Click(window, "buttonStartWriting"), DialogResult.OK, Folder);
            WaitFor(() => Field<System.Collections.Generic.List<string>>(window, "Pullevents").Count >= 5);
            Click(window, "buttonStartWriting");

            // The polling header is one line shorter, so the rows start after seven lines.
            string[] rows = CsvFiles().Single().Skip(7).ToArray();
            Assert.True(rows.Length >= 5);
            // Fields 1, 4, 7 and 10 of each row hold X 1234, Y 0, Z 4321 and an empty field.
            Assert.All(rows, row => Assert.Equal(new[] { "1234", "0", "4321", "" }, row.Split(';').Where((field, i) => i % 3 == 1)));
        }

        [Fact]
        public void BarsSayNotConnectedWithoutTheClutchOrThePedalDevice()
        {
            // The 2-axis brakes device is added beside the 3-axis pedals.
            Device("brakes", 10, "brakes", 2, 0, 0);
            var window = OpenPedalTest(3);
            WaitFor(() => Field<bool>(window, "isClutchConnected"));

            string pedals = Path.Combine(Devices, "pedals.txt");
            File.Move(pedals, pedals + ".off");
            // With the pedals file gone, the window must flag the device as disconnected and the
            // clutch as not connected. After the file returns, it must read new values again.
            WaitFor(() => Field<bool>(window, "disconnected") && !Field<bool>(window, "isClutchConnected"));
            File.Move(pedals + ".off", pedals);
            WaitFor(() => !Field<bool>(window, "disconnected"));
            Press("pedals", "X 5000");
            WaitFor(() => Field<int>(window, "CurrThrottleVal") == 5000);

            Close(window);
            Select("brakes");
            window = OpenWith<PedalTest>("btnPedalTest");
            // With brakes selected, Main reports no clutch.
            Assert.False(Main.isClutchConnected());
        }
    }
}
