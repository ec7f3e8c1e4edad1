/*
 * Runs a pedal calibration window that steps through the throttle, brake and clutch axes, tracks
 * the lowest and highest reading of each one, and passes the results to the main form. NextAxe
 * moves to the next stage, resets the tracked range and starts a background worker. The worker
 * feeds readings into UpdateValue, which asks the UI thread to repaint the bar in
 * pictureBox_Paint. The Done button checks the sweep, stops the workers by waiting on CurrMode,
 * sends max and min for axis index RawOffset / 4, then calls NextAxe again. When a clutch is
 * connected, two more stages capture two pedal positions and store them, in order, as
 * ClutchBytePoint. Closing during a stage offers to revert through the main form; otherwise the
 * settings are saved.
 */
using SharpDX.DirectInput;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace PriveZa
{
    public class PedalCalibration : Form
    {
        #region Variables

        /// <summary>
        /// Shows which worker loop is running. Each DoWork sets it on entry and puts it back to Off
        /// on exit, and StopAllBKGWorkers spins until it changes.
        /// </summary>
        private enum Mode
        {
            Off = 0,
            EventDriven = 1,
            Polling = 2
        }
        /// <summary>
        /// The clutch sub-stage. NextAxe increments it each time the clutch is reached, so the
        /// values must stay consecutive: Off before the clutch, Off_2 for the clutch range sweep,
        /// Lo and Hi for the two captures, and anything past Hi finishes.
        /// </summary>
        private enum BytePoint
        {
            Off = -1,
            Off_2 = 0, //Warning - if changed change line in next method where we increment between stages
            Lo = 1,
            Hi = 2
        }

        private Joystick Joy;
        /// <summary>
        /// The current axis as a multiple of four: 0 throttle, 4 brake, 8 clutch. Incoming events
        /// are matched against it, and RawOffset / 4 is the axis index sent to the main form.
        /// </summary>
        private int RawOffset;
        /// <summary>
        /// The extremes of the current sweep. They stay null until the first reading, which makes
        /// paint show the prompt and Done refuse.
        /// </summary>
        private int? Hi = null;
        private int? Lo = null;

        /// <summary>
        /// The clutch bytepoints. Lo_BytePoint is set when the second capture starts, and NextAxe
        /// orders the pair at the end.
        /// </summary>
        private int? Hi_BytePoint = null;
        private int? Lo_BytePoint = null;

        private Mode CurrMode = Mode.Off;
        private BytePoint CurrBytePoint = BytePoint.Off;

        /// <summary>
        /// The last reading. The worker thread writes it, and paint and the bytepoint steps read
        /// it.
        /// </summary>
        private int Curr_val;
        /// <summary>
        /// Reads per second for polling. 1000d / 60 is about 16.7 ms, which Convert.ToInt32 rounds
        /// to a 17 ms sleep.
        /// </summary>
        private int PullRate = 60;
        /// <summary>
        /// When set, closing skips both the revert prompt and saving, and only stops the workers.
        /// </summary>
        public bool Gotdisconnected;

        /// <summary>
        /// True while a stage is open. FormClosing uses it to choose between asking to revert and
        /// saving.
        /// </summary>
        private bool inProgressCal = false;

        /// <summary>
        /// Pixels per raw unit: 470 / 65536, about 0.00717, for the designer's picture box height.
        /// </summary>
        private float PixelPerValue;
        private float HiBoarder;
        private float LoBoarder;

        private SolidBrush BackgndBrush = new SolidBrush(Color.Black);
        private SolidBrush Axe_Brush = new SolidBrush(Color.Green);
        private SolidBrush Curr_val_Brush = new SolidBrush(Color.White);
        private Font BoldArial_15 = new Font("Arial", 15, FontStyle.Bold);

        private SolidBrush Brush_Value = new SolidBrush(Color.White);

        /// <summary>
        /// The highest RawOffset to visit. 8 covers all three pedals, and a nonzero Axe in the
        /// constructor lowers it to that single axis.
        /// </summary>
        private int Stopat = 8;
        private int Step = 1;
        private Guid deviceguid;

        private Form_GamePad MainForm;

        private IContainer components = null;
        private PictureBox pictureBox;
        private Label lblHi;
        private Label lblLo;
        private Label lblAxe;
        private Label lblStage;
        private Button btnDone;
        private Label label4;
        private BackgroundWorker backgroundWorker_Pull;
        private BackgroundWorker backgroundWorker_Event;
        private Button btnCancel;
        private Label lbl_BytePoint;

        #endregion

        #region Constructor
        /// <summary>
        /// Axe 0 calibrates from the throttle onward. Axe n starts and stops at offset (n - 1) * 4,
        /// so Axe 2 gives RawOffset 4 and Stopat 4, which means the brake only.
        /// </summary>
        public PedalCalibration(Form_GamePad mainForm, Guid Devguid, int Axe, Joystick joy1)
        {
            MainForm = mainForm;

            deviceguid = Devguid;

            Joy = joy1;
            if (Axe != 0)
            {
                this.RawOffset = ((Axe - 1) * 4);
                Stopat = RawOffset;
            }

            InitializeComponent();

            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // Must come after InitializeComponent, because it reads the picture box height.
            PixelPerValue = Convert.ToSingle(pictureBox.Height / 65536d);

            //NextAxe does +4 to start at -4 per standard
            RawOffset -= 4;
            NextAxe();

            DXclass.getInput(true);
            // NextAxe closes, and so disposes, a window that has no pedal to calibrate. That
            // window never opens, so the flag stays clear.
            MainForm.isOpen_PedalCalF = !IsDisposed;

        }
        #endregion

        #region Cal Methods
        /// <summary>
        /// Starts a range sweep. It clears the extremes, sends 65535 and 0 as this axis's max and
        /// min, and marks the stage as in progress so closing asks before reverting.
        /// </summary>
        private void ResetValue()
        {
            Hi = null;
            Lo = null;
            MainForm.SendPedalCalMax(RawOffset / 4, 65535);
            MainForm.SendPedalCalMin(RawOffset / 4, 0);
            inProgressCal = true;
            pictureBox.Invalidate();
        }
        /// <summary>
        /// Starts a clutch capture. Lo and Hi are set to the full span, so the bar fills the
        /// picture and Done's checks pass without a sweep. On the second capture the workers have
        /// already been stopped, so Curr_val still holds where the pedal was when Done was clicked
        /// for the first one; that value becomes the first bytepoint.
        /// </summary>
        private void StartBytePointStage()
        {
            Lo = 0;
            Hi = 65535;

            if (CurrBytePoint == BytePoint.Hi)
            {
                Lo_BytePoint = Curr_val;
                Hi_BytePoint = Lo_BytePoint;
            }

            inProgressCal = true;
            pictureBox.Invalidate();
        }
        /// <summary>
        /// Widens the tracked range with each reading: readings of 30000, 50000 and 20000 leave Hi
        /// at 50000 and Lo at 20000. In the capture stages Hi and Lo start at 65535 and 0, so they
        /// stay put.
        /// </summary>
        private void UpdateValue(int val)
        {
            if (RawOffset<4+8)
            {
                if (Hi == null || Hi < val)
                {
                    Hi = val;
                }
                if (Lo == null || Lo > val)
                {
                    Lo = val;
                }
            }

   
            Curr_val = val;
            // The workers call this, and Mono's Invalidate is not safe from another thread, so
            // the repaint goes to the UI thread once the window has a handle.
            if (pictureBox.IsHandleCreated)
            {
                pictureBox.BeginInvoke(new MethodInvoker(pictureBox.Invalidate));
            }
        }
        #endregion

        #region DrawEvent
        /// <summary>
        /// Maps a raw value v to y = (65536 - v) * PixelPerValue, so higher readings sit nearer the
        /// top.
        /// </summary>
        private void pictureBox_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            pictureBox.BackColor = Color.Black;
            // A null value prints as an empty label.
            lblHi.Text = Hi.ToString();
            lblLo.Text = Lo.ToString();

            if (Hi == null || Lo == null)
            {
               
                g.DrawString("P\nR\nE\nS\nS\n\nP\nE\nD\nA\nL", BoldArial_15, Brush_Value, new PointF(19f, 80f));
            }
            else
            {
      
            float? f_Hi, f_Lo;

            RectangleF rectTop;
            float rectTop_H_Offset;

            RectangleF rect;
            RectangleF rect_curr_value;

            f_Hi = (Hi == null ? (int?)null : 65536-(int)Hi) * PixelPerValue;
            f_Lo = (Lo == null ? (int?)null : (int)Lo) * PixelPerValue;

            // The bar runs from Hi's y down to Lo's y. With Hi 40000 and Lo 10000, the top is
            // about 183.1 and the height is 470 - 183.1 - 71.7, about 215.2, so the bar ends near
            // 398.3, which is Lo's y.
            rect = new RectangleF(0f, f_Hi.Value, pictureBox.Width, pictureBox.Height - f_Hi.Value - f_Lo.Value);
            g.FillRectangle(Axe_Brush, rect);
                                                        
            // Shifted up one pixel so the 2 px current-value line is centred on the reading.
            rectTop_H_Offset = (65536 - Curr_val) * PixelPerValue-1;
                                                           
            rect_curr_value = new RectangleF(0, rectTop_H_Offset, pictureBox.Width, 2);
            g.FillRectangle(Curr_val_Brush, rect_curr_value);

                /*
                        Fill Bytepoint
                */
            if (RawOffset == 8 && Lo_BytePoint != null)
            {
                //Calculate Lo_BytePoint
                float Lo_curr_value_rectTop_H_Offset = (65536 - (int)Lo_BytePoint) * PixelPerValue -1;
                

                // Fills between the current reading and the first bytepoint, whichever is higher
                // on screen, so the rectangle height stays positive.
                if (rectTop_H_Offset < Lo_curr_value_rectTop_H_Offset)
                {
                    RectangleF rectBytePoint = new RectangleF(0, rectTop_H_Offset, pictureBox.Width, Lo_curr_value_rectTop_H_Offset - rectTop_H_Offset);
                    g.FillRectangle(Curr_val_Brush, rectBytePoint);
                }
                else
                {
                    RectangleF rectBytePoint = new RectangleF(0, Lo_curr_value_rectTop_H_Offset, pictureBox.Width, rectTop_H_Offset- Lo_curr_value_rectTop_H_Offset);
                    g.FillRectangle(Curr_val_Brush, rectBytePoint);
                }
            }
               
            }
        }
        #endregion

        #region Update Method
        /// <summary>
        /// Reads buffered input every 5 ms and passes on only the events for this device and the
        /// current axis offset. CurrMode must return to Off on exit, because StopAllBKGWorkers
        /// waits for that.
        /// </summary>
        private void backgroundWorker_Event_DoWork(object sender, DoWorkEventArgs e)
        {
            CurrMode = Mode.EventDriven;
            while (!backgroundWorker_Event.CancellationPending)
            {
                IList<DXclass.Event> events = DXclass.getInput(false);


                foreach (DXclass.Event ev in events)
                {

                    if (ev.GUID != deviceguid) continue;

                    if (RawOffset == ev.RawOffset)
                    {
                        UpdateValue(ev.Value);

                    }
                }

                Thread.Sleep(5);

            }
            Application.DoEvents();
            CurrMode = Mode.Off;
            Application.DoEvents();

        }


        /// <summary>
        /// Polls the joystick state at PullRate, mapping RawOffset 0, 1 and 2 to X, Y and Z. A null
        /// state skips that round.
        /// </summary>
        private void backgroundWorker_Pull_DoWork(object sender, DoWorkEventArgs e)
        {
            /* 
                In use to not get events, but we do poll the axes
            */

            CurrMode = Mode.Polling;
            DateTime keyFrame = DateTime.Now;
            DateTime now;

            while (!backgroundWorker_Pull.CancellationPending)
            {
                now = DateTime.Now;
                keyFrame = now;

                JoystickState js = DXclass.GetState(Joy);
                if (js != null)
                {
                    if (RawOffset == 0)
                    {
                        UpdateValue(js.X);
                    }
                    else if (RawOffset == 1)
                    {
                        UpdateValue(js.Y);
                    }
                    else if (RawOffset == 2)
                    {
                        UpdateValue(js.Z);
                    }
                }

                Thread.Sleep(Convert.ToInt32((1000d / PullRate)));
            }
            CurrMode = Mode.Off;

        }
        #endregion

        #region Next Axe 
        /// <summary>
        /// Adds 4 to RawOffset, then relabels and recolours the bar. The window closes past Stopat,
        /// or at offset 8 or 12 when no clutch is connected or Stopat is 4 or less. Offset 12 is
        /// folded back to 8, so the clutch repeats for each BytePoint step: range sweep, first
        /// capture, second capture, then storing the ordered pair and closing. Any stage that stays
        /// open starts the event worker, and range sweeps call ResetValue first.
        /// </summary>
        private void NextAxe()
        {
            bool closeWindow = false;

            RawOffset += 4;

            if (RawOffset > Stopat) closeWindow = true;

            if (RawOffset == 0)
            {
                lblAxe.Text = "Throttle";
                // The old brush is disposed before it is replaced, and Dispose frees whichever
                // brush is current.
                Axe_Brush.Dispose();
                Axe_Brush = new SolidBrush(Color.Green);
            }
            else if (RawOffset == 4)
            {
                lblAxe.Text = "Brake";
                Axe_Brush.Dispose();
                Axe_Brush = new SolidBrush(Color.DarkRed);
            }

            else if (RawOffset == 8 || RawOffset == 12)
            {
                if (Stopat > 4)
                {
                    if (MainForm.isClutchConnected() == false)
                    {
                        closeWindow = true;
                    }
                    else
                    {
                        RawOffset = 8;
                        CurrBytePoint++;
                        lblAxe.Text = "Clutch";
                        if (CurrBytePoint < BytePoint.Lo)
                        {
                            closeWindow = false;
                            Axe_Brush.Dispose();
                            Axe_Brush = new SolidBrush(Color.Blue);
                        }
                        else if (CurrBytePoint == BytePoint.Lo)
                        {
                            closeWindow = false;
                            lbl_BytePoint.Visible = true;
                            lblStage.Visible = true;
                            lblStage.Text = "BytePoint 1";
                            Axe_Brush.Dispose();
                            Axe_Brush = new SolidBrush(Color.Blue);
                            StartBytePointStage();
                            backgroundWorker_Event.RunWorkerAsync();
                            return;
                        }
                        else if (CurrBytePoint == BytePoint.Hi)
                        {
                            closeWindow = false;
                            lbl_BytePoint.Visible = true; 
                            lblStage.Visible = true;
                            lblStage.Text = "BytePoint 2";
                            Axe_Brush.Dispose();
                            Axe_Brush = new SolidBrush(Color.Blue);
                            StartBytePointStage();
                            backgroundWorker_Event.RunWorkerAsync();
                            return;
                        }
                        else
                        {
                            // Orders the two captured points so Lo is never above Hi. If they are
                            // equal, Hi keeps the value set in StartBytePointStage.
                            if (Curr_val > Lo_BytePoint) Hi_BytePoint = Curr_val;
                            else if (Curr_val < Lo_BytePoint)
                            {
                                Hi_BytePoint = Lo_BytePoint;
                                Lo_BytePoint = Curr_val;
                            }

                            BytePointRange b = new BytePointRange();
                            b.Lo = (int)Lo_BytePoint;
                            b.Hi = (int)Hi_BytePoint;
                            MainForm.ClutchBytePoint = b;

                            closeWindow = true;
                        }
                    }
                }
                else closeWindow = true;
            }
            else closeWindow = true;

            if (closeWindow)
            {
                Close();
                return;
            }

            ResetValue();
            backgroundWorker_Event.RunWorkerAsync();
        }
        #endregion

        #region Events
        /// <summary>
        /// Needs at least two distinct readings. The workers are stopped before anything is sent
        /// and before NextAxe restarts the event worker, because RunWorkerAsync throws if the
        /// worker is still busy.
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e)
        {

            if (Hi == null || Lo == null)
            {
                MessageBox.Show("Didn't Move Pedal!", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }
            else if (Hi == Lo)
            {
                MessageBox.Show("Didn't Move Pedal Enough!", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }

            StopAllBKGWorkers();
            Application.DoEvents();
            Thread.Sleep(10);
            Application.DoEvents();

            // Only range sweeps send max and min; the capture stages leave the axis calibration as
            // it is.
            if (CurrBytePoint < BytePoint.Lo)
            {
                MainForm.SendPedalCalMax(RawOffset / 4, (int)Hi);
                MainForm.SendPedalCalMin(RawOffset / 4, (int)Lo);
            }

            // Cleared before NextAxe. If NextAxe closes the window, FormClosing then saves rather
            // than asking to revert. ResetValue or StartBytePointStage sets it again when another stage follows.
            inProgressCal = false;

            NextAxe();


        }
        /// <summary>
        /// Requests cancellation, then pumps messages until the DoWork loop has exited and reset
        /// CurrMode, so posted repaints and the UI keep running while it waits.
        /// </summary>
        private void StopAllBKGWorkers()
        {
            if (CurrMode == Mode.EventDriven)
            {
                backgroundWorker_Event.CancelAsync();
                while (CurrMode == Mode.EventDriven)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            if (CurrMode == Mode.Polling)
            {
                backgroundWorker_Pull.CancelAsync();
                while (CurrMode == Mode.Polling)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
        }
        /// <summary>
        /// Runs for Done's final close, for Cancel and for the title-bar close. Answering No
        /// cancels the close and keeps the current stage running.
        /// </summary>
        private void PedalCalibration_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Gotdisconnected == true)
            {
                StopAllBKGWorkers();
                return;
            }

            if (inProgressCal == true)
            {
                if (MessageBox.Show("Cancel Calibration and revert to previous values?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    StopAllBKGWorkers();
                    MainForm.ReConnectPedals();
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                StopAllBKGWorkers();
                MainForm.SavePedalSettings();
            }
        }
        /// <summary>
        /// Tells the main form that the window is gone, so it can be opened again.
        /// </summary>
        private void PedalCalibration_FormClosed(object sender, FormClosedEventArgs e)
        {
            MainForm.isOpen_PedalCalF = false;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Besides the designer components, frees the brushes and the font that the class creates
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                BackgndBrush.Dispose();
                Axe_Brush.Dispose();
                Curr_val_Brush.Dispose();
                BoldArial_15.Dispose();
                Brush_Value.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lbl_BytePoint sits in the same spot as label4 and is added to Controls first, which puts
        /// it in front when NextAxe shows it. Both workers enable cancellation, which CancelAsync
        /// requires.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PedalCalibration));
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.lblHi = new System.Windows.Forms.Label();
            this.lblLo = new System.Windows.Forms.Label();
            this.lblAxe = new System.Windows.Forms.Label();
            this.lblStage = new System.Windows.Forms.Label();
            this.btnDone = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.backgroundWorker_Pull = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker_Event = new System.ComponentModel.BackgroundWorker();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbl_BytePoint = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.Color.Silver;
            this.pictureBox.Location = new System.Drawing.Point(21, 22);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(60, 470);
            this.pictureBox.TabIndex = 3;
            this.pictureBox.TabStop = false;
            this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
            // 
            // lblHi
            // 
            this.lblHi.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHi.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblHi.Location = new System.Drawing.Point(97, 22);
            this.lblHi.Name = "lblHi";
            this.lblHi.Size = new System.Drawing.Size(63, 23);
            this.lblHi.TabIndex = 6;
            this.lblHi.Text = "Null";
            this.lblHi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLo
            // 
            this.lblLo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLo.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblLo.Location = new System.Drawing.Point(97, 469);
            this.lblLo.Name = "lblLo";
            this.lblLo.Size = new System.Drawing.Size(63, 23);
            this.lblLo.TabIndex = 7;
            this.lblLo.Text = "Null";
            this.lblLo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAxe
            // 
            this.lblAxe.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAxe.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblAxe.Location = new System.Drawing.Point(95, 154);
            this.lblAxe.Name = "lblAxe";
            this.lblAxe.Size = new System.Drawing.Size(130, 23);
            this.lblAxe.TabIndex = 8;
            this.lblAxe.Text = "Throttle";
            this.lblAxe.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStage
            // 
            this.lblStage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStage.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblStage.Location = new System.Drawing.Point(95, 202);
            this.lblStage.Name = "lblStage";
            this.lblStage.Size = new System.Drawing.Size(130, 23);
            this.lblStage.TabIndex = 9;
            this.lblStage.Text = "Bytepoint 1";
            this.lblStage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblStage.Visible = false;
            // 
            // btnDone
            // 
            this.btnDone.AutoSize = true;
            this.btnDone.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnDone.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDone.ForeColor = System.Drawing.Color.White;
            this.btnDone.Location = new System.Drawing.Point(111, 319);
            this.btnDone.Margin = new System.Windows.Forms.Padding(2);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(98, 27);
            this.btnDone.TabIndex = 16;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = false;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Gainsboro;
            this.label4.Location = new System.Drawing.Point(92, 242);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(133, 51);
            this.label4.TabIndex = 17;
            this.label4.Text = "1. Fully Press Pedal\r\n2. Release Pedal\r\n3. Click Done";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // backgroundWorker_Pull
            // 
            this.backgroundWorker_Pull.WorkerSupportsCancellation = true;
            this.backgroundWorker_Pull.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_Pull_DoWork);
            // 
            // backgroundWorker_Event
            // 
            this.backgroundWorker_Event.WorkerSupportsCancellation = true;
            this.backgroundWorker_Event.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_Event_DoWork);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(111, 424);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(98, 27);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbl_BytePoint
            // 
            this.lbl_BytePoint.AutoSize = true;
            this.lbl_BytePoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_BytePoint.ForeColor = System.Drawing.Color.Gainsboro;
            this.lbl_BytePoint.Location = new System.Drawing.Point(92, 242);
            this.lbl_BytePoint.Name = "lbl_BytePoint";
            this.lbl_BytePoint.Size = new System.Drawing.Size(142, 51);
            this.lbl_BytePoint.TabIndex = 19;
            this.lbl_BytePoint.Text = "1. Move Clutch-Pedal\r\nto Physical Bytepoint\r\n2. Click Done\r\n";
            this.lbl_BytePoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_BytePoint.Visible = false;
            // 
            // PedalCalibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(249, 514);
            this.Controls.Add(this.lbl_BytePoint);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.lblStage);
            this.Controls.Add(this.lblAxe);
            this.Controls.Add(this.lblLo);
            this.Controls.Add(this.lblHi);
            this.Controls.Add(this.pictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PedalCalibration";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Pedal Calibration";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PedalCalibration_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PedalCalibration_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
       #region Combobox class
    /// <summary>
        /// inspired by http://stackoverflow.com/questions/6165878/make-the-args-of-a-combo-box-string-and-args-of-the-selection-change-event-two
        /// </summary>
        public struct ComboboxItem
        {
            public string text { get; set; }
            public int Value { get; set; }
            /// <summary>
            /// Returns text, which a ComboBox shows for the item, while Value carries the number to
            /// read back.
            /// </summary>
            public override string ToString()
            {
                return text;
            }
        }
    #endregion
}
