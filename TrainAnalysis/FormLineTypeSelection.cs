/*
 * Asks whether the line to analyze is urban or rural and exposes the choice through IsUrban. On
 * load, every caption is localized and the urban button is selected. OK copies the urban button's
 * state into IsUrban and closes with DialogResult.OK. Cancel closes with DialogResult.Cancel and
 * leaves IsUrban at its constructor value, true, so callers need to check the dialog result before
 * reading it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace TrainAnalysis
{
    /// <summary>
    /// 解析する路線が都会路線か地方路線かを選ぶダイアログ
    /// </summary>
    public class FormLineTypeSelection : Form
    {
        private bool bIsUrban;
        private CultureInfo m_Culture;

        public FormLineTypeSelection()
        {
            InitializeComponent();

            this.bIsUrban = true;
            // Captured once at construction and used for every caption set in Load.
            m_Culture = CultureInfo.CurrentCulture;
        }

        /// <summary>都会路線ならtrue、地方路線ならfalse</summary>
        public bool IsUrban
        {
            get { return bIsUrban; }
        }

        /// <summary>
        /// Captions are replaced here, after InitializeComponent, so the designer's Japanese text
        /// is only the fallback.
        /// </summary>
        private void FormLineTypeSelection_Load(object sender, EventArgs e)
        {
            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();

            this.Text = mi.Get_LineTypeSelectionDialogTitle(m_Culture);
            groupBox1.Text = mi.Get_LineType(m_Culture);
            UrbanRadioButton.Text = mi.Get_UrbanLine(m_Culture);
            RuralRadioButton.Text = mi.Get_RuralLine(m_Culture);
            CancelButton.Text = mi.Get_Cancel(m_Culture);

            UrbanRadioButton.Select();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Only this handler writes bIsUrban, so its value changes only when OK is clicked.
            this.bIsUrban = UrbanRadioButton.Checked;
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton UrbanRadioButton;
        private System.Windows.Forms.RadioButton RuralRadioButton;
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
            this.UrbanRadioButton = new System.Windows.Forms.RadioButton();
            this.RuralRadioButton = new System.Windows.Forms.RadioButton();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.UrbanRadioButton);
            this.groupBox1.Controls.Add(this.RuralRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(23, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(120, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "路線タイプ";
            // 
            // UrbanRadioButton
            // 
            this.UrbanRadioButton.AutoSize = true;
            this.UrbanRadioButton.Location = new System.Drawing.Point(10, 22);
            this.UrbanRadioButton.Name = "UrbanRadioButton";
            this.UrbanRadioButton.TabIndex = 0;
            this.UrbanRadioButton.TabStop = true;
            this.UrbanRadioButton.Text = "都会路線";
            this.UrbanRadioButton.UseVisualStyleBackColor = true;
            // 
            // RuralRadioButton
            // 
            this.RuralRadioButton.AutoSize = true;
            this.RuralRadioButton.Location = new System.Drawing.Point(10, 50);
            this.RuralRadioButton.Name = "RuralRadioButton";
            this.RuralRadioButton.TabIndex = 1;
            this.RuralRadioButton.TabStop = true;
            this.RuralRadioButton.Text = "地方路線";
            this.RuralRadioButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(160, 20);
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
            this.CancelButton.Location = new System.Drawing.Point(160, 66);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 2;
            this.CancelButton.Text = "キャンセル";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // FormLineTypeSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(256, 112);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelButton);
            this.Name = "FormLineTypeSelection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "路線タイプ選択";
            this.Load += new System.EventHandler(this.FormLineTypeSelection_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
