namespace PriveZa
{
    partial class PedalTest
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PedalTest));
            this.pictureBoxClutch = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBoxThrottle = new System.Windows.Forms.PictureBox();
            this.pictureBoxBrake = new System.Windows.Forms.PictureBox();
            this.backgroundWorker_Event = new System.ComponentModel.BackgroundWorker();
            this.labelClutch = new System.Windows.Forms.Label();
            this.labelBrake = new System.Windows.Forms.Label();
            this.labelThrottle = new System.Windows.Forms.Label();
            this.buttonSelectDir = new System.Windows.Forms.Button();
            this.buttonOpenDir = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButtonOff = new System.Windows.Forms.RadioButton();
            this.radioButtonEvent = new System.Windows.Forms.RadioButton();
            this.radioButtonPulling = new System.Windows.Forms.RadioButton();
            this.labelPullRate = new System.Windows.Forms.Label();
            this.comboBoxPollrate = new System.Windows.Forms.ComboBox();
            this.checkBoxClutchEnabled = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxClutch = new System.Windows.Forms.CheckBox();
            this.checkBoxThrottle = new System.Windows.Forms.CheckBox();
            this.checkBoxBrake = new System.Windows.Forms.CheckBox();
            this.buttonStartWriting = new System.Windows.Forms.Button();
            this.backgroundWorker_Pull = new System.ComponentModel.BackgroundWorker();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxLines = new System.Windows.Forms.ComboBox();
            this.comboBoxSeperator = new System.Windows.Forms.ComboBox();
            this.labelSeperator = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClutch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxThrottle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBrake)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxClutch
            // 
            this.pictureBoxClutch.BackColor = System.Drawing.Color.Silver;
            this.pictureBoxClutch.Location = new System.Drawing.Point(15, 60);
            this.pictureBoxClutch.Name = "pictureBoxClutch";
            this.pictureBoxClutch.Size = new System.Drawing.Size(60, 470);
            this.pictureBoxClutch.TabIndex = 2;
            this.pictureBoxClutch.TabStop = false;
            this.pictureBoxClutch.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxClutch_Paint);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Gainsboro;
            this.label1.Location = new System.Drawing.Point(12, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 23);
            this.label1.TabIndex = 3;
            this.label1.Text = "Clutch";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Gainsboro;
            this.label2.Location = new System.Drawing.Point(101, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 23);
            this.label2.TabIndex = 4;
            this.label2.Text = "Brake";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Gainsboro;
            this.label3.Location = new System.Drawing.Point(200, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 23);
            this.label3.TabIndex = 5;
            this.label3.Text = "Throttle";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBoxThrottle
            // 
            this.pictureBoxThrottle.BackColor = System.Drawing.Color.Silver;
            this.pictureBoxThrottle.Location = new System.Drawing.Point(203, 60);
            this.pictureBoxThrottle.Name = "pictureBoxThrottle";
            this.pictureBoxThrottle.Size = new System.Drawing.Size(60, 470);
            this.pictureBoxThrottle.TabIndex = 6;
            this.pictureBoxThrottle.TabStop = false;
            this.pictureBoxThrottle.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxThrottle_Paint);
            // 
            // pictureBoxBrake
            // 
            this.pictureBoxBrake.BackColor = System.Drawing.Color.Silver;
            this.pictureBoxBrake.Location = new System.Drawing.Point(104, 60);
            this.pictureBoxBrake.Name = "pictureBoxBrake";
            this.pictureBoxBrake.Size = new System.Drawing.Size(60, 470);
            this.pictureBoxBrake.TabIndex = 7;
            this.pictureBoxBrake.TabStop = false;
            this.pictureBoxBrake.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxBrake_Paint);
            // 
            // backgroundWorker_Event
            // 
            this.backgroundWorker_Event.WorkerSupportsCancellation = true;
            this.backgroundWorker_Event.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_Event_DoWork);
            // 
            // labelClutch
            // 
            this.labelClutch.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelClutch.ForeColor = System.Drawing.Color.Gainsboro;
            this.labelClutch.Location = new System.Drawing.Point(12, 543);
            this.labelClutch.Name = "labelClutch";
            this.labelClutch.Size = new System.Drawing.Size(65, 23);
            this.labelClutch.TabIndex = 8;
            this.labelClutch.Text = "0";
            this.labelClutch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelClutch.Paint += new System.Windows.Forms.PaintEventHandler(this.labelClutch_Paint);
            // 
            // labelBrake
            // 
            this.labelBrake.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBrake.ForeColor = System.Drawing.Color.Gainsboro;
            this.labelBrake.Location = new System.Drawing.Point(101, 543);
            this.labelBrake.Name = "labelBrake";
            this.labelBrake.Size = new System.Drawing.Size(65, 23);
            this.labelBrake.TabIndex = 9;
            this.labelBrake.Text = "0";
            this.labelBrake.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelBrake.Paint += new System.Windows.Forms.PaintEventHandler(this.labelBrake_Paint);
            // 
            // labelThrottle
            // 
            this.labelThrottle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelThrottle.ForeColor = System.Drawing.Color.Gainsboro;
            this.labelThrottle.Location = new System.Drawing.Point(200, 543);
            this.labelThrottle.Name = "labelThrottle";
            this.labelThrottle.Size = new System.Drawing.Size(65, 23);
            this.labelThrottle.TabIndex = 10;
            this.labelThrottle.Text = "0";
            this.labelThrottle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelThrottle.Paint += new System.Windows.Forms.PaintEventHandler(this.labelThrottle_Paint);
            // 
            // buttonSelectDir
            // 
            this.buttonSelectDir.AutoSize = true;
            this.buttonSelectDir.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonSelectDir.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonSelectDir.ForeColor = System.Drawing.Color.White;
            this.buttonSelectDir.Location = new System.Drawing.Point(396, 372);
            this.buttonSelectDir.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSelectDir.Name = "buttonSelectDir";
            this.buttonSelectDir.Size = new System.Drawing.Size(100, 27);
            this.buttonSelectDir.TabIndex = 12;
            this.buttonSelectDir.Text = "Select Directory";
            this.buttonSelectDir.UseVisualStyleBackColor = false;
            this.buttonSelectDir.Visible = false;
            this.buttonSelectDir.Click += new System.EventHandler(this.button18_Click);
            // 
            // buttonOpenDir
            // 
            this.buttonOpenDir.AutoSize = true;
            this.buttonOpenDir.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonOpenDir.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonOpenDir.ForeColor = System.Drawing.Color.White;
            this.buttonOpenDir.Location = new System.Drawing.Point(396, 403);
            this.buttonOpenDir.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOpenDir.Name = "buttonOpenDir";
            this.buttonOpenDir.Size = new System.Drawing.Size(100, 27);
            this.buttonOpenDir.TabIndex = 13;
            this.buttonOpenDir.Text = "Open Directory";
            this.buttonOpenDir.UseVisualStyleBackColor = false;
            this.buttonOpenDir.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButtonOff);
            this.groupBox3.Controls.Add(this.radioButtonEvent);
            this.groupBox3.Controls.Add(this.radioButtonPulling);
            this.groupBox3.Controls.Add(this.labelPullRate);
            this.groupBox3.Controls.Add(this.comboBoxPollrate);
            this.groupBox3.ForeColor = System.Drawing.Color.Gainsboro;
            this.groupBox3.Location = new System.Drawing.Point(289, 60);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(98, 145);
            this.groupBox3.TabIndex = 20;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Frequency";
            // 
            // radioButtonOff
            // 
            this.radioButtonOff.AutoSize = true;
            this.radioButtonOff.Location = new System.Drawing.Point(17, 19);
            this.radioButtonOff.Name = "radioButtonOff";
            this.radioButtonOff.Size = new System.Drawing.Size(39, 17);
            this.radioButtonOff.TabIndex = 20;
            this.radioButtonOff.TabStop = true;
            this.radioButtonOff.Text = "Off";
            this.radioButtonOff.UseVisualStyleBackColor = true;
            this.radioButtonOff.Visible = false;
            this.radioButtonOff.CheckedChanged += new System.EventHandler(this.radioButtonOff_CheckedChanged);
            // 
            // radioButtonEvent
            // 
            this.radioButtonEvent.AutoSize = true;
            this.radioButtonEvent.Location = new System.Drawing.Point(17, 42);
            this.radioButtonEvent.Name = "radioButtonEvent";
            this.radioButtonEvent.Size = new System.Drawing.Size(68, 17);
            this.radioButtonEvent.TabIndex = 16;
            this.radioButtonEvent.TabStop = true;
            this.radioButtonEvent.Text = "By Event";
            this.radioButtonEvent.UseVisualStyleBackColor = true;
            this.radioButtonEvent.CheckedChanged += new System.EventHandler(this.radioButtonEvent_CheckedChanged);
            // 
            // radioButtonPulling
            // 
            this.radioButtonPulling.AutoSize = true;
            this.radioButtonPulling.Location = new System.Drawing.Point(17, 65);
            this.radioButtonPulling.Name = "radioButtonPulling";
            this.radioButtonPulling.Size = new System.Drawing.Size(56, 17);
            this.radioButtonPulling.TabIndex = 17;
            this.radioButtonPulling.TabStop = true;
            this.radioButtonPulling.Text = "Pulling";
            this.radioButtonPulling.UseVisualStyleBackColor = true;
            this.radioButtonPulling.CheckedChanged += new System.EventHandler(this.radioButtonPolling_CheckedChanged);
            // 
            // labelPullRate
            // 
            this.labelPullRate.AutoSize = true;
            this.labelPullRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPullRate.ForeColor = System.Drawing.Color.Gainsboro;
            this.labelPullRate.Location = new System.Drawing.Point(14, 89);
            this.labelPullRate.Name = "labelPullRate";
            this.labelPullRate.Size = new System.Drawing.Size(72, 13);
            this.labelPullRate.TabIndex = 19;
            this.labelPullRate.Text = "Pullrate / Sec";
            this.labelPullRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxPollrate
            // 
            this.comboBoxPollrate.FormattingEnabled = true;
            this.comboBoxPollrate.Location = new System.Drawing.Point(17, 110);
            this.comboBoxPollrate.Name = "comboBoxPollrate";
            this.comboBoxPollrate.Size = new System.Drawing.Size(56, 21);
            this.comboBoxPollrate.TabIndex = 18;
            this.comboBoxPollrate.SelectedIndexChanged += new System.EventHandler(this.comboBoxPollrate_SelectedIndexChanged);
            // 
            // checkBoxClutchEnabled
            // 
            this.checkBoxClutchEnabled.AutoSize = true;
            this.checkBoxClutchEnabled.ForeColor = System.Drawing.Color.Gainsboro;
            this.checkBoxClutchEnabled.Location = new System.Drawing.Point(396, 350);
            this.checkBoxClutchEnabled.Name = "checkBoxClutchEnabled";
            this.checkBoxClutchEnabled.Size = new System.Drawing.Size(98, 17);
            this.checkBoxClutchEnabled.TabIndex = 15;
            this.checkBoxClutchEnabled.Text = "Clutch Enabled";
            this.checkBoxClutchEnabled.UseVisualStyleBackColor = true;
            this.checkBoxClutchEnabled.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBoxClutch);
            this.groupBox2.Controls.Add(this.checkBoxThrottle);
            this.groupBox2.Controls.Add(this.checkBoxBrake);
            this.groupBox2.ForeColor = System.Drawing.Color.Gainsboro;
            this.groupBox2.Location = new System.Drawing.Point(289, 223);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(98, 120);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "CSV Includes";
            // 
            // checkBoxClutch
            // 
            this.checkBoxClutch.AutoSize = true;
            this.checkBoxClutch.Location = new System.Drawing.Point(17, 78);
            this.checkBoxClutch.Name = "checkBoxClutch";
            this.checkBoxClutch.Size = new System.Drawing.Size(56, 17);
            this.checkBoxClutch.TabIndex = 2;
            this.checkBoxClutch.Text = "Clutch";
            this.checkBoxClutch.UseVisualStyleBackColor = true;
            this.checkBoxClutch.CheckedChanged += new System.EventHandler(this.checkBoxClutch_CheckedChanged);
            // 
            // checkBoxThrottle
            // 
            this.checkBoxThrottle.AutoSize = true;
            this.checkBoxThrottle.Location = new System.Drawing.Point(17, 32);
            this.checkBoxThrottle.Name = "checkBoxThrottle";
            this.checkBoxThrottle.Size = new System.Drawing.Size(62, 17);
            this.checkBoxThrottle.TabIndex = 0;
            this.checkBoxThrottle.Text = "Throttle";
            this.checkBoxThrottle.UseVisualStyleBackColor = true;
            this.checkBoxThrottle.CheckedChanged += new System.EventHandler(this.checkBoxThrottle_CheckedChanged);
            // 
            // checkBoxBrake
            // 
            this.checkBoxBrake.AutoSize = true;
            this.checkBoxBrake.Location = new System.Drawing.Point(17, 55);
            this.checkBoxBrake.Name = "checkBoxBrake";
            this.checkBoxBrake.Size = new System.Drawing.Size(54, 17);
            this.checkBoxBrake.TabIndex = 1;
            this.checkBoxBrake.Text = "Brake";
            this.checkBoxBrake.UseVisualStyleBackColor = true;
            this.checkBoxBrake.CheckedChanged += new System.EventHandler(this.checkBoxBrake_CheckedChanged);
            // 
            // buttonStartWriting
            // 
            this.buttonStartWriting.AutoSize = true;
            this.buttonStartWriting.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonStartWriting.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonStartWriting.ForeColor = System.Drawing.Color.White;
            this.buttonStartWriting.Location = new System.Drawing.Point(289, 503);
            this.buttonStartWriting.Margin = new System.Windows.Forms.Padding(2);
            this.buttonStartWriting.Name = "buttonStartWriting";
            this.buttonStartWriting.Size = new System.Drawing.Size(98, 27);
            this.buttonStartWriting.TabIndex = 15;
            this.buttonStartWriting.Text = "Start Writing";
            this.buttonStartWriting.UseVisualStyleBackColor = false;
            this.buttonStartWriting.Click += new System.EventHandler(this.buttonStartWriting_Click);
            // 
            // backgroundWorker_Pull
            // 
            this.backgroundWorker_Pull.WorkerSupportsCancellation = true;
            this.backgroundWorker_Pull.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_Pull_DoWork);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Gainsboro;
            this.label5.Location = new System.Drawing.Point(303, 435);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 13);
            this.label5.TabIndex = 21;
            this.label5.Text = "Lines Per File";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxLines
            // 
            this.comboBoxLines.FormattingEnabled = true;
            this.comboBoxLines.Location = new System.Drawing.Point(289, 458);
            this.comboBoxLines.Name = "comboBoxLines";
            this.comboBoxLines.Size = new System.Drawing.Size(98, 21);
            this.comboBoxLines.TabIndex = 22;
            this.comboBoxLines.SelectedIndexChanged += new System.EventHandler(this.comboBoxLines_SelectedIndexChanged);
            // 
            // comboBoxSeperator
            // 
            this.comboBoxSeperator.FormattingEnabled = true;
            this.comboBoxSeperator.Location = new System.Drawing.Point(289, 403);
            this.comboBoxSeperator.Name = "comboBoxSeperator";
            this.comboBoxSeperator.Size = new System.Drawing.Size(98, 21);
            this.comboBoxSeperator.TabIndex = 23;
            this.comboBoxSeperator.SelectedIndexChanged += new System.EventHandler(this.comboBoxSeperator_SelectedIndexChanged);
            // 
            // labelSeperator
            // 
            this.labelSeperator.AutoSize = true;
            this.labelSeperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSeperator.ForeColor = System.Drawing.Color.Gainsboro;
            this.labelSeperator.Location = new System.Drawing.Point(298, 379);
            this.labelSeperator.Name = "labelSeperator";
            this.labelSeperator.Size = new System.Drawing.Size(77, 13);
            this.labelSeperator.TabIndex = 24;
            this.labelSeperator.Text = "CSV Seperator";
            this.labelSeperator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // PedalTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(429, 575);
            this.Controls.Add(this.labelSeperator);
            this.Controls.Add(this.comboBoxSeperator);
            this.Controls.Add(this.comboBoxLines);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.buttonStartWriting);
            this.Controls.Add(this.checkBoxClutchEnabled);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonOpenDir);
            this.Controls.Add(this.buttonSelectDir);
            this.Controls.Add(this.labelThrottle);
            this.Controls.Add(this.labelBrake);
            this.Controls.Add(this.labelClutch);
            this.Controls.Add(this.pictureBoxBrake);
            this.Controls.Add(this.pictureBoxThrottle);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxClutch);
            this.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PedalTest";
            this.Text = "PedalTest";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PedalTest_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PedalTest_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClutch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxThrottle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBrake)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxClutch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBoxThrottle;
        private System.Windows.Forms.PictureBox pictureBoxBrake;
        private System.ComponentModel.BackgroundWorker backgroundWorker_Event;
        private System.Windows.Forms.Label labelClutch;
        private System.Windows.Forms.Label labelBrake;
        private System.Windows.Forms.Label labelThrottle;
        private System.Windows.Forms.Button buttonSelectDir;
        private System.Windows.Forms.Button buttonOpenDir;
        private System.Windows.Forms.RadioButton radioButtonPulling;
        private System.Windows.Forms.RadioButton radioButtonEvent;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBoxClutch;
        private System.Windows.Forms.CheckBox checkBoxThrottle;
        private System.Windows.Forms.CheckBox checkBoxBrake;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox checkBoxClutchEnabled;
        private System.Windows.Forms.Label labelPullRate;
        private System.Windows.Forms.ComboBox comboBoxPollrate;
        private System.Windows.Forms.Button buttonStartWriting;
        private System.ComponentModel.BackgroundWorker backgroundWorker_Pull;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxLines;
        private System.Windows.Forms.ComboBox comboBoxSeperator;
        private System.Windows.Forms.Label labelSeperator;
        private System.Windows.Forms.RadioButton radioButtonOff;
        private System.Windows.Forms.Timer timer1;
    }
}
