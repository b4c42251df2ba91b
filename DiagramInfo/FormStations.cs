/*
 * Edits the station lists of a set of lines in one dialog, working on new LineInfo objects filled
 * by CopyAllItems from the list passed to the constructor. Combo index 0 is the main line and
 * every higher index is a sub line, whose start and end connection stations, when named, appear as
 * locked extra rows above and below its own stations. Grid edits pass through CellValidating, then
 * CellValueChanged into ModifyThisCellValue, which turns a row index into a station index. Button
 * handlers change the model first and then call UpdateGridView to rebuild every row and reselect
 * one. After OK, the caller reads results back through ResultCount, GetLineInfo and
 * GetRenamedStations.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using MultiLanguage;
using System.Globalization;

namespace DiagramInfo
{
    public partial class FormStations : Form
    {
        /// <summary>
        /// Supplies every caption, combo item and message; each lookup passes m_Culture, so all
        /// text follows the culture captured by the list constructor.
        /// </summary>
        private MultiLanguageInterface multiLanguageIntfc;
        /// <summary>
        /// True only while UpdateGridView rebuilds the rows. CellValidating, CellContentClick and
        /// the button-state methods return at once while it is set, so rows added by code are not
        /// validated and do not change button states.
        /// </summary>
        private bool m_bUpdatingDataGridView;

        /// <summary>
        /// The dialog's own editable lines: index 0 is the main line and the rest are sub lines.
        /// UpdateComboBox adds their names to LineComboBox in list order, so combo indexes address
        /// this list.
        /// </summary>
        private List<LineInfo> modLineInfoList;
        /// <summary>
        /// Combo index of the line whose rows the grid currently shows. It is -1 until
        /// UpdateGridView first gets through a full rebuild, and the duplicate-name check and
        /// CellValidating use it to know which line is on screen.
        /// </summary>
        private int nCurPageID;

        // 名前を変えた駅（変更前の名前、変更後の名前）を変えた順に
        private List<KeyValuePair<string, string>> renamedStations = new List<KeyValuePair<string, string>>();

        // 現在の言語情報
        private CultureInfo m_Culture;

        /// <summary>
        /// Sets up only the form and the language interface; the line list, nCurPageID and
        /// m_Culture are left unset.
        /// </summary>
        public FormStations()
        {
            InitializeComponent();

            multiLanguageIntfc = new MultiLanguageInterface();
            m_bUpdatingDataGridView = false;
        }

        /// <summary>
        /// Builds the working list and captures the current culture. Edits made in the grid change
        /// only these new objects until the caller reads them back.
        /// </summary>
        public FormStations(List<LineInfo> infoList)
        {
            InitializeComponent();

            multiLanguageIntfc = new MultiLanguageInterface();

            this.modLineInfoList = new List<LineInfo>();
            // One new LineInfo per source entry, filled by CopyAllItems and kept at the same
            // index, so line positions and combo positions match.
            for (int i = 0; i < infoList.Count; i++)
            {
                LineInfo newInfo = new LineInfo();
                newInfo.CopyAllItems(infoList[i]);
                this.modLineInfoList.Add(newInfo);
            }
            // -1 means no line is shown yet; UpdateGridView sets the real index.
            this.nCurPageID = -1;

            m_Culture = System.Globalization.CultureInfo.CurrentCulture;

            m_bUpdatingDataGridView = false;
        }

        #region 表示制御関係
        /// <summary>
        /// Sets the window title, label and button captions. The same Delete text labels both the
        /// station delete button and the drawing delete button.
        /// </summary>
        private void IntializeMessageInCurrentLanguage()
        {
            // メッセージを制御言語に応じて変更
            string strTitle = multiLanguageIntfc.Get_StationInformationDialogTitle(m_Culture);
            string strLineSelectionTitle = multiLanguageIntfc.Get_LineSelectionTitle(m_Culture);
            string strAdd = multiLanguageIntfc.Get_Add(m_Culture);
            string strDelete = multiLanguageIntfc.Get_Delete(m_Culture);
            string strSort = multiLanguageIntfc.Get_Sort(m_Culture);
            string strModifyAll = multiLanguageIntfc.Get_ModifyAll(m_Culture);
            string strCSVImport = multiLanguageIntfc.Get_CSVImport(m_Culture);
            string strStationDrawing = multiLanguageIntfc.Get_StationDrawing(m_Culture);
            string strSpecifyOrPreview = multiLanguageIntfc.Get_Specify(m_Culture);
            string strCancel = multiLanguageIntfc.Get_Cancel(m_Culture);

            this.Text = strTitle;
            LineLabel.Text = strLineSelectionTitle;
            AddButton.Text = strAdd;
            DeleteButton.Text = strDelete;
            SortButton.Text = strSort;
            AllModButton.Text = strModifyAll;
            CSVImportButton.Text = strCSVImport;
            StationDrawingGroupBox.Text = strStationDrawing;
            StationDrawingButton.Text = strSpecifyOrPreview;
            StationDrawingDeleteButton.Text = strDelete;
            _CancelButton.Text = strCancel;
        }
        /// <summary>
        /// Sets headers for columns 1 to 8 and leaves column 0, the row number, as designed. The
        /// column indexes used throughout are 1 name, 2 distance, 3 arrival, 4 departure, 5 line
        /// type, 6 station type, 7 offset Y and 8 drawing path.
        /// </summary>
        private void IntializeGridViewContentsInCurrentLanguage()
        {
            string strStationName = multiLanguageIntfc.Get_StationName(m_Culture);
            string strDistance = multiLanguageIntfc.Get_Distance(m_Culture);
            string strArrival = multiLanguageIntfc.Get_ArrivalTimeTitle(m_Culture);
            string strDeparture = multiLanguageIntfc.Get_DepartureTimeTitle(m_Culture);
            string strLineType = multiLanguageIntfc.Get_LineTypeTitleOnStationModificationDialog(m_Culture);
            string strStationType = multiLanguageIntfc.Get_StationType(m_Culture);
            string strStationY = multiLanguageIntfc.Get_StationOffsetY(m_Culture);
            string strStationDrawing = multiLanguageIntfc.Get_StationDrawing(m_Culture);

            dataGridView1.Columns[1].HeaderText = strStationName;
            dataGridView1.Columns[2].HeaderText = strDistance;
            dataGridView1.Columns[3].HeaderText = strArrival;
            dataGridView1.Columns[4].HeaderText = strDeparture;
            dataGridView1.Columns[5].HeaderText = strLineType;
            dataGridView1.Columns[6].HeaderText = strStationType;
            dataGridView1.Columns[7].HeaderText = strStationY;
            dataGridView1.Columns[8].HeaderText = strStationDrawing;
        }
        /// <summary>
        /// Fills the arrival dropdown with the localized invisible and visible texts.
        /// GetArrivalString has to produce exactly these strings for a cell value to match an item.
        /// </summary>
        private void InitializeArrivalComboBoxesInCurrentLanguage()
        {
            string strInvisible = multiLanguageIntfc.Get_Invisible(m_Culture);
            string strVisible = multiLanguageIntfc.Get_Visible(m_Culture);
            DataGridViewComboBoxColumn arrColumn = (DataGridViewComboBoxColumn)dataGridView1.Columns[3];
            arrColumn.Items.Clear();
            arrColumn.Items.Add(strInvisible);
            arrColumn.Items.Add(strVisible);
        }
        /// <summary>
        /// Same as the arrival column, applied to column 4. GetDepartureString and GetArrDptBoolean
        /// convert by comparing against these two strings.
        /// </summary>
        private void InitializeDepartureComboBoxesInCurrentLanguage()
        {
            string strInvisible = multiLanguageIntfc.Get_Invisible(m_Culture);
            string strVisible = multiLanguageIntfc.Get_Visible(m_Culture);
            DataGridViewComboBoxColumn dpColumn = (DataGridViewComboBoxColumn)dataGridView1.Columns[4];
            dpColumn.Items.Clear();
            dpColumn.Items.Add(strInvisible);
            dpColumn.Items.Add(strVisible);
        }
        /// <summary>
        /// The four line-type texts here are the only strings GetLineTypeFromString recognises. Any
        /// other value read back from the cell becomes NoLine.
        /// </summary>
        private void InitializeLineTypeComboBoxesInCurrentLanguage()
        {
            string strNoLine = multiLanguageIntfc.Get_NoLine_LineType(m_Culture);
            string strNarrowSolid = multiLanguageIntfc.Get_ThinSolidLine_LineType(m_Culture);
            string strThickSolid = multiLanguageIntfc.Get_ThickSolidLine_LineType(m_Culture);
            string strNarrowDot = multiLanguageIntfc.Get_ThinDottedLine_LineType(m_Culture);
            DataGridViewComboBoxColumn lnColumn = (DataGridViewComboBoxColumn)dataGridView1.Columns[5];
            lnColumn.Items.Clear();
            lnColumn.Items.Add(strNoLine);
            lnColumn.Items.Add(strNarrowSolid);
            lnColumn.Items.Add(strThickSolid);
            lnColumn.Items.Add(strNarrowDot);
        }
        /// <summary>
        /// The trust type is added before signal, so the dropdown order is normal, no staff, trust,
        /// signal, freight, switchback. The conversions compare strings, so this order affects only
        /// what the user sees.
        /// </summary>
        private void InitializeStationTypeComboBoxesInCurrentLanguage()
        {
            string strNormalType = multiLanguageIntfc.Get_NormalStationType(m_Culture);
            string strNoStaffType = multiLanguageIntfc.Get_NoStaffStationType(m_Culture);
            string strSignalType = multiLanguageIntfc.Get_SignalStationType(m_Culture);
            string strFreightType = multiLanguageIntfc.Get_FreightStationType(m_Culture);
            string strTrustType = multiLanguageIntfc.Get_TrustStationType(m_Culture);
            string strSwitchBackType = multiLanguageIntfc.Get_SwitchBackStationType(m_Culture);
            DataGridViewComboBoxColumn stColumn = (DataGridViewComboBoxColumn)dataGridView1.Columns[6];
            stColumn.Items.Clear();
            stColumn.Items.Add(strNormalType);
            stColumn.Items.Add(strNoStaffType);
            stColumn.Items.Add(strTrustType);
            stColumn.Items.Add(strSignalType);
            stColumn.Items.Add(strFreightType);
            stColumn.Items.Add(strSwitchBackType);
        }
        /// <summary>
        /// Rebuilds the line combo from modLineInfoList in order and skips null entries.
        /// </summary>
        private void UpdateComboBox()
        {
            this.LineComboBox.Items.Clear();
            for (int i = 0; i < modLineInfoList.Count; i++)
            {
                LineInfo info = modLineInfoList[i];
                if (info != null)
                {
                    this.LineComboBox.Items.Add(info.Name);
                }
            }
        }
        /// <summary>
        /// The state with no current cell: Add follows IsAddButtonEnabled and every other button is
        /// off.
        /// </summary>
        private void InitializeButtonEnabled()
        {
            if (m_bUpdatingDataGridView == true)
                return;

            AddButton.Enabled = IsAddButtonEnabled();
            DeleteButton.Enabled = false;
            SortButton.Enabled = false;
            AllModButton.Enabled = false;
            StationDrawingButton.Enabled = false;
            StationDrawingDeleteButton.Enabled = false;
        }
        /// <summary>
        /// Derives every button state from the current cell and the selected line. On a sub line,
        /// Delete is refused on a connection row, because that row has no station of its own in the
        /// station list.
        /// </summary>
        private void UpdateButtonEnabled()
        {
            if (m_bUpdatingDataGridView == true)
                return;
            if (this.dataGridView1.CurrentCell == null)
            {
                InitializeButtonEnabled();
                return;
            }
            int nSelectedColumn = this.dataGridView1.CurrentCell.ColumnIndex;
            int nSelectedRow = this.dataGridView1.CurrentCell.RowIndex;
            LineInfo info = GetThisLineInfo(this.LineComboBox.SelectedIndex);
            if (info == null)
                return;

            AddButton.Enabled = true;
            if (IsSubLine() == true)
            {
                if (info.GetStationInfo().GetStationCount() == 0)
                {
                    DeleteButton.Enabled = false;
                }
                else
                {
                    // Row 0 is the start connection row only when StartStnName is set. Otherwise
                    // row 0 is an ordinary station and may be deleted.
                    if (nSelectedRow == 0)
                    {
                        if (info.StartStnName == "")
                        {
                            DeleteButton.Enabled = true;
                        }
                        else
                        {
                            DeleteButton.Enabled = false;
                        }
                    }
                    else if (nSelectedRow == dataGridView1.RowCount - 1)
                    {
                        if (info.EndStnName == "")
                        {
                            DeleteButton.Enabled = true;
                        }
                        else
                        {
                            DeleteButton.Enabled = false;
                        }
                    }
                    else
                    {
                        DeleteButton.Enabled = true;
                    }
                }
            }
            else
            {
                DeleteButton.Enabled = true;
            }

            // Sorting needs at least two stations. The count excludes connection rows because they
            // are not in the station list.
            if (info.GetStationInfo().GetStationCount() <= 1)
            {
                SortButton.Enabled = false;
            }
            else
            {
                SortButton.Enabled = true;
            }

            AllModButton.Enabled = IsAllModButtonEnabled(info);
            StationDrawingButton.Enabled = IsStationDrawingButtonEnabled(info, nSelectedRow);
            StationDrawingDeleteButton.Enabled = IsStationDrawingDeleteButtonEnabled(info, nSelectedRow);
        }
        /// <summary>
        /// Main line: always allowed. Sub line: allowed only when at least one of the start or end
        /// connection names is set; with both empty, or with no line selected, it returns false.
        /// </summary>
        private bool IsAddButtonEnabled()
        {
            if (IsMainLineSelected() == true)
                return true;
            LineInfo info = GetThisLineInfo(this.LineComboBox.SelectedIndex);
            if (info == null)
                return false;

            if ((info.StartStnName == "" && info.EndStnName == "") == false)
                return true;
            return false;
        }
        /// <summary>
        /// Bulk modification needs at least two selected rows that are not connection rows, as
        /// counted by GetSelectedStationIDs.
        /// </summary>
        private bool IsAllModButtonEnabled(LineInfo info)
        {
            if (info == null)
                return false;
            List<int> selectedIDs = GetSelectedStationIDs(info);
            if (selectedIDs == null)
                return false;
            if (selectedIDs.Count <= 1)
                return false;
            return true;
        }
        /// <summary>
        /// Allows drawing selection for exactly one selected row that holds a real station. A sub
        /// line with no stations never enables it.
        /// </summary>
        private bool IsStationDrawingButtonEnabled(LineInfo info, int nSelectedRow)
        {
            if (info == null)
                return false;
            
            bool bEnable = false;
            if (GetSelectedRowCount() > 1)
                return false;

            if (IsSubLine() == true)
            {
                if (info.GetStationInfo().GetStationCount() > 0)
                {
                    // Connection rows are excluded by position. For example, with both ends named
                    // and 3 stations there are 5 rows (0 to 4), and only rows 1 to 3 qualify. When
                    // neither end is named, any row except -1 qualifies.
                    if (info.StartStnName == "" && info.EndStnName != "") 
                        bEnable = (nSelectedRow < dataGridView1.RowCount - 1);
                    else if (info.EndStnName == "" && info.StartStnName != "")
                        bEnable = (nSelectedRow > 0);
                    else if (info.EndStnName != "" && info.StartStnName != "" )
                        bEnable = (nSelectedRow > 0 && nSelectedRow < dataGridView1.RowCount - 1);
                    else
                        bEnable = (!(nSelectedRow == -1));
                }
            }
            else
                bEnable = (!(nSelectedRow == -1));
            
            return bEnable;
        }
        /// <summary>
        /// Deleting a drawing needs the same conditions as selecting one, plus a non-empty path in
        /// cell 8 of the row.
        /// </summary>
        private bool IsStationDrawingDeleteButtonEnabled(LineInfo info, int nSelectedRow)
        {
            if (info == null)
                return false;

            if (IsStationDrawingButtonEnabled(info, nSelectedRow) == false)
                return false;

            bool bEnable = false;
            // A null cell value and an empty path both leave the button off.
            if (this.dataGridView1.Rows[nSelectedRow].Cells[8].Value != null)
                bEnable = this.dataGridView1.Rows[nSelectedRow].Cells[8].Value.ToString() != "";
            return bEnable;
        }
        /// <summary>
        /// Clears the grid and refills it from the selected line's model: start connection row,
        /// stations in list order, then end connection row. For example, a sub line with start A,
        /// two stations and end B gives rows 0 A, 1 and 2 the stations, and 3 B. Any exception ends
        /// the rebuild silently, and finally always clears the update flag.
        /// </summary>
        private void UpdateGridView(int nCurRowIndex)
        {
            m_bUpdatingDataGridView = true;
            try
            {
                LineInfo info = GetThisLineInfo(this.LineComboBox.SelectedIndex);
                if (info == null)
                    return;
                StationInfo stnInfo = info.GetStationInfo();
                if (stnInfo == null)
                    return;

                // On the main line these stay empty, so no connection rows are produced even if
                // the main LineInfo has start or end values.
                string strStartStn = "";
                string strEndStn = "";
                float startDis = 0;
                float endDis = 0;
                if (IsSubLine() == true)
                {
                    strStartStn = info.StartStnName;
                    strEndStn = info.EndStnName;
                    startDis = info.StartDis;
                    endDis = info.EndDis;
                }

                dataGridView1.Rows.Clear();

                if (IsSubLine() == true && strStartStn != "")
                {
                    // A connection row carries only its number, name and distance; the other cells
                    // get empty strings.
                    object[] items = { "0", strStartStn, startDis, "", "", "", "", "", "" };
                    dataGridView1.Rows.Add(items);
                }
                for (int i = 0; i < stnInfo.GetStationCount(); i++)
                {
                    // With a start row present, every station row number is shifted down by one,
                    // matching the row-to-station offset used in the edit methods.
                    int nNewRow = i;
                    if (IsSubLine() == true && strStartStn != "")
                        nNewRow = i + 1;

                    string strArrival = GetArrivalString(stnInfo.GetStation(i).Arrival);
                    string strDeparture = GetDepartureString(stnInfo.GetStation(i).Departure);
                    string strLineType = GetLineTypeString(stnInfo.GetStation(i).LnType);
                    string strStationType = GetStationTypeString(stnInfo.GetStation(i).StnType);
                    string strStationDrawingPath = stnInfo.GetStation(i).LinkedDrawingPath;
                    object[] items = { nNewRow, stnInfo.GetStation(i).Name, stnInfo.GetStation(i).Distance, strArrival, strDeparture, 
                                       strLineType, strStationType, stnInfo.GetStation(i).StnLineOffset, strStationDrawingPath};
                    dataGridView1.Rows.Add(items);
                }
                if (IsSubLine() == true && strEndStn != "")
                {
                    // RowCount at this moment equals the index the end row is about to take.
                    object[] items = { dataGridView1.RowCount, strEndStn, endDis, "", "", "", "", "", "" };
                    dataGridView1.Rows.Add(items);
                }

                // Locks every editable cell of the connection rows except distance (column 2).
                // ModifyThisCellValue stores a distance edit there into StartDis or EndDis.
                if (IsSubLine() == true && strStartStn != "")
                {
                    dataGridView1.Rows[0].Cells[1].ReadOnly = true;
                    dataGridView1.Rows[0].Cells[3].ReadOnly = true;
                    dataGridView1.Rows[0].Cells[4].ReadOnly = true;
                    dataGridView1.Rows[0].Cells[5].ReadOnly = true;
                    dataGridView1.Rows[0].Cells[6].ReadOnly = true;
                    dataGridView1.Rows[0].Cells[7].ReadOnly = true;
                    dataGridView1.Rows[0].Cells[8].ReadOnly = true;
                }
                if (IsSubLine() == true && strEndStn != "")
                {
                    dataGridView1.Rows[dataGridView1.RowCount - 1].Cells[1].ReadOnly = true;
                    dataGridView1.Rows[dataGridView1.RowCount - 1].Cells[3].ReadOnly = true;
                    dataGridView1.Rows[dataGridView1.RowCount - 1].Cells[4].ReadOnly = true;
                    dataGridView1.Rows[dataGridView1.RowCount - 1].Cells[5].ReadOnly = true;
                    dataGridView1.Rows[dataGridView1.RowCount - 1].Cells[6].ReadOnly = true;
                    dataGridView1.Rows[dataGridView1.RowCount - 1].Cells[7].ReadOnly = true;
                    dataGridView1.Rows[dataGridView1.RowCount - 1].Cells[8].ReadOnly = true;
                }

                // Reached only when the rebuild succeeded; earlier returns and exceptions leave
                // the previous page ID.
                this.nCurPageID = this.LineComboBox.SelectedIndex;

                // An out-of-range index, such as -1 from a cancelled dialog, leaves the current
                // cell to whatever the grid chose.
                if (nCurRowIndex >= 0 && nCurRowIndex < dataGridView1.RowCount)
                    dataGridView1.CurrentCell = dataGridView1.Rows[nCurRowIndex].Cells[1];
                return;
            }
            catch ( Exception )
            {
                return;
            }
            finally
            {
                m_bUpdatingDataGridView = false;
            }
        }
        /// <summary>
        /// Any combo index above 0. With no selection (-1), this is false, and IsMainLineSelected
        /// is false too.
        /// </summary>
        private bool IsSubLine()
        {
            return (this.LineComboBox.SelectedIndex > 0);
        }
        /// <summary>
        /// Appends a station with a generated name and the same defaults CSV import uses: distance
        /// 0, NarrowSolid line, normal type, offset 0 and no drawing.
        /// </summary>
        private void AddNewStation()
        {
            StationInfo info = GetCurrentStationInfo();
            if (info == null)
                return;
            StationItem item = new StationItem(GetNewStationName(), 0, false, true, 
                                               DiagramEnums.LineType.NarrowSolid, DiagramEnums.StationType.NormalStationType, 0, "");
            info.AddStation(item);
        }
        /// <summary>
        /// nID is a station-list index, not a grid row; AddButton_Click converts with
        /// GetCurrentRowID first.
        /// </summary>
        private void InsertNewStation(int nID)
        {
            StationInfo info = GetCurrentStationInfo();
            if (info == null)
                return;
            StationItem item = new StationItem(GetNewStationName(), 0, false, true, 
                                               DiagramEnums.LineType.NarrowSolid, DiagramEnums.StationType.NormalStationType, 0, "");
            info.InsertStation(nID, item);
        }
        /// <summary>
        /// Finds the highest n among names of the form localized-station-word[n] across every line
        /// and returns n+1. For example, existing [2] and [7] give [8], and no such names gives
        /// [1]. Names whose brackets hold non-numbers are ignored.
        /// </summary>
        private string GetNewStationName()
        {
            string strStation = multiLanguageIntfc.Get_Station(m_Culture);
            
            List<int> numList = new List<int>();
            for (int i = 0; i < modLineInfoList.Count; i++)
            {
                StationInfo info = modLineInfoList[i].GetStationInfo();
                if (info != null)
                {
                    for (int j = 0; j < info.GetStationCount(); j++)
                    {
                        string name = info.GetStation(j).Name;
                        if (name.StartsWith(strStation + "[") == true && name.EndsWith("]") == true)
                        {
                            int nIndex1 = name.IndexOf("[");
                            int nIndex2 = name.IndexOf("]");
                            int nNumber;
                            if (int.TryParse(name.Substring(nIndex1 + 1, nIndex2 - nIndex1 - 1), out nNumber))
                                numList.Add(nNumber);
                        }
                    }
                }
            }
            
            // Starting at -1 lets [0] count as a real maximum (giving [1]). Negative numbers never
            // raise the maximum.
            int nMaxID = -1;
            foreach (int n in numList)
            {
                if (n > nMaxID)
                    nMaxID = n;
            }

            string newStationName;
            if (nMaxID == -1)
                newStationName = strStation + "[1]";
            else
                newStationName = strStation + "[" + (nMaxID + 1).ToString() + "]";
            return newStationName;
        }
        /// <summary>
        /// Takes a grid row index. On the main line the row is the station index, and the deleted
        /// name is also cleared from any sub line that connects at it. On a sub line with a start
        /// row, the index is reduced by one.
        /// </summary>
        private void DeleteStation(int nID)
        {
            LineInfo info = GetThisLineInfo(this.LineComboBox.SelectedIndex);
            if (info == null)
                return;
            StationInfo stnInfo = info.GetStationInfo();

            if (IsSubLine() == false)
            {
                // The name is read before the deletion, because the sub-line cleanup compares
                // against it.
                string strName = stnInfo.GetStation(nID).Name;
                // 駅を削除した時に使われていない支線始終点駅を削除する
                DeleteUnnecessarySubLineStations(strName);

                stnInfo.DeleteStation(nID);
            }
            else
            {
                if (info.StartStnName == "")
                    stnInfo.DeleteStation(nID);
                else
                    stnInfo.DeleteStation(nID - 1);
            }
        }
        /// <summary>
        /// Writes one edited cell back to the selected line's model. On connection rows only column
        /// 2 is handled, and it updates StartDis or EndDis. Unparseable numbers leave the old
        /// value, and unrecognised dropdown text falls back to false, NoLine or normal type.
        /// </summary>
        private void ModifyThisCellValue(int nCol, int nRow, string strValue)
        {
            LineInfo info = GetThisLineInfo(this.LineComboBox.SelectedIndex);
            if (info == null)
                return;
            StationInfo stationInfo = info.GetStationInfo();

            // Converts a row to a station index: one less when a start connection row sits at row
            // 0.
            int nStationRowID = nRow;
            string strStart = "";
            string strEnd = "";
            if (IsSubLine() == true)
            {
                strStart = info.StartStnName;
                if (strStart != "")
                    nStationRowID = nRow - 1;
                strEnd = info.EndStnName;
            }

            // The start connection row. Edits to other columns and failed parses change nothing
            // here.
            if (nRow == 0 && IsSubLine() == true && strStart != "")
            {
                // 最初の行
                if (nCol == 2)
                {
                    float nTest1;
                    if (float.TryParse(strValue, out nTest1))
                    {
                        info.StartDis = nTest1;
                        return;
                    }
                }
            }
            else if (nRow == dataGridView1.RowCount - 1 && IsSubLine() == true && strEnd != "")
            {
                // 最後の行
                if (nCol == 2)
                {
                    float nTest1;
                    if (float.TryParse(strValue, out nTest1))
                    {
                        info.EndDis = nTest1;
                        return;
                    }
                }
            }
            else
            {
                if (nCol == 1)
                {
                    // Records the old and new name before the change. Pairs accumulate in edit
                    // order, so renaming A to B and then B to C gives two entries.
                    renamedStations.Add(new KeyValuePair<string, string>(stationInfo.GetStation(nStationRowID).Name, strValue));
                    // Passes every current field back unchanged, so only the name differs after
                    // the call.
                    stationInfo.ModifyStationName(nStationRowID, stationInfo.GetStation(nStationRowID).Name, 
                                                  strValue, 
                                                  stationInfo.GetStation(nStationRowID).Distance, 
                                                  stationInfo.GetStation(nStationRowID).Arrival, 
                                                  stationInfo.GetStation(nStationRowID).Departure, 
                                                  stationInfo.GetStation(nStationRowID).LnType, 
                                                  stationInfo.GetStation(nStationRowID).StnType, 
                                                  stationInfo.GetStation(nStationRowID).StnLineOffset,
                                                  stationInfo.GetStation(nStationRowID).LinkedDrawingPath);
                }
                else if (nCol == 2)
                {
                    float nTest1;
                    if (float.TryParse(strValue, out nTest1))
                        stationInfo.GetStation(nStationRowID).Distance = nTest1;
                }
                else if (nCol == 3)
                {
                    bool bArrival = GetArrDptBoolean(strValue);
                    stationInfo.GetStation(nStationRowID).Arrival = bArrival;
                }
                else if (nCol == 4)
                {
                    bool bDeparture = GetArrDptBoolean(strValue);
                    stationInfo.GetStation(nStationRowID).Departure = bDeparture;
                }
                else if (nCol == 5)
                {
                    DiagramEnums.LineType lnType = GetLineTypeFromString(strValue);
                    stationInfo.GetStation(nStationRowID).LnType = lnType;
                }
                else if (nCol == 6)
                {
                    DiagramEnums.StationType stnType = GetStationTypeFromString(strValue);
                    stationInfo.GetStation(nStationRowID).StnType = stnType;
                }
                else if (nCol == 7)
                {
                    float nTest1;
                    if (float.TryParse(strValue, out nTest1))
                        stationInfo.GetStation(nStationRowID).StnLineOffset = nTest1;
                }
            }
        }
        /// <summary>
        /// Station list of the selected line, or null when no line is selected.
        /// </summary>
        private StationInfo GetCurrentStationInfo()
        {
            LineInfo info = GetThisLineInfo(this.LineComboBox.SelectedIndex);
            if (info != null)       
                return info.GetStationInfo();
            return null;
        }
        /// <summary>
        /// Returns null for -1 or any index past the list, which lets callers skip work when the
        /// combo has no selection.
        /// </summary>
        private LineInfo GetThisLineInfo(int nIndex)
        {
            LineInfo info = null;
            if (nIndex >= 0 && nIndex < modLineInfoList.Count)
                info = modLineInfoList[nIndex];
            return info;
        }
        /// <summary>
        /// Finds the first station anywhere, in line order, named strNewStationName and converts
        /// its index to that line's grid row. It returns true unless that match is the very cell
        /// being edited. Connection names are not in station lists, so they are never matched.
        /// </summary>
        private bool IsDuplicatedStationName(string strNewStationName, int nRowIndex)
        {
            int nThisPageID = this.nCurPageID;
            int nSamePageID = -1;
            int nSameRowID = -1;
            bool bFound = false;
            // Setting bFound ends both loops, so only the first match counts, even if the name
            // also appears later.
            for (int i = 0; i < modLineInfoList.Count && bFound == false; i++)
            {
                LineInfo info = modLineInfoList[i];
                StationInfo stationInfo = info.GetStationInfo();
                for (int j = 0; j < stationInfo.GetStationCount(); j++)
                {
                    StationItem item = stationInfo.GetStation(j);
                    if (item != null)
                    {
                        if (strNewStationName == item.Name)
                        {
                            nSamePageID = i;
                            // 1行目がなければ0オリジン
                            if (info.StartStnName == "")
                            {
                                nSameRowID = j;
                            }
                            else
                            {
                                nSameRowID = j + 1;
                            }
                            bFound = true;
                            break;
                        }
                    }
                }
            }
            // No station carries the name, so it is free.
            if (nSamePageID == -1 || nSameRowID == -1)
                return false;
            // A match on the same line and same row is the cell's own current name, so it is not a
            // duplicate.
            return ((nSamePageID == nThisPageID && nSameRowID == nRowIndex) == false);
        }
        /// <summary>
        /// Maps the arrival flag to the localized visible or invisible item text.
        /// </summary>
        private string GetArrivalString(bool arr)
        {
            string strInvisible = multiLanguageIntfc.Get_Invisible(m_Culture);
            string strVisible = multiLanguageIntfc.Get_Visible(m_Culture);
            string strArrival;
            if (arr == false)
            {
                strArrival = strInvisible;
            }
            else
            {
                strArrival = strVisible;
            }
            return strArrival;
        }
        /// <summary>
        /// Same mapping as arrival, for the departure flag.
        /// </summary>
        private string GetDepartureString(bool dpt)
        {
            string strInvisible = multiLanguageIntfc.Get_Invisible(m_Culture);
            string strVisible = multiLanguageIntfc.Get_Visible(m_Culture);
            string strDeparture;
            if (dpt == false)
            {
                strDeparture = strInvisible;
            }
            else
            {
                strDeparture = strVisible;
            }
            return strDeparture;
        }
        /// <summary>
        /// Only the exact visible text gives true; the invisible text, empty text and anything else
        /// give false.
        /// </summary>
        private bool GetArrDptBoolean(string strArDp)
        {
            string strInvisible = multiLanguageIntfc.Get_Invisible(m_Culture);
            string strVisible = multiLanguageIntfc.Get_Visible(m_Culture);
            bool bRet = false;
            if (strArDp == strInvisible)
            {
                bRet = false;
            }
            else if (strArDp == strVisible)
            {
                bRet = true;
            }
            return bRet;
        }
        /// <summary>
        /// Enum to dropdown text; a value outside the four known types gives an empty string.
        /// </summary>
        private string GetLineTypeString(DiagramEnums.LineType lntyp)
        {
            string strNoLine = multiLanguageIntfc.Get_NoLine_LineType(m_Culture);
            string strNarrowSolid = multiLanguageIntfc.Get_ThinSolidLine_LineType(m_Culture);
            string strThickSolid = multiLanguageIntfc.Get_ThickSolidLine_LineType(m_Culture);
            string strNarrowDot = multiLanguageIntfc.Get_ThinDottedLine_LineType(m_Culture);
            string strLineType;

            if (lntyp == DiagramEnums.LineType.NoLine)
            {
                strLineType = strNoLine;
            }
            else if (lntyp == DiagramEnums.LineType.NarrowSolid)
            {
                strLineType = strNarrowSolid;
            }
            else if (lntyp == DiagramEnums.LineType.ThickSolid)
            {
                strLineType = strThickSolid;
            }
            else if (lntyp == DiagramEnums.LineType.NarrowDot)
            {
                strLineType = strNarrowDot;
            }
            else
            {
                strLineType = "";
            }
            return strLineType;
        }
        /// <summary>
        /// Dropdown text to enum; unknown text, including the empty string, gives NoLine.
        /// </summary>
        private DiagramEnums.LineType GetLineTypeFromString(string strLineType)
        {
            string strNoLine = multiLanguageIntfc.Get_NoLine_LineType(m_Culture);
            string strNarrowSolid = multiLanguageIntfc.Get_ThinSolidLine_LineType(m_Culture);
            string strThickSolid = multiLanguageIntfc.Get_ThickSolidLine_LineType(m_Culture);
            string strNarrowDot = multiLanguageIntfc.Get_ThinDottedLine_LineType(m_Culture);
            DiagramEnums.LineType nRet = DiagramEnums.LineType.NoLine;
            if (strLineType == strNoLine)
            {
                nRet = DiagramEnums.LineType.NoLine;
            }
            else if (strLineType == strNarrowSolid)
            {
                nRet = DiagramEnums.LineType.NarrowSolid;
            }
            else if (strLineType == strThickSolid)
            {
                nRet = DiagramEnums.LineType.ThickSolid;
            }
            else if (strLineType == strNarrowDot)
            {
                nRet = DiagramEnums.LineType.NarrowDot;
            }
            return nRet;
        }
        /// <summary>
        /// Enum to dropdown text for all six station types; any other value gives an empty string.
        /// </summary>
        private string GetStationTypeString(DiagramEnums.StationType stntyp)
        {
            string strNormal = multiLanguageIntfc.Get_NormalStationType(m_Culture);
            string strNoStaff = multiLanguageIntfc.Get_NoStaffStationType(m_Culture);
            string strTrust = multiLanguageIntfc.Get_TrustStationType(m_Culture); 
            string strSignal = multiLanguageIntfc.Get_SignalStationType(m_Culture);
            string strFreight = multiLanguageIntfc.Get_FreightStationType(m_Culture);
            string strSwitchBack = multiLanguageIntfc.Get_SwitchBackStationType(m_Culture);
            string strStationType;

            if (stntyp == DiagramEnums.StationType.NormalStationType)
            {
                strStationType =strNormal;
            }
            else if (stntyp == DiagramEnums.StationType.NoStaffStationType)
            {
                strStationType = strNoStaff;
            }
            else if (stntyp == DiagramEnums.StationType.TrustStationType)
            {
                strStationType = strTrust;
            }
            else if (stntyp == DiagramEnums.StationType.SignalStationType)
            {
                strStationType = strSignal;
            }
            else if (stntyp == DiagramEnums.StationType.FreightStationType)
            {
                strStationType = strFreight;
            }
            else if (stntyp == DiagramEnums.StationType.SwitchBackStationType)
            {
                strStationType = strSwitchBack;
            }
            else 
            {
                strStationType = "";
            }
            return strStationType;
        }
        /// <summary>
        /// Dropdown text to enum; unknown text gives NormalStationType.
        /// </summary>
        private DiagramEnums.StationType GetStationTypeFromString(string strStnType)
        {
            string strNormal = multiLanguageIntfc.Get_NormalStationType(m_Culture);
            string strNoStaff = multiLanguageIntfc.Get_NoStaffStationType(m_Culture);
            string strTrust = multiLanguageIntfc.Get_TrustStationType(m_Culture);
            string strSignal = multiLanguageIntfc.Get_SignalStationType(m_Culture);
            string strFreight = multiLanguageIntfc.Get_FreightStationType(m_Culture);
            string strSwitchBack = multiLanguageIntfc.Get_SwitchBackStationType(m_Culture);
            DiagramEnums.StationType nRet = DiagramEnums.StationType.NormalStationType;

            if (strStnType == strNormal)
            {
                nRet = DiagramEnums.StationType.NormalStationType;
            }
            else if (strStnType == strNoStaff)
            {
                nRet = DiagramEnums.StationType.NoStaffStationType;
            }
            else if (strStnType == strTrust)
            {
                nRet = DiagramEnums.StationType.TrustStationType;
            }
            else if (strStnType == strSignal)
            {
                nRet = DiagramEnums.StationType.SignalStationType;
            }
            else if (strStnType == strFreight)
            {
                nRet = DiagramEnums.StationType.FreightStationType;
            }
            else if (strStnType == strSwitchBack)
            {
                nRet = DiagramEnums.StationType.SwitchBackStationType;
            }
            return nRet;
        }
        /// <summary>
        /// Number of distinct rows that have at least one selected cell.
        /// </summary>
        private int GetSelectedRowCount()
        {
            return GetSelectedRowIDs().Count;
        }
        /// <summary>
        /// Collects the distinct row indexes of all selected cells and keeps them ascending by
        /// inserting each new row before the first larger one. For example, selected cells on rows
        /// 5, 2, 5 and 3 give [2, 3, 5]. Connection rows are included.
        /// </summary>
        private List<int> GetSelectedRowIDs()
        {
            List<int> rowList = new List<int>();
            for (int i = 0; i < dataGridView1.SelectedCells.Count; i++)
            {
                int nNewRow = dataGridView1.SelectedCells[i].RowIndex;
                if (rowList.Contains(nNewRow) == false)
                {
                    int nIndex = -1;
                    for (int j = 0; j < rowList.Count; j++)
                    {
                        if (rowList[j] > nNewRow)
                        {
                            nIndex = j;
                            break;
                        }
                    }
                    if (nIndex == -1)
                        rowList.Add(nNewRow);
                    else
                        rowList.Insert(nIndex, nNewRow);
                }
            }

            return rowList;
        }
        /// <summary>
        /// Returns distinct selected row indexes (not station indexes), unsorted. On a sub line,
        /// connection rows are dropped. When neither connection name is set, no branch matches, so
        /// the result is empty.
        /// </summary>
        private List<int> GetSelectedStationIDs(LineInfo info)
        {
            if (info == null)
                return null;

            List<int> rowList = new List<int>();
            for (int i = 0; i < dataGridView1.SelectedCells.Count; i++)
            {
                int nNewRow = dataGridView1.SelectedCells[i].RowIndex;
                if (rowList.Contains(nNewRow) == false)
                {
                    if (IsMainLineSelected() == true)
                    {
                        rowList.Add(nNewRow);
                    }
                    else
                    {
                        if (info.StartStnName != "" && info.EndStnName == "")
                        {
                            if (nNewRow != 0)
                                rowList.Add(nNewRow);
                        }
                        else if (info.StartStnName == "" && info.EndStnName != "")
                        {
                            if (nNewRow != dataGridView1.RowCount - 1)
                                rowList.Add(nNewRow);
                        }
                        else if (info.StartStnName != "" && info.EndStnName != "")
                        {
                            if (nNewRow != 0 && nNewRow != dataGridView1.RowCount - 1)
                                rowList.Add(nNewRow);
                        }
                    }
                }
            }
            return rowList;
        }
      
        /// <summary>
        /// Replaces the selected line's stations with the lines of a Shift-JIS CSV file. Each
        /// record is name then distance, and extra fields are ignored. For example, "A,12.5" gives
        /// A at 12.5, "B" gives B at 0, and ",3" is skipped.
        /// </summary>
        private void ImportCSVFile()
        {
            string strCSV = multiLanguageIntfc.Get_CSVFileType(m_Culture);
            string strAllFile = multiLanguageIntfc.Get_AllFileType(m_Culture);
            string strInvalidContents = multiLanguageIntfc.Get_InvalidFileContentsError(m_Culture);
            string strError = multiLanguageIntfc.Get_Error(m_Culture);
            string strFileNotFound = multiLanguageIntfc.Get_FileNotFoundError(m_Culture);

            this.openFileDialog1.Filter = strCSV + "(*.csv)|*.csv|" + strAllFile + "(*.*)|*.*";
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string strFilePath = this.openFileDialog1.FileName;
                // A cancelled dialog or a missing file leaves the existing stations untouched.
                if (File.Exists(strFilePath))
                {
                    string[] lines = System.IO.File.ReadAllLines(strFilePath, System.Text.Encoding.GetEncoding("shift-jis"));
                    // An empty file is reported as invalid before anything is cleared.
                    if (lines.Length == 0)
                    {
                        MessageBox.Show(strInvalidContents, strError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    StationInfo info = GetCurrentStationInfo();
                    if (info == null)
                        return;

                    // The old stations are removed only now, after the file has been read.
                    info.Clear();

                    // 駅リストの取得
                    for (int i = 0; i < lines.Length; i++)
                    {
                        string[] items = lines[i].Split(',');
                        if (items.Length == 0)
                            continue;

                        string strName;
                        string strDistance;
                        if (items.Length == 1)
                        {
                            strName = items[0];
                            strDistance = "";
                        }
                        else
                        {
                            strName = items[0];
                            strDistance = items[1];
                        }

                        // Records with an empty name are skipped, so blank lines do not create
                        // stations.
                        if (strName == "")
                            continue;

                        float nDistance;
                        // A missing or unparseable distance still adds the station, at distance 0.
                        if (float.TryParse(strDistance, out nDistance) == true)
                        {
                            StationItem newItem = new StationItem(strName, nDistance, false, true, 
                                                                  DiagramEnums.LineType.NarrowSolid, 
                                                                  DiagramEnums.StationType.NormalStationType, 
                                                                  0, "");
                            info.AddStation(newItem);
                        }
                        else
                        {
                            StationItem newItem = new StationItem(strName, 0, false, true,
                                                                  DiagramEnums.LineType.NarrowSolid, 
                                                                  DiagramEnums.StationType.NormalStationType, 
                                                                  0, "");
                            info.AddStation(newItem);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(strFileNotFound, strError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            return;
        }
        /// <summary>
        /// Delegates ordering to StationInfo.Sort on the selected line.
        /// </summary>
        private void Sort()
        {
            StationInfo info = GetCurrentStationInfo();
            if (info == null)
                return;
            info.Sort();
        }

        /// <summary>
        /// After the bulk-edit dialog returns OK, copies its arrival, departure, line type and
        /// station type to every selected station. Names, distances, offsets and drawings are left
        /// as they are. Selected connection rows are skipped.
        /// </summary>
        private void AllModification()
        {
            FormStationModification dlg = new FormStationModification();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                LineInfo info = GetThisLineInfo(LineComboBox.SelectedIndex);
                if (info == null)
                    return;

                string strStart = "";
                string strEnd = "";
                if (IsSubLine())
                {
                    strStart = info.StartStnName;
                    strEnd = info.EndStnName;
                }
                
                List<int> nIDList = GetSelectedRowIDs();
                for (int i = 0; i < nIDList.Count; i++)
                {
                    int nDestRowIndex = nIDList[i];
                    int nStationID = nDestRowIndex;
                    bool bModify;
                    if (IsSubLine() == false)
                    {
                        bModify = true;
                    }
                    else 
                    {
                        // Row 0 holds the start connection only when its name is set, and the last
                        // row holds the end connection only when its name is set.
                        if (nDestRowIndex == 0 && strStart != "")
                        {
                            bModify = false;
                        }
                        else if (nDestRowIndex == dataGridView1.RowCount - 1 && strEnd != "")
                        {
                            bModify = false;
                        }
                        else
                        {
                            bModify = true;
                        }
                        // The shift is computed even for skipped rows, but it is used only when
                        // bModify is true.
                        if (strStart != "")
                        {
                            nStationID = nDestRowIndex - 1;
                        }                       
                    }
                    if (bModify == true)
                    {
                        StationInfo stInfo = info.GetStationInfo();
                        stInfo.GetStation(nStationID).Arrival = dlg.Arrival;
                        stInfo.GetStation(nStationID).Departure = dlg.Departure;
                        stInfo.GetStation(nStationID).LnType = dlg.LnType;
                        stInfo.GetStation(nStationID).StnType = dlg.StnType;
                    }
                }
            }
        }

        /// <summary>
        /// For each sub line whose start or end connection has the given name, clears that name and
        /// its distance, so the line no longer shows that connection row. Only one end is cleared
        /// per line, the start being checked first, and index 0 is skipped. A null entry stops the
        /// whole loop.
        /// </summary>
        private void DeleteUnnecessarySubLineStations(string strName)
        {
            for (int i = 0; i < modLineInfoList.Count; i++)
            {
                LineInfo info = modLineInfoList[i];
                if (info == null)
                    return;

                if (i > 0)
                {
                    // 本線以外について、あくまで接続しているだけなら駅は削除する
                    if (info.StartStnName == strName)
                    {
                        info.StartStnName = "";
                        info.StartDis = 0;
                    }
                    else if (info.EndStnName == strName)
                    {
                        info.EndStnName = "";
                        info.EndDis = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Requires every station name to be unique across all lines' station lists and reports the
        /// first duplicate it meets. A null line or station list fails without a message.
        /// </summary>
        private bool IsValidValues()
        {
            string strDup = multiLanguageIntfc.Get_StationNameDuplicationFoundError(m_Culture);
            string strStationName = multiLanguageIntfc.Get_StationName(m_Culture);
            string strError = multiLanguageIntfc.Get_Error(m_Culture);
            
            List<string> allList = new List<string>();
            for (int i = 0; i < modLineInfoList.Count; i++)
            {
                LineInfo info = modLineInfoList[i];
                if (info == null)
                    return false;

                StationInfo stationInfo = info.GetStationInfo();
                if (stationInfo == null)
                    return false;
                for (int j = 0; j < stationInfo.GetStationCount(); j++)
                {
                    string name = stationInfo.GetStation(j).Name;
                    if (allList.Contains(name))
                    {
                        MessageBox.Show(strDup + " : " + strStationName + " - " + name, strError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    allList.Add(name);
                }
            }
            return true;
        }

        /// <summary>
        /// Opens the drawing viewer with the row's name and drawing path. It returns only when cell
        /// 8 is null, so an empty path still opens the viewer.
        /// </summary>
        private void OpenStationDrawing(int nRowNum)
        {
            if (this.dataGridView1.Rows[nRowNum].Cells[8].Value == null)
                return;

            string strStnName = this.dataGridView1.Rows[nRowNum].Cells[1].Value.ToString();
            string strDrawingPath = this.dataGridView1.Rows[nRowNum].Cells[8].Value.ToString();
            FormStationDrawing dlg = new FormStationDrawing(strStnName, strDrawingPath);
            dlg.ShowDialog();
        }

        /// <summary>
        /// Lets the user pick a drawing file, rejects files over 1,000,000 bytes, and stores the
        /// chosen full path on the station of the current row. It returns that row index for
        /// reselection, or -1 after a cancel, a missing file, an oversize file or a missing line.
        /// </summary>
        private int SpecifyStationDrawingPath()
        {
            string strJpeg = multiLanguageIntfc.Get_JPEGFileType(m_Culture);
            string strAllFile = multiLanguageIntfc.Get_AllFileType(m_Culture);
            string strTooLargeFileSize = multiLanguageIntfc.Get_TooLargeFileSizeError(m_Culture);
            string strError = multiLanguageIntfc.Get_Error(m_Culture);
            string strFileNotFound = multiLanguageIntfc.Get_FileNotFoundError(m_Culture);
            int nDestRowIndex = -1;

            this.openFileDialog1.Filter = strJpeg + "(*.jpg)|*.jpg|" + strAllFile + "(*.*)|*.*";
            this.openFileDialog1.FileName = "*.jpg";
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string strFilePath = this.openFileDialog1.FileName;
                if (File.Exists(strFilePath))
                {
                    FileInfo fInfo = new FileInfo(strFilePath); 
                    if (fInfo.Length > 1000000)
                    {
                        MessageBox.Show(strTooLargeFileSize, strError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return -1;
                    }

                    // The current cell is read only after the file checks pass.
                    // UpdateButtonEnabled enables this action only for a single row that is not a
                    // connection row.
                    nDestRowIndex = this.dataGridView1.CurrentCell.RowIndex;

                    LineInfo info = GetThisLineInfo(this.LineComboBox.SelectedIndex);
                    if (info == null)
                        return -1;
                    StationInfo stInfo = info.GetStationInfo();
                    if (stInfo == null)
                        return -1;
                    int nDestStationID = nDestRowIndex;
                    // Same row-to-station shift as elsewhere: minus one when a start connection
                    // row exists.
                    if (IsSubLine() == true && info.StartStnName != "")
                        nDestStationID = nDestRowIndex - 1;
                    stInfo.GetStation(nDestStationID).LinkedDrawingPath = strFilePath;

                    StationDrawingDeleteButton.Enabled = true;
                }
                else
                {
                    MessageBox.Show(strFileNotFound, strError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            return nDestRowIndex;
        }
        /// <summary>
        /// After a Yes confirmation, empties the drawing path of the current row's station and
        /// returns that row; answering No returns -1.
        /// </summary>
        private int DeleteStationDrawingPath()
        {
            string strDelConf = multiLanguageIntfc.Get_DeleteStationDrawingConfirmation(m_Culture);
            string strDelConfTitle = multiLanguageIntfc.Get_DeleteConfirmationTitle(m_Culture);
            int nDestRowIndex = -1;
            if (MessageBox.Show(strDelConf, strDelConfTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                nDestRowIndex = this.dataGridView1.CurrentCell.RowIndex;

                LineInfo info = GetThisLineInfo(this.LineComboBox.SelectedIndex);
                if (info == null)
                    return -1;
                StationInfo stInfo = info.GetStationInfo();
                if (stInfo == null)
                    return -1;
                int nDestStationID = nDestRowIndex;
                if (IsSubLine() == true && info.StartStnName != "")
                    nDestStationID = nDestRowIndex - 1;
                stInfo.GetStation(nDestStationID).LinkedDrawingPath = "";
                StationDrawingDeleteButton.Enabled = false;
            }
            return nDestRowIndex;
        }
        /// <summary>
        /// True only for combo index 0; no selection (-1) is neither main line nor sub line.
        /// </summary>
        private bool IsMainLineSelected()
        {
            return (LineComboBox.SelectedIndex == 0);
        }

        /// <summary>
        /// Gives the station index after which Add inserts, or -1 to append. For example, on a sub
        /// line with both ends named and 3 stations (rows 0 to 4), current row 2 gives 1, while the
        /// last station row 3 and start row 0 both give -1.
        /// </summary>
        private int GetCurrentRowID()
        {
            int nDestRowID = -1;
            if (dataGridView1.CurrentCell != null)
            {
                // On the main line the last row gives -1, so adding there appends.
                if (IsMainLineSelected() == true && dataGridView1.CurrentCell.RowIndex < dataGridView1.RowCount - 1)
                {
                    nDestRowID = dataGridView1.CurrentCell.RowIndex;
                }
                else if (IsMainLineSelected() == false)
                {
                    LineInfo info = GetThisLineInfo(this.LineComboBox.SelectedIndex);
                    if (info == null)
                        return -1;

                    if (info.StartStnName == "" && dataGridView1.CurrentCell.RowIndex < dataGridView1.RowCount - 1)
                    {
                        nDestRowID = dataGridView1.CurrentCell.RowIndex;
                    }
                    else if (info.StartStnName != "" && dataGridView1.CurrentCell.RowIndex < dataGridView1.RowCount - 2)
                    {
                        nDestRowID = dataGridView1.CurrentCell.RowIndex - 1;
                    }
                }
            }
            return nDestRowID;
        }

        /// <summary>
        /// Makes the first listed row current (name column), then marks the name cell of each
        /// listed row as selected, restoring a selection after a rebuild.
        /// </summary>
        private void SelectTheseRows(List<int> rowIDs)
        {
            if (rowIDs == null)
                return;
            dataGridView1.CurrentCell = dataGridView1[1, rowIDs[0]];
            foreach (int i in rowIDs)
            {
                dataGridView1[1, i].Selected = true;
            }
        }
        #endregion

        /// <summary>
        /// Number of lines the caller can read back with GetLineInfo.
        /// </summary>
        public int ResultCount()
        {
            return this.modLineInfoList.Count;
        }
        /// <summary>
        /// Returns the dialog's own edited object, or null when the index is out of range.
        /// </summary>
        public LineInfo GetLineInfo(int nID)
        {
            if (nID >= 0 && nID < this.modLineInfoList.Count)
                return this.modLineInfoList[nID];
            return null;
        }
        /// <summary>
        /// Returns the live list; renames keep being appended to it as long as the dialog is
        /// edited.
        /// </summary>
        public List<KeyValuePair<string, string>> GetRenamedStations()
        {
            return this.renamedStations;
        }

        #region イベント
        /// <summary>
        /// Localizes all captions and dropdown items before any rows exist. Setting SelectedIndex
        /// to 0 then raises SelectedIndexChanged, which builds the main line's grid.
        /// </summary>
        private void FormStations_Load(object sender, EventArgs e)
        {
            // 表示文言の制御言語化
            IntializeMessageInCurrentLanguage();
            IntializeGridViewContentsInCurrentLanguage();
            InitializeArrivalComboBoxesInCurrentLanguage();
            InitializeDepartureComboBoxesInCurrentLanguage();
            InitializeLineTypeComboBoxesInCurrentLanguage();
            InitializeStationTypeComboBoxesInCurrentLanguage();

            UpdateComboBox();
            LineComboBox.SelectedIndex = 0;
        }
        /// <summary>
        /// Inserts after the current station or appends, then rebuilds and makes the new row
        /// current. On the main line with current row 2, the station goes to index 3 and row 3 is
        /// selected. On a sub line with a start row, the new station's row is one higher, hence the
        /// +2.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            int nCurRowID = GetCurrentRowID();
            if (nCurRowID != -1)
            {
                InsertNewStation(nCurRowID + 1);
            }
            else
            {
                AddNewStation();
            }

            int nDestrowIndex = -1;
            if (nCurRowID != -1)
            {
                if (IsSubLine() == false)
                    nDestrowIndex = nCurRowID + 1;
                else
                    nDestrowIndex = nCurRowID + 2;
            }
            else
            {
                // When appending, the new station's row equals the old RowCount on the main line.
                // On a sub line with an end row it is the old RowCount minus one, because the end
                // row moves down one place.
                if (IsSubLine() == false)
                    nDestrowIndex = dataGridView1.RowCount;
                else
                    nDestrowIndex = dataGridView1.RowCount - 1;
            }

            UpdateGridView(nDestrowIndex);
            UpdateButtonEnabled();
        }
        /// <summary>
        /// Deletes every selected row after confirmation, then reselects the smallest deleted row
        /// and restores the scroll position.
        /// </summary>
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            string strDelConf = multiLanguageIntfc.Get_DeleteItemConfirmation(m_Culture);
            string strDelConfTitle = multiLanguageIntfc.Get_DeleteConfirmationTitle(m_Culture);
            if (dataGridView1.CurrentCell != null)
            {
                if (MessageBox.Show(strDelConf, strDelConfTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    int nScrollHeadIndex = dataGridView1.FirstDisplayedScrollingRowIndex;
                    List<int> nIDList = GetSelectedRowIDs();

                    int nNewRow = dataGridView1.RowCount;
                    // GetSelectedRowIDs is ascending, so walking it backwards deletes the highest
                    // rows first, and earlier deletions never shift the indexes still to be
                    // deleted.
                    for (int i = nIDList.Count - 1; i >= 0; i--)
                    {
                        DeleteStation(nIDList[i]);
                        if (nNewRow > nIDList[i])
                            nNewRow = nIDList[i];
                    }
                    // With no rows deleted, nNewRow is still RowCount, so the selection falls back
                    // to row 0.
                    if (nNewRow == dataGridView1.RowCount)
                        nNewRow = 0;
                    UpdateGridView(nNewRow);

                    // The scroll position is restored only if rows remain after the rebuild.
                    if (dataGridView1.RowCount >= 1)
                        dataGridView1.FirstDisplayedScrollingRowIndex = nScrollHeadIndex;
                    UpdateButtonEnabled();
                }
            }
        }
        /// <summary>
        /// Sorts the selected line and returns the selection to row 0.
        /// </summary>
        private void SortButton_Click(object sender, EventArgs e)
        {
            Sort();
            UpdateGridView(0);
        }
        /// <summary>
        /// A cancelled or rejected selection returns -1, so the grid is rebuilt without moving the
        /// current cell.
        /// </summary>
        private void StationDrawingButton_Click(object sender, EventArgs e)
        {
            int nRowID = SpecifyStationDrawingPath();
            UpdateGridView(nRowID);
        }
        /// <summary>
        /// Rebuilds after the drawing is removed; if the user answered No, -1 leaves the current
        /// cell alone.
        /// </summary>
        private void StationDrawingDeleteButton_Click(object sender, EventArgs e)
        {
            int nRowID = DeleteStationDrawingPath();
            UpdateGridView(nRowID);
        }
        /// <summary>
        /// Row indexes and the scroll position are read before the dialog because UpdateGridView
        /// clears all rows. The same rows are then selected again, and button states are
        /// recomputed.
        /// </summary>
        private void AllModButton_Click(object sender, EventArgs e)
        {
            int nScrollHeadIndex = dataGridView1.FirstDisplayedScrollingRowIndex;
            List<int> nIDList = GetSelectedRowIDs();
            if (nIDList == null)
                return;
            AllModification();
            UpdateGridView(-1);
            SelectTheseRows(nIDList);
            UpdateButtonEnabled();
            dataGridView1.FirstDisplayedScrollingRowIndex = nScrollHeadIndex;
        }
        /// <summary>
        /// Confirms that the current stations will be replaced. The grid is rebuilt at row 0 even
        /// when the file dialog is then cancelled.
        /// </summary>
        private void CSVImportButton_Click(object sender, EventArgs e)
        {
            string strDelConf = multiLanguageIntfc.Get_ExistingInfoDeletionConfirmation(m_Culture);
            string strDelConfTitle =  multiLanguageIntfc.Get_DeleteConfirmationTitle(m_Culture);
            if (MessageBox.Show(strDelConf, strDelConfTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ImportCSVFile();
                UpdateGridView(0);
            }
        }
        /// <summary>
        /// Checks an edit before it is committed: the name must be non-empty and not used by
        /// another station, and distance and offset Y must parse as float. A failed check shows a
        /// message, CancelEdit discards the typed text, and e.Cancel keeps the cell from being
        /// left.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (m_bUpdatingDataGridView == true)
                return;

            // Locked cells, including the connection rows, skip every check.
            if (dataGridView1[e.ColumnIndex, e.RowIndex].ReadOnly == true)
                return;

            string strStationNameNull = multiLanguageIntfc.Get_StationNameNullError(m_Culture);
            string strStationNameDup = multiLanguageIntfc.Get_StationNameDuplicatedError(m_Culture);
            string strErrorTitle = multiLanguageIntfc.Get_ErrorOccurredTitle(m_Culture);
            string strDistance = multiLanguageIntfc.Get_WrongDistanceErrorMessage(m_Culture);
            string strStationOffsetY = multiLanguageIntfc.Get_WrongStationOffsetYErrorMessage(m_Culture);

            if (e.ColumnIndex == 1)
            {
                // 駅名が空の場合
                if (e.FormattedValue.ToString() == "")
                {
                    MessageBox.Show(strStationNameNull, strErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    dataGridView1.CancelEdit();
                    e.Cancel = true;
                    return;
                }

                // 支線の場合は始終点駅の可能性に注意
                if (nCurPageID >= 1)
                {
                    LineInfo info = modLineInfoList[nCurPageID];
                    if (info.StartStnName != "" && info.EndStnName != "")
                    {
                        if (e.RowIndex == 0 || e.RowIndex == info.GetStationInfo().GetStationCount() + 1)
                            return;
                    }
                    else if (info.StartStnName != "")
                    {
                        if (e.RowIndex == 0)
                            return;
                    }
                    else if (info.EndStnName != "")
                    {
                        if (e.RowIndex == info.GetStationInfo().GetStationCount())
                            return;
                    }
                }

                // 他路線の駅と駅名が重複している場合
                if (IsDuplicatedStationName(e.FormattedValue.ToString(), e.RowIndex))
                {
                    MessageBox.Show(strStationNameDup, strErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    dataGridView1.CancelEdit();
                    e.Cancel = true;
                    return;
                }
            }
            // 数字に変換できない距離
            else if (e.ColumnIndex == 2)
            {
                float nTest1;
                // float.TryParse here uses the current culture's number format, so "12.5" passes
                // and "abc" or an empty cell is rejected.
                if (float.TryParse(e.FormattedValue.ToString(), out nTest1) == false)
                {
                    MessageBox.Show(strDistance, strErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    dataGridView1.CancelEdit();
                    e.Cancel = true;
                    return;
                }
            }
            // 数字に変換できない駅の配線図のオフセット
            else if (e.ColumnIndex == 7)
            {
                float nTest1;
                if (float.TryParse(e.FormattedValue.ToString(), out nTest1) == false)
                {
                    MessageBox.Show(strStationOffsetY, strErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    dataGridView1.CancelEdit();
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Commits a changed value through ModifyThisCellValue using the current cell's position
        /// rather than the event's indexes. A null value is passed as an empty string.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.CurrentCell != null)
            {
                string strValue = "";
                if (dataGridView1.CurrentCell.Value != null)
                    strValue = dataGridView1.CurrentCell.Value.ToString();
                ModifyThisCellValue(dataGridView1.CurrentCell.ColumnIndex, dataGridView1.CurrentCell.RowIndex, strValue);
            }
        }
        /// <summary>
        /// Switching lines rebuilds the grid for the new line with row 0 current, then refreshes
        /// the buttons.
        /// </summary>
        private void LineComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateGridView(0);
            UpdateButtonEnabled();
        }
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            UpdateButtonEnabled();
        }
        
        /// <summary>
        /// Validation failure sets DialogResult to Abort, which ends the modal dialog with that
        /// result. Otherwise every line's stations are sorted before the caller reads them.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            if (IsValidValues() == false)
            {
                this.DialogResult = DialogResult.Abort;
                return;
            }

            // 整列させてからデータを返す
            for (int i = 0; i < modLineInfoList.Count; i++)
            {
                LineInfo info = modLineInfoList[i];
                if (info == null)
                    return;
                StationInfo stationInfo = info.GetStationInfo();
                if (stationInfo == null)
                    return;
                stationInfo.Sort();
            }
        }
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            UpdateButtonEnabled();
        }
        /// <summary>
        /// Clicking a cell in column 8 opens the drawing viewer, except while the grid is being
        /// rebuilt.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (m_bUpdatingDataGridView == true)
                return;

            if (e.ColumnIndex == 8)
                OpenStationDrawing(e.RowIndex);
        }
        /// <summary>
        /// Turns off validation on the grid, so an invalid edit in progress does not block
        /// cancelling the dialog.
        /// </summary>
        private void _CancelButton_Click(object sender, EventArgs e)
        {
            dataGridView1.CausesValidation = false;
        }
        #endregion
    }
}
