/*
 * Lets the user review and edit, line by line, the track count of each stretch between
 * neighbouring stations and whether sidings and exchanges are possible at each station, starting
 * from values queried on the AutomaticTrainInfo. CreateInternalInfo builds three flat lists
 * holding one entry per stretch for every line in turn; each line's block starts at an offset
 * equal to the sum of (station count − 1) over earlier lines. The grid shows only the line picked
 * in the combo box. UpdateGridView and UpdateThisColumn render it from the lists, while the
 * buttons, cell edits and the bulk dialog write into the lists and then re-render. The public
 * getters read the lists back by line and stretch index.
 */
using System;
using System.Windows.Forms;
using FunctionLib;
using System.Collections.Generic;
using MultiLanguage;
using System.Globalization;
using System.Resources;

namespace DiagramInfo
{
	/// <summary>
	/// FormAutomaticTrainLineSetting の概要の説明です。
	/// </summary>
	public partial class FormAutomaticTrainLineSetting : System.Windows.Forms.Form
	{
		/// <summary>
		/// These signs are shown in column 1 and are also compared against in IsPossibleToChange,
		/// so changing one changes what counts as double track there.
		/// </summary>
		private const string DOUBLETRACKSIGN	= "||";
		private const string SINGLETRACKSIGN	= "|";
		private const string FOURTRACKSIGN = "||||";
		/// <summary>
		/// Position in this list is the line ID used by every offset calculation below.
		/// </summary>
		private List<LineInfo> lineInfoList;
		private AutomaticTrainInfo autoTrainInfo;
		/// <summary>
		/// Station count per line as returned by GetStationNamesForThisLineID, so for lines after
		/// the first it includes any start and end names added there; each line owns count − 1
		/// entries in the three lists below.
		/// </summary>
		private List<int> stnCountList;
		/// <summary>
		/// Track counts (1, 2 or 4), one per stretch; entry offset + k is the stretch from station
		/// k to station k+1 of a line.
		/// </summary>
		private List<int> trackcountlist;
		/// <summary>
		/// Siding flag of the station that ends each stretch, so station r (r ≥ 1) of a line sits
		/// at offset + r − 1 and the first station has no entry.
		/// </summary>
		private List<bool> sidinglist;
		/// <summary>
		/// Exchange flag, laid out like sidinglist.
		/// </summary>
		private List<bool> exchangelist;

		private DataGridView dataGridView1;
        /// <summary>
        /// Captured once in the constructor; all localized strings, including the possible text
        /// that ModifyValue compares against, come from this culture, so shown and compared strings
        /// match.
        /// </summary>
        private CultureInfo m_Culture;
		private DataGridViewTextBoxColumn StationName;
		private DataGridViewTextBoxColumn SingleOrMultiple;
		private DataGridViewComboBoxColumn Siding;
		private DataGridViewComboBoxColumn Exchange;
		private Button CancelButton;
		private Button OKButton;
		private GroupBox groupBox1;
		private Button FourTracksButton;
		private Button SingleButton;
		private Button DoubleButton;
		private GroupBox groupBox2;
		private Button AllModButton;
		private ComboBox LineComboBox;
		private Label LineLabel;
		private Panel panel1;
		private Panel panel2;
		private Panel panel3;

		public FormAutomaticTrainLineSetting()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/*! Constractor for FormAutomaticTrainLineSetting
		  \param lineInfoList
		  \param autoTrainInfo Information of Automatic train
		 */
		public FormAutomaticTrainLineSetting(List<LineInfo> lineInfoList, AutomaticTrainInfo autoTrainInfo)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// lineInfoList must be set before the loop below, because GetStationNamesForThisLineID
			// reads it.
			this.lineInfoList = lineInfoList;
			this.autoTrainInfo = autoTrainInfo;
			this.trackcountlist = new List<int>();
			this.sidinglist = new List<bool>();
			this.exchangelist = new List<bool>();
			
			//各路線の駅数をリストに登録する
			this.stnCountList = new List<int>();
			for(int i = 0; i < this.lineInfoList.Count; i++)
				this.stnCountList.Add(this.GetStationNamesForThisLineID(i).Count);
            // カルチャを取得しておく
            m_Culture = CultureInfo.CurrentCulture;
		}

