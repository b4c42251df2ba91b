/*
 * Lets the user pick whether a train type's stop and pass marks are drawn as arrows or circles.
 * The constructor stores the current choice, and Load localizes the texts and focuses the matching
 * radio button. The OK handler writes the checked button back into the same field that StpPass
 * returns. If the dialog is cancelled, the field keeps the value that was passed in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace DiagramInfo
{
    /// <summary>
    /// 列車種別の停車駅・通過駅アイコン種別を選ぶダイアログ（FormLineTypeと同じ形）
    /// </summary>
    public class FormStopPass : Form
    {
        private DiagramEnums.StopPassType stppass;
        private CultureInfo m_Culture;

        public FormStopPass(DiagramEnums.StopPassType stppass)
        {
            InitializeComponent();

            this.stppass = stppass;

            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Read after the dialog closes; it holds the caller's value unless OK was pressed.
        /// </summary>
        public DiagramEnums.StopPassType StpPass
        {
            get { return this.stppass; }
        }

        private void IntializeMessageInCurrentLanguage()
        {
            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();

            this.Text = mi.Get_StopPassDialogTitle(m_Culture);
            ArrowRadioButton.Text = mi.Get_Arrow(m_Culture);
            CircleRadioButton.Text = mi.Get_Circle(m_Culture);
            CancelButton.Text = mi.Get_Cancel(m_Culture);
        }

        private void FormStopPass_Load(object sender, EventArgs e)
        {
            this.IntializeMessageInCurrentLanguage();

            // A value other than the two handled cases focuses neither button.
            switch (this.stppass)
            {
                case DiagramEnums.StopPassType.ArrowStopPass:
                    ArrowRadioButton.Select();
                    break;
                case DiagramEnums.StopPassType.CircleStopPass:
                    CircleRadioButton.Select();
                    break;
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Anything but a checked circle button, including neither button being checked, maps
            // to the arrow type. So after OK the field is always one of these two values.
            if (CircleRadioButton.Checked == true)
            {
                this.stppass = DiagramEnums.StopPassType.CircleStopPass;
            }
            else
            {
                this.stppass = DiagramEnums.StopPassType.ArrowStopPass;
            }
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ArrowRadioButton;
        private System.Windows.Forms.RadioButton CircleRadioButton;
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ArrowRadioButton = new System.Windows.Forms.RadioButton();
            this.CircleRadioButton = new System.Windows.Forms.RadioButton();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ArrowRadioButton);
            this.groupBox1.Controls.Add(this.CircleRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(23, 23);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(105, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // ArrowRadioButton
            // 
            this.ArrowRadioButton.AutoSize = true;
            this.ArrowRadioButton.Location = new System.Drawing.Point(7, 19);
            this.ArrowRadioButton.Name = "ArrowRadioButton";
            this.ArrowRadioButton.TabIndex = 0;
            this.ArrowRadioButton.TabStop = true;
            this.ArrowRadioButton.Text = "矢印";
            this.ArrowRadioButton.UseVisualStyleBackColor = true;
            // 
            // CircleRadioButton
            // 
            this.CircleRadioButton.AutoSize = true;
            this.CircleRadioButton.Location = new System.Drawing.Point(7, 49);
            this.CircleRadioButton.Name = "CircleRadioButton";
            this.CircleRadioButton.TabIndex = 1;
            this.CircleRadioButton.TabStop = true;
            this.CircleRadioButton.Text = "丸印";
            this.CircleRadioButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(157, 23);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(157, 66);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 2;
            this.CancelButton.Text = "キャンセル";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // FormStopPass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 126);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelButton);
            this.Name = "FormStopPass";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "通過/停車表示";
            this.Load += new System.EventHandler(this.FormStopPass_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
