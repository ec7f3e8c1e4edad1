/*
 * Shows live input from five DirectInput joysticks treated as one board: their buttons are merged
 * into 144 indicator circles, hats are read from the first device, and twelve axes come from the
 * first two. The constructor names every button slot and lays out the circles, hat images and
 * track bars once. After that, a background worker polls all five devices, updates the track bars
 * through Invoke and records changes as text. Polling and painting take turns through the getState
 * flag: the worker reads once and invalidates, and OnPaint draws, flushes the log and lets the
 * worker read again. Closing takes two steps: the first request stops the worker and is cancelled,
 * and the worker's completion handler then closes the form.
 */
namespace PriveZa
{
    using SharpDX.DirectInput;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    public class IXNENORInputTestFull : Form
    {
        /// <summary>
        /// The five devices are read together on each poll; joy1 supplies buttons 0–31, the hats
        /// and the first eight axes, joy2 the next four axes, and all five feed button slots.
        /// </summary>
        private Joystick joy1 = null;
        private Joystick joy2 = null;
        private Joystick joy3 = null;
        private Joystick joy4 = null;
        private Joystick joy5 = null;

        private bool IXNENOR_Device = false;

        /// <summary>
        /// Keeps the background loop running; the first close request clears it, which ends the
        /// worker.
        /// </summary>
        private bool runworker = false;

        private string n = System.Environment.NewLine;
        private System.Guid GUID = System.Guid.Empty;

        /// <summary>
        /// Change log that the worker builds between paints; OnPaint appends it to textBox1 and
        /// empties it.
        /// </summary>
        private string Txt = "";
        /// <summary>
        /// Display text for each of the 144 button slots, filled in the constructor and drawn
        /// inside each circle.
        /// </summary>
        private string[] Buttons_Names = new string[144];

        /// <summary>
        /// Handshake between worker and painter: DoWork polls only while this is true and then
        /// clears it, and OnPaint sets it again after drawing, so there is at most one device read
        /// per paint.
        /// </summary>
        private bool getState = true;

        /// <summary>
        /// Current and last-logged pressed state of the 144 slots; a slot is logged only when these
        /// two differ.
        /// </summary>
        private bool[] Buttons_On;
        private bool[] Buttons_On_Previous;
        private int PovCnt;
        /// <summary>
        /// Hat readings from joy1, one per hat the device reports, with the copy from the previous
        /// poll; a negative reading is drawn with the off image.
        /// </summary>
        private int[] POV_Value;
        private int[] POV_Value_Previous;
        private int[] Ax_Value;
        private int[] Ax_Value_Previous;
        /// <summary>
        /// Twelve axis readings in AxNames order, plus the copy from the previous poll used for
        /// change logging.
        /// </summary>
        private int[] ax_values = new int[12];
        private int[] ax_values_previous = new int[12];

        private Image POV_Off;
        private Image POV_On;
        private Image angle_0;
        private Image angle_45;
        private Image angle_90;
        private Image angle_135;
        private Image angle_180;
        private Image angle_225;
        private Image angle_270;
        private Image angle_315;

        /// <summary>
        /// Selects which open flag on MainForm is cleared when the worker finishes; defaults to
        /// board 1.
        /// </summary>
        public int IXNENORInputBoardNumber = 1;
        private int Rows;
        private int Row_left;
        private int short_Rows;
        private int Long_Rows;
        private int Btns_in_Short_Rows;
        private int Btns_in_Full_Rows;

        /// <summary>
        /// Positions are relative to groupBox1, because OnPaint draws onto a bitmap that is copied
        /// onto the group box at its origin.
        /// </summary>
        private Point[] POV_locations;
        private Point[] Sliders_locations;
        private Point[] Button_locations;
        private Point ButtonTitle;
        private Point EncoderTitle;
        private Point RotaryTitle;

        CheckBox[] Ch_Box_Array;

        /// <summary>
        /// Labels for the twelve track bars; in DoWork indices 0–7 come from joy1 and 8–11 from
        /// joy2.
        /// </summary>
        private string[] AxNames = new string[] { "X", "Y", "Z", "RotationX", "RotationY", "RotationZ", "Sliders0", "Sliders1", "2-X", "2-Y", "2-Z", "2-RotX" };
        private TrBarObject[] Axes;
        private Label Axlabel_1;

        /// <summary>
        /// Heights of the group box and text box after layout, exposed publicly.
        /// </summary>
        public int GrpBx_1_height;
        public int TxtBx_1_height;

        private bool AlternateRowColour = true;
        private Form_GamePad MainForm;

        /// <summary>
        /// Stores the devices and main form, builds the designer controls, loads the hat images
        /// from installPath and marks the main form's input view as open. It then wires the close
        /// and worker-completion handlers, names the button slots and lays everything out. The
        /// image files must exist under installPath/Images, or Image.FromFile throws.
        /// </summary>
        public IXNENORInputTestFull(Form_GamePad mainForm, Joystick joystick1, Joystick joystick2, Joystick joystick3, Joystick joystick4, Joystick joystick5, string installPath)
        {
            MainForm = mainForm;
            joy1 = joystick1;
            joy2 = joystick2;
            joy3 = joystick3;
            joy4 = joystick4;
            joy5 = joystick5;
            this.InitializeComponent();

            this.DoubleBuffered = true;

            textBox1.BackColor = Color.DarkGray;
            textBox1.ForeColor = Color.Black;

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

            // Cleared again by FormClosed or by the worker's completion handler.
            MainForm.isOpen_InputForm = true;
            FormClosing += Form_FormClosing;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);

            // These two loops number slots 0–46 from 1 to 47.
            for (int i = 0; i < 32; i++) { Buttons_Names[i] = (i + 1).ToString(); }
            for (int i = 32; i < 32 + 15; i++) { Buttons_Names[i] = (i + 1).ToString(); }
            int NumBTns = 1;

            // Steps two slots at a time from 46 and writes one pair per step: 46 gets "1a", 47
            // "1b", up to 64 "10a" and 65 "10b". The last step writes 66 and 67, which the next
            // loop overwrites.
            for (int i = 32 + 15 - 1; i < 32 + 15 + 20; i++) { Buttons_Names[i] = NumBTns.ToString() + "a"; Buttons_Names[i + 1] = NumBTns.ToString() + "b"; i++; NumBTns++; }

            // Each of these loops starts on the last index the loop before it wrote and overwrites
            // it. The final names therefore run 1 to 12 in each block of twelve: 66–77, 78–89,
            // 90–101, 102–113, 114–125 and 126–137.
            for (int i = 81 - 15; i < 81 - 2; i++) { Buttons_Names[i] = ((i - 66) + 1).ToString(); }
            for (int i = 78; i < 91; i++) { Buttons_Names[i] = ((i - 78) + 1).ToString(); }
            for (int i = 90; i < 103; i++) { Buttons_Names[i] = ((i - 90) + 1).ToString(); }
            for (int i = 102; i < 115; i++) { Buttons_Names[i] = ((i - 102) + 1).ToString(); }
            for (int i = 114; i < 127; i++) { Buttons_Names[i] = ((i - 114) + 1).ToString(); }
            for (int i = 126; i < 138; i++) { Buttons_Names[i] = ((i - 126) + 1).ToString(); }
            // The six slots 138–143 all show "1".
            for (int i = 138; i < 144; i++) { Buttons_Names[i] = 1.ToString(); }

            InitalizeIXNENOR();
        }
        /// <summary>
        /// Computes every screen position once: button circles in rows inside groupBox1 with
        /// section labels, hat images to their right, and twelve axis rows under the group box;
        /// then it fixes the form size to fit. It must run before the worker starts, because DoWork
        /// and OnPaint index the arrays allocated here.
        /// </summary>
        private void InitalizeIXNENOR()
        {
            label1.Text = "IXNENOR Input Control Elite Testing.";
            // The hat count comes from joy1 only, matching DoWork, which reads hats from joy1.
            PovCnt = joy1.Capabilities.PovCount;
            const int NumButtons = 144;
            POV_Value = new int[PovCnt];
            POV_Value_Previous = new int[PovCnt];
            Buttons_On = new bool[NumButtons];
            Buttons_On_Previous = new bool[NumButtons];

            POV_locations = new Point[PovCnt];
            Button_locations = new Point[NumButtons];

            int h = 0;

            int w = 0;
            int w2 = 0;

            int row = 0;
            int left = 0;
            int left2 = 0;

            groupBox1.Text = "";

            int Hpos = 10;
            int Vpos = 12;
            ButtonTitle = new Point(Hpos, Vpos);
            Label lbl1 = new Label();
            lbl1.Location = ButtonTitle;
            lbl1.Text = "Buttons";
            lbl1.Height = 14;
            groupBox1.Controls.Add(lbl1);

            int cutVpos = 5;

            int cut = 0;
            int Adjust = 0;

            // Each slot gets a row and a column. cut is the first index of the current row, so the
            // column is i - cut at 30 px per column, and each row adds 30 px. Rows 3 and 6 are
            // skipped by the double increments at 46 and 66, which leaves room for the Encoders
            // and Rotary Switch Buttons labels.
            for (int i = 0; i < NumButtons; i++)
            {
                if (i ==  16) { row++; cut = 16; } // Moving to New Column
                if (i == 32) { row++; cut = 32;  }
                if (i == 46) { row++;row++; cut = 46; }
                if (i == 56) { row++; cut = 56; }
                if (i == 66) { row++; row++; cut = 66; }
                if (i == 78) { row++; cut = 78;  }
                if (i == 90) { row++; cut = 90;  }
                if (i == 102) { row++; cut = 102; }
                if (i == 114) { row++; cut = 114; }
                if (i == 126) { row++; cut = 126; }
                if (i == 138) { row++; cut = 138; }
                // Section labels sit at row*30+12, 18 px above the circles of their row at
                // row*30+30; for the Encoders row (row 4) that puts the label at y 132 and the
                // circles at y 150.
                if (i == 46) {
                    Hpos = ((i - cut) * 30) + 10;
                    Vpos = (row * 30) + 7 + cutVpos;
                    ButtonTitle = new Point(Hpos, Vpos);
                    Label lbl = new Label();
                    lbl.Location = ButtonTitle;
                    lbl.Text = "Encoders";
                    lbl.Height = 14;
                    groupBox1.Controls.Add(lbl);
                }
                if (i == 66)
                {
                    Hpos = ((i - cut) * 30) + 10;
                    Vpos = (row * 30) + 7 + cutVpos;
                    ButtonTitle = new Point(Hpos, Vpos);
                    Label lbl = new Label();
                    lbl.Location = ButtonTitle;
                    lbl.Text = "Rotary Switch Buttons";
                    lbl.Height = 14;
                    lbl.Width = 140;
                    groupBox1.Controls.Add(lbl);
                }
                // This label sits 25 px lower, level with its own row, at x 10. The Adjust of 135
                // below pushes that row's circles to start at x 145, so they clear the label's 135
                // px width.
                if (i == 138)
                {
                    Hpos = ((i - cut) * 30) + 10;
                    Vpos = (row * 30) + 7 + cutVpos+25;
                    ButtonTitle = new Point(Hpos, Vpos);
                    Label lbl = new Label();
                    lbl.Location = ButtonTitle;
                    lbl.Text = "Analog To Digital Buttons";
                    lbl.Height = 14;
                    lbl.Width = 135;
                    groupBox1.Controls.Add(lbl);
                }
                // Adds a 15 px gap after every a/b encoder pair, restarting at the second encoder
                // row. For i = 50, column 4 gives 4*30+10+30 = 160.
                if (i == 48)  { Adjust = 15; }
                else if (i == 50) { Adjust += 15; }
                else if (i == 52) { Adjust += 15; }
                else if (i == 54) { Adjust += 15; }
                else if (i == 56) { Adjust = 0; }
                else if (i == 58) { Adjust += 15; }
                else if (i == 60) { Adjust += 15; }
                else if (i == 62) { Adjust += 15; }
                else if (i == 64) { Adjust += 15; }
                else if (i == 66) { Adjust = 0; }
                else if (i == 138) { Adjust = 135; }
                left = ((i - cut) * 30) + 10+ Adjust;
                h = (row * 30) + 25 + cutVpos;

                Button_locations[i] = new Point(left, h);
            }

            row++;
            cutVpos = cutVpos + 4;

            if (w == 0)
            {
                // Content width of the group box: the rightmost circle plus 45 px.
                w = Button_locations.Max(p => p.X) + 45;
            }

            // The hat title and the first hat position are fixed coordinates, not derived from the
            // button rows.
            Hpos = 420;
            Vpos = 298;
            Point PovTitle = new Point(Hpos, Vpos);
            Label lbl2 = new Label();
            lbl2.Location = PovTitle;
            lbl2.Text = "POV Switch";
            lbl2.Height = 14;
            lbl2.Width = 80;
            groupBox1.Controls.Add(lbl2);

            // With 144 slots the first hat is placed at (388, 315). Each further hat goes below
            // the one before it by the off image's height plus 10 px, and the width grows if the
            // hat column reaches past the buttons.
            if (PovCnt > 0)
            {
                if (NumButtons < 12)
                {
                    POV_locations[0] = new Point((NumButtons * 30) + 28, 315);
                }
                else
                {
                    POV_locations[0] = new Point(388, 315);
                }
                for (int p = 1; p < PovCnt; p++)
                {
                    POV_locations[p] = new Point(POV_locations[0].X, POV_locations[p - 1].Y + POV_Off.Height + 10);
                }
                w = Math.Max(w, POV_locations[0].X + POV_Off.Width);
            }
            
            if (PovCnt > 0)
            {
                
                h = POV_locations[PovCnt - 1].Y + POV_Off.Height;
            }
            

            
            
            
            // Height is the larger of the last hat's bottom and the last circle row's top plus 45;
            // with the analog row at y 420, that is at least 465.
            h = Math.Max(h, Button_locations[NumButtons - 1].Y + 45);

           
            groupBox1.Height = ((h) + 10);
            groupBox1.Width = w + 10;
            



            // The group box sits 10 px to the right of the log and 5 px higher.
            groupBox1.Left = (textBox1.Right + 10);
            groupBox1.Top = textBox1.Top - 5;

            Axes = new TrBarObject[12];

            // Each axis gets a 70 by 35 label and a track bar 80 px to the right of the log. The
            // rows are stacked 35 px apart starting at the group box bottom, so twelve rows span
            // 420 px.
            for (int i = 0; i < 12; i++)
            {

                TrBarObject axes; axes = new TrBarObject();

                Label axisLabel = new Label();
                axisLabel.Text = " " + AxNames[i];
                axisLabel.Location = new Point(textBox1.Right + 10, groupBox1.Bottom + (i * 35));
                axisLabel.BorderStyle = BorderStyle.FixedSingle;
                axisLabel.BackColor = Color.FromArgb(255, 40, 40, 40);
                axisLabel.ForeColor = Color.White;
                axisLabel.Width = 61;
                axisLabel.Size = new Size(70, 35);
                axisLabel.TextAlign = ContentAlignment.MiddleLeft;
                axisLabel.Font = new Font("Arial",  8, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));


                axes.AxesName = AxNames[i];
                axes.T_Bar = new TrackBar();
                axes.T_Bar.Enabled = false;
                // A disabled track bar is display-only. Raw readings are shown against a maximum
                // of 65535, and setting Value to a reading outside 0..65535 would throw.
                axes.T_Bar.Maximum = 0xffff;
                axes.T_Bar.TickFrequency = 500;
                axes.T_Bar.Location = new Point(textBox1.Right + 80, groupBox1.Bottom + (i * 35));
                axes.T_Bar.Size = new Size(groupBox1.Width - 70, 15);
                axes.T_Bar.BackColor = Color.FromArgb(255, 40, 40, 40);
                axes.Sw_Values = null;
                axes.Value = 0;
                axes.lbl = axisLabel;
                // TrBarObject is a struct, so it is fully set up before being stored; later
                // changes must go through Axes[i] to reach the stored element.
                Axes[i] = axes;
                this.Controls.Add(Axes[i].T_Bar);
                Axes[i].T_Bar.BringToFront();
                this.Controls.Add(Axes[i].lbl);






            }
            Label lblBottom = new Label();
            lblBottom.BackColor = Color.FromArgb(255, 40, 40, 40);
            // A 10 px strip directly under the twelfth axis row, which ends 420 px below the group
            // box.
            lblBottom.Location = new Point(textBox1.Right + 10, groupBox1.Bottom + 420);
            lblBottom.Size = new Size(groupBox1.Width, 10);
            this.Controls.Add(lblBottom);
            lblBottom.BringToFront();

