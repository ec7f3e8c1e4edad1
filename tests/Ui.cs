using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PriveZa.Tests
{
    /// <summary>
    /// Runs the program's windows on the test's own thread. The attached devices are files in a
    /// fresh DIRECTINPUT_DEVICES folder, inputs are lines appended to them, and every wait pumps
    /// messages until its condition holds or its deadline passes.
    /// </summary>
    public abstract class Ui : IDisposable
    {
        protected const string Board = @"\\?\hid#vid_04d8&pid_ed5a&col0";
        protected static readonly string SettingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PriveZa.ini");
        protected readonly string Devices = Path.Combine(Path.GetTempPath(), "PriveZa-" + Guid.NewGuid().ToString("N"));
        protected Form_GamePad Main;

        protected Ui()
        {
            Directory.CreateDirectory(Devices);
            Environment.SetEnvironmentVariable("DIRECTINPUT_DEVICES", Devices);
            File.Delete(SettingsFile);
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form != Main).ToList())
                Close(form);
            if (Main != null && !Main.IsDisposed)
                Close(Main);
            Directory.Delete(Devices, true);
        }

        protected static Guid DeviceGuid(int number)
        {
            return new Guid(number, 0, 0, new byte[8]);
        }

        /// <summary>
        /// The inputs given here are the state the device is in when it is opened.
        /// </summary>
        protected void Device(string name, int number, string path, int axes, int buttons, int povs, params string[] inputs)
        {
            string[] header = { "Name=" + name, "Guid=" + DeviceGuid(number), "VendorId=0x04D8", "ProductId=0xF4C3", "InterfacePath=" + path, "Axes=" + axes, "Buttons=" + buttons, "Povs=" + povs };
            File.WriteAllLines(Path.Combine(Devices, name + ".txt"), header.Concat(inputs));
        }

        /// <summary>
        /// The input board's collections col01 .. col05, their axes resting mid-travel.
        /// </summary>
        protected void BoardDevices(params int[] cols)
        {
            string[] axes = { "X 32767", "Y 32767", "Z 32767", "RotationX 32767", "RotationY 32767", "RotationZ 32767", "Sliders0 32767", "Sliders1 32767" };
            foreach (int col in cols.Length > 0 ? cols : new[] { 1, 2, 3, 4, 5 })
            {
                int count = col == 1 ? 8 : col == 2 ? 4 : 0;
                Device("col0" + col, col, Board + col + "#7&1&0", count, 32, col == 1 ? 2 : 0, axes.Take(count).ToArray());
            }
        }

        protected void Pedals(int axes)
        {
            Device("pedals", 9, @"\\?\hid#vid_0eb7&pid_1839#8&2&0", axes, 0, 0);
        }

        protected void Press(string device, params string[] inputs)
        {
            File.AppendAllText(Path.Combine(Devices, device + ".txt"), string.Concat(inputs.Select(input => input + "\n")));
        }

        protected void Start()
        {
            Main = new Form_GamePad();
            Main.Show();
            Application.DoEvents();
        }

        protected void Select(string device)
        {
            var list = Find<ListBox>(Main, "listDevices");
            list.SelectedIndex = list.Items.Cast<DXclass.DevProps>().ToList().FindIndex(item => item.name == device);
        }

        /// <summary>
        /// Clicks a button of the main window and returns the window of type T it opened.
        /// </summary>
        protected T OpenWith<T>(string button) where T : Form
        {
            Click(Main, button);
            T window = Open<T>();
            Assert.NotNull(window);
            return window;
        }

        protected static void Click(Control form, string button)
        {
            Find<Button>(form, button).PerformClick();
        }

        protected static T Find<T>(Control parent, string name) where T : Control
        {
            return parent.Controls.Find(name, true).OfType<T>().First();
        }

        protected static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().SingleOrDefault();
        }

        protected static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        protected static void WaitFor(Func<bool> done, string what = "the condition")
        {
            DateTime deadline = DateTime.Now.AddSeconds(10);
            while (!done())
            {
                Assert.True(DateTime.Now < deadline, "Timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Runs action and answers the modal window it opens from a timer: a MessageBox, whose
        /// text is returned, or with folder given the folder dialog, which then picks folder.
        /// </summary>
        protected static string Answer(Action action, DialogResult result = DialogResult.OK, string folder = null)
        {
            string text = null;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
                if (dialog == null)
                    return;
                timer.Stop();
                if (folder != null)
                    Field<FolderBrowserDialog>(dialog, "owner").SelectedPath = folder;
                else
                    text = Field<string>(dialog, "msgbox_text");
                dialog.DialogResult = result;
            };
            timer.Start();
            action();
            timer.Dispose();
            return text;
        }

        protected static void Close(Form form)
        {
            Answer(form.Close, DialogResult.Yes);
            WaitFor(() => form.IsDisposed, form.Name + " to close");
        }
    }
}
