/*
 * Reads a Shift-JIS CSV timetable, one train per column, into new TrainItem objects and logs each
 * problem to the result text box. Row 0 gives the train IDs, row 1 the types, and later rows give
 * a station name followed by each train's time or passing mark. Loading runs once from the Load
 * event, and OK is enabled only if at least one train came through. OK first asks for confirmation
 * when IDs already exist in the diagram, then writes each train into the diagram in place of any
 * train with the same ID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using FunctionLib;
using MultiLanguage;

namespace DiagramInfo
{
    /// <summary>
    /// CSVファイルから列車を読み込むダイアログ
    /// CSVの並びは時刻表グリッドと同じく一列が一列車：
    /// 1行目は列車番号、2行目は列車種別、3行目以降は先頭列が駅名で各列車の時刻
    /// （同じ駅が続けて2行あれば1行目が着時刻、2行目が発時刻。時刻はHMM, HHMM, HHMMSS, H:MM, H:MM:SS, HHMM-SS、通過は「レ」）
    /// </summary>
    public class FormCSVTrainImport : Form
    {
        private DiagramInfoInterface dgInfoIntfc;
        private string strFileName;
        private bool bIsDown;
        /// <summary>読み込んだ列車</summary>
        private List<TrainItem> importedTrains;
        /// <summary>時刻表上にすでにある列車番号</summary>
        private List<string> existingTrainIDs;
        private MultiLanguageInterface mlIntfc;
        private CultureInfo m_Culture;

        public FormCSVTrainImport(DiagramInfoInterface dgInfoIntfc, string strFileName, bool bIsDown)
        {
            InitializeComponent();

            this.dgInfoIntfc = dgInfoIntfc;
            this.strFileName = strFileName;
            this.bIsDown = bIsDown;
            this.importedTrains = new List<TrainItem>();
            this.existingTrainIDs = new List<string>();
            this.mlIntfc = new MultiLanguageInterface();
            m_Culture = CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// 読み込み結果に一行加える（行番号・列番号は1始まり、0なら付けない）
        /// </summary>
        private void AddLog(int nRow, int nCol, string strMessage)
        {
            string strPlace = "";
            if (nRow > 0)
            {
                strPlace += mlIntfc.Get_RowNumberAsLogString(m_Culture) + nRow.ToString() + " ";
            }
            if (nCol > 0)
            {
                strPlace += mlIntfc.Get_ColumnNumberAsLogString(m_Culture) + nCol.ToString() + " ";
            }
            // For example, AddLog(3, 2, msg) writes the row label and 3, the column label and 2,
            // then " : " and msg, while AddLog(0, 0, msg) writes msg alone.
            ResultTextBox.AppendText(strPlace + (strPlace == "" ? "" : ": ") + strMessage + "\r\n");
        }

        /// <summary>
        /// CSVファイルを読む（Shift-JIS）
        /// </summary>
        private List<string[]> ReadCSVFile()
        {
            List<string[]> rows = new List<string[]>();
            foreach (string strLine in System.IO.File.ReadAllLines(strFileName, Encoding.GetEncoding("shift-jis")))
            {
                // Blank lines are dropped here, so the row numbers in later logs count only
                // non-blank lines, not lines of the file.
                if (strLine.Trim() == "")
                {
                    continue;
                }
                // Quotes are stripped only from the ends of each cell, so a comma inside a quoted
                // cell still splits it.
                string[] cells = strLine.Split(',');
                for (int i = 0; i < cells.Length; i++)
                {
                    cells[i] = cells[i].Trim().Trim('"').Trim();
                }
                rows.Add(cells);
            }
            return rows;
        }

        /// <summary>
        /// 時刻の文字列を時分秒にする（時刻でなければ、理由を返す）
        /// </summary>
        private string ParseTime(string strValue, out int nH, out int nM, out int nS)
        {
            // The -1 values remain on the early return, so callers must check the returned string
            // before using the outputs.
            nH = nM = nS = -1;
            if (strValue.Contains(":") && strValue.Contains("-"))
            {
                return strValue + mlIntfc.Get_ColonAndMinusIncluded(m_Culture);
            }

            bool bParsed;
            if (strValue.Contains(":"))
            {
                string[] parts = strValue.Split(':');
                nS = 0;
                // Colon form is H:MM or H:MM:SS, with seconds defaulting to 0; for example "7:05"
                // gives 7, 5, 0.
                bParsed = (parts.Length == 2 || parts.Length == 3) && Int32.TryParse(parts[0], out nH) && Int32.TryParse(parts[1], out nM)
                    && (parts.Length == 2 || Int32.TryParse(parts[2], out nS));
            }
            else
            {
                // 時刻表グリッドの秒表示（HHMM-SS）は秒の区切りを除き、4桁まではHHMM、5桁からはHHMMSSとして読む（0時台の001530も）
                string strDigits = strValue.Replace("-", "");
                int nValue;
                bParsed = Int32.TryParse(strDigits, out nValue) && nValue >= 0;
                if (bParsed)
                {
                    // Short values are scaled to seconds: "705" becomes 70500, giving 7:05:00, and
                    // "0705-30" becomes "070530", giving 7:05:30.
                    if (strDigits.Length <= 4)
                    {
                        nValue *= 100;
                    }
                    nH = nValue / 10000;
                    nM = nValue / 100 % 100;
                    nS = nValue % 100;
                }
            }

            // The range check catches values that parse but are not clock times; for example
            // "2460" becomes 246000 and is rejected because the hour is 24.
            if (!bParsed || nH < 0 || nH > 23 || nM < 0 || nM > 59 || nS < 0 || nS > 59)
            {
                return strValue + mlIntfc.Get_IsNotTimeMessage(m_Culture);
            }
            return "";
        }

        /// <summary>
        /// 列車番号の行を読む
        /// </summary>
        private bool ReadTrainIDs(string[] idRow, List<string> trainIDs)
        {
            // Column 0 is the station-name column, so at least one more cell is needed for a
            // train.
            if (idRow.Length < 2)
            {
                AddLog(1, 0, mlIntfc.Get_ColumnsForTrainIDNotEnough(m_Culture));
                return false;
            }

            bool bResult = true;
            for (int nCol = 1; nCol < idRow.Length; nCol++)
            {
                string strTrnID = idRow[nCol];
                if (strTrnID == "")
                {
                    // Columns are logged 1-based, hence nCol + 1.
                    AddLog(1, nCol + 1, mlIntfc.Get_NullTrainIDFound(m_Culture));
                    bResult = false;
                }
                else if (trainIDs.Contains(strTrnID))
                {
                    AddLog(1, nCol + 1, strTrnID + mlIntfc.Get_IsDuplicatedInCSVFile(m_Culture));
                    bResult = false;
                }
                else if (dgInfoIntfc.GetTrainInfo().FindTrain(strTrnID) != null)
                {
                    AddLog(1, nCol + 1, mlIntfc.Get_ExistingTrainIDInTimetable(m_Culture) + " : " + strTrnID);
                    existingTrainIDs.Add(strTrnID);
                }
                trainIDs.Add(strTrnID);
            }
            return bResult;
        }

        /// <summary>
        /// 列車種別の行を読む（指定がないか誤っていれば普通列車とする）
        /// </summary>
        private int GetTrainType(string[] typeRow, int nCol)
        {
            List<string> types = dgInfoIntfc.dgSetting.GetTrainTypes();
            string strType = (nCol < typeRow.Length) ? typeRow[nCol] : "";

            if (strType == "")
            {
                AddLog(2, nCol + 1, mlIntfc.Get_NoTrainTypeInfoSpecified(m_Culture) + " : " + mlIntfc.Get_SpecifyLocalAsTrainType(m_Culture));
                // A missing or unknown type falls back to index 0, and a valid one maps to its
                // position in the dgSetting type list.
                return 0;
            }
            if (!types.Contains(strType))
            {
                AddLog(2, nCol + 1, mlIntfc.Get_TrainTypeDescriptionIsWrong(m_Culture) + " : " + mlIntfc.Get_SpecifyLocalAsTrainType(m_Culture));
                return 0;
            }
            return types.IndexOf(strType);
        }

        /// <summary>
        /// CSVファイルの内容を列車にする
        /// </summary>
        private void LoadTrains()
        {
            List<string[]> rows = ReadCSVFile();
            List<string> trainIDs = new List<string>();

            if (rows.Count == 0 || !ReadTrainIDs(rows[0], trainIDs))
            {
                return;
            }
            // Times start at row index 2, so fewer than three rows means IDs and types only.
            if (rows.Count < 3)
            {
                AddLog(0, 0, mlIntfc.Get_NoTimeInfoSpecifiedMessage(m_Culture));
                return;
            }

            List<string> stnNames = dgInfoIntfc.GetAllStationNames();
            // nCol runs from 1 so it matches the CSV column, with trainIDs shifted by one.
            for (int nCol = 1; nCol <= trainIDs.Count; nCol++)
            {
                TrainItem item = new TrainItem(trainIDs[nCol - 1], "", 0,
                    DiagramEnums.PowerType.ElectricPower,
                    DiagramEnums.TransportationType.PassengerType,
                    GetTrainType(rows[1], nCol), DiagramEnums.OperationDateType.EverydayOperation, false, false, false, false, false, bIsDown);

                for (int nRow = 2; nRow < rows.Count; nRow++)
                {
                    string strStnName = rows[nRow][0];
                    string strValue = (nCol < rows[nRow].Length) ? rows[nRow][nCol] : "";
                    if (!stnNames.Contains(strStnName))
                    {
                        // Unknown station rows are logged only while reading the first train, so
                        // each bad row is reported once rather than once per train.
                        if (nCol == 1)
                        {
                            AddLog(nRow + 1, 1, strStnName + mlIntfc.Get_IsNotStationNameMessage(m_Culture));
                        }
                        continue;
                    }
                    // Empty cells, including cells past the end of a short row, mean the train has
                    // no entry at that station.
                    if (strValue == "")
                    {
                        continue;
                    }
                    // Cells were trimmed on reading, so the passing mark is trimmed too before
                    // comparing.
                    if (strValue == FixedValues.DIAGRAMGRID_PASSAGE_GRAPHIC.Trim())
                    {
                        item.SetPassage(strStnName);
                        continue;
                    }

                    int nH, nM, nS;
                    string strError = ParseTime(strValue, out nH, out nM, out nS);
                    if (strError != "")
                    {
                        AddLog(nRow + 1, nCol + 1, strError);
                        continue;
                    }

                    DateTime time = new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, nH, nM, nS);
                    if (item.FindThisTimeTableItem(strStnName))
                    {
                        // 同じ駅の2行目は発時刻（1行目は着時刻）
                        TimeSpan stptime = time - item.GetTime(strStnName);
                        if (stptime < new TimeSpan(0))
                        {
                            stptime += new TimeSpan(1, 0, 0, 0);
                        }
                        item.AddThisTimeTableItem(strStnName, new TimeTableItem(strStnName, time, stptime, DiagramEnums.StopType.NormalStopType));
                    }
                    else
                    {
                        item.AddThisTimeTableItem(strStnName, nH, nM, nS);
                    }
                }

                // Trains with no usable time are dropped after a log and never reach
                // importedTrains.
                if (item.GetTimetableCount() == 0)
                {
                    AddLog(0, nCol + 1, item.ID + " : " + mlIntfc.Get_NoTimeInfoFound(m_Culture));
                    continue;
                }
                importedTrains.Add(item);
            }

            AddLog(0, 0, mlIntfc.Get_TrainInfoDetectedMessage(m_Culture));
            foreach (TrainItem item in importedTrains)
            {
                AddLog(0, 0, item.ID + " (" + dgInfoIntfc.dgSetting.GetTrainTypeString(item.Type) + ")");
            }
            AddLog(0, 0, mlIntfc.Get_TimeInfoDetectedMessage(m_Culture));
            foreach (TrainItem item in importedTrains)
            {
                AddLog(0, 0, item.ID + " : " + item.GetTimetableCount().ToString());
            }
        }

        private void FormCSVTrainImport_Load(object sender, EventArgs e)
        {
            this.Text = mlIntfc.Get_CSVImportDialogTitle(m_Culture) + " - " + System.IO.Path.GetFileName(strFileName);
            ResultLabel.Text = mlIntfc.Get_ImportResult(m_Culture);
            CancelButton.Text = mlIntfc.Get_Cancel(m_Culture);

            this.LoadTrains();
            OKButton.Enabled = (importedTrains.Count > 0);
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // すでにある列車番号を使うときは確認する（その列車はCSVの列車に置き換える）
            if (existingTrainIDs.Count > 0 &&
                MessageBox.Show(string.Join(", ", existingTrainIDs.ToArray()) + mlIntfc.Get_TimetableBreakingUpConfirmation(m_Culture),
                    mlIntfc.Get_Confirmation(m_Culture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            foreach (TrainItem item in importedTrains)
            {
                // 同じ列車番号の列車は、同じ方向ならその位置で、逆方向なら削除して置き換える
                TrainItem existing = dgInfoIntfc.GetTrainInfo().FindTrain(item.ID);
                List<TrainItem> trains = dgInfoIntfc.GetTrainInfo().GetTrains(bIsDown);
                // If the train is already in the same direction list, it is swapped in at the same
                // index so the order is kept. Otherwise, a same-ID train in the other direction is
                // deleted and the new one is appended.
                if (trains.Contains(existing))
                {
                    trains[trains.IndexOf(existing)] = item;
                }
                else
                {
                    if (existing != null)
                    {
                        dgInfoIntfc.GetTrainInfo().DeleteThisTrain(existing);
                    }
                    dgInfoIntfc.GetTrainInfo().AddTrain(bIsDown, item);
                }
                // Derives the start and end station info that the departure display reads through
                // GetStartStopStationsInfo.
                item.SetupStartStopStationsInfo(dgInfoIntfc.GetLineInfoList());
            }
            this.DialogResult = DialogResult.OK;
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label ResultLabel;
        private System.Windows.Forms.TextBox ResultTextBox;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ResultLabel = new System.Windows.Forms.Label();
            this.ResultTextBox = new System.Windows.Forms.TextBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ResultLabel
            // 
            this.ResultLabel.AutoSize = true;
            this.ResultLabel.Location = new System.Drawing.Point(12, 12);
            this.ResultLabel.Name = "ResultLabel";
            this.ResultLabel.Text = "インポート結果";
            // 
            // ResultTextBox
            // 
            this.ResultTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ResultTextBox.Location = new System.Drawing.Point(12, 30);
            this.ResultTextBox.Multiline = true;
            this.ResultTextBox.Name = "ResultTextBox";
            this.ResultTextBox.ReadOnly = true;
            this.ResultTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.ResultTextBox.Size = new System.Drawing.Size(420, 260);
            this.ResultTextBox.TabIndex = 0;
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.Location = new System.Drawing.Point(276, 300);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(357, 300);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 2;
            this.CancelButton.Text = "キャンセル";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // FormCSVTrainImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 335);
            this.Controls.Add(this.ResultLabel);
            this.Controls.Add(this.ResultTextBox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelButton);
            this.Name = "FormCSVTrainImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CSVインポート";
            this.Load += new System.EventHandler(this.FormCSVTrainImport_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
