using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SharpDX.DirectInput;

namespace PriveZa
{
    /// <summary>
    /// The clutch bite point, as two raw clutch readings with Lo not above Hi.
    /// </summary>
    public class BytePointRange
    {
        public int Lo;
        public int Hi;
    }

    /// <summary>
    /// Calibration of one pedal axis. PedalTest maps readings into CalLo + DeadZoneLo ..
    /// CalHi - DeadZoneHi.
    /// </summary>
    public struct AxeProperty
    {
        public int CalLo;
        public int CalHi;
        public int DeadZoneLo;
        public int DeadZoneHi;
    }

    /// <summary>
    /// Main window: lists the attached game controllers, opens the test and calibration windows
    /// for them and keeps the pedal and analog settings.
    /// </summary>
    public class Form_GamePad : Form
    {
        // Set and cleared by the windows themselves, so no second window opens for the same
        // board collection or pedal set.
        public bool isOpen_InputForm;
        public bool isOpen_InputForm2;
        public bool isOpen_InputForm3;
        public bool isOpen_InputForm4;
        public bool isOpen_InputForm5;
        public bool isOpen_PedalCalF;
        public bool isOpen_PedalTestForm;

        /// <summary>
        /// Indexed by RawOffset / 4: 0 throttle (X), 1 brake (Y), 2 clutch (Z).
        /// </summary>
        public AxeProperty[] AxeProperties = new AxeProperty[3];
        /// <summary>
        /// Null until a bite point is calibrated or loaded.
        /// </summary>
        public BytePointRange ClutchBytePoint;

        /// <summary>
        /// The board's 12 analog axes: 0-7 on collection col01 and 8-11 on col02.
        /// </summary>
        private readonly int[] AnalogCalMin = new int[12];
        private readonly int[] AnalogCalMax = new int[12];

        /// <summary>
        /// The program's folder, where the build puts Images/ and the settings file is kept.
        /// </summary>
        private static readonly string installPath = AppDomain.CurrentDomain.BaseDirectory;
        private readonly string SettingsFile = Path.Combine(installPath, "PriveZa.ini");

        /// <summary>
        /// The device the pedal windows were opened for.
        /// </summary>
        private Guid PedalGuid;
        private bool PedalConnected;
        private PedalTest PedalTestForm;
        private PedalCalibration PedalCalForm;

        private IContainer components;
        private Label label1;
        private ListBox listDevices;
        private Button btnInputTest;
        private Button btnFullInputTest;
        private Button btnTickBoxes;
        private Button btnCalibrateAnalogs;
        private ComboBox comboPedalAxe;
        private Button btnPedalCalibration;
        private Button btnPedalTest;
        private Timer timerDevices;

        public Form_GamePad()
        {
            InitializeComponent();

            // Each item's Value goes to PedalCalibration: 0 calibrates all pedals in turn, and 1
            // to 3 a single pedal, one above its AxeProperties index.
            string[] pedals = { "All pedals", "Throttle", "Brake", "Clutch" };
            for (int i = 0; i < pedals.Length; i++)
                comboPedalAxe.Items.Add(new ComboboxItem { text = pedals[i], Value = i });
            comboPedalAxe.SelectedIndex = 0;

            // Settings load first so AxeProperties and the bite point hold saved values before any
            // window reads them. DXinitialize must run before the first device list is read.
            LoadSettings();
            DXclass.DXinitialize();
            ShowDevices(DXclass.getDeviceList());
            timerDevices.Start();
        }

        #region Settings
        public void SendPedalCalMin(int axis, int value)
        {
            // Held in memory only. SavePedalSettings writes it, and ReConnectPedals throws it away
            // by reloading the file.
            AxeProperties[axis].CalLo = value;
        }

        public void SendPedalCalMax(int axis, int value)
        {
            AxeProperties[axis].CalHi = value;
        }

        /// <summary>
        /// The analog values share the settings file and are written at once.
        /// </summary>
        public void SendAnalogCalMin(int index, int value)
        {
            AnalogCalMin[index] = value;
            SavePedalSettings();
        }

        public void SendAnalogCalMax(int index, int value)
        {
            AnalogCalMax[index] = value;
            SavePedalSettings();
        }

