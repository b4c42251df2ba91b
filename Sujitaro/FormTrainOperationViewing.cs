/*
 * Shows where each train on a chosen line is at a chosen time of day. Changing the line or any
 * hour, minute or second spinner calls UpdateTrainLocations, which reruns
 * TrainLocationCalculation.StartAnalysis for that line and time and repaints the picture box. The
 * Paint handler then reads train positions back from the same calculator. When the real-time box
 * is checked, a one-second timer writes the clock into the spinners, which runs the same update
 * path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using FunctionLib;

namespace Sujitaro
{
    /// <summary>
    /// 運行状況表示：指定した時刻に各列車が路線のどこにいるかを表示する（位置はTrainLocationCalculationで計算する）
    /// </summary>
    public class FormTrainOperationViewing : Form
    {
        private DiagramInfo.DiagramInfoInterface dgInfoIntfc;
        /// <summary>
        /// Holds the results of the last StartAnalysis call, so Paint only draws current positions
        /// if StartAnalysis has already run for the selected line.
        /// </summary>
        private TrainLocationCalculation trainLocationCalc;
        private CultureInfo m_Culture;

        /// <summary>駅を並べる左右の余白</summary>
        private const float cfMarginX = 40f;
        /// <summary>列車を描く線路からの距離</summary>
        private const float cfTrainOffsetY = 28f;

        public FormTrainOperationViewing(DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            InitializeComponent();

            this.dgInfoIntfc = dgInfoIntfc;
            this.trainLocationCalc = new TrainLocationCalculation(dgInfoIntfc);
            m_Culture = CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// 表示時刻（日付は時刻表の既定の日付）
        /// </summary>
        private DateTime GetViewingTime()
        {
            // Only hour, minute and second vary; the date is fixed. For example, spinners 8, 5 and
            // 30 give 08:05:30 on the default date. The designer maximums of 23 and 59 keep each
            // part in range.
            return new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY,
                (int)HourNumericUpDown.Value, (int)MinuteNumericUpDown.Value, (int)SecondNumericUpDown.Value);
        }

        /// <summary>
        /// 表示時刻の列車位置を計算しなおして描く
        /// </summary>
        private void UpdateTrainLocations()
        {
            // Load sets the hour and minute spinners before any line is selected, and their
            // ValueChanged events reach here; this guard makes those calls do nothing.
            if (LineComboBox.SelectedIndex < 0)
            {
                return;
            }
            trainLocationCalc.StartAnalysis(LineComboBox.SelectedIndex, GetViewingTime());
            pictureBox1.Refresh();
        }

        private void FormTrainOperationViewing_Load(object sender, EventArgs e)
        {
            MultiLanguage.MultiLanguageInterface mLIntfc = new MultiLanguage.MultiLanguageInterface();
            // The designer's Japanese texts are only defaults; here every caption is replaced with
            // the string for the current culture.
            this.Text = mLIntfc.Get_TrainOperationDialogTitle(m_Culture);
            LineLabel.Text = mLIntfc.Get_Line(m_Culture);
            CurrentTimeLabel.Text = mLIntfc.Get_CurrentTimeOnTrainOperationDialog(m_Culture);
            HourLabel.Text = mLIntfc.Get_HourOnTrainOperationDialog(m_Culture);
            MinuteLabel.Text = mLIntfc.Get_MinuteOnTrainOperationDialog(m_Culture);
            SecondLabel.Text = mLIntfc.Get_SecondOnTrainOperationDialog(m_Culture);
            RealTimeCheckBox.Text = mLIntfc.Get_RealTimeCheckBoxTitleOnTrainOperationDialog(m_Culture);
            CloseButton.Text = mLIntfc.Get_Close(m_Culture);

            foreach (DiagramInfo.LineInfo lnInfo in dgInfoIntfc.GetLineInfoList())
            {
                LineComboBox.Items.Add(lnInfo.Name);
            }
            // Seconds stay at 0. No calculation happens yet because no line is selected; setting
            // SelectedIndex below triggers the first StartAnalysis.
            HourNumericUpDown.Value = DateTime.Now.Hour;
            MinuteNumericUpDown.Value = DateTime.Now.Minute;
            LineComboBox.SelectedIndex = 0;
        }

        private void TimeOrLine_Changed(object sender, EventArgs e)
        {
            this.UpdateTrainLocations();
        }

        private void RealTimeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The spinners are disabled so the user cannot edit them while the timer drives them.
            timer1.Enabled = RealTimeCheckBox.Checked;
            HourNumericUpDown.Enabled = !RealTimeCheckBox.Checked;
            MinuteNumericUpDown.Enabled = !RealTimeCheckBox.Checked;
            SecondNumericUpDown.Enabled = !RealTimeCheckBox.Checked;
            if (RealTimeCheckBox.Checked)
            {
                // Runs one tick at once so the display jumps to the current time without waiting
                // up to a second.
                timer1_Tick(sender, e);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            // Each assignment that changes a value raises ValueChanged, so one tick can
            // recalculate up to three times. Going from 09:59:59 to 10:00:00 briefly computes
            // 10:59:59, then 10:00:59, then 10:00:00.
            HourNumericUpDown.Value = now.Hour;
            MinuteNumericUpDown.Value = now.Minute;
            SecondNumericUpDown.Value = now.Second;
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            if (LineComboBox.SelectedIndex < 0)
            {
                return;
            }
            List<string> stnNames = dgInfoIntfc.GetStationNamesForThisLineID(LineComboBox.SelectedIndex);
            if (stnNames == null || stnNames.Count == 0)
            {
                return;
            }

            Graphics g = e.Graphics;
            // A new font is made for each paint and disposed at the end of the method.
            Font font = new Font(this.Font.FontFamily, 9f);
            float fAxisY = pictureBox1.Height / 2f;
            // Stations are spaced evenly between the margins. At width 660 with 5 stations, each
            // gap is (660 - 80) / 4 = 145 px, so station i sits at 40 + 145i. With a single
            // station the gap is 0 and the station is drawn at x = 40.
            float fSpanX = (stnNames.Count > 1) ? (pictureBox1.Width - cfMarginX * 2f) / (stnNames.Count - 1) : 0f;

            // 線路と駅
            g.DrawLine(Pens.Black, cfMarginX, fAxisY, cfMarginX + fSpanX * (stnNames.Count - 1), fAxisY);
            for (int i = 0; i < stnNames.Count; i++)
            {
                float x = cfMarginX + fSpanX * i;
                g.FillEllipse(Brushes.Black, x - 4f, fAxisY - 4f, 8f, 8f);
                SizeF siz = g.MeasureString(stnNames[i], font);
                g.DrawString(stnNames[i], font, Brushes.Black, x - siz.Width / 2f, fAxisY + 6f);
            }

            // 列車（下りは線路の上、上りは下、待避中はさらに離して描く）
            DateTime time = GetViewingTime();
            foreach (string strTrnID in trainLocationCalc.GetTrainIDs())
            {
                bool bIsDown = trainLocationCalc.GetTrainIsDown(strTrnID);
                // fPos is measured in station indexes and can be fractional. With the example
                // above, 2.5 gives x = 40 + 145 × 2.5 = 402.5, midway between the third and fourth
                // stations.
                float fPos = trainLocationCalc.GetTrainLocation(strTrnID, time);
                // A train in a siding is drawn at 56 px from the track instead of 28.
                float fOffsetY = cfTrainOffsetY * (trainLocationCalc.GetIsSiding(strTrnID) ? 2f : 1f);
                float x = cfMarginX + fSpanX * fPos;
                float y = bIsDown ? fAxisY - fOffsetY : fAxisY + fOffsetY;
                // Sets the direction of the triangle's tip: down trains point right and up trains
                // point left.
                float fDir = bIsDown ? 1f : -1f;

                Color color = dgInfoIntfc.dgSetting.GetTrainColor(trainLocationCalc.GetTrainType(strTrnID));
                using (SolidBrush brush = new SolidBrush(color))
                {
                    g.FillPolygon(brush, new PointF[] {
                        new PointF(x + 8f * fDir, y), new PointF(x - 8f * fDir, y - 6f), new PointF(x - 8f * fDir, y + 6f) });
                    SizeF siz = g.MeasureString(strTrnID, font);
                    // The label goes on the side of the triangle away from the track: above for
                    // down trains, below for up trains.
                    g.DrawString(strTrnID, font, brush, x - siz.Width / 2f, bIsDown ? y - 8f - siz.Height : y + 8f);
                }
            }
            font.Dispose();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label LineLabel;
        private System.Windows.Forms.ComboBox LineComboBox;
        private System.Windows.Forms.Label CurrentTimeLabel;
        private System.Windows.Forms.NumericUpDown HourNumericUpDown;
        private System.Windows.Forms.Label HourLabel;
        private System.Windows.Forms.NumericUpDown MinuteNumericUpDown;
        private System.Windows.Forms.Label MinuteLabel;
        private System.Windows.Forms.NumericUpDown SecondNumericUpDown;
        private System.Windows.Forms.Label SecondLabel;
        private System.Windows.Forms.CheckBox RealTimeCheckBox;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// The components container owns timer1, so disposing it also disposes the timer along with
        /// the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the line box and all three spinners to TimeOrLine_Changed, and sets the timer to
        /// tick every 1000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.LineLabel = new System.Windows.Forms.Label();
            this.LineComboBox = new System.Windows.Forms.ComboBox();
            this.CurrentTimeLabel = new System.Windows.Forms.Label();
            this.HourNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.HourLabel = new System.Windows.Forms.Label();
            this.MinuteNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.MinuteLabel = new System.Windows.Forms.Label();
            this.SecondNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.SecondLabel = new System.Windows.Forms.Label();
            this.RealTimeCheckBox = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.CloseButton = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.HourNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinuteNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecondNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.AutoSize = true;
            this.LineLabel.Location = new System.Drawing.Point(12, 15);
            this.LineLabel.Name = "LineLabel";
            this.LineLabel.Text = "路線";
            // 
            // LineComboBox
            // 
            this.LineComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LineComboBox.Location = new System.Drawing.Point(60, 12);
            this.LineComboBox.Name = "LineComboBox";
            this.LineComboBox.Size = new System.Drawing.Size(140, 20);
            this.LineComboBox.TabIndex = 0;
            this.LineComboBox.SelectedIndexChanged += new System.EventHandler(this.TimeOrLine_Changed);
            // 
            // CurrentTimeLabel
            // 
            this.CurrentTimeLabel.AutoSize = true;
            this.CurrentTimeLabel.Location = new System.Drawing.Point(220, 15);
            this.CurrentTimeLabel.Name = "CurrentTimeLabel";
            this.CurrentTimeLabel.Text = "表示時刻";
            // 
            // HourNumericUpDown
            // 
            this.HourNumericUpDown.Location = new System.Drawing.Point(290, 12);
            this.HourNumericUpDown.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.HourNumericUpDown.Name = "HourNumericUpDown";
            this.HourNumericUpDown.Size = new System.Drawing.Size(40, 19);
            this.HourNumericUpDown.TabIndex = 1;
            this.HourNumericUpDown.ValueChanged += new System.EventHandler(this.TimeOrLine_Changed);
            // 
            // HourLabel
            // 
            this.HourLabel.AutoSize = true;
            this.HourLabel.Location = new System.Drawing.Point(332, 15);
            this.HourLabel.Name = "HourLabel";
            this.HourLabel.Text = "時";
            // 
            // MinuteNumericUpDown
            // 
            this.MinuteNumericUpDown.Location = new System.Drawing.Point(355, 12);
            this.MinuteNumericUpDown.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.MinuteNumericUpDown.Name = "MinuteNumericUpDown";
            this.MinuteNumericUpDown.Size = new System.Drawing.Size(40, 19);
            this.MinuteNumericUpDown.TabIndex = 2;
            this.MinuteNumericUpDown.ValueChanged += new System.EventHandler(this.TimeOrLine_Changed);
            // 
            // MinuteLabel
            // 
            this.MinuteLabel.AutoSize = true;
            this.MinuteLabel.Location = new System.Drawing.Point(397, 15);
            this.MinuteLabel.Name = "MinuteLabel";
            this.MinuteLabel.Text = "分";
            // 
            // SecondNumericUpDown
            // 
            this.SecondNumericUpDown.Location = new System.Drawing.Point(420, 12);
            this.SecondNumericUpDown.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.SecondNumericUpDown.Name = "SecondNumericUpDown";
            this.SecondNumericUpDown.Size = new System.Drawing.Size(40, 19);
            this.SecondNumericUpDown.TabIndex = 3;
            this.SecondNumericUpDown.ValueChanged += new System.EventHandler(this.TimeOrLine_Changed);
            // 
            // SecondLabel
            // 
            this.SecondLabel.AutoSize = true;
            this.SecondLabel.Location = new System.Drawing.Point(462, 15);
            this.SecondLabel.Name = "SecondLabel";
            this.SecondLabel.Text = "秒";
            // 
            // RealTimeCheckBox
            // 
            this.RealTimeCheckBox.AutoSize = true;
            this.RealTimeCheckBox.Location = new System.Drawing.Point(495, 14);
            this.RealTimeCheckBox.Name = "RealTimeCheckBox";
            this.RealTimeCheckBox.TabIndex = 4;
            this.RealTimeCheckBox.Text = "現在時刻";
            this.RealTimeCheckBox.UseVisualStyleBackColor = true;
            this.RealTimeCheckBox.CheckedChanged += new System.EventHandler(this.RealTimeCheckBox_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Location = new System.Drawing.Point(12, 44);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(660, 240);
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Location = new System.Drawing.Point(597, 294);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 5;
            this.CloseButton.Text = "閉じる";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormTrainOperationViewing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 329);
            this.Controls.Add(this.LineLabel);
            this.Controls.Add(this.LineComboBox);
            this.Controls.Add(this.CurrentTimeLabel);
            this.Controls.Add(this.HourNumericUpDown);
            this.Controls.Add(this.HourLabel);
            this.Controls.Add(this.MinuteNumericUpDown);
            this.Controls.Add(this.MinuteLabel);
            this.Controls.Add(this.SecondNumericUpDown);
            this.Controls.Add(this.SecondLabel);
            this.Controls.Add(this.RealTimeCheckBox);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.CloseButton);
            this.Name = "FormTrainOperationViewing";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "運行状況表示";
            this.Load += new System.EventHandler(this.FormTrainOperationViewing_Load);
            ((System.ComponentModel.ISupportInitialize)(this.HourNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinuteNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecondNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
