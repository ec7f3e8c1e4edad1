/*
 * A Windows Forms test screen for a board that appears as five DirectInput joysticks: it lays out
 * 144 button circles, a POV hat picture and twelve axis track bars, then ticks a checklist of 46
 * buttons, 20 encoders, 4 hat directions and 12 analog inputs as an operator works them. Once the
 * form is visible, a timer starts a BackgroundWorker that loops DoWork, which polls all five
 * devices, logs each change into Txt, moves the track bars and ticks check boxes through Invoke.
 * Polling and painting take turns through the getState flag: DoWork reads one snapshot, clears the
 * flag and calls Invalidate; OnPaint draws the circles and hat, flushes Txt into the log box and
 * sets the flag again. Check boxes are looked up by name with Controls.Find, so the names made in
 * GenerateTickBoxes are shared by DoWork, CheckIfFullyPassed, ResetTesting and button1_Click.
 * Closing takes two steps: the first close is cancelled to stop the worker loop, and the worker's
 * completion handler closes the form again.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using SharpDX.DirectInput;

namespace PriveZa
{
    public partial class IXNENORInputTestFullTickBoxes : Form

    {
        /// <summary>
        /// The five devices of one board. joy1 supplies buttons 0–31, the POV count and axes 0–7;
        /// joy2 supplies more buttons and axes 8–11; joy3 supplies the twenty encoder buttons; joy4
        /// and joy5 are only read and null-checked in DoWork.
        /// </summary>
        Joystick joy1;
        Joystick joy2;
        Joystick joy3;
        Joystick joy4;
        Joystick joy5;
        bool IXNENOR_Device;
        /// <summary>
        /// Line break that ends each log entry in Txt.
        /// </summary>
        string n = System.Environment.NewLine;
        System.Guid GUID = Guid.Empty;
        /// <summary>
        /// Keeps the loop in backgroundWorker1_DoWork running. It is set true just before
        /// RunWorkerAsync and cleared by Form_FormClosing, which lets the loop end so
        /// RunWorkerCompleted can close the form.
        /// </summary>
        bool runworker;
        bool[] Buttons_On;
        /// <summary>
        /// Rising-edge count for each encoder button (Buttons_On indices 46–65). Exactly 4 ticks an
        /// encoder box; more than 4 greys it and fails CheckIfFullyPassed.
        /// </summary>
        int[] EncoderPresses;
        /// <summary>
        /// Caption drawn inside each of the 144 circles, filled in the constructor. Several rows
        /// reuse the captions 1..12, so a caption alone does not identify an index.
        /// </summary>
        string[] Buttons_Names = new string[144];
        bool[] Buttons_Passed_Test;
        /// <summary>
        /// Snapshot from the previous poll, compared with Buttons_On to log changes and to find
        /// encoder rising edges.
        /// </summary>
        bool[] Buttons_On_Previous;
        int PovCnt;
        int[] POV_Value;
        int[] POV_Value_Previous;
        int[] Ax_Value;
        int[] Ax_Value_Previous;
        /// <summary>
        /// Log text built on the worker thread and appended to textBox1 by OnPaint, which then
        /// empties it.
        /// </summary>
        string Txt = "";
        Image POV_Off;
        Image POV_On;
        Image angle_0;
        Image angle_45;
        Image angle_90;
        Image angle_135;
        Image angle_180;
        Image angle_225;
        Image angle_270;
        Image angle_315;
        int Rows;
        int Row_left;
        int short_Rows;
        int Long_Rows;

        int Btns_in_Short_Rows;

        int Btns_in_Full_Rows;
        /// <summary>
        /// Hand-off flag between worker and paint. When true, DoWork may take one new snapshot;
        /// DoWork clears it and OnPaint sets it again after drawing, so the devices are read at
        /// most once per paint.
        /// </summary>
        bool getState = true;
        /// <summary>
        /// Hat picture positions in groupBox1 coordinates, because OnPaint draws onto that group
        /// box.
        /// </summary>
        Point[] POV_locations;
        Point[] Sliders_locations;
        /// <summary>
        /// Top-left corner of each 28-pixel circle in groupBox1 coordinates, computed by
        /// InitalizeIXNENOR.
        /// </summary>
        Point[] Button_locations;
        Point ButtonTitle;
        Point EncoderTitle;
        Point RotaryTitle;
        CheckBox[] Ch_Box_Array;
        /// <summary>
        /// One axis row: its name, its last value, the disabled TrackBar that shows it and its
        /// caption label.
        /// </summary>
        private struct TrBarObject
        {
            public string AxesName;
            public int Value;
            public int[] Sw_Values;
            public System.Windows.Forms.TrackBar T_Bar;
            public System.Windows.Forms.Label lbl;
        }
        /// <summary>
        /// Twelve axis rows, index-matched to ax_values and AxNames.
        /// </summary>
        TrBarObject[] Axes;
        Label Axlabel_1;
        public int GrpBx_1_height;
        public int TxtBx_1_height;
        private Form_GamePad MainForm;
        /// <summary>
        /// Last hat direction accepted in the up-right-down-left sequence; -1 means none has been
        /// accepted yet.
        /// </summary>
        int Last_POV = -1;

        /// <summary>
        /// Selects which MainForm open flag RunWorkerCompleted clears; defaults to 1.
        /// </summary>
        public int IXNENORInputBoardNumber = 1;

        /// <summary>
        /// Current and previous raw values of the twelve axes, in AxNames order. The previous copy
        /// is used only for logging changes.
        /// </summary>
        int[] ax_values = new int[12];
        int[] ax_values_previous = new int[12];
        /// <summary>
        /// Axis captions. The first eight come from joy1 and the "2-" ones from joy2, matching the
        /// order in which DoWork fills ax_values.
        /// </summary>
        string[] AxNames = new string[] { "X", "Y", "Z", "RotationX", "RotationY", "RotationZ", "Sliders0", "Sliders1", "2-X", "2-Y", "2-Z", "2-RotX" };
        bool AlternateRowColour = true;

        /// <summary>
        /// Stores the devices, loads the hat images, names the circles and builds the dynamic
        /// layout. joy1 must be usable here because its GUID and POV count are read straight away.
        /// </summary>
        public IXNENORInputTestFullTickBoxes(Form_GamePad mainForm, SharpDX.DirectInput.Joystick joystick1, Joystick joystick2, SharpDX.DirectInput.Joystick joystick3, SharpDX.DirectInput.Joystick joystick4, SharpDX.DirectInput.Joystick joystick5, string installPath)
        {
            MainForm = mainForm;
            joy1 = joystick1;
            joy2 = joystick2;
            joy3 = joystick3;
            joy4 = joystick4;
            joy5 = joystick5;
            // Must run before textBox1 and backgroundWorker1 are touched below.
            InitializeComponent();
            this.DoubleBuffered = true;
            textBox1.BackColor = System.Drawing.Color.DarkGray;
            textBox1.ForeColor = System.Drawing.Color.Black;
            // Image.FromFile throws if a file is missing, so all of these PNGs must exist under
            // installPath/Images for the form to open. POV_Off's size also sets the spacing of
            // stacked hat pictures.
            POV_Off = Image.FromFile(installPath + "/Images/POV_Off.png");
            angle_0 = Image.FromFile(installPath + "/Images/00.png");
            angle_45 = Image.FromFile(installPath + "/Images/45.png");
            angle_90 = Image.FromFile(installPath + "/Images/90.png");
            angle_135 = Image.FromFile(installPath + "/Images/135.png");
            angle_180 = Image.FromFile(installPath + "/Images/180.png");
            angle_225 = Image.FromFile(installPath + "/Images/225.png");
            angle_270 = Image.FromFile(installPath + "/Images/270.png");
            angle_315 = Image.FromFile(installPath + "/Images/315.png");
            GUID = joy1.Information.InstanceGuid;

            // Marks the form as open on the main form; RunWorkerCompleted and FormClosed clear the
            // flag again.
            MainForm.isOpen_InputForm = true;

            // This handler cancels the first close request so the worker can stop before the form
            // goes away.
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(Form_FormClosing);

            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.WorkerReportsProgress = true;
            // Finishes the close once the worker loop has ended.
            backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);

            for (int i = 0; i < 32; i++)
            {
                Buttons_Names[i] = (i + 1).ToString();
            }

            // Continues with 33–47. The next loop overwrites index 46, which leaves indices 0–45
            // captioned 1–46.
            for (int i = 32; i < 47; i++)
            {
                Buttons_Names[i] = (i + 1).ToString();
            }

            // Steps two at a time to give each encoder pair an a and b caption: 46 → 1a, 47 → 1b,
            // up to 64 → 10a, 65 → 10b. The last pass writes 11a/11b into 66 and 67, which the
            // next loop replaces.
            int z = 1;
            for (int i = 46; i < 67; i++)
            {
                Buttons_Names[i] = z.ToString() + 'a';
                Buttons_Names[i + 1] = z.ToString() + 'b';
                i++;
                z++;
            }

            // From here each row of 12 is numbered from 1, e.g. index 66 → 66 - 65 = 1 and 77 →
            // 12. Each loop's last write (78 → 13) is overwritten by the next loop's first write
            // (78 → 1).
            for (int i = 66; i < 79; i++)
            {
                Buttons_Names[i] = (i - 65).ToString();
            }

            for (int i = 78; i < 91; i++)
            {
                Buttons_Names[i] = (i - 77).ToString();
            }

            for (int i = 90; i < 103; i++)
            {
                Buttons_Names[i] = (i - 89).ToString();
            }

            for (int i = 102; i < 115; i++)
            {
                Buttons_Names[i] = (i - 101).ToString();
            }

            for (int i = 114; i < 127; i++)
            {
                Buttons_Names[i] = (i - 113).ToString();
            }

            for (int i = 126; i < 138; i++)
            {
                Buttons_Names[i] = (i - 125).ToString();
            }

            
            // The final six circles, 138–143, all carry the caption 1.
            for (int i = 138; i < 144; i++)
            {
                Buttons_Names[i] = 1.ToString();
            }

            // Reads POV_Off's size, so it must follow the image loading above.
            InitalizeIXNENOR();
        }

        /// <summary>
        /// Sizes the state arrays, places circles and hats inside groupBox1 and adds the axis rows
        /// below it. It then sizes the log box, the form and the Testing panel to fit, and fixes
        /// the form's size.
        /// </summary>
        private void InitalizeIXNENOR()
        {
            label1.Text = "IXNENOR Input Control Elite Testing.";
            // The POV arrays are sized from joy1 alone, the same device DoWork reads hats from.
            PovCnt = joy1.Capabilities.PovCount;
            int ButtonCount = 144;

            POV_Value = new int[PovCnt];
            // One count per Buttons_On index 46–65.
            EncoderPresses = new int[20];

            POV_Value_Previous = new int[PovCnt];

            Buttons_On = new bool[ButtonCount];
            Buttons_Passed_Test = new bool[ButtonCount];
            Buttons_On_Previous = new bool[ButtonCount];

            POV_locations = new Point[PovCnt];
            Button_locations = new Point[ButtonCount];

            int row_h = 0;
            int row_l = 0;
            int row_left = 0;
            int row_btn = 0;
            groupBox1.Text = "";

            int btn_offset = 10;
            int title_offset = 12;

            // ButtonTitle is reused below as scratch for the other title positions.
            ButtonTitle = new Point(btn_offset, title_offset);
            Label BtnTitle_lbl = new Label();
            BtnTitle_lbl.Location = ButtonTitle;
            BtnTitle_lbl.Text = "Buttons";
            BtnTitle_lbl.Height = 14;
            groupBox1.Controls.Add(BtnTitle_lbl);

            // Shifts every circle row 5 pixels down, below the Buttons title.
            int row_offset = (int)5;
            int row_spacer = 0;
            int x_offset = 0;
    

            // Each index gets a row (row_btn) and a column (i - row_left). The rows are 0–15,
            // 16–31 and 32–45; one row is skipped for the Encoders title; then 46–55 and 56–65;
            // another row is skipped for the Rotary title; then rows of 12 from 66 to 137 and a
            // short row 138–143.
            for (int i = 0; i < ButtonCount; i++)
            {
                if (i == 16)
                {
                    row_btn++;
                    row_left = 16;
                }
                if (i == 32)
                {
                    row_btn++;
                    row_left = 32;
                }
                // The two increments leave an empty row for the Encoders title.
                if (i == 46)
                {
                    row_btn++;
                    row_btn++;
                    row_left = 46;
                }
                if (i == 56)
                {
                    row_btn++;
                    row_left = 56;
                }
                // Two increments again, to make room for the Rotary Switch Buttons title.
                if (i == 66)
                {
                    row_btn++;
                    row_btn++;
                    row_left = 66;
                }
                if (i == 78)
                {
                    row_btn++;

                    row_left = 78;
                }
                if (i == 90)
                {
                    row_btn++;
                    row_left = 90;
                }
                if (i == 102)
                {
                    row_btn++;
                    row_left = 102;
                }
                if (i == 114)
                {
                    row_btn++;
                    row_left = 114;
                }
                if (i == 126)
                {
                    row_btn++;
                    row_left = 126;
                }
                if (i == 138)
                {
                    row_btn++;
                    row_left = 138;
                }
                // Titles use y + 7 while circles use y + 25, so a title sits 18 pixels above its
                // row: here 4*30+7+5 = 132 against circles at 150.
                if (i == 46)
                {
                    int x_position = (i - row_left) * 30 + 10;
                    int y_position = row_btn * 30 + 7 + row_offset;
                    ButtonTitle = new Point(x_position, y_position);
                    Label EncodersTitle_lbl = new Label();
                    EncodersTitle_lbl.Location = ButtonTitle;
                    EncodersTitle_lbl.Text = "Encoders";
                    EncodersTitle_lbl.Height = 14;
                    groupBox1.Controls.Add(EncodersTitle_lbl);

                }
                if (i == 66)
                {
                    int x_position = (i - row_left) * 30 + 10;
                    int y_position = row_btn * 30 + 7 + row_offset;
                    ButtonTitle = new Point(x_position, y_position);
                    Label RotaryTitle_lbl = new Label();
                    RotaryTitle_lbl.Location = ButtonTitle;
                    RotaryTitle_lbl.Text = "Rotary Switch Buttons";
                    RotaryTitle_lbl.Height = 14;
                    RotaryTitle_lbl.Width = 140;
                    groupBox1.Controls.Add(RotaryTitle_lbl);
                }
                // The Analog title shares the last row instead of getting its own. Its y is
                // 13*30+37 = 427, beside circles at 420, and x_offset 135 below moves those
                // circles to the right of it.
                if (i == 138)
                {
                    int x_position = (i - row_left) * 30 + 10;
                    int y_position = row_btn * 30 + 7 + row_offset + 25;
                    ButtonTitle = new Point(x_position, y_position);
                    Label POVTitle_lbl = new Label();
                    POVTitle_lbl.Location = ButtonTitle;
                    POVTitle_lbl.Text = "Analog To Digital Buttons";
                    POVTitle_lbl.Height = 14;
                    POVTitle_lbl.Width = 135;
                    groupBox1.Controls.Add(POVTitle_lbl);
                }
                // Adds 15 pixels after each pair from 48 on, so the a/b encoder pairs read as
                // groups: 46–47 get offset 0, 48–49 get 15, up to 54–55 at 60. Index 56 starts the
                // second encoder row at 0.
                if (i == 48)
                {
                    x_offset = 15;
                }
                else if (i == 50)
                {
                    x_offset += 15;
                }
                else if (i == 52)
                {
                    x_offset += 15;
                }
                else if (i == 54)
                {
                    x_offset += 15;
                }
                else if (i == 56)
                {
                    x_offset = 0;
                }
                else if (i == 58)
                {
                    x_offset += 15;
                }
                else if (i == 60)
                {
                    x_offset += 15;
                }
                else if (i == 62)
                {
                    x_offset += 15;
                }
                else if (i == 64)
                {
                    x_offset += 15;
                }
                else if (i == 66)
                {
                    x_offset = 0;
                }
                else if (i == 138)
                {
                    x_offset = 135;
                }
              
                // Worked example: i = 55 is in the row that starts at 46 and has x_offset 60, so x
                // = 9*30+10+60 = 340 and y = 4*30+25+5 = 150.
                int x = (i - row_left) * 30 + 10 + x_offset;
                int y = row_btn * 30 + 25 + row_offset;
                Button_locations[i] = new Point(x, y);

            }

            row_btn++;
            row_offset += 4;

            if (row_spacer == 0)
            {
                // With row_spacer at 0, the group box's inner width is the right-most circle's X
                // plus 45; the hat check below may widen it.
                row_l = Button_locations.Max(p => p.X) + 45;
            }

            // Creation of POV Hat , displayed with with graphics corresponding to an angle;
            int POVX = 420;
            // Fixed spot for the POV Switch caption inside groupBox1.
            int POVY = 298;
            Point POVTitle = new Point(POVX, POVY);
            Label POVTitle_lbl1 = new Label();
            POVTitle_lbl1.Location = POVTitle;
            POVTitle_lbl1.Text = "POV Switch";
            POVTitle_lbl1.Height = 14;
            POVTitle_lbl1.Width = 80;
            groupBox1.Controls.Add(POVTitle_lbl1);
     

            

            // Because ButtonCount is 144, the first hat sits at (388, 315). Any further hats stack
            // below it, each one POV_Off height plus 10 pixels lower.
            if (PovCnt > 0)
            {
                if (ButtonCount < 12)
                {
                    POV_locations[0] = new Point((ButtonCount * 30) + 28, 315);
                }
                else
                {
                    POV_locations[0] = new Point(388, 315);
                }

                for (int i = 1; i < PovCnt; i++)
                {
                    POV_locations[i] = new Point(POV_locations[0].X, POV_locations[i - 1].Y + POV_Off.Height + 10);
                }
                // Widens the group box to fit the hat picture.
                row_l = Math.Max(row_l, POV_locations[0].X + POV_Off.Width);
            }

            if (PovCnt > 0)
            {
                // The height covers both the lowest hat picture and the last circle row (420 + 45
                // = 465 for 144 circles).
                row_h = POV_locations[PovCnt - 1].Y + POV_Off.Height;
            }
            row_h = Math.Max(row_h, Button_locations[ButtonCount - 1].Y + 45);

            //setup groupbox 1
            
            groupBox1.Height = row_h + 10;
            groupBox1.Width = row_l + 10;
            // The group box sits 10 pixels to the right of the log box.
            groupBox1.Left = textBox1.Right + 10;
            groupBox1.Top = textBox1.Top - 5;

            //SLIDERS
            

            Axes = new TrBarObject[12];

            // Twelve axis rows, 35 pixels apart, starting right under groupBox1. Each has a
            // caption at the log box's right edge + 10 and a TrackBar 70 pixels further right.
            for (int i = 0; i < Axes.Length; i++)
            {
                TrBarObject tb = new TrBarObject();
                Label axis_label = new Label();
                axis_label.Text = " " + AxNames[i];
                axis_label.Location = new Point(textBox1.Right + 10, groupBox1.Bottom + (i * 35));
                axis_label.BorderStyle = BorderStyle.FixedSingle;
                axis_label.BackColor = Color.FromArgb(255, 40, 40, 40);
                axis_label.ForeColor = Color.White;
                axis_label.Width = 61;
                axis_label.Size = new Size(70, 35);
                axis_label.TextAlign = ContentAlignment.MiddleLeft;
                axis_label.Font = new Font("Arial", 8, FontStyle.Bold, GraphicsUnit.Point, 0);
                tb.AxesName = AxNames[i];

                tb.T_Bar = new TrackBar();
                // Disabled so that only DoWork moves it.
                tb.T_Bar.Enabled = false;

                // DoWork writes raw axis values into this range. A TrackBar throws if Value is set
                // outside Minimum–Maximum.
                tb.T_Bar.Maximum = 65535;
                tb.T_Bar.TickFrequency = 500;
                tb.T_Bar.Location = new Point(textBox1.Right + 80, groupBox1.Bottom + (i * 35));
                tb.T_Bar.Size = new Size(groupBox1.Width - 70, 15);
                
                tb.T_Bar.BackColor = Color.FromArgb(255, 40, 40, 40);
                
                tb.Sw_Values = null;
                tb.Value = 0;

                tb.lbl = axis_label;
                Axes[i] = tb;
                this.Controls.Add(Axes[i].T_Bar);
                Axes[i].T_Bar.BringToFront();
                this.Controls.Add(Axes[i].lbl);
            }

            Label axis_line = new Label();
            axis_line.BackColor = Color.FromArgb(255, 40, 40, 40);
            // Divider under the last axis row: 12 rows × 35 = 420.
            axis_line.Location = new Point(textBox1.Right + 10, groupBox1.Bottom + 420);
            axis_line.Size = new Size(groupBox1.Width, 10);


            this.Controls.Add(axis_line);
            axis_line.BringToFront();
            if (Axlabel_1 != null)
            {
                if (Axlabel_1.Width > groupBox1.Width)
                {
                    groupBox1.Left = (Axlabel_1.Width / 2) - (groupBox1.Width / 2) + Axlabel_1.Left;
                }
                else
                {
                    Axlabel_1.Left = (groupBox1.Width / 2) - (Axlabel_1.Width / 2) + groupBox1.Left;
                }
            }

            // The form's right and bottom edges are the furthest of groupBox1 and the axis rows.
            int right = groupBox1.Right;
            int bottom = groupBox1.Bottom;

            right = Math.Max(right, Axes[0].T_Bar.Right);
            bottom = Math.Max(bottom, Axes[Axes.Length  - 1].T_Bar.Bottom);

            // Stretches the log box down to the same bottom edge.
            textBox1.Height = bottom - textBox1.Top;

            // The extra 290 pixels leave room for groupBox3, which is given that width below.
            this.Width = right  + 30 + 290;
            this.Height = bottom + 60;
            // Equal minimum and maximum sizes make the form non-resizable.
            this.MaximumSize = new System.Drawing.Size(this.Width, this.Height);
            this.MinimumSize = new System.Drawing.Size(this.Width, this.Height);

            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            GrpBx_1_height = groupBox1.Height;
            TxtBx_1_height = textBox1.Height;
            // The Testing panel sits to the right of groupBox1 with the same top, as tall as the
            // log box plus 10.
            groupBox3.Top = groupBox1.Top;
            groupBox3.Left = groupBox1.Right + 10;
            groupBox3.Height = textBox1.Height + 10;
            groupBox3.Width = 290;
            // The check boxes must exist before the worker starts, because DoWork finds them by
            // name and uses the result directly.
            GenerateTickBoxes();
            groupBox2.Hide();
        }

        /// <summary>
        /// Adds 82 check boxes to groupBox3 in two columns with 19 pixels between rows. The left
        /// column holds Button 1–46; the column at x 130 holds Encoder 1–20, Hat 1–4 and Analog
        /// 1–12, with 15-pixel gaps between groups. The Name strings are the keys the other methods
        /// search for, so renaming them here breaks those lookups.
        /// </summary>
        private void GenerateTickBoxes()
        {
            int x = 5;
            int y = 5;

            for (int i = 0; i < 46; i++)
            {
                y += 19;
                CheckBox checkbox = new CheckBox();
                checkbox.Text = "Button " + (i + 1);
                checkbox.Name = "CB_Button_" + (i + 1);
                checkbox.Location = new Point(x + 5, y);
                checkbox.Size = new System.Drawing.Size(80, 15);
                checkbox.BackColor = System.Drawing.Color.Gray;

                groupBox3.Controls.Add(checkbox);
                checkbox.BringToFront();
            }

            // The second column starts back at the top.
            y = 5;
            x += 120;
            for (int i = 1; i < 21; i++)
            {
                y += 19;
                CheckBox checkbox = new CheckBox();
                checkbox.Text = "Encoder " + (i);
                checkbox.Name = "Encoder_" + (i);
                checkbox.Location = new Point(x + 5, y);
                checkbox.Size = new System.Drawing.Size(85, 15);
                checkbox.BackColor = System.Drawing.Color.Gray;

                groupBox3.Controls.Add(checkbox);
                checkbox.BringToFront();
            }
            y += 15;
            for (int i = 1; i < 5; i++)
            {
                y += 19;
                CheckBox checkbox = new CheckBox();
                checkbox.Text = "Hat " + (i);
                checkbox.Name = "Hat_" + (i);
                checkbox.Location = new Point(x + 5, y);
                checkbox.Size = new System.Drawing.Size(85, 15);
                checkbox.BackColor = System.Drawing.Color.Gray;

                groupBox3.Controls.Add(checkbox);
                checkbox.BringToFront();
            }
            y += 15;
            for (int i = 1; i < 13; i++)
            {
                y += 19;
                CheckBox checkbox = new CheckBox();
                checkbox.Text = "Analog " + (i);
                checkbox.Name = "Analog_" + (i);
                checkbox.Location = new Point(x + 5, y);
                checkbox.Size = new System.Drawing.Size(85, 15);
                checkbox.BackColor = System.Drawing.Color.Gray;

                groupBox3.Controls.Add(checkbox);
                checkbox.BringToFront();
            }
        }
        /// <summary>
        /// The worker is not started here; timer1_Tick starts it once the form is visible.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            timer1.Interval = 1;
            timer1.Tick += new EventHandler(timer1_Tick);
            timer1.Start();
        }

        /// <summary>
        /// Stopping the timer first means RunWorkerAsync is called only once; calling it while the
        /// worker is busy throws.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                timer1.Stop();
                runworker = true;
                backgroundWorker1.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on a pool thread, one DoWork call per pass, until runworker is cleared.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            while (runworker)
            {
                DoWork();
            }
            e.Result = 42;
        }

        /// <summary>
        /// One poll cycle. When getState allows, it reads all five devices, copies buttons, hats
        /// and axes into the shared arrays, logs changes, counts encoder presses, ticks check boxes
        /// and requests a repaint. Otherwise it only sleeps 5 ms while OnPaint catches up.
        /// </summary>
        private void DoWork()
        {
            int i;
            bool doChangeCheck = false;

            if (getState)
            {

                JoystickState state1 = DXclass.GetState(joy1);
                JoystickState state2 = DXclass.GetState(joy2);
                JoystickState state3 = DXclass.GetState(joy3);
                JoystickState state4 = DXclass.GetState(joy4);
                JoystickState state5 = DXclass.GetState(joy5);

                // If any device returns no state, the pass ends at once without the 5 ms sleep and
                // getState stays true, so the next pass tries again immediately.
                if (state1 == null || state2 == null || state3 == null || state4 == null || state5 == null)
                {
                    return;
                }

                // Buttons_On mapping: joy1 0–31 → 0–31, joy2 0–13 → 32–45, joy2 16–27 → 66–77,
                // joy2 14–15 → 138–139, joy2 28–31 → 140–143, joy3 0–19 → 46–65.
                for (i = 0; i < 32; i++)
                {
                    Buttons_On[i] = state1.Buttons[i];
                }

                for (i = 0; i < 14; i++)
                {
                    Buttons_On[32 + i] = state2.Buttons[i];
                }
                // Offset 50 maps joy2 button 16 to index 66, the first Rotary row.
                for (i = 16; i < 28; i++)
                {
                    Buttons_On[50 + i] = state2.Buttons[i];
                }
                // joy2 14 → 138 and 15 → 139.
                for (i = 14; i < 16; i++)
                {
                    Buttons_On[124 + i] = state2.Buttons[i];
                }
                // joy2 28 → 140 through 31 → 143.
                for (i = 28; i < 32; i++)
                {
                    Buttons_On[112 + i] = state2.Buttons[i];
                }

                // The twenty encoder buttons of joy3 fill indices 46–65, the ones EncoderPresses
                // counts.
                for (i = 0; i < 20; i++)
                {
                    Buttons_On[46 + i] = state3.Buttons[i];
                }

                // Hat values are hundredths of a degree. A negative value is treated as centred
                // both below and in OnPaint.
                for (i = 0; i < PovCnt; i++)
                {
                    POV_Value[i] = (int)state1.PointOfViewControllers.GetValue(i);
                }
                ax_values[0] = state1.X;
                ax_values[1] = state1.Y;
                ax_values[2] = state1.Z;
                ax_values[3] = state1.RotationX;
                ax_values[4] = state1.RotationY;
                ax_values[5] = state1.RotationZ;
                ax_values[6] = state1.Sliders[0];
                ax_values[7] = state1.Sliders[1];
                ax_values[8] = state2.X;
                ax_values[9] = state2.Y;
                ax_values[10] = state2.Z;
                ax_values[11] = state2.RotationX;
                // Invoke runs each delegate on the UI thread and waits for it to finish, so the
                // lambdas read ax before ax++ changes it.
                int ax = 0;
                while (ax < Axes.Length)
                {

                    if (Axes[ax].T_Bar != null)
                    {
                        Axes[ax].Value = ax_values[ax];
                        Axes[ax].T_Bar.Invoke(new MethodInvoker(() => Axes[ax].T_Bar.Value = ax_values[ax]));
                        // A track bar turns green the first time its axis reads above 0; nothing
                        // in this form turns it back.
                        if (ax_values[ax] > 0)
                        {
                            Axes[ax].T_Bar.Invoke(new MethodInvoker(() => Axes[ax].T_Bar.BackColor = Color.Green));
                            Axes[ax].lbl.Invoke(new MethodInvoker(() => Axes[ax].lbl.ForeColor = Color.Gainsboro));
                        }
                    }
                    ax++;
                }
                
                // Cleared so that no new snapshot is read until OnPaint has drawn this one.
                getState = false;
                doChangeCheck = true;

                // Each log entry gives the caption, the index in brackets and the new state, e.g.
                // 1a (Button 46) followed by True.
                for (i = 0; i < 144; i++)
                {
                    if (Buttons_On_Previous[i] != Buttons_On[i])
                    {
                        Txt += Buttons_Names[i].ToString() + " (Button " + (i.ToString() + ")        :       " + Buttons_On[i].ToString() + n);
                    }
                }
                for (i = 0; i < 12; i++)
                {
                    if (ax_values_previous[i] != ax_values[i])
                    {
                        Txt += Axes[i].AxesName + "        :       " + ax_values[i].ToString() + n;
                    }
                }
                for (i = 0; i < PovCnt; i++)
                {
                    if (POV_Value_Previous[i] != POV_Value[i])
                    {
                        Txt += "POV " + i.ToString() + "        :       " + POV_Value[i].ToString() + n;
                    }
                }

                // Must run before the Previous arrays are overwritten below. Each false→true
                // change on 46–65 adds one press, so pressing an encoder button four times gives a
                // count of 4.
                for (i = 0; i < 20; i++)
                {
                    if (Buttons_On_Previous[i + 46] != Buttons_On[i + 46])
                    {
                        if (Buttons_On[i + 46])
                        {
                            EncoderPresses[i]++;
                        }
                    }
                }

                for (i = 0; i < 144; i++)
                {
                    Buttons_On_Previous[i] = Buttons_On[i];
                }
                for (i = 0; i < 12; i++)
                {
                    ax_values_previous[i] = ax_values[i];
                }

                for (i = 0; i < PovCnt; i++)
                {
                    POV_Value_Previous[i] = POV_Value[i];
                }

                // total counts the inputs active right now: pressed buttons among 0–45, axes at or
                // below 1500, and hats off centre. Encoders (46–65) and buttons from 66 up are not
                // counted.
                int total = 0;

                for (i = 0; i < 46; i++)
                {
                    if (Buttons_On[i])
                    {
                        total += 1;
                    }
                }

                for (i = 0; i < 12; i++)
                {
                    if (ax_values[i] <= 1500)
                    {
                        total += 1;
                    }
                }

                for (i = 0; i < PovCnt; i++)
                {
                    if (POV_Value[i] >= 0)
                    {
                        total += 1;
                    }
                }

                // Button 1 resets the checklist. ResetTesting(2) keeps Button 1's own box, and if
                // Button 1 is the only active input (total 1), the pass below ticks it again.
                if (Buttons_On[0])
                {
                    ResetTesting(2);
                }

                // With exactly two active inputs, only indices 13 and 14 tick anything: index 13
                // ticks boxes 14 and 23, and index 14 ticks boxes 15 and 22.
                if (total == 2)
                {
                    
                    if (Buttons_On[13])
                    {
                        CheckBox chk = (CheckBox)this.Controls.Find("CB_Button_14", true).FirstOrDefault();
                        chk.Invoke(new MethodInvoker(() => chk.Checked = true));
                        chk.Invoke(new MethodInvoker(() => chk.BackColor = Color.Green));
                        chk = (CheckBox)this.Controls.Find("CB_Button_23", true).FirstOrDefault();
                        chk.Invoke(new MethodInvoker(() => chk.Checked = true));
                        chk.Invoke(new MethodInvoker(() => chk.BackColor = Color.Green));
                    }
                    if (Buttons_On[14])
                    {
                        CheckBox chk = (CheckBox)this.Controls.Find("CB_Button_15", true).FirstOrDefault();
                        chk.Invoke(new MethodInvoker(() => chk.Checked = true));
                        chk.Invoke(new MethodInvoker(() => chk.BackColor = Color.Green));
                        chk = (CheckBox)this.Controls.Find("CB_Button_22", true).FirstOrDefault();
                        chk.Invoke(new MethodInvoker(() => chk.Checked = true));
                        chk.Invoke(new MethodInvoker(() => chk.BackColor = Color.Green));
                    }
                }

                // The main checklist updates only while at most one input is active, so holding
                // two buttons ticks neither.
                if (total <= 1)
                {
                    for (i = 0; i < 46; i++)
                    {
                        if (Buttons_On[i])
                        {
                            CheckBox chk = (CheckBox)this.Controls.Find("CB_Button_" + (i + 1), true).FirstOrDefault();
                            chk.Invoke(new MethodInvoker(() => chk.Checked = true));
                            chk.Invoke(new MethodInvoker(() => chk.BackColor = Color.Green));
                        }
                    }

                    // Ticking uses < 1500 while total uses <= 1500, so an axis reading exactly
                    // 1500 counts as active but does not tick its box.
                    for (i = 0; i < 12; i++)
                    {
                        if (ax_values[i] < 1500)
                        {
                            CheckBox chk = (CheckBox)this.Controls.Find("Analog_" + (i + 1), true).FirstOrDefault();
                            chk.Invoke(new MethodInvoker(() => chk.Checked = true));
                            chk.Invoke(new MethodInvoker(() => chk.BackColor = Color.Green));
                        }
                    }

                    // The hat must be pushed in order: up (0), right (9000), down (18000), left
                    // (27000). Values are hundredths of a degree. After left, Last_POV is 27000,
                    // which has no case, so no more hat ticks happen until CheckIfFullyPassed or
                    // ResetTesting sets it back to -1.
                    switch (Last_POV)
                    {
                        case -1:
                            if (POV_Value[0] == 0)
                            {
                                CheckBox chk = (CheckBox)this.Controls.Find("Hat_1", true).FirstOrDefault();
                                chk.Invoke(new MethodInvoker(() => chk.Checked = true));
                                chk.Invoke(new MethodInvoker(() => chk.BackColor = Color.Green));
                                Last_POV = POV_Value[0];
                            }
                            break;
                        case 0:
                            if (POV_Value[0] == 9000)
                            {
                                CheckBox chk = (CheckBox)this.Controls.Find("Hat_2", true).FirstOrDefault();
                                chk.Invoke(new MethodInvoker(() => chk.Checked = true));
                                chk.Invoke(new MethodInvoker(() => chk.BackColor = Color.Green));
                                Last_POV = POV_Value[0];
                            }

                            break;
                        case 9000:
                            if (POV_Value[0] == 18000)
                            {
                                CheckBox chk = (CheckBox)this.Controls.Find("Hat_3", true).FirstOrDefault();
                                chk.Invoke(new MethodInvoker(() => chk.Checked = true));
                                chk.Invoke(new MethodInvoker(() => chk.BackColor = Color.Green));
                                Last_POV = POV_Value[0];
                            }

                            break;
                        case 18000:
                            if (POV_Value[0] == 27000)
                            {
                                CheckBox chk = (CheckBox)this.Controls.Find("Hat_4", true).FirstOrDefault();
                                chk.Invoke(new MethodInvoker(() => chk.Checked = true));
                                chk.Invoke(new MethodInvoker(() => chk.BackColor = Color.Green));
                                Last_POV = POV_Value[0];
                            }
                            break;
                    }

                    // i is reused as the encoder index here, matching EncoderPresses[i] to
                    // Encoder_(i+1).
                    i = 0;
                    foreach (int enc in EncoderPresses)
                    {
                        // Exactly four presses pass an encoder. A fifth leaves the box checked but
                        // grey; CheckIfFullyPassed reads EncoderPresses directly, so the
                        // over-count still fails.
                        if (enc == 4)
                        {
                            CheckBox chk = (CheckBox)this.Controls.Find("Encoder_" + (i + 1), true).FirstOrDefault();
                            chk.Invoke(new MethodInvoker(() => chk.Checked = true));
                            chk.Invoke(new MethodInvoker(() => chk.BackColor = Color.Green));
                        }
                        else if (enc > 4)
                        {
                            // Encoder has hit 5 or more times
                            CheckBox chk = (CheckBox)this.Controls.Find("Encoder_" + (i + 1), true).FirstOrDefault();
                            chk.Invoke(new MethodInvoker(() => chk.Checked = true));
                            chk.Invoke(new MethodInvoker(() => chk.BackColor = Color.Gray));
                        }

                        i++;
                    }

                    // Index 64 (joy3 button 18, captioned 10a) triggers the final check, but only
                    // while total is 0 or 1.
                    if (Buttons_On[64])
                    {

                        CheckIfFullyPassed();
                    }

                }
            }

            // Only a pass that read a snapshot requests a repaint; OnPaint then sets getState
            // again.
            if (doChangeCheck)
            {
                this.Invalidate();
            }
            
            // Without this sleep the loop would spin while it waits for the paint.
            Thread.Sleep(5);
        }

        /// <summary>
        /// Runs after backgroundWorker1_DoWork returns, which happens once Form_FormClosing has
        /// cleared runworker. It clears the MainForm open flag selected by IXNENORInputBoardNumber
        /// and calls Close again, which now gets through Form_FormClosing because runworker is
        /// false.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            backgroundWorker1.Dispose();

            if (IXNENORInputBoardNumber == 1)
            {
                MainForm.isOpen_InputForm = false;
            }
            else if (IXNENORInputBoardNumber == 2)
            {
                MainForm.isOpen_InputForm2 = false;
            }
            else if (IXNENORInputBoardNumber == 3)
            {
                MainForm.isOpen_InputForm4 = false;
            }
            else if (IXNENORInputBoardNumber == 4)
            {
                MainForm.isOpen_InputForm5 = false;
            }
            else if (IXNENORInputBoardNumber == 5)
            {
                MainForm.isOpen_InputForm5 = false;
            }

            this.Close();
        }

        /// <summary>
        /// On the first close request, clears runworker and cancels the close, so the worker
        /// finishes its current pass before the controls it Invokes on are disposed. The second
        /// close, from RunWorkerCompleted, is allowed.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (runworker)
            {
                runworker = false;
                e.Cancel = true;
                return;
            }
            e.Cancel = false;
        }

        /// <summary>
        /// Clears isOpen_InputForm whatever IXNENORInputBoardNumber is, then disposes the form.
        /// </summary>
        private void FormInputTest_FormClosed(object sender, FormClosedEventArgs e)
        {
            MainForm.isOpen_InputForm = false;
            
            this.Dispose();
        }

        /// <summary>
        /// Draws the hat pictures and button circles into an off-screen bitmap and copies it onto
        /// groupBox1, so all locations are in groupBox1 coordinates. It then flushes the worker's
        /// log text into textBox1 and re-arms getState so DoWork takes the next snapshot.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // A 1000×1000 scratch bitmap; anything placed beyond it is clipped.
            Bitmap tmpImage = new Bitmap(1000, 1000);
            Graphics g = Graphics.FromImage(tmpImage);

            for (int i = 0; i < PovCnt; i++)
            {
                // Each picture covers a 45° sector centred on its angle. 4000 is below 6750 and
                // draws angle_45; 9000 is below 11250 and draws angle_90; 35000 is above 33750 and
                // draws angle_0.
                if (POV_Value[i] < 0)
                {
                    g.DrawImageUnscaled(POV_Off, POV_locations[i]);
                }
                else if (POV_Value[i] < 2250 || (POV_Value[i] < 36001 && POV_Value[i] > 33750))
                {
                    g.DrawImageUnscaled(angle_0, POV_locations[i]);
                }
                else if (POV_Value[i] < 6750)
                {
                    g.DrawImageUnscaled(angle_45, POV_locations[i]);
                }
                else if (POV_Value[i] < 11250)
                {
                    g.DrawImageUnscaled(angle_90, POV_locations[i]);
                }
                else if (POV_Value[i] < 15750)
                {
                    g.DrawImageUnscaled(angle_135, POV_locations[i]);
                }
                else if (POV_Value[i] < 20250)
                {
                    g.DrawImageUnscaled(angle_180, POV_locations[i]);
                }
                else if (POV_Value[i] < 24750)
                {
                    g.DrawImageUnscaled(angle_225, POV_locations[i]);
                }
                else if (POV_Value[i] < 29250)
                {
                    g.DrawImageUnscaled(angle_270, POV_locations[i]);
                }
                else if (POV_Value[i] < 33750)
                {
                    g.DrawImageUnscaled(angle_315, POV_locations[i]);
                }
                else
                {
                    g.DrawImageUnscaled(angle_0, POV_locations[i]);
                }
            }

            Font drawFont = new Font("Arial", 10, FontStyle.Regular);
            SolidBrush textBrush = new SolidBrush(Color.White);
            SolidBrush greenBrush = new SolidBrush(Color.DarkGreen);
            Pen greenPen = new Pen(Brushes.Black, 1);
            SolidBrush blackBrush = new SolidBrush(Color.Black);
            Pen blackPen = new Pen(Brushes.Gray, 1);
            SolidBrush triangleButtonBrush = new SolidBrush(Color.FromArgb(120, Color.DarkGray));

            // Draw the control buttons
            for (int i = 0; i < Buttons_On.Length; i++)
            {
                
                // Pressed buttons are filled dark green; others are black with a grey rim.
                if (Buttons_On[i])
                {
                    g.FillEllipse(greenBrush, new Rectangle(Button_locations[i], new Size(28, 28)));
                    g.DrawEllipse(greenPen, new Rectangle(Button_locations[i], new Size(28, 28)));
                }
                else
                {
                    g.FillEllipse(blackBrush, new Rectangle(Button_locations[i], new Size(28, 28)));
                    g.DrawEllipse(blackPen, new Rectangle(Button_locations[i], new Size(28, 28)));
                    
                }
                string str = Buttons_Names[i].ToString();
                SizeF drawStr = g.MeasureString(str, drawFont);
                // Centres the caption in the circle: a caption 13 pixels wide gives (29 - 13)/2 =
                // 8.
                float drawX = (29 - drawStr.Width) / 2;
                g.DrawString(str, drawFont, textBrush, Button_locations[i].X + drawX, Button_locations[i].Y + 6);

            }

            // Drawn through groupBox1's CreateGraphics rather than e.Graphics, so the image lands
            // inside the group box.
            Graphics g2 = groupBox1.CreateGraphics();
            g2.DrawImage(tmpImage, 0, 0, tmpImage.Width, tmpImage.Height);
            g2.Dispose();
            g.Dispose();
            tmpImage.Dispose();
            drawFont.Dispose();
            textBrush.Dispose();
            greenBrush.Dispose();
            greenPen.Dispose();
            blackBrush.Dispose();
            blackPen.Dispose();
            triangleButtonBrush.Dispose();

            // Txt is emptied before getState is set, so entries the worker adds after taking its
            // next snapshot are kept for the following paint.
            textBox1.AppendText(Txt);
            Txt = "";

            getState = true;
            base.OnPaint(e);
        }
        /// <summary>
        /// Called from the worker when index 64 is pressed. It requires all 82 boxes checked and no
        /// encoder counted above 4, then shows Passed! with a green panel or Failed! in red. It
        /// also resets Last_POV so the hat sequence can be run again.
        /// </summary>
        private void CheckIfFullyPassed()
        {
            //Loop to test if all buttons are pressed
            bool allPressed = true;
            for (int i = 1; i < 47; i++)
            {
                CheckBox chk = (CheckBox)this.Controls.Find("CB_Button_" + i, true).FirstOrDefault();
                if (chk.Checked != true)
                {
                    allPressed = false;
                }
            }

            for (int i = 1; i < 21; i++)
            {
                CheckBox chk = (CheckBox)this.Controls.Find("Encoder_" + (i), true).FirstOrDefault();
                if (chk.Checked != true)
                {
                    allPressed = false;
                }
            }

            // A grey encoder box is still Checked, so the counts are read here to fail any encoder
            // pressed more than 4 times.
            foreach (int enc in EncoderPresses)
            {
                if (enc > 4)
                {
                    allPressed = false;
                }
            }

            for (int i = 1; i < 5; i++)
            {
                CheckBox chk = (CheckBox)this.Controls.Find("Hat_" + i, true).FirstOrDefault();
                if (chk.Checked != true)
                {
                    allPressed = false;
                }
            }

            for (int i = 1; i < 13; i++)
            {
                CheckBox chk = (CheckBox)this.Controls.Find("Analog_" + i, true).FirstOrDefault();
                if (chk.Checked != true)
                {
                    allPressed = false;
                }
            }

            if (allPressed)
            {
                label2.Invoke(new MethodInvoker(() => label2.Text = "Passed!"));
                label2.Invoke(new MethodInvoker(() => label2.ForeColor = Color.White));
                label2.Invoke(new MethodInvoker(() => label2.BackColor = Color.Green));
                groupBox3.Invoke(new MethodInvoker(() => groupBox3.BackColor = Color.Green));
            }
            else
            {
                // Failure changes only the label; groupBox3 keeps its current colour.
                label2.Invoke(new MethodInvoker(() => label2.Text = "Failed!"));
                label2.Invoke(new MethodInvoker(() => label2.ForeColor = Color.White));
                label2.Invoke(new MethodInvoker(() => label2.BackColor = Color.Red));
            }
            Last_POV = -1;
        }

        /// <summary>
        /// Called from the worker thread, so every control change goes through Invoke. buttonStart
        /// = 2 leaves Button 1's box as it is. This also zeroes the encoder counts and restarts the
        /// hat sequence.
        /// </summary>
        private void ResetTesting(int buttonStart = 1)
        {
            Last_POV = -1;
            for (int i = buttonStart; i < 47; i++)
            {
                CheckBox chk = (CheckBox)this.Controls.Find("CB_Button_" + i, true).FirstOrDefault();
                chk.Invoke(new MethodInvoker(() => chk.Checked = false));
                chk.Invoke(new MethodInvoker(() => chk.BackColor = Color.Gray));
            }

            for (int i = 1; i < 21; i++)
            {
                CheckBox chk = (CheckBox)this.Controls.Find("Encoder_" + (i), true).FirstOrDefault();
                chk.Invoke(new MethodInvoker(() => chk.Checked = false));
                chk.Invoke(new MethodInvoker(() => chk.BackColor = Color.Gray));
                EncoderPresses[i - 1] = 0;
            }

            for (int i = 1; i < 5; i++)
            {
                CheckBox chk = (CheckBox)this.Controls.Find("Hat_" + i, true).FirstOrDefault();
                chk.Invoke(new MethodInvoker(() => chk.Checked = false));
                chk.Invoke(new MethodInvoker(() => chk.BackColor = Color.Gray));
            }

            for (int i = 1; i < 13; i++)
            {
                CheckBox chk = (CheckBox)this.Controls.Find("Analog_" + i, true).FirstOrDefault();
                chk.Invoke(new MethodInvoker(() => chk.Checked = false));
                chk.Invoke(new MethodInvoker(() => chk.BackColor = Color.Gray));
            }

            // Puts the status label and panel back to the Testing look that CheckIfFullyPassed
            // changed.
            label2.Invoke(new MethodInvoker(() => label2.Text = "Testing..."));
            label2.Invoke(new MethodInvoker(() => label2.ForeColor = Color.Orange));
            label2.Invoke(new MethodInvoker(() => label2.BackColor = Color.Transparent));
            groupBox3.Invoke(new MethodInvoker(() => groupBox3.BackColor = Color.FromArgb(64, 64, 64)));
        }

        /// <summary>
        /// Handler for the Clear Test button. It runs on the UI thread, so controls are set
        /// directly. Unlike ResetTesting, it also clears Button 1's box but leaves EncoderPresses,
        /// Last_POV and label2's back colour unchanged. Encoder counts and the hat sequence
        /// therefore carry on from their earlier state.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            for (int i = 1; i < 47; i++)
            {
                CheckBox chk = (CheckBox)this.Controls.Find("CB_Button_" + i, true).FirstOrDefault();
                chk.Checked = false;
                chk.BackColor = Color.Gray;
            }

            for (int i = 1; i < 21; i++)
            {
                CheckBox chk = (CheckBox)this.Controls.Find("Encoder_" + (i), true).FirstOrDefault();
                chk.Checked = false;
                chk.BackColor = Color.Gray;
            }

            for (int i = 1; i < 5; i++)
            {
                CheckBox chk = (CheckBox)this.Controls.Find("Hat_" + i, true).FirstOrDefault();
                chk.Checked = false;
                chk.BackColor = Color.Gray;
            }

            for (int i = 1; i < 13; i++)
            {
                CheckBox chk = (CheckBox)this.Controls.Find("Analog_" + i, true).FirstOrDefault();
                chk.Checked = false;
                chk.BackColor = Color.Gray;
            }
            label2.Text = "Testing...";
            label2.ForeColor = Color.Orange;
            groupBox3.BackColor = Color.FromArgb(64, 64, 64);
        }
    }
}