        /// <summary>
        /// 表示文字列をカレントカルチャに応じて初期化します。
        /// </summary>
        private void InitializeSidingComboBoxesInDataGridView()
        {
            MultiLanguageInterface ifInstance = new MultiLanguageInterface();
            // 文字列の取得
            String impossible = ifInstance.Get_Impossible(m_Culture);
            String possibe = ifInstance.Get_Possible(m_Culture);
            //// 待避列コンボボックスに選択肢を追加する
            DataGridViewComboBoxColumn casted = (DataGridViewComboBoxColumn)(this.dataGridView1.Columns[2]);
            // Column 2 offers only the impossible and possible texts; ModifyValue stores false for
            // anything but the possible text.
            casted.Items.Clear();
            casted.Items.Add(impossible);
            casted.Items.Add(possibe);
        }

        /// <summary>
        /// 表示文字列をカレントカルチャに応じて初期化します。
        /// </summary>
        private void InitializeExchangeComboBoxesInDataGridView()
        {
            MultiLanguageInterface ifInstance = new MultiLanguageInterface();
            // 文字列の取得
            String invalid = ifInstance.Get_Invalid(m_Culture);
            String impossible = ifInstance.Get_Impossible(m_Culture);
            String possibe = ifInstance.Get_Possible(m_Culture);
            // 交換コンボボックスに選択肢を追加する
            DataGridViewComboBoxColumn casted = (DataGridViewComboBoxColumn)(this.dataGridView1.Columns[3]);
            // Column 3 also offers the invalid text, which GetExchangeStringAtThisRow shows for a
            // station lying between two double-track stretches.
            casted.Items.Clear();
            casted.Items.Add(invalid);
            casted.Items.Add(impossible);
            casted.Items.Add(possibe);
        }

        /// <summary>
        /// 画面のメッセージを現在の言語にに更新する
        /// </summary>
        private void IntializeMessageInCurrentLanguage()
        {
            MultiLanguageInterface ifInstance = new MultiLanguageInterface();
            // 文字列の取得
            String AutomaticTrainLineSetting = ifInstance.Get_AutomaticTrainLineSettingDialogTitle(m_Culture);
            String Line = ifInstance.Get_Line(m_Culture);
            String StationNames = ifInstance.Get_StationName(m_Culture);
            String SingleAndDoubleTrack = ifInstance.Get_SingleOrDoubleTrackOnAutomaticTrainLineSettingDialog(m_Culture);
            String Sidings = ifInstance.Get_Siding(m_Culture);
            String Exchanges = ifInstance.Get_Exchange(m_Culture);
            String SingleTrack = ifInstance.Get_SingleTrack(m_Culture);
            String DoubleTrack = ifInstance.Get_DoubleTrack(m_Culture);
            String QuadrupleTrack = ifInstance.Get_QuadrupleTrack(m_Culture);
            String OtherSetting = ifInstance.Get_OtherSettings(m_Culture);
            String ModifyAll = ifInstance.Get_ModifyAll(m_Culture);
            String Cancel = ifInstance.Get_Cancel(m_Culture);
            //文字列のセット
            this.Text = AutomaticTrainLineSetting;
            this.LineLabel.Text = Line;
            // Column order is 0 station name, 1 track sign, 2 siding, 3 exchange; the
            // column-number checks in the other methods rely on it.
            this.dataGridView1.Columns[0].HeaderText = StationNames;
            this.dataGridView1.Columns[1].HeaderText = SingleAndDoubleTrack;
            this.dataGridView1.Columns[2].HeaderText = Sidings;
            this.dataGridView1.Columns[3].HeaderText = Exchanges;
            this.groupBox1.Text = SingleAndDoubleTrack;
            this.SingleButton.Text = SingleTrack;
            this.DoubleButton.Text = DoubleTrack;
            this.FourTracksButton.Text = QuadrupleTrack;
            this.groupBox2.Text = OtherSetting;
            this.AllModButton.Text = ModifyAll;
            this.CancelButton.Text = Cancel;
        }

