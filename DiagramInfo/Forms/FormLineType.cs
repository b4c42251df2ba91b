/*
 * Lets the user choose a line type as two separate choices, thickness (thin or thick) and pattern
 * (solid or dotted), and combines them into one of four DiagramEnums.LineType values. The caller
 * passes or sets the starting type, shows the form as a dialog, and reads LnType afterwards. On
 * load, the captions are replaced with text for the stored culture, and one radio button in each
 * group is selected to match the starting type. The OK click writes the combined choice back into
 * lntype before the dialog closes, while Cancel leaves it unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace DiagramInfo
{
    public class FormLineType : Form
    {
        /// <summary>
        /// Holds the starting type passed in and, after OK, the type built from the radio buttons;
        /// LnType reads and writes it.
        /// </summary>
        private DiagramEnums.LineType lntype;
        private CultureInfo m_Culture;

        public FormLineType()
        {
            InitializeComponent();
        }

        public FormLineType(DiagramEnums.LineType lntype)
        {
            InitializeComponent();

            this.lntype = lntype;

            // Only this constructor sets m_Culture; the text lookups in
            // IntializeMessageInCurrentLanguage take it as their culture argument.
            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        public DiagramEnums.LineType LnType
        {
            set { this.lntype = value; }
            get { return this.lntype; }
        }

        /// <summary>
        /// Overwrites the designer's default captions with text looked up for m_Culture; it runs
        /// from Load, after InitializeComponent has created the controls it writes to.
        /// </summary>
        private void IntializeMessageInCurrentLanguage()
        {
            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();
            string linetypedialogtitle = mi.Get_DrawingLineTypeSettingDialogTitle(m_Culture);
            string thintitle = mi.Get_ThinLineTitle(m_Culture);
            string thicktitle = mi.Get_ThickLineTitle(m_Culture);
            string solidtitle = mi.Get_SolidLineTitle(m_Culture);
            string dottedtitle = mi.Get_DottedLineTitle(m_Culture);
            string canceltitle = mi.Get_Cancel(m_Culture);

            this.Text = linetypedialogtitle;
            ThinRadioButton.Text = thintitle;
            ThickRadioButton.Text = thicktitle;
            SolidRadioButton.Text = solidtitle;
            DottedRadioButton.Text = dottedtitle;
            CancelButton.Text = canceltitle;
        }

        private void FormLineType_Load(object sender, EventArgs e)
        {
            this.IntializeMessageInCurrentLanguage();

            // Thickness and pattern buttons sit in separate group boxes, so one in each can be on
            // at the same time; a value outside these four cases selects nothing here.
            switch (this.lntype)
            {
                case DiagramEnums.LineType.NarrowSolid:
                    ThinRadioButton.Select();
                    SolidRadioButton.Select();
                    break;
                case DiagramEnums.LineType.ThickSolid:
                    ThickRadioButton.Select();
                    SolidRadioButton.Select();
                    break;
                case DiagramEnums.LineType.NarrowDot:
                    ThinRadioButton.Select();
                    DottedRadioButton.Select();
                    break;
                case DiagramEnums.LineType.ThickDot:
                    ThickRadioButton.Select();
                    DottedRadioButton.Select();
                    break;
            }
        }
        /// <summary>
        /// Runs before the dialog closes with OK, since the button's DialogResult is OK, so LnType
        /// holds the new value once ShowDialog returns. Example: with Thick and Dotted checked, the
        /// third test fails and the fourth gives ThickDot.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            if (ThinRadioButton.Checked == true && SolidRadioButton.Checked == true)
            {
                this.lntype = DiagramEnums.LineType.NarrowSolid;
            }
            else if (ThickRadioButton.Checked == true && SolidRadioButton.Checked == true)
            {
                this.lntype = DiagramEnums.LineType.ThickSolid;
            }
            else if (ThinRadioButton.Checked == true && DottedRadioButton.Checked == true)
            {
                this.lntype = DiagramEnums.LineType.NarrowDot;
            }
            else if (ThickRadioButton.Checked == true && DottedRadioButton.Checked == true)
            {
                this.lntype = DiagramEnums.LineType.ThickDot;
            }
            else
            {
                // Reached when a group has no button checked; the result then falls back to
                // NarrowSolid.
                this.lntype = DiagramEnums.LineType.NarrowSolid;
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// groupBox1 holds the thickness buttons and groupBox2 the pattern buttons; each box makes
        /// its two radio buttons exclusive only of each other.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ThickRadioButton;
        private System.Windows.Forms.RadioButton ThinRadioButton;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton DottedRadioButton;
        private System.Windows.Forms.RadioButton SolidRadioButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLineType));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ThickRadioButton = new System.Windows.Forms.RadioButton();
            this.ThinRadioButton = new System.Windows.Forms.RadioButton();
            this.CancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.DottedRadioButton = new System.Windows.Forms.RadioButton();
            this.SolidRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ThickRadioButton);
            this.groupBox1.Controls.Add(this.ThinRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(23, 23);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(105, 80);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // ThickRadioButton
            // 
            this.ThickRadioButton.AutoSize = true;
            this.ThickRadioButton.Location = new System.Drawing.Point(7, 49);
            this.ThickRadioButton.Name = "ThickRadioButton";
            this.ThickRadioButton.Size = new System.Drawing.Size(47, 16);
            this.ThickRadioButton.TabIndex = 1;
            this.ThickRadioButton.TabStop = true;
            this.ThickRadioButton.Text = "太線";
            this.ThickRadioButton.UseVisualStyleBackColor = true;
            // 
            // ThinRadioButton
            // 
            this.ThinRadioButton.AutoSize = true;
            this.ThinRadioButton.Location = new System.Drawing.Point(7, 19);
            this.ThinRadioButton.Name = "ThinRadioButton";
            this.ThinRadioButton.Size = new System.Drawing.Size(47, 16);
            this.ThinRadioButton.TabIndex = 0;
            this.ThinRadioButton.TabStop = true;
            this.ThinRadioButton.Text = "細線";
            this.ThinRadioButton.UseVisualStyleBackColor = true;
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(157, 66);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 5;
            this.CancelButton.Text = "キャンセル";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(157, 23);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 4;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.DottedRadioButton);
            this.groupBox2.Controls.Add(this.SolidRadioButton);
            this.groupBox2.Location = new System.Drawing.Point(23, 109);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(105, 89);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            // 
            // DottedRadioButton
            // 
            this.DottedRadioButton.AutoSize = true;
            this.DottedRadioButton.Location = new System.Drawing.Point(7, 53);
            this.DottedRadioButton.Name = "DottedRadioButton";
            this.DottedRadioButton.Size = new System.Drawing.Size(47, 16);
            this.DottedRadioButton.TabIndex = 1;
            this.DottedRadioButton.TabStop = true;
            this.DottedRadioButton.Text = "破線";
            this.DottedRadioButton.UseVisualStyleBackColor = true;
            // 
            // SolidRadioButton
            // 
            this.SolidRadioButton.AutoSize = true;
            this.SolidRadioButton.Location = new System.Drawing.Point(7, 19);
            this.SolidRadioButton.Name = "SolidRadioButton";
            this.SolidRadioButton.Size = new System.Drawing.Size(47, 16);
            this.SolidRadioButton.TabIndex = 0;
            this.SolidRadioButton.TabStop = true;
            this.SolidRadioButton.Text = "実線";
            this.SolidRadioButton.UseVisualStyleBackColor = true;
            // 
            // FormLineType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 218);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.groupBox2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormLineType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "線種";
            this.Load += new System.EventHandler(this.FormLineType_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
