/*
 * Collects a time offset in hours, minutes and seconds plus a direction (down or up) for shifting
 * times all at once. On Load the designer captions are replaced with strings for the current
 * culture, and the Down radio button is selected. The control values are copied into the backing
 * fields only in OKButton_Click, so the caller should read Hour, Minute, Second and IsTimeDown
 * after ShowDialog returns OK. If the dialog is cancelled, the fields keep their earlier values:
 * zero, and Down.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace DiagramInfo
{
    /// <summary>
    /// 選択した時刻を一括で繰り下げ・繰り上げるダイアログ
    /// </summary>
    public class FormTimeModification : Form
    {
        /// <summary>
        /// Written only by OKButton_Click and read through the public properties; until then they
        /// stay 0.
        /// </summary>
        private int nHour;
        private int nMinute;
        private int nSecond;
        private bool bIsTimeDown;
        private CultureInfo m_Culture;

        public FormTimeModification()
        {
            InitializeComponent();

            // Matches the Down radio button that Load selects, so IsTimeDown agrees with the
            // dialog's opening state even before OK is pressed.
            this.bIsTimeDown = true;
            // Captured once at construction and used for every localized caption lookup.
            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        /// <summary>移動する時間（時）</summary>
        public int Hour
        {
            get { return nHour; }
        }

        /// <summary>移動する時間（分）</summary>
        public int Minute
        {
            get { return nMinute; }
        }

        /// <summary>移動する時間（秒）</summary>
        public int Second
        {
            get { return nSecond; }
        }

        /// <summary>繰り下げならtrue、繰り上げならfalse</summary>
        public bool IsTimeDown
        {
            get { return bIsTimeDown; }
        }

        /// <summary>
        /// The OK button is not in this list and keeps its designer text.
        /// </summary>
        private void IntializeMessageInCurrentLanguage()
        {
            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();

            this.Text = mi.Get_TimeModificationDialogTitle(m_Culture);
            groupBox1.Text = mi.Get_MoveUpOrDown(m_Culture);
            DownRadioButton.Text = mi.Get_MoveDownOnTimeModificationDialog(m_Culture);
            UpRadioButton.Text = mi.Get_MoveUpOnTimeModificationDialog(m_Culture);
            HourLabel.Text = mi.Get_HoursOnTimeModificationDialog(m_Culture);
            MinuteLabel.Text = mi.Get_MinuteOnTrainOperationDialog(m_Culture);
            SecondLabel.Text = mi.Get_SecondOnTrainOperationDialog(m_Culture);
            CancelButton.Text = mi.Get_Cancel(m_Culture);
        }

        private void FormTimeModification_Load(object sender, EventArgs e)
        {
            this.IntializeMessageInCurrentLanguage();
            // Selecting the Down button makes it the starting choice of the two radio buttons in
            // groupBox1.
            DownRadioButton.Select();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // The designer sets maximums of 23, 59 and 59 with no decimal places, so each cast
            // gives a whole number in range; for example 1 h 30 m 0 s gives Hour 1, Minute 30 and
            // Second 0.
            this.nHour = (int)HourNumericUpDown.Value;
            this.nMinute = (int)MinuteNumericUpDown.Value;
            this.nSecond = (int)SecondNumericUpDown.Value;
            // Up is the only other button in the group, so unchecked Down means a move up.
            this.bIsTimeDown = DownRadioButton.Checked;
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton DownRadioButton;
        private System.Windows.Forms.RadioButton UpRadioButton;
        private System.Windows.Forms.NumericUpDown HourNumericUpDown;
        private System.Windows.Forms.NumericUpDown MinuteNumericUpDown;
        private System.Windows.Forms.NumericUpDown SecondNumericUpDown;
        private System.Windows.Forms.Label HourLabel;
        private System.Windows.Forms.Label MinuteLabel;
        private System.Windows.Forms.Label SecondLabel;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OKButton and CancelButton carry DialogResult values, so either one closes the dialog,
        /// and OK's Click handler runs before it closes.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.DownRadioButton = new System.Windows.Forms.RadioButton();
            this.UpRadioButton = new System.Windows.Forms.RadioButton();
            this.HourNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.MinuteNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.SecondNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.HourLabel = new System.Windows.Forms.Label();
            this.MinuteLabel = new System.Windows.Forms.Label();
            this.SecondLabel = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HourNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinuteNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecondNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.DownRadioButton);
            this.groupBox1.Controls.Add(this.UpRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(240, 50);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "全体を移動";
            // 
            // DownRadioButton
            // 
            this.DownRadioButton.AutoSize = true;
            this.DownRadioButton.Location = new System.Drawing.Point(12, 20);
            this.DownRadioButton.Name = "DownRadioButton";
            this.DownRadioButton.TabIndex = 0;
            this.DownRadioButton.TabStop = true;
            this.DownRadioButton.Text = "繰り下げ";
            this.DownRadioButton.UseVisualStyleBackColor = true;
            // 
            // UpRadioButton
            // 
            this.UpRadioButton.AutoSize = true;
            this.UpRadioButton.Location = new System.Drawing.Point(122, 20);
            this.UpRadioButton.Name = "UpRadioButton";
            this.UpRadioButton.TabIndex = 1;
            this.UpRadioButton.TabStop = true;
            this.UpRadioButton.Text = "繰り上げ";
            this.UpRadioButton.UseVisualStyleBackColor = true;
            // 
            // HourNumericUpDown
            // 
            this.HourNumericUpDown.Location = new System.Drawing.Point(12, 76);
            this.HourNumericUpDown.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.HourNumericUpDown.Name = "HourNumericUpDown";
            this.HourNumericUpDown.Size = new System.Drawing.Size(45, 19);
            this.HourNumericUpDown.TabIndex = 1;
            // 
            // HourLabel
            // 
            this.HourLabel.AutoSize = true;
            this.HourLabel.Location = new System.Drawing.Point(60, 78);
            this.HourLabel.Name = "HourLabel";
            this.HourLabel.Text = "時";
            // 
            // MinuteNumericUpDown
            // 
            this.MinuteNumericUpDown.Location = new System.Drawing.Point(92, 76);
            this.MinuteNumericUpDown.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.MinuteNumericUpDown.Name = "MinuteNumericUpDown";
            this.MinuteNumericUpDown.Size = new System.Drawing.Size(45, 19);
            this.MinuteNumericUpDown.TabIndex = 2;
            // 
            // MinuteLabel
            // 
            this.MinuteLabel.AutoSize = true;
            this.MinuteLabel.Location = new System.Drawing.Point(140, 78);
            this.MinuteLabel.Name = "MinuteLabel";
            this.MinuteLabel.Text = "分";
            // 
            // SecondNumericUpDown
            // 
            this.SecondNumericUpDown.Location = new System.Drawing.Point(172, 76);
            this.SecondNumericUpDown.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.SecondNumericUpDown.Name = "SecondNumericUpDown";
            this.SecondNumericUpDown.Size = new System.Drawing.Size(45, 19);
            this.SecondNumericUpDown.TabIndex = 3;
            // 
            // SecondLabel
            // 
            this.SecondLabel.AutoSize = true;
            this.SecondLabel.Location = new System.Drawing.Point(220, 78);
            this.SecondLabel.Name = "SecondLabel";
            this.SecondLabel.Text = "秒";
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(270, 18);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 4;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(270, 72);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 5;
            this.CancelButton.Text = "キャンセル";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // FormTimeModification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 112);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.HourNumericUpDown);
            this.Controls.Add(this.HourLabel);
            this.Controls.Add(this.MinuteNumericUpDown);
            this.Controls.Add(this.MinuteLabel);
            this.Controls.Add(this.SecondNumericUpDown);
            this.Controls.Add(this.SecondLabel);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelButton);
            this.Name = "FormTimeModification";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "時刻一括編集";
            this.Load += new System.EventHandler(this.FormTimeModification_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HourNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinuteNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecondNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
