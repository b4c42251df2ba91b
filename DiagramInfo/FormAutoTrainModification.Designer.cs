using System;
using System.Windows.Forms;

namespace DiagramInfo
{
    partial class FormAutoTrainModification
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

        private System.Windows.Forms.ComboBox ExchangeComboBox;
        private System.Windows.Forms.ComboBox SidingComboBox;
        private System.Windows.Forms.Label ExchangeLabel;
        private System.Windows.Forms.Label SidingLabel;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button OKButton;

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAutoTrainModification));
            this.ExchangeComboBox = new System.Windows.Forms.ComboBox();
            this.SidingComboBox = new System.Windows.Forms.ComboBox();
            this.ExchangeLabel = new System.Windows.Forms.Label();
            this.SidingLabel = new System.Windows.Forms.Label();
            this.CancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ExchangeComboBox
            // 
            this.ExchangeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ExchangeComboBox.FormattingEnabled = true;
            this.ExchangeComboBox.Items.AddRange(new object[] {
            "無効",
            "不可能",
            "可能"});
            this.ExchangeComboBox.Location = new System.Drawing.Point(109, 82);
            this.ExchangeComboBox.Name = "ExchangeComboBox";
            this.ExchangeComboBox.Size = new System.Drawing.Size(121, 20);
            this.ExchangeComboBox.TabIndex = 11;
            // 
            // SidingComboBox
            // 
            this.SidingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SidingComboBox.FormattingEnabled = true;
            this.SidingComboBox.Items.AddRange(new object[] {
            "不可能",
            "可能"});
            this.SidingComboBox.Location = new System.Drawing.Point(109, 31);
            this.SidingComboBox.Name = "SidingComboBox";
            this.SidingComboBox.Size = new System.Drawing.Size(121, 20);
            this.SidingComboBox.TabIndex = 10;
            // 
            // ExchangeLabel
            // 
            this.ExchangeLabel.AutoSize = true;
            this.ExchangeLabel.Location = new System.Drawing.Point(30, 86);
            this.ExchangeLabel.Name = "ExchangeLabel";
            this.ExchangeLabel.Size = new System.Drawing.Size(29, 12);
            this.ExchangeLabel.TabIndex = 9;
            this.ExchangeLabel.Text = "交換";
            // 
            // SidingLabel
            // 
            this.SidingLabel.AutoSize = true;
            this.SidingLabel.Location = new System.Drawing.Point(28, 35);
            this.SidingLabel.Name = "SidingLabel";
            this.SidingLabel.Size = new System.Drawing.Size(29, 12);
            this.SidingLabel.TabIndex = 8;
            this.SidingLabel.Text = "待避";
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(269, 75);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 7;
            this.CancelButton.Text = "キャンセル";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(269, 24);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 6;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // FormAutoTrainModification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 129);
            this.Controls.Add(this.ExchangeComboBox);
            this.Controls.Add(this.SidingComboBox);
            this.Controls.Add(this.ExchangeLabel);
            this.Controls.Add(this.SidingLabel);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormAutoTrainModification";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "一括編集";
            this.Load += new System.EventHandler(this.FormAutoTrainModification_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
