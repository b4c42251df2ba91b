using System;
using System.Windows.Forms;

namespace DiagramInfo
{
    partial class FormCarMgmtNumEdit
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を破棄及び解放する場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button ModifyButton;
        private System.Windows.Forms.ListBox TrainsListBox;
        private System.Windows.Forms.Label TrainInfoLabel;
        private System.Windows.Forms.TextBox MgmtNumberTextBox;
        private System.Windows.Forms.Label CarMngmtNumberLabel;

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCarMgmtNumEdit));
            this.CloseButton = new System.Windows.Forms.Button();
            this.ModifyButton = new System.Windows.Forms.Button();
            this.TrainsListBox = new System.Windows.Forms.ListBox();
            this.TrainInfoLabel = new System.Windows.Forms.Label();
            this.MgmtNumberTextBox = new System.Windows.Forms.TextBox();
            this.CarMngmtNumberLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CloseButton.Location = new System.Drawing.Point(296, 36);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 13;
            this.CloseButton.Text = "閉じる";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // ModifyButton
            // 
            this.ModifyButton.Location = new System.Drawing.Point(159, 59);
            this.ModifyButton.Name = "ModifyButton";
            this.ModifyButton.Size = new System.Drawing.Size(75, 23);
            this.ModifyButton.TabIndex = 12;
            this.ModifyButton.Text = "変更";
            this.ModifyButton.UseVisualStyleBackColor = true;
            this.ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
            // 
            // TrainsListBox
            // 
            this.TrainsListBox.FormattingEnabled = true;
            this.TrainsListBox.ItemHeight = 12;
            this.TrainsListBox.Location = new System.Drawing.Point(29, 132);
            this.TrainsListBox.Name = "TrainsListBox";
            this.TrainsListBox.Size = new System.Drawing.Size(345, 136);
            this.TrainsListBox.TabIndex = 11;
            // 
            // TrainInfoLabel
            // 
            this.TrainInfoLabel.AutoSize = true;
            this.TrainInfoLabel.Location = new System.Drawing.Point(27, 101);
            this.TrainInfoLabel.Name = "TrainInfoLabel";
            this.TrainInfoLabel.Size = new System.Drawing.Size(53, 12);
            this.TrainInfoLabel.TabIndex = 10;
            this.TrainInfoLabel.Text = "列車情報";
            // 
            // MgmtNumberTextBox
            // 
            this.MgmtNumberTextBox.Location = new System.Drawing.Point(29, 59);
            this.MgmtNumberTextBox.Name = "MgmtNumberTextBox";
            this.MgmtNumberTextBox.ReadOnly = true;
            this.MgmtNumberTextBox.Size = new System.Drawing.Size(100, 19);
            this.MgmtNumberTextBox.TabIndex = 9;
            // 
            // CarMngmtNumberLabel
            // 
            this.CarMngmtNumberLabel.AutoSize = true;
            this.CarMngmtNumberLabel.Location = new System.Drawing.Point(27, 24);
            this.CarMngmtNumberLabel.Name = "CarMngmtNumberLabel";
            this.CarMngmtNumberLabel.Size = new System.Drawing.Size(77, 12);
            this.CarMngmtNumberLabel.TabIndex = 8;
            this.CarMngmtNumberLabel.Text = "車両運用番号";
            // 
            // FormCarMgmtNumEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 290);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.ModifyButton);
            this.Controls.Add(this.TrainsListBox);
            this.Controls.Add(this.TrainInfoLabel);
            this.Controls.Add(this.MgmtNumberTextBox);
            this.Controls.Add(this.CarMngmtNumberLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormCarMgmtNumEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "車両運用番号変更";
            this.Load += new System.EventHandler(this.FormCarMgmtNumEdit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
