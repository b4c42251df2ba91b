namespace DiagramInfo
{
    partial class FormAutomaticTrainTrainSetting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAutomaticTrainTrainSetting));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.StnNames = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StpTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.CopyButton = new System.Windows.Forms.Button();
            this.PassageButton = new System.Windows.Forms.Button();
            this.LineComboBox = new System.Windows.Forms.ComboBox();
            this.LineLabel = new System.Windows.Forms.Label();
            this.TrainTypeLabel = new System.Windows.Forms.Label();
            this.UpDownLabel = new System.Windows.Forms.Label();
            this.TrainTypeComboBox = new System.Windows.Forms.ComboBox();
            this.UpdownComboBox = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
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
            this.StnNames,
            this.Time,
            this.StpTime});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(483, 371);
            this.dataGridView1.TabIndex = 20;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            // 
            // StnNames
            // 
            this.StnNames.HeaderText = "駅名";
            this.StnNames.Name = "StnNames";
            this.StnNames.ReadOnly = true;
            this.StnNames.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Time
            // 
            this.Time.HeaderText = "所要時間";
            this.Time.Name = "Time";
            this.Time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StpTime
            // 
            this.StpTime.HeaderText = "停車時間";
            this.StpTime.Name = "StpTime";
            this.StpTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(133, 77);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 19;
            this.CancelButton.Text = "キャンセル";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(133, 26);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 18;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(30, 149);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(75, 23);
            this.DeleteButton.TabIndex = 29;
            this.DeleteButton.Text = "削除";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // CopyButton
            // 
            this.CopyButton.Location = new System.Drawing.Point(30, 114);
            this.CopyButton.Name = "CopyButton";
            this.CopyButton.Size = new System.Drawing.Size(75, 23);
            this.CopyButton.TabIndex = 26;
            this.CopyButton.Text = "コピー";
            this.CopyButton.UseVisualStyleBackColor = true;
            this.CopyButton.Click += new System.EventHandler(this.CopyButton_Click);
            // 
            // PassageButton
            // 
            this.PassageButton.Location = new System.Drawing.Point(30, 77);
            this.PassageButton.Name = "PassageButton";
            this.PassageButton.Size = new System.Drawing.Size(75, 23);
            this.PassageButton.TabIndex = 23;
            this.PassageButton.Text = "通過";
            this.PassageButton.UseVisualStyleBackColor = true;
            this.PassageButton.Click += new System.EventHandler(this.PassageButton_Click);
            // 
            // LineComboBox
            // 
            this.LineComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LineComboBox.FormattingEnabled = true;
            this.LineComboBox.Location = new System.Drawing.Point(85, 23);
            this.LineComboBox.Name = "LineComboBox";
            this.LineComboBox.Size = new System.Drawing.Size(121, 20);
            this.LineComboBox.TabIndex = 28;
            this.LineComboBox.SelectedIndexChanged += new System.EventHandler(this.LineComboBox_SelectedIndexChanged);
            // 
            // LineLabel
            // 
            this.LineLabel.AutoSize = true;
            this.LineLabel.Location = new System.Drawing.Point(27, 27);
            this.LineLabel.Name = "LineLabel";
            this.LineLabel.Size = new System.Drawing.Size(29, 12);
            this.LineLabel.TabIndex = 27;
            this.LineLabel.Text = "路線";
            // 
            // TrainTypeLabel
            // 
            this.TrainTypeLabel.AutoSize = true;
            this.TrainTypeLabel.Location = new System.Drawing.Point(24, 59);
            this.TrainTypeLabel.Name = "TrainTypeLabel";
            this.TrainTypeLabel.Size = new System.Drawing.Size(53, 12);
            this.TrainTypeLabel.TabIndex = 22;
            this.TrainTypeLabel.Text = "列車種別";
            // 
            // UpDownLabel
            // 
            this.UpDownLabel.AutoSize = true;
            this.UpDownLabel.Location = new System.Drawing.Point(222, 59);
            this.UpDownLabel.Name = "UpDownLabel";
            this.UpDownLabel.Size = new System.Drawing.Size(51, 12);
            this.UpDownLabel.TabIndex = 24;
            this.UpDownLabel.Text = "下り/上り";
            // 
            // TrainTypeComboBox
            // 
            this.TrainTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TrainTypeComboBox.FormattingEnabled = true;
            this.TrainTypeComboBox.Location = new System.Drawing.Point(95, 53);
            this.TrainTypeComboBox.Name = "TrainTypeComboBox";
            this.TrainTypeComboBox.Size = new System.Drawing.Size(110, 20);
            this.TrainTypeComboBox.TabIndex = 21;
            this.TrainTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.TrainTypeComboBox_SelectedIndexChanged);
            // 
            // UpdownComboBox
            // 
            this.UpdownComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.UpdownComboBox.FormattingEnabled = true;
            this.UpdownComboBox.Items.AddRange(new object[] {
            "下り",
            "上り"});
            this.UpdownComboBox.Location = new System.Drawing.Point(297, 54);
            this.UpdownComboBox.Name = "UpdownComboBox";
            this.UpdownComboBox.Size = new System.Drawing.Size(84, 20);
            this.UpdownComboBox.TabIndex = 25;
            this.UpdownComboBox.SelectedIndexChanged += new System.EventHandler(this.UpdownComboBox_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.OKButton);
            this.panel1.Controls.Add(this.PassageButton);
            this.panel1.Controls.Add(this.CancelButton);
            this.panel1.Controls.Add(this.CopyButton);
            this.panel1.Controls.Add(this.DeleteButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(483, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(237, 471);
            this.panel1.TabIndex = 30;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.LineLabel);
            this.panel2.Controls.Add(this.UpdownComboBox);
            this.panel2.Controls.Add(this.TrainTypeComboBox);
            this.panel2.Controls.Add(this.LineComboBox);
            this.panel2.Controls.Add(this.UpDownLabel);
            this.panel2.Controls.Add(this.TrainTypeLabel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(483, 100);
            this.panel2.TabIndex = 31;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dataGridView1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 100);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(483, 371);
            this.panel3.TabIndex = 32;
            // 
            // FormAutomaticTrainTrainSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 471);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormAutomaticTrainTrainSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自動列車追加 - 列車";
            this.Load += new System.EventHandler(this.FormAutomaticTrainTrainSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn StnNames;
        private System.Windows.Forms.DataGridViewTextBoxColumn Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn StpTime;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.Button CopyButton;
        private System.Windows.Forms.Button PassageButton;
        private System.Windows.Forms.ComboBox LineComboBox;
        private System.Windows.Forms.Label LineLabel;
        private System.Windows.Forms.Label TrainTypeLabel;
        private System.Windows.Forms.Label UpDownLabel;
        private System.Windows.Forms.ComboBox TrainTypeComboBox;
        private System.Windows.Forms.ComboBox UpdownComboBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
    }
}
