namespace DiagramInfo {
    partial class FormStations {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStations));
            this.StationDrawingDeleteButton = new System.Windows.Forms.Button();
            this.StationDrawingButton = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.StationDrawingGroupBox = new System.Windows.Forms.GroupBox();
            this.LineLabel = new System.Windows.Forms.Label();
            this.LineComboBox = new System.Windows.Forms.ComboBox();
            this.CSVImportButton = new System.Windows.Forms.Button();
            this.AllModButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.AddButton = new System.Windows.Forms.Button();
            this.SortButton = new System.Windows.Forms.Button();
            this._CancelButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.StationLineOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StationType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.LineType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Departure = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Arrival = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.StnDistance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StnDrawing = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.StationDrawingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // StationDrawingDeleteButton
            // 
            this.StationDrawingDeleteButton.Location = new System.Drawing.Point(260, 39);
            this.StationDrawingDeleteButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.StationDrawingDeleteButton.Name = "StationDrawingDeleteButton";
            this.StationDrawingDeleteButton.Size = new System.Drawing.Size(125, 34);
            this.StationDrawingDeleteButton.TabIndex = 17;
            this.StationDrawingDeleteButton.Text = "削除";
            this.StationDrawingDeleteButton.UseVisualStyleBackColor = true;
            this.StationDrawingDeleteButton.Click += new System.EventHandler(this.StationDrawingDeleteButton_Click);
            // 
            // StationDrawingButton
            // 
            this.StationDrawingButton.Enabled = false;
            this.StationDrawingButton.Location = new System.Drawing.Point(57, 39);
            this.StationDrawingButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.StationDrawingButton.Name = "StationDrawingButton";
            this.StationDrawingButton.Size = new System.Drawing.Size(125, 34);
            this.StationDrawingButton.TabIndex = 15;
            this.StationDrawingButton.Text = "設定";
            this.StationDrawingButton.UseVisualStyleBackColor = true;
            this.StationDrawingButton.Click += new System.EventHandler(this.StationDrawingButton_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // StationDrawingGroupBox
            // 
            this.StationDrawingGroupBox.Controls.Add(this.StationDrawingDeleteButton);
            this.StationDrawingGroupBox.Controls.Add(this.StationDrawingButton);
            this.StationDrawingGroupBox.Location = new System.Drawing.Point(45, 94);
            this.StationDrawingGroupBox.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.StationDrawingGroupBox.Name = "StationDrawingGroupBox";
            this.StationDrawingGroupBox.Padding = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.StationDrawingGroupBox.Size = new System.Drawing.Size(422, 94);
            this.StationDrawingGroupBox.TabIndex = 27;
            this.StationDrawingGroupBox.TabStop = false;
            this.StationDrawingGroupBox.Text = "配線図";
            // 
            // LineLabel
            // 
            this.LineLabel.AutoSize = true;
            this.LineLabel.Location = new System.Drawing.Point(37, 28);
            this.LineLabel.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.LineLabel.Name = "LineLabel";
            this.LineLabel.Size = new System.Drawing.Size(80, 18);
            this.LineLabel.TabIndex = 26;
            this.LineLabel.Text = "路線選択";
            // 
            // LineComboBox
            // 
            this.LineComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LineComboBox.FormattingEnabled = true;
            this.LineComboBox.Items.AddRange(new object[] {
            "本線"});
            this.LineComboBox.Location = new System.Drawing.Point(167, 22);
            this.LineComboBox.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.LineComboBox.Name = "LineComboBox";
            this.LineComboBox.Size = new System.Drawing.Size(199, 26);
            this.LineComboBox.TabIndex = 25;
            this.LineComboBox.SelectedIndexChanged += new System.EventHandler(this.LineComboBox_SelectedIndexChanged);
            // 
            // CSVImportButton
            // 
            this.CSVImportButton.Location = new System.Drawing.Point(773, 30);
            this.CSVImportButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.CSVImportButton.Name = "CSVImportButton";
            this.CSVImportButton.Size = new System.Drawing.Size(183, 34);
            this.CSVImportButton.TabIndex = 24;
            this.CSVImportButton.Text = "CSV入力";
            this.CSVImportButton.UseVisualStyleBackColor = true;
            this.CSVImportButton.Click += new System.EventHandler(this.CSVImportButton_Click);
            // 
            // AllModButton
            // 
            this.AllModButton.Location = new System.Drawing.Point(588, 30);
            this.AllModButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.AllModButton.Name = "AllModButton";
            this.AllModButton.Size = new System.Drawing.Size(125, 34);
            this.AllModButton.TabIndex = 23;
            this.AllModButton.Text = "一括編集";
            this.AllModButton.UseVisualStyleBackColor = true;
            this.AllModButton.Click += new System.EventHandler(this.AllModButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(207, 30);
            this.DeleteButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(125, 34);
            this.DeleteButton.TabIndex = 22;
            this.DeleteButton.Text = "削除";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // AddButton
            // 
            this.AddButton.Location = new System.Drawing.Point(45, 30);
            this.AddButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(125, 34);
            this.AddButton.TabIndex = 21;
            this.AddButton.Text = "追加";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // SortButton
            // 
            this.SortButton.Location = new System.Drawing.Point(367, 30);
            this.SortButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.SortButton.Name = "SortButton";
            this.SortButton.Size = new System.Drawing.Size(125, 34);
            this.SortButton.TabIndex = 20;
            this.SortButton.Text = "並べ替え";
            this.SortButton.UseVisualStyleBackColor = true;
            this.SortButton.Click += new System.EventHandler(this.SortButton_Click);
            // 
            // _CancelButton
            // 
            this._CancelButton.CausesValidation = false;
            this._CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._CancelButton.Location = new System.Drawing.Point(47, 87);
            this._CancelButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this._CancelButton.Name = "_CancelButton";
            this._CancelButton.Size = new System.Drawing.Size(125, 34);
            this._CancelButton.TabIndex = 19;
            this._CancelButton.Text = "キャンセル";
            this._CancelButton.UseVisualStyleBackColor = true;
            this._CancelButton.Click += new System.EventHandler(this._CancelButton_Click);
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(47, 28);
            this.OkButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(125, 34);
            this.OkButton.TabIndex = 18;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // StationLineOffset
            // 
            this.StationLineOffset.HeaderText = "駅描画のオフセット";
            this.StationLineOffset.MinimumWidth = 8;
            this.StationLineOffset.Name = "StationLineOffset";
            this.StationLineOffset.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.StationLineOffset.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StationLineOffset.Width = 150;
            // 
            // StationType
            // 
            this.StationType.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.StationType.HeaderText = "駅種別";
            this.StationType.Items.AddRange(new object[] {
            "一般駅",
            "無人駅",
            "委託駅",
            "信号場",
            "貨物駅",
            "スイッチバック駅"});
            this.StationType.MinimumWidth = 8;
            this.StationType.Name = "StationType";
            this.StationType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.StationType.Width = 90;
            // 
            // LineType
            // 
            this.LineType.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.LineType.HeaderText = "線種";
            this.LineType.Items.AddRange(new object[] {
            "線なし",
            "細い実線",
            "太い実線",
            "細い破線"});
            this.LineType.MinimumWidth = 8;
            this.LineType.Name = "LineType";
            this.LineType.Width = 150;
            // 
            // Departure
            // 
            this.Departure.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Departure.HeaderText = "出発時刻";
            this.Departure.Items.AddRange(new object[] {
            "非表示",
            "表示"});
            this.Departure.MinimumWidth = 8;
            this.Departure.Name = "Departure";
            this.Departure.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Departure.Width = 80;
            // 
            // Arrival
            // 
            this.Arrival.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Arrival.HeaderText = "到着時刻";
            this.Arrival.Items.AddRange(new object[] {
            "非表示",
            "表示"});
            this.Arrival.MinimumWidth = 8;
            this.Arrival.Name = "Arrival";
            this.Arrival.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Arrival.Width = 80;
            // 
            // StnDistance
            // 
            dataGridViewCellStyle3.NullValue = null;
            this.StnDistance.DefaultCellStyle = dataGridViewCellStyle3;
            this.StnDistance.HeaderText = "距離";
            this.StnDistance.MinimumWidth = 8;
            this.StnDistance.Name = "StnDistance";
            this.StnDistance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StnDistance.Width = 80;
            // 
            // StnName
            // 
            this.StnName.HeaderText = "駅名";
            this.StnName.MinimumWidth = 8;
            this.StnName.Name = "StnName";
            this.StnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StnName.Width = 150;
            // 
            // ID
            // 
            this.ID.HeaderText = "ID";
            this.ID.MinimumWidth = 8;
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Width = 40;
            // 
            // StnDrawing
            // 
            this.StnDrawing.HeaderText = "配線図";
            this.StnDrawing.MinimumWidth = 8;
            this.StnDrawing.Name = "StnDrawing";
            this.StnDrawing.ReadOnly = true;
            this.StnDrawing.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.StnDrawing.Width = 150;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.StnName,
            this.StnDistance,
            this.Arrival,
            this.Departure,
            this.LineType,
            this.StationType,
            this.StationLineOffset,
            this.StnDrawing});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 62;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(1375, 596);
            this.dataGridView1.TabIndex = 17;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.LineLabel);
            this.panel1.Controls.Add(this.LineComboBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1583, 75);
            this.panel1.TabIndex = 28;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 75);
            this.panel2.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1375, 596);
            this.panel2.TabIndex = 29;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.AddButton);
            this.panel3.Controls.Add(this.SortButton);
            this.panel3.Controls.Add(this.DeleteButton);
            this.panel3.Controls.Add(this.StationDrawingGroupBox);
            this.panel3.Controls.Add(this.AllModButton);
            this.panel3.Controls.Add(this.CSVImportButton);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 671);
            this.panel3.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1583, 219);
            this.panel3.TabIndex = 30;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.OkButton);
            this.panel4.Controls.Add(this._CancelButton);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(1375, 75);
            this.panel4.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(208, 596);
            this.panel4.TabIndex = 31;
            // 
            // FormStations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1583, 890);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "FormStations";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "駅情報";
            this.Load += new System.EventHandler(this.FormStations_Load);
            this.StationDrawingGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button StationDrawingDeleteButton;
        private System.Windows.Forms.Button StationDrawingButton;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.GroupBox StationDrawingGroupBox;
        private System.Windows.Forms.Label LineLabel;
        private System.Windows.Forms.ComboBox LineComboBox;
        private System.Windows.Forms.Button CSVImportButton;
        private System.Windows.Forms.Button AllModButton;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.Button SortButton;
        private System.Windows.Forms.Button _CancelButton;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn StationLineOffset;
        private System.Windows.Forms.DataGridViewComboBoxColumn StationType;
        private System.Windows.Forms.DataGridViewComboBoxColumn LineType;
        private System.Windows.Forms.DataGridViewComboBoxColumn Departure;
        private System.Windows.Forms.DataGridViewComboBoxColumn Arrival;
        private System.Windows.Forms.DataGridViewTextBoxColumn StnDistance;
        private System.Windows.Forms.DataGridViewTextBoxColumn StnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewLinkColumn StnDrawing;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
    }
}
