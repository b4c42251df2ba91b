namespace TrainAnalysis
{
	partial class FormUrbanRushAnalysis
	{
		private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUrbanRushAnalysis));
			this.CloseButton = new System.Windows.Forms.Button();
			this.EveningEndMinuteLabel = new System.Windows.Forms.Label();
			this.EveningEndHourLabel = new System.Windows.Forms.Label();
			this.EveningEndHourNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.EveningEndMinuteNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.EveningStartMinuteLabel = new System.Windows.Forms.Label();
			this.EveningStartHourLabel = new System.Windows.Forms.Label();
			this.EveningStartHourNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.EveningStartMinuteNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.EveningLabel = new System.Windows.Forms.Label();
			this.MorningEndMinuteLabel = new System.Windows.Forms.Label();
			this.MainStationComboBox = new System.Windows.Forms.ComboBox();
			this.MainStationLabel = new System.Windows.Forms.Label();
			this.MorningEndHourLabel = new System.Windows.Forms.Label();
			this.MorningEndHourNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.MorningStartMinuteLabel = new System.Windows.Forms.Label();
			this.MorningStartHourLabel = new System.Windows.Forms.Label();
			this.MorningStartHourNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.MorningStartMinuteNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.MorningLabel = new System.Windows.Forms.Label();
			this.AnalyzeButton = new System.Windows.Forms.Button();
			this.MorningEndMinuteNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.EveningEndHourNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EveningEndMinuteNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EveningStartHourNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EveningStartMinuteNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MorningEndHourNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MorningStartHourNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MorningStartMinuteNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MorningEndMinuteNumericUpDown)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// CloseButton
			// 
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseButton.Location = new System.Drawing.Point(345, 60);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(75, 23);
			this.CloseButton.TabIndex = 14;
			this.CloseButton.Text = "閉じる";
			this.CloseButton.UseVisualStyleBackColor = true;
			// 
			// EveningEndMinuteLabel
			// 
			this.EveningEndMinuteLabel.AutoSize = true;
			this.EveningEndMinuteLabel.Location = new System.Drawing.Point(253, 166);
			this.EveningEndMinuteLabel.Name = "EveningEndMinuteLabel";
			this.EveningEndMinuteLabel.Size = new System.Drawing.Size(17, 12);
			this.EveningEndMinuteLabel.TabIndex = 24;
			this.EveningEndMinuteLabel.Text = "分";
			// 
			// EveningEndHourLabel
			// 
			this.EveningEndHourLabel.AutoSize = true;
			this.EveningEndHourLabel.Location = new System.Drawing.Point(153, 166);
			this.EveningEndHourLabel.Name = "EveningEndHourLabel";
			this.EveningEndHourLabel.Size = new System.Drawing.Size(17, 12);
			this.EveningEndHourLabel.TabIndex = 23;
			this.EveningEndHourLabel.Text = "時";
			// 
			// EveningEndHourNumericUpDown
			// 
			this.EveningEndHourNumericUpDown.Location = new System.Drawing.Point(84, 163);
			this.EveningEndHourNumericUpDown.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
			this.EveningEndHourNumericUpDown.Minimum = new decimal(new int[] { 17, 0, 0, 0 });
			this.EveningEndHourNumericUpDown.Name = "EveningEndHourNumericUpDown";
			this.EveningEndHourNumericUpDown.Size = new System.Drawing.Size(62, 19);
			this.EveningEndHourNumericUpDown.TabIndex = 21;
			this.EveningEndHourNumericUpDown.Value = new decimal(new int[] { 19, 0, 0, 0 });
			// 
			// EveningEndMinuteNumericUpDown
			// 
			this.EveningEndMinuteNumericUpDown.Increment = new decimal(new int[] { 15, 0, 0, 0 });
			this.EveningEndMinuteNumericUpDown.Location = new System.Drawing.Point(180, 163);
			this.EveningEndMinuteNumericUpDown.Maximum = new decimal(new int[] { 45, 0, 0, 0 });
			this.EveningEndMinuteNumericUpDown.Name = "EveningEndMinuteNumericUpDown";
			this.EveningEndMinuteNumericUpDown.Size = new System.Drawing.Size(62, 19);
			this.EveningEndMinuteNumericUpDown.TabIndex = 22;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(154, 144);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(17, 12);
			this.label10.TabIndex = 20;
			this.label10.Text = "↓";
			// 
			// EveningStartMinuteLabel
			// 
			this.EveningStartMinuteLabel.AutoSize = true;
			this.EveningStartMinuteLabel.Location = new System.Drawing.Point(254, 119);
			this.EveningStartMinuteLabel.Name = "EveningStartMinuteLabel";
			this.EveningStartMinuteLabel.Size = new System.Drawing.Size(17, 12);
			this.EveningStartMinuteLabel.TabIndex = 19;
			this.EveningStartMinuteLabel.Text = "分";
			// 
			// EveningStartHourLabel
			// 
			this.EveningStartHourLabel.AutoSize = true;
			this.EveningStartHourLabel.Location = new System.Drawing.Point(154, 119);
			this.EveningStartHourLabel.Name = "EveningStartHourLabel";
			this.EveningStartHourLabel.Size = new System.Drawing.Size(17, 12);
			this.EveningStartHourLabel.TabIndex = 18;
			this.EveningStartHourLabel.Text = "時";
			// 
			// EveningStartHourNumericUpDown
			// 
			this.EveningStartHourNumericUpDown.Location = new System.Drawing.Point(85, 116);
			this.EveningStartHourNumericUpDown.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
			this.EveningStartHourNumericUpDown.Minimum = new decimal(new int[] { 17, 0, 0, 0 });
			this.EveningStartHourNumericUpDown.Name = "EveningStartHourNumericUpDown";
			this.EveningStartHourNumericUpDown.Size = new System.Drawing.Size(62, 19);
			this.EveningStartHourNumericUpDown.TabIndex = 16;
			this.EveningStartHourNumericUpDown.Value = new decimal(new int[] { 18, 0, 0, 0 });
			// 
			// EveningStartMinuteNumericUpDown
			// 
			this.EveningStartMinuteNumericUpDown.Increment = new decimal(new int[] { 15, 0, 0, 0 });
			this.EveningStartMinuteNumericUpDown.Location = new System.Drawing.Point(181, 116);
			this.EveningStartMinuteNumericUpDown.Maximum = new decimal(new int[] { 45, 0, 0, 0 });
			this.EveningStartMinuteNumericUpDown.Name = "EveningStartMinuteNumericUpDown";
			this.EveningStartMinuteNumericUpDown.Size = new System.Drawing.Size(62, 19);
			this.EveningStartMinuteNumericUpDown.TabIndex = 17;
			// 
			// EveningLabel
			// 
			this.EveningLabel.AutoSize = true;
			this.EveningLabel.Location = new System.Drawing.Point(17, 119);
			this.EveningLabel.Name = "EveningLabel";
			this.EveningLabel.Size = new System.Drawing.Size(23, 12);
			this.EveningLabel.TabIndex = 15;
			this.EveningLabel.Text = "夜：";
			// 
			// MorningEndMinuteLabel
			// 
			this.MorningEndMinuteLabel.AutoSize = true;
			this.MorningEndMinuteLabel.Location = new System.Drawing.Point(253, 73);
			this.MorningEndMinuteLabel.Name = "MorningEndMinuteLabel";
			this.MorningEndMinuteLabel.Size = new System.Drawing.Size(17, 12);
			this.MorningEndMinuteLabel.TabIndex = 14;
			this.MorningEndMinuteLabel.Text = "分";
			// 
			// MainStationComboBox
			// 
			this.MainStationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.MainStationComboBox.FormattingEnabled = true;
			this.MainStationComboBox.Location = new System.Drawing.Point(120, 21);
			this.MainStationComboBox.Name = "MainStationComboBox";
			this.MainStationComboBox.Size = new System.Drawing.Size(121, 20);
			this.MainStationComboBox.TabIndex = 17;
			// 
			// MainStationLabel
			// 
			this.MainStationLabel.AutoSize = true;
			this.MainStationLabel.Location = new System.Drawing.Point(39, 25);
			this.MainStationLabel.Name = "MainStationLabel";
			this.MainStationLabel.Size = new System.Drawing.Size(41, 12);
			this.MainStationLabel.TabIndex = 16;
			this.MainStationLabel.Text = "中心駅";
			// 
			// MorningEndHourLabel
			// 
			this.MorningEndHourLabel.AutoSize = true;
			this.MorningEndHourLabel.Location = new System.Drawing.Point(153, 73);
			this.MorningEndHourLabel.Name = "MorningEndHourLabel";
			this.MorningEndHourLabel.Size = new System.Drawing.Size(17, 12);
			this.MorningEndHourLabel.TabIndex = 13;
			this.MorningEndHourLabel.Text = "時";
			// 
			// MorningEndHourNumericUpDown
			// 
			this.MorningEndHourNumericUpDown.Location = new System.Drawing.Point(84, 70);
			this.MorningEndHourNumericUpDown.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.MorningEndHourNumericUpDown.Minimum = new decimal(new int[] { 7, 0, 0, 0 });
			this.MorningEndHourNumericUpDown.Name = "MorningEndHourNumericUpDown";
			this.MorningEndHourNumericUpDown.Size = new System.Drawing.Size(62, 19);
			this.MorningEndHourNumericUpDown.TabIndex = 11;
			this.MorningEndHourNumericUpDown.Value = new decimal(new int[] { 8, 0, 0, 0 });
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(154, 52);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(17, 12);
			this.label5.TabIndex = 10;
			this.label5.Text = "↓";
			// 
			// MorningStartMinuteLabel
			// 
			this.MorningStartMinuteLabel.AutoSize = true;
			this.MorningStartMinuteLabel.Location = new System.Drawing.Point(254, 26);
			this.MorningStartMinuteLabel.Name = "MorningStartMinuteLabel";
			this.MorningStartMinuteLabel.Size = new System.Drawing.Size(17, 12);
			this.MorningStartMinuteLabel.TabIndex = 9;
			this.MorningStartMinuteLabel.Text = "分";
			// 
			// MorningStartHourLabel
			// 
			this.MorningStartHourLabel.AutoSize = true;
			this.MorningStartHourLabel.Location = new System.Drawing.Point(154, 26);
			this.MorningStartHourLabel.Name = "MorningStartHourLabel";
			this.MorningStartHourLabel.Size = new System.Drawing.Size(17, 12);
			this.MorningStartHourLabel.TabIndex = 8;
			this.MorningStartHourLabel.Text = "時";
			// 
			// MorningStartHourNumericUpDown
			// 
			this.MorningStartHourNumericUpDown.Location = new System.Drawing.Point(85, 23);
			this.MorningStartHourNumericUpDown.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.MorningStartHourNumericUpDown.Minimum = new decimal(new int[] { 7, 0, 0, 0 });
			this.MorningStartHourNumericUpDown.Name = "MorningStartHourNumericUpDown";
			this.MorningStartHourNumericUpDown.Size = new System.Drawing.Size(62, 19);
			this.MorningStartHourNumericUpDown.TabIndex = 6;
			this.MorningStartHourNumericUpDown.Value = new decimal(new int[] { 7, 0, 0, 0 });
			// 
			// MorningStartMinuteNumericUpDown
			// 
			this.MorningStartMinuteNumericUpDown.Increment = new decimal(new int[] { 15, 0, 0, 0 });
			this.MorningStartMinuteNumericUpDown.Location = new System.Drawing.Point(181, 23);
			this.MorningStartMinuteNumericUpDown.Maximum = new decimal(new int[] { 45, 0, 0, 0 });
			this.MorningStartMinuteNumericUpDown.Name = "MorningStartMinuteNumericUpDown";
			this.MorningStartMinuteNumericUpDown.Size = new System.Drawing.Size(62, 19);
			this.MorningStartMinuteNumericUpDown.TabIndex = 7;
			this.MorningStartMinuteNumericUpDown.Value = new decimal(new int[] { 30, 0, 0, 0 });
			// 
			// MorningLabel
			// 
			this.MorningLabel.AutoSize = true;
			this.MorningLabel.Location = new System.Drawing.Point(17, 27);
			this.MorningLabel.Name = "MorningLabel";
			this.MorningLabel.Size = new System.Drawing.Size(23, 12);
			this.MorningLabel.TabIndex = 5;
			this.MorningLabel.Text = "朝：";
			// 
			// AnalyzeButton
			// 
			this.AnalyzeButton.Location = new System.Drawing.Point(345, 25);
			this.AnalyzeButton.Name = "AnalyzeButton";
			this.AnalyzeButton.Size = new System.Drawing.Size(75, 23);
			this.AnalyzeButton.TabIndex = 15;
			this.AnalyzeButton.Text = "分析";
			this.AnalyzeButton.UseVisualStyleBackColor = true;
			this.AnalyzeButton.Click += new System.EventHandler(this.AnalyzeButton_Click);
			// 
			// MorningEndMinuteNumericUpDown
			// 
			this.MorningEndMinuteNumericUpDown.Increment = new decimal(new int[] { 15, 0, 0, 0 });
			this.MorningEndMinuteNumericUpDown.Location = new System.Drawing.Point(180, 70);
			this.MorningEndMinuteNumericUpDown.Maximum = new decimal(new int[] { 45, 0, 0, 0 });
			this.MorningEndMinuteNumericUpDown.Name = "MorningEndMinuteNumericUpDown";
			this.MorningEndMinuteNumericUpDown.Size = new System.Drawing.Size(62, 19);
			this.MorningEndMinuteNumericUpDown.TabIndex = 12;
			this.MorningEndMinuteNumericUpDown.Value = new decimal(new int[] { 30, 0, 0, 0 });
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.EveningEndMinuteLabel);
			this.groupBox1.Controls.Add(this.EveningEndHourLabel);
			this.groupBox1.Controls.Add(this.EveningEndHourNumericUpDown);
			this.groupBox1.Controls.Add(this.EveningEndMinuteNumericUpDown);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.EveningStartMinuteLabel);
			this.groupBox1.Controls.Add(this.EveningStartHourLabel);
			this.groupBox1.Controls.Add(this.EveningStartHourNumericUpDown);
			this.groupBox1.Controls.Add(this.EveningStartMinuteNumericUpDown);
			this.groupBox1.Controls.Add(this.EveningLabel);
			this.groupBox1.Controls.Add(this.MorningEndMinuteLabel);
			this.groupBox1.Controls.Add(this.MorningEndHourLabel);
			this.groupBox1.Controls.Add(this.MorningEndHourNumericUpDown);
			this.groupBox1.Controls.Add(this.MorningEndMinuteNumericUpDown);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.MorningStartMinuteLabel);
			this.groupBox1.Controls.Add(this.MorningStartHourLabel);
			this.groupBox1.Controls.Add(this.MorningStartHourNumericUpDown);
			this.groupBox1.Controls.Add(this.MorningStartMinuteNumericUpDown);
			this.groupBox1.Controls.Add(this.MorningLabel);
			this.groupBox1.Location = new System.Drawing.Point(30, 60);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(288, 194);
			this.groupBox1.TabIndex = 18;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "ラッシュ時間帯";
			// 
			// FormUrbanRushAnalysis
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(445, 274);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.MainStationComboBox);
			this.Controls.Add(this.MainStationLabel);
			this.Controls.Add(this.AnalyzeButton);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormUrbanRushAnalysis";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "混雑時間分析設定(都会路線)";
			this.Load += new System.EventHandler(this.FormUrbanRushAnalysis_Load);
			((System.ComponentModel.ISupportInitialize)(this.EveningEndHourNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EveningEndMinuteNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EveningStartHourNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EveningStartMinuteNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MorningEndHourNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MorningStartHourNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MorningStartMinuteNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MorningEndMinuteNumericUpDown)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Label EveningEndMinuteLabel;
		private System.Windows.Forms.Label EveningEndHourLabel;
		private System.Windows.Forms.NumericUpDown EveningEndHourNumericUpDown;
		private System.Windows.Forms.NumericUpDown EveningEndMinuteNumericUpDown;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label EveningStartMinuteLabel;
		private System.Windows.Forms.Label EveningStartHourLabel;
		private System.Windows.Forms.NumericUpDown EveningStartHourNumericUpDown;
		private System.Windows.Forms.NumericUpDown EveningStartMinuteNumericUpDown;
		private System.Windows.Forms.Label EveningLabel;
		private System.Windows.Forms.Label MorningEndMinuteLabel;
		private System.Windows.Forms.ComboBox MainStationComboBox;
		private System.Windows.Forms.Label MainStationLabel;
		private System.Windows.Forms.Label MorningEndHourLabel;
		private System.Windows.Forms.NumericUpDown MorningEndHourNumericUpDown;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label MorningStartMinuteLabel;
		private System.Windows.Forms.Label MorningStartHourLabel;
		private System.Windows.Forms.NumericUpDown MorningStartHourNumericUpDown;
		private System.Windows.Forms.NumericUpDown MorningStartMinuteNumericUpDown;
		private System.Windows.Forms.Label MorningLabel;
		private System.Windows.Forms.Button AnalyzeButton;
		private System.Windows.Forms.NumericUpDown MorningEndMinuteNumericUpDown;
		private System.Windows.Forms.GroupBox groupBox1;
	}
}
