/*
 * Shows a live test window for one DirectInput joystick: a scrolling log of input events in
 * textBox1, numbered button circles and POV hat images painted onto groupBox1, and a read-only
 * track bar for each axis. The constructor loads the hat images, picks a board number from 1 to 5
 * by matching the device's interface path, raises the matching open flag on MainForm and calls
 * that board's layout routine, which positions every control and locks the window size. After
 * Load, a 1 ms timer waits until the form is visible and then starts backgroundWorker1, whose loop
 * calls DoWork over and over: one full state snapshot first, then buffered events filtered by
 * GUID. DoWork writes Buttons_On, POV_Value, Txt and the track bars, while OnPaint reads the
 * arrays, draws them and flushes Txt into the log. Closing takes two passes: FormClosing cancels
 * the first request and clears runworker, the loop ends, and RunWorkerCompleted clears the open
 * flag and calls Close again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SharpDX.DirectInput;


namespace PriveZa
{
    public class IXNENORInputTest : Form
    {
        /// <summary>
        /// Device that DoWork polls for state and events. It is set once in the constructor and
        /// never replaced.
        /// </summary>
        Joystick joy;

        /// <summary>
        /// Line ending added after every log entry and title written to textBox1.
        /// </summary>
        string n = Environment.NewLine;
        /// <summary>
        /// Instance GUID of this device. DoWork compares it with each buffered event's GUID, so
        /// events from other devices are skipped.
        /// </summary>
        Guid GUID = Guid.Empty;
        /// <summary>
        /// Set by the layout routines when the vendor and product IDs match one fixed pair. When
        /// set, groupBox1 moves to Top 5 and the window margins are tightened.
        /// </summary>
        bool IXNENOR_Device = false;
        /// <summary>
        /// Loop flag for the worker. The timer tick sets it to true just before RunWorkerAsync, and
        /// the first FormClosing request clears it, which lets DoWork's caller loop end.
        /// </summary>
        private bool runworker;
        /// <summary>
        /// One pressed flag per reported button. The worker writes it and OnPaint reads it to
        /// choose a green or black circle.
        /// </summary>
        bool[] Buttons_On;
        int PovCnt;
        /// <summary>
        /// One value per hat, in hundredths of a degree as DirectInput reports them; negative means
        /// centred. OnPaint maps each value to one of the eight angle images.
        /// </summary>
        int[] POV_Value;
        /// <summary>
        /// Image for a centred hat. Its width and height also set the spacing when the layout
        /// routines place hats.
        /// </summary>
        Image POV_Off;
        Image POV_On;

        /// <summary>
        /// Log text waiting to be shown. DoWork appends entries on the worker thread, and OnPaint
        /// appends the whole string to textBox1 and then empties it.
        /// </summary>
        string Txt = "";
        /// <summary>
        /// One image per 45-degree sector. OnPaint picks the sector centred on each angle, so
        /// angle_90 covers 67.5 to 112.5 degrees.
        /// </summary>
        Image angle_0, angle_45, angle_90, angle_135, angle_180, angle_225, angle_270, angle_315;
        int Rows;
        int Row_left;
        int short_Rows;
        int Long_Rows;
        int Btns_in_Short_Rows;
        int Btns_in_Full_Rows;
        /// <summary>
        /// Draw positions for hats and buttons. They are in groupBox1's own coordinates, because
        /// OnPaint copies its buffer to groupBox1's surface at (0, 0).
        /// </summary>
        Point[] POV_locations;
        Point[] Sliders_locations;
        Point[] Button_locations;
        Point ButtonTitle;
        Point EncoderTitle;
        Point RotaryTitle;

        CheckBox[] Ch_Box_Array;
        /// <summary>
        /// One axis row: the name used to match event offsets, the last value, optional recorded
        /// switch positions, and its track bar and label. Because this is a struct held in an
        /// array, writes must go through Axes[i] itself, as DoWork does; a write to a local copy
        /// would leave the array entry unchanged.
        /// </summary>
        struct TrBarObject
        {
            /// <summary>
            /// Must equal the text of an event's Offset for DoWork to send that event to this row.
            /// </summary>
            public string AxesName;
            public int Value;
            /// <summary>
            /// A null value, which every layout routine sets, keeps the row on the plain track-bar
            /// path in DoWork. A non-null value switches the row to collecting switch positions.
            /// </summary>
            public int[] Sw_Values;
            public TrackBar T_Bar;
            public Label lbl;


        }
        /// <summary>
        /// Holds 8 rows for boards 1, 3, 4 and 5 and 4 rows for board 2. It stays null when the
        /// device reports no axes.
        /// </summary>
        TrBarObject[] Axes;
        /// <summary>
        /// Defaults to 1, so a device whose interface path matches none of the five fragments is
        /// treated as board 1.
        /// </summary>
        public int IXNENORInputBoardNumber = 1;
        /// <summary>
        /// Holds the snapshot axis values, indexed the same way as AxNames and Axes.
        /// </summary>
        int[] ax_values = new int[8];
       
        /// <summary>
        /// Row names in display order. DoWork matches them against event offset text, so their
        /// spelling decides which events reach which track bar.
        /// </summary>
        string[] AxNames = new string[8] { "X", "Y", "Z", "RotationX", "RotationY", "RotationZ", "Sliders0", "Sliders1" };
        /// <summary>
        /// Set only when the device has no axes. It holds the fallback label that the layout code
        /// centres against groupBox1.
        /// </summary>
        Label Axlabel_1;
        bool AlternateRowColour = true;
        /// <summary>
        /// Group and log-box heights as they stand after layout, published once the constructor
        /// finishes.
        /// </summary>
        public int GrpBx_1_height;
        public int TxtBx_1_height;
        /// <summary>
        /// Owner window whose per-board open flags this form raises on construction and clears on
        /// close.
        /// </summary>
        Form_GamePad MainForm;
        /// <summary>
        /// True only until the first DoWork pass. The full state snapshot seeds buttons, hats and
        /// axes once, and after that only buffered events update them.
        /// </summary>
        bool getState = true;

        /// <summary>
        /// Order matters here. InitializeComponent must run first because the layout routines move
        /// and resize textBox1, groupBox1 and label1. The images must load before layout because
        /// hat spacing uses POV_Off's size. joy must be set before the interface path is checked.
        /// </summary>
        public IXNENORInputTest(Form_GamePad mainForm, Joystick joystick, string installPath)
        {
            MainForm = mainForm;
            InitializeComponent();

            // double buffering
            this.DoubleBuffered = true;
            textBox1.BackColor = Color.DarkGray;
            textBox1.ForeColor = Color.Black;
            // Image.FromFile throws if any of these nine files is missing under installPath, so
            // construction fails without the full image set.
            POV_Off = Image.FromFile(installPath + @"/Images/POV_Off.png");
            angle_0 = Image.FromFile(installPath + @"/Images/00.png");
            angle_45 = Image.FromFile(installPath + @"/Images/45.png");
            angle_90 = Image.FromFile(installPath + @"/Images/90.png");
            angle_135 = Image.FromFile(installPath + @"/Images/135.png");
            angle_180 = Image.FromFile(installPath + @"/Images/180.png");
            angle_225 = Image.FromFile(installPath + @"/Images/225.png");
            angle_270 = Image.FromFile(installPath + @"/Images/270.png");
            angle_315 = Image.FromFile(installPath + @"/Images/315.png");

            // The instance GUID is taken before anything else reads the device, so DoWork's filter
            // matches this exact device instance.
            GUID = joystick.Information.InstanceGuid;

                        
            joy = joystick;

            // The first fragment found in the interface path decides the board. A path containing
            // the col03 fragment gives board 3, and a path matching none keeps the default of 1.
            if (joy.Properties.InterfacePath.Contains("vid_04d8&pid_ed5a&col01"))
            {
                IXNENORInputBoardNumber = 1;
            }
            else if (joy.Properties.InterfacePath.Contains("vid_04d8&pid_ed5a&col02"))
            {
                IXNENORInputBoardNumber = 2;
            }
            else if (joy.Properties.InterfacePath.Contains("vid_04d8&pid_ed5a&col03"))
            {
                IXNENORInputBoardNumber = 3;
            }
            else if (joy.Properties.InterfacePath.Contains("vid_04d8&pid_ed5a&col04"))
            {
                IXNENORInputBoardNumber = 4;
            }
            else if (joy.Properties.InterfacePath.Contains("vid_04d8&pid_ed5a&col05"))
            {
                IXNENORInputBoardNumber = 5;
            }

            // Raises the main form's open flag for this board. RunWorkerCompleted and the
            // FormClosed handler lower it again.
            if (IXNENORInputBoardNumber == 1)
            {
                MainForm.isOpen_InputForm = true;
            }
            else if (IXNENORInputBoardNumber == 2)
            {
                MainForm.isOpen_InputForm2 = true;
            }
            else if (IXNENORInputBoardNumber == 3)
            {
                MainForm.isOpen_InputForm3 = true;
            }

            else if (IXNENORInputBoardNumber == 4)
            {
                MainForm.isOpen_InputForm4 = true;
            }
            else if (IXNENORInputBoardNumber == 5)
            {
                MainForm.isOpen_InputForm5 = true;
            }

            
            // The closing handler is attached here rather than in InitializeComponent. It must be
            // in place before the form can be shown so that the two-step close works.
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);

            // The worker loop watches runworker, not CancellationPending. Progress reporting is
            // switched on, but the loop does not report any progress.
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.WorkerReportsProgress = true;
            // The completion handler finishes the shutdown that FormClosing started.
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);




            // Each board number has its own layout routine. A number outside 1 to 5 cannot reach
            // here, because the field only ever holds 1 to 5.
            if (IXNENORInputBoardNumber == 1)
            {
                InitalizeIXNENOR();
            }
            else if (IXNENORInputBoardNumber == 2)
            {
                InitalizeIXNENOR2();
            }
            else if (IXNENORInputBoardNumber == 3)
            {
                InitalizeIXNENOR3();
            }
            else if (IXNENORInputBoardNumber == 4)
            {
                InitalizeIXNENOR4();
            }
            else if (IXNENORInputBoardNumber == 5)
            {
                InitalizeIXNENOR5();
            }
        }

        /// <summary>
        /// Lays out board 1: up to 32 buttons in rows of 14 under a Buttons title, hats to the
        /// right of or below the buttons, eight axis rows 35 px apart below the group, and a fixed
        /// window size that encloses everything.
        /// </summary>
        private void InitalizeIXNENOR()
        {
            int axes;
            int buttons;
            int MaxY = 0;
            int MxX = 0;

            // If reading the device properties throws, the log and title show KeyBoard instead and
            // IXNENOR_Device stays false.
            try
            {
                textBox1.AppendText(joy.Properties.InstanceName + n);
                label1.Text = joy.Properties.InstanceName;


                // This is for the IXNENOR Device only and doesn't apply to any other Device.
                int productId = joy.Properties.ProductId;
                int vendorId = joy.Properties.VendorId;
                // Sets IXNENOR_Device only for this one vendor and product ID pair. The flag later
                // moves groupBox1 to the top and tightens the window margins.
                if (productId == 0xF4C3 && vendorId == 0x04D8)
                {
                    IXNENOR_Device = true;
                }

                Ch_Box_Array = new CheckBox[8];

            }
            catch
            {
                textBox1.AppendText("KeyBoard" + n);
                label1.Text = "KeyBoard";
            }
            // Capabilities are read outside the try block, so a failure here is not turned into
            // the KeyBoard label. The exception leaves the constructor instead.
            axes = joy.Capabilities.AxeCount;
            buttons = joy.Capabilities.ButtonCount;
            PovCnt = joy.Capabilities.PovCount;
            // These arrays are sized from the reported counts and shared with DoWork and OnPaint,
            // which index them by button and hat number. A device with no buttons gets empty
            // arrays, so the paint loop draws nothing.
            POV_Value = new int[PovCnt];
            Buttons_On = new bool[buttons];
            POV_locations = new Point[PovCnt];
            Button_locations = new Point[buttons];

            MaxY = 0;
            MxX = 0;
            if (buttons > 0)
            {
                int cb = 0;
                int ButtonRow = 0;



                
                    groupBox1.Text = "";
                    // The Buttons title sits in the group's top-left corner. The button rows below
                    // start at Y 30 to clear it.
                    int PSX = 10;
                    int PSY = 12;
                    ButtonTitle = new Point(PSX, PSY);
                    Label titleLabel = new Label();
                    titleLabel.Location = ButtonTitle;
                    titleLabel.Text = "Buttons";
                    titleLabel.Height = 14;
                    groupBox1.Controls.Add(titleLabel);
                    
                



                const int VGap = 5;
                // end of titles.

                for (int NumofBtns = 0; NumofBtns < Math.Min(buttons, 32); NumofBtns++)
                {

                                  
                    // Each row holds 14 buttons. The loop stops at the smaller of the button count
                    // and 32, so row 2 holds indexes 28 to 31. For example, index 20 gives
                    // ButtonRow 1, X = (20 - 14) * 30 + 10 = 190 and Y = 1 * 30 + 25 + 5 = 60.
                    // Buttons beyond index 31 keep the default (0, 0) location.
                    if (NumofBtns == 14)
                    {
                        ButtonRow++;
                    }
                    if (NumofBtns == 28)
                    {
                        ButtonRow++;
                    }
                    if (NumofBtns == 42)
                    {
                        ButtonRow++;
                    }

                    if (NumofBtns < 14)
                    {
                        int X_pos = (NumofBtns) * 30 + 10;
                        int Y_pos = ButtonRow * 30 + 25 + VGap;
                        Button_locations[NumofBtns] = new Point(X_pos, Y_pos);
                    }
                    else if (NumofBtns < 28)
                    {
                        int X_pos = ((NumofBtns - 14) * 30 + (int)10);
                        int Y_pos = ButtonRow * 30 + 25 + VGap;
                        Button_locations[NumofBtns] = new Point(X_pos, Y_pos);
                    }
                    else if (NumofBtns < 42)
                    {
                        int X_pos = ((NumofBtns - 28) * 30 + (int)10);
                        int Y_pos = ButtonRow * 30 + 25 + VGap ;
                        Button_locations[NumofBtns] = new Point(X_pos, Y_pos);
                    }
                    else if (NumofBtns < 56)
                    {
                        int X_pos = ((NumofBtns - 42) * 30 + (int)10);
                        int Y_pos = ButtonRow * 30 + 25 + VGap;
                        Button_locations[NumofBtns] = new Point(X_pos, Y_pos);
                    }

                }
                ButtonRow++;

                if (cb == 0)
                {
                    // cb is never changed from 0, so this always runs. The width is the rightmost
                    // button's X plus 45; with 14 or more buttons that is 13 * 30 + 10 + 45 = 445.
                    MxX = Button_locations.Max(p => p.X) + 45;
                }

                // draw POV Switches


                // Hat Title                          --------------------
                int HatTitX = 420;
                // The hat title sits at a fixed point inside groupBox1, whatever the button count.
                int HatTitY = 298;

                Point HatTitLoc = new Point(HatTitX, HatTitY);
                Label HatTitle = new Label();

                HatTitle.Location = HatTitLoc;
                HatTitle.Text = "POV Switch";
                HatTitle.Height = 14;
                HatTitle.Width = 80;
                groupBox1.Controls.Add(HatTitle);

                if (PovCnt > 0)
                {
                    // With fewer than 12 buttons the first hat sits just right of the single
                    // button row; for example, 8 buttons give X = 8 * 30 + 28 = 268. Otherwise it
                    // goes to the fixed X of 388. Both cases use Y 315.
                    if (buttons < 12)
                    {
                        POV_locations[0] = new Point(buttons * 30 + 28, 315);
                    }
                    else
                    {
                        POV_locations[0] = new Point(388, 315);
                    }

                    for (int i = 1; i < PovCnt; i++)
                    {
                        // Each further hat stacks under the previous one at the first hat's X,
                        // offset by the off-image height plus 10.
                        POV_locations[i] = new Point(POV_locations[0].X, POV_locations[i - 1].Y + POV_Off.Height + 10);
                    }
                    // ok work out the width needed.
                    MxX = Math.Max(MxX, POV_locations[0].X + POV_Off.Width);
                }

                // ok work out the needs heigt of the group
                if (PovCnt > 0)
                {
                    MaxY = POV_locations[PovCnt - 1].Y + POV_Off.Height;
                }
                // The group height is the larger of the last hat's bottom and the last button's
                // top plus 45. With 32 buttons the last button sits at Y 90, which gives 135.
                MaxY = Math.Max(MaxY, Button_locations[buttons - 1].Y + 45);

                // tweek the groupbox ....
                groupBox1.Height = MaxY + 10;
                // Adds a 10 px margin on both axes so the last circle or hat is not clipped by the
                // group border.
                groupBox1.Width = MxX + 10;

            }

            else if (PovCnt > 0)
            {
                // With no buttons, hats are laid out four per row starting at (10, 20), each one
                // image width plus 3 apart. Index 5 takes the X of index 1 and the second-row Y of
                // image height plus 25.
                for (int i = 0; i < PovCnt; i++)
                {
                    if (i < 4)
                    {
                        POV_locations[i] = new Point((POV_Off.Width + 3) * i + 10, 20);
                    }
                    else
                    {
                        POV_locations[i] = new Point(POV_locations[i - 4].X, POV_Off.Height + 25);
                    }
                }
                if (PovCnt < 4)
                {
                    // Width reaches the last hat when the first row is short, or the fourth hat
                    // once that row is full.
                    MxX = Math.Max(MxX, POV_locations[PovCnt - 1].X + POV_Off.Width);
                }
                else
                {
                    MxX = Math.Max(MxX, POV_locations[3].X + POV_Off.Width);
                }
                MaxY = POV_locations[PovCnt - 1].Y + POV_Off.Height;
                // tweek the groupbox ....
                groupBox1.Height = MaxY + 10;
                groupBox1.Width = MxX + 10;
            }
            else
            {
                // With no buttons and no hats the group is hidden and given zero size, so the axis
                // rows, which are placed from groupBox1.Bottom, start at the group's Top.
                groupBox1.Hide();
                groupBox1.Width = 0;
                groupBox1.Height = 0;
            }

            // move the group onto the form.

            groupBox1.Left = textBox1.Right + 10;
            // The group sits 10 px right of the log box. It must be placed before the axis rows,
            // which are positioned from groupBox1.Bottom and groupBox1.Width.
            groupBox1.Top = textBox1.Top - 5;
            
            // test to see IXNENORDevice move panel top up slightly
            if(IXNENOR_Device)
            {
                groupBox1.Top = 5;
            }
            

            if (axes > 0)
            {
                // Eight rows are built whenever the device reports at least one axis, one per
                // AxNames entry, so DoWork can index Axes and ax_values together. Rows sit 35 px
                // apart from groupBox1.Bottom, so row 3 is at Bottom + 105.
                Axes = new TrBarObject[8];
                for (int i = 0; i < 8; i++)
                {
                    TrBarObject O;
                    O = new TrBarObject();
                    Label lb = new Label();

                    // New label + text box layout
                    lb.Text = " " + AxNames[i];
                    lb.Location = new Point(textBox1.Right + 10, groupBox1.Bottom + i * 35);
                    lb.BorderStyle = BorderStyle.FixedSingle;
                    lb.BackColor = Color.FromArgb(255, 40, 40, 40);
                    lb.ForeColor = Color.White;
                    lb.Width = 61;
                    // Size is set after Width, so the label ends up 70 by 35, which matches the 35
                    // px row pitch.
                    lb.Size = new Size(70, 35);
                    lb.TextAlign = ContentAlignment.MiddleLeft;
                    lb.Font = new Font("Arial", 8, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    //---  end


                    O.AxesName = AxNames[i];
                    O.T_Bar = new TrackBar();
                    // The bar is disabled so it only shows values. Maximum 65535 with the default
                    // Minimum of 0 covers the 0 to 65535 range DirectInput gives axes by default.
                    // A Value outside that range throws ArgumentOutOfRangeException in DoWork.
                    O.T_Bar.Enabled = false;
                    O.T_Bar.Maximum = 65535;
                    O.T_Bar.TickFrequency = 500;
                    O.T_Bar.Location = new Point(textBox1.Right + 80, groupBox1.Bottom + i * 35);
                    // The bar fills the group's width minus the 70 px label column.
                    O.T_Bar.Size = new Size (groupBox1.Width - 70 , 15);
                    O.T_Bar.BackColor = Color.FromArgb(255, 40, 40, 40);
                    O.Sw_Values = null;
                    O.Value = 0;
                    O.lbl = lb;

                    Axes[i] = O;
                    this.Controls.Add(Axes[i].T_Bar);
                    Axes[i].T_Bar.BringToFront();
                    this.Controls.Add(Axes[i].lbl);
                }

                Label Axlabel = new Label();
                Axlabel.BackColor = Color.FromArgb(255, 40, 40, 40);
                // An offset of 280 is 8 rows times 35, so this strip lies directly under the last
                // axis row and spans the group's width.
                Axlabel.Location = new Point(textBox1.Right + 10, groupBox1.Bottom + 280);
                Axlabel.Size = new Size(groupBox1.Width, 10);
                this.Controls.Add(Axlabel);
                Axlabel.BringToFront();
            }
            else
            {
                // we do have a single Axes.
                Label lb = new Label();
                lb.Text = "No Axes or Sliders Available";
                lb.Location = new Point(textBox1.Right + 10, groupBox1.Bottom + 10);
                lb.BorderStyle = BorderStyle.FixedSingle;
                lb.AutoSize = true;
                lb.TextAlign = ContentAlignment.MiddleCenter;
                lb.Font = new Font("Arial", 12, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                lb.ForeColor = Color.Gainsboro;
                this.Controls.Add(lb);
                // Axlabel_1 is set only in this branch, so the centring and extent code below acts
                // only when there are no axes.
                Axlabel_1 = lb;
            }


            if (Axlabel_1 != null)
            {
                // The narrower control is centred on the wider one. If the group is at Left 285, a
                // 300 px label and a 200 px group put the group at 150 - 100 + 285 = 335. A 100 px
                // label with the same group moves to 100 - 50 + 285 = 335.
                if (Axlabel_1.Width > groupBox1.Width)
                {
                    groupBox1.Left = Axlabel_1.Width / 2 - groupBox1.Width / 2 + Axlabel_1.Left;
                }
                else
                {
                    Axlabel_1.Left = groupBox1.Width / 2 - Axlabel_1.Width / 2 + groupBox1.Left;
                }
            }


            // The content extent is the furthest right and lowest of the group, the first track
            // bar and the fallback label. All track bars share one width, so the first bar's Right
            // stands for every bar.
            int MaxX = groupBox1.Right;
            int MaxY_Value = groupBox1.Bottom;

            if (axes > 0)
            {
                MaxX = Math.Max(MaxX, Axes[0].T_Bar.Right);
                MaxY_Value = Math.Max(MaxY_Value, Axes[Axes.Length - 1].T_Bar.Bottom);
            }
            if (Axlabel_1 != null)
            {
                MaxX = Math.Max(MaxX, Axlabel_1.Right);
                MaxY_Value = Math.Max(MaxY_Value, Axlabel_1.Bottom);
            }

            // Stretches the log box down to the bottom of the right-hand column so both columns
            // end level.
            textBox1.Height = MaxY_Value - textBox1.Top;

            const int EDSX_Border_Size_X = 30;
            const int EDSX_Border_Size_Y = 60;

            // The border constants leave room for the window frame around the controls. The
            // IXNENOR device uses tighter margins.
            this.Width = MaxX + EDSX_Border_Size_X;
            this.Height = MaxY_Value + EDSX_Border_Size_Y;

            if (IXNENOR_Device)
            {
                this.Width = MaxX + 25;
                this.Height = MaxY_Value + 50;
            }

            // Equal minimum and maximum sizes lock the window at the computed size.
            this.MaximumSize = new Size(this.Width, this.Height);
            this.MinimumSize = new Size(this.Width, this.Height);
            this.SizeGripStyle = SizeGripStyle.Hide;
            GrpBx_1_height = groupBox1.Height;
            TxtBx_1_height = textBox1.Height;

            // The designer's second group is hidden; hats are drawn inside groupBox1 instead.
            groupBox2.Hide();
        }

        /// <summary>
        /// Lays out board 2: a titled grid of 32 rotary-position buttons in a group at least 340 by
        /// 230, and four axis rows 50 px apart. Button positions are written for indexes 0 to 31,
        /// so the device must report at least 32 buttons. When buttons exist, no hat positions are
        /// computed, so any hats keep location (0, 0).
        /// </summary>
        private void InitalizeIXNENOR2()
        {
            int axes;
            int buttons;
            int MaxY = 0;
            int MxX = 0;

            // Used as the vertical offset for the title and the button rows. The title gets Y = 0
            // * 30 + 10 + 9 = 19, and after the += 4 below, button rows sit at Y 39, 69 and 99.
            int Right_Most_Panel_X = 10;
            try
            {
                textBox1.AppendText(joy.Properties.InstanceName + n);
                label1.Text = joy.Properties.InstanceName;
                // This is for the IXNENOR Device only and doesn't apply to any other Device.
                int productId = joy.Properties.ProductId;
                int vendorId = joy.Properties.VendorId;
                if (productId == 0xF4C3 && vendorId == 0x04D8)
                {
                    IXNENOR_Device = true;
                }

                // This allocation is inside the try block, so Ch_Box_Array stays null if reading
                // the device properties throws.
                Ch_Box_Array = new CheckBox[8];

            }
            catch
            {
                textBox1.AppendText("KeyBoard" + n);
                label1.Text = "KeyBoard";


            }
            axes = joy.Capabilities.AxeCount;
            buttons = joy.Capabilities.ButtonCount;
            PovCnt = joy.Capabilities.PovCount;
            groupBox1.Text = "";
            POV_Value = new int[PovCnt];
            Buttons_On = new bool[buttons];
            POV_locations = new Point[PovCnt];
            Button_locations = new Point[buttons];
            // These starting values give the group a floor of 220 by 330. In the hat-only branch
            // the height is replaced, but the width keeps the 330 floor through Math.Max.
            MaxY = 220;
            MxX = 330;

            if (buttons > 0)
            {
                int ButtonRow = 0;
                // title placing stuff
                var HorsePosition = (int)10;
                var VerticalPosition = ButtonRow * 30 + Right_Most_Panel_X + 9;
                RotaryTitle = new Point(HorsePosition, VerticalPosition);
                Label titleLabel = new Label();
                titleLabel.Location = RotaryTitle;
                titleLabel.Text = "Rotary Switch Position Buttons";
                titleLabel.Height = 14;
                titleLabel.Width = 250;
                groupBox1.Controls.Add(titleLabel);
                Right_Most_Panel_X += 4;
                // For example, index 20 lands in row 1 at X = (20 - 14) * 30 + 10 = 190 and Y = 1
                // * 30 + 25 + 14 = 69.
                for (int i = 0; i < 32; i++)
                {
                    if (i == 14)
                    {
                        ButtonRow++;
                    }
                    if (i == 28)
                    {
                        ButtonRow++;
                    }

                    // top row
                    if (i < 14)
                    {
                        int X_pos = (i) * 30 + 10;
                        int Y_pos = ButtonRow * 30 + 25 + Right_Most_Panel_X;
                        Button_locations[i] = new Point(X_pos, Y_pos);
                    }
                    // mid row
                    else if (i < 28)
                    {
                        int X_pos = ((i - 14) * 30 + (int)10);
                        int Y_pos = ButtonRow * 30 + 25 + Right_Most_Panel_X;
                        Button_locations[i] = new Point(X_pos, Y_pos);
                    }
                    // Below mid row
                    else if (i < 42)
                    {
                        int X_pos = ((i - 28) * 30 + (int)10);
                        int Y_pos = ButtonRow * 30 + 25 + Right_Most_Panel_X;
                        Button_locations[i] = new Point(X_pos, Y_pos);
                    }

                }
                // The last of 32 buttons sits at Y 99, giving 144, so the 220 floor wins. With the
                // width forced to 500, the group ends up 510 by 230.
                MaxY = Math.Max(MaxY, Button_locations[buttons - 1].Y + 45);
                MxX = 500;


                // tweek the groupbox ....
                groupBox1.Height = MaxY + 10;
                groupBox1.Width = MxX + 10;

            }

            else if (PovCnt > 0)
            {
                for (int i = 0; i < PovCnt; i++)
                {
                    if (i < 4)
                    {
                        POV_locations[i] = new Point((POV_Off.Width + 3) * i + 10, 20);
                    }
                    else
                    {
                        // Hats from index 4 on copy the X of the hat four places earlier and take
                        // the second-row Y.
                        POV_locations[i] = new Point(POV_locations[i - 4].X, POV_Off.Height + 25);
                    }

                }

                if (PovCnt < 4)
                {
                    MxX = Math.Max(MxX, POV_locations[PovCnt - 1].X + POV_Off.Width);
                }
                else
                {
                    MxX = Math.Max(MxX, POV_locations[3].X + POV_Off.Width);
                }

                MaxY = POV_locations[PovCnt - 1].Y + POV_Off.Height;
                // tweek the groupbox ....
                groupBox1.Height = MaxY + 10;
                groupBox1.Width = MxX + 10;
            }
            else
            {
                groupBox1.Hide();
                groupBox1.Width = 0;
                groupBox1.Height = 0;
            }


            // move the group onto the form.
            groupBox1.Left = textBox1.Right + 10;
            // The group is placed before the axis rows because they are positioned from its Bottom
            // and sized from its Width.
            groupBox1.Top = textBox1.Top - 5;
            // if IXNENOR device move the panel a bit
            if (IXNENOR_Device)
            {
                groupBox1.Top = 5;
            }



            //-------------------------------------------------
            if (axes > 0)
            {
                // Only four rows are built for this board. DoWork's snapshot loop therefore
                // updates X, Y, Z and RotationX, and events for the other axis names find no
                // matching row.
                Axes = new TrBarObject[4];
                for (int i = 0; i < 4; i++)
                {
                    TrBarObject O;
                    O = new TrBarObject();
                    Label lb = new Label();

                    // New label layout
                    lb.Text = AxNames[i];
                    // Labels sit at Bottom + i * 50 + 30 and bars at Bottom + i * 50 + 20, so each
                    // label is 10 px below its bar. Row 3's label is at Bottom + 180.
                    lb.Location = new Point(textBox1.Right + 10, groupBox1.Bottom + i * 50 + 30);
                    lb.BorderStyle = BorderStyle.FixedSingle;
                    lb.Width = 61;
                    lb.TextAlign = ContentAlignment.MiddleCenter;
                    lb.Font = new Font("Arial", 8, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));



                    O.AxesName = AxNames[i];
                    O.T_Bar = new TrackBar();
                    O.T_Bar.Enabled = false;
                    O.T_Bar.Maximum = 65535;
                    O.T_Bar.TickFrequency = 500;
                    O.T_Bar.Location = new Point(textBox1.Right + 80, groupBox1.Bottom + i * 50 + 20);
                    // With the 510 px group from the button branch, each bar is 440 px wide.
                    O.T_Bar.Width = groupBox1.Width - 70;
                    O.T_Bar.BackColor = Color.Gray;
                    O.Sw_Values = null;
                    O.Value = 0;
                    O.lbl = lb;
                    Axes[i] = O;
                    this.Controls.Add(Axes[i].T_Bar);
                    this.Controls.Add(Axes[i].lbl);
                }
            }
            else
            {
                // we do have a single Axes.
                Label lb = new Label();
                lb.Text = "No Axes or Sliders Available";
                lb.Location = new Point(textBox1.Right + 10, groupBox1.Bottom + 10);
                lb.BorderStyle = BorderStyle.FixedSingle;
                lb.AutoSize = true;
                lb.TextAlign = ContentAlignment.MiddleCenter;
                lb.Font = new Font("Arial", 12, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                lb.ForeColor = Color.Gainsboro;
                this.Controls.Add(lb);
                Axlabel_1 = lb;
            }

            if (Axlabel_1 != null)
            {
                if (Axlabel_1.Width > groupBox1.Width)
                {
                    groupBox1.Left = Axlabel_1.Width / 2 - groupBox1.Width / 2 + Axlabel_1.Left;
                }
                else
                {
                    Axlabel_1.Left = groupBox1.Width / 2 - Axlabel_1.Width / 2 + groupBox1.Left;
                }
            }


            int MaxX = groupBox1.Right;
            int MaxY_Value = groupBox1.Bottom;

            if (axes > 0)
            {
                MaxX = Math.Max(MaxX, Axes[0].T_Bar.Right);
                // The last bar's Bottom sets the content height here, because four rows at a 50 px
                // pitch reach below the group.
                MaxY_Value = Math.Max(MaxY_Value, Axes[Axes.Length - 1].T_Bar.Bottom);
            }
            if (Axlabel_1 != null)
            {
                MaxX = Math.Max(MaxX, Axlabel_1.Right);
                MaxY_Value = Math.Max(MaxY_Value, Axlabel_1.Bottom);
            }

            textBox1.Height = MaxY_Value - textBox1.Top;

            const int EDSX_Border_Size_X = 30;
            const int EDSX_Border_Size_Y = 60;
            this.Width = MaxX + EDSX_Border_Size_X;
            this.Height = MaxY_Value + EDSX_Border_Size_Y;
            if (IXNENOR_Device)
            {
                // On the matching device this board uses margins of 10 and 15, tighter than the 25
                // and 50 used by board 1.
                this.Width = MaxX + 10;
                this.Height = MaxY_Value + 15;
            }

            this.MaximumSize = new Size(this.Width, this.Height);
            this.MinimumSize = new Size(this.Width, this.Height);
            this.SizeGripStyle = SizeGripStyle.Hide;

            GrpBx_1_height = groupBox1.Height;
            TxtBx_1_height = textBox1.Height;

            groupBox2.Hide();



        }

        /// <summary>
        /// Lays out board 3 the same way as board 2 but titles the grid as encoder positions and
        /// builds eight axis rows at a 50 px pitch. The last bar therefore starts 370 px below the
        /// group and sets the window height.
        /// </summary>
        private void InitalizeIXNENOR3()
        {
            int axes;
            int buttons;
            int MaxY = 0;
            int MxX = 0;

            int Right_Most_Panel_X = 10;
            try
            {
                textBox1.AppendText(joy.Properties.InstanceName + n);
                label1.Text = joy.Properties.InstanceName;
                // This is for the IXNENOR Device only and doesn't apply to any other Device.
                int productId = joy.Properties.ProductId;
                int vendorId = joy.Properties.VendorId;
                if (productId == 0xF4C3 && vendorId == 0x04D8)
                {
                    IXNENOR_Device = true;
                }

                Ch_Box_Array = new CheckBox[8];

            }
            catch
            {
                textBox1.AppendText("KeyBoard" + n);
                label1.Text = "KeyBoard";


            }
            axes = joy.Capabilities.AxeCount;
            buttons = joy.Capabilities.ButtonCount;
            PovCnt = joy.Capabilities.PovCount;
            groupBox1.Text = "";
            POV_Value = new int[PovCnt];
            Buttons_On = new bool[buttons];
            POV_locations = new Point[PovCnt];
            Button_locations = new Point[buttons];
            MaxY = 220;
            MxX = 330;

            if (buttons > 0)
            {
                int ButtonRow = 0;
                // title placing stuff
                var HorsePosition = (int)10;
                var VerticalPosition = ButtonRow * 30 + Right_Most_Panel_X + 9;
                RotaryTitle = new Point(HorsePosition, VerticalPosition);
                Label titleLabel = new Label();
                titleLabel.Location = RotaryTitle;
                // This title is the only text in this routine that differs from the board 4 and
                // board 5 routines.
                titleLabel.Text = "Encoder Button Positions";
                titleLabel.Height = 14;
                titleLabel.Width = 250;
                groupBox1.Controls.Add(titleLabel);
                Right_Most_Panel_X += 4;
                for (int i = 0; i < 32; i++)
                {
                    if (i == 14)
                    {
                        ButtonRow++;
                    }
                    if (i == 28)
                    {
                        ButtonRow++;
                    }

                    // top row
                    if (i < 14)
                    {
                        int X_pos = (i) * 30 + 10;
                        int Y_pos = ButtonRow * 30 + 25 + Right_Most_Panel_X;
                        Button_locations[i] = new Point(X_pos, Y_pos);
                    }
                    // mid row
                    else if (i < 28)
                    {
                        int X_pos = ((i - 14) * 30 + (int)10);
                        int Y_pos = ButtonRow * 30 + 25 + Right_Most_Panel_X;
                        Button_locations[i] = new Point(X_pos, Y_pos);
                    }
                    // Below mid row
                    else if (i < 42)
                    {
                        int X_pos = ((i - 28) * 30 + (int)10);
                        int Y_pos = ButtonRow * 30 + 25 + Right_Most_Panel_X;
                        Button_locations[i] = new Point(X_pos, Y_pos);
                    }

                }
                // With 32 buttons the last one sits at Y 99, so the group height stays at the 220
                // floor plus its 10 px margin.
                MaxY = Math.Max(MaxY, Button_locations[buttons - 1].Y + 45);
                MxX = 500;


                // tweek the groupbox ....
                groupBox1.Height = MaxY + 10;
                groupBox1.Width = MxX + 10;

            }

            else if (PovCnt > 0)
            {
                for (int i = 0; i < PovCnt; i++)
                {
                    if (i < 4)
                    {
                        POV_locations[i] = new Point((POV_Off.Width + 3) * i + 10, 20);
                    }
                    else
                    {
                        POV_locations[i] = new Point(POV_locations[i - 4].X, POV_Off.Height + 25);
                    }

                }

                if (PovCnt < 4)
                {
                    MxX = Math.Max(MxX, POV_locations[PovCnt - 1].X + POV_Off.Width);
                }
                else
                {
                    MxX = Math.Max(MxX, POV_locations[3].X + POV_Off.Width);
                }

                MaxY = POV_locations[PovCnt - 1].Y + POV_Off.Height;
                // tweek the groupbox ....
                groupBox1.Height = MaxY + 10;
                groupBox1.Width = MxX + 10;
            }
            else
            {
                groupBox1.Hide();
                groupBox1.Width = 0;
                groupBox1.Height = 0;
            }


            // move the group onto the form.
            groupBox1.Left = textBox1.Right + 10;
            groupBox1.Top = textBox1.Top - 5;
            // if IXNENOR device move the panel a bit
            if (IXNENOR_Device)
            {
                groupBox1.Top = 5;
            }



            //-------------------------------------------------
            if (axes > 0)
            {
                // Eight rows in AxNames order, so every snapshot value in ax_values has a track
                // bar.
                Axes = new TrBarObject[8];
                for (int i = 0; i < 8; i++)
                {
                    TrBarObject O;
                    O = new TrBarObject();
                    Label lb = new Label();

                    // New label layout
                    lb.Text = AxNames[i];
                    lb.Location = new Point(textBox1.Right + 10, groupBox1.Bottom + i * 50 + 30);
                    lb.BorderStyle = BorderStyle.FixedSingle;
                    lb.Width = 61;
                    lb.TextAlign = ContentAlignment.MiddleCenter;
                    lb.Font = new Font("Arial", 8, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));



                    O.AxesName = AxNames[i];
                    O.T_Bar = new TrackBar();
                    O.T_Bar.Enabled = false;
                    O.T_Bar.Maximum = 65535;
                    O.T_Bar.TickFrequency = 500;
                    O.T_Bar.Location = new Point(textBox1.Right + 80, groupBox1.Bottom + i * 50 + 20);
                    O.T_Bar.Width = groupBox1.Width - 70;
                    O.T_Bar.BackColor = Color.Gray;
                    O.Sw_Values = null;
                    O.Value = 0;
                    O.lbl = lb;
                    Axes[i] = O;
                    this.Controls.Add(Axes[i].T_Bar);
                    this.Controls.Add(Axes[i].lbl);
                }
            }
            else
            {
                // we do have a single Axes.
                Label lb = new Label();
                lb.Text = "No Axes or Sliders Available";
                lb.Location = new Point(textBox1.Right + 10, groupBox1.Bottom + 10);
                lb.BorderStyle = BorderStyle.FixedSingle;
                lb.AutoSize = true;
                lb.TextAlign = ContentAlignment.MiddleCenter;
                lb.Font = new Font("Arial", 12, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                lb.ForeColor = Color.Gainsboro;
                this.Controls.Add(lb);
                Axlabel_1 = lb;
            }

            if (Axlabel_1 != null)
            {
                if (Axlabel_1.Width > groupBox1.Width)
                {
                    groupBox1.Left = Axlabel_1.Width / 2 - groupBox1.Width / 2 + Axlabel_1.Left;
                }
                else
                {
                    Axlabel_1.Left = groupBox1.Width / 2 - Axlabel_1.Width / 2 + groupBox1.Left;
                }
            }


            int MaxX = groupBox1.Right;
            int MaxY_Value = groupBox1.Bottom;

            if (axes > 0)
            {
                MaxX = Math.Max(MaxX, Axes[0].T_Bar.Right);
                MaxY_Value = Math.Max(MaxY_Value, Axes[Axes.Length - 1].T_Bar.Bottom);
            }
            if (Axlabel_1 != null)
            {
                MaxX = Math.Max(MaxX, Axlabel_1.Right);
                MaxY_Value = Math.Max(MaxY_Value, Axlabel_1.Bottom);
            }

            // The log box is stretched to the bottom of the last bar or the fallback label,
            // whichever is lower.
            textBox1.Height = MaxY_Value - textBox1.Top;

            const int EDSX_Border_Size_X = 30;
            const int EDSX_Border_Size_Y = 60;
            this.Width = MaxX + EDSX_Border_Size_X;
            this.Height = MaxY_Value + EDSX_Border_Size_Y;
            if (IXNENOR_Device)
            {
                this.Width = MaxX + 10;
                this.Height = MaxY_Value + 15;
            }

            this.MaximumSize = new Size(this.Width, this.Height);
            this.MinimumSize = new Size(this.Width, this.Height);
            this.SizeGripStyle = SizeGripStyle.Hide;

            GrpBx_1_height = groupBox1.Height;
            TxtBx_1_height = textBox1.Height;

            groupBox2.Hide();



        }

        /// <summary>
        /// Lays out board 4 exactly as board 3, except the button grid carries the rotary-switch
        /// title used by board 2.
        /// </summary>
        private void InitalizeIXNENOR4()
        {
            int axes;
            int buttons;
            int MaxY = 0;
            int MxX = 0;

            int Right_Most_Panel_X = 10;
            try
            {
                textBox1.AppendText(joy.Properties.InstanceName + n);
                label1.Text = joy.Properties.InstanceName;
                // This is for the IXNENOR Device only and doesn't apply to any other Device.
                int productId = joy.Properties.ProductId;
                int vendorId = joy.Properties.VendorId;
                if (productId == 0xF4C3 && vendorId == 0x04D8)
                {
                    IXNENOR_Device = true;
                }

                Ch_Box_Array = new CheckBox[8];

            }
            catch
            {
                textBox1.AppendText("KeyBoard" + n);
                label1.Text = "KeyBoard";


            }
            axes = joy.Capabilities.AxeCount;
            buttons = joy.Capabilities.ButtonCount;
            PovCnt = joy.Capabilities.PovCount;
            groupBox1.Text = "";
            POV_Value = new int[PovCnt];
            Buttons_On = new bool[buttons];
            POV_locations = new Point[PovCnt];
            Button_locations = new Point[buttons];
            MaxY = 220;
            MxX = 330;

            if (buttons > 0)
            {
                int ButtonRow = 0;
                // title placing stuff
                var HorsePosition = (int)10;
                var VerticalPosition = ButtonRow * 30 + Right_Most_Panel_X + 9;
                RotaryTitle = new Point(HorsePosition, VerticalPosition);
                Label titleLabel = new Label();
                titleLabel.Location = RotaryTitle;
                // This title matches the board 2 and board 5 routines.
                titleLabel.Text = "Rotary Switch Position Buttons";
                titleLabel.Height = 14;
                titleLabel.Width = 250;
                groupBox1.Controls.Add(titleLabel);
                Right_Most_Panel_X += 4;
                for (int i = 0; i < 32; i++)
                {
                    if (i == 14)
                    {
                        ButtonRow++;
                    }
                    if (i == 28)
                    {
                        ButtonRow++;
                    }

                    // top row
                    if (i < 14)
                    {
                        int X_pos = (i) * 30 + 10;
                        int Y_pos = ButtonRow * 30 + 25 + Right_Most_Panel_X;
                        Button_locations[i] = new Point(X_pos, Y_pos);
                    }
                    // mid row
                    else if (i < 28)
                    {
                        int X_pos = ((i - 14) * 30 + (int)10);
                        int Y_pos = ButtonRow * 30 + 25 + Right_Most_Panel_X;
                        Button_locations[i] = new Point(X_pos, Y_pos);
                    }
                    // Below mid row
                    else if (i < 42)
                    {
                        int X_pos = ((i - 28) * 30 + (int)10);
                        int Y_pos = ButtonRow * 30 + 25 + Right_Most_Panel_X;
                        Button_locations[i] = new Point(X_pos, Y_pos);
                    }

                }
                // The height floor is 220, and the last button row at Y 99 plus 45 stays below it.
                MaxY = Math.Max(MaxY, Button_locations[buttons - 1].Y + 45);
                MxX = 500;


                // tweek the groupbox ....
                groupBox1.Height = MaxY + 10;
                groupBox1.Width = MxX + 10;

            }

            else if (PovCnt > 0)
            {
                for (int i = 0; i < PovCnt; i++)
                {
                    if (i < 4)
                    {
                        POV_locations[i] = new Point((POV_Off.Width + 3) * i + 10, 20);
                    }
                    else
                    {
                        POV_locations[i] = new Point(POV_locations[i - 4].X, POV_Off.Height + 25);
                    }

                }

                if (PovCnt < 4)
                {
                    MxX = Math.Max(MxX, POV_locations[PovCnt - 1].X + POV_Off.Width);
                }
                else
                {
                    MxX = Math.Max(MxX, POV_locations[3].X + POV_Off.Width);
                }

                MaxY = POV_locations[PovCnt - 1].Y + POV_Off.Height;
                // tweek the groupbox ....
                groupBox1.Height = MaxY + 10;
                groupBox1.Width = MxX + 10;
            }
            else
            {
                groupBox1.Hide();
                groupBox1.Width = 0;
                groupBox1.Height = 0;
            }


            // move the group onto the form.
            groupBox1.Left = textBox1.Right + 10;
            groupBox1.Top = textBox1.Top - 5;
            // if IXNENOR device move the panel a bit
            if (IXNENOR_Device)
            {
                groupBox1.Top = 5;
            }



            //-------------------------------------------------
            if (axes > 0)
            {
                // Eight rows are built, unlike the four for board 2.
                Axes = new TrBarObject[8];
                for (int i = 0; i < 8; i++)
                {
                    TrBarObject O;
                    O = new TrBarObject();
                    Label lb = new Label();

                    // New label layout
                    lb.Text = AxNames[i];
                    lb.Location = new Point(textBox1.Right + 10, groupBox1.Bottom + i * 50 + 30);
                    lb.BorderStyle = BorderStyle.FixedSingle;
                    lb.Width = 61;
                    lb.TextAlign = ContentAlignment.MiddleCenter;
                    lb.Font = new Font("Arial", 8, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));



                    O.AxesName = AxNames[i];
                    O.T_Bar = new TrackBar();
                    O.T_Bar.Enabled = false;
                    O.T_Bar.Maximum = 65535;
                    O.T_Bar.TickFrequency = 500;
                    O.T_Bar.Location = new Point(textBox1.Right + 80, groupBox1.Bottom + i * 50 + 20);
                    O.T_Bar.Width = groupBox1.Width - 70;
                    O.T_Bar.BackColor = Color.Gray;
                    O.Sw_Values = null;
                    O.Value = 0;
                    O.lbl = lb;
                    Axes[i] = O;
                    this.Controls.Add(Axes[i].T_Bar);
                    this.Controls.Add(Axes[i].lbl);
                }
            }
            else
            {
                // we do have a single Axes.
                Label lb = new Label();
                lb.Text = "No Axes or Sliders Available";
                lb.Location = new Point(textBox1.Right + 10, groupBox1.Bottom + 10);
                lb.BorderStyle = BorderStyle.FixedSingle;
                lb.AutoSize = true;
                lb.TextAlign = ContentAlignment.MiddleCenter;
                lb.Font = new Font("Arial", 12, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                lb.ForeColor = Color.Gainsboro;
                this.Controls.Add(lb);
                Axlabel_1 = lb;
            }

            if (Axlabel_1 != null)
            {
                if (Axlabel_1.Width > groupBox1.Width)
                {
                    groupBox1.Left = Axlabel_1.Width / 2 - groupBox1.Width / 2 + Axlabel_1.Left;
                }
                else
                {
                    Axlabel_1.Left = groupBox1.Width / 2 - Axlabel_1.Width / 2 + groupBox1.Left;
                }
            }


            int MaxX = groupBox1.Right;
            int MaxY_Value = groupBox1.Bottom;

            if (axes > 0)
            {
                MaxX = Math.Max(MaxX, Axes[0].T_Bar.Right);
                MaxY_Value = Math.Max(MaxY_Value, Axes[Axes.Length - 1].T_Bar.Bottom);
            }
            if (Axlabel_1 != null)
            {
                MaxX = Math.Max(MaxX, Axlabel_1.Right);
                MaxY_Value = Math.Max(MaxY_Value, Axlabel_1.Bottom);
            }

            textBox1.Height = MaxY_Value - textBox1.Top;

            const int EDSX_Border_Size_X = 30;
            const int EDSX_Border_Size_Y = 60;
            this.Width = MaxX + EDSX_Border_Size_X;
            this.Height = MaxY_Value + EDSX_Border_Size_Y;
            if (IXNENOR_Device)
            {
                // These margins apply only when the vendor and product IDs matched inside the try
                // block.
                this.Width = MaxX + 10;
                this.Height = MaxY_Value + 15;
            }

            this.MaximumSize = new Size(this.Width, this.Height);
            this.MinimumSize = new Size(this.Width, this.Height);
            this.SizeGripStyle = SizeGripStyle.Hide;

            GrpBx_1_height = groupBox1.Height;
            TxtBx_1_height = textBox1.Height;

            groupBox2.Hide();



        }

        /// <summary>
        /// Lays out board 5 the same way as board 4: a rotary-switch button grid of 32 positions, a
        /// group of at least 510 by 230 when buttons exist, and eight axis rows 50 px apart.
        /// </summary>
        private void InitalizeIXNENOR5()
        {
            int axes;
            int buttons;
            int MaxY = 0;
            int MxX = 0;

            int Right_Most_Panel_X = 10;
            try
            {
                textBox1.AppendText(joy.Properties.InstanceName + n);
                label1.Text = joy.Properties.InstanceName;
                // This is for the IXNENOR Device only and doesn't apply to any other Device.
                int productId = joy.Properties.ProductId;
                int vendorId = joy.Properties.VendorId;
                if (productId == 0xF4C3 && vendorId == 0x04D8)
                {
                    IXNENOR_Device = true;
                }

                Ch_Box_Array = new CheckBox[8];

            }
            catch
            {
                textBox1.AppendText("KeyBoard" + n);
                label1.Text = "KeyBoard";


            }
            axes = joy.Capabilities.AxeCount;
            buttons = joy.Capabilities.ButtonCount;
            PovCnt = joy.Capabilities.PovCount;
            groupBox1.Text = "";
            POV_Value = new int[PovCnt];
            Buttons_On = new bool[buttons];
            POV_locations = new Point[PovCnt];
            Button_locations = new Point[buttons];
            MaxY = 220;
            MxX = 330;

            if (buttons > 0)
            {
                int ButtonRow = 0;
                // title placing stuff
                var HorsePosition = (int)10;
                var VerticalPosition = ButtonRow * 30 + Right_Most_Panel_X + 9;
                RotaryTitle = new Point(HorsePosition, VerticalPosition);
                Label titleLabel = new Label();
                titleLabel.Location = RotaryTitle;
                // This title matches the board 2 and board 4 routines.
                titleLabel.Text = "Rotary Switch Position Buttons";
                titleLabel.Height = 14;
                titleLabel.Width = 250;
                groupBox1.Controls.Add(titleLabel);
                Right_Most_Panel_X += 4;
                for (int i = 0; i < 32; i++)
                {
                    if (i == 14)
                    {
                        ButtonRow++;
                    }
                    if (i == 28)
                    {
                        ButtonRow++;
                    }

                    // top row
                    if (i < 14)
                    {
                        int X_pos = (i) * 30 + 10;
                        int Y_pos = ButtonRow * 30 + 25 + Right_Most_Panel_X;
                        Button_locations[i] = new Point(X_pos, Y_pos);
                    }
                    // mid row
                    else if (i < 28)
                    {
                        int X_pos = ((i - 14) * 30 + (int)10);
                        int Y_pos = ButtonRow * 30 + 25 + Right_Most_Panel_X;
                        Button_locations[i] = new Point(X_pos, Y_pos);
                    }
                    // Below mid row
                    else if (i < 42)
                    {
                        int X_pos = ((i - 28) * 30 + (int)10);
                        int Y_pos = ButtonRow * 30 + 25 + Right_Most_Panel_X;
                        Button_locations[i] = new Point(X_pos, Y_pos);
                    }

                }
                // The width is forced to 500 whatever the button count, so every board 5 grid uses
                // the same group width.
                MaxY = Math.Max(MaxY, Button_locations[buttons - 1].Y + 45);
                MxX = 500;


                // tweek the groupbox ....
                groupBox1.Height = MaxY + 10;
                groupBox1.Width = MxX + 10;

            }

            else if (PovCnt > 0)
            {
                for (int i = 0; i < PovCnt; i++)
                {
                    if (i < 4)
                    {
                        POV_locations[i] = new Point((POV_Off.Width + 3) * i + 10, 20);
                    }
                    else
                    {
                        POV_locations[i] = new Point(POV_locations[i - 4].X, POV_Off.Height + 25);
                    }

                }

                if (PovCnt < 4)
                {
                    MxX = Math.Max(MxX, POV_locations[PovCnt - 1].X + POV_Off.Width);
                }
                else
                {
                    MxX = Math.Max(MxX, POV_locations[3].X + POV_Off.Width);
                }

                MaxY = POV_locations[PovCnt - 1].Y + POV_Off.Height;
                // tweek the groupbox ....
                groupBox1.Height = MaxY + 10;
                groupBox1.Width = MxX + 10;
            }
            else
            {
                groupBox1.Hide();
                groupBox1.Width = 0;
                groupBox1.Height = 0;
            }


            // move the group onto the form.
            groupBox1.Left = textBox1.Right + 10;
            groupBox1.Top = textBox1.Top - 5;
            // if IXNENOR device move the panel a bit
            if (IXNENOR_Device)
            {
                groupBox1.Top = 5;
            }



            //-------------------------------------------------
            if (axes > 0)
            {
                // Rows are built in AxNames order, so Axes[6] and Axes[7] are the two sliders.
                Axes = new TrBarObject[8];
                for (int i = 0; i < 8; i++)
                {
                    TrBarObject O;
                    O = new TrBarObject();
                    Label lb = new Label();

                    // New label layout
                    lb.Text = AxNames[i];
                    lb.Location = new Point(textBox1.Right + 10, groupBox1.Bottom + i * 50 + 30);
                    lb.BorderStyle = BorderStyle.FixedSingle;
                    lb.Width = 61;
                    lb.TextAlign = ContentAlignment.MiddleCenter;
                    lb.Font = new Font("Arial", 8, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));



                    O.AxesName = AxNames[i];
                    O.T_Bar = new TrackBar();
                    O.T_Bar.Enabled = false;
                    O.T_Bar.Maximum = 65535;
                    O.T_Bar.TickFrequency = 500;
                    O.T_Bar.Location = new Point(textBox1.Right + 80, groupBox1.Bottom + i * 50 + 20);
                    O.T_Bar.Width = groupBox1.Width - 70;
                    O.T_Bar.BackColor = Color.Gray;
                    O.Sw_Values = null;
                    O.Value = 0;
                    O.lbl = lb;
                    Axes[i] = O;
                    this.Controls.Add(Axes[i].T_Bar);
                    this.Controls.Add(Axes[i].lbl);
                }
            }
            else
            {
                // we do have a single Axes.
                Label lb = new Label();
                lb.Text = "No Axes or Sliders Available";
                lb.Location = new Point(textBox1.Right + 10, groupBox1.Bottom + 10);
                lb.BorderStyle = BorderStyle.FixedSingle;
                lb.AutoSize = true;
                lb.TextAlign = ContentAlignment.MiddleCenter;
                lb.Font = new Font("Arial", 12, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                lb.ForeColor = Color.Gainsboro;
                this.Controls.Add(lb);
                Axlabel_1 = lb;
            }

            if (Axlabel_1 != null)
            {
                if (Axlabel_1.Width > groupBox1.Width)
                {
                    groupBox1.Left = Axlabel_1.Width / 2 - groupBox1.Width / 2 + Axlabel_1.Left;
                }
                else
                {
                    Axlabel_1.Left = groupBox1.Width / 2 - Axlabel_1.Width / 2 + groupBox1.Left;
                }
            }


            int MaxX = groupBox1.Right;
            int MaxY_Value = groupBox1.Bottom;

            if (axes > 0)
            {
                MaxX = Math.Max(MaxX, Axes[0].T_Bar.Right);
                MaxY_Value = Math.Max(MaxY_Value, Axes[Axes.Length - 1].T_Bar.Bottom);
            }
            if (Axlabel_1 != null)
            {
                MaxX = Math.Max(MaxX, Axlabel_1.Right);
                MaxY_Value = Math.Max(MaxY_Value, Axlabel_1.Bottom);
            }

            // The log box is stretched to match the right-hand column's bottom edge.
            textBox1.Height = MaxY_Value - textBox1.Top;

            const int EDSX_Border_Size_X = 30;
            const int EDSX_Border_Size_Y = 60;
            this.Width = MaxX + EDSX_Border_Size_X;
            this.Height = MaxY_Value + EDSX_Border_Size_Y;
            if (IXNENOR_Device)
            {
                this.Width = MaxX + 10;
                this.Height = MaxY_Value + 15;
            }

            this.MaximumSize = new Size(this.Width, this.Height);
            this.MinimumSize = new Size(this.Width, this.Height);
            this.SizeGripStyle = SizeGripStyle.Hide;

            GrpBx_1_height = groupBox1.Height;
            TxtBx_1_height = textBox1.Height;

            // The designer group with the hat title stays hidden for this board as well.
            groupBox2.Hide();



        }
        // Unused ... below

        private void Initalize()
        {
            // Works like the board 1 routine but splits the buttons into two grids by a threshold
            // tied to the hat count, and places hats at the top right of the group.
            int axes;
            int buttons;
            int MaxY = 0;
            int MxX = 0;

            try
            {
                textBox1.AppendText(joy.Properties.InstanceName + n);
                label1.Text = joy.Properties.InstanceName;

                // This is for the IXNENOR Device only and doesn't apply to any other Device.
                int productId = joy.Properties.ProductId;
                int vendorId = joy.Properties.VendorId;
                if (productId == 0xF4C3 && vendorId == 0x04D8)
                {
                    IXNENOR_Device = true;
                }

                Ch_Box_Array = new CheckBox[8];

            }
            catch
            {
                textBox1.AppendText("KeyBoard" + n);
                label1.Text = "KeyBoard";
            }
            axes = joy.Capabilities.AxeCount;
            buttons = joy.Capabilities.ButtonCount;
            PovCnt = joy.Capabilities.PovCount;

            POV_Value = new int[PovCnt];
            Buttons_On = new bool[buttons];
            POV_locations = new Point[PovCnt];
            Button_locations = new Point[buttons];

            if (buttons > 0)
            {
                int cb = 0;
                int IXNENOR_cb = 0;

                for (int i = 0; i < buttons; i++)
                {
                    // Indexes below PovCnt * 37 wrap every 12 buttons; the rest wrap every 16 on
                    // rows below. With one hat, index 12 finds 12 - 0 == 12, records MxX = 340 +
                    // 30 = 370, bumps cb to 1 and lands at X 10, Y 55.
                    if (i < PovCnt * 37)
                    {

                        if (i - cb * 12 == 12)
                        {
                            MxX = Button_locations[i - 1].X + 30;
                            cb++;
                        }
                        int X_pos = (i - cb * 12) * 30 + 10;
                        int Y_pos = cb * 30 + 25;
                        Button_locations[i] = new Point(X_pos, Y_pos);
                    }
                    else
                    {
                        if (i - cb * 12 - IXNENOR_cb * 16 == 16)
                        {
                            MxX = Button_locations[i - 1].X + 45;
                            IXNENOR_cb++;
                        }
                        int X_pos = (i - cb * 12 - IXNENOR_cb * 16) * 30 + 10;
                        int Y_pos = (cb + IXNENOR_cb) * 30 + 25;
                        Button_locations[i] = new Point(X_pos, Y_pos);
                    }

                }
                // With no wrap at all, the width comes from the last button's X plus 45.
                if (cb == 0 && IXNENOR_cb == 0)
                {
                    MxX = Button_locations[buttons - 1].X + 45;
                }

                if (PovCnt > 0)
                {

                    if (buttons < 12)
                    {
                        // With fewer than 12 buttons the first hat goes 45 px per button to the
                        // right, so 4 buttons give X = 4 * 45 + 38 = 218. Otherwise it goes to the
                        // fixed X of 578. Both cases use Y 25.
                        POV_locations[0] = new Point(buttons * 45 + 38, 25);
                    }
                    else
                    {
                        POV_locations[0] = new Point(578, 25);
                    }
                    for (int i = 1; i < PovCnt; i++)
                    {
                        POV_locations[i] = new Point(POV_locations[0].X, POV_locations[i - 1].Y + POV_Off.Height + 10);
                    }
                    // ok work out the width needed.
                    MxX = Math.Max(MxX, POV_locations[0].X + POV_Off.Width);

                }

                // ok work out the needs heigt of the group
                if (PovCnt > 0)
                {
                    MaxY = POV_locations[PovCnt - 1].Y + POV_Off.Height;
                }

                MaxY = Math.Max(MaxY, Button_locations[buttons - 1].Y + 45);

                // tweek the groupbox ....
                groupBox1.Height = MaxY + 10;
                groupBox1.Width = MxX + 10;
            }
            else if (PovCnt > 0)
            {
                for (int i = 0; i < PovCnt; i++)
                {
                    if (i < 4)
                    {
                        POV_locations[i] = new Point((POV_Off.Width + 3) * i + 10, 20);
                    }
                    else
                    {
                        POV_locations[i] = new Point(POV_locations[i - 4].X, POV_Off.Height + 25);
                    }

                }

                if (PovCnt < 4)
                {
                    MxX = Math.Max(MxX, POV_locations[PovCnt - 1].X + POV_Off.Width);
                }
                else
                {
                    MxX = Math.Max(MxX, POV_locations[3].X + POV_Off.Width);
                }

                MaxY = POV_locations[PovCnt - 1].Y + POV_Off.Height;
                // tweek the groupbox ....
                groupBox1.Height = MaxY + 10;
                groupBox1.Width = MxX + 10;
            }
            else
            {
                groupBox1.Hide();
                groupBox1.Width = 0;
                groupBox1.Height = 0;
            }

            // move the group onto the form.

            groupBox1.Left = textBox1.Right + 10;
            groupBox1.Top = textBox1.Top - 5;
            // test to see IXNENORDevice move panel top up slightly
            if (IXNENOR_Device)
            {
                groupBox1.Top = 5;
            }


            //-------------------------------------------------
            if (axes > 0)
            {
                // Eight rows 50 px apart, placed from groupBox1.Bottom as in the board 3 to 5
                // routines.
                Axes = new TrBarObject[8];
                for (int i = 0; i < 8; i++)
                {
                    TrBarObject O;
                    O = new TrBarObject();
                    Label lb = new Label();

                    // New label layout
                    lb.Text = AxNames[i];
                    lb.Location = new Point(textBox1.Right + 10, groupBox1.Bottom + i * 50 + 30);
                    lb.BorderStyle = BorderStyle.FixedSingle;
                    lb.Width = 61;
                    lb.TextAlign = ContentAlignment.MiddleCenter;
                    lb.Font = new Font("Arial", 8, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));



                    O.AxesName = AxNames[i];
                    O.T_Bar = new TrackBar();
                    O.T_Bar.Enabled = false;
                    O.T_Bar.Maximum = 65535;
                    O.T_Bar.TickFrequency = 500;
                    O.T_Bar.Location = new Point(textBox1.Right + 80, groupBox1.Bottom + i * 50 + 20);
                    O.T_Bar.Width = groupBox1.Width - 70;
                    O.T_Bar.BackColor = Color.Gray;
                    O.Sw_Values = null;
                    O.Value = 0;
                    O.lbl = lb;
                    Axes[i] = O;
                    this.Controls.Add(Axes[i].T_Bar);
                    this.Controls.Add(Axes[i].lbl);
                }
            }
            else
            {
                // we do have a single Axes.
                Label lb = new Label();
                lb.Text = "No Axes or Sliders Available";
                lb.Location = new Point(textBox1.Right + 10, groupBox1.Bottom + 10);
                lb.BorderStyle = BorderStyle.FixedSingle;
                lb.AutoSize = true;
                lb.TextAlign = ContentAlignment.MiddleCenter;
                lb.Font = new Font("Arial", 12, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                lb.ForeColor = Color.Gainsboro;
                this.Controls.Add(lb);
                Axlabel_1 = lb;
            }


            if (Axlabel_1 != null)
            {
                if (Axlabel_1.Width > groupBox1.Width)
                {
                    groupBox1.Left = Axlabel_1.Width / 2 - groupBox1.Width / 2 + Axlabel_1.Left;
                }
                else
                {
                    Axlabel_1.Left = groupBox1.Width / 2 - Axlabel_1.Width / 2 + groupBox1.Left;
                }
            }


            int MaxX = groupBox1.Right;
            int MaxY_Value = groupBox1.Bottom;

            if (axes > 0)
            {
                MaxX = Math.Max(MaxX, Axes[0].T_Bar.Right);
                MaxY_Value = Math.Max(MaxY_Value, Axes[Axes.Length - 1].T_Bar.Bottom);
            }
            if (Axlabel_1 != null)
            {
                MaxX = Math.Max(MaxX, Axlabel_1.Right);
                MaxY_Value = Math.Max(MaxY_Value, Axlabel_1.Bottom);
            }

            textBox1.Height = MaxY_Value - textBox1.Top;

            const int EDSX_Border_Size_X = 30;
            const int EDSX_Border_Size_Y = 60;
            this.Width = MaxX + EDSX_Border_Size_X;
            this.Height = MaxY_Value + EDSX_Border_Size_Y;
            if (IXNENOR_Device)
            {
                this.Width = MaxX + 10;
                this.Height = MaxY_Value + 15;
            }

            this.MaximumSize = new Size(this.Width, this.Height);
            this.MinimumSize = new Size(this.Width, this.Height);
            this.SizeGripStyle = SizeGripStyle.Hide;

            GrpBx_1_height = groupBox1.Height;
            TxtBx_1_height = textBox1.Height;

            groupBox2.Hide();
        }



        private void Form1_Load(object sender, EventArgs e)
        {
            // Tick is attached here, not in InitializeComponent, so the timer does nothing until
            // the form loads.
            timer1.Interval = 1;
            timer1.Tick += new EventHandler(timer1_Tick);
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer stops before the worker starts, so RunWorkerAsync is called only once. A
            // second call while the worker is busy throws InvalidOperationException.
            if (this.Visible)
            {
                timer1.Stop();
                runworker = true;
                backgroundWorker1.RunWorkerAsync();
            }



        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The loop has no delay: DoWork runs again as soon as it returns, until FormClosing
            // clears runworker.
            while (runworker)
            {
                DoWork();

            }
            // RunWorkerCompleted does not read this result.
            e.Result = 42;



        }

        /// <summary>
        /// Runs on the worker thread. The first pass copies a full state snapshot and later passes
        /// apply buffered events. Track bars and labels are changed through Invoke, while
        /// Buttons_On, POV_Value and Txt are written directly and read by OnPaint on the UI thread.
        /// </summary>
        private void DoWork()
        {
            bool refresh = false;
            if (getState)
            {
                var state = DXclass.GetState(joy);


                // Copies one flag per reported button. Buttons_On was sized from the same
                // capability count during layout.
                for (int i = 0; i < Buttons_On.Length; i++)
                {
                    Buttons_On[i] = state.Buttons[i];
                    
                }
                for (int i = 0; i < PovCnt; i++)
                {
                    POV_Value[i] = state.PointOfViewControllers[i];
                }


                // If the device reports axes, the layout routine built Axes, so it is not null
                // here.
                if (joy.Capabilities.AxeCount > 0)
                {
                    ax_values[0] = state.X;
                    ax_values[1] = state.Y;
                    ax_values[2] = state.Z;
                    ax_values[3] = state.RotationX;
                    ax_values[4] = state.RotationY;
                    ax_values[5] = state.RotationZ;
                    // Sliders[0] and Sliders[1] are read whether or not the board built rows for
                    // them. Board 2's four-row loop never uses these two values.
                    ax_values[6] = state.Sliders[0];
                    ax_values[7] = state.Sliders[1];


                    for (int i = 0; i < Axes.Length; i++)
                    {
                        if (Axes[i].T_Bar != null)
                        {
                            Axes[i].Value = ax_values[i];
                            // Invoke runs the delegate on the UI thread and waits for it to
                            // finish. The captured loop variable i is therefore still the current
                            // index when the delegate reads it.
                            Axes[i].T_Bar.Invoke(new MethodInvoker(delegate { Axes[i].T_Bar.Value = ax_values[i]; }));
                            // Only values above zero are logged and turn the bar green. A zero
                            // reading stays grey and is not logged. Nothing in this loop turns a
                            // bar back to grey.
                            if (ax_values[i] > 0)
                            {
                                Txt = Txt + Axes[i].AxesName + "        :       " + ax_values[i].ToString() + n;
                                Axes[i].T_Bar.Invoke(new MethodInvoker(delegate { Axes[i].T_Bar.BackColor = Color.Green; }));
                                Axes[i].lbl.Invoke(new MethodInvoker(delegate { Axes[i].lbl.ForeColor = Color.Gainsboro; }));
                            }
                        }
                    }

                    
                }
                refresh = true;
                // Clearing getState makes the snapshot run only once; from here on, only events
                // returned by DXclass.getInput change the display.
                getState = false;
            }

            IList<DXclass.Event> inputs = DXclass.getInput(0, null, 0, false);

            for (int i = 0; i < inputs.Count; i++)
            {
                // Events for other device GUIDs are ignored, and any matching event forces a
                // repaint.
                if (GUID == inputs[i].GUID)
                {
                    refresh = true;
                    // Values are zero-padded to three digits in the log: 5 becomes 005, 42 becomes
                    // 042, and 150 or negative values are written as they are. Each entry is the
                    // offset name, the value and the timestamp.
                    if (inputs[i].Value < 0)
                        Txt = Txt + inputs[i].Offset + "        :       " + inputs[i].Value + "     |       " + inputs[i].Timestamp + n;
                    else if (inputs[i].Value < 10)
                        Txt = Txt + inputs[i].Offset + "        :       00" + inputs[i].Value + "     |       " + inputs[i].Timestamp + n;
                    else if (inputs[i].Value > 99)
                        Txt = Txt + inputs[i].Offset + "        :       " + inputs[i].Value + "     |       " + inputs[i].Timestamp + n;
                    else
                        Txt = Txt + inputs[i].Offset + "        :       0" + inputs[i].Value + "     |       " + inputs[i].Timestamp + n;

                    string S = (inputs[i].Offset.ToString());
                    bool ok_i = false;
                    // Offsets of six characters or fewer, such as X or RotationY, skip both prefix
                    // checks and go straight to the axis lookup.
                    if (S.Length > 6)
                    {
                        if (S.Substring(0, 7) == "Buttons")
                        {
                            int idx = -1;
                            // Parses the digits after the Buttons prefix, so Buttons7 gives 7.
                            // Convert.ToBoolean then turns any nonzero value, such as
                            // DirectInput's 128 for a pressed button, into true and 0 into false.
                            idx = Convert.ToInt16(S.Substring(7));


                            if (idx >= 0)
                            {
                                Buttons_On[idx] = Convert.ToBoolean(inputs[i].Value);
                                ok_i = true;
                            }
                        }
                        else if (S.Substring(0, S.Length - 1) == "PointOfViewControllers")
                        {
                            // Only the last character is parsed, so the index can be 0 to 9. If
                            // parsing fails, idx stays -1 and the event is not stored.
                            int idx = -1;
                            try
                            {
                                idx = Convert.ToInt16(S.Substring(S.Length - 1));
                            }
                            catch
                            {
                            }

                            if (idx >= 0 && idx < PovCnt)
                            {
                                POV_Value[idx] = inputs[i].Value;
                                ok_i = true;
                            }
                            // ok_i is set for every offset with the hat prefix, even a bad index,
                            // so hat events never reach the axis lookup below.
                            ok_i = true;
                        }
                    }

                    if (!ok_i)
                    {
                        for (int A = 0; A < Axes.Length; A++)
                        {
                            // Matches the offset text against each row name. Rows that match
                            // update their bar when no switch positions are recorded.
                            if (S == Axes[A].AxesName)
                            {
                                if (Axes[A].Sw_Values == null)
                                {
                                    Axes[A].Value = inputs[i].Value;
                                    // The delegate reads A and inputs[i], which are safe because
                                    // Invoke is synchronous. The value must be within 0 to 65535
                                    // or the bar's Value setter throws.
                                    Axes[A].T_Bar.Invoke(new MethodInvoker(delegate { Axes[A].T_Bar.Value = inputs[i].Value; }));
                                    if (inputs[i].Value != 0)
                                    {
                                        Axes[A].T_Bar.Invoke(new MethodInvoker(delegate { Axes[A].T_Bar.BackColor = Color.Green; }));
                                    }

                                }
                                else
                                {
                                    // ok we have some values for sw positions
                                    bool Found = false;
                                    // Found becomes true on the first recorded position equal to
                                    // the event value.
                                    for (int s = 0; s < Axes[A].Sw_Values.Length; s++)
                                    {
                                        if (Axes[A].Sw_Values[s] == inputs[i].Value)
                                        {
                                            Found = true;
                                            break;
                                        }
                                    }
                                    // MessageBox.Show is modal, so each box stops this worker loop
                                    // until the user dismisses it.
                                    MessageBox.Show("FoundPos " + Found.ToString());
                                    if (!Found)
                                    {
                                        int[] TempArray = new int[Axes[A].Sw_Values.Length + 1];
                                        for (int s = Axes[A].Sw_Values.Length; s > 1; s--)
                                        {
                                            if (Axes[A].Sw_Values[s] < inputs[i].Value)
                                            {
                                                TempArray[s + 1] = inputs[i].Value;
                                            }
                                            else
                                            {
                                                TempArray[s + 1] = Axes[A].Sw_Values[s];
                                            }
                                        }
                                        Axes[A].Sw_Values = new int[TempArray.Length];
                                        for (int t = 0; t < TempArray.Length; t++)
                                        {
                                            Axes[A].Sw_Values[t] = TempArray[t];
                                        }
                                    }
                                    else
                                    {
                                        Axes[A].Sw_Values = new int[1];
                                        Axes[A].Sw_Values[0] = inputs[i].Value;
                                        MessageBox.Show("Axes[A].Sw_Values.Length  = " + Axes[A].Sw_Values.Length + n + " Axes[A].Sw_Values[0] = " + Axes[A].Sw_Values[0]);
                                    }


                                    // Lists the recorded positions one per line as Pos 0 : value,
                                    // Pos 1 : value, and so on.
                                    string TempString = "Switch Values: " + n;
                                    for (int Z = 0; Z < Axes[A].Sw_Values.Length; Z++)
                                    {
                                        TempString = TempString + "Pos " + Z.ToString() + " : " + Axes[A].Sw_Values[Z].ToString() + n;
                                    }

                                    MessageBox.Show(TempString);
                                }

                                // Stops after the first row whose name matches, so each event
                                // updates at most one row.
                                break;
                            }
                        }
                    }
                }
            }

            if (refresh)
            {
                // Queues a repaint. OnPaint then redraws buttons and hats from the shared arrays
                // and flushes Txt into the log.
                this.Invalidate();
            }
        }

        /// <summary>
        /// Runs on the UI thread after the loop ends. It lowers the board's open flag and calls
        /// Close again; runworker is now false, so FormClosing lets this second close go through.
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
                MainForm.isOpen_InputForm3 = false;
            }
            else if (IXNENORInputBoardNumber == 4)
            {
                MainForm.isOpen_InputForm4 = false;
            }
            else if (IXNENORInputBoardNumber == 5)
            {
                MainForm.isOpen_InputForm5 = false;
            }
            Close();
        }

        /// <summary>
        /// The first close request only stops the worker: it clears runworker and cancels the
        /// close. The form actually closes when RunWorkerCompleted calls Close with runworker
        /// already false.
        /// </summary>
        private void Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (runworker)
            {
                runworker = false;
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Lowers the board's open flag again, which is harmless after RunWorkerCompleted has
        /// already lowered it, and then disposes the form.
        /// </summary>
        private void FormInputTest_FormClosed(object sender, FormClosedEventArgs e)
        {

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
                MainForm.isOpen_InputForm3 = false;
            }
            else if (IXNENORInputBoardNumber == 4)
            {
                MainForm.isOpen_InputForm4 = false;
            }
            else if (IXNENORInputBoardNumber == 5)
            {
                MainForm.isOpen_InputForm5 = false;
            }
            Dispose();
        }

        /// <summary>
        /// Draws hats and buttons into a 1000 by 1000 bitmap and copies it onto groupBox1's surface
        /// at (0, 0), not onto the form's own paint graphics. Anything placed beyond 1000 px in
        /// either direction is cut off.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Bitmap buffer = new Bitmap(1000, 1000);
            Graphics bufferGraphics = Graphics.FromImage(buffer);





            // POV Stuff:
            for (int i = 0; i < PovCnt; i++)
            {
                // Values are hundredths of a degree, and each image covers 45 degrees centred on
                // its angle. For example, 9000 (90 degrees) falls in [6750, 11250) and draws
                // angle_90. Values of 33750 and above wrap back to angle_0, and negative values
                // draw the centred image.
                if (POV_Value[i] < 0)
                {
                    bufferGraphics.DrawImageUnscaled(POV_Off, POV_locations[i]);
                }
                else if (POV_Value[i] < 2250)
                {
                    bufferGraphics.DrawImageUnscaled(angle_0, POV_locations[i]);
                }
                else if (POV_Value[i] < 6750)
                {
                    bufferGraphics.DrawImageUnscaled(angle_45, POV_locations[i]);
                }
                else if (POV_Value[i] < 11250)
                {
                    bufferGraphics.DrawImageUnscaled(angle_90, POV_locations[i]);
                }
                else if (POV_Value[i] < 15750)
                {
                    bufferGraphics.DrawImageUnscaled(angle_135, POV_locations[i]);
                }
                else if (POV_Value[i] < 20250)
                {
                    bufferGraphics.DrawImageUnscaled(angle_180, POV_locations[i]);
                }
                else if (POV_Value[i] < 24750)
                {
                    bufferGraphics.DrawImageUnscaled(angle_225, POV_locations[i]);
                }
                else if (POV_Value[i] < 29250)
                {
                    bufferGraphics.DrawImageUnscaled(angle_270, POV_locations[i]);
                }
                else if (POV_Value[i] < 33750)
                {
                    bufferGraphics.DrawImageUnscaled(angle_315, POV_locations[i]);
                }
                else
                {
                    bufferGraphics.DrawImageUnscaled(angle_0, POV_locations[i]);
                }

            }

            // Button stuff:

            Font F = new Font("Arial", 10, FontStyle.Regular);
            SolidBrush b = new SolidBrush(Color.White);
            SolidBrush On = new SolidBrush(Color.DarkGreen);
            Pen On_p = new Pen(Brushes.Black, 1);
            SolidBrush Off = new SolidBrush(Color.Black);
            Pen Off_p = new Pen(Brushes.Gray, 1);

            // Each button is a 28 by 28 circle at its stored location: dark green with a black
            // outline when pressed, black with a grey outline when released.
            for (int i = 0; i < Buttons_On.Length; i++)
            {
                
                if (Buttons_On[i])
                {
                    bufferGraphics.FillEllipse(On, new Rectangle(Button_locations[i], new Size(28, 28)));
                    bufferGraphics.DrawEllipse(On_p, new Rectangle(Button_locations[i], new Size(28, 28)));
                }
                else
                {
                    bufferGraphics.FillEllipse(Off, new Rectangle(Button_locations[i], new Size(28, 28)));
                    bufferGraphics.DrawEllipse(Off_p, new Rectangle(Button_locations[i], new Size(28, 28)));
                }

                String drawString = (i + 1).ToString();
                SizeF stringSize = new SizeF();
                stringSize = bufferGraphics.MeasureString(drawString, F);
                // Centres the 1-based number in a 29 px span. If "12" measures 16 px wide, it is
                // drawn (29 - 16) / 2 = 6.5 px from the circle's left edge and 6 px below its top.
                float LetterX = (30 - 1) - (stringSize.Width);
                LetterX = LetterX / 2;

                bufferGraphics.DrawString((i + 1).ToString(), F, b, Button_locations[i].X + (LetterX), Button_locations[i].Y + 6);

            }
            // The group's graphics object, the bitmap and every brush, pen and font are created on
            // each paint and released here.
            Graphics g = groupBox1.CreateGraphics();
            g.DrawImage(buffer, 0, 0, buffer.Width, buffer.Height);
            g.Dispose();
            bufferGraphics.Dispose();
            buffer.Dispose();
            F.Dispose();
            b.Dispose();
            On.Dispose();
            On_p.Dispose();
            Off.Dispose();
            Off_p.Dispose();
            // Flushes the log text gathered since the last paint and empties it, so each entry is
            // appended only once.
            textBox1.AppendText(Txt);

            Txt = "";
            base.OnPaint(e);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's container owns timer1, so disposing it also disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IXNENORInputTest));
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
            // IXNENORInputTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(989, 770);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IXNENORInputTest";
            this.Text = "Deive Input Test";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormInputTest_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion        

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// DoWork is attached in InitializeComponent, and RunWorkerCompleted in the constructor.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Tick is attached in Form1_Load. The timer only waits for the form to become visible
        /// before starting the worker.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// The read-only log. Its Right and Top edges anchor the layout of the right-hand column.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Surface for the button circles, hat images and their titles. Every layout routine sizes
        /// it to fit them.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Hidden by every layout routine.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;
    }
}
