/*
 * Collects a repetition count and a pattern width in minutes and seconds for repeating a selected
 * group of trains. The caller reads Repetition, Minute and Second after the dialog closes. These
 * values are filled only in the OK click handler, so until OK is pressed Repetition stays 0 and
 * Minute and Second keep their default 0. The OK button also carries DialogResult.OK, so the form
 * closes right after the handler has copied the spinner values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace DiagramInfo
{
    /// <summary>
    /// 選択した列車群をパターン幅ずつずらして繰り返し追加する（パターンダイヤ作成）ダイアログ
    /// </summary>
    public class FormPatternDiagram : Form
    {
        /// <summary>
        /// Zero means no repetition has been confirmed; after OK it lies within the spinner range
        /// of 1 to 100.
        /// </summary>
        private int nRepetition;
        private int nMinute;
        private int nSecond;
        private CultureInfo m_Culture;

        public FormPatternDiagram()
        {
            InitializeComponent();

            // OKが押されるまでは繰り返さない
            this.nRepetition = 0;
            // The culture is captured once here and used for every label text set on load.
            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        /// <summary>繰り返し回数</summary>
        public int Repetition
        {
            get { return nRepetition; }
        }

        /// <summary>パターン幅（分）</summary>
        public int Minute
        {
            get { return nMinute; }
        }

        /// <summary>パターン幅（秒）</summary>
        public int Second
        {
            get { return nSecond; }
        }

        private void IntializeMessageInCurrentLanguage()
        {
            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();

            this.Text = mi.Get_CreatePatternDiagramDialogTitle(m_Culture);
            // The two explanation strings are joined with CRLF so the label shows two lines,
            // matching its two-line designer text.
            ExplanationLabel.Text = mi.Get_CreatePatternDiagramExplanation1(m_Culture) + "\r\n"
                + mi.Get_CreatePatternDiagramExplanation2(m_Culture);
            RepetitionLabel.Text = mi.Get_RepetitionNumberTitle(m_Culture);
            PatternSpanLabel.Text = mi.Get_PatternTimeSpanTitle(m_Culture);
            MinuteLabel.Text = mi.Get_MinuteOnTrainOperationDialog(m_Culture);
            SecondLabel.Text = mi.Get_SecondOnTrainOperationDialog(m_Culture);
            CancelButton.Text = mi.Get_Cancel(m_Culture);
        }

        private void FormPatternDiagram_Load(object sender, EventArgs e)
        {
            this.IntializeMessageInCurrentLanguage();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // The spinners hold whole numbers within their limits, so these casts stay in range
            // (minutes 0 to 1440, seconds 0 to 59). For example, 10 and 30 give a width of 10 min
            // 30 s.
            this.nRepetition = (int)RepetitionNumericUpDown.Value;
            this.nMinute = (int)MinuteNumericUpDown.Value;
            this.nSecond = (int)SecondNumericUpDown.Value;
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label ExplanationLabel;
        private System.Windows.Forms.Label RepetitionLabel;
        private System.Windows.Forms.NumericUpDown RepetitionNumericUpDown;
        private System.Windows.Forms.Label PatternSpanLabel;
        private System.Windows.Forms.NumericUpDown MinuteNumericUpDown;
        private System.Windows.Forms.Label MinuteLabel;
        private System.Windows.Forms.NumericUpDown SecondNumericUpDown;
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

        private void InitializeComponent()
        {
            this.ExplanationLabel = new System.Windows.Forms.Label();
            this.RepetitionLabel = new System.Windows.Forms.Label();
            this.RepetitionNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.PatternSpanLabel = new System.Windows.Forms.Label();
            this.MinuteNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.MinuteLabel = new System.Windows.Forms.Label();
            this.SecondNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.SecondLabel = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.RepetitionNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinuteNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecondNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // ExplanationLabel
            // 
            this.ExplanationLabel.Location = new System.Drawing.Point(12, 12);
            this.ExplanationLabel.Name = "ExplanationLabel";
            this.ExplanationLabel.Size = new System.Drawing.Size(240, 30);
            this.ExplanationLabel.Text = "選択した列車群をもとに\r\nパターンダイヤを作成します";
            // 
            // RepetitionLabel
            // 
            this.RepetitionLabel.AutoSize = true;
            this.RepetitionLabel.Location = new System.Drawing.Point(12, 56);
            this.RepetitionLabel.Name = "RepetitionLabel";
            this.RepetitionLabel.Text = "繰り返し回数";
            // 
            // RepetitionNumericUpDown
            // 
            this.RepetitionNumericUpDown.Location = new System.Drawing.Point(100, 54);
            this.RepetitionNumericUpDown.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.RepetitionNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.RepetitionNumericUpDown.Name = "RepetitionNumericUpDown";
            this.RepetitionNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.RepetitionNumericUpDown.TabIndex = 0;
            this.RepetitionNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // PatternSpanLabel
            // 
            this.PatternSpanLabel.AutoSize = true;
            this.PatternSpanLabel.Location = new System.Drawing.Point(12, 86);
            this.PatternSpanLabel.Name = "PatternSpanLabel";
            this.PatternSpanLabel.Text = "パターン幅";
            // 
            // MinuteNumericUpDown
            // 
            this.MinuteNumericUpDown.Location = new System.Drawing.Point(100, 84);
            this.MinuteNumericUpDown.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            this.MinuteNumericUpDown.Name = "MinuteNumericUpDown";
            this.MinuteNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.MinuteNumericUpDown.TabIndex = 1;
            this.MinuteNumericUpDown.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // MinuteLabel
            // 
            this.MinuteLabel.AutoSize = true;
            this.MinuteLabel.Location = new System.Drawing.Point(152, 86);
            this.MinuteLabel.Name = "MinuteLabel";
            this.MinuteLabel.Text = "分";
            // 
            // SecondNumericUpDown
            // 
            this.SecondNumericUpDown.Location = new System.Drawing.Point(180, 84);
            this.SecondNumericUpDown.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.SecondNumericUpDown.Name = "SecondNumericUpDown";
            this.SecondNumericUpDown.Size = new System.Drawing.Size(45, 19);
            this.SecondNumericUpDown.TabIndex = 2;
            // 
            // SecondLabel
            // 
            this.SecondLabel.AutoSize = true;
            this.SecondLabel.Location = new System.Drawing.Point(228, 86);
            this.SecondLabel.Name = "SecondLabel";
            this.SecondLabel.Text = "秒";
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(270, 12);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 3;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(270, 80);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 4;
            this.CancelButton.Text = "キャンセル";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // FormPatternDiagram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 120);
            this.Controls.Add(this.ExplanationLabel);
            this.Controls.Add(this.RepetitionLabel);
            this.Controls.Add(this.RepetitionNumericUpDown);
            this.Controls.Add(this.PatternSpanLabel);
            this.Controls.Add(this.MinuteNumericUpDown);
            this.Controls.Add(this.MinuteLabel);
            this.Controls.Add(this.SecondNumericUpDown);
            this.Controls.Add(this.SecondLabel);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelButton);
            this.Name = "FormPatternDiagram";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "パターンダイヤ作成";
            this.Load += new System.EventHandler(this.FormPatternDiagram_Load);
            ((System.ComponentModel.ISupportInitialize)(this.RepetitionNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinuteNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecondNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