		/*! Method: GetSelectedRowIndexList
		 * 	Description: get the list of the row indexes of the selected rows in the data grid view.
		 */
		private List<int>GetSelectedRowIndexList()
		{
			// Gathers the distinct rows of all selected cells in ascending order by insertion:
			// cells in rows 5, 2, 5, 3 give [2, 3, 5].
			List<int> selectedRowIndexList = new List<int>();
			for(int i = 0; i < this.dataGridView1.SelectedCells.Count; i++)
			{
				int rowNum = this.dataGridView1.SelectedCells[i].RowIndex;
				if(!selectedRowIndexList.Contains(rowNum))
				{
					// -1 means no larger row was found, so the row is appended at the end.
					int insertNum =  -1;
					for(int j = 0; j < selectedRowIndexList.Count; j++)
					{
						if(selectedRowIndexList[j] > rowNum)
						{
							insertNum = j;
							break;
						}
					}
					if(insertNum == -1)
						selectedRowIndexList.Add(rowNum);
					else
						selectedRowIndexList.Insert(insertNum, rowNum);
				}
			}
			return selectedRowIndexList;
		}	

		private string GetTrackCountSign(int nTrackCount)
		{
			if(nTrackCount == 2)
				return DOUBLETRACKSIGN;
			else if(nTrackCount == 1)
				return SINGLETRACKSIGN;
			else if(nTrackCount == 4)
				return FOURTRACKSIGN;
			// Counts other than 1, 2 and 4 show as blank.
			return ("");
		}	

		private string GetTrackCountSignAtThisRow(int nOffsetStnCount, int nRowNum)
		{
			if(this.LineComboBox.SelectedIndex == -1)
				return "";
			// Row r shows the stretch that ends at station r, hence the −1; callers skip row 0,
			// which has no such stretch.
			int trackCount = this.trackcountlist[nOffsetStnCount + nRowNum - 1];
			return(GetTrackCountSign(trackCount));
		}	

		private void SetTrackCount(int nStartStnID, int nEndStnID, int nTrackCount)
		{
			int lineIndex = LineComboBox.SelectedIndex;
			if(lineIndex == -1)
				return;

			
			int nOffsetStnCount = 0;
			for(int i=0; i <= lineIndex-1; i++)
				nOffsetStnCount = nOffsetStnCount + stnCountList[i] - 1;
		
			// Covers every stretch between the first and last selected station, so gaps are
			// filled: selecting rows 1 and 4 sets the stretches ending at stations 2, 3 and 4,
			// entries offset+1 to offset+3.
			for(int i=nStartStnID+1; i <= nEndStnID; i++)
				this.trackcountlist[nOffsetStnCount + i - 1] = nTrackCount;
		}

		/// <summary>
		/// Unlike the display helpers, this reads offset + row, the stretch leaving the row's
		/// station; the last row has no outgoing stretch and yields -1.
		/// </summary>
		private int GetTrackCountAtThisRow(int nOffsetStnCount, int nRowNum)
		{
			int lineIndex = this.LineComboBox.SelectedIndex;
			if(lineIndex == -1)						
				return -1;

			int trackCount = this.trackcountlist[nOffsetStnCount + nRowNum];
			if(nRowNum == GetStationNamesForThisLineID(lineIndex).Count - 1)
				trackCount = -1;
			return trackCount;
		}

		private string GetSidingStringAtThisRow(int nOffsetStnCount, int nRowNum)
		{
			MultiLanguageInterface ifInstance = new MultiLanguageInterface();
			// 待避可能な場合の文字列の取得
			String impossible = ifInstance.Get_Impossible(m_Culture);
			String possibe = ifInstance.Get_Possible(m_Culture);
			int lineIndex = this.LineComboBox.SelectedIndex;
			if(lineIndex == -1)
				return "";

			bool sidingPossible = false;
			// Row 0 has no entry and counts as not possible.
			if(nRowNum > 0)
				sidingPossible = this.sidinglist[nOffsetStnCount+nRowNum-1];

			string returnString;
			if(sidingPossible)
				returnString = possibe;
			else
			{
				// The last station shows blank rather than the impossible text.
				if(nRowNum ==  GetStationNamesForThisLineID(lineIndex).Count - 1)
					returnString = "";
				else
					returnString = impossible;
			}
			return returnString;
		}