            if (Axlabel_1 != null)
            {
                if (Axlabel_1.Width > groupBox1.Width)
                {
                    groupBox1.Left = (Axlabel_1.Width / 2 - groupBox1.Width / 2) + Axlabel_1.Left;

                }
                else
                {

                    Axlabel_1.Left = (groupBox1.Width / 2 - Axlabel_1.Width / 2) + groupBox1.Left;
                }
            }
            // The form is sized to whichever reaches further, the group box or the track bars, and
            // the log box is stretched down to the same bottom edge.
            int Max_Width = groupBox1.Right;
            int Max_Height = groupBox1.Bottom;

            Max_Width = Math.Max(Max_Width, Axes[0].T_Bar.Right);
            Max_Height = Math.Max(Max_Height, Axes[Axes.Length - 1].T_Bar.Bottom);

            textBox1.Height = Max_Height - textBox1.Top;
            this.Width = Max_Width + 30;
            this.Height = Max_Height + 60;
            // Equal minimum and maximum sizes stop the window from being resized.
            this.MaximumSize = new Size(this.Width, this.Height);
            this.MinimumSize = new Size(this.Width, this.Height);
            this.SizeGripStyle = SizeGripStyle.Hide;

            GrpBx_1_height = groupBox1.Height;
            TxtBx_1_height = textBox1.Height;

