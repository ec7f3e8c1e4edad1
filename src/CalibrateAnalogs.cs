/*
 * Shows a dialog that lets the user calibrate twelve analog axes (eight from the first joystick,
 * four from the second) and send a minimum and maximum for each to the main gamepad form. The
 * constructor reads the first joystick positions, builds one row per axis and starts a background
 * worker that polls both devices. The worker moves each slider and widens that row's min/max
 * labels as the axis travels. A per-row button steps through Start, Step 2 and Confirm; on
 * Confirm, the label values are sent through Form_GamePad.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PriveZa
{
    public class CalibrateAnalogs : Form
    {
        /// <summary>
        /// Running tab index for the generated sliders; it starts at 0 and grows by one per slider.
        /// </summary>
        private int NewTabIndex;
        private SharpDX.DirectInput.Joystick joy1;
        private SharpDX.DirectInput.Joystick joy2;

        /// <summary>
        /// Latest raw readings: indices 0–7 come from joy1 (X, Y, Z, three rotations, two sliders)
        /// and 8–11 from joy2 (X, Y, Z, RotationX). The worker thread writes them and the UI thread
        /// reads them.
        /// </summary>
        private readonly int[] ax_values = new int[12];
        /// <summary>
        /// Gates the reading of device state inside the worker loop.
        /// </summary>
        private bool getState = true;
        /// <summary>
        /// One entry per axis, index-aligned with ax_values; GenerateAnalogSliders fills it.
        /// </summary>
        private TrBarObject[] Axes;
        /// <summary>
        /// The worker loop runs while this is true; OnClosing clears it.
        /// </summary>
        private bool Running = true;

        /// <summary>
        /// Receives the calibration values through SendAnalogCalMin and SendAnalogCalMax.
        /// </summary>
        private Form_GamePad MainForm;

        private IContainer components;
        private Label label1;
        private GroupBox groupBox1;
        private Button cancel;
        private BackgroundWorker backgroundWorker1;

        /// <summary>
        /// The order matters. InitializeComponent must create groupBox1 before sliders are added to
        /// it. ax_values must hold readings before GenerateAnalogSliders uses them as starting
        /// slider positions. The worker starts last because it dereferences the Axes entries.
        /// </summary>
        public CalibrateAnalogs(Form_GamePad form1, SharpDX.DirectInput.Joystick joystick1, SharpDX.DirectInput.Joystick joystick2)
        {
            joy1 = joystick1;
            joy2 = joystick2;
            MainForm = form1;
            InitializeComponent();

            Axes = new TrBarObject[12];

            var state = DXclass.GetState(joy1);
            ax_values[0] = state.X;
            ax_values[1] = state.Y;
            ax_values[2] = state.Z;
            ax_values[3] = state.RotationX;
            ax_values[4] = state.RotationY;
            ax_values[5] = state.RotationZ;
            ax_values[6] = state.Sliders[0];
            ax_values[7] = state.Sliders[1];

            var state1 = DXclass.GetState(joy2);
            ax_values[8] = state1.X;
            ax_values[9] = state1.Y;
            ax_values[10] = state1.Z;
            ax_values[11] = state1.RotationX;


            for (var ax = 0; ax < 12; ax++)
                if (Axes[ax].T_Bar != null)

                {
                    Axes[ax].Value = ax_values[ax];

                    Axes[ax].T_Bar.Invoke(new MethodInvoker(() => { Axes[ax].T_Bar.Value = ax_values[ax]; }));
                }

            GenerateAnalogSliders();

            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Lays out twelve rows 35 px apart, starting at y = 22, so row 12 sits at 22 + 11·35 =
        /// 407. The columns are name at x 5, min label at 60, slider at 105, max label at 380 and
        /// button at 430. The slider and button are named with the zero-based axis index, and the
        /// labels with "Lbl_Min_"/"Lbl_Max_" plus that index; the handlers use these names to find
        /// a row's controls.
        /// </summary>
        private void GenerateAnalogSliders()
        {
            var sp1 = 5; //spacing to left edge
            var sp2 = 22; //spacing from top
            var axis_name = "";

            for (var x = 1; x <= 12; x++)
            {
                switch (x)
                {
                    case 1:
                        axis_name = "1. X";
                        break;
                    case 2:
                        axis_name = "2. Y";
                        break;
                    case 3:
                        axis_name = "3. Z";
                        break;
                    case 4:
                        axis_name = "4. Rot X";
                        break;
                    case 5:
                        axis_name = "5. Rot Y";
                        break;
                    case 6:
                        axis_name = "6. Rot Z";
                        break;
                    case 7:
                        axis_name = "7. Slider0";
                        break;
                    case 8:
                        axis_name = "8. Slider1";
                        break;
                    case 9:
                        axis_name = "9. 2-X";
                        break;
                    case 10:
                        axis_name = "10. 2-Y";
                        break;
                    case 11:
                        axis_name = "11. 2-Z";
                        break;
                    case 12:
                        axis_name = "12. 2-Rot X";
                        break;
                }

                var label0 = new Label();
                label0.Text = axis_name;
                label0.Location = new Point(sp1, sp2 + 5);
                label0.Size = new Size(55, 25);
                groupBox1.Controls.Add(label0);

                var lblMin = new Label();
                lblMin.Text = "32768";
                lblMin.Name = "Lbl_Min_" + (x - 1);
                lblMin.Location = new Point(sp1 + 55, sp2 + 5);
                lblMin.Size = new Size(45, 25);
                groupBox1.Controls.Add(lblMin);


                var axes_slider = new TrackBar();
                axes_slider.Name = (x - 1).ToString();
                axes_slider.TabIndex = NewTabIndex;
                NewTabIndex = NewTabIndex + 1;
                // The 0–65535 range matches the readings copied into ax_values. A TrackBar throws
                // ArgumentOutOfRangeException if Value is set outside it.
                axes_slider.Maximum = 65535;
                axes_slider.Minimum = 0;
                axes_slider.Value = ax_values[x - 1];
                axes_slider.Location = new Point(sp1 + 100, sp2);
                axes_slider.Size = new Size(265, 10);
                axes_slider.Scroll += AnalogPositionsScroll;
                groupBox1.Controls.Add(axes_slider);
                axes_slider.BringToFront();

                var lblMax = new Label();
                lblMax.Text = "32768";
                lblMax.Name = "Lbl_Max_" + (x - 1);
                lblMax.Location = new Point(sp1 + 375, sp2 + 5);
                lblMax.Size = new Size(40, 25);
                groupBox1.Controls.Add(lblMax);

                // Overwrites the placeholder label texts with the slider's starting value, so both
                // labels begin at the current axis position.
                AnalogPositionsScroll(axes_slider, null);

                var save_but = new Button();
                save_but.Text = "Start";
                save_but.Name = (x - 1).ToString();
                save_but.Location = new Point(sp1 + 425, sp2 + 5);
                save_but.Size = new Size(110, 25);
                save_but.Click += StartButClick;
                save_but.FlatStyle = FlatStyle.Flat;

                groupBox1.Controls.Add(save_but);
                sp2 = sp2 + 35;

                var newAxes = new TrBarObject
                {
                    T_Bar = axes_slider,
                    lblMin = lblMin,
                    lblMax = lblMax
                };
                Axes[x - 1] = newAxes;
                Axes[x - 1].T_Bar.BringToFront();
            }
        }

        /// <summary>
        /// Sets both the min and max labels of the slider's row to its current value. This
        /// collapses the recorded range to one point, from which the worker widens it again.
        /// </summary>
        private void AnalogPositionsScroll(object sender, EventArgs e)
        {
            var trackBar1 = (TrackBar) sender;
            var lblminName = "Lbl_Min_" + trackBar1.Name;
            var label1 = ((Label) groupBox1.Controls[lblminName]);
            label1.Text = trackBar1.Value.ToString();

            var lblMaxName = "Lbl_Max_" + trackBar1.Name;
            var label2 = ((Label) groupBox1.Controls[lblMaxName]);
            label2.Text = trackBar1.Value.ToString();
        }

        /// <summary>
        /// Parses the row's label texts as integers and sends min, then max, to the main form for
        /// the axis index given by the button name.
        /// </summary>
        private void SaveAnCalibration(string butName)
        {
            var index1 = Convert.ToInt32(butName);

            var lblMinName = "Lbl_Min_" + butName;

            var label1 = ((Label) this.groupBox1.Controls[lblMinName]);

            var ln_min = Convert.ToInt32(label1.Text);

            MainForm.SendAnalogCalMin(index1, ln_min);

            var lblMaxName = "Lbl_Max_" + butName;

            var label2 = ((Label) this.groupBox1.Controls[lblMaxName]);

            var ln_max = Convert.ToInt32(label2.Text);

            MainForm.SendAnalogCalMax(index1, ln_max);
        }

        /// <summary>
        /// Sends the row's current label values to the main form, using the clicked button's Name
        /// as the axis index.
        /// </summary>
        private void SaveButClick(object sender, EventArgs e)
        {
            var button = (Button) sender;
            var index1 = Convert.ToInt32(button.Name);

            var lblMinName = "Lbl_Min_" + button.Name;

            var label1 = ((Label) this.groupBox1.Controls[lblMinName]);

            var ln_min = Convert.ToInt32(label1.Text);

            MainForm.SendAnalogCalMin(index1, ln_min);

            var lblMaxName = "Lbl_Max_" + button.Name;

            var label2 = ((Label) this.groupBox1.Controls[lblMaxName]);

            var ln_max = Convert.ToInt32(label2.Text);

            MainForm.SendAnalogCalMax(index1, ln_max);
        }

        /// <summary>
        /// Each click advances the button text Start → Step 2 → Confirm → Start. Example: the axis
        /// rests at 30000 and both labels read 30000. The user moves it to 1200 and 64000, so the
        /// labels become 1200 and 64000. Confirm then sends min 1200 and max 64000.
        /// </summary>
        private void StartButClick(object sender, EventArgs e)
        {
            var button = (Button) sender;
            var but_Text = button.Text;

            if (but_Text == "Start")
            {
                button.Text = "Step 2";
            }
            else if (but_Text == "Step 2")
            {
                button.Text = "Confirm";
            }
            else if (but_Text == "Confirm")
            {
                // Confirm saves the labels and returns, so the reset below runs only for Start and
                // Step 2.
                SaveAnCalibration(button.Name);
                button.Text = "Start";
                return;
            }

            // Sends the full 0–65535 range for this axis to the main form, then resets the row's
            // labels to the slider position so the range is measured afresh.
            var index1 = Convert.ToInt32(button.Name);
            MainForm.SendAnalogCalMin(index1, 0);
            MainForm.SendAnalogCalMax(index1, 65535);

            //Get Slider that changed
            var TBarName = index1.ToString();
            // The slider is found by the axis index it shares as Name with this button.
            var axes_slider = (TrackBar) Controls.Find(TBarName, true).FirstOrDefault();
            AnalogPositionsScroll(axes_slider, null);
        }

        private void cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Save_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clearing Running lets the worker loop end at its next check.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            Running = false;
            backgroundWorker1.Dispose();
            base.OnClosing(e);
        }

        /// <summary>
        /// Polls both joysticks in a loop with no delay while Running is true. Rows update only
        /// when joy1 reports at least one axis. Any exception ends only the current pass, and
        /// polling continues.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            while (Running)
                try
                {
                    if (getState)
                    {
                        var state = DXclass.GetState(joy1);
                        var state1 = DXclass.GetState(joy2);

                        if (joy1.Capabilities.AxeCount > 0)
                        {
                            ax_values[0] = state.X;
                            ax_values[1] = state.Y;
                            ax_values[2] = state.Z;
                            ax_values[3] = state.RotationX;
                            ax_values[4] = state.RotationY;
                            ax_values[5] = state.RotationZ;
                            ax_values[6] = state.Sliders[0];
                            ax_values[7] = state.Sliders[1];

                            ax_values[8] = state1.X;
                            ax_values[9] = state1.Y;
                            ax_values[10] = state1.Z;
                            ax_values[11] = state1.RotationX;

                            for (var ax = 0; ax < 12; ax++)
                                if (Axes[ax].T_Bar != null)
                                {
                                    // If a slider has already been disposed, the whole worker ends
                                    // here rather than only skipping this row.
                                    if (Axes[ax].T_Bar.IsDisposed)
                                        return;

                                    Axes[ax].Value = ax_values[ax];
                                    // Invoke blocks until the UI thread runs the delegate, so the
                                    // captured ax still holds the index of this iteration.
                                    Axes[ax].T_Bar.Invoke(
                                        new MethodInvoker(() => { Axes[ax].T_Bar.Value = ax_values[ax]; }));

                                    Axes[ax].lblMin.Invoke(new MethodInvoker(() =>
                                    {
                                        var jmin = Convert.ToInt32(Axes[ax].lblMin.Text);

                                        // The min label only ever moves down and the max label
                                        // below only moves up, so the labels keep the extremes
                                        // seen since the last reset.
                                        if (ax_values[ax] < jmin) Axes[ax].lblMin.Text = ax_values[ax].ToString();
                                    }));

                                    Axes[ax].lblMax.Invoke(new MethodInvoker(() =>
                                    {
                                        var jmax = Convert.ToInt32(Axes[ax].lblMax.Text);
                                        if (ax_values[ax] > jmax) Axes[ax].lblMax.Text = ax_values[ax].ToString();
                                    }));
                                }
                        }
                    }
                }
                catch (Exception)
                {
                }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(CalibrateAnalogs));
            label1 = new Label();
            groupBox1 = new GroupBox();
            cancel = new Button();
            backgroundWorker1 = new BackgroundWorker();
            SuspendLayout();

            label1.AutoSize = true;
            label1.Location = new Point(4, 8);
            label1.Margin = new Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new Size(569, 117);
            label1.TabIndex = 0;
            label1.Text = resources.GetString("label1.Text");

            groupBox1.Location = new Point(7, 129);
            groupBox1.Margin = new Padding(2);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(2);
            groupBox1.Size = new Size(560, 455);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;

            cancel.BackColor = SystemColors.ControlDarkDark;
            cancel.FlatStyle = FlatStyle.Popup;
            cancel.Location = new Point(245, 588);
            cancel.Margin = new Padding(2);
            cancel.Name = "cancel";
            cancel.Size = new Size(81, 25);
            cancel.TabIndex = 2;
            cancel.Text = "Close";
            cancel.UseVisualStyleBackColor = false;
            cancel.Click += cancel_Click;

            backgroundWorker1.DoWork += backgroundWorker1_DoWork;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(64, 64, 64);
            ClientSize = new Size(573, 619);
            Controls.Add(cancel);
            Controls.Add(groupBox1);
            Controls.Add(label1);
            ForeColor = Color.White;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CalibrateAnalogs";
            Text = "Calibrate Analog Inputs";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Groups one row's slider, labels and last reading. The array stores it by value, so
        /// fields are assigned through Axes[i] directly.
        /// </summary>
        private struct TrBarObject
        {
            public string AxesName;
            public Label lblMin;
            public Label lblMax;
            public int Value;
            public int[] Sw_Values;
            public TrackBar T_Bar;
        }
    }
}