		private string GetExchangeStringAtThisRow(int nOffsetStnCount, int nRowNum)
		{
			int lineIndex = this.LineComboBox.SelectedIndex;
			if(lineIndex == -1)
				return "";

			bool exchangePossible = false;
			if(nRowNum > 0)
				exchangePossible = this.exchangelist[nOffsetStnCount+nRowNum-1];

			// 交換失敗,交換可能な場合の文字列の取得
			MultiLanguageInterface ifInstance = new MultiLanguageInterface();
            String invalid = ifInstance.Get_Invalid(m_Culture);
            String impossible = ifInstance.Get_Impossible(m_Culture);
            String possibe = ifInstance.Get_Possible(m_Culture);

			string returnString;
			if(exchangePossible)
				returnString = possibe;
			else
			{
				if(nRowNum ==  GetStationNamesForThisLineID(lineIndex).Count - 1)
					returnString = "";
				else
				{
					// A middle station whose incoming and outgoing stretches are both double track
					// shows the invalid text instead of impossible; IsPossibleToChange locks the
					// exchange cell in the same case.
					if(nRowNum >= 1 && this.trackcountlist[nOffsetStnCount+nRowNum-1] == 2 && this.trackcountlist[nOffsetStnCount+nRowNum] == 2)
						returnString = invalid;
					else
						returnString = impossible;
				}
			}
			return returnString;
		}

		private bool GetSidingAtThisRow(int nOffsetStnCount, int nRowNum)
		{
			// Reads offset + row with no −1 shift, so the argument acts as a stretch index rather
			// than a grid row.
			return this.sidinglist[nOffsetStnCount+nRowNum];
		}

		private bool GetExchangeAtThisRow(int nOffsetStnCount, int nRowNum)
		{
			return this.exchangelist[nOffsetStnCount+nRowNum];
		}

		/// <summary>
		/// Decides whether an edit to the given cell may be kept; columns 0 and 1 always pass.
		/// </summary>
		private bool IsPossibleToChange(int nColNum, int nRowNum)
		{
			int lineIndex = this.LineComboBox.SelectedIndex;
			if(lineIndex == -1)
				return false;
			
			List<string> stnNameList;
			stnNameList = GetStationNamesForThisLineID(lineIndex);
			if(stnNameList == null)
				return false;

			if(nColNum == 2 || nColNum == 3)
			{
				// First and last stations carry no siding or exchange setting.
				if(nRowNum == 0 || nRowNum == stnNameList.Count - 1)
					return false;
			}

			if(nColNum == 3)
			{
				// The signs of this row and the next are the stretches into and out of this
				// station; if both are double track, the exchange cell is locked.
				if(nRowNum < stnNameList.Count - 1 && this.dataGridView1.Rows[nRowNum].Cells[1].Value.ToString() == DOUBLETRACKSIGN 
					&& this.dataGridView1.Rows[nRowNum+1].Cells[1].Value.ToString() == DOUBLETRACKSIGN)
				{
					return false;
				}
				return true;
			}
			return true;
		}	

		/*! Method: UpdateGridView
		 * 	Description: update the data grid view corresponding to the selected line.
		 */
		private void UpdateGridView()
		{
			// Rebuilds every row for the selected line, one per station, from the flat lists.
			int lineIndex = this.LineComboBox.SelectedIndex;
			if(lineIndex == -1)
				return;

			int nOffsetStnCount = 0;
			for(int i=0; i <= lineIndex-1; i++)
				nOffsetStnCount = nOffsetStnCount + stnCountList[i] - 1;

			//データグリッドビューに行を追加する
			dataGridView1.Rows.Clear();
			List<string> tagStnNameList;

			tagStnNameList = GetStationNamesForThisLineID(lineIndex);
			
			if(tagStnNameList == null)
				return;

			for(int i = 0; i < tagStnNameList.Count; i++)
			{
				string stnName = tagStnNameList[i];
				string singleOrMultiString, sidingString, exchangeString;
				// The first station has no incoming stretch, so all three setting cells are blank.
				if(i == 0)
				{
					singleOrMultiString = "";
					sidingString = "";
					exchangeString = "";
				}
				else
				{
					singleOrMultiString = GetTrackCountSignAtThisRow(nOffsetStnCount, i);
					// The last station shows a track sign but blank siding and exchange cells.
					if(i != tagStnNameList.Count - 1)
					{
						sidingString = GetSidingStringAtThisRow(nOffsetStnCount, i);
						exchangeString = GetExchangeStringAtThisRow(nOffsetStnCount, i);
					}
					else
					{
						sidingString = "";
						exchangeString = "";
					}					
				}
				object [] rowStr = {stnName, singleOrMultiString, sidingString, exchangeString};
				dataGridView1.Rows.Add(rowStr);
			}
		}