        /// <summary>
        /// Rewrites the whole file with one key=values line each, e.g. "Pedal1=1000,64000,0,0" or
        /// "Analog0=2000,60000". Every save writes everything, so an analog save also stores pedal
        /// values sent but not yet saved.
        /// </summary>
        public void SavePedalSettings()
        {
            var lines = new List<string>();
            for (int axis = 0; axis < AxeProperties.Length; axis++)
                lines.Add("Pedal" + axis + "=" + AxeProperties[axis].CalLo + "," + AxeProperties[axis].CalHi + "," + AxeProperties[axis].DeadZoneLo + "," + AxeProperties[axis].DeadZoneHi);
            // No line is written while it is null, so a reload leaves the bite point null too.
            if (ClutchBytePoint != null)
                lines.Add("ClutchBytePoint=" + ClutchBytePoint.Lo + "," + ClutchBytePoint.Hi);
            for (int index = 0; index < 12; index++)
                lines.Add("Analog" + index + "=" + AnalogCalMin[index] + "," + AnalogCalMax[index]);
            File.WriteAllLines(SettingsFile, lines);
        }

        /// <summary>
        /// Without a settings file every axis spans 0..65535 with no dead zones and no bite point.
        /// </summary>
        private void LoadSettings()
        {
            // Defaults are set first, so keys absent from the file keep them and a reload drops
            // values not yet saved.
            for (int axis = 0; axis < AxeProperties.Length; axis++)
                AxeProperties[axis] = new AxeProperty { CalLo = 0, CalHi = 65535 };
            ClutchBytePoint = null;
            for (int index = 0; index < 12; index++)
            {
                AnalogCalMin[index] = 0;
                AnalogCalMax[index] = 65535;
            }
            if (!File.Exists(SettingsFile))
                return;

            // Each line must read key=comma-separated integers. A line without '=' or with a
            // non-number throws out of here, and at startup out of the constructor.
            foreach (string line in File.ReadAllLines(SettingsFile))
            {
                string[] pair = line.Split('=');
                int[] values = Array.ConvertAll(pair[1].Split(','), int.Parse);
                // The digits after the prefix are the index: "Pedal2" sets AxeProperties[2] and
                // "Analog11" sets slot 11. A key that appears twice takes its last line.
                if (pair[0].StartsWith("Pedal"))
                    AxeProperties[int.Parse(pair[0].Substring(5))] = new AxeProperty { CalLo = values[0], CalHi = values[1], DeadZoneLo = values[2], DeadZoneHi = values[3] };
                else if (pair[0] == "ClutchBytePoint")
                    ClutchBytePoint = new BytePointRange { Lo = values[0], Hi = values[1] };
                else if (pair[0].StartsWith("Analog"))
                {
                    AnalogCalMin[int.Parse(pair[0].Substring(6))] = values[0];
                    AnalogCalMax[int.Parse(pair[0].Substring(6))] = values[1];
                }
            }
        }

        /// <summary>
        /// Drops what was sent since the last save and rescans the devices.
        /// </summary>
        public void ReConnectPedals()
        {
            LoadSettings();
            DXclass.getDeviceList(0, true);
        }
        #endregion

        #region Devices
        private void ShowDevices(IList<DXclass.DevProps> devices)
        {
            // The list is rebuilt every tick with fresh entries, so the selection is carried over
            // by GUID. A device that vanished loses it.
            Guid selected = listDevices.SelectedItem == null ? Guid.Empty : ((DXclass.DevProps)listDevices.SelectedItem).GUID;
            // One redraw per rebuild instead of one per item.
            listDevices.BeginUpdate();
            listDevices.Items.Clear();
            foreach (var device in devices)
            {
                listDevices.Items.Add(device);
                if (device.GUID == selected)
                    listDevices.SelectedIndex = listDevices.Items.Count - 1;
            }
            listDevices.EndUpdate();
        }

        /// <summary>
        /// The pedal device counts as connected while its entry is OK and it can be read.
        /// </summary>
        private bool PedalDevice(out DXclass.DevProps pedal)
        {
            // pedal is overwritten for each device. On false it holds an empty entry whose
            // joystick is not to be used.
            foreach (var device in DXclass.getDeviceList())
            {
                pedal = device;
                if (device.GUID == PedalGuid && device.OK && DXclass.GetState(device.joystick) != null)
                    return true;
            }
            pedal = new DXclass.DevProps();
            return false;
        }

