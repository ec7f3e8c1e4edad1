/*
 * Drives the input test windows against the board's collections and one plain device. The tests
 * check which window opens, how its controls are laid out, and which button slots light up and get
 * logged. The tick-box test then walks the test rules in a fixed order. It presses real inputs,
 * waits until the polling worker has seen each one, and then checks the boxes, the encoder colours
 * and the pass/fail label.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PriveZa.Tests
{
    public class InputTestWindowTests : Ui
    {
        [Fact]
        public void Board2WindowLightsAndLogsOnlyItsOwnButtons()
        {
            BoardDevices();
            Start();
            Select("col02");
            var window = OpenWith<IXNENORInputTest>("btnInputTest");
            Assert.True(Main.isOpen_InputForm2);
            // The four track bars match the four axes that BoardDevices gives col02.
            Assert.Equal(4, window.Controls.OfType<TrackBar>().Count());

            // Inputs are appended only once runworker is true, so the worker is already running
            // when they arrive.
            WaitFor(() => Field<bool>(window, "runworker"));
            Press("col01", "Buttons2 128");
            Press("col02", "Buttons4 5");
            var log = Find<TextBox>(window, "textBox1");
            WaitFor(() => log.Text.Contains("Buttons4"));
            // A value of 5 is logged zero-padded as 005.
            Assert.Contains("Buttons4        :       005     |", log.Text);
            Assert.True(Field<bool[]>(window, "Buttons_On")[4]);
            // Col01's press must not show up in the col02 window.
            Assert.DoesNotContain("Buttons2", log.Text);

            Close(window);
            Assert.False(Main.isOpen_InputForm2);
        }

        [Fact]
        public void AnyOtherDeviceOpensAsBoard1WithEachOfItsButtonsInsideTheGroup()
        {
            // The pad is neither col01 nor col02, and it still opens the first board window.
            Device("pad", 9, "pad", 2, 8, 0);
            Start();
            Select("pad");
            var window = OpenWith<IXNENORInputTest>("btnInputTest");

            Assert.True(Main.isOpen_InputForm);
            // The group box must be more than 28 pixels wider than its rightmost button location,
            // so that every button fits inside it.
            Assert.True(Find<GroupBox>(window, "groupBox1").Width > Field<Point[]>(window, "Button_locations").Max(p => p.X) + 28);
        }

        [Fact]
        public void FullWindowShowsCollection2Button17InSlot66()
        {
            BoardDevices();
            Start();
            var window = OpenWith<IXNENORInputTestFull>("btnFullInputTest");
            Assert.True(Main.isOpen_InputForm);

            // Buttons16 is the seventeenth button of col02, and it is expected to light slot 66 of
            // the full window.
            Press("col02", "Buttons16 128");
            var log = Find<TextBox>(window, "textBox1");
            WaitFor(() => log.Text.Contains("1 (Button 66)        :       True"));
            Assert.True(Field<bool[]>(window, "Buttons_On")[66]);
            Assert.True(Find<GroupBox>(window, "groupBox1").Width > Field<Point[]>(window, "Button_locations").Max(p => p.X) + 28);
        }

        [Fact]
        public void TickBoxesFollowTheTestRules()
        {
            BoardDevices();
            Start();
            var window = OpenWith<IXNENORInputTestFullTickBoxes>("btnTickBoxes");
            // These arrays are read once, so the waits below see only changes the window makes
            // inside these same arrays.
            bool[] on = Field<bool[]>(window, "Buttons_On");
            int[] pov = Field<int[]>(window, "POV_Value");
            int[] axes = Field<int[]>(window, "ax_values");
            CheckBox Box(string name) => Find<CheckBox>(window, name);
            // Holds inputs until a poll has seen them, then releases them until one has seen that.
            void Hold(string device, params int[] buttons)
            {
                Press(device, buttons.Select(b => "Buttons" + b + " 128").ToArray());
                // A col03 button b is looked up at index b + 46 of Buttons_On.
                WaitFor(() => buttons.All(b => on[b + (device == "col03" ? 46 : 0)]));
                Press(device, buttons.Select(b => "Buttons" + b + " 0").ToArray());
                WaitFor(() => !buttons.Any(b => on[b + (device == "col03" ? 46 : 0)]));
            }
            // Moves the first hat to value, waits until a poll has seen it, then centres it with
            // -1 and waits again.
            void Hat(int value)
            {
                Press("col01", "PointOfViewControllers0 " + value);
                WaitFor(() => pov[0] == value);
                Press("col01", "PointOfViewControllers0 -1");
                WaitFor(() => pov[0] == -1);
            }

            Hold("col01", 2);
            // Button index 2 ticks the box named CB_Button_3.
            Assert.True(Box("CB_Button_3").Checked);
            Press("col01", "X 1000");
            WaitFor(() => Box("Analog_1").Checked);
            // X goes back to rest so that the axis does not stay off-centre for the later checks.
            Press("col01", "X 32767");
            WaitFor(() => axes[0] == 32767);

            Hold("col01", 5, 6);
            // Holding buttons 5 and 6 together must tick neither of their boxes.
            Assert.False(Box("CB_Button_6").Checked || Box("CB_Button_7").Checked);
            Hold("col01", 13, 25);
            Hold("col01", 14, 26);
            // The pairs 13 with 25 and 14 with 26 are expected to tick CB_Button_14, 15, 22 and
            // 23, while CB_Button_26 and 27 stay clear.
            Assert.True(new[] { "CB_Button_14", "CB_Button_23", "CB_Button_15", "CB_Button_22" }.All(name => Box(name).Checked));
            Assert.False(Box("CB_Button_26").Checked || Box("CB_Button_27").Checked);

            // Four holds of col03 button 0 and five of button 1 must tick both encoder boxes, with
            // Encoder_1 green and Encoder_2 gray.
            for (int detent = 0; detent < 4; detent++)
                Hold("col03", 0);
            for (int detent = 0; detent < 5; detent++)
                Hold("col03", 1);
            Assert.True(Box("Encoder_1").Checked && Box("Encoder_2").Checked);
            Assert.Equal(new[] { Color.Green, Color.Gray }, new[] { Box("Encoder_1").BackColor, Box("Encoder_2").BackColor });

            // Hat_2 stays clear after 9000 alone, and Hat_4 stays clear after 0 then 27000. All
            // four hat boxes tick only after the later run of 9000, 18000 and 27000, so the order
            // of these calls matters.
            Hat(9000);
            Assert.False(Box("Hat_2").Checked);
            Hat(0);
            Hat(27000);
            Assert.False(Box("Hat_4").Checked);
            Hat(9000);
            Hat(18000);
            Hat(27000);
            Assert.True(Enumerable.Range(1, 4).All(hat => Box("Hat_" + hat).Checked));
            Press("col01", "PointOfViewControllers1 18000");
            WaitFor(() => pov[1] == 18000, "the second hat");
            Press("col01", "PointOfViewControllers1 -1");
            WaitFor(() => pov[1] == -1);

            var result = Find<Label>(window, "label2");
            // Every box is ticked by hand, and the col03 button 18 press must then give Failed!.
            foreach (var box in Find<GroupBox>(window, "groupBox3").Controls.OfType<CheckBox>())
                box.Checked = true;
            Hold("col03", 18);
            WaitFor(() => result.Text == "Failed!");

            // Col01 button 0 returns the label to Testing... and leaves only CB_Button_1 ticked.
            // After every box is ticked again, the same col03 press gives Passed!.
            Hold("col01", 0);
            WaitFor(() => result.Text == "Testing...");
            Assert.Equal(new[] { "CB_Button_1" }, Find<GroupBox>(window, "groupBox3").Controls.OfType<CheckBox>().Where(box => box.Checked).Select(box => box.Name));
            foreach (var box in Find<GroupBox>(window, "groupBox3").Controls.OfType<CheckBox>())
                box.Checked = true;
            Hold("col03", 18);
            WaitFor(() => result.Text == "Passed!");

            // Button1 resets the label and clears every box in the group.
            Click(window, "button1");
            Assert.Equal("Testing...", result.Text);
            Assert.DoesNotContain(Find<GroupBox>(window, "groupBox3").Controls.OfType<CheckBox>(), box => box.Checked);
        }
    }
}