		/// <summary>
		/// Fills the three lists once, line by line in list order, so the blocks line up with the
		/// offsets computed from stnCountList.
		/// </summary>
		private void CreateInternalInfo()
		{
			for(int j = 0; j <= lineInfoList.Count; j++)
			{
				
				List<string> tagStnNameList;

				tagStnNameList = GetStationNamesForThisLineID(j);
				
                // An index past the last line yields null and adds nothing.
                if (tagStnNameList != null)
                {
                    for (int i = 0; i < tagStnNameList.Count - 1; i++)
                    {
                        // The count stays 4 when the AutomaticTrainInfo reports the stretch as
                        // neither single nor double track.
                        int trackCount = 4;
                        if (true == autoTrainInfo.IsSingleTrack(i, i + 1, tagStnNameList))
                        {
                            trackCount = 1;
                        }
                        else if (true == autoTrainInfo.IsDoubleTrack(i, i + 1, tagStnNameList))
                        {
                            trackCount = 2;
                        }
                        this.trackcountlist.Add(trackCount);
                        // Siding and exchange are queried by the name of the station at the far
                        // end of the stretch, matching the offset + r − 1 layout.
                        bool sidingPossible = this.autoTrainInfo.GetIsSidingPossible(tagStnNameList[i + 1]);
                        this.sidinglist.Add(sidingPossible);

                        bool exchangePossible = this.autoTrainInfo.GetIsExchangePossible(tagStnNameList[i + 1]);
                        this.exchangelist.Add(exchangePossible);
                    }
                }
			}
		}

		/// <summary>
		/// Copies an edited siding or exchange cell back into its list; edits in other columns
		/// change no list here.
		/// </summary>
		private void ModifyValue(int nCol, int nRow)
		{
			int nSelectedLineIndex = LineComboBox.SelectedIndex;
			if(nSelectedLineIndex == -1)
				return;

			int nOffsetStnCount = 0;
			for(int i=0; i <= nSelectedLineIndex-1; i++)
				nOffsetStnCount = nOffsetStnCount + stnCountList[i] - 1;
			
			string strColValue = "";
			// An empty cell reads as "", which, like any text other than the possible one, stores
			// false.
			if(this.dataGridView1.Rows[nRow].Cells[nCol].Value != null)
				strColValue = this.dataGridView1.Rows[nRow].Cells[nCol].Value.ToString();
			MultiLanguageInterface ifInstance = new MultiLanguageInterface();
			String possibe = ifInstance.Get_Possible(m_Culture);

			if(nCol == 2)
			{
				bool sidingPossible = (strColValue == possibe);
				this.sidinglist[nOffsetStnCount+nRow-1] = sidingPossible;
			}
			else if(nCol == 3)
			{
				bool exchangePossible = (strColValue == possibe);
				this.exchangelist[nOffsetStnCount+nRow-1] = exchangePossible;
			}
		}