        public bool isClutchConnected()
        {
            DXclass.DevProps pedal;
            // A third axis, Z, is the clutch, which is AxeProperties[2].
            return PedalDevice(out pedal) && pedal.joystick.Capabilities.AxeCount > 2;
        }

        /// <summary>
        /// Once a second: rescans, which reopens a device that came back, and tells the open pedal
        /// windows when the pedal device goes or comes back.
        /// </summary>
        private void timerDevices_Tick(object sender, EventArgs e)
        {
            // The rescan comes first so a device that returned reads OK in PedalDevice below.
            ShowDevices(DXclass.getDeviceList(0, true));

            DXclass.DevProps pedal;
            bool connected = PedalDevice(out pedal);
            // Only changes are passed on, so an open window hears one Disconnected per loss rather
            // than one every second.
            if (connected == PedalConnected)
                return;
            PedalConnected = connected;

            if (isOpen_PedalTestForm)
            {
                if (connected)
                    PedalTestForm.Reconnected();
                else
                    PedalTestForm.Disconnected();
            }
            if (!connected && isOpen_PedalCalF)
            {
                PedalCalForm.Gotdisconnected = true;
                PedalCalForm.Close();
            }
        }

        private bool SelectedDevice(out DXclass.DevProps device)
        {
            if (listDevices.SelectedItem == null)
            {
                device = new DXclass.DevProps();
                MessageBox.Show("No Device Selected!");
                return false;
            }
            device = (DXclass.DevProps)listDevices.SelectedItem;
            return true;
        }

        /// <summary>
        /// The input board's first collections in order col01, col02, ..., or null when one of
        /// them is not attached.
        /// </summary>
        private Joystick[] BoardCollections(int count)
        {
            // Slot col - 1 holds collection col. The path is matched on "col0" plus one digit,
            // e.g. "&col03" for 3, so count stays below 10.
            var collections = new Joystick[count];
            foreach (var device in DXclass.getDeviceList())
                for (int col = 1; col <= count; col++)
                    if (device.OK && device.joystick.Properties.InterfacePath.Contains("vid_04d8&pid_ed5a&col0" + col))
                        collections[col - 1] = device.joystick;

            // The first missing collection is reported, and callers then open nothing.
            for (int col = 1; col <= count; col++)
            {
                if (collections[col - 1] == null)
                {
                    MessageBox.Show("Input board collection col0" + col + " is not connected!");
                    return null;
                }
            }
            return collections;
        }
        #endregion

        #region Events
        private void btnInputTest_Click(object sender, EventArgs e)
        {
            DXclass.DevProps device;
            if (!SelectedDevice(out device))
                return;

            // The same board number as IXNENORInputTest takes from the interface path.
            int board = 1;
            // col01, and any device off the board, count as board 1. A path with "col03" gives
            // board 3 and checks isOpen_InputForm3.
            for (int col = 2; col <= 5; col++)
                if (device.joystick.Properties.InterfacePath.Contains("vid_04d8&pid_ed5a&col0" + col))
                    board = col;
            bool[] open = { isOpen_InputForm, isOpen_InputForm2, isOpen_InputForm3, isOpen_InputForm4, isOpen_InputForm5 };
            if (open[board - 1])
                return;

            new IXNENORInputTest(this, device.joystick, installPath).Show();
        }

        private void btnFullInputTest_Click(object sender, EventArgs e)
        {
            // The full windows share isOpen_InputForm with the board 1 window, so none of them
            // opens while one of them is open.
            Joystick[] joy = isOpen_InputForm ? null : BoardCollections(5);
            if (joy != null)
                new IXNENORInputTestFull(this, joy[0], joy[1], joy[2], joy[3], joy[4], installPath).Show();
        }

        private void btnTickBoxes_Click(object sender, EventArgs e)
        {
            Joystick[] joy = isOpen_InputForm ? null : BoardCollections(5);
            if (joy != null)
                new IXNENORInputTestFullTickBoxes(this, joy[0], joy[1], joy[2], joy[3], joy[4], installPath).Show();
        }

