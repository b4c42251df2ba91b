namespace DiagramInfo
{
	partial class FormCarMngmtEditByTrainConnections
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCarMngmtEditByTrainConnections));
			this.CloseButton = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.CarMngmtPictureBox = new System.Windows.Forms.PictureBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.SelectAllButton = new System.Windows.Forms.Button();
			this.DeleteButton = new System.Windows.Forms.Button();
			this.EditButton = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.DirectionComboBox = new System.Windows.Forms.ComboBox();
			this.DirectionLabel = new System.Windows.Forms.Label();
			this.StationComboBox = new System.Windows.Forms.ComboBox();
			this.StationLabel = new System.Windows.Forms.Label();
			this.LineLabel = new System.Windows.Forms.Label();
			this.LineComboBox = new System.Windows.Forms.ComboBox();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CarMngmtPictureBox)).BeginInit();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// CloseButton
			// 
			this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.CloseButton.Location = new System.Drawing.Point(188, 33);
			this.CloseButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(133, 34);
			this.CloseButton.TabIndex = 8;
			this.CloseButton.Text = "閉じる";
			this.CloseButton.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.CarMngmtPictureBox);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 66);
			this.panel1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(836, 578);
			this.panel1.TabIndex = 12;
			// 
			// CarMngmtPictureBox
			// 
			this.CarMngmtPictureBox.Location = new System.Drawing.Point(0, 0);
			this.CarMngmtPictureBox.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.CarMngmtPictureBox.Name = "CarMngmtPictureBox";
			this.CarMngmtPictureBox.Size = new System.Drawing.Size(778, 300);
			this.CarMngmtPictureBox.TabIndex = 0;
			this.CarMngmtPictureBox.TabStop = false;
			this.CarMngmtPictureBox.Click += new System.EventHandler(this.CarMngmtPictureBox_Click);
			this.CarMngmtPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.CarMngmtPictureBox_Paint);
			this.CarMngmtPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CarMngmtPictureBox_MouseDown);
			this.CarMngmtPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CarMngmtPictureBox_MouseMove);
			this.CarMngmtPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CarMngmtPictureBox_MouseUp);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.SelectAllButton);
			this.panel2.Controls.Add(this.DeleteButton);
			this.panel2.Controls.Add(this.EditButton);
			this.panel2.Controls.Add(this.CloseButton);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point(836, 66);
			this.panel2.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(342, 578);
			this.panel2.TabIndex = 13;
			// 
			// SelectAllButton
			// 
			this.SelectAllButton.Location = new System.Drawing.Point(28, 162);
			this.SelectAllButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.SelectAllButton.Name = "SelectAllButton";
			this.SelectAllButton.Size = new System.Drawing.Size(133, 34);
			this.SelectAllButton.TabIndex = 11;
			this.SelectAllButton.Text = "すべて選択";
			this.SelectAllButton.UseVisualStyleBackColor = true;
			this.SelectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
			// 
			// DeleteButton
			// 
			this.DeleteButton.Location = new System.Drawing.Point(28, 96);
			this.DeleteButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Size = new System.Drawing.Size(133, 34);
			this.DeleteButton.TabIndex = 10;
			this.DeleteButton.Text = "削除";
			this.DeleteButton.UseVisualStyleBackColor = true;
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// EditButton
			// 
			this.EditButton.Enabled = false;
			this.EditButton.Location = new System.Drawing.Point(28, 33);
			this.EditButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.EditButton.Name = "EditButton";
			this.EditButton.Size = new System.Drawing.Size(133, 34);
			this.EditButton.TabIndex = 9;
			this.EditButton.Text = "編集";
			this.EditButton.UseVisualStyleBackColor = true;
			this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.DirectionComboBox);
			this.panel3.Controls.Add(this.DirectionLabel);
			this.panel3.Controls.Add(this.StationComboBox);
			this.panel3.Controls.Add(this.StationLabel);
			this.panel3.Controls.Add(this.LineLabel);
			this.panel3.Controls.Add(this.LineComboBox);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(1178, 66);
			this.panel3.TabIndex = 14;
			// 
			// DirectionComboBox
			// 
			this.DirectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DirectionComboBox.FormattingEnabled = true;
			this.DirectionComboBox.Items.AddRange(new object[] {
			"上り->下り",
			"下り->上り",
			"下り->下り",
			"上り->上り"});
			this.DirectionComboBox.Location = new System.Drawing.Point(882, 20);
			this.DirectionComboBox.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.DirectionComboBox.Name = "DirectionComboBox";
			this.DirectionComboBox.Size = new System.Drawing.Size(154, 26);
			this.DirectionComboBox.TabIndex = 5;
			this.DirectionComboBox.SelectedIndexChanged += new System.EventHandler(this.DirectionComboBox_SelectedIndexChanged);
			// 
			// DirectionLabel
			// 
			this.DirectionLabel.AutoSize = true;
			this.DirectionLabel.Location = new System.Drawing.Point(767, 26);
			this.DirectionLabel.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.DirectionLabel.Name = "DirectionLabel";
			this.DirectionLabel.Size = new System.Drawing.Size(44, 18);
			this.DirectionLabel.TabIndex = 4;
			this.DirectionLabel.Text = "方向";
			// 
			// StationComboBox
			// 
			this.StationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.StationComboBox.FormattingEnabled = true;
			this.StationComboBox.Location = new System.Drawing.Point(452, 20);
			this.StationComboBox.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.StationComboBox.Name = "StationComboBox";
			this.StationComboBox.Size = new System.Drawing.Size(271, 26);
			this.StationComboBox.TabIndex = 3;
			this.StationComboBox.SelectedIndexChanged += new System.EventHandler(this.StationComboBox_SelectedIndexChanged);
			// 
			// StationLabel
			// 
			this.StationLabel.AutoSize = true;
			this.StationLabel.Location = new System.Drawing.Point(368, 26);
			this.StationLabel.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.StationLabel.Name = "StationLabel";
			this.StationLabel.Size = new System.Drawing.Size(26, 18);
			this.StationLabel.TabIndex = 2;
			this.StationLabel.Text = "駅";
			// 
			// LineLabel
			// 
			this.LineLabel.AutoSize = true;
			this.LineLabel.Location = new System.Drawing.Point(38, 26);
			this.LineLabel.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.LineLabel.Name = "LineLabel";
			this.LineLabel.Size = new System.Drawing.Size(44, 18);
			this.LineLabel.TabIndex = 1;
			this.LineLabel.Text = "路線";
			// 
			// LineComboBox
			// 
			this.LineComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LineComboBox.FormattingEnabled = true;
			this.LineComboBox.Location = new System.Drawing.Point(127, 20);
			this.LineComboBox.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.LineComboBox.Name = "LineComboBox";
			this.LineComboBox.Size = new System.Drawing.Size(199, 26);
			this.LineComboBox.TabIndex = 0;
			this.LineComboBox.SelectedIndexChanged += new System.EventHandler(this.LineComboBox_SelectedIndexChanged);
			// 
			// FormCarMngmtEditByTrainConnections
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1178, 644);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel3);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.Name = "FormCarMngmtEditByTrainConnections";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "列車間接続編集";
			this.Load += new System.EventHandler(this.FormCarMngmtEditByTrainConnections_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.CarMngmtPictureBox)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox CarMngmtPictureBox;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button SelectAllButton;
		private System.Windows.Forms.Button DeleteButton;
		private System.Windows.Forms.Button EditButton;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ComboBox DirectionComboBox;
		private System.Windows.Forms.Label DirectionLabel;
		private System.Windows.Forms.ComboBox StationComboBox;
		private System.Windows.Forms.Label StationLabel;
		private System.Windows.Forms.Label LineLabel;
		private System.Windows.Forms.ComboBox LineComboBox;
	}
}