		/// <summary>
		/// Rewrites one column of the grid from the lists; after a column 1 edit this restores the
		/// sign from trackcountlist, because ModifyValue never writes track counts.
		/// </summary>
		private void UpdateThisColumn(int nCol)
		{
			int lineIndex = LineComboBox.SelectedIndex;
			if(lineIndex == -1)
				return;

			int nOffsetStnCount = 0;
			for(int i=0; i <= lineIndex-1; i++)
				nOffsetStnCount = nOffsetStnCount + stnCountList[i] - 1;
			
			int nStnCount = GetStationNamesForThisLineID(lineIndex).Count;
			for(int i = 0; i < nStnCount; i++)
			{
				string strColValue = "";
				if(i == 0)
					strColValue = "";
				else if(nCol == 1)
				{
					strColValue = GetTrackCountSignAtThisRow(nOffsetStnCount, i);
				}
				else if(nCol == 2)
				{
					if(i != nStnCount - 1)
						strColValue = GetSidingStringAtThisRow(nOffsetStnCount, i);
					else
						strColValue = "";
				}
				else if(nCol == 3)
				{
					if(i != nStnCount - 1)
						strColValue = GetExchangeStringAtThisRow(nOffsetStnCount, i);
					else
						strColValue = "";
				}
				// Row 0 is always blank, and in columns 2 and 3 the last row is blank too.
				dataGridView1.Rows[i].Cells[nCol].Value = strColValue;
			}
		}

		private List<string> GetStationNamesForThisLineID(int nLineID)
		{
			// Returns null for an index outside lineInfoList, which callers treat as no line.
			if(nLineID < 0 || nLineID >= lineInfoList.Count)
				return null;
			LineInfo pLine = lineInfoList[nLineID];
			List<string> tagStnNameList = new List<string>();
			for(int i = 0; i < pLine.GetStationInfo().GetStationCount(); i++)
				tagStnNameList.Add(pLine.GetStationInfo().GetStation(i).Name);
				
			// For lines after the first, the start and end station names are added around the
			// line's own stations when non-empty; the first line uses only its own stations.
			if(nLineID > 0)
			{
				if(pLine.StartStnName != "")
					tagStnNameList.Insert(0, pLine.StartStnName);
				if(pLine.EndStnName != "")
					tagStnNameList.Add(pLine.EndStnName);
			}
			return tagStnNameList;
		}

		/*! Method: GetTrackCount
		 * 	Description: get the track count of the element specified by nLineID and nItemID between two stations. 1, single track, 2, double track, 4, quadruple track.
		 */
		public int GetTrackCount(int nLineID, int nItemID)
		{
			int nOffsetStnCount = 0;
			for(int i=0; i <= nLineID-1; i++)
				nOffsetStnCount = nOffsetStnCount + stnCountList[i] - 1;
			
			return this.trackcountlist[nOffsetStnCount+nItemID];
		}

		/*! Method: GetSidingPossible
		 * 	Description: get whether siding is possible at specified station, that is specified by nLineID and nItemID.
		 */
		public bool GetSidingPossible(int nLineID, int nItemID)
		{
			// Same offset rule as GetTrackCount; nItemID 0 is the siding flag of the line's second
			// station.
			int nOffsetStnCount = 0;
			for(int i=0; i <= nLineID-1; i++)
				nOffsetStnCount = nOffsetStnCount + stnCountList[i] - 1;
			
			return this.sidinglist[nOffsetStnCount+nItemID];
		}

		/*! Method: GetExchangePossible
		 * 	Description: get whether it is possible to exchange at specified station, that is specified by nLineID and nItemID.
		 */
		public bool GetExchangePossible(int nLineID, int nItemID)
		{
			// Same offset rule as GetTrackCount; nItemID 0 is the exchange flag of the line's
			// second station.
			int nOffsetStnCount = 0;
			for(int i=0; i <= nLineID-1; i++)
				nOffsetStnCount = nOffsetStnCount + stnCountList[i] - 1;
			
			return this.exchangelist[nOffsetStnCount+nItemID];
		}

		private void FormAutomaticTrainLineSetting_Load(object sender, System.EventArgs e)
		{
			// Must run before SelectedIndex is set, since that raises SelectedIndexChanged and
			// UpdateGridView reads the lists.
			CreateInternalInfo();

			for(int i = 0; i < lineInfoList.Count; i++)
				this.LineComboBox.Items.Add(lineInfoList[i].Name);
			this.LineComboBox.SelectedIndex = 0;

            // 表示文字列をカルチャに応じて初期化
            this.InitializeSidingComboBoxesInDataGridView();
            this.InitializeExchangeComboBoxesInDataGridView();
            IntializeMessageInCurrentLanguage();
		}