        private void btnCalibrateAnalogs_Click(object sender, EventArgs e)
        {
            // The 12 analogs sit on col01 and col02 only, so only those two are needed.
            Joystick[] joy = BoardCollections(2);
            if (joy != null)
                new CalibrateAnalogs(this, joy[0], joy[1]).Show();
        }

        private void btnPedalCalibration_Click(object sender, EventArgs e)
        {
            DXclass.DevProps device;
            if (isOpen_PedalCalF || !SelectedDevice(out device))
                return;

            // The timer now watches this device. PedalConnected restarts at true, so a device
            // already gone is reported on the next tick.
            PedalGuid = device.GUID;
            PedalConnected = true;
            PedalCalForm = new PedalCalibration(this, device.GUID, ((ComboboxItem)comboPedalAxe.SelectedItem).Value, device.joystick);
            // Calibrating the clutch alone of pedals without one, the window closes before it
            // is shown.
            if (!PedalCalForm.IsDisposed)
                PedalCalForm.Show();
        }

        private void btnPedalTest_Click(object sender, EventArgs e)
        {
            DXclass.DevProps device;
            if (isOpen_PedalTestForm || !SelectedDevice(out device))
                return;

            PedalGuid = device.GUID;
            PedalConnected = true;
            PedalTestForm = new PedalTest(this, device.GUID, device.joystick);
            PedalTestForm.Show();
        }

        private void Form_GamePad_FormClosing(object sender, FormClosingEventArgs e)
        {
            // PedalTest writes its buffered rows only when writing is stopped.
            if (isOpen_PedalTestForm && PedalTestForm.isWriting())
            {
                MessageBox.Show("Stop Writing to File first!");
                e.Cancel = true;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private Button NewButton(string name, string text, int top, EventHandler click)
        {
            var button = new Button();
            button.BackColor = SystemColors.ControlDarkDark;
            button.FlatStyle = FlatStyle.Popup;
            button.Location = new Point(325, top);
            button.Name = name;
            button.Size = new Size(180, 27);
            button.Text = text;
            button.UseVisualStyleBackColor = false;
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        private void InitializeComponent()
        {
            components = new Container();
            label1 = new Label();
            listDevices = new ListBox();
            comboPedalAxe = new ComboBox();
            timerDevices = new Timer(components);
            SuspendLayout();

            label1.AutoSize = true;
            label1.Location = new Point(12, 9);
            label1.Name = "label1";
            label1.Text = "Game Controllers";

            listDevices.BackColor = Color.DarkGray;
            listDevices.DisplayMember = "name";
            listDevices.ForeColor = Color.Black;
            listDevices.Location = new Point(12, 28);
            listDevices.Name = "listDevices";
            listDevices.Size = new Size(300, 225);
            listDevices.TabIndex = 0;

            btnInputTest = NewButton("btnInputTest", "Input Test", 28, btnInputTest_Click);
            btnFullInputTest = NewButton("btnFullInputTest", "Full Input Test", 61, btnFullInputTest_Click);
            btnTickBoxes = NewButton("btnTickBoxes", "Full Input Test (Tick Boxes)", 94, btnTickBoxes_Click);
            btnCalibrateAnalogs = NewButton("btnCalibrateAnalogs", "Calibrate Analogs", 127, btnCalibrateAnalogs_Click);

            comboPedalAxe.BackColor = Color.DarkGray;
            comboPedalAxe.DropDownStyle = ComboBoxStyle.DropDownList;
            comboPedalAxe.ForeColor = Color.Black;
            comboPedalAxe.Location = new Point(325, 166);
            comboPedalAxe.Name = "comboPedalAxe";
            comboPedalAxe.Size = new Size(180, 21);

            btnPedalCalibration = NewButton("btnPedalCalibration", "Pedal Calibration", 193, btnPedalCalibration_Click);
            btnPedalTest = NewButton("btnPedalTest", "Pedal Test", 226, btnPedalTest_Click);

            timerDevices.Interval = 1000;
            timerDevices.Tick += timerDevices_Tick;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(64, 64, 64);
            ClientSize = new Size(517, 265);
            Controls.Add(comboPedalAxe);
            Controls.Add(listDevices);
            Controls.Add(label1);
            ForeColor = Color.White;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "Form_GamePad";
            Text = "PriveZa";
            FormClosing += Form_GamePad_FormClosing;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
