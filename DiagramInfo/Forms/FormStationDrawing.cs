/*
 * Shows a track layout image tied to a station in a resizable window. The constructor only stores
 * the station name and image path. Loading happens on Load, which either shows the image with its
 * path beneath it or puts an error message in the label and leaves the picture empty. The loaded
 * image stays held by the picture box until the form is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace DiagramInfo
{
    /// <summary>
    /// 駅に紐づけた配線図を表示するウィンドウ
    /// </summary>
    public class FormStationDrawing : Form
    {
        private string strStnName;
        private string strDrawingPath;
        private CultureInfo m_Culture;

        public FormStationDrawing(string strStnName, string strDrawingPath)
        {
            InitializeComponent();

            this.strStnName = strStnName;
            this.strDrawingPath = strDrawingPath;
            m_Culture = CultureInfo.CurrentCulture;
        }

        private void FormStationDrawing_Load(object sender, EventArgs e)
        {
            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();
            // The title is the localized dialog title, a dash, then the station name.
            this.Text = mi.Get_StationDrawingDialogTitle(m_Culture) + " - " + strStnName;
            this.CloseButton.Text = mi.Get_Close(m_Culture);

            // 配線図がなければその旨を表示する
            if (string.IsNullOrEmpty(strDrawingPath) || !System.IO.File.Exists(strDrawingPath))
            {
                this.MessageLabel.Text = mi.Get_FileNotFoundError(m_Culture) + " : " + strDrawingPath;
                return;
            }
            this.MessageLabel.Text = strDrawingPath;
            try
            {
                this.pictureBox1.Image = Image.FromFile(strDrawingPath);
            }
            catch (OutOfMemoryException)
            {
                // 画像でないファイル（GDI+は画像として読めないファイルにこの例外を投げる）
                this.MessageLabel.Text = mi.Get_InvalidFileContentsError(m_Culture) + " : " + strDrawingPath;
            }
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.Button CloseButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Image.FromFile keeps the file open for the life of the image, so disposing it
                // here releases the file along with the bitmap.
                if (pictureBox1.Image != null)
                {
                    pictureBox1.Image.Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.MessageLabel = new System.Windows.Forms.Label();
            this.CloseButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(560, 380);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            // 
            // MessageLabel
            // 
            this.MessageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.MessageLabel.Location = new System.Drawing.Point(12, 403);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(470, 20);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Location = new System.Drawing.Point(497, 400);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 0;
            this.CloseButton.Text = "閉じる";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // FormStationDrawing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 435);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.CloseButton);
            this.Name = "FormStationDrawing";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "配線図";
            this.Load += new System.EventHandler(this.FormStationDrawing_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
