namespace TrainAnalysis
{
    partial class FormTripAnalysis
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTripAnalysis));
            this.TimeStandardComboBox = new System.Windows.Forms.ComboBox();
            this.TimeToBeUsedLabel = new System.Windows.Forms.Label();
            this.AnalyseButton = new System.Windows.Forms.Button();
            this.EndHourLabel = new System.Windows.Forms.Label();
            this.StartHourLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.EndHourNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.StartHourNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.TimeLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.EndStationComboBox = new System.Windows.Forms.ComboBox();
            this.StartStationComboBox = new System.Windows.Forms.ComboBox();
            this.SectionLabel = new System.Windows.Forms.Label();
            this.CloseButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.EndHourNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartHourNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // TimeStandardComboBox
            // 
            this.TimeStandardComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TimeStandardComboBox.FormattingEnabled = true;
            this.TimeStandardComboBox.Items.AddRange(new object[] {
            "出発",
            "到着"});
            this.TimeStandardComboBox.Location = new System.Drawing.Point(98, 220);
            this.TimeStandardComboBox.Name = "TimeStandardComboBox";
            this.TimeStandardComboBox.Size = new System.Drawing.Size(101, 20);
            this.TimeStandardComboBox.TabIndex = 27;
            // 
            // TimeToBeUsedLabel
            // 
            this.TimeToBeUsedLabel.AutoSize = true;
            this.TimeToBeUsedLabel.Location = new System.Drawing.Point(27, 224);
            this.TimeToBeUsedLabel.Name = "TimeToBeUsedLabel";
            this.TimeToBeUsedLabel.Size = new System.Drawing.Size(53, 12);
            this.TimeToBeUsedLabel.TabIndex = 26;
            this.TimeToBeUsedLabel.Text = "時刻基準";
            // 
            // AnalyseButton
            // 
            this.AnalyseButton.Location = new System.Drawing.Point(272, 26);
            this.AnalyseButton.Name = "AnalyseButton";
            this.AnalyseButton.Size = new System.Drawing.Size(75, 23);
            this.AnalyseButton.TabIndex = 25;
            this.AnalyseButton.Text = "分析";
            this.AnalyseButton.UseVisualStyleBackColor = true;
            this.AnalyseButton.Click += new System.EventHandler(this.AnalyseButton_Click);
            // 
            // EndHourLabel
            // 
            this.EndHourLabel.AutoSize = true;
            this.EndHourLabel.Location = new System.Drawing.Point(199, 180);
            this.EndHourLabel.Name = "EndHourLabel";
            this.EndHourLabel.Size = new System.Drawing.Size(17, 12);
            this.EndHourLabel.TabIndex = 24;
            this.EndHourLabel.Text = "時";
            // 
            // StartHourLabel
            // 
            this.StartHourLabel.AutoSize = true;
            this.StartHourLabel.Location = new System.Drawing.Point(199, 127);
            this.StartHourLabel.Name = "StartHourLabel";
            this.StartHourLabel.Size = new System.Drawing.Size(17, 12);
            this.StartHourLabel.TabIndex = 23;
            this.StartHourLabel.Text = "時";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(132, 153);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 22;
            this.label4.Text = "↓";
            // 
            // EndHourNumericUpDown
            // 
            this.EndHourNumericUpDown.Location = new System.Drawing.Point(98, 177);
            this.EndHourNumericUpDown.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.EndHourNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.EndHourNumericUpDown.Name = "EndHourNumericUpDown";
            this.EndHourNumericUpDown.Size = new System.Drawing.Size(80, 19);
            this.EndHourNumericUpDown.TabIndex = 21;
            this.EndHourNumericUpDown.Value = new decimal(new int[] {
            24,
            0,
            0,
            0});
            // 
            // StartHourNumericUpDown
            // 
            this.StartHourNumericUpDown.Location = new System.Drawing.Point(98, 123);
            this.StartHourNumericUpDown.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.StartHourNumericUpDown.Name = "StartHourNumericUpDown";
            this.StartHourNumericUpDown.Size = new System.Drawing.Size(80, 19);
            this.StartHourNumericUpDown.TabIndex = 20;
            // 
            // TimeLabel
            // 
            this.TimeLabel.AutoSize = true;
            this.TimeLabel.Location = new System.Drawing.Point(27, 127);
            this.TimeLabel.Name = "TimeLabel";
            this.TimeLabel.Size = new System.Drawing.Size(29, 12);
            this.TimeLabel.TabIndex = 19;
            this.TimeLabel.Text = "時間";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(150, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 18;
            this.label2.Text = "↓";
            // 
            // EndStationComboBox
            // 
            this.EndStationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EndStationComboBox.FormattingEnabled = true;
            this.EndStationComboBox.Location = new System.Drawing.Point(98, 74);
            this.EndStationComboBox.Name = "EndStationComboBox";
            this.EndStationComboBox.Size = new System.Drawing.Size(121, 20);
            this.EndStationComboBox.TabIndex = 17;
            // 
            // StartStationComboBox
            // 
            this.StartStationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StartStationComboBox.FormattingEnabled = true;
            this.StartStationComboBox.Location = new System.Drawing.Point(98, 22);
            this.StartStationComboBox.Name = "StartStationComboBox";
            this.StartStationComboBox.Size = new System.Drawing.Size(121, 20);
            this.StartStationComboBox.TabIndex = 16;
            // 
            // SectionLabel
            // 
            this.SectionLabel.AutoSize = true;
            this.SectionLabel.Location = new System.Drawing.Point(25, 27);
            this.SectionLabel.Name = "SectionLabel";
            this.SectionLabel.Size = new System.Drawing.Size(29, 12);
            this.SectionLabel.TabIndex = 15;
            this.SectionLabel.Text = "区間";
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(272, 74);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 14;
            this.CloseButton.Text = "閉じる";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // FormTripAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 264);
            this.Controls.Add(this.TimeStandardComboBox);
            this.Controls.Add(this.TimeToBeUsedLabel);
            this.Controls.Add(this.AnalyseButton);
            this.Controls.Add(this.EndHourLabel);
            this.Controls.Add(this.StartHourLabel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.EndHourNumericUpDown);
            this.Controls.Add(this.StartHourNumericUpDown);
            this.Controls.Add(this.TimeLabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.EndStationComboBox);
            this.Controls.Add(this.StartStationComboBox);
            this.Controls.Add(this.SectionLabel);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormTripAnalysis";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "乗車区間分析";
            this.Load += new System.EventHandler(this.FormTripAnalysis_Load);
            ((System.ComponentModel.ISupportInitialize)(this.EndHourNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartHourNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox TimeStandardComboBox;
        private System.Windows.Forms.Label TimeToBeUsedLabel;
        private System.Windows.Forms.Button AnalyseButton;
        private System.Windows.Forms.Label EndHourLabel;
        private System.Windows.Forms.Label StartHourLabel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown EndHourNumericUpDown;
        private System.Windows.Forms.NumericUpDown StartHourNumericUpDown;
        private System.Windows.Forms.Label TimeLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox EndStationComboBox;
        private System.Windows.Forms.ComboBox StartStationComboBox;
        private System.Windows.Forms.Label SectionLabel;
        private System.Windows.Forms.Button CloseButton;
    }
}
