/*
 * A fixed, centered 400x60 dialog with no control box and no taskbar entry, whose single label
 * fills the window and shows one line of progress text. The constructor localizes the title for
 * the current culture, and callers pass each new status to DrawString, which repaints the dialog
 * at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TrainAnalysis
{
    /// <summary>
    /// 解析中の処理状況を表示するウィンドウ
    /// </summary>
    public class FormStatusOutput : Form
    {
        public FormStatusOutput()
        {
            InitializeComponent();

            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();
            // Set after InitializeComponent so the localized title replaces the designer's default
            // text.
            this.Text = mi.Get_StatusOutputDialogTitle(System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 処理状況を表示する（解析は画面の処理と同じスレッドで進むので、すぐに描画する）
        /// </summary>
        public void DrawString(string strStatus)
        {
            this.StatusLabel.Text = strStatus;
            this.Refresh();
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label StatusLabel;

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
            this.StatusLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // StatusLabel
            // 
            this.StatusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Padding = new System.Windows.Forms.Padding(10);
            this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FormStatusOutput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 60);
            this.ControlBox = false;
            this.Controls.Add(this.StatusLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormStatusOutput";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "処理状況";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
