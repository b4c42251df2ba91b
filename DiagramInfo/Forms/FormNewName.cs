/*
 * Asks the user for a name in a single text box and refuses an empty one. The caller sets NewName,
 * and Load copies it into the text box after localizing the title and the Cancel caption; OK
 * copies the text back into NewName before the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace DiagramInfo
{
    public class FormNewName : Form
    {
        /// <summary>
        /// Holds the caller's starting name and, after OK, the text the user entered.
        /// </summary>
        private string newname;
        private CultureInfo m_Culture;

        public FormNewName()
        {
            InitializeComponent();

            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        public string NewName
        {
            get { return newname; }
            set { this.newname = value; }
        }

        private void IntializeMessageInCurrentLanguage()
        {
            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();
            string newnamedialogtitle = mi.Get_NewNameDialogTitle(m_Culture);
            string canceltitle = mi.Get_Cancel(m_Culture);

            this.Text = newnamedialogtitle;
            CancelButton.Text = canceltitle;
        }

        private void FormNewName_Load(object sender, EventArgs e)
        {
            this.IntializeMessageInCurrentLanguage();

            this.textBox1.Text = newname;
        }

        /// <summary>
        /// Only the exact empty string is rejected, so a name made of spaces passes. Setting
        /// e.Cancel keeps focus in the text box, so OK cannot close the dialog with an empty name,
        /// while CancelButton has CausesValidation turned off and can still close it.
        /// </summary>
        private void textBox1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The messages are looked up again on each validation, using the culture captured in
            // the constructor.
            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();
            string nullstringmessage = mi.Get_NullStringErrorMessage(m_Culture);
            string errortitle = mi.Get_Error(m_Culture);

            if (this.textBox1.Text == "")
            {
                MessageBox.Show(nullstringmessage, errortitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Runs before the dialog closes with OK, since the button's DialogResult is OK; Cancel
            // leaves newname as the caller set it.
            this.newname = textBox1.Text;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button OKButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNewName));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.CancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(27, 48);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(134, 19);
            this.textBox1.TabIndex = 5;
            this.textBox1.Validating += new System.ComponentModel.CancelEventHandler(this.textBox1_Validating);
            // 
            // CancelButton
            // 
            this.CancelButton.CausesValidation = false;
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(197, 69);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 4;
            this.CancelButton.Text = "キャンセル";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(197, 29);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 3;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // FormNewName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 115);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OKButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormNewName";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新しい名前";
            this.Load += new System.EventHandler(this.FormNewName_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
