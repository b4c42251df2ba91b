/*
 * Shows a fixed-size About dialog. On load, the designer's title is replaced with a
 * culture-specific one from MultiLanguageInterface, and the label gets the localized program name
 * followed by Application.ProductVersion. The OK button is also the AcceptButton, so Enter closes
 * the dialog with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace Sujitaro
{
    /// <summary>
    /// バージョン情報
    /// </summary>
    public class FormVersion : Form
    {
        public FormVersion()
        {
            InitializeComponent();
        }

        private void FormVersion_Load(object sender, EventArgs e)
        {
            MultiLanguage.MultiLanguageInterface mLIntfc = new MultiLanguage.MultiLanguageInterface();
            CultureInfo cInfo = CultureInfo.CurrentCulture;

            this.Text = mLIntfc.Get_AboutSujitaroDialogTitle(cInfo);
            // Two spaces separate the name from "Version". AutoSize lets the label widen to fit
            // the whole string.
            this.VersionLabel.Text = mLIntfc.Get_Sujitaro(cInfo) + "  Version " + Application.ProductVersion;
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label VersionLabel;
        private System.Windows.Forms.Button OKButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.VersionLabel = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // VersionLabel
            // 
            this.VersionLabel.AutoSize = true;
            this.VersionLabel.Location = new System.Drawing.Point(24, 24);
            this.VersionLabel.Name = "VersionLabel";
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(197, 60);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // FormVersion
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 95);
            this.Controls.Add(this.VersionLabel);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormVersion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "スジ太郎のバージョン情報";
            this.Load += new System.EventHandler(this.FormVersion_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
