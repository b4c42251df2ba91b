/*
 * Shows a dialog that lists, for one station on a chosen line, the up and down trains that start
 * or end there, and can save that list as a Shift-JIS CSV file. On load it translates the labels
 * and grid headers using the culture captured at construction, then fills the line combo box.
 * Picking a line refills the station combo box and auto-selects its first station, which enables
 * Execute. Execute rebuilds the grid by passing every train through GetTrainCounts,
 * GetTrainCountsForThisTrain and AddThisTrainInfo, which sorts each match into one of four time
 * columns. Every step after construction reads dgInfoIntfc, which only the one-argument
 * constructor sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;

using MultiLanguage;

namespace DiagramInfo
{
    public class FormTrainCount : Form
    {
        /// <summary>
        /// Source of lines, stations, trains and settings; the combo box indices are used directly
        /// as indices into its lists.
        /// </summary>
        private DiagramInfoInterface dgInfoIntfc;
        private FunctionLib.FunctionLibInterface funcLibIntfc;

        /// <summary>
        /// Captured once in the constructor, so a language change after the dialog is created is
        /// not picked up.
        /// </summary>
        private CultureInfo m_Culture;  // カルチャー

        /// <summary>
        /// Leaves dgInfoIntfc and m_Culture unset; the one-argument constructor is the one that
        /// prepares the form for use.
        /// </summary>
        public FormTrainCount()
        {
            InitializeComponent();
        }

        public FormTrainCount(DiagramInfoInterface dgInfoIntfc)
        {
            InitializeComponent();

            this.dgInfoIntfc = dgInfoIntfc;
            this.funcLibIntfc = new FunctionLib.FunctionLibInterface();

            // 現在の言語設定を取得
            m_Culture = CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// フォームのメッセージを現在の言語設定にする
        /// </summary>
        private void IntializeMessageInCurrentLanguage()
        {
            // Each lookup below is given m_Culture so the title, labels and buttons share one
            // language.
            MultiLanguageInterface mlIntfc = new MultiLanguageInterface();
            string strTrainCountDialogTitle = mlIntfc.Get_TrainCountDialogTitle(m_Culture);
            string strLine = mlIntfc.Get_Line(m_Culture);
            string strStationName = mlIntfc.Get_StationName(m_Culture);
            string strExecute = mlIntfc.Get_Execute(m_Culture);
            string strCSVExport = mlIntfc.Get_CSVExport(m_Culture);
            string strClose = mlIntfc.Get_Close(m_Culture);

            Text = strTrainCountDialogTitle;
            LineLabel.Text = strLine;
            StationNameLabel.Text = strStationName;
            ExecuteButton.Text = strExecute;
            CSVExportButton.Text = strCSVExport;
            CloseButton.Text = strClose;
        }

        /// <summary>
        /// 一覧表のメッセージを現在の言語設定にする
        /// </summary>
        private void InitializeDataGridViewInCurrentLanguage()
        {
            MultiLanguageInterface mlIntfc = new MultiLanguageInterface();
            string strTrainID = mlIntfc.Get_TrainID(m_Culture);
            string strTrainType = mlIntfc.Get_TrainType(m_Culture);
            string strStart = mlIntfc.Get_StartOnTrainCountDialog(m_Culture);
            string strEnd = mlIntfc.Get_EndOnTrainCountDialog(m_Culture);
            string strFromOtherLine = mlIntfc.Get_FromOtherLineOnTrainCountDialog(m_Culture);
            string strToOtherLine = mlIntfc.Get_ToOtherLineOnTrainCountDialog(m_Culture);

            // Column 0 is the running row number and keeps its designer header; indices 1 to 6
            // follow the AddRange order in InitializeComponent, so reordering those columns would
            // put these headers on the wrong data.
            dataGridView1.Columns[1].HeaderText = strTrainID;
            dataGridView1.Columns[2].HeaderText = strTrainType;
            dataGridView1.Columns[3].HeaderText = strStart;
            dataGridView1.Columns[4].HeaderText = strEnd;
            dataGridView1.Columns[5].HeaderText = strFromOtherLine;
            dataGridView1.Columns[6].HeaderText = strToOtherLine;
        }

        /// <summary>
        /// 選択されている路線の路線情報を返す
        /// </summary>
        /// <returns>選択されている路線の路線情報</returns>
        private LineInfo GetCurrentLineInfo()
        {
            // The combo box position serves as the line ID because UpdateLineNameComboBox adds
            // names in the same order as GetLineInfoList.
            int nLineID = LineNameComboBox.SelectedIndex;
            if (nLineID == -1)
            {
                return null;
            }

            List<LineInfo> lineInfoList = dgInfoIntfc.GetLineInfoList();
            // Covers a list that has become shorter than the combo box since it was filled.
            if (nLineID < 0 || nLineID >= lineInfoList.Count)
            {
                return null;
            }

            return lineInfoList[nLineID];
        }

        /// <summary>
        /// 本線が選択されているか
        /// </summary>
        /// <returns>本線が選択されているか</returns>
        private bool IsMainLineSelected()
        {
            // Index 0, the first entry of GetLineInfoList, is treated as the main line.
            return LineNameComboBox.SelectedIndex == 0;
        }

        /// <summary>
        /// 路線名コンボボックスを更新
        /// </summary>
        private void UpdateLineNameComboBox()
        {
            LineNameComboBox.Items.Clear();

            List<LineInfo> lineInfoList = dgInfoIntfc.GetLineInfoList();
            // Load does not select a line, so the station box stays empty until the user picks
            // one.
            for (int i = 0; i < lineInfoList.Count; i++)
            {
                LineNameComboBox.Items.Add(lineInfoList[i].Name);
            }
        }

        /// <summary>
        /// 駅名コンボボックスを更新
        /// </summary>
        private void UpdateStationNameComboBox()
        {
            StationNameComboBox.Items.Clear();

            // 操作対象の路線上にある駅名を取得
            List<string> objOnThisLineStationNames = dgInfoIntfc.GetStationNamesForThisLineID(LineNameComboBox.SelectedIndex);
            // With no station list the station box stays empty, and the caller's
            // UpdateButtonsStatus then leaves Execute disabled.
            if (objOnThisLineStationNames == null)
            {
                return;
            }

            for (int i = 0; i < objOnThisLineStationNames.Count; i++)
            {
                StationNameComboBox.Items.Add(objOnThisLineStationNames[i]);
            }
        }

        /// <summary>
        /// 表を更新
        /// </summary>
        private void UpdateGridView()
        {
            // Each run rebuilds the grid from nothing, so row numbers restart at 1.
            dataGridView1.Rows.Clear();

            // 駅名
            string strStnName = StationNameComboBox.Text;
            // 駅ID
            int nStnID = StationNameComboBox.SelectedIndex;

            // 列車本数取得
            GetTrainCounts(strStnName, nStnID);
        }

        /// <summary>
        /// 列車本数取得
        /// </summary>
        /// <param name="strName">指定駅名</param>
        /// <param name="nStnID">指定駅ID</param>
        private void GetTrainCounts(string strName, int nStnID)
        {
            TrainInfo trainMngInfo = dgInfoIntfc.GetTrainInfo();
            // Without train data the grid is left empty.
            if (trainMngInfo == null)
            {
                return;
            }

            List<TrainItem> trains = null;

            // 上り列車取得
            trains = trainMngInfo.GetTrains(true);
            for (int i = 0; i < trains.Count; i++)
            {
                TrainItem item = trains[i];
                GetTrainCountsForThisTrain(item, strName, nStnID);
            }

            // 下り列車取得
            trains = trainMngInfo.GetTrains(false);
            for (int i = 0; i < trains.Count; i++)
            {
                TrainItem item = trains[i];
                GetTrainCountsForThisTrain(item, strName, nStnID);
            }
        }

        /// <summary>
        /// 列車本数取得[個別取得]
        /// </summary>
        /// <param name="item">列車アイテム</param>
        /// <param name="strName">駅名</param>
        /// <param name="nStnID">駅ID</param>
        private void GetTrainCountsForThisTrain(TrainItem item, string strName, int nStnID)
        {
            bool bFromOther = item.ToOther_Begin;   // 他路線から当該路線に入る
            bool bToOther = item.ToOther_End;       // 当該路線から他路線に出る

            // 駅名マスタ情報を取得
            StationItem stnItem = this.dgInfoIntfc.GetStationFromName(strName);
            if (stnItem == null)
            {
                return;
            }

            // 路線上にある駅名一覧を取得
            List<string> keyStnNameList = dgInfoIntfc.GetStationNamesForThisLineID(LineNameComboBox.SelectedIndex);

            // The start ID is checked first and returns, so a train whose start and end both equal
            // nStnID gets one row, classified as a start match.
            if (item.GetStartStnID(keyStnNameList) == nStnID)
            {
                // 始発駅

                // 上り・下りの判定
                if (item.IsDown)
                {
                    if (bFromOther)
                    {
                        AddThisTrainInfo(item, stnItem, BeginEndType.FromOtherType);
                    }
                    else
                    {
                        AddThisTrainInfo(item, stnItem, BeginEndType.BeginType);
                    }
                }
                else
                {
                    if (bToOther)
                    {
                        AddThisTrainInfo(item, stnItem, BeginEndType.ToOtherType);
                    }
                    else
                    {
                        AddThisTrainInfo(item, stnItem, BeginEndType.EndType);
                    }
                }
                return;
            }

            // Mirror of the start case: for a down train an end match is where it leaves the line,
            // for an up train it is where it enters.
            if (item.GetEndStnID(keyStnNameList) == nStnID)
            {
                // 終着駅

                // 上り・下りの判定
                if (item.IsDown)
                {
                    if (bToOther)
                    {
                        AddThisTrainInfo(item, stnItem, BeginEndType.ToOtherType);
                    }
                    else
                    {
                        AddThisTrainInfo(item, stnItem, BeginEndType.EndType);
                    }
                }
                else
                {
                    if (bFromOther)
                    {
                        AddThisTrainInfo(item, stnItem, BeginEndType.FromOtherType);
                    }
                    else
                    {
                        AddThisTrainInfo(item, stnItem, BeginEndType.BeginType);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// 当該列車情報追加
        /// </summary>
        /// <param name="item">列車アイテム</param>
        /// <param name="stnitem">駅名マスタ情報のアイテム</param>
        /// <param name="beginEndType">始発・終着の種類</param>
        private void AddThisTrainInfo(TrainItem item, StationItem stnitem, BeginEndType beginEndType)
        {
            // 当該行数を取得
            int nLineCount = dataGridView1.Rows.Count + 1;
            // 当該列車IDを取得
            string strTrainID = item.ID;
            // 種別取得
            int nTrainTypeID = item.Type;
            // 種別名取得
            string strTrainType = dgInfoIntfc.dgSetting.GetTrainTypes()[nTrainTypeID];

            // 駅名一覧取得
            List<string> keyStnNameList = dgInfoIntfc.GetStationNamesForThisLineID(LineNameComboBox.SelectedIndex);
            // 駅名マスタ情報アイテムの取得
            Dictionary<string, StationItem> keyStationDic = dgInfoIntfc.GetStationsDicForThisLineID(LineNameComboBox.SelectedIndex);

            // 当該始発時刻取得
            DateTime dtStartTime = item.GetTime((beginEndType == BeginEndType.BeginType || beginEndType == BeginEndType.FromOtherType), stnitem.Name);

            string strBeginTime = "";      // 始発
            string strEndTime = "";        // 終着
            string strFromOtherTime = "";  // 他線から
            string strToOtherTime = "";    // 他線行

            // Exactly one of the four time strings is filled and the rest stay empty, so each row
            // shows a single time. With "HHmm-ss", 7:05:30 becomes "0705-30".
            switch (beginEndType)
            {
                case BeginEndType.BeginType:       // 始発
                    strBeginTime = dtStartTime.ToString("HHmm-ss");
                    break;
                case BeginEndType.EndType:         // 終着
                    strEndTime = dtStartTime.ToString("HHmm-ss");
                    break;
                case BeginEndType.FromOtherType:   // 他線から
                    strFromOtherTime = dtStartTime.ToString("HHmm-ss");
                    break;
                case BeginEndType.ToOtherType:     // 他線行
                    strToOtherTime = dtStartTime.ToString("HHmm-ss");
                    break;
            }

            // Argument order must match the grid's column order: number, train ID, type, then the
            // four time columns.
            this.dataGridView1.Rows.Add(nLineCount.ToString(), strTrainID, strTrainType, strBeginTime, strEndTime, strFromOtherTime, strToOtherTime);
        }

        /// <summary>
        /// CSV出力実行
        /// </summary>
        /// <param name="strFileName">出力ファイル名</param>
        private void ExecuteCSVExport(string strFileName)
        {
            // Builds the file with fields joined by commas and rows joined by CRLF, with no header
            // row and no newline after the last row; values are written as they are, without
            // quoting. An empty grid produces an empty file.
            string strText = "";

            for (int nY = 0; nY < this.dataGridView1.Rows.Count; nY++)
            {
                String strLoadTxt = "";
                for (int nX = 0; nX < this.dataGridView1.Columns.Count; nX++)
                {
                    string strValue = "";
                    // A null cell becomes an empty field, so every row keeps the same number of
                    // fields.
                    if (this.dataGridView1.Rows[nY].Cells[nX].Value != null)
                    {
                        strValue = this.dataGridView1.Rows[nY].Cells[nX].Value.ToString();
                    }
                    if (strLoadTxt == "")
                    {
                        strLoadTxt = strValue;
                    }
                    else
                    {
                        strLoadTxt = strLoadTxt + "," + strValue;
                    }
                }
                if (strText == "")
                {
                    strText = strLoadTxt;
                }
                else
                {
                    strText = strText + "\r\n" + strLoadTxt;
                }
            }
            // WriteAllText replaces any existing file at this path.
            System.IO.File.WriteAllText(strFileName, strText, System.Text.Encoding.GetEncoding("shift-jis"));
        }

        /// <summary>
        /// ボタンの状態を更新
        /// </summary>
        private void UpdateButtonsStatus()
        {
            // Execute is usable only when a station is selected; this runs after the line handler
            // has auto-selected the first station.
            ExecuteButton.Enabled = (StationNameComboBox.SelectedIndex != -1);
        }

        private void FormTrainCount_Load(object sender, EventArgs e)
        {
            // フォームのメッセージを現在の言語設定にする
            IntializeMessageInCurrentLanguage();

            // 一覧表のメッセージを現在の言語設定にする
            InitializeDataGridViewInCurrentLanguage();

            UpdateLineNameComboBox();

            // 最初の駅名を自動選択
            if (StationNameComboBox.Items.Count >= 1)
            {
                StationNameComboBox.SelectedIndex = 0;
            }
        }

        private void ExecuteButton_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the synchronous grid rebuild and is reset when it returns.
            Cursor.Current = Cursors.WaitCursor;

            // 表を更新
            UpdateGridView();

            Cursor.Current = Cursors.Default;
        }

        private void CSVExportButton_Click(object sender, EventArgs e)
        {
            // CSV形式を指定
            saveFileDialog1.Filter = "CSV形式(*.csv)|*.csv";

            // ダイアログを開く
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            ExecuteCSVExport(saveFileDialog1.FileName);

            Cursor.Current = Cursors.Default;
        }

        private void LineNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 駅名コンボボックスを更新
            UpdateStationNameComboBox();

            // 最初の駅名を自動選択
            if (StationNameComboBox.Items.Count >= 1)
            {
                // Selecting the first station before UpdateButtonsStatus lets the Execute button
                // reflect that selection.
                StationNameComboBox.SelectedIndex = 0;
            }

            UpdateButtonsStatus();
        }

        private IContainer components = null;
        private Label LineLabel;
        private ComboBox LineNameComboBox;
        private Button CSVExportButton;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private Label StationNameLabel;
        private ComboBox StationNameComboBox;
        private Button CloseButton;
        private Button ExecuteButton;
        private SaveFileDialog saveFileDialog1;
        private Panel panel1;
        private Panel panel2;

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid's columns are added as Column7 then Column1 to Column6, which
        /// is the index order the localization and row-adding code depend on, and CloseButton
        /// closes the dialog through DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormTrainCount));
            this.LineLabel = new Label();
            this.LineNameComboBox = new ComboBox();
            this.CSVExportButton = new Button();
            this.dataGridView1 = new DataGridView();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.StationNameLabel = new Label();
            this.StationNameComboBox = new ComboBox();
            this.CloseButton = new Button();
            this.ExecuteButton = new Button();
            this.saveFileDialog1 = new SaveFileDialog();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.AutoSize = true;
            this.LineLabel.Location = new Point(31, 24);
            this.LineLabel.Name = "LineLabel";
            this.LineLabel.Size = new Size(29, 12);
            this.LineLabel.TabIndex = 15;
            this.LineLabel.Text = "路線";
            // 
            // LineNameComboBox
            // 
            this.LineNameComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.LineNameComboBox.FormattingEnabled = true;
            this.LineNameComboBox.Location = new Point(120, 20);
            this.LineNameComboBox.Name = "LineNameComboBox";
            this.LineNameComboBox.Size = new Size(121, 20);
            this.LineNameComboBox.TabIndex = 14;
            this.LineNameComboBox.SelectedIndexChanged += new EventHandler(this.LineNameComboBox_SelectedIndexChanged);
            // 
            // CSVExportButton
            // 
            this.CSVExportButton.Location = new Point(489, 33);
            this.CSVExportButton.Name = "CSVExportButton";
            this.CSVExportButton.Size = new Size(75, 23);
            this.CSVExportButton.TabIndex = 13;
            this.CSVExportButton.Text = "CSV出力";
            this.CSVExportButton.UseVisualStyleBackColor = true;
            this.CSVExportButton.Click += new EventHandler(this.CSVExportButton_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.Column7,
                this.Column1,
                this.Column2,
                this.Column3,
                this.Column4,
                this.Column5,
                this.Column6});
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new Size(714, 490);
            this.dataGridView1.TabIndex = 12;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "ID";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Width = 50;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "列車番号";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "種別";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 90;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "始発";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 90;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "終着";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 90;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "他線から";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Width = 90;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "他線へ";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 90;
            // 
            // StationNameLabel
            // 
            this.StationNameLabel.AutoSize = true;
            this.StationNameLabel.Location = new Point(30, 59);
            this.StationNameLabel.Name = "StationNameLabel";
            this.StationNameLabel.Size = new Size(29, 12);
            this.StationNameLabel.TabIndex = 11;
            this.StationNameLabel.Text = "駅名";
            // 
            // StationNameComboBox
            // 
            this.StationNameComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.StationNameComboBox.FormattingEnabled = true;
            this.StationNameComboBox.Location = new Point(120, 55);
            this.StationNameComboBox.Name = "StationNameComboBox";
            this.StationNameComboBox.Size = new Size(166, 20);
            this.StationNameComboBox.TabIndex = 10;
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = DialogResult.Cancel;
            this.CloseButton.Location = new Point(609, 33);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(75, 23);
            this.CloseButton.TabIndex = 9;
            this.CloseButton.Text = "閉じる";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // ExecuteButton
            // 
            this.ExecuteButton.Enabled = false;
            this.ExecuteButton.Location = new Point(316, 38);
            this.ExecuteButton.Name = "ExecuteButton";
            this.ExecuteButton.Size = new Size(75, 23);
            this.ExecuteButton.TabIndex = 8;
            this.ExecuteButton.Text = "実行";
            this.ExecuteButton.UseVisualStyleBackColor = true;
            this.ExecuteButton.Click += new EventHandler(this.ExecuteButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.LineLabel);
            this.panel1.Controls.Add(this.ExecuteButton);
            this.panel1.Controls.Add(this.CloseButton);
            this.panel1.Controls.Add(this.LineNameComboBox);
            this.panel1.Controls.Add(this.StationNameComboBox);
            this.panel1.Controls.Add(this.CSVExportButton);
            this.panel1.Controls.Add(this.StationNameLabel);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(714, 100);
            this.panel1.TabIndex = 16;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 100);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(714, 490);
            this.panel2.TabIndex = 17;
            // 
            // FormTrainCount
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(714, 590);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormTrainCount";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "列車数カウント";
            this.Load += new EventHandler(this.FormTrainCount_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
