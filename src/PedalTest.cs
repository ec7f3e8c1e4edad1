/*
 * Shows the live position of three pedal axes of one DirectInput device as vertical bars and raw
 * numbers, and can log them to CSV files in numbered chunks. A background worker feeds both the
 * display and the log buffers, either by reading queued input events (event mode) or by sampling
 * the joystick state at a chosen rate (polling mode). The mode radio buttons stop one worker
 * before they start the other, and CurrMode records which worker is running. The axis checkboxes
 * build RawOffsets (0, 4, 8 for X, Y, Z), which picks what is shown and logged, and the owning
 * Form_GamePad supplies per-axis calibration at index RawOffset / 4. Starting a log sets
 * isWriting2File, the worker flushes a file whenever its buffer passes LinesPerFile, and stopping
 * is a handshake through StopWriting in which the worker writes the rest before the UI thread goes
 * on.
 */
using SharpDX.DirectInput;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace PriveZa
{
    public partial class PedalTest : Form
    {
        /// <summary>
        /// Drawing resources are created once per form and reused by every paint call; black fills
        /// the unpressed part of each bar and white draws the values and the clutch markers.
        /// </summary>
        Brush BackgndBrush = new SolidBrush(Color.Black);
        Brush Brush_Throttle = new SolidBrush(Color.Green);
        Brush Brush_Brake = new SolidBrush(Color.DarkRed);
        Brush Brush_Clutch = new SolidBrush(Color.Blue);
        Font BoldArial_15 = new Font("Arial", 15, FontStyle.Bold);
        Brush Brush_Value = new SolidBrush(Color.White);
        /// <summary>
        /// Two-pixel white bars that mark the main form's clutch Hi and Lo points on the clutch
        /// bar. They are placed once in the constructor and keep their default value when there are
        /// no points.
        /// </summary>
        RectangleF Hi_ByteRect;
        RectangleF Lo_ByteRect;
        /// <summary>
        /// Where the clutch percentage text is drawn, chosen in the constructor so that the text
        /// avoids the marker bars.
        /// </summary>
        PointF ClutchTextPoint;

        /// <summary>
        /// Set and cleared from outside through Disconnected and Reconnected; while it is set,
        /// every bar shows the not-connected text instead of a value.
        /// </summary>
        bool disconnected;
        /// <summary>
        /// Copy of the main form's clutch state, refreshed by timer1_Tick; the clutch bar shows the
        /// not-connected text while it is false.
        /// </summary>
        bool isClutchConnected;
        /// <summary>
        /// True while a log session runs. It is set on the UI thread by StartEventWriting or
        /// StartPullWriting and cleared by the worker when it finishes the stop handshake.
        /// </summary>
        bool isWriting2File = false;
        /// <summary>
        /// Raised by the UI thread to ask the worker to flush and end the session; the worker
        /// lowers it as its last step, which releases the waiting UI thread.
        /// </summary>
        bool StopWriting = false;
        /// <summary>
        /// Set once a failed write has been reported, so a writing session shows one message.
        /// </summary>
        bool SaveErrorShown = false;

        /// <summary>
        /// Latest raw axis values (0 to 65535) and the same values divided by 65535. The worker
        /// writes them and the paint handlers read them; for example, 32768 gives about 0.5.
        /// </summary>
        int CurrThrottleVal;
        int CurrBrakeVal;
        int CurrClutchVal;
        double CurrThrottlePercent;
        double CurrBrakePercent;
        double CurrClutchPercent;

        /// <summary>
        /// Selected axis offsets in the fixed order 0, 4, 8 (X throttle, Y brake, Z clutch). The
        /// array is empty until the constructor ticks the checkboxes, and AxesChanging replaces it
        /// as a whole.
        /// </summary>
        int[] RawOffsets = new int[] { };

        /// <summary>
        /// Rows buffered before a file is written; the constructor's combo selection replaces this
        /// default with the last list entry, 20000.
        /// </summary>
        int LinesPerFile = 100;
        /// <summary>
        /// The chosen folder and the time-stamped session name; each session writes its files into
        /// the subfolder SaveName under ParentDir.
        /// </summary>
        string ParentDir = "";
        string SaveName = "";
        /// <summary>
        /// Number of the next file in the session, used as the five-digit prefix of its name; it is
        /// reset to zero when a session starts.
        /// </summary>
        int incrementNumber = 0;

        /// <summary>
        /// Parallel arrays: idxSeperator picks the separator string and matches the combo entry
        /// with the same index, so the default 1 is the semicolon.
        /// </summary>
        string[] SeperatorArr = new string[] { ",", ";" };
        string[] SeperatorDisplayArr = new string[] { "Comma", "Semicolon" };
        int idxSeperator = 1;
        Mode CurrMode = Mode.Off;

        /// <summary>
        /// Buffers for the two modes. Event mode keeps structured events and formats them at write
        /// time, while polling keeps finished CSV rows.
        /// </summary>
        List<CSV_Event> csv_events = new List<CSV_Event>();
        List<string> Pullevents = new List<string>();
        /// <summary>
        /// Samples per second in polling mode; the default matches the combo entry selected in the
        /// constructor.
        /// </summary>
        int PullRate = 60;

        /// <summary>
        /// The device read in polling mode, and the device id that filters the event stream in
        /// event mode; a null Joy keeps both workers from starting.
        /// </summary>
        Joystick Joy;
        Guid deviceguid;

        /// <summary>
        /// Owner form. It supplies axis calibration, clutch marker points and the clutch connection
        /// state, and this form tells it when it opens and closes.
        /// </summary>
        Form_GamePad MainForm;
        public PedalTest(Form_GamePad mainForm, Guid Devguid, Joystick joy1)
        {
            MainForm = mainForm;
            deviceguid = Devguid;
            Joy = joy1;

            // InitializeComponent wires the combo and checkbox handlers, so each selection made
            // below also runs a handler and sets PullRate, LinesPerFile, idxSeperator or
            // RawOffsets.
            InitializeComponent();

            // Poll rates step by 1 up to 5, by 5 up to 30 and then by 10. That gives 1, 2, 3, 4,
            // 5, 10, 15, 20, 25, 30, 40, 50, 60, 70, and the loop ends when i reaches 80.
            int i = 1;
            while (i < 71)
            {
                var EachItem = new ComboboxItem();
                EachItem.Value = i;
                EachItem.text = i.ToString();
                comboBoxPollrate.Items.Add(EachItem);
                if (i < 5)
                {
                    i++;
                }
                else if (i < 30)
                {
                    i += 5;
                }
                else
                {
                    i += 10;
                }
            }
            // Index 12 is 60 per second, the same as the PullRate default.
            comboBoxPollrate.SelectedIndex = 12;

            // Line counts step by 50 up to 500, by 100 up to 1000, by 1000 up to 5000 and then by
            // 5000, so the list runs 50 ... 500, 600 ... 1000, 2000 ... 5000, 10000, 15000, 20000.
            i = 50;
            while (i < 20001)
            {
                var EachItem = new ComboboxItem();
                EachItem.Value = i;
                EachItem.text = i.ToString();
                comboBoxLines.Items.Add(EachItem);
                if (i < 500)
                {
                    i += 50;
                }
                else if (i < 1000)
                {
                    i += 100;
                }
                else if (i < 5000)
                {
                    i += 1000;
                }
                else
                {
                    i += 5000;
                }
            }
            // Selecting the last entry sets LinesPerFile to 20000 through the combo handler.
            comboBoxLines.SelectedIndex = comboBoxLines.Items.Count - 1;

            for (int j = 0; j < SeperatorDisplayArr.Length; j++)
            {
                var EachItem = new ComboboxItem();
                EachItem.Value = j;
                EachItem.text = SeperatorDisplayArr[j];
                comboBoxSeperator.Items.Add(EachItem);
            }
            // Semicolon, which matches the initial idxSeperator.
            comboBoxSeperator.SelectedIndex = 1;

            // These styles apply to the form's own painting; the picture boxes and labels keep
            // their own control styles.
            SetStyle
                (  ControlStyles.UserPaint
                 | ControlStyles.AllPaintingInWmPaint
                 | ControlStyles.DoubleBuffer
                , true);

            // Each box starts unchecked, so each assignment fires AxesChanging; after the third
            // one RawOffsets is {0, 4, 8}.
            checkBoxThrottle.Checked = true;
            checkBoxBrake.Checked = true;
            checkBoxClutch.Checked = true;
            checkBoxClutchEnabled.Checked = true;

            // This runs radioButtonEvent_CheckedChanged, which starts the event worker, or falls
            // back to the Off button when there is no device.
            radioButtonEvent.Checked = true;

            // Maps the clutch points from the 0..65535 axis range onto the bar, with 65535 at the
            // top. At the designer height of 470, a point at 32768 lands at (65535 - 32768) * 470
            // / 65536 - 1, about y 234, and its bar is 2 pixels tall.
            if (MainForm.ClutchBytePoint != null)
            {
                double factor = ((double)pictureBoxClutch.Height) / 65536;
                Hi_ByteRect = new RectangleF(0, Convert.ToSingle((0xffff - MainForm.ClutchBytePoint.Hi) * factor) - 1, pictureBoxClutch.Width, 2);
                Lo_ByteRect = new RectangleF(0, Convert.ToSingle((0xffff - MainForm.ClutchBytePoint.Lo) * factor) - 1, pictureBoxClutch.Width, 2);

                // The text goes 23 pixels above the Hi marker when there is room above it.
                // Otherwise it goes just under Hi if Lo is more than 30 pixels lower, and else
                // under Lo.
                if (Hi_ByteRect.Y > 25)
                {
                    ClutchTextPoint = new PointF(1, Hi_ByteRect.Y - 23);
                }
                else if (Lo_ByteRect.Y > Hi_ByteRect.Y + 30)
                {
                    ClutchTextPoint = new PointF(1, Hi_ByteRect.Y + 4);
                }
                else
                {
                    ClutchTextPoint = new PointF(1, Lo_ByteRect.Y + 4);
                }
            }
            else
            {
                // Without marker points, the text sits mid-bar like the other two axes.
                ClutchTextPoint = new PointF(1, pictureBoxClutch.Height / 2);
            }

            // Starts the 500 ms poll of the clutch connection state.
            timer1.Start();

            // Cleared again in PedalTest_FormClosed.
            MainForm.isOpen_PedalTestForm = true;
        }

        /// <summary>
        /// Returns isWriting2File, which stays true until the worker has finished the stop
        /// handshake.
        /// </summary>
        public bool isWriting()
        {
            if (isWriting2File)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Only records the state and queues repaints; the paint handlers draw the not-connected
        /// text.
        /// </summary>
        public void Disconnected()
        {
            disconnected = true;
            pictureBoxThrottle.Invalidate();
            pictureBoxBrake.Invalidate();
            pictureBoxClutch.Invalidate();
        }

        public void Reconnected()
        {
            disconnected = false;
            pictureBoxThrottle.Invalidate();
            pictureBoxBrake.Invalidate();
            pictureBoxClutch.Invalidate();
        }

        /// <summary>
        /// The workers repaint through the UI thread, since Mono's Invalidate is not safe from
        /// another thread. BeginInvoke does not wait, because Stop Writing blocks the UI thread
        /// until the worker answers. Before Show() creates the handle there is nothing to repaint.
        /// </summary>
        private void InvalidateFromWorker(Control control)
        {
            if (control.IsHandleCreated)
            {
                control.BeginInvoke(new MethodInvoker(control.Invalidate));
            }
        }

        private void backgroundWorker_Event_DoWork(object sender, DoWorkEventArgs e)
        {
            // CurrMode is set on the worker thread itself, so the UI loops that wait on it see the
            // worker actually running and, at the end, actually finished.
            CurrMode = Mode.EventDriven;

            while (!backgroundWorker_Event.CancellationPending)
            {
                // Null means this pass saw no event for that axis. Only the last event per axis in
                // a batch sets the displayed value.
                int? ThrottleVal = null;
                int? BrakeVal = null;
                int? ClutchVal = null;
                foreach (DXclass.Event btnEvent in DXclass.getInput(false))
                {
                    // Events from other devices, and from axes not in RawOffsets, are skipped for
                    // both display and logging.
                    if ((btnEvent.GUID == deviceguid) && RawOffsets.Contains(btnEvent.RawOffset))
                    {
                        // Every accepted event is buffered while writing, not only the last one
                        // per axis, so the log keeps each change.
                        if (isWriting2File)
                        {
                            // Offsets 0, 4 and 8 divided by 4 give AxeProperties index 0, 1 and 2.
                            // The usable window runs from the calibrated low plus the low dead
                            // zone to the calibrated high minus the high dead zone.
                            int Hi = MainForm.AxeProperties[btnEvent.RawOffset / 4].CalHi - MainForm.AxeProperties[btnEvent.RawOffset / 4].DeadZoneHi;
                            int Lo = MainForm.AxeProperties[btnEvent.RawOffset / 4].CalLo + MainForm.AxeProperties[btnEvent.RawOffset / 4].DeadZoneLo;

                            // Scales the raw 0..65535 value into that window. With Lo 1000 and Hi
                            // 64535, a raw 65535 gives 64535 and a raw 0 gives 1000.
                            var wind_percent = Convert.ToSingle(((double)btnEvent.Value) / 65535) * (Hi - Lo) + Lo;

                            var Event = new CSV_Event();
                            Event.RawOffset = btnEvent.RawOffset;
                            // The device timestamp is stored unchanged; the Diff_TS column is
                            // derived from it at write time.
                            Event.Timestamp = btnEvent.Timestamp;
                            Event.Value = btnEvent.Value;
                            // Dividing by 655.35 turns the 0..65535 scale into 0..100, so 64535
                            // becomes about 98.47 and 1000 about 1.53.
                            Event.Percent = Convert.ToSingle(wind_percent / 655.35);
                            csv_events.Add(Event);
                        }

                        // Offsets 0, 4 and 8 are the X, Y and Z axes, shown as throttle, brake and
                        // clutch.
                        if (btnEvent.RawOffset == 0)
                        {
                            ThrottleVal = btnEvent.Value;
                        }
                        else if (btnEvent.RawOffset == 0x4)
                        {
                            BrakeVal = btnEvent.Value;
                        }
                        else if (btnEvent.RawOffset == 0x8)
                        {
                            ClutchVal = btnEvent.Value;
                        }
                    }
                }

                // The fraction is recomputed and the bar repainted only when the value changed, so
                // a burst of identical events does not queue repaints.
                if (ThrottleVal != null)
                {
                    if (ThrottleVal != CurrThrottleVal)
                    {
                        CurrThrottleVal = (int)ThrottleVal;
                        CurrThrottlePercent = ((double)CurrThrottleVal / 65535);

                        InvalidateFromWorker(pictureBoxThrottle);
                        InvalidateFromWorker(labelThrottle);
                    }
                }
                if (BrakeVal != null)
                {
                    if (BrakeVal != CurrBrakeVal)
                    {
                        CurrBrakeVal = (int)BrakeVal;
                        CurrBrakePercent = ((double)CurrBrakeVal / 65535);

                        InvalidateFromWorker(pictureBoxBrake);
                        InvalidateFromWorker(labelBrake);
                    }
                }
                if (ClutchVal != null)
                {
                    if (ClutchVal != CurrClutchVal)
                    {
                        CurrClutchVal = (int)ClutchVal;
                        CurrClutchPercent = ((double)CurrClutchVal / 65535);

                        InvalidateFromWorker(pictureBoxClutch);
                        InvalidateFromWorker(labelClutch);
                    }
                }

                // A file is written only once the buffer holds more than LinesPerFile rows, and
                // one pass can add several events, so a full file has at least LinesPerFile + 1
                // rows. StopWriting forces the last partial buffer out before the flag is
                // cleared.
                if (csv_events.Count > LinesPerFile || StopWriting)
                {
                    try
                    {
                        // An exception from creating the folder or opening the file skips the
                        // counter increment and the buffer clear at the end of CSVWriteEvents_New.
                        CSVWriteEvents_New();
                    }
                    catch (Exception ex)
                    {
                        // The rows are kept for a later pass, as when the folder is missing.
                        ShowSaveError(ex.Message);
                    }
                    if (StopWriting)
                    {
                        // Writing ends here, so no event is buffered after the last file, and
                        // rows that could not be written are not carried into the next session.
                        isWriting2File = false;
                        csv_events.Clear();
                        SaveErrorShown = false;
                        StopWriting = false;
                    }
                }
                else
                {
                    // The sleep applies only on passes that did not flush, so a pending stop is
                    // handled on the very next pass.
                    Thread.Sleep(5);
                }
            }

            // Reached after CancelAsync; this is the state the UI waiting loops watch for.
            CurrMode = Mode.Off;
        }

        private void backgroundWorker_Pull_DoWork(object sender, DoWorkEventArgs e)
        {
            CurrMode = Mode.Polling;
            // Tracks the rate of the rows being logged, and a marker row with the new rate is
            // logged when it differs. lastPullRate is only updated while writing, so a rate
            // changed outside a session is logged on the first pass of the next one.
            int lastPullRate = PullRate;
            string add_term;

            DateTime lastCycle = DateTime.Now;
            TimeSpan CycleDiff = DateTime.Now - lastCycle;

            while (!backgroundWorker_Pull.CancellationPending)
            {
                if (PullRate != lastPullRate && isWriting2File)
                {
                    Pullevents.Add("PullRate" + SeperatorArr[idxSeperator] + PullRate.ToString() + "/sec" + SeperatorArr[idxSeperator]);
                    lastPullRate = PullRate;
                }

                // Time since the previous pass started, which includes that pass's work and sleep.
                // At 60 per second it is about 17 ms, and on the first pass it is near zero.
                CycleDiff = DateTime.Now - lastCycle;
                lastCycle = DateTime.Now;
                add_term = "";

                // A null state is logged as an Error row with only the time column, and the
                // display keeps its last values.
                JoystickState JoyState = DXclass.GetState(Joy);
                if (JoyState == null)
                {
                    if (isWriting2File)
                    {
                        Pullevents.Add(Convert.ToInt64(CycleDiff.TotalMilliseconds).ToString() + SeperatorArr[idxSeperator] + "Error" + SeperatorArr[idxSeperator]);
                    }
                }
                else
                {
                    // Axes are appended in the fixed order X, Y, Z, the same order that
                    // CSVWritePulls uses for the column header.
                    if (RawOffsets.Contains(0))
                    {
                        // Unlike event mode, every pass refreshes the value and queues repaints,
                        // even when nothing changed.
                        CurrThrottleVal = JoyState.X;
                        CurrThrottlePercent = ((double)CurrThrottleVal / 65535);
                        if (isWriting2File)
                        {
                            add_term += CurrThrottleVal.ToString() + SeperatorArr[idxSeperator];
                            // Each axis gets three columns: the raw value, raw / 65535 as a
                            // percent, and the value mapped into the calibrated window divided by
                            // 655.35. InvariantCulture keeps the decimal mark a dot whatever the
                            // system culture is.
                            add_term += Convert.ToSingle(CurrThrottlePercent * 100).ToString(CultureInfo.InvariantCulture) + SeperatorArr[idxSeperator];

                            int Hi = MainForm.AxeProperties[0].CalHi - MainForm.AxeProperties[0].DeadZoneHi;
                            int Lo = MainForm.AxeProperties[0].CalLo + MainForm.AxeProperties[0].DeadZoneLo;

                            var wind_percent = Convert.ToSingle(CurrThrottlePercent) * (Hi - Lo) + Lo;

                            add_term += Convert.ToSingle(wind_percent / 655.35).ToString(CultureInfo.InvariantCulture) + SeperatorArr[idxSeperator];
                        }

                        InvalidateFromWorker(pictureBoxThrottle);
                        InvalidateFromWorker(labelThrottle);
                    }
                    if (RawOffsets.Contains(0x4))
                    {
                        CurrBrakeVal = JoyState.Y;
                        CurrBrakePercent = ((double)CurrBrakeVal / 65535);
                        if (isWriting2File)
                        {
                            add_term += CurrBrakeVal.ToString() + SeperatorArr[idxSeperator];
                            add_term += Convert.ToSingle(CurrBrakePercent * 100).ToString(CultureInfo.InvariantCulture) + SeperatorArr[idxSeperator];

                            int Hi = MainForm.AxeProperties[1].CalHi - MainForm.AxeProperties[1].DeadZoneHi;
                            int Lo = MainForm.AxeProperties[1].CalLo + MainForm.AxeProperties[1].DeadZoneLo;

                            var wind_percent = Convert.ToSingle(CurrBrakePercent) * (Hi - Lo) + Lo;

                            add_term += Convert.ToSingle(wind_percent / 655.35).ToString(CultureInfo.InvariantCulture) + SeperatorArr[idxSeperator];
                        }

                        InvalidateFromWorker(pictureBoxBrake);
                        InvalidateFromWorker(labelBrake);
                    }
                    if (RawOffsets.Contains(0x8))
                    {
                        CurrClutchVal = JoyState.Z;
                        CurrClutchPercent = ((double)CurrClutchVal / 65535);
                        if (isWriting2File)
                        {
                            add_term += CurrClutchVal.ToString() + SeperatorArr[idxSeperator];
                            add_term += Convert.ToSingle(CurrClutchPercent * 100).ToString(CultureInfo.InvariantCulture) + SeperatorArr[idxSeperator];

                            int Hi = MainForm.AxeProperties[2].CalHi - MainForm.AxeProperties[2].DeadZoneHi;
                            int Lo = MainForm.AxeProperties[2].CalLo + MainForm.AxeProperties[2].DeadZoneLo;

                            var wind_percent = Convert.ToSingle(CurrClutchPercent) * (Hi - Lo) + Lo;

                            add_term += Convert.ToSingle(wind_percent / 655.35).ToString(CultureInfo.InvariantCulture) + SeperatorArr[idxSeperator];
                        }

                        InvalidateFromWorker(pictureBoxClutch);
                        InvalidateFromWorker(labelClutch);
                    }
                    if (isWriting2File)
                    {
                        // A row holds the whole milliseconds of CycleDiff, then the axis columns,
                        // and each cell ends in a separator.
                        Pullevents.Add(Convert.ToInt64(CycleDiff.TotalMilliseconds).ToString() + SeperatorArr[idxSeperator] + add_term);
                    }
                }

                // Same flush and stop handshake as the event worker: a failed write keeps the rows
                // for a later pass, and a stop ends the session and drops anything left over.
                if (Pullevents.Count > LinesPerFile || StopWriting)
                {
                    try
                    {
                        CSVWritePulls();
                    }
                    catch (Exception ex)
                    {
                        ShowSaveError(ex.Message);
                    }
                    if (StopWriting)
                    {
                        isWriting2File = false;
                        Pullevents.Clear();
                        SaveErrorShown = false;
                        StopWriting = false;
                    }
                }

                // 1000 / PullRate, rounded to whole milliseconds: for example 17 ms at 60 per
                // second and 1000 ms at 1. The real period is this plus the pass's own work, which
                // CycleDiff records.
                Thread.Sleep(Convert.ToInt32(1000.0 / PullRate));
            }
            CurrMode = Mode.Off;
        }

        private void pictureBoxThrottle_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // The not-connected text replaces the bar, and the box background is also set to
            // black.
            if (disconnected)
            {
                pictureBoxThrottle.BackColor = Color.Black;
                g.DrawString("N\nO\nT\n\nC\nO\nN\nN\nE\nC\nT\nE\nD", BoldArial_15, Brush_Value, new PointF(19, 80));
            }
            else
            {
                // The filled height is the bar height times the fraction, drawn from the bottom.
                // At 470 pixels and 0.5, the lower 235 pixels are filled and the upper 235 stay
                // black.
                int sizeRedBackground = (int)(pictureBoxThrottle.Height * CurrThrottlePercent);
                int sizeBlackBackground = pictureBoxThrottle.Height - sizeRedBackground;
                Rectangle rect1 = new Rectangle(0, 0, pictureBoxThrottle.Width, sizeBlackBackground);
                Rectangle rect2 = new Rectangle(0, sizeBlackBackground, pictureBoxThrottle.Width, sizeRedBackground);

                g.FillRectangle(BackgndBrush, rect1);
                g.FillRectangle(Brush_Throttle, rect2);
                // Format 00.0# gives at least two integer digits and one or two decimals; for
                // example, 5.5 shows as 05.5 and 12.25 as 12.25.
                g.DrawString((CurrThrottlePercent * 100).ToString("00.0#"), BoldArial_15, Brush_Value, new PointF(1, pictureBoxThrottle.Height / 2));
            }
        }

        private void pictureBoxBrake_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            if (disconnected)
            {
                pictureBoxBrake.BackColor = Color.Black;
                g.DrawString("N\nO\nT\n\nC\nO\nN\nN\nE\nC\nT\nE\nD", BoldArial_15, Brush_Value, new PointF(19, 80));
            }
            else
            {
                int sizeRedBackground = (int)(pictureBoxBrake.Height * CurrBrakePercent);
                int sizeBlackBackground = pictureBoxBrake.Height - sizeRedBackground;
                Rectangle rect1 = new Rectangle(0, 0, pictureBoxBrake.Width, sizeBlackBackground);
                Rectangle rect2 = new Rectangle(0, sizeBlackBackground, pictureBoxBrake.Width, sizeRedBackground);

                g.FillRectangle(BackgndBrush, rect1);
                g.FillRectangle(Brush_Brake, rect2);
                g.DrawString((CurrBrakePercent * 100).ToString("00.0#"), BoldArial_15, Brush_Value, new PointF(1, pictureBoxBrake.Height / 2));
            }
        }

        private void pictureBoxClutch_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // The clutch bar is also blanked when the main form reports no clutch, as tracked by
            // timer1_Tick.
            if (!isClutchConnected || disconnected)
            {
                pictureBoxClutch.BackColor = Color.Black;
                g.DrawString("N\nO\nT\n\nC\nO\nN\nN\nE\nC\nT\nE\nD", BoldArial_15, Brush_Value, new PointF(19, 80));
            }
            else
            {
                int sizeBlueBackground = (int)(pictureBoxClutch.Height * CurrClutchPercent);
                int sizeBlackBackground = pictureBoxClutch.Height - sizeBlueBackground;
                Rectangle rect1 = new Rectangle(0, 0, pictureBoxClutch.Width, sizeBlackBackground);
                Rectangle rect2 = new Rectangle(0, sizeBlackBackground, pictureBoxClutch.Width, sizeBlueBackground);

                g.FillRectangle(BackgndBrush, rect1);
                g.FillRectangle(Brush_Clutch, rect2);

                // The markers are drawn over the fill so that they stay visible at any clutch
                // position.
                g.FillRectangle(Brush_Value, Hi_ByteRect);
                g.FillRectangle(Brush_Value, Lo_ByteRect);
                g.DrawString((CurrClutchPercent * 100).ToString("00.0#"), BoldArial_15, Brush_Value, ClutchTextPoint);
            }

        }

        private void labelThrottle_Paint(object sender, PaintEventArgs e)
        {
            // Each label takes its text from the current raw value when it repaints, so the worker
            // only has to invalidate it.
            labelThrottle.Text = CurrThrottleVal.ToString();
        }

        private void labelBrake_Paint(object sender, PaintEventArgs e)
        {
            labelBrake.Text = CurrBrakeVal.ToString();
        }

        private void labelClutch_Paint(object sender, PaintEventArgs e)
        {
            labelClutch.Text = CurrClutchVal.ToString();
        }

        private void button18_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.Description = "Select Saving Directory";
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    string sDirectory = fbd.SelectedPath;
                }
                else
                {
                    MessageBox.Show("No Directory Selected!");
                }
            }
        }

        private void radioButtonOff_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonOff.Checked)
            {
                // Cancels the running worker and waits until it reports Off. DoEvents keeps the
                // form responsive meanwhile and runs the repaints the worker queued with
                // BeginInvoke.
                while (CurrMode == Mode.Polling)
                {
                    backgroundWorker_Pull.CancelAsync();
                    Application.DoEvents();
                    Thread.Sleep(1);
                }
                while (CurrMode == Mode.EventDriven)
                {
                    backgroundWorker_Event.CancelAsync();
                    Application.DoEvents();
                    Thread.Sleep(1);
                }
            }
        }

        private void radioButtonEvent_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonEvent.Checked)
            {
                // Switching from polling first stops the polling worker, so the two never run
                // together.
                while (CurrMode == Mode.Polling)
                {
                    backgroundWorker_Pull.CancelAsync();
                    Application.DoEvents();
                    Thread.Sleep(1);
                }

                // A worker starts only from Off, and event mode also needs a device. Without one,
                // the Off button is selected instead.
                if (CurrMode == Mode.Off)
                {
                    if (Joy != null)
                    {
                        backgroundWorker_Event.RunWorkerAsync();

                        // The rate combo matters only in polling mode.
                        comboBoxPollrate.Enabled = false;
                        labelPullRate.Enabled = false;
                    }
                    else
                    {
                        radioButtonEvent.Checked = false;
                        radioButtonOff.Checked = true;
                    }
                }
            }
        }

        private void radioButtonPolling_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonPulling.Checked)
            {
                while (CurrMode == Mode.EventDriven)
                {
                    backgroundWorker_Event.CancelAsync();
                    Application.DoEvents();
                    Thread.Sleep(1);
                }

                if (CurrMode == Mode.Off)
                {
                    if (Joy != null)
                    {
                        backgroundWorker_Pull.RunWorkerAsync();

                        // Rate changes made here reach the worker on its next pass.
                        comboBoxPollrate.Enabled = true;
                        labelPullRate.Enabled = true;
                    }
                    else
                    {
                        radioButtonPulling.Checked = false;
                        radioButtonOff.Checked = true;
                    }
                }
            }
        }

        private void comboBoxPollrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = comboBoxPollrate.SelectedItem;
            if (item != null)
            {
                // The polling worker reads PullRate on every pass, so a new selection takes effect
                // at its next sleep.
                PullRate = ((ComboboxItem)item).Value;
            }
        }

        private void buttonStartWriting_Click(object sender, EventArgs e)
        {
            // The button text doubles as the state: Start Writing means that no session is
            // running.
            if (buttonStartWriting.Text == "Start Writing")
            {
                // With no axis ticked there would be no data columns, so the session is refused.
                if (!(RawOffsets.Length > 0))
                {
                    MessageBox.Show("Nothing Selected!");
                    return;
                }
                // Nothing starts when the mode is Off, since no worker would fill the buffers.
                if (CurrMode == Mode.EventDriven)
                {
                    if (StartEventWriting())
                    {
                        buttonStartWriting.Text = "Stop Writing";

                        // While writing, the mode, the axis set and the separator are locked,
                        // because they decide the file's columns and its header.
                        radioButtonEvent.Enabled = false;
                        radioButtonPulling.Enabled = false;
                        groupBox2.Enabled = false;
                        comboBoxSeperator.Enabled = false;
                        labelSeperator.Enabled = false;
                    }
                }
                else if (CurrMode == Mode.Polling)
                {
                    if (StartPullWriting())
                    {
                        buttonStartWriting.Text = "Stop Writing";

                        radioButtonEvent.Enabled = false;
                        radioButtonPulling.Enabled = false;
                        groupBox2.Enabled = false;
                        comboBoxSeperator.Enabled = false;
                        labelSeperator.Enabled = false;
                    }
                }
            }
            else
            {
                // Stopping goes through the same mode that started the session, since the mode
                // radios are disabled during it.
                if (CurrMode == Mode.EventDriven)
                {
                    if (StopEventWriting())
                    {
                        buttonStartWriting.Text = "Start Writing";

                        radioButtonEvent.Enabled = true;
                        radioButtonPulling.Enabled = true;
                        groupBox2.Enabled = true;
                        comboBoxSeperator.Enabled = true;
                        labelSeperator.Enabled = true;
                    }
                }
                else if (CurrMode == Mode.Polling)
                {
                    if (StopPullWriting())
                    {
                        buttonStartWriting.Text = "Start Writing";

                        radioButtonEvent.Enabled = true;
                        radioButtonPulling.Enabled = true;
                        groupBox2.Enabled = true;
                        comboBoxSeperator.Enabled = true;
                        labelSeperator.Enabled = true;
                    }
                }
            }
        }

        private bool StartEventWriting()
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.Description = "Select Saving Directory";
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    ParentDir = fbd.SelectedPath;

                    // The session name serves as both the subfolder name and the file name suffix;
                    // E marks event mode and P marks polling mode.
                    SaveName = DateTime.Now.ToString("yyyy_MM_dd-[HH_mm_ss]-E");
                    incrementNumber = 0;
                    // Raised last, after the folder, name and counter are in place, because the
                    // worker starts buffering as soon as it sees the flag.
                    isWriting2File = true;

                    return true;
                }
                else
                {
                    MessageBox.Show("No Directory Selected!");
                    return false;
                }
            }
        }

        private bool StopEventWriting()
        {
            // Handshake with the running worker: the worker writes what is buffered, drops
            // isWriting2File and then clears StopWriting, so no buffered rows are left behind.
            StopWriting = true;
            // Spins in 1 ms sleeps until the worker lowers the flag on its next pass; in polling
            // mode that can take up to one sample period, 1000 ms at a rate of 1.
            while (StopWriting)
            {
                Thread.Sleep(1);
            }

            isWriting2File = false;

            return true;
        }

        private bool StartPullWriting()
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.Description = "Select Saving Directory";
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    ParentDir = fbd.SelectedPath;

                    SaveName = DateTime.Now.ToString("yyyy_MM_dd-[HH_mm_ss]-P");
                    incrementNumber = 0;
                    isWriting2File = true;

                    return true;
                }
                else
                {
                    MessageBox.Show("No Directory Selected!");
                    return false;
                }
            }
        }

        private bool StopPullWriting()
        {
            StopWriting = true;
            while (StopWriting)
            {
                Thread.Sleep(1);
            }

            isWriting2File = false;

            return true;
        }

        private void checkBoxThrottle_CheckedChanged(object sender, EventArgs e)
        {
            AxesChanging();
        }

        private void checkBoxBrake_CheckedChanged(object sender, EventArgs e)
        {
            AxesChanging();
        }

        private void checkBoxClutch_CheckedChanged(object sender, EventArgs e)
        {
            AxesChanging();
        }

        private bool AxesChanging()
        {
            // The axis set fixes the file's columns, so it is not rebuilt during a session; the
            // checkbox group is also disabled then.
            if (isWriting2File)
            {
                MessageBox.Show("Stop Writing to File first!");
                return false;
            }

            // Offsets are added in the order 0, 4, 8, which the event file header and row layout
            // follow.
            List<int> IncludeRawOffset = new List<int>();

            if (checkBoxThrottle.Checked)
            {
                IncludeRawOffset.Add(0);
            }
            if (checkBoxBrake.Checked)
            {
                IncludeRawOffset.Add(0x4);
            }
            if (checkBoxClutch.Checked)
            {
                IncludeRawOffset.Add(0x8);
            }

            // A new array is assigned rather than the old one edited, so a worker that holds the
            // old reference still sees a complete set.
            RawOffsets = new int[IncludeRawOffset.Count];
            for (int i = 0; i < IncludeRawOffset.Count; i++)
            {
                RawOffsets[i] = IncludeRawOffset[i];
            }

            return true;
        }

        private List<string> Get_CSV_Header(bool Polling)
        {
            List<string> OutPutStrs = new List<string>();

            // Every line starts with a label column. Event files have two leading data columns
            // (TimeStamp, Diff_TS) and polling files have one (TimeDiff_(ms)), so an extra empty
            // cell is added when not polling to keep the three per-axis columns above their data.
            string Ver = "v1.1" + SeperatorArr[idxSeperator];

            if (!Polling)
            {
                Ver += SeperatorArr[idxSeperator];
            }

            // One Low, High, Range triple per selected axis.
            for (int i = 0; i < RawOffsets.Length; i++)
            {
                Ver = Ver + "Low" + SeperatorArr[idxSeperator];
                Ver = Ver + "High" + SeperatorArr[idxSeperator];
                Ver = Ver + "Range" + SeperatorArr[idxSeperator];
            }

            OutPutStrs.Add(Ver);
            OutPutStrs.Add("");

            Ver = "DeadZone" + SeperatorArr[idxSeperator];

            if (!Polling)
            {
                Ver += SeperatorArr[idxSeperator];
            }

            // The dead zone line holds the low and the high dead zone, then an empty Range cell.
            for (int i = 0; i < RawOffsets.Length; i++)
            {
                Ver = Ver + MainForm.AxeProperties[RawOffsets[i] / 4].DeadZoneLo.ToString() + SeperatorArr[idxSeperator];
                Ver = Ver + MainForm.AxeProperties[RawOffsets[i] / 4].DeadZoneHi.ToString() + SeperatorArr[idxSeperator];
                Ver += SeperatorArr[idxSeperator];
            }
            OutPutStrs.Add(Ver);

            Ver = "Calibration" + SeperatorArr[idxSeperator];

            if (!Polling)
            {
                Ver += SeperatorArr[idxSeperator];
            }

            // The calibration line holds the calibrated low, the calibrated high and their
            // difference.
            for (int i = 0; i < RawOffsets.Length; i++)
            {
                int Lo = MainForm.AxeProperties[RawOffsets[i] / 4].CalLo;
                int Hi = MainForm.AxeProperties[RawOffsets[i] / 4].CalHi;

                Ver = Ver + Lo.ToString() + SeperatorArr[idxSeperator];
                Ver = Ver + Hi.ToString() + SeperatorArr[idxSeperator];
                Ver = Ver + (Hi - Lo).ToString() + SeperatorArr[idxSeperator];
            }
            OutPutStrs.Add(Ver);

            Ver = "Final" + SeperatorArr[idxSeperator];

            if (!Polling)
            {
                Ver += SeperatorArr[idxSeperator];
            }

            for (int i = 0; i < RawOffsets.Length; i++)
            {
                // The Final line is the window used for the sensor percent. For CalLo 1000, CalHi
                // 64000 and both dead zones 500, it gives 1500, 63500 and 62000.
                int Lo = MainForm.AxeProperties[RawOffsets[i] / 4].CalLo + MainForm.AxeProperties[RawOffsets[i] / 4].DeadZoneLo;
                int Hi = MainForm.AxeProperties[RawOffsets[i] / 4].CalHi - MainForm.AxeProperties[RawOffsets[i] / 4].DeadZoneHi;

                Ver = Ver + Lo.ToString() + SeperatorArr[idxSeperator];
                Ver = Ver + Hi.ToString() + SeperatorArr[idxSeperator];
                Ver = Ver + (Hi - Lo).ToString() + SeperatorArr[idxSeperator];
            }
            OutPutStrs.Add(Ver);

            // The trailing empty line separates this block from the column header written next.
            OutPutStrs.Add("");

            return OutPutStrs;
        }

        /// <summary>
        /// A failed write keeps the buffered rows and is tried again on later passes, so the
        /// message is shown only for the first failure of a writing session.
        /// </summary>
        private void ShowSaveError(string text)
        {
            if (!SaveErrorShown)
            {
                SaveErrorShown = true;
                MessageBox.Show(text);
            }
        }

        private void CSVWriteEvents_New()
        {
            // An empty buffer writes no file, so a stop with nothing buffered does not use up a
            // file number.
            if (csv_events.Count <= 0)
            {
                return;
            }

            // A missing folder is reported once per session and the buffer is left in place. The
            // rows are retried on later passes, and the buffer keeps growing until the folder is
            // back or the session stops.
            if (!Directory.Exists(ParentDir))
            {
                ShowSaveError("Couldn't find Saving Directory!");
                return;
            }
            // Ensures a trailing backslash before the session subfolder name is appended.
            if (!ParentDir.EndsWith(@"\"))
            {
                ParentDir = ParentDir + @"\";
            }
            // Creates the session subfolder when the first file is written.
            if (!Directory.Exists(ParentDir + SaveName + @"\"))
            {
                Directory.CreateDirectory(ParentDir + SaveName + @"\");
            }

            // The file number is zero padded to five digits. File 3 is named 00003-, then
            // SaveName, then .csv, so the names sort in write order.
            string W_File = incrementNumber.ToString("00000") + "-" + SaveName + ".csv";

            using (var streamWriter = new StreamWriter(ParentDir + "\\" + SaveName + "\\" + W_File))
            {

                // Each file repeats the full header block, so every chunk can be read on its own.
                foreach (var EachHeader in Get_CSV_Header(false))
                {
                    streamWriter.WriteLine(EachHeader);
                }

                // Column header: the event timestamp, the difference to the previous row, then
                // three columns per selected axis in RawOffsets order.
                string header = "TimeStamp" + SeperatorArr[idxSeperator] + "Diff_TS" + SeperatorArr[idxSeperator];

                for (int i = 0; i < RawOffsets.Length; i++)
                {
                    if (RawOffsets[i] == 0)
                    {
                        header = header + "Throttle_(X)" + SeperatorArr[idxSeperator];
                        header = header + "%_Win_(X)" + SeperatorArr[idxSeperator];
                        header = header + "%_Sensor_(X)" + SeperatorArr[idxSeperator];
                    }
                    else if (RawOffsets[i] == 4)
                    {
                        header = header + "Brake_(Y)" + SeperatorArr[idxSeperator];
                        header = header + "%_Win_(Y)" + SeperatorArr[idxSeperator];
                        header = header + "%_Sensor_(Y)" + SeperatorArr[idxSeperator];
                    }
                    else if (RawOffsets[i] == 8)
                    {
                        header = header + "Clutch_(Z)" + SeperatorArr[idxSeperator];
                        header = header + "%_Win_(Z)" + SeperatorArr[idxSeperator];
                        header = header + "%_Sensor_(Z)" + SeperatorArr[idxSeperator];
                    }
                }

                streamWriter.WriteLine(header);

                // Event files leave an empty line between the column header and the data.
                streamWriter.WriteLine("");
                for (int i = 0; i < csv_events.Count; i++)
                {
                    var TmpEvent = csv_events[i];

                    string lineStr = TmpEvent.Timestamp.ToString() + SeperatorArr[idxSeperator];
                    // Diff_TS is empty on the first row of each file, since the buffer restarts
                    // with every file. Later rows hold the timestamp difference to the previous
                    // event of any axis.
                    if (i > 0)
                    {
                        lineStr = lineStr + (csv_events[i].Timestamp - csv_events[i - 1].Timestamp).ToString();
                    }

                    lineStr = lineStr + SeperatorArr[idxSeperator];

                    // Each row carries one event, so only its axis gets values and every other
                    // selected axis gets three empty cells.
                    for (int j = 0; j < RawOffsets.Length; j++)
                    {
                        if (RawOffsets[j] == csv_events[i].RawOffset)
                        {
                            lineStr = lineStr + csv_events[i].Value.ToString() + SeperatorArr[idxSeperator];
                            // %_Win is the raw value over 655.35, so 65535 shows 100 and 32768
                            // about 50. %_Sensor is the calibrated percent computed when the event
                            // was buffered.
                            lineStr = lineStr + Convert.ToSingle(csv_events[i].Value / 655.35).ToString(CultureInfo.InvariantCulture) + SeperatorArr[idxSeperator];
                            lineStr = lineStr + csv_events[i].Percent.ToString(CultureInfo.InvariantCulture) + SeperatorArr[idxSeperator];
                        }
                        else
                        {
                            lineStr = lineStr + SeperatorArr[idxSeperator] + SeperatorArr[idxSeperator] + SeperatorArr[idxSeperator];
                        }
                    }

                    streamWriter.WriteLine(lineStr);
                }
            }

            // The counter and the buffer advance only after the file has been written and closed
            // without an exception.
            incrementNumber++;
            csv_events.Clear();
        }

        private void CSVWritePulls()
        {
            // Same guards, folder handling and naming as CSVWriteEvents_New.
            if (Pullevents.Count <= 0)
            {
                return;
            }

            if (!Directory.Exists(ParentDir))
            {
                ShowSaveError("Couldn't find Saving Directory!");
                return;
            }
            if (!ParentDir.EndsWith(@"\"))
            {
                ParentDir = ParentDir + @"\";
            }
            if (!Directory.Exists(ParentDir + SaveName + @"\"))
            {
                Directory.CreateDirectory(ParentDir + SaveName + @"\");
            }

            string W_File = incrementNumber.ToString("00000") + "-" + SaveName + ".csv";

            using (var streamWriter = new StreamWriter(ParentDir + "\\" + SaveName + "\\" + W_File))
            {

                foreach (var EachHeader in Get_CSV_Header(true))
                {
                    streamWriter.WriteLine(EachHeader);
                }

                // Rows were formatted when sampled, so the header only has to list the same
                // columns in the same X, Y, Z order. There is no empty line before the data here.
                string header = "TimeDiff_(ms)" + SeperatorArr[idxSeperator];


                if (RawOffsets.Contains(0))
                {
                    header = header + "Throttle_(X)" + SeperatorArr[idxSeperator];
                    header = header + "%_Win_(X)" + SeperatorArr[idxSeperator];
                    header = header + "%_Sensor_(X)" + SeperatorArr[idxSeperator];
                }
                if (RawOffsets.Contains(0x4))
                {
                    header = header + "Brake_(Y)" + SeperatorArr[idxSeperator];
                    header = header + "%_Win_(Y)" + SeperatorArr[idxSeperator];
                    header = header + "%_Sensor_(Y)" + SeperatorArr[idxSeperator];
                }
                if (RawOffsets.Contains(0x8))
                {
                    header = header + "Clutch_(Z)" + SeperatorArr[idxSeperator];
                    header = header + "%_Win_(Z)" + SeperatorArr[idxSeperator];
                    header = header + "%_Sensor_(Z)" + SeperatorArr[idxSeperator];
                }

                streamWriter.WriteLine(header);

                // Rows can include PullRate marker rows and Error rows, which are shorter than
                // sample rows.
                for (int i = 0; i < Pullevents.Count; i++)
                {
                    streamWriter.WriteLine(Pullevents[i]);
                }
            }

            incrementNumber++;
            Pullevents.Clear();
        }

        private void comboBoxSeperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Blocked during a session because the header and all rows must use one separator; the
            // combo is also disabled then.
            if (isWriting2File)
            {
                MessageBox.Show("Stop Writing to File first!");
                return;
            }

            var item = comboBoxSeperator.SelectedItem;
            if (item != null)
            {
                idxSeperator = ((ComboboxItem)item).Value;
            }
        }

        private void comboBoxLines_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = comboBoxLines.SelectedItem;
            if (item != null)
            {
                // This may change during a session; the worker compares its buffer against the new
                // value on its next pass.
                LinesPerFile = ((ComboboxItem)item).Value;
            }
        }

        private void StopAllBKGWorkers()
        {
            // Cancels the running worker and waits until its DoWork has set Off, pumping messages
            // so that queued repaints can still run.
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

        private void PedalTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused during a session, so that a session is always stopped and flushed
            // through the button first.
            if (isWriting2File)
            {
                MessageBox.Show("Stop Writing to File first!");
                e.Cancel = true;
            }
            else
            {
                // The workers are stopped before the form goes away, since they queue repaints on
                // its controls.
                StopAllBKGWorkers();
            }
        }

        private void PedalTest_FormClosed(object sender, FormClosedEventArgs e)
        {
            MainForm.isOpen_PedalTestForm = false;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Checked every 500 ms; the clutch bar is repainted only when the state flips.
            var isConnected = MainForm.isClutchConnected();
            if (isConnected != isClutchConnected)
            {
                isClutchConnected = isConnected;
                pictureBoxClutch.Invalidate();
            }
        }

        /// <summary>
        /// One buffered event-mode sample: the device timestamp, the axis offset, the raw value and
        /// the calibrated percent computed when it was read.
        /// </summary>
        private struct CSV_Event
        {
            public int Timestamp;
            public int RawOffset;
            public int Value;
            public float Percent;
        }

        /// <summary>
        /// Which worker is running. The workers set and clear it on their own thread, and the UI
        /// thread starts a worker only from Off and waits for Off when it stops one.
        /// </summary>
        private enum Mode
        {
            Off = 0,
            EventDriven = 1,
            Polling = 2,
        }
    }
}
