using System;
using System.Windows.Forms;

namespace DiagramInfo
{
    partial class FormAutoTrainID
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

        private System.Windows.Forms.Label SpecialTrainNumberLabel;
        private System.Windows.Forms.NumericUpDown TrainNameNumNumericUpDown;
        private System.Windows.Forms.TextBox TrainNameTextBox;
        private System.Windows.Forms.Label TrainNameLabel;
        private System.Windows.Forms.Label AlphabetPartLabel;
        private System.Windows.Forms.Label NumberPartLabel;
        private System.Windows.Forms.TextBox AlphabetTextBox;
        private System.Windows.Forms.TextBox NumberTextBox;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button OKButton;

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAutoTrainID));
            this.SpecialTrainNumberLabel = new System.Windows.Forms.Label();
            this.TrainNameNumNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.TrainNameTextBox = new System.Windows.Forms.TextBox();
            this.TrainNameLabel = new System.Windows.Forms.Label();
            this.AlphabetPartLabel = new System.Windows.Forms.Label();
            this.NumberPartLabel = new System.Windows.Forms.Label();
            this.AlphabetTextBox = new System.Windows.Forms.TextBox();
            this.NumberTextBox = new System.Windows.Forms.TextBox();
            this.CancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.TrainNameNumNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // SpecialTrainNumberLabel
            // 
            this.SpecialTrainNumberLabel.AutoSize = true;
            this.SpecialTrainNumberLabel.Location = new System.Drawing.Point(226, 166);
            this.SpecialTrainNumberLabel.Name = "SpecialTrainNumberLabel";
            this.SpecialTrainNumberLabel.Size = new System.Drawing.Size(17, 12);
            this.SpecialTrainNumberLabel.TabIndex = 21;
            this.SpecialTrainNumberLabel.Text = "号";
            // 
            // TrainNameNumNumericUpDown
            // 
            this.TrainNameNumNumericUpDown.Location = new System.Drawing.Point(145, 162);
            this.TrainNameNumNumericUpDown.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.TrainNameNumNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.TrainNameNumNumericUpDown.Name = "TrainNameNumNumericUpDown";
            this.TrainNameNumNumericUpDown.Size = new System.Drawing.Size(65, 19);
            this.TrainNameNumNumericUpDown.TabIndex = 20;
            this.TrainNameNumNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // TrainNameTextBox
            // 
            this.TrainNameTextBox.Location = new System.Drawing.Point(145, 121);
            this.TrainNameTextBox.Name = "TrainNameTextBox";
            this.TrainNameTextBox.Size = new System.Drawing.Size(100, 19);
            this.TrainNameTextBox.TabIndex = 19;
            // 
            // TrainNameLabel
            // 
            this.TrainNameLabel.AutoSize = true;
            this.TrainNameLabel.Location = new System.Drawing.Point(29, 129);
            this.TrainNameLabel.Name = "TrainNameLabel";
            this.TrainNameLabel.Size = new System.Drawing.Size(41, 12);
            this.TrainNameLabel.TabIndex = 18;
            this.TrainNameLabel.Text = "列車名";
            // 
            // AlphabetPartLabel
            // 
            this.AlphabetPartLabel.AutoSize = true;
            this.AlphabetPartLabel.Location = new System.Drawing.Point(27, 82);
            this.AlphabetPartLabel.Name = "AlphabetPartLabel";
            this.AlphabetPartLabel.Size = new System.Drawing.Size(88, 12);
            this.AlphabetPartLabel.TabIndex = 17;
            this.AlphabetPartLabel.Text = "アルファベット部分";
            // 
            // NumberPartLabel
            // 
            this.NumberPartLabel.AutoSize = true;
            this.NumberPartLabel.Location = new System.Drawing.Point(26, 31);
            this.NumberPartLabel.Name = "NumberPartLabel";
            this.NumberPartLabel.Size = new System.Drawing.Size(53, 12);
            this.NumberPartLabel.TabIndex = 16;
            this.NumberPartLabel.Text = "番号部分";
            // 
            // AlphabetTextBox
            // 
            this.AlphabetTextBox.Location = new System.Drawing.Point(145, 76);
            this.AlphabetTextBox.Name = "AlphabetTextBox";
            this.AlphabetTextBox.Size = new System.Drawing.Size(100, 19);
            this.AlphabetTextBox.TabIndex = 15;
            // 
            // NumberTextBox
            // 
            this.NumberTextBox.Location = new System.Drawing.Point(145, 25);
            this.NumberTextBox.Name = "NumberTextBox";
            this.NumberTextBox.Size = new System.Drawing.Size(100, 19);
            this.NumberTextBox.TabIndex = 14;
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(289, 72);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 13;
            this.CancelButton.Text = "キャンセル";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(289, 20);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 12;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // FormAutoTrainID
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(393, 201);
            this.Controls.Add(this.SpecialTrainNumberLabel);
            this.Controls.Add(this.TrainNameNumNumericUpDown);
            this.Controls.Add(this.TrainNameTextBox);
            this.Controls.Add(this.TrainNameLabel);
            this.Controls.Add(this.AlphabetPartLabel);
            this.Controls.Add(this.NumberPartLabel);
            this.Controls.Add(this.AlphabetTextBox);
            this.Controls.Add(this.NumberTextBox);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OKButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormAutoTrainID";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "列車番号一括設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAutoTrainID_FormClosing);
            this.Load += new System.EventHandler(this.FormAutoTrainID_Load);
            ((System.ComponentModel.ISupportInitialize)(this.TrainNameNumNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
