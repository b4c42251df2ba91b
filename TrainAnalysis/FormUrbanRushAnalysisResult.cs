/*
 * Shows an existing UrbanRushAnalysis as a table with one row per station, switching between
 * morning and evening results through a combo box. Load sets the localized texts, selects morning,
 * adds placeholder rows, then fills them by querying the analysis for each row index. Row index
 * doubles as station ID: row i holds the i-th name from GetAllStationNames and is passed as i to
 * the analysis getters and to the ratio score. A CellPainting handler parses the span, speed and
 * ratio cells back into numbers and paints them red when the matching score method returns 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using TrainAnalysis;
using DiagramInfo;
using FunctionLib;
using MultiLanguage;

namespace TrainAnalysis
{
	/// <summary>
	/// 都会路線の混雑時間分析の結果を表示するダイアログ
	/// </summary>
	public class FormUrbanRushAnalysisResult : System.Windows.Forms.Form
	{
        /// <summary>
        /// Placeholder for cells with no value; the painting methods check for it before trying to
        /// parse a number.
        /// </summary>
        private const string URA_INVALID_STRING = "----";

        private DiagramInfoInterface		dgInfoIntfc;					// 列車ダイヤ情報インターフェース
        /// <summary>
        /// The form only reads results from this object through its getters and score methods.
        /// </summary>
        private UrbanRushAnalysis			urbanrushanalysis;				// 都会路線の混雑時間分析

        // 表示言語
        private System.Globalization.CultureInfo m_Culture;

        #region フィールド
        private System.ComponentModel.IContainer components;
			
		private System.Windows.Forms.DataGridView dataGridView1;
		/// <summary>
		/// Grid position follows the AddRange order in InitializeComponent, not the numeric suffix:
		/// station, count, max span, min span, average span, speed, ratio.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column4;

		/// <summary>
		/// Has no Click handler; its DialogResult of Cancel closes the form when it is shown with
		/// ShowDialog.
		/// </summary>
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Label MorningOrEveningLabel;
		/// <summary>
		/// Index 0 is morning and 1 is evening; both UpdateResult callers turn this into the
		/// bmorning flag.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
        #endregion


        #region 初期化
		/// <summary>
		/// Leaves both interfaces and the culture unset; only the two-argument constructor sets the
		/// fields that Load relies on.
		/// </summary>
		public FormUrbanRushAnalysisResult()
		{
			InitializeComponent();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormUrbanRushAnalysisResult(DiagramInfoInterface dgInfoIntfc,
										   UrbanRushAnalysis urbanrushanalysis)
		{
			InitializeComponent();

			this.dgInfoIntfc			= dgInfoIntfc;
			this.urbanrushanalysis		= urbanrushanalysis;
            this.m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        // 表示言語に応じてこのフォームに表示する文字列を設定する
        private void InitializeMessageInCurrentLanguage()
        {
            MultiLanguageInterface mlIntfc = new MultiLanguageInterface();

            string DialogTitle = mlIntfc.Get_UrbanRushAnalysisResultDialogTitle(this.m_Culture);
            string MorningOrEveningLabelText = mlIntfc.Get_MorningOrEveningOnUrbanRushAnalysisDialog(this.m_Culture);
            string CloseButtonText = mlIntfc.Get_Close(this.m_Culture);

            this.Text = DialogTitle;
            this.MorningOrEveningLabel.Text = MorningOrEveningLabelText;
            this.CloseButton.Text = CloseButtonText;
        }
        // 表示言語に応じて朝か夕方かのコンボボックスの内容を生成する
        private void InitializeMorningOrEveningComboBoxInCurrentLanguage()
        {
            MultiLanguageInterface mlIntfc = new MultiLanguageInterface();
            string RushAnalysisItemMorning = mlIntfc.Get_Morning(this.m_Culture);
            string RushAnalysisItemEvening = mlIntfc.Get_Evening(this.m_Culture);

            // Removes the fixed items from the designer before adding localized ones, keeping
            // morning at index 0.
            this.comboBox1.Items.Clear();
            this.comboBox1.Items.Add(RushAnalysisItemMorning);
            this.comboBox1.Items.Add(RushAnalysisItemEvening);
        }
        // 表示言語に応じて分析結果の表を初期化する
        private void InitializeDataGridViewInCurrentLanguage()
        {
            MultiLanguageInterface mlIntfc = new MultiLanguageInterface();
            string StationNameText = mlIntfc.Get_StationName(this.m_Culture);
            string TripChanceCountText = mlIntfc.Get_TripChanceCount(this.m_Culture);
            string MaximumOperationSpanOnUrbanRushAnalysisDialogText = mlIntfc.Get_MaximumOperationSpanOnUrbanRushAnalysisDialog(this.m_Culture);
            string MinimumOperationSpanOnUrbanRushAnalysisDialogText = mlIntfc.Get_MinimumOperationSpanOnUrbanRushAnalysisDialog(this.m_Culture);
            string AverageOperationSpanOnUrbanRushAnalysisDialogText = mlIntfc.Get_AverageOperationSpanOnUrbanRushAnalysisDialog(this.m_Culture);
            string AverageTripChanceSpeedText = mlIntfc.Get_AverageTripChanceSpeed(this.m_Culture);
            string SpeedDownRatioText = mlIntfc.Get_SpeedDownRatio(this.m_Culture);

            // Headers are set by position, so reordering the designer's AddRange changes which
            // header lands on which data.
            this.dataGridView1.Columns[0].HeaderText = StationNameText;
            this.dataGridView1.Columns[1].HeaderText = TripChanceCountText;
            this.dataGridView1.Columns[2].HeaderText = MaximumOperationSpanOnUrbanRushAnalysisDialogText;
            this.dataGridView1.Columns[3].HeaderText = MinimumOperationSpanOnUrbanRushAnalysisDialogText;
            this.dataGridView1.Columns[4].HeaderText = AverageOperationSpanOnUrbanRushAnalysisDialogText;
            this.dataGridView1.Columns[5].HeaderText = AverageTripChanceSpeedText + "(km/h)";
            this.dataGridView1.Columns[6].HeaderText = SpeedDownRatioText + "(%)";
        }


        private void InitializeGridView()
		{
            // 表示対象の駅名を取得する

            List<string> allStationNames = dgInfoIntfc.GetAllStationNames();

            for (int i = 0; i < allStationNames.Count; i++)
            {
                // Only five values for seven columns, so the last two cells start null; the
                // painting methods paint null black, and UpdateResult later overwrites the data
                // cells.
                object[] row = { allStationNames[i],
                                   URA_INVALID_STRING,
                                   URA_INVALID_STRING,
                                   URA_INVALID_STRING,
                                   URA_INVALID_STRING
                               };
                dataGridView1.Rows.Add(row);
            }
        }
		#endregion

		/// <summary>
		///  表示結果の更新
		/// </summary>
		private void UpdateResult(bool bmorning)
		{
            // The loop bound is this list's count and it indexes Rows[i] directly, so the names
            // must match the rows InitializeGridView added, in the same order.
            List<string> allStationNames = dgInfoIntfc.GetAllStationNames();

			// Returns early when the grid is still empty, which happens when Load sets
			// comboBox1.SelectedIndex and fires SelectedIndexChanged before InitializeGridView has
			// added rows.
			if (dataGridView1.Rows.Count == 0)
			{
				return;
			}

			for (int i=0; i<allStationNames.Count; i++)
			{
				// 分析対象駅の場合は計算を行わない
				if (i == urbanrushanalysis.nTargetStationID)
				{
					// The row whose index equals the target station ID is not analysed, so all of
					// its data cells show the placeholder.
					dataGridView1.Rows[i].Cells[(int)TripChanceColumns.TripChanceCount].Value = URA_INVALID_STRING;
					dataGridView1.Rows[i].Cells[(int)TripChanceColumns.MaxSpan].Value          = URA_INVALID_STRING;
					dataGridView1.Rows[i].Cells[(int)TripChanceColumns.MinSpan].Value          = URA_INVALID_STRING;
					dataGridView1.Rows[i].Cells[(int)TripChanceColumns.AvgSpan].Value          = URA_INVALID_STRING;
					dataGridView1.Rows[i].Cells[(int)TripChanceColumns.Speed].Value            = URA_INVALID_STRING;
					dataGridView1.Rows[i].Cells[(int)TripChanceColumns.DownRate].Value         = URA_INVALID_STRING;
					continue;
				}
				
				// 乗車機会数
				int nTripChance = urbanrushanalysis.GetTripCount(bmorning, i);
                // Stored as an int, not text; the painting handler reads values through ToString.
                dataGridView1.Rows[i].Cells[(int)TripChanceColumns.TripChanceCount].Value = nTripChance;

                // 隣り合う乗車機会の間隔[最大, 最小, 平均]
                if (nTripChance <= 1)
                {
                    // Spans, speed and ratio need at least two trip chances, so counts of 0 or 1
                    // blank every derived column.
                    dataGridView1.Rows[i].Cells[(int)TripChanceColumns.MaxSpan].Value = URA_INVALID_STRING;
                    dataGridView1.Rows[i].Cells[(int)TripChanceColumns.MinSpan].Value = URA_INVALID_STRING;
                    dataGridView1.Rows[i].Cells[(int)TripChanceColumns.AvgSpan].Value = URA_INVALID_STRING;
                    dataGridView1.Rows[i].Cells[(int)TripChanceColumns.Speed].Value = URA_INVALID_STRING;
                    dataGridView1.Rows[i].Cells[(int)TripChanceColumns.DownRate].Value = URA_INVALID_STRING;
                }
                else
                {
                    TimeSpan maxSpan = urbanrushanalysis.GetMaximumTripChanceSpan(bmorning, i);
                    // Stored as fractional minutes, e.g. 7 min 30 s becomes 7.5;
                    // TripChanceSpanCellPainting converts it back to a TimeSpan.
                    dataGridView1.Rows[i].Cells[(int)TripChanceColumns.MaxSpan].Value = maxSpan.TotalMinutes;

                    TimeSpan minSpan = urbanrushanalysis.GetMinimumTripChanceSpan(bmorning, i);
                    dataGridView1.Rows[i].Cells[(int)TripChanceColumns.MinSpan].Value = minSpan.TotalMinutes;

                    TimeSpan avgSpan = urbanrushanalysis.GetMeanTripChanceSpan(bmorning, i);
                    dataGridView1.Rows[i].Cells[(int)TripChanceColumns.AvgSpan].Value = avgSpan.TotalMinutes;

                    float speed = urbanrushanalysis.GetMeanTripChanceSpeed(bmorning, i);
                    dataGridView1.Rows[i].Cells[(int)TripChanceColumns.Speed].Value = speed;

                    float downRate = urbanrushanalysis.GetSpeedDownRatio(bmorning, i);
                    // A value of exactly -1 marks a ratio that could not be computed and is shown
                    // as the placeholder.
                    if (downRate != -1)
                    {
                        // 有効な減速率が計算できた場合
                        dataGridView1.Rows[i].Cells[(int)TripChanceColumns.DownRate].Value = downRate;
                    }
                    else
                    {
                        dataGridView1.Rows[i].Cells[(int)TripChanceColumns.DownRate].Value = URA_INVALID_STRING;
                    }
                }
			}
		}

		/// <summary>
		/// 隣り合う乗車機会の間隔のセルの書式を更新する
		/// </summary>
		private void TripChanceSpanCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			// Null cells and placeholder cells are painted black and are not scored.
			if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
			{
				e.CellStyle.ForeColor = System.Drawing.Color.Black;
				return;
			}
			else if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == URA_INVALID_STRING)
            {
				e.CellStyle.ForeColor = System.Drawing.Color.Black;
				return;
            }

			float fVal;
			// The cell value goes through ToString and float.TryParse with the current culture; if
			// parsing fails, the style is left unchanged.
			if (float.TryParse(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out fVal) == false)
			{
				return;
			}
					
			// 分単位の値を時・分・秒に分解して時間間隔にする
			// MEMO: 小数点以下はTotalMinutesで求められた結果をDoubleに変換したものなので誤差あり
			//       現状の表示ではその誤差は無視できるとした
			int nHour = (int)(fVal / 60f);
			// Example: 75.5 minutes gives nHour 1, nMinute 15 and nSecond 4530 − (3600 + 900) =
			// 30, so the span is 1:15:30.
			int nMinute = (int)(fVal - 60 * nHour);
			int nSecond = (int)((fVal * 60f) - ((nHour * 3600) + (nMinute * 60)));
			TimeSpan ts = new TimeSpan(0, nHour, nMinute, nSecond);

            // A score of 0 marks the span red; any other score leaves it black.
            if (urbanrushanalysis.GetScoreOfTripChanceSpan(ts) == 0)
			{
				e.CellStyle.ForeColor = System.Drawing.Color.Red;
			}
			else
			{
				e.CellStyle.ForeColor = System.Drawing.Color.Black;
			}
		}

		/// <summary>
		/// 平均乗車機会速度のセルの書式を更新する
		/// </summary>
		private void MeanTripChanceSpeedCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
			{
				e.CellStyle.ForeColor = System.Drawing.Color.Black;
				return;
			}
			else if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == URA_INVALID_STRING)
            {
				e.CellStyle.ForeColor = System.Drawing.Color.Black;
				return;
            }

			float fVal;
			if (float.TryParse(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out fVal) == false)
			{
				return;
			}

			// The speed score depends on the station, so the name is read from the same row's
			// station column.
			string stationName = dataGridView1.Rows[e.RowIndex].Cells[(int)TripChanceColumns.StationName].Value.ToString();
            if (urbanrushanalysis.GetScoreOfTripChanceSpeed(fVal, stationName) == 0)
			{
				e.CellStyle.ForeColor = System.Drawing.Color.Red;
			}
			else
            {
				e.CellStyle.ForeColor = System.Drawing.Color.Black;
				return;
			}
		}

		/// <summary>
		/// 減速率のセルの書式を更新する
		/// </summary>
		private void SpeedDownRatioCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
			{
				e.CellStyle.ForeColor = System.Drawing.Color.Black;
				return;
			}
			else if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == URA_INVALID_STRING)
			{
				e.CellStyle.ForeColor = System.Drawing.Color.Black;
				return;
			}

			float fVal;
			if (float.TryParse(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out fVal) == false)
			{
				return;
			}

			int nRowIndex = e.RowIndex;
            // The ratio score takes the row index, relying on row index matching station ID.
            if (urbanrushanalysis.GetScoreOfSpeedDownRatio(fVal, nRowIndex) == 0)
			{
				e.CellStyle.ForeColor = System.Drawing.Color.Red;
			}
			else
			{
				e.CellStyle.ForeColor = System.Drawing.Color.Black;
			}
		}

        /// <summary>
		/// 本ダイアログをロードした時のイベント
		/// </summary>
		private void FormUrbanRushAnalysisResult_Load(object sender, System.EventArgs e)
		{
            InitializeMessageInCurrentLanguage();

            InitializeMorningOrEveningComboBoxInCurrentLanguage();
            InitializeDataGridViewInCurrentLanguage();

            // This triggers SelectedIndexChanged while the grid is still empty; the guard in
            // UpdateResult makes that call return early, and the call below does the real fill.
            comboBox1.SelectedIndex = 0;

            InitializeGridView();
			UpdateResult((comboBox1.SelectedIndex == 0) ? true : false);
		}
			
		/// <summary>
		/// 結果を選択した場合のイベント（朝、夕）
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Overwrites the cells of the existing rows in place; rows are not rebuilt when
			// switching between morning and evening.
			UpdateResult((comboBox1.SelectedIndex == 0) ? true : false);
		}

        /// <summary>
        /// 各セルの書式をチェックする
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
            // The range test relies on the span columns' enum values being consecutive; RowIndex
            // -1 is the header row, which is excluded so headers keep their default painting.
            if ((int)TripChanceColumns.MaxSpan <= e.ColumnIndex && 
                e.ColumnIndex <= (int)TripChanceColumns.AvgSpan && 
                0 <= e.RowIndex)
            {
                TripChanceSpanCellPainting(e);
            }
            else if (e.ColumnIndex == (int)TripChanceColumns.Speed && 0 <= e.RowIndex)
            {
                MeanTripChanceSpeedCellPainting(e);
            }
            else if (e.ColumnIndex == (int)TripChanceColumns.DownRate && 0 <= e.RowIndex)
            {
                SpeedDownRatioCellPainting(e);
            }
        }
        #region 自動生成された場所
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUrbanRushAnalysisResult));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CloseButton = new System.Windows.Forms.Button();
            this.MorningOrEveningLabel = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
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
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column7,
            this.Column6,
            this.Column5,
            this.Column3,
            this.Column4});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(751, 426);
            this.dataGridView1.TabIndex = 7;
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "駅名";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "乗車機会数";
            this.Column2.Name = "Column2";
            this.Column2.Width = 90;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "最大運転間隔(分)";
            this.Column7.Name = "Column7";
            this.Column7.Width = 85;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "最小運転間隔(分)";
            this.Column6.Name = "Column6";
            this.Column6.Width = 85;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "平均運転間隔(分)";
            this.Column5.Name = "Column5";
            this.Column5.Width = 85;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "平均乗車機会速度(km/h)";
            this.Column3.Name = "Column3";
            this.Column3.Width = 105;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "減速率(%)";
            this.Column4.Name = "Column4";
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(19, 20);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 6;
            this.CloseButton.Text = "閉じる";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // MorningOrEveningLabel
            // 
            this.MorningOrEveningLabel.AutoSize = true;
            this.MorningOrEveningLabel.Location = new System.Drawing.Point(22, 22);
            this.MorningOrEveningLabel.Name = "MorningOrEveningLabel";
            this.MorningOrEveningLabel.Size = new System.Drawing.Size(41, 12);
            this.MorningOrEveningLabel.TabIndex = 5;
            this.MorningOrEveningLabel.Text = "時間帯";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "朝",
            "夕方"});
            this.comboBox1.Location = new System.Drawing.Point(93, 18);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(85, 20);
            this.comboBox1.TabIndex = 4;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CloseButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(751, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(111, 487);
            this.panel1.TabIndex = 8;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.MorningOrEveningLabel);
            this.panel2.Controls.Add(this.comboBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(751, 61);
            this.panel2.TabIndex = 9;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dataGridView1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 61);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(751, 426);
            this.panel3.TabIndex = 10;
            // 
            // FormUrbanRushAnalysisResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(862, 487);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormUrbanRushAnalysisResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "混雑時間分析結果(都会路線)";
            this.Load += new System.EventHandler(this.FormUrbanRushAnalysisResult_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