		private void SingleButton_Click(object sender, System.EventArgs e)
		{
			List<int> selectedRowIndexList = GetSelectedRowIndexList();
			// A stretch needs two stations, so at least two distinct rows must be selected.
			if(selectedRowIndexList.Count <= 1)
			{
				MessageBox.Show("複数の行を選択してください", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			SetTrackCount(selectedRowIndexList[0], selectedRowIndexList[selectedRowIndexList.Count - 1], 1);

			// Columns 2 and 3 are rewritten too; the exchange text depends on the track counts
			// around each station.
			UpdateThisColumn(1);
			UpdateThisColumn(2);
			UpdateThisColumn(3);
		}

		private void DoubleButton_Click(object sender, System.EventArgs e)
		{
			List<int> selectedRowIndexList = GetSelectedRowIndexList();
			if(selectedRowIndexList.Count <= 1)
			{
				MessageBox.Show("複数の行を選択してください", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Same flow as the single-track button, with count 2, which can turn middle exchange
			// cells to the invalid text.
			SetTrackCount(selectedRowIndexList[0], selectedRowIndexList[selectedRowIndexList.Count - 1], 2);

			UpdateThisColumn(1);
			UpdateThisColumn(2);
			UpdateThisColumn(3);
		}

		private void dataGridView1_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			MultiLanguageInterface ifInstance = new MultiLanguageInterface();
			String invalid = ifInstance.Get_Invalid(m_Culture);

			// An allowed edit is stored and its column re-rendered; a rejected one is reset below.
			if(this.IsPossibleToChange(e.ColumnIndex, e.RowIndex))
			{
				ModifyValue(e.ColumnIndex, e.RowIndex);
				UpdateThisColumn(e.ColumnIndex);
			}
			else
			{
				int lineIndex = LineComboBox.SelectedIndex;
				if(lineIndex == -1)
					return;

				List<string> stnNameList = GetStationNamesForThisLineID(lineIndex);

				MessageBox.Show("指定したセルは変更できません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

				// Rejected endpoint cells go back to blank, and rejected middle cells to the
				// invalid text.
				if(e.RowIndex == 0 || e.RowIndex == stnNameList.Count - 1)
					this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
				else
					this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = invalid;
			}
		}

		private void AllModButton_Click(object sender, System.EventArgs e)
		{
			FormAutoTrainModification dlg = new FormAutoTrainModification();
			// The dialog's Siding and Exchange texts are compared with the localized possible
			// text, so any other choice stores false.
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				int lineIndex = LineComboBox.SelectedIndex;
				if(lineIndex == -1)
					return;

				int nOffsetStnCount = 0;
				for(int i=0; i <= lineIndex-1; i++)
					nOffsetStnCount = nOffsetStnCount + stnCountList[i] - 1;

				MultiLanguageInterface ifInstance = new MultiLanguageInterface();
				String possibe = ifInstance.Get_Possible(m_Culture);
				
				List<int> selectedRowIndexList = GetSelectedRowIndexList();
				foreach(int i in selectedRowIndexList)
				{
					// Rows whose cell may not be changed, such as endpoints or an exchange between
					// two double-track stretches, keep their old values.
					if(IsPossibleToChange(2, i))
						this.sidinglist[nOffsetStnCount+i-1] = (dlg.Siding == possibe);
					if(IsPossibleToChange(3, i))
						this.exchangelist[nOffsetStnCount+i-1] = (dlg.Exchange == possibe);
				}
				UpdateThisColumn(2);
				UpdateThisColumn(3);
			}
		}

		private void FourTracksButton_Click(object sender, System.EventArgs e)
		{
			List<int> selectedRowIndexList = GetSelectedRowIndexList();
			if(selectedRowIndexList.Count <= 1)
			{
				MessageBox.Show("複数の行を選択してください", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Same flow as the single-track button, with count 4.
			SetTrackCount(selectedRowIndexList[0], selectedRowIndexList[selectedRowIndexList.Count-1], 4);

			UpdateThisColumn(1);
			UpdateThisColumn(2);
			UpdateThisColumn(3);
		}

		private void LineComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Switching lines rebuilds the whole grid from the lists, so edits already stored for
			// other lines are kept.
			UpdateGridView();
		}
	}
}
