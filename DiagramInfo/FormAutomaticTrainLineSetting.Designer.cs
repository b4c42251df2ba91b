namespace DiagramInfo
{
    partial class FormAutomaticTrainLineSetting
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAutomaticTrainLineSetting));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.StationName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SingleOrMultiple = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Siding = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Exchange = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.CancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.FourTracksButton = new System.Windows.Forms.Button();
            this.SingleButton = new System.Windows.Forms.Button();
            this.DoubleButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.AllModButton = new System.Windows.Forms.Button();
            this.LineComboBox = new System.Windows.Forms.ComboBox();
            this.LineLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.StationName,
            this.SingleOrMultiple,
            this.Siding,
            this.Exchange});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(504, 341);
            this.dataGridView1.TabIndex = 8;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            // 
            // StationName
            // 
            this.StationName.HeaderText = "駅名";
            this.StationName.Name = "StationName";
            this.StationName.ReadOnly = true;
            this.StationName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SingleOrMultiple
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.SingleOrMultiple.DefaultCellStyle = dataGridViewCellStyle2;
            this.SingleOrMultiple.HeaderText = "単線/複線";
            this.SingleOrMultiple.Name = "SingleOrMultiple";
            this.SingleOrMultiple.ReadOnly = true;
            this.SingleOrMultiple.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SingleOrMultiple.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SingleOrMultiple.Width = 70;
            // 
            // Siding
            // 
            this.Siding.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Siding.HeaderText = "待避";
            this.Siding.Items.AddRange(new object[] {
            "不可能",
            "可能"});
            this.Siding.Name = "Siding";
            this.Siding.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Exchange
            // 
            this.Exchange.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Exchange.HeaderText = "交換";
            this.Exchange.Items.AddRange(new object[] {
            "無効",
            "不可能",
            "可能"});
            this.Exchange.Name = "Exchange";
            this.Exchange.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(167, 64);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 7;
            this.CancelButton.Text = "キャンセル";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(167, 21);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 6;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.FourTracksButton);
            this.groupBox1.Controls.Add(this.SingleButton);
            this.groupBox1.Controls.Add(this.DoubleButton);
            this.groupBox1.Location = new System.Drawing.Point(16, 21);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(128, 173);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "単線/複線";
            // 
            // FourTracksButton
            // 
            this.FourTracksButton.Location = new System.Drawing.Point(26, 125);
            this.FourTracksButton.Name = "FourTracksButton";
            this.FourTracksButton.Size = new System.Drawing.Size(75, 23);
            this.FourTracksButton.TabIndex = 1;
            this.FourTracksButton.Text = "複々線";
            this.FourTracksButton.UseVisualStyleBackColor = true;
            this.FourTracksButton.Click += new System.EventHandler(this.FourTracksButton_Click);
            // 
            // SingleButton
            // 
            this.SingleButton.Location = new System.Drawing.Point(26, 31);
            this.SingleButton.Name = "SingleButton";
            this.SingleButton.Size = new System.Drawing.Size(75, 23);
            this.SingleButton.TabIndex = 0;
            this.SingleButton.Text = "単線";
            this.SingleButton.UseVisualStyleBackColor = true;
            this.SingleButton.Click += new System.EventHandler(this.SingleButton_Click);
            // 
            // DoubleButton
            // 
            this.DoubleButton.Location = new System.Drawing.Point(26, 79);
            this.DoubleButton.Name = "DoubleButton";
            this.DoubleButton.Size = new System.Drawing.Size(75, 23);
            this.DoubleButton.TabIndex = 0;
            this.DoubleButton.Text = "複線";
            this.DoubleButton.UseVisualStyleBackColor = true;
            this.DoubleButton.Click += new System.EventHandler(this.DoubleButton_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.AllModButton);
            this.groupBox2.Location = new System.Drawing.Point(16, 213);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(128, 81);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "その他項目";
            // 
            // AllModButton
            // 
            this.AllModButton.Location = new System.Drawing.Point(26, 33);
            this.AllModButton.Name = "AllModButton";
            this.AllModButton.Size = new System.Drawing.Size(75, 23);
            this.AllModButton.TabIndex = 0;
            this.AllModButton.Text = "一括編集";
            this.AllModButton.UseVisualStyleBackColor = true;
            this.AllModButton.Click += new System.EventHandler(this.AllModButton_Click);
            // 
            // LineComboBox
            // 
            this.LineComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LineComboBox.FormattingEnabled = true;
            this.LineComboBox.Location = new System.Drawing.Point(84, 16);
            this.LineComboBox.Name = "LineComboBox";
            this.LineComboBox.Size = new System.Drawing.Size(121, 20);
            this.LineComboBox.TabIndex = 12;
            this.LineComboBox.SelectedIndexChanged += new System.EventHandler(this.LineComboBox_SelectedIndexChanged);
            // 
            // LineLabel
            // 
            this.LineLabel.AutoSize = true;
            this.LineLabel.Location = new System.Drawing.Point(26, 20);
            this.LineLabel.Name = "LineLabel";
            this.LineLabel.Size = new System.Drawing.Size(29, 12);
            this.LineLabel.TabIndex = 11;
            this.LineLabel.Text = "路線";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.OKButton);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.CancelButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(504, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(260, 395);
            this.panel1.TabIndex = 13;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.LineLabel);
            this.panel2.Controls.Add(this.LineComboBox);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(504, 54);
            this.panel2.TabIndex = 14;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dataGridView1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 54);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(504, 341);
            this.panel3.TabIndex = 15;
            // 
            // FormAutomaticTrainLineSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(764, 395);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormAutomaticTrainLineSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自動列車追加 - 路線";
            this.Load += new System.EventHandler(this.FormAutomaticTrainLineSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
