/*
 * Shows one train's times against the station rows of the diagram grid and lets the user edit them
 * in place. The constructor keeps a snapshot of the train's timetables, while every edit and
 * passage change goes straight to the caller's train object, so the diagram picture box can be
 * redrawn after each change. The Back button and closing without OK both refill the train from
 * that snapshot. Station, arrival/departure and time text come from the grid contents object,
 * looked up by the train's position in its direction's list. GridValuesPerTrain holds per-row cell
 * text for one train, where an empty string and a missing row read back the same.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using FunctionLib;
using DiagramInfo;
using MultiLanguage;

namespace DiagramGrid
{
    public partial class FormTrainTimeConfirmation : Form
    {
        /// <summary>
        /// Snapshot of the train's timetables taken in the constructor; the restore source for Back
        /// and for closing without OK.
        /// </summary>
        TrainItem m_OldTrain;
        /// <summary>
        /// The caller's own train object, not a copy; OnChangeCellValue and SetPassageForThisRow
        /// modify it directly.
        /// </summary>
        TrainItem m_CurTrain;
        /// <summary>
        /// Text of the cell when editing began, set by CellBeginEdit; written back when the entered
        /// time is out of range.
        /// </summary>
        string m_strCurValue;
        DiagramGridContents_MyGridView m_DgGrdCntnts;
        PictureBox m_DiagramPictBox;     //Draw diagram
        CultureInfo m_Culture;
        DiagramInfoInterface dgInfoIntfc;
        FunctionLibInterface funcLibIntfc;
        MultiLanguageInterface m_MultiLanguage;

        public FormTrainTimeConfirmation()
        {
            InitializeComponent();
        }

        public FormTrainTimeConfirmation(TrainItem train,
                                         DiagramGridContents_MyGridView dgGrdCntnts,
                                         PictureBox diagramPictBox,
                                         DiagramInfoInterface dgInfoIntfc)
        {
            InitializeComponent();
            // The snapshot must be filled here, before the dialog shows, because every later edit
            // changes train itself.
            m_OldTrain = new TrainItem();
            m_OldTrain.CopyAllTimeTables(train);
            m_CurTrain = train;
            m_DgGrdCntnts = dgGrdCntnts;
            m_DiagramPictBox = diagramPictBox;
            // Captured once; every localized label and the arrival/departure comparisons use this
            // culture.
            m_Culture = CultureInfo.CurrentCulture;
            this.dgInfoIntfc = dgInfoIntfc;
            funcLibIntfc = new FunctionLibInterface();
            m_MultiLanguage = new MultiLanguageInterface();
        }

        /// <summary>
        /// Replaces designer texts with localized ones; the headers of columns 2 and 3 are not
        /// touched, since column 3 shows the train name set by InitializeGridView.
        /// </summary>
        void IntializeMessageInCurrentLanguage()
        {
            string strForm = m_MultiLanguage.Get_TrainTimeConfirmationDialogTitle(m_Culture);
            string strDistance = m_MultiLanguage.Get_Distance(m_Culture);
            string strStationName = m_MultiLanguage.Get_StationName(m_Culture);
            string strBackButton = m_MultiLanguage.Get_BackToOriginalButtonTextOnTrainTimeConfirmationDialog(m_Culture);
            string strPassageButton = m_MultiLanguage.Get_Passage(m_Culture);
            string strCancelButton = m_MultiLanguage.Get_Cancel(m_Culture);
            this.Text = strForm;
            dataGridView1.Columns[0].HeaderText = strDistance;
            dataGridView1.Columns[1].HeaderText = strStationName;
            BackButton.Text = strBackButton;
            PassageButton.Text = strPassageButton;
            _CancelButton.Text = strCancelButton;            
        }

        /// <summary>
        /// Returns the index of the current train within the list for its direction, matched by ID,
        /// or -1 when the argument is null or no ID matches; the search uses m_CurTrain's direction
        /// and ID, and trnItem is only checked for null.
        /// </summary>
        private int GetIDOfThisTrain(TrainItem trnItem)
        {
            if (trnItem == null )
            {
               return -1;
            }
            int nTrainID = -1;
            TrainInfo trnInfo = dgInfoIntfc.GetTrainInfo();
            bool bIsDown = m_CurTrain.IsDown;
            for (int i = 0; i < trnInfo.GetTrainCount(bIsDown ); i++)
             { 
              if( trnInfo.GetTrain(bIsDown , i).ID == m_CurTrain.ID )
               {
                  nTrainID = i;
                  break;                
               }
             }
            return nTrainID;
        }

        private void InitializeGridView()
        {
            dataGridView1.Rows.Clear();
            bool bResult = InitializeStations();
            if (bResult == false)
            {
                return ;
            }
            string strTrainName = m_CurTrain.GetCombinedTrainName();
            dataGridView1.Columns[3].HeaderText = strTrainName;
            // The list index is the key into the grid contents; when the train is not found the
            // times column stays empty.
            int nTrainID = GetIDOfThisTrain(m_CurTrain);
            if (nTrainID == -1)
            {
                return;
            }
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                GridValuesPerTrain valInTrain = m_DgGrdCntnts.GetThisGridValuesPerTrain(nTrainID);
                if (valInTrain != null)
                {
                    // Row i here matches row i of the grid contents, because InitializeStations
                    // sized the grid to the contents' row count.
                    dataGridView1.Rows[i].Cells[3].Value = valInTrain.GetThisCellValue(i);
                }
            }        
        }

        /// <summary>
        /// Fills the distance, station and arrival/departure columns from the grid contents;
        /// returns false only when there are no grid contents, leaving the grid empty.
        /// </summary>
        private bool InitializeStations()
        {
            if (m_DgGrdCntnts == null)
            { 
               return false;
            }
            dataGridView1.RowCount = m_DgGrdCntnts.GetGridRowCount(); 
            for (int i = 0 ;i < dataGridView1.RowCount ;i++)
            {
               // Rows with an empty station name continue the station above (OnChangeCellValue
               // reads the name from the previous row), so distance is shown only on the named
               // row.
               if (m_DgGrdCntnts.GetThisStationName(i) != "")
                {
                   dataGridView1.Rows[i].Cells[0].Value = m_DgGrdCntnts.GetThisDistanceInfo(i);
                }
               dataGridView1.Rows[i].Cells[1].Value = m_DgGrdCntnts.GetThisStationName(i);
               dataGridView1.Rows[i].Cells[2].Value = m_DgGrdCntnts.GetThisArrOrDepInfo(i);
             }
           return true;
         }

        /// <summary>
        /// Validates the typed time, applies it to the live train, then replaces the cell with the
        /// train's own formatted time.
        /// </summary>
        private void OnChangeCellValue(int nColumn, int nRow)
        {
           int nValue ;
           // Text that is not an integer fails here and the method does nothing, leaving the typed
           // text in the cell and the train unchanged.
           bool bResult = int.TryParse(dataGridView1.Rows[ nRow ].Cells[nColumn ].Value.ToString(), out nValue);
           if (bResult == true)
            {
              int[] TimeValue = funcLibIntfc.SplitTimeValue(nValue);
              // Hours must be 0–23 and minutes and seconds 0–59; a value that splits to 24, 0, 0
              // is rejected.
              if (TimeValue[0] < 0 || TimeValue[0] >= 24 || TimeValue[1] < 0 || TimeValue[1] >= 60 || 
                  TimeValue[2] < 0 || TimeValue[2] >= 60)
               {
                 string strMessage = m_MultiLanguage.Get_WrongTimeSettingFound(m_Culture);
                 string strCaption = m_MultiLanguage.Get_Error(m_Culture);
                 System.Windows.Forms.MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                 dataGridView1.Rows[ nRow ].Cells[ nColumn ].Value = m_strCurValue;
                 return;
               }

                string str = m_MultiLanguage.Get_DepartureInTimeTable(m_Culture);

                string strStation = dataGridView1.Rows[nRow].Cells[1].Value.ToString();
                // An unnamed row belongs to the station on the row above.
                if (strStation == "")
                {
                    strStation = dataGridView1.Rows[nRow - 1].Cells[1].Value.ToString();
                }
                // Decided by matching the row's arrival/departure text against the departure label
                // for m_Culture.
                bool bIsDpt = dataGridView1.Rows[nRow].Cells[2].Value.ToString() == str;
                List<string> strNames = dgInfoIntfc.GetAllStationNames();
                Dictionary<string, StationItem> stnDic = dgInfoIntfc.GetStationsDic();
                // The station name must be a key of the stations dictionary, otherwise the indexer
                // throws KeyNotFoundException.
                bool bStnArrival = stnDic[strStation].Arrival;
                bool bStnDeparture = stnDic[strStation].Departure;
                // True when the station has exactly one of its arrival and departure flags set:
                // arrival true and departure false gives true, both true or both false gives
                // false.
                bool bBothModified = ((bStnArrival == true && bStnDeparture == false) || (bStnArrival == false && bStnDeparture == true));
                // For a passing train the same entered time is written as both arrival and
                // departure.
                if (m_CurTrain.IsPassage(strStation) == true)
                {
                 //Calculate arrival time It doesn't care what is good or bad here. 
                    dgInfoIntfc.ExFuncLib.ModifyTime(bBothModified, m_CurTrain, strStation, true, 
                                                  TimeValue[0], TimeValue[1], TimeValue[2], strNames, stnDic);
                 //Calculate departure time.
                    dgInfoIntfc.ExFuncLib.ModifyTime(bBothModified, m_CurTrain, strStation, false,
                                   TimeValue[0], TimeValue[1], TimeValue[2], strNames, stnDic);           
                }
                else
                {
                    dgInfoIntfc.ExFuncLib.ModifyTime(bBothModified, m_CurTrain, strStation, bIsDpt, 
                                                     TimeValue[0], TimeValue[1], TimeValue[2], strNames, stnDic);           
                }

                // Re-reading the time from the train shows the value as stored and formatted by
                // the display settings, not the raw typed digits.
                string strNewTime = m_CurTrain.GetThisTime(strStation, bIsDpt, dgInfoIntfc.TSetting.OperationalStopType, 
                                                           dgInfoIntfc.TSetting.SecondDisplayType, dgInfoIntfc.GetStationsDic());//Get time value , 
                dataGridView1[nColumn, nRow].Value = strNewTime;
                m_DiagramPictBox.Refresh();         
                // Any applied change makes restoring worthwhile, so Back becomes available.
                BackButton.Enabled = true;

            } 
        }

        /// <summary>
        /// Passage can only be set while at least one selected cell lies in the times column;
        /// called on every selection change.
        /// </summary>
        private void UpdatePassageButton()
        {
            bool bSelectedCellInTimes = false;
            for (int i = 0; i < dataGridView1.SelectedCells.Count; i++)
            {
                DataGridViewCell cell = dataGridView1.SelectedCells[i];
                if (cell.ColumnIndex == 3)//This means Time columns.
                {
                    bSelectedCellInTimes = true;
                    break;
                }
            }
            PassageButton.Enabled = bSelectedCellInTimes;
        }

        /// <summary>
        /// For each selected times cell, marks its station as passage on the train and appends the
        /// row to selectedRowIDArray, which stays null when no times cell is selected; Back is
        /// enabled in either case.
        /// </summary>
        private void SetPassage(ref int[] selectedRowIDArray)
        {
            for (int i = 0; i < dataGridView1.SelectedCells.Count; i++)
            {
                DataGridViewCell cell = dataGridView1.SelectedCells[i];
                if (cell.ColumnIndex == 3)//This means Time columns.
                {
                    SetPassageForThisRow(cell.RowIndex);
                    if (selectedRowIDArray == null)
                    {
                        selectedRowIDArray = new int[1];
                    }
                    else
                    {
                        // Grows the array by one slot per row: selecting rows 4 and 5 gives [4],
                        // then [4, 5], in SelectedCells order.
                        Array.Resize(ref selectedRowIDArray, selectedRowIDArray.Length + 1);
                    }
                    selectedRowIDArray[selectedRowIDArray.Length - 1] = cell.RowIndex;
                }
            }
            BackButton.Enabled = true;
        }

        private void SetPassageForThisRow(int nRow)
        {
            string strStation = dataGridView1.Rows[nRow].Cells[1].Value.ToString();
            if (strStation == "")
            {
                strStation = dataGridView1.Rows[nRow - 1].Cells[1].Value.ToString();
            }

            // A station without a timetable entry gets one at 0:00:00 so the passage flag has an
            // entry to be set on.
            if (m_CurTrain.FindThisTimeTableItem(strStation) == false)//This means there is no time setting at the selected station.
            {
                m_CurTrain.AddThisTimeTableItem(strStation, 0, 0, 0);       
            }

            m_CurTrain.SetPassage(strStation);
        }

        /// <summary>
        /// Puts the passage graphic in the times column of nRow and of the other row of the same
        /// station; returns false only for a row outside the grid.
        /// </summary>
        private bool WritePassageSignToThisRow(int nRow)
        {
            if (nRow < 0 || nRow >= dataGridView1.RowCount)
            {
                return false;
            }
            string strDeparture = m_MultiLanguage.Get_DepartureInTimeTable(m_Culture);
            string strArrival = m_MultiLanguage.Get_ArrivalInTimeTable(m_Culture);
            string strStation = "";
            if (dataGridView1[1, nRow].Value != null)
            {
              strStation = dataGridView1[1, nRow].Value.ToString();
            }
            string strDorA = dataGridView1[2, nRow].Value.ToString();
            // An unnamed departure row is the second row of the station above, so that row is
            // marked too.
            if (strStation == "" && strDorA == strDeparture && nRow >= 1)//This is the case that H or K is set. Set another part to Passage, if it is the row above current row.
            {
               dataGridView1[ 3, nRow - 1].Value = FixedValues.DIAGRAMGRID_PASSAGE_GRAPHIC; 
            }
            else if (strStation != "" && strDorA == strArrival  && nRow < dataGridView1.RowCount - 1)//This is the case that P is set. Set Passage to the next row.
            {
               //Check whether the station name on the next row is vacant or not.
               string strNextStation = "";
               if (dataGridView1[1, nRow + 1].Value != null)
               {
                 strNextStation = dataGridView1[1, nRow + 1].Value.ToString();
               }
               string strNextDorA = dataGridView1[2, nRow + 1].Value.ToString();
               // Only a following unnamed departure row belongs to this station; a following named
               // row is another station and is left alone.
               if (strNextStation == "" && strNextDorA == strDeparture)
               {
                 dataGridView1[3, nRow + 1].Value = FixedValues.DIAGRAMGRID_PASSAGE_GRAPHIC;
               }
            }
            dataGridView1[ 3, nRow ].Value = FixedValues.DIAGRAMGRID_PASSAGE_GRAPHIC;
            return true;
        }

        private void FormTrainTimeConfirmation_Load(object sender, EventArgs e)
        {
            InitializeGridView();
            IntializeMessageInCurrentLanguage();
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only times-column edits reach here, because CellBeginEdit cancels every other
            // column.
            OnChangeCellValue(e.ColumnIndex, e.RowIndex);
        }

        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The current value is still recorded when the edit is cancelled; it is only used for
            // the times column.
            e.Cancel = e.ColumnIndex != 3;//Only Time columns are edited.
            var currentValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            if (currentValue != null)
            {
                m_strCurValue = currentValue.ToString();
            }
            else
            { 
                // A null cell is remembered as an empty string so a rejected entry clears the cell
                // again.
                m_strCurValue = "";
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            //Closed without OK (Cancel button or the window's close box): back to the original times.
            if (DialogResult != DialogResult.OK)
            {
                // Only the timetables are replaced; the train object remains the caller's, so the
                // caller sees the original times again.
                m_CurTrain.ClearAllTimeTables();
                m_CurTrain.CopyAllTimeTables(m_OldTrain);
                m_DiagramPictBox.Refresh();
            }
        }

        /// <summary>
        /// Restores the snapshot and refills the times column from the grid contents text, not from
        /// the restored train; the snapshot is kept, so Back can be used again after further edits.
        /// </summary>
        private void BackButton_Click(object sender, EventArgs e)
        {
            m_CurTrain.ClearAllTimeTables();
            m_CurTrain.CopyAllTimeTables(m_OldTrain);
            int nTrainID = GetIDOfThisTrain(m_CurTrain);
            if (nTrainID == -1)
            {
                return;
            }
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                GridValuesPerTrain valInTrain = m_DgGrdCntnts.GetThisGridValuesPerTrain(nTrainID);
                if (valInTrain != null)
                {
                    dataGridView1.Rows[i].Cells[3].Value = valInTrain.GetThisCellValue(i);
                }
            }
            m_DiagramPictBox.Refresh();         
            // Disabled until the next edit or passage change enables it again.
            BackButton.Enabled = false;
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            UpdatePassageButton();
        }

        /// <summary>
        /// Marks the train first, then draws the passage graphic on the collected rows; with no
        /// times cell selected nothing changes and the diagram is not redrawn.
        /// </summary>
        private void PassageButton_Click(object sender, EventArgs e)
        {
            int[] selectedRowIDArray = null;
            SetPassage(ref selectedRowIDArray);
            if (selectedRowIDArray == null)
            {
                return;
            }
            for (int i = 0; i < selectedRowIDArray.Length; i++)
            {
                WritePassageSignToThisRow(selectedRowIDArray[i]);
            }

            m_DiagramPictBox.Refresh();
        }
    }

    /// <summary>
    /// Cell text of one train keyed by grid row, with a header string.
    /// </summary>
    public class GridValuesPerTrain
    {
        string m_strHeader;
        Dictionary<int, string> m_CellValueDic;

        public GridValuesPerTrain()
        {
            m_strHeader = "";
            m_CellValueDic = new Dictionary<int, string>();           
        }

        public string Header
        {
            get { return m_strHeader; }
            set { m_strHeader = value; }
        }

        /// <summary>
        /// Adds the row or overwrites an existing entry, so each row keeps at most one value.
        /// </summary>
        private void AddThisCellValue(int nRow, string strValue)
        {
            if (m_CellValueDic.ContainsKey(nRow) == false)
            {
                m_CellValueDic.Add(nRow, strValue);
            }
            else
            {
                m_CellValueDic[nRow] = strValue;
            }
        }

        private void ClearThisCellValue(int nRow)
        {
            if (m_CellValueDic.ContainsKey(nRow) == true)
            {
                m_CellValueDic.Remove(nRow);
            }
        }

        /// <summary>
        /// An empty string removes the row: ApplyCellValue(3, "12") then ApplyCellValue(3, "")
        /// leaves no entry for row 3.
        /// </summary>
        public void ApplyCellValue(int nRow, string strValue)
        {
            if (strValue != "")
            {
                AddThisCellValue(nRow, strValue);
            }
            else
            {
                ClearThisCellValue(nRow);
            }  
        }

        /// <summary>
        /// Rows never set or cleared read back as an empty string.
        /// </summary>
        public string GetThisCellValue(int nRow)
        {
            if (m_CellValueDic.ContainsKey(nRow) == true)
            {
                return m_CellValueDic[nRow];
            }
            return "";
        }
    }
}
