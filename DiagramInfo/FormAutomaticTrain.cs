/*
 * Shows a dialog that gathers the settings for adding a train: its type, start and end stations,
 * departure time, and whether other trains are taken into account. The constructor copies the
 * caller's lists. The Load handler fills the controls from those copies, reversing the station
 * order when bisdown is false. The OK handler copies the chosen values into the fields that the
 * public properties return. Callers should read the properties only after the dialog closes with
 * OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DiagramInfo
{
    public class FormAutomaticTrain : Form
    {
        private Button OKButton;
        private Button CancelButton;
        private ComboBox TraintypeComboBox;
        private ComboBox StartStnComboBox;
        private ComboBox EndStnComboBox;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private NumericUpDown HourNumericUpDown;
        private NumericUpDown MinuteNumericUpDown;
        private NumericUpDown SecondNumericUpDown;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private GroupBox groupBox1;
        private RadioButton CrossingNoRadioButton;
        private RadioButton CrossingYesRadioButton;

        /// <summary>
        /// When true, stations keep the order they were passed in; when false, they are shown
        /// last-to-first.
        /// </summary>
        bool bisdown;

        List<string> traintypes;
        List<string> stationnames;

        //返却用
        private string traintype;
        private string startstnname;
        private string endstnname;
        private DateTime starttime;
        private bool iscrossingconsidered;

        private Container components;

        public FormAutomaticTrain(bool bisdown, List<string> traintypes, List<string> stationnames)
        {
            InitializeComponent();
            this.bisdown = bisdown;

            //コピーを格納(参照渡しにしない)
            this.traintypes = new List<string>();
            foreach (string traintype in traintypes)
            {
                this.traintypes.Add(traintype);
            }

            this.stationnames = new List<string>();
            foreach (string stationname in stationnames)
            {
                this.stationnames.Add(stationname);
            }

            traintype = "";
            startstnname = "";
            endstnname = "";
            // Tick 0, the earliest DateTime, marks that nothing has been chosen yet. It stays this
            // way if the dialog is cancelled.
            starttime = new DateTime(0);
            iscrossingconsidered = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //返り値用プロパティ
        public string TrainType
        {
            get { return traintype; }
            set { traintype = value; }
        }

        public string StartStnName
        {
            get { return startstnname; }
            set { startstnname = value; }
        }

        public string EndStnName
        {
            get { return endstnname; }
            set { endstnname = value; }
        }

        public DateTime StartTime
        {
            get { return starttime; }
            set { starttime = value; }
        }

        public bool IsCrossingConsidered
        {
            get { return iscrossingconsidered; }
            set { iscrossingconsidered = value; }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAutomaticTrain));
            TraintypeComboBox = new ComboBox();
            label1 = new Label();
            OKButton = new Button();
            CancelButton = new Button();
            StartStnComboBox = new ComboBox();
            EndStnComboBox = new ComboBox();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            HourNumericUpDown = new NumericUpDown();
            MinuteNumericUpDown = new NumericUpDown();
            SecondNumericUpDown = new NumericUpDown();
            label5 = new Label();
            label6 = new Label();
            label7 = new Label();
            label8 = new Label();
            groupBox1 = new GroupBox();
            CrossingNoRadioButton = new RadioButton();
            CrossingYesRadioButton = new RadioButton();
            ((System.ComponentModel.ISupportInitialize)HourNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)MinuteNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)SecondNumericUpDown).BeginInit();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // TraintypeComboBox
            // 
            TraintypeComboBox.FormattingEnabled = true;
            TraintypeComboBox.Location = new Point(123, 29);
            TraintypeComboBox.Name = "TraintypeComboBox";
            TraintypeComboBox.Size = new Size(121, 20);
            TraintypeComboBox.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(25, 37);
            label1.Name = "label1";
            label1.Size = new Size(53, 12);
            label1.TabIndex = 1;
            label1.Text = "列車種別";
            // 
            // OKButton
            // 
            OKButton.DialogResult = DialogResult.OK;
            OKButton.Location = new Point(332, 27);
            OKButton.Name = "OKButton";
            OKButton.Size = new Size(75, 23);
            OKButton.TabIndex = 2;
            OKButton.Text = "OK";
            OKButton.UseVisualStyleBackColor = true;
            OKButton.Click += new EventHandler(OKButton_Click);
            // 
            // CancelButton
            // 
            CancelButton.DialogResult = DialogResult.Cancel;
            CancelButton.Location = new Point(332, 83);
            CancelButton.Name = "CancelButton";
            CancelButton.Size = new Size(75, 23);
            CancelButton.TabIndex = 3;
            CancelButton.Text = "キャンセル";
            CancelButton.UseVisualStyleBackColor = true;
            // 
            // StartStnComboBox
            // 
            StartStnComboBox.FormattingEnabled = true;
            StartStnComboBox.Location = new Point(123, 73);
            StartStnComboBox.Name = "StartStnComboBox";
            StartStnComboBox.Size = new Size(121, 20);
            StartStnComboBox.TabIndex = 4;
            // 
            // EndStnComboBox
            // 
            EndStnComboBox.FormattingEnabled = true;
            EndStnComboBox.Location = new Point(123, 121);
            EndStnComboBox.Name = "EndStnComboBox";
            EndStnComboBox.Size = new Size(121, 20);
            EndStnComboBox.TabIndex = 5;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(25, 80);
            label2.Name = "label2";
            label2.Size = new Size(41, 12);
            label2.TabIndex = 6;
            label2.Text = "出発駅";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(25, 128);
            label3.Name = "label3";
            label3.Size = new Size(41, 12);
            label3.TabIndex = 7;
            label3.Text = "到着駅";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(25, 176);
            label4.Name = "label4";
            label4.Size = new Size(53, 12);
            label4.TabIndex = 8;
            label4.Text = "出発時刻";
            // 
            // HourNumericUpDown
            // 
            HourNumericUpDown.Location = new Point(123, 168);
            HourNumericUpDown.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            HourNumericUpDown.Name = "HourNumericUpDown";
            HourNumericUpDown.Size = new Size(50, 19);
            HourNumericUpDown.TabIndex = 9;
            // 
            // MinuteNumericUpDown
            // 
            MinuteNumericUpDown.Location = new Point(202, 169);
            MinuteNumericUpDown.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            MinuteNumericUpDown.Name = "MinuteNumericUpDown";
            MinuteNumericUpDown.Size = new Size(49, 19);
            MinuteNumericUpDown.TabIndex = 10;
            // 
            // SecondNumericUpDown
            // 
            SecondNumericUpDown.Location = new Point(281, 169);
            SecondNumericUpDown.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            SecondNumericUpDown.Name = "SecondNumericUpDown";
            SecondNumericUpDown.Size = new Size(49, 19);
            SecondNumericUpDown.TabIndex = 11;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(179, 176);
            label5.Name = "label5";
            label5.Size = new Size(17, 12);
            label5.TabIndex = 12;
            label5.Text = "時";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(258, 176);
            label6.Name = "label6";
            label6.Size = new Size(17, 12);
            label6.TabIndex = 13;
            label6.Text = "分";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(336, 176);
            label7.Name = "label7";
            label7.Size = new Size(17, 12);
            label7.TabIndex = 14;
            label7.Text = "秒";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(25, 227);
            label8.Name = "label8";
            label8.Size = new Size(75, 12);
            label8.TabIndex = 15;
            label8.Text = "他列車の考慮";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(CrossingNoRadioButton);
            groupBox1.Controls.Add(CrossingYesRadioButton);
            groupBox1.Location = new Point(123, 205);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(174, 46);
            groupBox1.TabIndex = 16;
            groupBox1.TabStop = false;
            // 
            // CrossingNoRadioButton
            // 
            CrossingNoRadioButton.AutoSize = true;
            CrossingNoRadioButton.Location = new Point(100, 19);
            CrossingNoRadioButton.Name = "CrossingNoRadioButton";
            CrossingNoRadioButton.Size = new Size(52, 16);
            CrossingNoRadioButton.TabIndex = 1;
            CrossingNoRadioButton.TabStop = true;
            CrossingNoRadioButton.Text = "しない";
            CrossingNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // CrossingYesRadioButton
            // 
            CrossingYesRadioButton.AutoSize = true;
            CrossingYesRadioButton.Location = new Point(18, 19);
            CrossingYesRadioButton.Name = "CrossingYesRadioButton";
            CrossingYesRadioButton.Size = new Size(42, 16);
            CrossingYesRadioButton.TabIndex = 0;
            CrossingYesRadioButton.TabStop = true;
            CrossingYesRadioButton.Text = "する";
            CrossingYesRadioButton.UseVisualStyleBackColor = true;
            // 
            // FormAutomaticTrain
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(419, 273);
            Controls.Add(groupBox1);
            Controls.Add(label8);
            Controls.Add(label7);
            Controls.Add(label6);
            Controls.Add(label5);
            Controls.Add(SecondNumericUpDown);
            Controls.Add(MinuteNumericUpDown);
            Controls.Add(HourNumericUpDown);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(EndStnComboBox);
            Controls.Add(StartStnComboBox);
            Controls.Add(CancelButton);
            Controls.Add(OKButton);
            Controls.Add(label1);
            Controls.Add(TraintypeComboBox);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "FormAutomaticTrain";
            StartPosition = FormStartPosition.CenterParent;
            Text = "自動列車追加";
            Load += new EventHandler(FormAutomaticTrain_Load);
            ((System.ComponentModel.ISupportInitialize)HourNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)MinuteNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)SecondNumericUpDown).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private void FormAutomaticTrain_Load(object sender, EventArgs e)
        {
            foreach (string traintype in traintypes)
            {
                TraintypeComboBox.Items.Add(traintype);
            }

            // For the reversed order, j runs from the end of the list. With 3 stations, i = 0, 1,
            // 2 gives j = 2, 1, 0. Both station boxes get the same order.
            for (int i = 0; i < stationnames.Count; i++)
            {
                int j;
                if (bisdown)
                {
                    j = i;
                }
                else
                {
                    j = stationnames.Count - i - 1;
                }
                StartStnComboBox.Items.Add(stationnames[j]);
                EndStnComboBox.Items.Add(stationnames[j]);
            }

            // The defaults are the first type, the first listed station as the start, and the last
            // listed station as the end. This needs at least one train type and one station;
            // setting index 0 on an empty box throws.
            TraintypeComboBox.SelectedIndex = 0;
            StartStnComboBox.SelectedIndex = 0;
            EndStnComboBox.SelectedIndex = stationnames.Count - 1;

            CrossingNoRadioButton.Checked = true;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            traintype = TraintypeComboBox.Items[TraintypeComboBox.SelectedIndex].ToString();
            startstnname = StartStnComboBox.Items[StartStnComboBox.SelectedIndex].ToString();
            endstnname = EndStnComboBox.Items[EndStnComboBox.SelectedIndex].ToString();
            // Only the time of day is used, because the date is a fixed constant. Each decimal
            // value is turned into text and then into an int, so a Value of 7 becomes "7" and then
            // 7. The Maximum settings of 23 and 59 keep the hour, minute and second within
            // DateTime's valid range.
            starttime = new DateTime(2009, 1, 1, int.Parse(HourNumericUpDown.Value.ToString()),//時
                int.Parse(MinuteNumericUpDown.Value.ToString()),//分
                int.Parse(SecondNumericUpDown.Value.ToString()));//秒
            iscrossingconsidered = CrossingYesRadioButton.Checked;
        }
    }
}