            // OnPaint draws the hats into groupBox1, so the designer's separate hat group box is
            // hidden.
            groupBox2.Visible = false;
        }
        /// <summary>
        /// Starts a 1 ms timer instead of the worker itself, so polling begins only once the form
        /// is visible.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            timer1.Interval = 1;
            timer1.Tick += new System.EventHandler(this.timer1_Tick);
            timer1.Start();
        }
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Stopping the timer first means RunWorkerAsync is called once; calling it while the
            // worker is busy would throw.
            if (this.Visible)
            {
                timer1.Stop();
                runworker = true;
                backgroundWorker1.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on a worker thread until the first close request clears runworker; completion then
        /// raises backgroundWorker1_RunWorkerCompleted.
        /// </summary>
        private void backgroundWorker1_DoWork(System.Object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            while (runworker)
            {
                DoWork();
            }
            e.Result = 42;
        }
        /// <summary>
        /// One worker cycle. If the painter has used the last reading, it polls all five devices,
        /// maps their buttons into the 144 slots, reads hats and axes, pushes axis values to the
        /// track bars, logs changes into Txt and requests a repaint. Otherwise it only sleeps 5 ms,
        /// so the loop waits for OnPaint without spinning flat out.
        /// </summary>
        private void DoWork()
        {
            bool repaint = false;
            if (getState)
            {

                JoystickState Joystickstate1 = DXclass.GetState(joy1);
                JoystickState Joystickstate2 = DXclass.GetState(joy2);
                JoystickState Joystickstate3 = DXclass.GetState(joy3);
                JoystickState Joystickstate4 = DXclass.GetState(joy4);
                JoystickState Joystickstate5 = DXclass.GetState(joy5);
                
                

                // Slot map, with each of the 144 slots written once per poll: joy1 0–31 to 0–31;
                // joy2 0–13 to 32–45, 16–27 to 66–77, 14–15 to 138–139 and 28–31 to 140–143; joy3
                // 0–19 to 46–65 and 20–31 to 78–89; joy4 0–11 to 90–101 and 16–27 to 102–113; joy5
                // 0–11 to 114–125 and 16–27 to 126–137.
                for (int i = 0; i < 32; i++) { Buttons_On[i] = Joystickstate1.Buttons[i]; }
                for (int i = 0; i < 14; i++) { Buttons_On[i + 32] = Joystickstate2.Buttons[i]; }
                for (int i = 16; i < 28; i++) { Buttons_On[i + 50] = Joystickstate2.Buttons[i]; }
                for (int i = 14; i < 16; i++) { Buttons_On[i + 124] = Joystickstate2.Buttons[i]; }
                for (int i = 28; i < 32; i++) { Buttons_On[i + 112] = Joystickstate2.Buttons[i]; }
                for (int i = 0; i < 20; i++) { Buttons_On[i + 46] = Joystickstate3.Buttons[i]; }
                for (int i = 20; i < 32; i++) { Buttons_On[i + 58] = Joystickstate3.Buttons[i]; }
                for (int i = 0; i < 12; i++) { Buttons_On[i + 90] = Joystickstate4.Buttons[i]; }
                for (int i = 16; i < 28; i++) { Buttons_On[i + 86] = Joystickstate4.Buttons[i]; }
                for (int i = 0; i < 12; i++) { Buttons_On[i + 114] = Joystickstate5.Buttons[i]; }
                for (int i = 16; i < 28; i++) { Buttons_On[i + 110] = Joystickstate5.Buttons[i]; }
                for (int i = 0; i < PovCnt; i++)
                {
                    POV_Value[i] = (int)Joystickstate1.PointOfViewControllers.GetValue(i);
                }
                // The order here must match AxNames: entries 0–7 come from joy1 and 8–11 from
                // joy2.
                ax_values[0] = Joystickstate1.X;
                ax_values[1] = Joystickstate1.Y;
                ax_values[2] = Joystickstate1.Z;
                ax_values[3] = Joystickstate1.RotationX;
                ax_values[4] = Joystickstate1.RotationY;
                ax_values[5] = Joystickstate1.RotationZ;
                ax_values[6] = Joystickstate1.Sliders[0];
                ax_values[7] = Joystickstate1.Sliders[1];

                ax_values[8] = Joystickstate2.X;
                ax_values[9] = Joystickstate2.Y;
                ax_values[10] = Joystickstate2.Z;
                ax_values[11] = Joystickstate2.RotationX;

                for (int i = 0; i < Axes.Length; i++)
                {
                    if (Axes[i].T_Bar != null)
                    {
                        Axes[i].Value = ax_values[i];
                        int ii = i;
                        // Track bars belong to the UI thread, so updates go through Invoke, which
                        // blocks this worker until the UI thread runs them. ii is captured instead
                        // of i so that each delegate uses its own index.
                        Axes[i].T_Bar.Invoke(new MethodInvoker(() => { this.Axes[ii].T_Bar.Value = ax_values[ii]; }));
                        // A reading above zero turns the bar green and its label light grey;
                        // nothing in this loop turns them back.
                        if (ax_values[i] > 0)
                        {
                            Axes[i].T_Bar.Invoke(new MethodInvoker(() => { this.Axes[ii].T_Bar.BackColor = Color.Green; }));
                            Axes[i].lbl.Invoke(new MethodInvoker(() => { this.Axes[ii].lbl.ForeColor = Color.Gainsboro; }));
                        }
                        
                    }
                }

                // Closing the gate here means no new poll happens until OnPaint has drawn this
                // reading and flushed Txt.
                getState = false;
                repaint =  true;
                // Logs only slots whose state differs from the last poll; for example, pressing
                // joy2 button 16 adds a line for "1 (Button 66)" with True. The previous arrays
                // start as false and zero, so the first poll logs every pressed button and every
                // non-zero axis or hat value.
                for (int i = 0; i < 144; i++)
                {
                    if (Buttons_On_Previous[i] != Buttons_On[i])
                    {

                        Txt += Buttons_Names[i] + " (Button " + i + ")" + "        :       " + Buttons_On[i] + n;
                    }
                }

                for (int i = 0; i < 12; i++)
                {
                    if (ax_values_previous[i] != ax_values[i])
                    {
                        Txt += Axes[i].AxesName + "        :       " + ax_values[i] + n;
                    }
                }

                for (int i = 0; i < PovCnt; i++)
                {
                    if (POV_Value_Previous[i] != POV_Value[i])
                    {
                        Txt += "POV " + i + "        :       " + POV_Value[i] + n;
                    }
                }

                // Copying after logging makes the next poll compare against this one.
                for (int i = 0; i < 144; i++)
                {
                    Buttons_On_Previous[i] = Buttons_On[i];
                }

                for (int i = 0; i < 12; i++)
                {
                    ax_values_previous[i] = ax_values[i];
                }

                for (int i = 0; i < PovCnt; i++)
                {
                    POV_Value_Previous[i] = POV_Value[i];
                }

            }

            if (repaint)
            {
                // Invalidate raises OnPaint, which sets getState again.
                this.Invalidate();
            }

            Thread.Sleep(5);
        }
        /// <summary>
        /// Runs once the loop has ended: clears the main form's open flag chosen by
        /// IXNENORInputBoardNumber, then calls Close again, which now goes through because
        /// runworker is already false.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            backgroundWorker1.Dispose();

            if (IXNENORInputBoardNumber == 1) { MainForm.isOpen_InputForm = false; }
            else if (IXNENORInputBoardNumber == 2) { MainForm.isOpen_InputForm2 = false; }
            else if (IXNENORInputBoardNumber == 3) { MainForm.isOpen_InputForm4 = false; }
            else if (IXNENORInputBoardNumber == 4) { MainForm.isOpen_InputForm5 = false; }
            else if (IXNENORInputBoardNumber == 5) { MainForm.isOpen_InputForm5 = false; }

            this.Close();
        }
        /// <summary>
        /// While the worker is running, the first close request only stops the loop and cancels the
        /// close. The completion handler then closes the form, so it stays open until the worker
        /// loop has exited.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (runworker == true)
            {
                runworker = false;
                e.Cancel = true;
                return;
            }
            e.Cancel = false;
        }

        /// <summary>
        /// Clears board 1's open flag whatever IXNENORInputBoardNumber is, then disposes the form.
        /// </summary>
        private void FormInputTest_FormClosed(object sender, FormClosedEventArgs e)
        {
            MainForm.isOpen_InputForm = false;
            this.Dispose();
        }

        /// <summary>
        /// Draws the hats and button circles into an off-screen 1000 by 1000 bitmap and copies it
        /// onto groupBox1 at its origin, which is why all positions are relative to the group box.
        /// It then appends the pending log text and sets getState so the worker takes the next
        /// reading, so painting sets the pace of polling.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Bitmap bmp = new Bitmap(1000, 1000);
            Graphics graphics = Graphics.FromImage(bmp);

            for (int i = 0; i < PovCnt; i++)
            {
                // Hat values are in hundredths of a degree, and a negative value shows the off
                // image. Each image covers a 45° sector centred on its direction; for example,
                // 9000 (90°) is below 11250 and shows the 90 image, while 33750 and above wrap
                // back to the 0 image.
                if (POV_Value[i] < 0)
                {
                    graphics.DrawImageUnscaled(POV_Off, POV_locations[i]);
                }
                else if (POV_Value[i] < 2250)
                {
                    graphics.DrawImageUnscaled(angle_0, POV_locations[i]);
                }
                else if (POV_Value[i] < 6750)
                {
                    graphics.DrawImageUnscaled(angle_45, POV_locations[i]);
                }
                else if (POV_Value[i] < 11250)
                {
                    graphics.DrawImageUnscaled(angle_90, POV_locations[i]);
                }
                else if (POV_Value[i] < 15750)
                {
                    graphics.DrawImageUnscaled(angle_135, POV_locations[i]);
                }
                else if (POV_Value[i] < 20250)
                {
                    graphics.DrawImageUnscaled(angle_180, POV_locations[i]);
                }
                else if (POV_Value[i] < 24750)
                {
                    graphics.DrawImageUnscaled(angle_225, POV_locations[i]);
                }
                else if (POV_Value[i] < 29250)
                {
                    graphics.DrawImageUnscaled(angle_270, POV_locations[i]);
                }
                else if (POV_Value[i] < 33750)
                {
                    graphics.DrawImageUnscaled(angle_315, POV_locations[i]);
                }
                else
                {
                    graphics.DrawImageUnscaled(angle_0, POV_locations[i]);
                }
            }

            Font myFont = new Font("Arial", 10, FontStyle.Regular);
            SolidBrush myFontBrush = new SolidBrush(Color.White);
            SolidBrush myBrush = new SolidBrush(Color.DarkGreen);
            Pen myPen = new Pen(Brushes.Black);
            SolidBrush myOffBrush = new SolidBrush(Color.Black);
            Pen myOffPen = new Pen(Brushes.Gray);

            SolidBrush myGREYBrush = new SolidBrush(Color.FromArgb(120, Color.DarkGray));

            for (int i = 0; i < Buttons_On.Length; i++)
            {



                // Pressed slots are drawn as dark green circles with a black rim and released ones
                // as black circles with a grey rim, each 28 px across.
                if (Buttons_On[i] == true)
                {
                    graphics.FillEllipse(myBrush, new Rectangle(Button_locations[i], new Size(28, 28)));
                    graphics.DrawEllipse(myPen, new Rectangle(Button_locations[i], new Size(28, 28)));
                }
                else
                {
                    graphics.FillEllipse(myOffBrush, new Rectangle(Button_locations[i], new Size(28, 28)));
                    graphics.DrawEllipse(myOffPen, new Rectangle(Button_locations[i], new Size(28, 28)));
                }

                string BtnNum = Buttons_Names[i].ToString();
                SizeF size = graphics.MeasureString(BtnNum, myFont);
                float width = size.Width;


                

                // Centres the name horizontally across a 29 px span and places it 6 px below the
                // circle's top.
                graphics.DrawString(BtnNum, myFont, myFontBrush, Button_locations[i].X + ((29 - width) / 2), Button_locations[i].Y + 6);
            }



            




            Graphics gr = groupBox1.CreateGraphics();
            gr.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
            gr.Dispose();
            graphics.Dispose();
            bmp.Dispose();
            myFont.Dispose();
            myFontBrush.Dispose();
            myBrush.Dispose();
            myPen.Dispose();
            myOffBrush.Dispose();
            myOffPen.Dispose();
            myGREYBrush.Dispose();

            // Txt is flushed here on the UI thread, after which the worker may append to it again.
            textBox1.AppendText(Txt);
            Txt = "";
            getState = true;
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The images are loaded in the constructor, which always runs before Dispose.
            if (disposing)
            {
                foreach (Image image in new[] { POV_Off, angle_0, angle_45, angle_90, angle_135, angle_180, angle_225, angle_270, angle_315 })
                    image.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer setup: a read-only scrolling log on the left, the title label, groupBox1 for
        /// the drawn buttons, groupBox2, and the hooks for DoWork, Load and FormClosed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IXNENORInputTestFull));
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // timer1
            // 
            this.timer1.Interval = 1;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(12, 40);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(263, 761);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Gainsboro;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 19);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.ForeColor = System.Drawing.Color.Gainsboro;
            this.groupBox1.Location = new System.Drawing.Point(281, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(190, 102);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.ForeColor = System.Drawing.Color.Gainsboro;
            this.groupBox2.Location = new System.Drawing.Point(477, 40);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(165, 102);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Hat Switch / POV";
            // 
            // IXNENORInputTestFull
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(989, 813);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IXNENORInputTestFull";
            this.Text = "Deive Input Test";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormInputTest_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Per-axis display record holding the name, the last reading, the track bar and the label.
        /// As a struct, an element copied out of Axes is independent, so changes must be made
        /// through the array element itself.
        /// </summary>
        private struct TrBarObject
        {
            public string AxesName;
            public int Value;
            public int[] Sw_Values;
            public TrackBar T_Bar;
            public Label lbl;
        }
    }
}
