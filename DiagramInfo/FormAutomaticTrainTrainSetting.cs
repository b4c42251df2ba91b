/*
 * Edits, in a dialog, the run and stop times an AutomaticTrainInfo holds for each direction and
 * train type between the stations of a chosen line. At construction a working AutomaticTrainInfo
 * is filled from the caller's object. Every edit, passage marking, copy or deletion changes that
 * working object, and GetModifiedAutoTrnInfo returns it. After each change the grid is redrawn
 * from the model: UpdateGridView rebuilds the rows from the selected line's station names in
 * direction order, then UpdateTimeValues repaints columns 1 and 2. The button and combo-box
 * handlers remember the selected station names, rebuild the grid, then select those stations again
 * by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MultiLanguage;
using DiagramInfo;
using FunctionLib;
using MyDataGridView;
using System.Globalization;

namespace DiagramInfo
{
    public partial class FormAutomaticTrainTrainSetting : Form
    {
        /// <summary>
        /// Shown in column 1 of the row just above the first row that has a run time, marking where
        /// the train starts.
        /// </summary>
        const string STARTSTATIONSIGN = "○";
        /// <summary>
        /// Shown in column 2 (stop time) of the last row that has a column-1 value, marking the
        /// final station.
        /// </summary>
        const string ENDSTATIONSIGN = "△";
        /// <summary>
        /// Marks, in column 1, the rows strictly between a time entry's start and end stations.
        /// UpdateTime skips these rows when it looks for the station an edited entry starts from.
        /// </summary>
        const string PASSAGESTATIONSIGN = "↓";
        /// <summary>
        /// Indexed by LineComboBox.SelectedIndex, because the combo box is filled from this list in
        /// the same order in Load.
        /// </summary>
        private List<LineInfo> lineInfoList;
        /// <summary>
        /// Indexed by TrainTypeComboBox.SelectedIndex; the Type string of the selected entry is the
        /// key passed to the model.
        /// </summary>
        private List<TrainTypeSetting> traintypes;
        /// <summary>
        /// Working model that all edits change; GetModifiedAutoTrnInfo returns it to the caller.
        /// </summary>
        private AutomaticTrainInfo modAutoTrainInfo;
        private CultureInfo m_Culture;
        private FunctionLibInterface funcLibIntfc;
        /// <summary>
        /// Stays false while Load fills and preselects the combo boxes, so their
        /// SelectedIndexChanged handlers do not rebuild the grid before the form is ready.
        /// </summary>
        private bool m_bInitialized;

        /// <summary>
        /// Leaves the data fields unset; only the three-argument constructor supplies the lists and
        /// model that Load and the handlers use.
        /// </summary>
        public FormAutomaticTrainTrainSetting()
        {
            InitializeComponent();
            m_bInitialized = false;
        }
        public FormAutomaticTrainTrainSetting(List<LineInfo> lineInfoList, List<TrainTypeSetting> traintypes, AutomaticTrainInfo autotraininfo)
        {
            InitializeComponent();
            this.lineInfoList = lineInfoList;
            this.traintypes = traintypes;
            // Edits go to a new AutomaticTrainInfo filled through CopyAllItems from the argument,
            // not to the argument itself.
            this.modAutoTrainInfo = new AutomaticTrainInfo();
            this.modAutoTrainInfo.CopyAllItems(autotraininfo);
            this.m_Culture = CultureInfo.CurrentCulture;
            this.funcLibIntfc = new FunctionLibInterface();
            m_bInitialized = false;
        }
        /// <summary>
        /// Sets every caption from MultiLanguageInterface for the current culture.
        /// </summary>
        private void IntializeMessageInCurrentLanguage()
        {
            MultiLanguageInterface mlitfc = new MultiLanguageInterface();
            string strDialogTitle = mlitfc.Get_AutomaticTrainTrainSettingDialogTitle(m_Culture);
            string strLine = mlitfc.Get_Line(m_Culture);
            string strTrainType = mlitfc.Get_TrainType(m_Culture);
            string strDown = mlitfc.Get_Down(m_Culture);
            string strUp = mlitfc.Get_Up(m_Culture);
            string strPassage = mlitfc.Get_Passage(m_Culture);
            string strCopy = mlitfc.Get_Copy(m_Culture);
            string strDelete = mlitfc.Get_Delete(m_Culture);
            string strCancel = mlitfc.Get_Cancel(m_Culture);

            this.Text = strDialogTitle;
            LineLabel.Text = strLine;
            TrainTypeLabel.Text = strTrainType;
            UpDownLabel.Text = strDown + "/" + strUp;
            PassageButton.Text = strPassage;
            CopyButton.Text = strCopy;
            DeleteButton.Text = strDelete;
            CancelButton.Text = strCancel;
            // Clearing first makes Down index 0 and Up index 1, which IsDown relies on.
            UpdownComboBox.Items.Clear();
            UpdownComboBox.Items.Add(strDown);
            UpdownComboBox.Items.Add(strUp);
        }
        /// <summary>
        /// Column order is fixed throughout the class: 0 holds the station name, 1 the run time and
        /// 2 the stop time.
        /// </summary>
        private void InitializeGridViewContentsInCurrentLanguage()
        {
            MultiLanguageInterface mlitfc = new MultiLanguageInterface();
            string strStationName = mlitfc.Get_StationName(m_Culture);
            string strTimeToRun = mlitfc.Get_TimeToRun(m_Culture);
            string strStopTime = mlitfc.Get_StopTime(m_Culture);
            
            dataGridView1.Columns[0].HeaderText = strStationName;
            dataGridView1.Columns[1].HeaderText = strTimeToRun;
            dataGridView1.Columns[2].HeaderText = strStopTime;
        }
        /// <summary>
        /// Rows are listed in travel order: line order for down, reversed for up. For stations
        /// [A,B,C] in the up direction the rows are C, B, A. With no line selected the grid stays
        /// empty and no times are drawn.
        /// </summary>
        private void UpdateGridView()
        {
            dataGridView1.Rows.Clear();
            List<string> stationnames = GetCurrentStationNames();
            if (stationnames == null)
            {
                return;
            }

            if (IsDown() == true)
            {
                for (int i = 0; i < stationnames.Count; i++)
                {
                    dataGridView1.Rows.Add(new object[] { stationnames[i] });
                }
            }
            else
            {
                for (int i = stationnames.Count - 1; i >= 0; i--)
                {
                    dataGridView1.Rows.Add(new object[] { stationnames[i] });
                }
            
            }
            // Column 1 and 2 values are filled only after all rows exist, because the time mapping
            // indexes rows by station position.
            UpdateTimeValues();
        }
        /// <summary>
        /// Clears columns 1 and 2, then looks up the model item for the current direction and train
        /// type. Each time entry it finds is drawn onto the grid, and then the start and end marks
        /// are added.
        /// </summary>
        private void UpdateTimeValues()
        {
            for (int i=0;i<dataGridView1.RowCount;i++)
            {
                dataGridView1.Rows[i].Cells[1].Value=null;
                dataGridView1.Rows[i].Cells[2].Value=null;
            }
            List<string> stnnames = GetCurrentStationNames();
            int ntype = GetCurrentTypeID();
            if (ntype == -1)
            {
                return;
            }
            bool bIsDown = IsDown();
            // Returns early with the grid left blank when the model has no item for this direction
            // and type.
            AutomaticTrainItem autoitem = this.modAutoTrainInfo.GetAutoTrainItem(bIsDown, traintypes[ntype].Type);
            if (autoitem == null)
            {
                return;
            }
            // Walks stations in line order, not grid order, so the index i is a line position.
            // InitializeGridValueWithThisTimeItem converts it to a grid row for the up direction.
            for (int i = 0; i < stnnames.Count;i++)
            {
                string startstn = stnnames[i];
                AutomaticTimeItem timeitem=autoitem.GetAutomaticTimeItem(startstn,stnnames);
                if (timeitem != null)
                {
                    string endstn = timeitem.EndStnName;
                    TimeSpan reqtime = timeitem.ReqTime;
                    TimeSpan stptime = timeitem.StpTime;
                    int nEndStnID = this.funcLibIntfc.GetStationIDFromName(endstn,stnnames);
                    InitializeGridValueWithThisTimeItem(bIsDown, ntype, i, nEndStnID, reqtime, stptime, stnnames);
                }
            }
            // The first row at index 1 or later that holds any column-1 value (a time or a passage
            // mark) marks its previous row as the start station. Row 0 alone never triggers the
            // mark.
            for (int i = 0; i < dataGridView1.RowCount;i++ )
            {
                if (dataGridView1.Rows[i].Cells[1].Value != null && i >= 1)
                {
                    dataGridView1.Rows[i - 1].Cells[1].Value = STARTSTATIONSIGN;
                    break;
                }
            }
            // Scans from the bottom so that the last row with a column-1 value gets the end mark,
            // which replaces the stop time shown there.
            for (int i = dataGridView1.RowCount-1; i >= 0; i--)
            {
                if (dataGridView1.Rows[i].Cells[1].Value != null)
                {
                    dataGridView1.Rows[i].Cells[2].Value = ENDSTATIONSIGN;
                    break;
                }
            }
            
        }
        /// <summary>
        /// Builds the line's station names in line order, with the line's StartStnName put first
        /// and EndStnName put last when they are non-empty. Stations [B,C] with start "A" and end
        /// "D" give [A,B,C,D]. Returns null when no line is selected.
        /// </summary>
        private List<string> GetCurrentStationNames()
        {
            int nIndex = GetCurrentLineID();
            if (nIndex == -1)
            {
                return null;
            }
            LineInfo lineInfo = lineInfoList[nIndex];
            List<string> retlist = new List<string>();

            for (int i = 0; i < lineInfo.GetStationInfo().GetStationCount(); i++)
            {
                retlist.Add(lineInfo.GetStationInfo().GetStation(i).Name);
            }
            if (lineInfo.StartStnName != "")
            {
                retlist.Insert(0,lineInfo.StartStnName);
            }
            if (lineInfo.EndStnName != "")
            {
                retlist.Add(lineInfo.EndStnName);
            }
            return retlist;
        }
        /// <summary>
        /// Index 0 is Down, as set by IntializeMessageInCurrentLanguage. Any other index, including
        /// -1 for no selection, counts as up.
        /// </summary>
        private bool IsDown()
        {
            if (UpdownComboBox.SelectedIndex == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Returns -1 when no train type is selected; callers check for this before indexing
        /// traintypes.
        /// </summary>
        private int GetCurrentTypeID()
        {
            int index=TrainTypeComboBox.SelectedIndex;
            return index;
        }
        private int GetCurrentLineID()
        {
            return LineComboBox.SelectedIndex;
        }
        /// <summary>
        /// nStartStnID and nEndStnID are positions in line order. Rows strictly between them get
        /// the passage mark, and the end station's row gets the run and stop times. An unknown end
        /// station (-1) draws nothing.
        /// </summary>
        private void InitializeGridValueWithThisTimeItem(bool bisdown, int nType,int nStartStnID, int nEndStnID, TimeSpan reqtime,TimeSpan stptime, List<string> stnNames)
        {

            if (nStartStnID == -1 || nEndStnID == -1)
            {
                return;
            }
            // For down the grid row equals the line position, so positions start+1 to end-1 are
            // marked directly.
            if (bisdown == true)
            {
                if (nEndStnID - nStartStnID > 1)
                {
                    for (int i = nStartStnID + 1; i < nEndStnID; i++)
                    {
                        dataGridView1.Rows[i].Cells[1].Value = PASSAGESTATIONSIGN;
                    }
                }
            }
            else
            {
                if (nStartStnID - nEndStnID > 1)
                {
                    // For up the grid is reversed, so position i is row RowCount-i-1. With 5
                    // stations, start 4 and end 1, positions 2 and 3 map to rows 2 and 1, which
                    // lie between row 0 (station 4) and row 3 (station 1).
                    for (int i = nEndStnID + 1; i < nStartStnID; i++)
                    {
                        dataGridView1.Rows[dataGridView1.RowCount-i-1].Cells[1].Value = PASSAGESTATIONSIGN;
                    }
                }
            }
            int nTargetRow;
            if (bisdown == true)
            {
                nTargetRow = nEndStnID;
            }
            else
            {
                // The same reversal for the target row: with 5 stations, an up entry ending at
                // position 1 is drawn on row 3.
                nTargetRow = stnNames.Count - nEndStnID - 1;
            }
            dataGridView1.Rows[nTargetRow].Cells[1].Value = this.GetTimeString(reqtime);
            dataGridView1.Rows[nTargetRow].Cells[2].Value = this.GetTimeString(stptime);

        }
        /// <summary>
        /// Formats as total minutes, a hyphen, then two-digit seconds, the same form UpdateTime
        /// parses. 1 h 5 min 30 s becomes "65-30" and 90 s becomes "1-30".
        /// </summary>
        private string GetTimeString(TimeSpan timespan)
        {
            int nTotalMinutes = timespan.Hours * 60 + timespan.Minutes;
            int nSeconds = timespan.Seconds;
            string str = nTotalMinutes.ToString("D")+"-"+nSeconds.ToString("D2");

            return str;
        }
        
        /// <summary>
        /// Parses an edited cell and writes the entry for the segment that ends at row nRow. An
        /// empty value deletes that segment. Otherwise it returns false after showing an error for
        /// a bad minute or second part, and true once the model is updated. The caller does not
        /// check the result. Its following UpdateTimeValues redraws from the model, so a rejected
        /// entry gives way to the stored value.
        /// </summary>
        private bool UpdateTime(int nType,int nCol,int nRow,string value)
        {
            if (nRow == 0)//最初の駅の場合
	   	{
                return false;
            }

            // The segment's start is normally the row above. When that row is a passage row, the
            // loop walks upward to the nearest row holding a time or the start mark.
            string stn1 = dataGridView1.Rows[nRow-1].Cells[0].Value.ToString();
            string stnkind1="";
                if(dataGridView1.Rows[nRow-1].Cells[1].Value !=null) 
                    stnkind1= dataGridView1.Rows[nRow-1].Cells[1].Value.ToString();
            if (stnkind1 == PASSAGESTATIONSIGN && nRow >= 2)
            {
                for (int i = nRow - 2; i >= 0; i--)
                {
                    // A row with an empty column 1 keeps the previous kind (the passage mark), so
                    // the walk skips it too. If no row ends the walk, stn1 stays the row directly
                    // above.
                    if (dataGridView1.Rows[i].Cells[1].Value != null)
                    {
                        stnkind1 = dataGridView1.Rows[i].Cells[1].Value.ToString();
                    }
                    if (stnkind1 != PASSAGESTATIONSIGN)
                    {
                        stn1 = dataGridView1.Rows[i].Cells[0].Value.ToString();
                        break;
                    }
                }
            }

            string stn2 = dataGridView1.Rows[nRow].Cells[0].Value.ToString();

            if (value == "")
            {
                this.modAutoTrainInfo.DeleteThisTimeItem(this.IsDown(), this.traintypes[nType].Type, stn1, stn2);
                return true;
            }

            string strMin="";
            string strSec="";

            // "3-45" splits into minutes "3" and seconds "45". A value without a hyphen is all
            // minutes, so "5" means 5 min 0 s.
            if (value.IndexOf("-") != -1)
            {
                strMin = value.Substring(0, value.IndexOf("-"));
                strSec = value.Substring(value.IndexOf("-")+1,value.Length-value.IndexOf("-")-1);
            }
            else
            {
                strMin = value;
                strSec = "";
            }
            MultiLanguageInterface mlitfc = new MultiLanguageInterface();
            string strMinSettingProblemFound = mlitfc.Get_MinuteSettingProblemFound(m_Culture);
            string strSecondSettingProblemFound = mlitfc.Get_SecondSettingProblemFound(m_Culture);
            string strError = mlitfc.Get_Error(m_Culture);
            int nMin = -1;
            int nSec = -1;
            if (int.TryParse(strMin, out nMin) != true)
            {

                MessageBox.Show(strMinSettingProblemFound, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (strSec != "")
            {
                if (int.TryParse(strSec, out nSec) != true)
                {

                    MessageBox.Show(strSecondSettingProblemFound, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            if (strSec == "")
            {
                nSec = 0;
            }
            // Checked before GetCurrentStationNames, which would return null with no line
            // selected.
            if (this.GetCurrentLineID() == -1)
            {
                return false;
            }
            // Holds the parsed value, whichever column was edited; nCol decides whether it is used
            // as run time or stop time.
            TimeSpan reqtime = new TimeSpan(0, nMin, nSec);

            TimeSpan StpTime = new TimeSpan(0);
            TimeSpan ReqTime = new TimeSpan(0);
            List<string> stnnames = this.GetCurrentStationNames();

            // Reads the existing entry that starts at stn1, so that editing one column keeps the
            // other column's stored value. If no entry exists, the other value is zero.
            AutomaticTrainItem autoitem = this.modAutoTrainInfo.GetAutoTrainItem(this.IsDown(), this.traintypes[nType].Type);
            if (autoitem != null)
            {
                AutomaticTimeItem _timeitem = autoitem.GetAutomaticTimeItem(stn1, stnnames);
                if (_timeitem != null)
                {
                    StpTime = _timeitem.StpTime;
                    ReqTime = _timeitem.ReqTime;
                }
            }

            if (nCol == 1)
            {
                this.modAutoTrainInfo.AddThisTrainItem(this.IsDown(), this.traintypes[nType].Type, stn1, stn2, reqtime, StpTime);
            }
            else if (nCol == 2)
            {
                this.modAutoTrainInfo.AddThisTrainItem(this.IsDown(), this.traintypes[nType].Type, stn1, stn2, ReqTime, reqtime);
            }
            return true;
        }
        /// <summary>
        /// Sends the topmost and bottommost selected stations to the model's SetPassage for the
        /// current direction and train type. It needs at least two selected cells; after sorting,
        /// the first and last indices give the top and bottom rows.
        /// </summary>
        private void SetPassage()
        {
            int nType=GetCurrentTypeID();
            if (nType ==-1)
            {
                return;
            }
            List<int> rowindexlist = new List<int>();
            for (int i = 0; i < dataGridView1.SelectedCells.Count; i++)
            {
                int rowindex = dataGridView1.SelectedCells[i].RowIndex;

                rowindexlist.Add(rowindex);
            }
            rowindexlist.Sort();
            if (rowindexlist.Count <= 1)
            {
                return;
            }
            int ntopRowIndex = rowindexlist[0];
            int nbottomRowIndex = rowindexlist[rowindexlist.Count - 1];
            string topstationname = dataGridView1.Rows[ntopRowIndex].Cells[0].Value.ToString();
            string botstationname = dataGridView1.Rows[nbottomRowIndex].Cells[0].Value.ToString();
            this.modAutoTrainInfo.SetPassage(this.IsDown(), this.traintypes[nType].Type, topstationname, botstationname,this.GetCurrentStationNames());          
        }
        /// <summary>
        /// After a Yes answer, clears the time info of the item for the current direction and train
        /// type. Nothing changes when no type is selected or the model has no such item.
        /// </summary>
        private void DeleteCurrentInfo()
        {
            MultiLanguageInterface mlitfc = new MultiLanguageInterface();
            string strQuestionToDelete = mlitfc.Get_CurrentPageContentsDeletionCOnfirmation(m_Culture);
            string strDeleteQuestion = mlitfc.Get_DeleteConfirmationTitle(m_Culture);
            if (MessageBox.Show(strQuestionToDelete, strDeleteQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                int nType = GetCurrentTypeID();
                if (nType == -1)
                {
                    return;
                }
                AutomaticTrainItem autoitem = this.modAutoTrainInfo.GetAutoTrainItem(this.IsDown(), this.traintypes[nType].Type);
                if (autoitem != null)
                {
                    autoitem.ClearAllTimeInfo();
                }
            }
        }
        /// <summary>
        /// Fills the current direction's entries from the opposite direction's entries for the same
        /// train type, reversing each entry's start and end stations. The prompt names the source
        /// direction first, so for Down it reads [Up] ... [Down].
        /// </summary>
        private void CopyTimeInfo()
        {
            MultiLanguageInterface mlitfc = new MultiLanguageInterface();
            string strDown = mlitfc.Get_Down(m_Culture);
            string strUp = mlitfc.Get_Up(m_Culture);
            string strConfirmation1 = mlitfc.Get_TimeInfoCopyConfirmation1(m_Culture);
            string strConfirmation2 = mlitfc.Get_TimeInfoCopyConfirmation2(m_Culture); 
            string strCopyDialogTitle = mlitfc.Get_TimeCopyDialogTitle(m_Culture);

            string strDown2 = "[" + strDown + "]";
            string strUp2 = "[" + strUp + "]";
            string strConfirmation;
            if (IsDown() == true)
            {
                strConfirmation = strUp2 + strConfirmation1 + strDown2 + strConfirmation2;
            }
            else
            {
                strConfirmation = strDown2 + strConfirmation1 + strUp2 + strConfirmation2;
            }

            if (MessageBox.Show(strConfirmation, strCopyDialogTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            int nType = GetCurrentTypeID();
            if (nType == -1)
            {
                return;
            }


            string type = this.traintypes[nType].Type;
            bool bnew = false;
            AutomaticTrainItem autoitemDst = this.modAutoTrainInfo.GetAutoTrainItem(this.IsDown(), type);
            // When the model has no item for this direction, a new one is built here and added to
            // the model only at the end, after it has been filled.
            if (autoitemDst == null)
            {
                autoitemDst = new AutomaticTrainItem(type);
                bnew = true;
            }
            AutomaticTrainItem autoitemSrc = this.modAutoTrainInfo.GetAutoTrainItem(!this.IsDown(), type);
            if (autoitemSrc == null)
            {
                return;
            }

            List<string> stnnames = this.GetCurrentStationNames();
            if (GetCurrentLineID() == -1)
            {
                return;
            }
            // Only entries tied to this line's stations are cleared before the copy.
            autoitemDst.ClearAllTimeInfoForThisLine(stnnames);

            for (int i = 0; i < stnnames.Count; i++)
            {
                AutomaticTimeItem _timeitem = autoitemSrc.GetAutomaticTimeItem(stnnames[i],stnnames);
                if (_timeitem != null)
                {
                    // First pass: each source entry is added with its end and start swapped,
                    // keeping its run time and a zero stop time.
                    autoitemDst.AddThisTrainItem(_timeitem.EndStnName, _timeitem.StartStnName, _timeitem.ReqTime, new TimeSpan(0L));
                }

            }
            // Second pass: after all reversed entries exist, each nonzero source stop time is
            // applied through SetStpTime, using the source entry's end station name.
            for (int i = 0; i < stnnames.Count; i++)
            {
                AutomaticTimeItem _timeitem = autoitemSrc.GetAutomaticTimeItem(stnnames[i], stnnames);
                if (_timeitem != null)
                {
                    if (_timeitem.StpTime != new TimeSpan(0L))
                    {
                        autoitemDst.SetStpTime(_timeitem.EndStnName, _timeitem.StpTime);
                    }
                }
            }
            if (bnew == true)
            {
                this.modAutoTrainInfo.AddThisTrainItem(this.IsDown(), autoitemDst);
            }
        }
        /// <summary>
        /// Collects the distinct row indices of the selected cells, in selection order.
        /// </summary>
        private List<int> GetSelectedRowNumbers()
        {
            List<int> retrows=new List<int>();
            for (int i = 0; i < dataGridView1.SelectedCells.Count; i++)
            {
                int rowindex = dataGridView1.SelectedCells[i].RowIndex;
                    if (retrows.Contains(rowindex) != true)
                    {
                        retrows.Add(rowindex);
                    }
            }
            return retrows;
        }
        /// <summary>
        /// Turns row indices into station names so that a selection can survive a grid rebuild;
        /// indices outside the current rows are skipped.
        /// </summary>
        private List<string> GetStationNames(List<int> rowNumbers)
        {
            List<string> stationnames = new List<string>();
            for (int i = 0; i < rowNumbers.Count; i++)
            {
                if (rowNumbers[i] >= 0 && rowNumbers[i] < dataGridView1.RowCount)
                {
                    stationnames.Add(dataGridView1[0, rowNumbers[i]].Value.ToString());
                }
            }
            return stationnames;
        }
        /// <summary>
        /// Selects the name cell of the first row that matches each name. RowCount serves as the
        /// "nothing matched" value; otherwise the grid scrolls to the row matched for the last name
        /// in the list.
        /// </summary>
        private void SelectTheseStations(List<string> stationNames)
        {
            dataGridView1.ClearSelection();
            int rownumber = dataGridView1.RowCount;
            for (int i = 0; i < stationNames.Count; i++)
            {
                string selectedname = stationNames[i];
                for (int j = 0; j < dataGridView1.RowCount; j++)
                {
                    if (dataGridView1[0, j].Value == null)
                    {
                        continue;
                    }
                    if (dataGridView1[0, j].Value.ToString() == selectedname)
                    {
                        dataGridView1[0, j].Selected = true;
                        rownumber = j;
                        break;
                    }
                }
            }

            if (rownumber != dataGridView1.RowCount)
            {
                dataGridView1.FirstDisplayedScrollingRowIndex = rownumber;
            }
        }
		public AutomaticTrainInfo GetModifiedAutoTrnInfo()
		{
			return modAutoTrainInfo;
		}

        /// <summary>
        /// Setting both combo boxes to index 0 assumes lineInfoList and traintypes each have at
        /// least one entry. Their handlers return early because m_bInitialized is still false.
        /// </summary>
        private void FormAutomaticTrainTrainSetting_Load(object sender, EventArgs e)
        {
            IntializeMessageInCurrentLanguage();
            InitializeGridViewContentsInCurrentLanguage();
            // コンボボックス初期化
            for (int i = 0; i < lineInfoList.Count; i++)
            {
                LineComboBox.Items.Add(lineInfoList[i].Name);
            }
            LineComboBox.SelectedIndex = 0;
            foreach (TrainTypeSetting traintype in traintypes)
            {
                TrainTypeComboBox.Items.Add(traintype.Type);
            }
            TrainTypeComboBox.SelectedIndex = 0;
            m_bInitialized = true;

            // Set after the flag, so changing the index from -1 to 0 runs
            // UpdownComboBox_SelectedIndexChanged, which builds the first grid.
            UpdownComboBox.SelectedIndex = 0;
        }

        private void PassageButton_Click(object sender, EventArgs e)
        {
            // The model is changed first. The selection is captured before UpdateGridView clears
            // the rows, and restored by name afterwards.
            SetPassage();
            List<int> currentselectedrows = GetSelectedRowNumbers();
            List<string> stationnames = GetStationNames(currentselectedrows);

            UpdateGridView();

            SelectTheseStations(stationnames);
        }

        private void TrainTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bInitialized == false)
            {
                return;
            }
            List<int> currentselectedrows = GetSelectedRowNumbers();
            List<string> stationnames = GetStationNames(currentselectedrows);

            UpdateGridView();

            SelectTheseStations(stationnames);
        }

        /// <summary>
        /// Reads the position from CurrentCell. Row 0 cannot hold a time, because no segment ends
        /// at the first station, so an edit there is blanked with an error.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.CurrentCell != null)
            {
                if (dataGridView1.CurrentCell.RowIndex == 0)
                {
                    MessageBox.Show("編集できません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    dataGridView1.CurrentCell.Value = "";
                    return;
                }
                if (dataGridView1.CurrentCell.ColumnIndex == 1 || dataGridView1.CurrentCell.ColumnIndex == 2)
                {
                    // A cell emptied by the user arrives as null and is passed on as "", which
                    // deletes the segment.
                    if (dataGridView1.CurrentCell.Value == null)
                    {
                        UpdateTime(TrainTypeComboBox.SelectedIndex, dataGridView1.CurrentCell.ColumnIndex, dataGridView1.CurrentCell.RowIndex, "");                    
                    }
                    else
                    {
                        UpdateTime(TrainTypeComboBox.SelectedIndex, dataGridView1.CurrentCell.ColumnIndex, dataGridView1.CurrentCell.RowIndex, dataGridView1.CurrentCell.Value.ToString());
                    }
                    UpdateTimeValues();
                }
            }

        }

        /// <summary>
        /// Rebuilding reverses the row order, so the selection is restored by station name, not by
        /// row index.
        /// </summary>
        private void UpdownComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bInitialized == false)
            {
                return;
            }
            List<int> currentselectedrows = GetSelectedRowNumbers();
            List<string> stationnames = GetStationNames(currentselectedrows);

            UpdateGridView();

            SelectTheseStations(stationnames);
        }

        private void CopyButton_Click(object sender, EventArgs e)
        {
            CopyTimeInfo();
            List<int> currentselectedrows = GetSelectedRowNumbers();
            List<string> stationnames = GetStationNames(currentselectedrows);

            UpdateGridView();

            SelectTheseStations(stationnames);
        }

        /// <summary>
        /// Unlike the other handlers this does not restore the selection, since the station set
        /// itself may change.
        /// </summary>
        private void LineComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bInitialized == true)
            {
                UpdateGridView();
            }
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            DeleteCurrentInfo();
            List<int> currentselectedrows = GetSelectedRowNumbers();
            List<string> stationnames = GetStationNames(currentselectedrows);

            UpdateGridView();

            SelectTheseStations(stationnames);
        }
    }

}
