/*
 * Keeps two timetable grids, one for each train direction, in step with the diagram data. Each
 * direction pairs a grid control with a contents object that turns diagram data into station rows,
 * border flags and per-train cell strings. Grid layout has one title row and three fixed columns
 * (distance, station name, arrival/departure marker), so train t lives in grid column t + 3 and
 * station row r in grid row r + 1. Initialize sets up the fixed headers, and OnUpdateGridViews
 * rebuilds everything. Command handlers usually read the selection, let the data side change
 * trains, refresh the contents, and then rewrite only the affected columns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DiagramGrid
{
    /// <summary>
    /// Most methods take bIsDown and pick the matching grid and contents object from the paired
    /// fields, so they act on one direction. Methods that receive a TrainItem choose the pair by
    /// its IsDown flag instead.
    /// </summary>
    public class DiagramGrid_MyGridView
    {
        /// <summary>
        /// Grid controls come from the caller. The constructor dereferences both, so neither may be
        /// null there, even though InitializeInternalParameters checks them for null.
        /// </summary>
        private MyDataGridView.MyDataGridView m_MyGridViewDown;
        private MyDataGridView.MyDataGridView m_MyGridViewUp;

        /// <summary>
        /// Contents objects created and owned here, one per direction. The grid is filled from the
        /// station info, border flags and per-train strings they hold.
        /// </summary>
        private DiagramGridContents_MyGridView m_DgGrdCntntsDown;
        private DiagramGridContents_MyGridView m_DgGrdCntntsUp;

        /// <summary>
        /// Source of culture-dependent texts: the column titles, the departure marker compared in
        /// GetThisCellInfo, and most message box texts.
        /// </summary>
        private MultiLanguage.MultiLanguageInterface m_MultiLanguage;

        /// <summary>
        /// One title row above the station rows and three header columns left of the train columns.
        /// Every index conversion in this class adds or subtracts these two values, and they are
        /// also written into the controls' FixedRowCount and FixedColCount.
        /// </summary>
        private const int cnRowHeaderSize = 1;
        private const int cnColumnHeaderSize = 3;


        // Constructors

        public DiagramGrid_MyGridView(MyDataGridView.MyDataGridView myGridViewDown, MyDataGridView.MyDataGridView myGridViewUp)
        {
            this.m_MyGridViewDown = myGridViewDown;
            this.m_MyGridViewUp = myGridViewUp;

            // New, empty contents objects; they receive data only when UpdateGridView or a command
            // handler runs.
            this.m_DgGrdCntntsDown = new DiagramGridContents_MyGridView();
            this.m_DgGrdCntntsUp = new DiagramGridContents_MyGridView();
            
            // Only the fixed header counts are set here. Row and column counts, titles and widths
            // come later from Initialize and OnUpdateGridViews.
            this.m_MyGridViewDown.FixedColCount = cnColumnHeaderSize;
            this.m_MyGridViewDown.FixedRowCount = cnRowHeaderSize;

            this.m_MyGridViewUp.FixedColCount = cnColumnHeaderSize;
            this.m_MyGridViewUp.FixedRowCount = cnRowHeaderSize;

            this.m_MultiLanguage = new MultiLanguage.MultiLanguageInterface();
        }


        // Private Methods

        private void UpdateGridView(bool bIsDown, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            // The contents object and the grid are chosen by the same flag, so a call always pairs
            // a direction's contents with that direction's grid.
            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            // Contents are recomputed first because the row count below, the header values, the
            // train values and the borders are all read from them.
            dgGrdCntnts.UpdateGridValues(bIsDown, dgInfoIntfc);

            // Example: 20 station rows and 5 trains give RowCount 21 and ColCount 8. The column
            // count comes from the train data, while InitializeTrainValues loops over the
            // contents' own train column count.
            myGridView.RowCount = dgGrdCntnts.GetGridRowCount() + cnRowHeaderSize;
            myGridView.ColCount = dgInfoIntfc.GetTrainInfo().GetTrainCount(bIsDown) + cnColumnHeaderSize;

            this.InitializeStationHeaderValues(bIsDown);
            this.SpecifyStationHeaderAsReadOnly(bIsDown);
            // InitializeThisTrainValue loops up to the grid's RowCount, so RowCount has to be set
            // before train values are written.
            this.InitializeTrainValues(bIsDown);
            this.InitializeBorders(bIsDown);
            
            // Layout and size info are recomputed after every value and border is in place, so the
            // control measures the final contents.
            myGridView.InitializeColumnAndRowInfo();
            myGridView.InitializeControlSizeInfo();
        }


        /// <summary>
        /// Prepares the fixed parts of one grid: header column widths, the two title cells in row
        /// 0, layout info and read-only header cells. It returns early when that direction's grid
        /// is null, which also protects SpecifyStationHeaderAsReadOnly, since that method has no
        /// null check of its own.
        /// </summary>
        private void InitializeInternalParameters(bool bIsDown)
        {
            if (bIsDown == true && this.m_MyGridViewDown == null)
            {
                return;
            }
            if (bIsDown == false && this.m_MyGridViewUp == null)
            {
                return;
            }

            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            this.InitializeHeaderColumnWidths(myGridView);
            this.InitializeColumnTitlesOnThisGridView(myGridView);
            myGridView.InitializeColumnAndRowInfo();
            this.SpecifyStationHeaderAsReadOnly(bIsDown);
        }


        /// <summary>
        /// Widths handed to the control for the three header columns: 55 for distance, 150 for
        /// station name and 20 for the arrival/departure marker. A null grid is ignored.
        /// </summary>
        private void InitializeHeaderColumnWidths(MyDataGridView.MyDataGridView gridView)
        {
            if (gridView == null)
            {
                return;
            }

            gridView.SetSpecialColWidth(0, 55);
            gridView.SetSpecialColWidth(1, 150);
            gridView.SetSpecialColWidth(2, 20);
        }


        /// <summary>
        /// Writes the localized titles into row 0 of the distance and station-name columns; the
        /// marker column's title cell is not written. SetCellValue takes the column first and the
        /// row second.
        /// </summary>
        private void InitializeColumnTitlesOnThisGridView(MyDataGridView.MyDataGridView gridView)
        {
            if (gridView == null)
            {
                return;
            }

            string strDistance = this.m_MultiLanguage.Get_Distance(System.Globalization.CultureInfo.CurrentCulture);
            string strStation = this.m_MultiLanguage.Get_StationName(System.Globalization.CultureInfo.CurrentCulture);
            
            gridView.SetCellValue(0, 0, strDistance);
            gridView.SetCellValue(1, 0, strStation);
        }


        private void InitializeStationHeaderValues(bool bIsDown)
        {
            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            // Fills the three header columns for every station row. A row whose station name is
            // empty also gets an empty distance, so only named rows show a distance.
            for (int i = 0; i < dgGrdCntnts.GetGridRowCount(); i++)
            {
                string strStnName = dgGrdCntnts.GetThisStationName(i);
                if (strStnName != "")
                {
                    float fDistance = dgGrdCntnts.GetThisDistanceInfo(i);
                    // F1 keeps one decimal and uses the current culture's separator; for example,
                    // 12.34 becomes "12.3".
                    myGridView.SetCellValue(0, i + cnRowHeaderSize, fDistance.ToString("F1"));
                }
                else
                {
                    myGridView.SetCellValue(0, i + cnRowHeaderSize, "");
                }
                myGridView.SetCellValue(1, i + cnRowHeaderSize, strStnName);

                // The marker column is written for every row, including rows without a station
                // name.
                string strArrOrDep = dgGrdCntnts.GetThisArrOrDepInfo(i);
                myGridView.SetCellValue(2, i + cnRowHeaderSize, strArrOrDep);
            }
        }


        private void InitializeBorders(bool bIsDown)
        {
            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            // For each station row, column -1 is passed with the arrival/departure border flag.
            // The distance and station-name columns are then given the full bottom-border flag.
            // Train columns get their borders separately through ApplyBorderTypeForThisColumn.
            for (int i = 0; i < dgGrdCntnts.GetGridRowCount(); i++)
            {
                bool bDoDrawAllBottomBorder = dgGrdCntnts.GetDoDrawBottomBorderInfo(i);
                bool bDoDrawArrOrDepBottomBorder = dgGrdCntnts.GetDoDrawArrOrDepBottomBorderInfo(i);

                myGridView.SetSpecialCellBorderDrawingType(-1, i + cnRowHeaderSize, bDoDrawArrOrDepBottomBorder, true);

                myGridView.SetSpecialCellBorderDrawingType(0, i + cnRowHeaderSize, bDoDrawAllBottomBorder, true);
                myGridView.SetSpecialCellBorderDrawingType(1, i + cnRowHeaderSize, bDoDrawAllBottomBorder, true);
            }
        }


        /// <summary>
        /// Marks the three header columns read-only by passing row -1. The grid is used without a
        /// null check.
        /// </summary>
        private void SpecifyStationHeaderAsReadOnly(bool bIsDown)
        {
            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            myGridView.SetSpecialCellReadOnly(0, -1, true);
            myGridView.SetSpecialCellReadOnly(1, -1, true);
            myGridView.SetSpecialCellReadOnly(2, -1, true);
        }


        /// <summary>
        /// Loops over the contents' train column count rather than the grid's ColCount, so only
        /// trains the contents object holds values for are written.
        /// </summary>
        private void InitializeTrainValues(bool bIsDown)
        {
            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            for (int i = 0; i < dgGrdCntnts.GetTrainColumnCount(); i++)
            {
                InitializeThisTrainValue(bIsDown, i);
            }
        }


        /// <summary>
        /// Rewrites one whole train column from the contents object: the header text goes into row
        /// 0, and grid row i gets contents row i - 1. Example: train 2 in a grid with RowCount 21
        /// writes column 5, rows 1 to 20, from contents rows 0 to 19. Nothing is written when the
        /// contents have no values for that index. This method does not recompute the contents, so
        /// callers that changed a train call UpdateThisTrainTime first.
        /// </summary>
        private void InitializeThisTrainValue(bool bIsDown, int nTrainID)
        {
            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            GridValuesPerTrain grdValPerTrn = dgGrdCntnts.GetThisGridValuesPerTrain(nTrainID);

            if (grdValPerTrn == null)
            {
                return;
            }

            myGridView.SetCellValue(nTrainID + cnColumnHeaderSize, 0, grdValPerTrn.Header);

            // Starts at row 1 because the train header has already gone into row 0 above.
            for (int i = 1; i < myGridView.RowCount; i++)
            {
                int nIndex = i - cnRowHeaderSize;
                string strValue = grdValPerTrn.GetThisCellValue(nIndex);
                myGridView.SetCellValue(nTrainID + cnColumnHeaderSize, i, strValue);
            }
        }


        /// <summary>
        /// Decides whether a time is shown for a train at a station, then has the train item format
        /// it using the timetable's stop-type and seconds settings. It returns an empty string for
        /// null arguments, for stations with no timetable entry for the train, and for the
        /// suppressed cases below.
        /// </summary>
        private string GetThisTime(DiagramInfo.TrainItem item, string strStnName, bool bIsDpt, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (item == null || dgInfoIntfc == null)
            {
                return "";
            }

            bool bIsValid = false;

            Dictionary<string, DiagramInfo.StationItem> stationDic = dgInfoIntfc.GetStationsDic();

            if (item.FindThisTimeTableItem(strStnName))
            {
                // Filtering applies only to stations flagged for both arrival and departure; at
                // any other station the time is shown whenever the train has an entry there.
                if (stationDic[strStnName].Arrival && stationDic[strStnName].Departure)
                {
                    // A train that both starts and ends here, with neither ToOther flag set, shows
                    // both times. Otherwise, a train ending here without ToOther_End hides its
                    // departure, a train starting here without ToOther_Begin hides its arrival,
                    // and every remaining case shows the time.
                    if (!item.ToOther_Begin && !item.ToOther_End && item.IsFirstStation(strStnName) && item.IsLastStation(strStnName))
                    {
                        bIsValid = true;
                    }
                    else if (!item.ToOther_End && item.IsLastStation(strStnName) && bIsDpt)
                    {
                        bIsValid = false;
                    }
                    else if (!item.ToOther_Begin && item.IsFirstStation(strStnName) && !bIsDpt)
                    {
                        bIsValid = false;
                    }
                    else
                    {
                        bIsValid = true;
                    }
                }
                else
                {
                    bIsValid = true;
                }
            }

            if (bIsValid)
            {
                return item.GetThisTime(strStnName, bIsDpt, dgInfoIntfc.TSetting.OperationalStopType, dgInfoIntfc.TSetting.SecondDisplayType, stationDic);
            }

            return "";
        }


        /// <summary>
        /// Converts the control's current cell column into a train index by subtracting the three
        /// header columns. For example, column 7 gives train 4.
        /// </summary>
        private int GetSelectedTrainID(bool bIsDown)
        {
            MyDataGridView.MyDataGridView gridView;
            if (bIsDown)
            {
                gridView = this.m_MyGridViewDown;
            }
            else
            {
                gridView = this.m_MyGridViewUp;
            }

            int nSelectedCol = -1;
            int nSelectedRow = -1;

            gridView.GetCurrentCellIndex(ref nSelectedCol, ref nSelectedRow);
            
            int nTrainID = nSelectedCol - cnColumnHeaderSize;
            if (nTrainID < 0)
            {
                // ヘッダ列のセルを選択している場合は 0 列にいっているものとして取り扱う
                nTrainID = 0;
            }

            return nTrainID;
        }


        /// <summary>
        /// Appends the last train of this direction, as held by the train data, to the end of the
        /// grid. The steps are: the contents object adds the train, the grid gains a column, the
        /// new column is filled and bordered, the layout is rebuilt, and the selection moves to the
        /// new column on the row of the top-right selected cell.
        /// </summary>
        private void AddTain(bool bIsDown, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null)
            {
                return;
            }

            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }
            
            // The last index in the train data is taken as the added train; for example, 8 trains
            // give index 7.
            int nAddedColumnIndex = dgInfoIntfc.GetTrainInfo().GetTrainCount(bIsDown) - 1;


            DiagramInfo.TrainItem trainItem = dgInfoIntfc.GetTrainInfo().GetTrain(bIsDown, nAddedColumnIndex);
            
            if (trainItem == null)
            {
                return;
            }

            // ColCount is raised right after the contents grow, so the new column exists before it
            // is written and bordered.
            dgGrdCntnts.AddTrain(trainItem);
            myGridView.ColCount++;

            // The column index comes from the contents' own count after AddTrain, so it matches
            // the slot where the new values were stored.
            int nTrainID = dgGrdCntnts.GetTrainColumnCount() - 1;
            GridValuesPerTrain grdValPerTrn = dgGrdCntnts.GetThisGridValuesPerTrain(nTrainID);

            if (grdValPerTrn == null)
            {
                return;
            }

            this.InitializeThisTrainValue(bIsDown, nTrainID);

            this.ApplyBorderTypeForThisColumn(bIsDown, nTrainID + cnColumnHeaderSize);

            myGridView.InitializeColumnAndRowInfo();
            myGridView.InitializeControlSizeInfo();

            // 選択セルを新しい列にして画面を更新する
            int nCol = -1;
            int nRow = -1;
            // With no selection the method stops here, leaving the new column filled but the old
            // selection in place and no Refresh called.
            if (this.GetTopRightSelectedCellIndices(bIsDown, ref nCol, ref nRow) == false)
            {
                return;
            }

            myGridView.DeselectAllCells();
            myGridView.SelectThisCell(nTrainID + cnColumnHeaderSize, nRow);
            // The row given to the scroll adjustment is moved three further down when at least
            // three rows remain below, while the selected cell stays on its own row. Example:
            // RowCount 30 and row 10 scroll to row 13, whereas row 28 is used as is.
            if (nRow < myGridView.RowCount - cnColumnHeaderSize)
            {
                nRow += cnColumnHeaderSize;
            }
            myGridView.AdjustCurrentLeftOrTopCellToThisCell(nTrainID + cnColumnHeaderSize, nRow);

            // The horizontal scroll bar is synced with the moved view origin before the repaint.
            myGridView.UpdateHorizontalScrollBarLocation();

            myGridView.Refresh();
        }


        /// <summary>
        /// Selects a train by two cells in its column: the header in row 0 and one station row,
        /// after clearing any earlier selection. Down trains use the row of their start station and
        /// up trains the row of their end station, each shifted by one for the title row. The view
        /// then scrolls to the station cell.
        /// </summary>
        private void SelectThisTrain(bool bIsDown, int nTrainID, string strStartStnName, string strEndStnName)
        {
            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            int nRowID = -1;
            if (bIsDown)
            {
                nRowID = dgGrdCntnts.GetRowIndexFromThisStationName(strStartStnName) + cnRowHeaderSize;
            }
            else
            {
                nRowID = dgGrdCntnts.GetRowIndexFromThisStationName(strEndStnName) + cnRowHeaderSize;
            }

            if (nRowID == -1)
            {
                nRowID = 0;
            }

            // The train index is turned into a grid column here, so callers pass train indices and
            // not columns.
            int nColIdx = nTrainID + cnColumnHeaderSize;

            myGridView.DeselectAllCells();
            myGridView.SelectThisCell(nColIdx, 0);
            myGridView.SelectThisCell(nColIdx, nRowID);

            myGridView.AdjustCurrentLeftOrTopCellToThisCell(nColIdx, nRowID);
        }


        /// <summary>
        /// Applies each station row's arrival/departure border flag to one train column, from row 1
        /// downward. Columns outside 0 to ColCount - 1 are ignored, so ColCount has to be raised
        /// before this is called for a new column.
        /// </summary>
        private void ApplyBorderTypeForThisColumn(bool bIsDown, int nCol)
        {
            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            if (nCol < 0 || nCol >= myGridView.ColCount)
            {
                return;
            }

            for (int i = 0; i < dgGrdCntnts.GetGridRowCount(); i++)
            {
                bool bDoDrawAllBottomBorder = dgGrdCntnts.GetDoDrawBottomBorderInfo(i);
                bool bDoDrawArrOrDepBottomBorder = dgGrdCntnts.GetDoDrawArrOrDepBottomBorderInfo(i);

                myGridView.SetSpecialCellBorderDrawingType(nCol, i + cnRowHeaderSize, bDoDrawArrOrDepBottomBorder, true);
            }
        }


        /// <summary>
        /// Brings a train that the data side placed at selected index + 1 into the grid. Every
        /// column from the inserted index to the last train is refilled and rebordered, because the
        /// insertion shifted later trains one column right. Example: with train 3 selected and 10
        /// trains after insertion, trains 4 to 9 (grid columns 7 to 12) are rewritten.
        /// </summary>
        private void InsertTrain(bool bIsDown, int nSelectedTrainID, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null)
            {
                return;
            }

            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            // Insert は現在選択しているトレインの 右 に 1 つだけ
            int nInsertedTrainID = nSelectedTrainID + 1;
            
            DiagramInfo.TrainItem newTrainItem = dgInfoIntfc.GetTrainInfo().GetTrain(bIsDown, nInsertedTrainID);

            // If the train data has no train at that index, nothing in the contents or grid is
            // changed.
            if (newTrainItem == null)
            {
                return;
            }

            dgGrdCntnts.InsertTrain(newTrainItem, nInsertedTrainID);
            // The grid gains its column right after the contents insert, so later column writes
            // and border calls fall inside the grid.
            myGridView.ColCount++;

            GridValuesPerTrain grdValPerTrn = dgGrdCntnts.GetThisGridValuesPerTrain(nInsertedTrainID);
            
            if (grdValPerTrn == null)
            {
                return;
            }

            myGridView.SetCellValue(nInsertedTrainID + cnColumnHeaderSize, 0, grdValPerTrn.Header);

            // 挿入した場所より右のセルを更新して値を入れ直す & 枠線を引き直す
            for (int i = nInsertedTrainID; i < dgInfoIntfc.GetTrainInfo().GetTrainCount(bIsDown); i++)
            {
                this.InitializeThisTrainValue(bIsDown, i);
                this.ApplyBorderTypeForThisColumn(bIsDown, i + cnColumnHeaderSize);
            }

            myGridView.InitializeColumnAndRowInfo();
            myGridView.InitializeControlSizeInfo();

            // 選択セルを新しい列にして画面を更新する
            int nCol = -1;
            int nRow = -1;
            // As in AddTain, the new selection keeps the row of the top-right selected cell; with
            // no selection the method ends before reselecting or refreshing.
            if (this.GetTopRightSelectedCellIndices(bIsDown, ref nCol, ref nRow) == false)
            {
                return;
            }

            myGridView.DeselectAllCells();
            myGridView.SelectThisCell(nInsertedTrainID + cnColumnHeaderSize, nRow);
            if (nRow < myGridView.RowCount - cnColumnHeaderSize)
            {
                nRow += cnColumnHeaderSize;
            }
            myGridView.AdjustCurrentLeftOrTopCellToThisCell(nInsertedTrainID + cnColumnHeaderSize, nRow);

            myGridView.UpdateHorizontalScrollBarLocation();

            myGridView.Refresh();
        }


        /// <summary>
        /// Collects the train indices of columns that hold any selected cell below the title row.
        /// Columns are scanned left to right and the inner loop stops at the first hit, so the
        /// result is ascending and each train appears once. A selection made only in row 0 or in
        /// the header columns is not counted. The method returns null rather than an empty array
        /// when nothing qualifies. Example: selections in columns 4 and 6 give [1, 3].
        /// </summary>
        private int[] GetSelectedTrainIDArray(bool bIsDown)
        {
            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            int[] trainIDArray = null;

            for (int i = cnColumnHeaderSize; i < myGridView.ColCount; i++)
            {
                for (int j = cnRowHeaderSize; j < myGridView.RowCount; j++)
                {
                    if (myGridView.IsThisCellSelected(i, j))
                    {
                        if (trainIDArray == null)
                        {
                            trainIDArray = new int[1];
                        }
                        else
                        {
                            Array.Resize<int>(ref trainIDArray, trainIDArray.Length + 1);
                        }

                        trainIDArray[trainIDArray.Length - 1] = i - cnColumnHeaderSize;
                        break;
                    }
                }
            }

            return trainIDArray;
        }


        /// <summary>
        /// Finds the leftmost column with any selected cell and, within it, the lowest selected
        /// row. The scan covers header rows and columns too. It returns false and leaves the ref
        /// values untouched when nothing is selected; OnLeftKeyDown moves from this cell.
        /// </summary>
        private bool GetBottomLeftSelectedCellIndices(bool bIsDown, ref int nSelectedCol, ref int nSelectedRow)
        {
            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            bool bResult = false;

            for (int i = 0; i < myGridView.ColCount; i++)
            {
                for (int j = myGridView.RowCount - 1; j >= 0; j--)
                {
                    if (myGridView.IsThisCellSelected(i, j))
                    {
                        bResult = true;
                        nSelectedCol = i;
                        nSelectedRow = j;
                        return bResult;
                    }
                }
            }

            return bResult;
        }


        /// <summary>
        /// Scans from the right: the rightmost column with a selection and its lowest selected row.
        /// OnRightKeyDown and OnDownKeyDown move from this cell.
        /// </summary>
        private bool GetBottomRightSelectedCellIndices(bool bIsDown, ref int nSelectedCol, ref int nSelectedRow)
        {
            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            bool bResult = false;

            for (int i = myGridView.ColCount - 1; i >= 0; i--)
            {
                for (int j = myGridView.RowCount - 1; j >= 0; j--)
                {
                    if (myGridView.IsThisCellSelected(i, j))
                    {
                        bResult = true;
                        nSelectedCol = i;
                        nSelectedRow = j;
                        return bResult;
                    }
                }
            }

            return bResult;
        }


        /// <summary>
        /// Finds the rightmost selected column and its topmost selected row. OnUpKeyDown moves from
        /// this cell, and AddTain and InsertTrain reuse its row for the new column.
        /// </summary>
        private bool GetTopRightSelectedCellIndices(bool bIsDown, ref int nSelectedCol, ref int nSelectedRow)
        {
            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            bool bResult = false;

            for (int i = myGridView.ColCount - 1; i >= 0; i--)
            {
                for (int j = 0; j < myGridView.RowCount; j++)
                {
                    if (myGridView.IsThisCellSelected(i, j))
                    {
                        bResult = true;
                        nSelectedCol = i;
                        nSelectedRow = j;
                        return bResult;
                    }
                }
            }

            return bResult;
        }


        /// <summary>
        /// Builds one key per selected time cell, skipping the title row and header columns, in the
        /// form "trainIndex,stationName,marker". The data-side time commands receive these keys,
        /// and several handlers split them on commas to recover the train index. The station name
        /// is read from column 1 and the marker from column 2. The method returns null when no time
        /// cell is selected.
        /// </summary>
        private string[] GetSelectedTimeCellKeyStringArray(bool bIsDown)
        {
            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }
            
            string[] keyArray = null;

            for (int i = cnColumnHeaderSize; i < myGridView.ColCount; i++)
            {
                for (int j = cnRowHeaderSize; j < myGridView.RowCount; j++)
                {
                    if (myGridView.IsThisCellSelected(i, j))
                    {
                        string strStnName = myGridView.GetCellValue(cnRowHeaderSize, j);
                        // A row with an empty station name takes the name from the row above, as
                        // GetThisCellInfo also does; row 1 has no station row above it. Example: a
                        // selected cell in column 5, row 4, with row 4 blank and row 3 reading X,
                        // yields "2,X," followed by row 4's marker.
                        if (strStnName == "" && j >= cnRowHeaderSize + cnRowHeaderSize)
                        {
                            strStnName = myGridView.GetCellValue(cnRowHeaderSize, j - 1);
                        }

                        string arrOrDep = myGridView.GetCellValue(cnColumnHeaderSize - 1, j);

                        if (keyArray == null)
                        {
                            keyArray = new string[1];
                        }
                        else
                        {
                            Array.Resize<string>(ref keyArray, keyArray.Length + 1);
                        }

                        keyArray[keyArray.Length - 1] = (i - cnColumnHeaderSize).ToString() + "," + strStnName + "," + arrOrDep;
                    }
                }
            }

            return keyArray;
        }


        /// <summary>
        /// Replaces the selection with a single cell one column left of the leftmost selected cell,
        /// on the same row, clamped at column 0, so the header columns can be reached. Returns
        /// false without change when no cell is selected.
        /// </summary>
        private bool OnLeftKeyDown(bool bIsDown)
        {
            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            int nCol = -1;
            int nRow = -1;
            if (this.GetBottomLeftSelectedCellIndices(bIsDown, ref nCol, ref nRow) == false)
            {
                return false;
            }

            myGridView.DeselectAllCells();

            int nSelectedColIndex = nCol - 1;
            if (nSelectedColIndex < 0)
            {
                nSelectedColIndex = 0;
            }

            myGridView.SelectThisCell(nSelectedColIndex, nRow);
            myGridView.AdjustCurrentLeftOrTopCellToThisCell(nSelectedColIndex, nRow);

            myGridView.UpdateHorizontalScrollBarLocation();

            return true;
        }


        /// <summary>
        /// Moves one column right of the rightmost selected cell, clamped at the last column
        /// ColCount - 1, and keeps that cell's lowest selected row.
        /// </summary>
        private bool OnRightKeyDown(bool bIsDown)
        {
            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            int nCol = -1;
            int nRow = -1;
            if (this.GetBottomRightSelectedCellIndices(bIsDown, ref nCol, ref nRow) == false)
            {
                return false;
            }

            myGridView.DeselectAllCells();

            int nSelectedColIndex = nCol + 1;
            if (nSelectedColIndex > myGridView.ColCount - 1)
            {
                nSelectedColIndex = myGridView.ColCount - 1;
            }

            myGridView.SelectThisCell(nSelectedColIndex, nRow);
            myGridView.AdjustCurrentLeftOrTopCellToThisCell(nSelectedColIndex, nRow);

            myGridView.UpdateHorizontalScrollBarLocation();

            return true;
        }


        /// <summary>
        /// Moves one row up from the top-right selected cell. The clamp at cnRowHeaderSize - 1,
        /// which is row 0, lets the selection reach the train header row but not go above it.
        /// </summary>
        private bool OnUpKeyDown(bool bIsDown)
        {
            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            int nCol = -1;
            int nRow = -1;
            if (this.GetTopRightSelectedCellIndices(bIsDown, ref nCol, ref nRow) == false)
            {
                return false;
            }

            myGridView.DeselectAllCells();

            int nSelectedRowIndex = nRow - 1;
            if (nSelectedRowIndex < cnRowHeaderSize - 1)
            {
                nSelectedRowIndex = cnRowHeaderSize - 1;
            }

            myGridView.SelectThisCell(nCol, nSelectedRowIndex);
            myGridView.AdjustCurrentLeftOrTopCellToThisCell(nCol, nSelectedRowIndex);

            myGridView.UpdateVerticalScrollBarLocation();

            return true;
        }


        /// <summary>
        /// Moves one row down from the bottom-right selected cell and stops at the last row,
        /// RowCount - 1. Only the vertical scroll bar is resynced.
        /// </summary>
        private bool OnDownKeyDown(bool bIsDown)
        {
            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            int nCol = -1;
            int nRow = -1;
            if (this.GetBottomRightSelectedCellIndices(bIsDown, ref nCol, ref nRow) == false)
            {
                return false;
            }

            myGridView.DeselectAllCells();

            int nSelectedRowIndex = nRow + 1;
            if (nSelectedRowIndex > myGridView.RowCount - 1)
            {
                nSelectedRowIndex = myGridView.RowCount - 1;
            }

            myGridView.SelectThisCell(nCol, nSelectedRowIndex);
            myGridView.AdjustCurrentLeftOrTopCellToThisCell(nCol, nSelectedRowIndex);

            myGridView.UpdateVerticalScrollBarLocation();

            return true;
        }


        /// <summary>
        /// Refreshes the contents and grid columns of the trains in trainList, which may mix
        /// directions. Each direction's train data is scanned and each train is matched by ID
        /// against the list. A train whose ID appears nowhere in the data is ignored.
        /// </summary>
        private void InitializeTrainValuesInSpecifiedTrains(List<DiagramInfo.TrainItem> trainList, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (trainList == null || dgInfoIntfc == null)
            {
                return;
            }

            for (int i = 0; i < dgInfoIntfc.GetTrainInfo().GetTrainCount(true); i++)
            {
                DiagramInfo.TrainItem trnItem = dgInfoIntfc.GetTrainInfo().GetTrain(true, i);

                if (trnItem == null)
                {
                    continue;
                }

                bool bFound = false;
                foreach (DiagramInfo.TrainItem item in trainList)
                {
                    if (item.ID == trnItem.ID)
                    {
                        bFound = true;
                        break;
                    }
                }

                if (bFound)
                {
                    // The contents recompute the train before its column is rewritten. Null is
                    // passed as the third argument, as in every UpdateThisTrainTime call in this
                    // class.
                    this.m_DgGrdCntntsDown.UpdateThisTrainTime(true, i, null, dgInfoIntfc);
                    this.InitializeThisTrainValue(true, i);
                }
            }

            for (int i = 0; i < dgInfoIntfc.GetTrainInfo().GetTrainCount(false); i++)
            {
                DiagramInfo.TrainItem trnItem = dgInfoIntfc.GetTrainInfo().GetTrain(false, i);

                if (trnItem == null)
                {
                    continue;
                }

                bool bFound = false;
                foreach (DiagramInfo.TrainItem item in trainList)
                {
                    if (item.ID == trnItem.ID)
                    {
                        bFound = true;
                        break;
                    }
                }

                if (bFound)
                {
                    this.m_DgGrdCntntsUp.UpdateThisTrainTime(false, i, null, dgInfoIntfc);
                    this.InitializeThisTrainValue(false, i);
                }
            }
        }


        /// <summary>
        /// Returns the train's index within its own direction by matching IDs, or -1 when the train
        /// is absent or an argument is null. MergeTheseTrains uses it after the merge because the
        /// merged train's position is known only from the data at that point.
        /// </summary>
        private int GetIDOfThisTrain(DiagramInfo.TrainItem trnItem, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (trnItem == null || dgInfoIntfc == null)
            {
                return -1;
            }

            int nID = -1;

            DiagramInfo.TrainInfo trnInfo = dgInfoIntfc.GetTrainInfo();            
            bool bIsDown = trnItem.IsDown;            

            for (int i = 0; i < trnInfo.GetTrainCount(bIsDown); i++)
            {
                if (trnInfo.GetTrain(bIsDown, i).ID == trnItem.ID)
                {
                    nID = i;
                    break;
                }
            }

            return nID;
        }


        /// <summary>
        /// Splits a mixed list into new down and up lists by IsDown, keeping the original order.
        /// Lists passed in by the caller are replaced, not added to. Returns false only for a null
        /// input; an empty input gives two empty lists and true.
        /// </summary>
        private bool CreateUpAndDownTrainListFromMergedList(List<DiagramInfo.TrainItem> originalList, ref List<DiagramInfo.TrainItem> downTrainsList, ref List<DiagramInfo.TrainItem> upTrainsList)
        {
            if (originalList == null)
            {
                return false;
            }

            downTrainsList = new List<DiagramInfo.TrainItem>();
            upTrainsList = new List<DiagramInfo.TrainItem>();

            for (int i = 0; i < originalList.Count; i++)
            {
                if (originalList[i].IsDown)
                {
                    downTrainsList.Add(originalList[i]);
                }
                else
                {
                    upTrainsList.Add(originalList[i]);
                }
            }

            return true;
        }


        /// <summary>
        /// Turns trains of one direction into their ascending indices in the train data, taking the
        /// direction from the first train. Each index is inserted in order: the array grows by one,
        /// the first larger element is found, later elements shift right, and the index goes in
        /// that gap. Example: indices found in the order 5, 2, 7 give [5], then [2, 5], then [2, 5,
        /// 7]. Trains whose ID is not found are skipped, and the result is false for null or empty
        /// input or when none is found.
        /// </summary>
        private bool GetTrainIDArrayFromTrainList(List<DiagramInfo.TrainItem> trains, DiagramInfo.DiagramInfoInterface dgInfoIntfc, ref int[] trainIDArray)
        {
            if (trains == null || dgInfoIntfc == null)
            {
                return false;
            }

            if (trains.Count == 0)
            {
                return false;
            }

            bool bIsDown = trains[0].IsDown;
            DiagramInfo.TrainInfo trnInfo = dgInfoIntfc.GetTrainInfo();            

            // 対象の list の中の列車について、ID を取得して trainIDArray に ID 順に詰めていく
            for (int i = 0; i < trains.Count; i++)
            {
                DiagramInfo.TrainItem trnItemToFind = trains[i];

                int nIDInOriginalArray = -1;

                for (int j = 0; j < trnInfo.GetTrainCount(bIsDown); j++)
                {
                    DiagramInfo.TrainItem trnItemToGet = trnInfo.GetTrain(bIsDown, j);

                    if (trnItemToGet == null)
                    {
                        continue;
                    }

                    if (trnItemToFind.ID == trnItemToGet.ID)
                    {
                        nIDInOriginalArray = j;
                        break;
                    }
                }

                if (nIDInOriginalArray == -1)
                {
                    continue;
                }

                // The fresh last slot holds 0, which is never greater than a found index, so the
                // search below does not pick that empty slot.
                if (trainIDArray == null)
                {
                    trainIDArray = new int[1];
                }
                else
                {
                    Array.Resize<int>(ref trainIDArray, trainIDArray.Length + 1);
                }

                int nInsertIndex = -1;
                for (int k = 0; k < trainIDArray.Length; k++)
                {
                    if (trainIDArray[k] > nIDInOriginalArray)
                    {
                        nInsertIndex = k;
                        break;
                    }
                }

                if (nInsertIndex != -1)
                {
                    for (int k = trainIDArray.Length - 1; k >= nInsertIndex + 1; k--)
                    {
                        trainIDArray[k] = trainIDArray[k - 1];
                    }

                    trainIDArray[nInsertIndex] = nIDInOriginalArray;
                }
                else
                {
                    trainIDArray[trainIDArray.Length - 1] = nIDInOriginalArray;
                }
            }

            return trainIDArray != null ? true : false;
        }


        /// <summary>
        /// Removes trains already gone from the train data from one direction's contents and grid,
        /// then refills every column from the first removed index onward, because the remaining
        /// trains moved left. Columns are deleted from the end of the array backwards, so with an
        /// ascending array each deletion leaves the lower indices valid. Example: [2, 5] deletes
        /// grid column 8 first, then column 5, and trains 2 onward are refilled. Returns false on
        /// null input or when a deletion step fails.
        /// </summary>
        private bool DeleteTheseTrainsFromGridContentsAndGridView(bool bIsDown, int[] trainIDArray, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (trainIDArray == null || dgInfoIntfc == null)
            {
                return false;
            }

            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            if (dgGrdCntnts.DeleteTheseTrains(trainIDArray) == false)
            {
                return false;
            }

            for (int i = trainIDArray.Length - 1; i >= 0; i--)
            {
                int nColumnID = trainIDArray[i] + cnColumnHeaderSize;

                if (myGridView.DeleteThisColumn(nColumnID, false) == false)
                {
                    return false;
                }
            }

            myGridView.InitializeColumnAndRowInfo();
            myGridView.InitializeControlSizeInfo();

            // An empty array passes through the deletions and the relayout and ends here with
            // false, before any element is read.
            if (trainIDArray.Length == 0)
            {
                return false;
            }

            int nFirstDeletedColumnID = trainIDArray[0];

            // 削除された後の列について
            for (int i = nFirstDeletedColumnID; i < dgInfoIntfc.GetTrainInfo().GetTrainCount(bIsDown); i++)
            {
                this.InitializeThisTrainValue(bIsDown, i);
                this.ApplyBorderTypeForThisColumn(bIsDown, i + cnColumnHeaderSize);
            }

            // 左 1 列を選択して画面を更新する
            int nColumnIndex = nFirstDeletedColumnID - 1;
            // Example: removing [0, 1] selects the header of train 0, which is the train that used
            // to be at index 2.
            if (nColumnIndex < 0)
            {
                nColumnIndex = 0;
            }

            myGridView.DeselectAllCells();
            myGridView.SelectThisCell(nColumnIndex + cnColumnHeaderSize, cnRowHeaderSize - 1);

            myGridView.AdjustCurrentLeftOrTopCellToThisCell(nColumnIndex + cnColumnHeaderSize, cnRowHeaderSize - 1);

            myGridView.UpdateHorizontalScrollBarLocation();
            myGridView.UpdateVerticalScrollBarLocation();

            return true;                       
        }


        /// <summary>
        /// Merges several trains of one direction. The data side performs the merge and reports the
        /// surviving selected index (nPrimaryID) and the resulting train. The contents object is
        /// then updated, the other selected columns are removed, every column from the first
        /// selected index onward is refilled, and the merged train is selected. Any step that
        /// reports failure ends the method with false.
        /// </summary>
        private bool MergeTheseTrains(bool bIsDown, int[] selectedTrainIDArray, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (selectedTrainIDArray == null || dgInfoIntfc == null)
            {
                return false;
            }

            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            int nPrimaryID = -1;
            DiagramInfo.TrainItem mergedTrain = null;

            if (dgInfoIntfc.OnMergeTrains_MyGridView(bIsDown, selectedTrainIDArray, ref nPrimaryID, ref mergedTrain) == false)
            {
                return false;
            }

            if (mergedTrain == null)
            {
                return false;
            }

            if (dgGrdCntnts.MergeTrains(bIsDown, selectedTrainIDArray, nPrimaryID, mergedTrain, dgInfoIntfc) == false)
            {
                return false;
            }

            // Deleting from the end of the array keeps lower column indices valid for ascending
            // input, which both callers supply. Example: [1, 4, 6] with primary 4 deletes grid
            // column 9, then column 4, keeping train 4's column.
            for (int i = selectedTrainIDArray.Length - 1; i >= 0; i--)
            {
                int nColumnID = selectedTrainIDArray[i];

                if (nColumnID != nPrimaryID)
                {
                    myGridView.DeleteThisColumn(nColumnID + cnColumnHeaderSize, false);
                }
            }

            // Refilling starts at the first selected index; for an ascending array that is the
            // leftmost column touched by the merge.
            for (int i = selectedTrainIDArray[0]; i < dgInfoIntfc.GetTrainInfo().GetTrainCount(bIsDown); i++)
            {
                this.InitializeThisTrainValue(bIsDown, i);
                this.ApplyBorderTypeForThisColumn(bIsDown, i + cnColumnHeaderSize);
            }

            myGridView.InitializeColumnAndRowInfo();
            myGridView.InitializeControlSizeInfo();

            string strStartStnName = mergedTrain.GetStartStopStationsInfo().StartStnName;
            string strEndStnName = mergedTrain.GetStartStopStationsInfo().EndStnName;
            // The merged train's index is looked up again by ID because removing columns has
            // shifted it.
            int nMergedTrainID = this.GetIDOfThisTrain(mergedTrain, dgInfoIntfc);

            this.SelectThisTrain(bIsDown, nMergedTrainID, strStartStnName, strEndStnName);

            myGridView.UpdateHorizontalScrollBarLocation();
            
            return true;
        }


        // Public Methods

        public void Initialize()
        {
            // Sets up only the fixed headers of both grids; trains are loaded by
            // OnUpdateGridViews.
            this.InitializeInternalParameters(true);
            this.InitializeInternalParameters(false);
        }


        /// <summary>
        /// MyGridViewをクリアする
        /// </summary>
        public void ClearAllInfo()
        {
            // Empties both contents objects, clears the selection and moves the scroll bars to
            // their minimum (once with true, once with false) on each grid. Row and column counts
            // stay until the next OnUpdateGridViews.
            this.m_DgGrdCntntsDown.ClearAllInfo();
            this.m_DgGrdCntntsUp.ClearAllInfo();

            this.m_MyGridViewDown.DeselectAllCells();
            this.m_MyGridViewDown.MoveScrollBarToMinimum(true);
            this.m_MyGridViewDown.MoveScrollBarToMinimum(false);

            this.m_MyGridViewUp.DeselectAllCells();
            this.m_MyGridViewUp.MoveScrollBarToMinimum(true);
            this.m_MyGridViewUp.MoveScrollBarToMinimum(false);
        }


        /// <summary>
        /// Rebuilds both directions completely from the diagram data. OnCSVImport uses this because
        /// an import can affect both timetables.
        /// </summary>
        public void OnUpdateGridViews(DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            this.UpdateGridView(true, dgInfoIntfc);
            this.UpdateGridView(false, dgInfoIntfc);
        }


        /// <summary>
        /// Resolves the control's current cell through GetThisCellInfo, and returns false when the
        /// control reports no current cell.
        /// </summary>
        public bool GetCurrentCellInfo(bool bIsDown, ref int nTrainID, ref int nStationRowID, ref string strStationName, ref bool bIsDpt)
        {
            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            int nCol = -1, nRow = -1;
            if (myGridView.GetCurrentCellIndex(ref nCol, ref nRow) == false)
            {
                return false;
            }

            return this.GetThisCellInfo(bIsDown, nCol, nRow, ref nTrainID, ref nStationRowID, ref strStationName, ref bIsDpt);
        }


        /// <summary>
        /// Translates a grid cell into timetable terms. Rows above the first station row fail. The
        /// station name comes from column 1, or from the row above when that cell is blank, which
        /// fails on row 1. The departure flag is true when the marker in column 2 equals the
        /// localized departure text. Example: column 5, row 4 gives train 2 and station row 3.
        /// Header columns are not rejected, so nTrainID can be negative. The ref outputs are
        /// written only on success.
        /// </summary>
        public bool GetThisCellInfo(bool bIsDown, int nCol, int nRow, ref int nTrainID, ref int nStationRowID, ref string strStationName, ref bool bIsDpt)
        {
            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            if (nRow < cnRowHeaderSize)
            {
                return false;
            }

            string strStnName = myGridView.GetCellValue(cnRowHeaderSize, nRow);
            if (strStnName == "")
            {
                if (nRow == cnRowHeaderSize)
                {
                    return false;
                }
                strStnName = myGridView.GetCellValue(cnRowHeaderSize, nRow - 1);
            }

            string strArrOrDep = myGridView.GetCellValue(cnColumnHeaderSize - 1, nRow);

            nTrainID = nCol - cnColumnHeaderSize;
            nStationRowID = nRow - cnRowHeaderSize;
            strStationName = strStnName;
            bIsDpt = strArrOrDep == this.m_MultiLanguage.Get_DepartureInTimeTable(System.Globalization.CultureInfo.CurrentCulture);
            return true;
        }

        /// <summary>
        /// Reads a time cell by train index and station row index; train 0 at station row 0 is grid
        /// column 3, row 1.
        /// </summary>
        public string GetCellValue(bool bIsDown, int nTrainID, int nStationRowID)
        {
            int nCol = nTrainID + cnColumnHeaderSize;
            int nRow = nStationRowID + cnRowHeaderSize;

            if (bIsDown)
            {
                return this.m_MyGridViewDown.GetCellValue(nCol, nRow);
            }
            else
            {
                return this.m_MyGridViewUp.GetCellValue(nCol, nRow);
            }
        }


        /// <summary>
        /// Forwards to the chosen grid control, which decides what the dirty value is.
        /// </summary>
        public string GetDirtyValue(bool bIsDown)
        {
            if (bIsDown)
            {
                return this.m_MyGridViewDown.GetDirtyValue();
            }
            else
            {
                return this.m_MyGridViewUp.GetDirtyValue();
            }
        }


        /// <summary>
        /// Hands out the direction's grid control itself, so callers can act on it directly.
        /// </summary>
        public MyDataGridView.MyDataGridView GetMyDataGridView(bool bIsDown)
        {
            if (bIsDown)
            {
                return this.m_MyGridViewDown;
            }
            else
            {
                return this.m_MyGridViewUp;
            }
        }


        // Right-click Menu Event Handling Methods

        public void OnModifyTime(bool bIsDown, int nTrainID, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            // Only the display is refreshed here: one train is recomputed in the contents and its
            // column rewritten. nTrainID is a train index, not a grid column.
            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            dgGrdCntnts.UpdateThisTrainTime(bIsDown, nTrainID, null, dgInfoIntfc);

            this.InitializeThisTrainValue(bIsDown, nTrainID);
        }


        /// <summary>
        /// After a timetable setting change, walks the grid's train columns from 3 to ColCount - 1,
        /// converts each to a train index, recomputes it and rewrites its column.
        /// </summary>
        public void OnTimetableSettingModification(bool bIsDown, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            for (int i = cnColumnHeaderSize; i < myGridView.ColCount; i++)
            {
                int nTrainID = i - cnColumnHeaderSize;

                dgGrdCntnts.UpdateThisTrainTime(bIsDown, nTrainID, null, dgInfoIntfc);

                this.InitializeThisTrainValue(bIsDown, nTrainID);
            }
        }


        /// <summary>
        /// The header columns count as train 0 when finding the selected train. If the data side's
        /// add call returns false, AddTain appends the last train of the direction to the end of
        /// the grid; otherwise InsertTrain places the train to the right of the selection.
        /// </summary>
        public void OnAddTrain(bool bIsDown, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null)
            {
                return;
            }

            int nSelectedTrainID = this.GetSelectedTrainID(bIsDown);

            if (dgInfoIntfc.OnAddTrain_MyGridView(bIsDown, nSelectedTrainID) == false)
            {
                this.AddTain(bIsDown, dgInfoIntfc);
                return;
            }

            this.InsertTrain(bIsDown, nSelectedTrainID, dgInfoIntfc);
        }


        /// <summary>
        /// Deletes every train that has a selected cell, after a yes/no confirmation. Deletion
        /// happens first in the train data, then in the car-management info, and finally in the
        /// contents and grid. Returns false when nothing is selected, the user answers No, or the
        /// grid update fails.
        /// </summary>
        public bool OnDeleteSelectedTrain(bool bIsDown, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null)
            {
                return false;
            }

            int[] selectedTrainIDArray = this.GetSelectedTrainIDArray(bIsDown);            

            if (selectedTrainIDArray == null)
            {
                return false;
            }

            DialogResult ret = MessageBox.Show(this.m_MultiLanguage.Get_DeleteSelectedTrainConfirmation(System.Globalization.CultureInfo.CurrentCulture), this.m_MultiLanguage.Get_Confirmation(System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (ret == DialogResult.No)
            {
                return false;
            }

            // Trains are removed from the data from the highest selected index down, so each
            // deletion leaves the indices still to be processed unchanged. An index without a
            // train is skipped.
            for (int i = selectedTrainIDArray.Length - 1; i >= 0; i--)
            {
                DiagramInfo.TrainItem trainItem = dgInfoIntfc.GetTrainInfo().GetTrain(bIsDown, selectedTrainIDArray[i]);

                if (trainItem == null)
                {
                    continue;
                }

                dgInfoIntfc.GetTrainInfo().DeleteThisTrain(trainItem);
            }
            // Car-management info is cleaned against the trains that remain in both directions
            // before the grid is touched.
            dgInfoIntfc.CarMgmtLib.CarMgmtInfo.ClearUnneccessaryInfo(dgInfoIntfc.GetTrainInfo().GetTrains(true), dgInfoIntfc.GetTrainInfo().GetTrains(false), dgInfoIntfc.CarMgmtLib.TrnSplitMergeInfo);

            dgInfoIntfc.Modified = true;

            // The grid update reuses the pre-deletion indices, which still match the columns on
            // screen at this point.
            return this.DeleteTheseTrainsFromGridContentsAndGridView(bIsDown, selectedTrainIDArray, dgInfoIntfc);                     
        }


        public void OnDeleteAllDownTrains(DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null)
            {
                return;
            }

            // The down contents and grid are changed only when the data side reports success. The
            // train columns are dropped starting at grid column 3, the three header columns stay,
            // and the up grid is left alone.
            if (dgInfoIntfc.OnDeleteAllDownTrains() == false)
            {
                return;
            }

            this.m_DgGrdCntntsDown.DeleteAllTrains();
            this.m_MyGridViewDown.DeleteColumns(cnColumnHeaderSize, -1);

            this.m_MyGridViewDown.MoveScrollBarToMinimum(true);
            this.m_MyGridViewDown.MoveScrollBarToMinimum(false);
        }


        public void OnDeleteAllUpTrains(DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null)
            {
                return;
            }

            // Up-direction counterpart of OnDeleteAllDownTrains, changing only the up contents and
            // grid.
            if (dgInfoIntfc.OnDeleteAllUpTrains() == false)
            {
                return;
            }

            this.m_DgGrdCntntsUp.DeleteAllTrains();
            this.m_MyGridViewUp.DeleteColumns(cnColumnHeaderSize, -1);

            this.m_MyGridViewUp.MoveScrollBarToMinimum(true);
            this.m_MyGridViewUp.MoveScrollBarToMinimum(false);
        }


        public void OnModifyTrain(bool bIsDown, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null)
            {
                return;
            }

            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }
            
            int[] selectedTrainIDArray = this.GetSelectedTrainIDArray(bIsDown);            
            DiagramInfo.TrainInfo trainInfo = dgInfoIntfc.GetTrainInfo();

            // The data side gets the selection even when it is null and may still succeed. The
            // car-management cleanup, the modified flag and the column refreshes run only when a
            // selection existed.
            if (trainInfo.ModifyTrain_MyGridView(bIsDown, selectedTrainIDArray, dgInfoIntfc.dgSetting, dgInfoIntfc.GetLineInfoList()) == false)
            {
                return;
            }

            if (selectedTrainIDArray != null)
            {
                dgInfoIntfc.CarMgmtLib.CarMgmtInfo.ClearUnneccessaryInfo(trainInfo.GetTrains(true), trainInfo.GetTrains(false), dgInfoIntfc.CarMgmtLib.TrnSplitMergeInfo);

                dgInfoIntfc.Modified = true;

                for (int i = 0; i < selectedTrainIDArray.Length; i++)
                {
                    dgGrdCntnts.UpdateThisTrainTime(bIsDown, selectedTrainIDArray[i], null, dgInfoIntfc);
                    this.InitializeThisTrainValue(bIsDown, selectedTrainIDArray[i]);
                }
            }
        }


        public void OnMergeTrains(bool bIsDown, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null)
            {
                return;
            }

            // A selection is required; the built-in message says no train is selected. The result
            // of MergeTheseTrains is not used.
            int[] selectedTrainIDArray = this.GetSelectedTrainIDArray(bIsDown);
            if (selectedTrainIDArray == null)
            {
                MessageBox.Show("列車が選択されていません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            this.MergeTheseTrains(bIsDown, selectedTrainIDArray, dgInfoIntfc);
        }


        public void OnToOtherLineSetting(bool bIsDown, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null)
            {
                return;
            }

            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }
            
            int[] selectedTrainIDArray = this.GetSelectedTrainIDArray(bIsDown);
            if (selectedTrainIDArray == null)
            {
                MessageBox.Show(this.m_MultiLanguage.Get_NoTrainSelected(System.Globalization.CultureInfo.CurrentCulture), this.m_MultiLanguage.Get_Error(System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // After the data side changes the ToOther settings of the selected trains, each
            // selected train is recomputed and its column rewritten.
            if (dgInfoIntfc.OnToOtherLineSetting_MyGridView(bIsDown, selectedTrainIDArray) == false)
            {
                return;
            }

            for (int i = 0; i < selectedTrainIDArray.Length; i++)
            {
                int nTrainID = selectedTrainIDArray[i];
                dgGrdCntnts.UpdateThisTrainTime(bIsDown, nTrainID, null, dgInfoIntfc);
                this.InitializeThisTrainValue(bIsDown, nTrainID);
            }
        }


        public void OnMoveTrain(bool bIsDown, bool bForward, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null)
            {
                return;
            }

            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            // Exactly one selected train is allowed. Empty and multiple selections each get their
            // own error message.
            int[] selectedTrainIDArray = this.GetSelectedTrainIDArray(bIsDown);
            if (selectedTrainIDArray == null)
            {
                MessageBox.Show(this.m_MultiLanguage.Get_NoTrainSelected(System.Globalization.CultureInfo.CurrentCulture), this.m_MultiLanguage.Get_Error(System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (selectedTrainIDArray.Length >= 2)
            {
                MessageBox.Show(this.m_MultiLanguage.Get_MultipleSelectionNotAllowed(System.Globalization.CultureInfo.CurrentCulture), this.m_MultiLanguage.Get_Error(System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (dgInfoIntfc.GetTrainInfo().MoveTrain_MyGridView(bIsDown, bForward, selectedTrainIDArray[0]) == false)
            {
                return;
            }

            dgInfoIntfc.Modified = true;

            // Picks the neighbour involved in the move: forward means one to the left, clamped at
            // 0, and otherwise one to the right, clamped at the last train. Example: moving train
            // 4 forward refreshes trains 3 and 4 and moves the selection to column 6, while moving
            // train 0 forward refreshes train 0 only.
            int nToSelectedTrainID = -1;
            if (bForward)
            {
                nToSelectedTrainID = selectedTrainIDArray[0] - 1;
                if (nToSelectedTrainID < 0)
                {
                    nToSelectedTrainID = 0;
                }
            }
            else
            {
                nToSelectedTrainID = selectedTrainIDArray[0] + 1;
                if (nToSelectedTrainID > dgInfoIntfc.GetTrainInfo().GetTrainCount(bIsDown) - 1)
                {
                    nToSelectedTrainID = dgInfoIntfc.GetTrainInfo().GetTrainCount(bIsDown) - 1;
                }
            }

            dgGrdCntnts.UpdateThisTrainTime(bIsDown, nToSelectedTrainID, null, dgInfoIntfc);                       
            if (selectedTrainIDArray[0] != nToSelectedTrainID)
            {
                dgGrdCntnts.UpdateThisTrainTime(bIsDown, selectedTrainIDArray[0], null, dgInfoIntfc);
            }

            this.InitializeThisTrainValue(bIsDown, nToSelectedTrainID);                       
            if (selectedTrainIDArray[0] != nToSelectedTrainID)
            {
                this.InitializeThisTrainValue(bIsDown, selectedTrainIDArray[0]);
            }

            int nSelectedRow = -1;

            // The first selected row in the moved train's old column, below the title row, is kept
            // for the new selection. If no such row exists, the method stops before reselecting or
            // repainting.
            for (int i = cnRowHeaderSize; i < myGridView.RowCount; i++)
            {
                if (myGridView.IsThisCellSelected(selectedTrainIDArray[0] + cnColumnHeaderSize, i))
                {               
                    nSelectedRow = i;
                    break;
                }
            }

            if (nSelectedRow == -1)
            {
                return;
            }

            myGridView.DeselectAllCells();
            myGridView.SelectThisCell(nToSelectedTrainID + cnColumnHeaderSize, nSelectedRow);

            myGridView.AdjustCurrentLeftOrTopCellToThisCell(nToSelectedTrainID + cnColumnHeaderSize, nSelectedRow);

            myGridView.UpdateHorizontalScrollBarLocation();

            myGridView.Refresh();
        }


        public void OnPreviewKeyDown(bool bIsDown, Keys keyData)
        {
            // Arrow keys with both Ctrl and Shift held are ignored here. The switch compares the
            // whole key value, so an arrow with any modifier matches no case; only plain arrows
            // move the selection, and the grid repaints only after a move.
            if ((keyData & Keys.Shift) == Keys.Shift && (keyData & Keys.Control) == Keys.Control)
            {
                return;
            }

            bool bIsSuccessful = false;

            switch (keyData)
            {
                case Keys.Left:
                    bIsSuccessful = this.OnLeftKeyDown(bIsDown);
                    break;
                case Keys.Right:
                    bIsSuccessful = this.OnRightKeyDown(bIsDown);
                    break;
                case Keys.Up:
                    bIsSuccessful = this.OnUpKeyDown(bIsDown);
                    break;
                case Keys.Down:
                    bIsSuccessful = this.OnDownKeyDown(bIsDown);
                    break;
                default:
                    break;
            }

            if (bIsSuccessful)
            {
                if (bIsDown)
                {
                    this.m_MyGridViewDown.Refresh();
                }
                else
                {
                    this.m_MyGridViewUp.Refresh();
                }
            }
        }


        public void OnAllTrainModification(bool bIsDown, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null)
            {
                return;
            }

            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }
            
            if (dgInfoIntfc.OnAllTrainModification(bIsDown) == false)
            {
                return;
            }

            // After the data side changes all trains of the direction, every train is recomputed
            // and refilled, with the count taken from the train data.
            for (int i = 0; i < dgInfoIntfc.GetTrainInfo().GetTrainCount(bIsDown); i++)
            {
                dgGrdCntnts.UpdateThisTrainTime(bIsDown, i, null, dgInfoIntfc);
                this.InitializeThisTrainValue(bIsDown, i);
            }
        }


        public void OnAllTrainSequenceOnStation(bool bIsDown, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null)
            {
                return;
            }

            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            if (dgInfoIntfc.OnAllTrainSequenceOnStation(bIsDown) == false)
            {
                return;
            }

            // Same refresh of every train as in OnAllTrainModification, done after the data side
            // reorders trains at stations.
            for (int i = 0; i < dgInfoIntfc.GetTrainInfo().GetTrainCount(bIsDown); i++)
            {
                dgGrdCntnts.UpdateThisTrainTime(bIsDown, i, null, dgInfoIntfc);
                this.InitializeThisTrainValue(bIsDown, i);
            }
        }


        public void OnAutoTrainID(bool bIsDown, DiagramInfo.DiagramInfoInterface dgInfoIntfc, TempDiagramInfo.TempDiagramInfoInterface tempDgInfoIntfc)
        {
            if (dgInfoIntfc == null || tempDgInfoIntfc == null)
            {
                return;
            }

            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }
            
            int[] selectedTrainIDArray = this.GetSelectedTrainIDArray(bIsDown);
            if (selectedTrainIDArray == null)
            {
                MessageBox.Show(this.m_MultiLanguage.Get_NoTrainSelected(System.Globalization.CultureInfo.CurrentCulture), this.m_MultiLanguage.Get_Error(System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // At least two selected trains are required. After the data side assigns IDs, the
            // temporary diagram info is rebuilt and only the selected trains are refreshed.
            if (selectedTrainIDArray.Length == 1)
            {
                MessageBox.Show(this.m_MultiLanguage.Get_SelectMultipleTrains(System.Globalization.CultureInfo.CurrentCulture), this.m_MultiLanguage.Get_Error(System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (dgInfoIntfc.OnAutoTrainID_MyGridView(bIsDown, selectedTrainIDArray) == false)
            {
                return;
            }
            tempDgInfoIntfc.InitializeTempDiagramInfo();            

            for (int i = 0; i < selectedTrainIDArray.Length; i++)
            {
                int nTrainID = selectedTrainIDArray[i];
                dgGrdCntnts.UpdateThisTrainTime(bIsDown, nTrainID, null, dgInfoIntfc);
                this.InitializeThisTrainValue(bIsDown, nTrainID);
            }
        }


        public void OnPatternDiagram(bool bIsDown, DiagramInfo.DiagramInfoInterface dgInfoIntfc, TempDiagramInfo.TempDiagramInfoInterface tempDgInfoIntfc)
        {
            if (dgInfoIntfc == null || tempDgInfoIntfc == null)
            {
                return;
            }

            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            MyDataGridView.MyDataGridView myGridView;
            if (bIsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            int[] selectedTrainIDArray = this.GetSelectedTrainIDArray(bIsDown);
            if (selectedTrainIDArray == null)
            {
                MessageBox.Show(this.m_MultiLanguage.Get_NoTrainSelected(System.Globalization.CultureInfo.CurrentCulture), this.m_MultiLanguage.Get_Error(System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int nAddedTrainCount = -1;

            // The data side creates the pattern trains and reports how many it added. The data is
            // marked modified and the temporary diagram info rebuilt before the contents are
            // extended.
            if (dgInfoIntfc.GetTrainInfo().CreatePatternDiagram_MyGridView(bIsDown, selectedTrainIDArray, dgInfoIntfc.GetLineInfoList(), ref nAddedTrainCount) == false)
            {
                return;
            }

            dgInfoIntfc.Modified = true;
                        

            tempDgInfoIntfc.InitializeTempDiagramInfo();

            if (dgGrdCntnts.CreatePatternDiagram(bIsDown, nAddedTrainCount, dgInfoIntfc) == false)
            {
                return;
            }
            // The grid grows by the reported count, right after CreatePatternDiagram extended the
            // contents.
            myGridView.ColCount += nAddedTrainCount;

            int nNewColCount = dgInfoIntfc.GetTrainInfo().GetTrainCount(bIsDown);

            // The refill covers the added columns plus the one before them. Example: 3 trains
            // added for 10 in total refills trains 6 to 9.
            for (int i = nNewColCount - (nAddedTrainCount + 1); i < nNewColCount; i++)
            {
                this.InitializeThisTrainValue(bIsDown, i);
                this.ApplyBorderTypeForThisColumn(bIsDown, i + cnColumnHeaderSize);
            }

            myGridView.DeselectAllCells();
            // Selection and scrolling go to the title-row cell of the last train.
            myGridView.SelectThisCell(nNewColCount - 1 + cnColumnHeaderSize, cnRowHeaderSize - 1);

            myGridView.AdjustCurrentLeftOrTopCellToThisCell(nNewColCount - 1 + cnColumnHeaderSize, cnRowHeaderSize - 1);

            myGridView.UpdateHorizontalScrollBarLocation();

            myGridView.Refresh();
        }


        public void OnCSVImport(bool bIsDown, DiagramInfo.DiagramInfoInterface dgInfoIntfc, TempDiagramInfo.TempDiagramInfoInterface tempDgInfoIntfc)
        {
            if (dgInfoIntfc == null || tempDgInfoIntfc == null)
            {
                return;
            }

            // Temporary diagram info and the grids are rebuilt only after a successful import.
            if (dgInfoIntfc.OnCSVImport(bIsDown) == false)
            {
                return;
            }

            tempDgInfoIntfc.InitializeTempDiagramInfo();

            // 他方向の同じ番号の列車も置き換わるので両方の時刻表を更新する
            this.OnUpdateGridViews(dgInfoIntfc);
        }


        public void OnModifyStopType(bool bIsDown, DiagramInfo.DiagramEnums.StopType stpType, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null)
            {
                return;
            }

            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }            
            
            // Shared flow of the time-cell commands: collect keys for the selected time cells, let
            // the data side apply the change, let the contents update the cells named by the keys,
            // then rewrite each train column named in a key. A train with several selected cells
            // is rewritten once per cell. A false result from any step ends the command without a
            // message.
            string[] selectedCellKeyArray = this.GetSelectedTimeCellKeyStringArray(bIsDown);

            if (selectedCellKeyArray == null)
            {
                MessageBox.Show(this.m_MultiLanguage.Get_NoTimeCellSelected(System.Globalization.CultureInfo.CurrentCulture), this.m_MultiLanguage.Get_Error(System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (dgInfoIntfc.OnModifyStopType_MyGridView(bIsDown, selectedCellKeyArray, stpType) == false)
            {
                return;
            }

            if (dgGrdCntnts.UpdateSelectedCellInfo(bIsDown, selectedCellKeyArray, dgInfoIntfc) == false)
            {
                return;
            }

            for (int i = 0; i < selectedCellKeyArray.Length; i++)
            {
                int nTrainID = -1;
                // The train index is the text before the first comma of a key; for example,
                // "2,X,..." gives 2.
                if (int.TryParse(selectedCellKeyArray[i].Split(',')[0], out nTrainID))
                {
                    this.InitializeThisTrainValue(bIsDown, nTrainID);
                }
            }
        }


        public void OnTimeClear(bool bIsDown, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null)
            {
                return;
            }

            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            // Same flow as OnModifyStopType, with the data side clearing the times of the selected
            // cells.
            string[] selectedCellKeyArray = this.GetSelectedTimeCellKeyStringArray(bIsDown);

            if (selectedCellKeyArray == null)
            {
                MessageBox.Show(this.m_MultiLanguage.Get_NoTimeCellSelected(System.Globalization.CultureInfo.CurrentCulture), this.m_MultiLanguage.Get_Error(System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (dgInfoIntfc.OnTimeClear_MyGridView(bIsDown, selectedCellKeyArray) == false)
            {
                return;
            }

            if (dgGrdCntnts.UpdateSelectedCellInfo(bIsDown, selectedCellKeyArray, dgInfoIntfc) == false)
            {
                return;
            }

            for (int i = 0; i < selectedCellKeyArray.Length; i++)
            {
                int nTrainID = -1;
                if (int.TryParse(selectedCellKeyArray[i].Split(',')[0], out nTrainID))
                {
                    this.InitializeThisTrainValue(bIsDown, nTrainID);
                }
            }
        }


        public void DoTimeCopy(bool bIsDown, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null)
            {
                return;
            }

            // Requires selected time cells; the keys are then handed to the data side's copy, and
            // the grid itself is not changed.
            string[] selectedCellKeyArray = this.GetSelectedTimeCellKeyStringArray(bIsDown);

            if (selectedCellKeyArray == null)
            {
                MessageBox.Show(this.m_MultiLanguage.Get_NoTimeCellSelected(System.Globalization.CultureInfo.CurrentCulture), this.m_MultiLanguage.Get_Error(System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int[] trainIDArray = null;

            for (int i = 0; i < selectedCellKeyArray.Length; i++)
            {
                string[] strArray = selectedCellKeyArray[i].Split(',');

                if (strArray.Length != 3)
                {
                    continue;
                }

                int nTrainID = -1;
                if (int.TryParse(selectedCellKeyArray[i], out nTrainID) == false)
                {
                    continue;
                }

                if (trainIDArray == null)
                {
                    trainIDArray = new int[1];
                    trainIDArray[0] = nTrainID;
                }
                else
                {
                    bool bFound = false;
                    for (int j = 0; j < trainIDArray.Length; j++)
                    {
                        if (trainIDArray[j] == nTrainID)
                        {
                            bFound = true;
                            break;
                        }
                    }

                    if (bFound)
                    {
                        MessageBox.Show(this.m_MultiLanguage.Get_MultipleTrainSelectionNotAllowed(System.Globalization.CultureInfo.CurrentCulture), this.m_MultiLanguage.Get_Error(System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    Array.Resize<int>(ref trainIDArray, trainIDArray.Length + 1);
                    trainIDArray[trainIDArray.Length - 1] = nTrainID;
                }
            }

            dgInfoIntfc.DoTimeCopy_MyGridView(bIsDown, selectedCellKeyArray);
        }

        
        public void DoTimePaste(bool bIsDown, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null)
            {
                return;
            }

            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            // The selected time cells are the paste targets. After the data side pastes, the
            // contents and affected columns are refreshed as in OnModifyStopType.
            string[] selectedCellKeyArray = this.GetSelectedTimeCellKeyStringArray(bIsDown);

            if (selectedCellKeyArray == null)
            {
                MessageBox.Show(this.m_MultiLanguage.Get_NoTimeCellSelected(System.Globalization.CultureInfo.CurrentCulture), this.m_MultiLanguage.Get_Error(System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (dgInfoIntfc.DoTimePaste_MyGridView(bIsDown, selectedCellKeyArray) == false)
            {
                return;
            }

            if (dgGrdCntnts.UpdateSelectedCellInfo(bIsDown, selectedCellKeyArray, dgInfoIntfc) == false)
            {
                return;
            }

            for (int i = 0; i < selectedCellKeyArray.Length; i++)
            {
                int nTrainID = -1;
                if (int.TryParse(selectedCellKeyArray[i].Split(',')[0], out nTrainID))
                {
                    this.InitializeThisTrainValue(bIsDown, nTrainID);
                }
            }
        }


        public void OnTimeDelete(bool bIsDown, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null)
            {
                return;
            }

            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            // Same flow as OnModifyStopType, with the data side deleting the times of the selected
            // cells.
            string[] selectedCellKeyArray = this.GetSelectedTimeCellKeyStringArray(bIsDown);

            if (selectedCellKeyArray == null)
            {
                MessageBox.Show(this.m_MultiLanguage.Get_NoTimeCellSelected(System.Globalization.CultureInfo.CurrentCulture), this.m_MultiLanguage.Get_Error(System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (dgInfoIntfc.OnTimeDelete_MyGridView(bIsDown, selectedCellKeyArray) == false)
            {
                return;
            }

            if (dgGrdCntnts.UpdateSelectedCellInfo(bIsDown, selectedCellKeyArray, dgInfoIntfc) == false)
            {
                return;
            }

            for (int i = 0; i < selectedCellKeyArray.Length; i++)
            {
                int nTrainID = -1;
                if (int.TryParse(selectedCellKeyArray[i].Split(',')[0], out nTrainID))
                {
                    this.InitializeThisTrainValue(bIsDown, nTrainID);
                }
            }
        }        


        public void OnAllTimeModification(bool bIsDown, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null)
            {
                return;
            }

            DiagramGridContents_MyGridView dgGrdCntnts;
            if (bIsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            // Same flow as OnModifyStopType, with the data side modifying the times of the
            // selected cells together.
            string[] selectedCellKeyArray = this.GetSelectedTimeCellKeyStringArray(bIsDown);

            if (selectedCellKeyArray == null)
            {
                MessageBox.Show(this.m_MultiLanguage.Get_NoTimeCellSelected(System.Globalization.CultureInfo.CurrentCulture), this.m_MultiLanguage.Get_Error(System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (dgInfoIntfc.OnAllTimeModification_MyGridView(bIsDown, selectedCellKeyArray) == false)
            {
                return;
            }

            if (dgGrdCntnts.UpdateSelectedCellInfo(bIsDown, selectedCellKeyArray, dgInfoIntfc) == false)
            {
                return;
            }

            for (int i = 0; i < selectedCellKeyArray.Length; i++)
            {
                int nTrainID = -1;
                if (int.TryParse(selectedCellKeyArray[i].Split(',')[0], out nTrainID))
                {
                    this.InitializeThisTrainValue(bIsDown, nTrainID);
                }
            }
        }


        public void OnModifyStopTimeOnDiagram(List<DiagramInfo.TrainItem> selectedTrains, DiagramInfo.DiagramInfoInterface dgInfoIntfc, TempDiagramInfo.TempDiagramInfoInterface tempDgInfoIntfc)
        {
            if (selectedTrains == null || dgInfoIntfc == null || tempDgInfoIntfc == null)
            {
                return;
            }

            // Called after stop times were changed on the diagram. The temporary info for those
            // trains is refreshed, then their columns in whichever direction they belong, and the
            // data is marked modified.
            tempDgInfoIntfc.UpdateTempDiagramInfoForTheseTrains(selectedTrains);            
            this.InitializeTrainValuesInSpecifiedTrains(selectedTrains, dgInfoIntfc);
            dgInfoIntfc.Modified = true;
        }


        public void OnDeleteStopsOnDiagram(List<DiagramInfo.TrainItem> selectedTrains, DiagramInfo.DiagramInfoInterface dgInfoIntfc, TempDiagramInfo.TempDiagramInfoInterface tempDgInfoIntfc)
        {
            if (selectedTrains == null || dgInfoIntfc == null || tempDgInfoIntfc == null)
            {
                return;
            }

            // Same steps as OnModifyStopTimeOnDiagram, run after stops were deleted on the
            // diagram.
            tempDgInfoIntfc.UpdateTempDiagramInfoForTheseTrains(selectedTrains);
            this.InitializeTrainValuesInSpecifiedTrains(selectedTrains, dgInfoIntfc);
            dgInfoIntfc.Modified = true;
        }


        public void OnConfirmTime(PictureBox diagramPictBox, DiagramInfo.TrainItem selectedTrain, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (selectedTrain == null || dgInfoIntfc == null)
            {
                return;
            }

            DiagramGridContents_MyGridView dgGrdCntnts;
            if (selectedTrain.IsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            // The dialog receives the contents of the train's direction. On OK the train's current
            // index is found by ID, its column refreshed and the data marked modified; if the
            // index is not found, the grid is left as it was.
            FormTrainTimeConfirmation dlg = new FormTrainTimeConfirmation(selectedTrain, dgGrdCntnts, diagramPictBox, dgInfoIntfc);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                int nTrainID = -1;
                DiagramInfo.TrainInfo trnInfo = dgInfoIntfc.GetTrainInfo();
                bool bIsDown = selectedTrain.IsDown;

                for (int i = 0; i < trnInfo.GetTrainCount(bIsDown); i++)
                {
                    if (trnInfo.GetTrain(bIsDown, i).ID == selectedTrain.ID)
                    {
                        nTrainID = i;
                        break;
                    }
                }

                if (nTrainID == -1)
                {
                    return;
                }

                dgGrdCntnts.UpdateThisTrainTime(bIsDown, nTrainID, null, dgInfoIntfc);

                this.InitializeThisTrainValue(bIsDown, nTrainID);

                dgInfoIntfc.Modified = true;
            }
        }


        public bool ModifyToOtherTrainsOnDiagram(List<DiagramInfo.TrainItem> selectedTrains, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (selectedTrains == null || dgInfoIntfc == null)
            {
                return false;
            }

            // The dialog starts from the first listed train's five ToOther values. On OK all five
            // values are copied to every listed train, so differing settings become equal. Each
            // train found in its direction is recomputed and redrawn. Returns true on OK and false
            // otherwise.
            DiagramInfo.Form_ToOtherLine dlg = new DiagramInfo.Form_ToOtherLine(
                selectedTrains[0].ToOther_Begin,
                selectedTrains[0].ToOther_Begin_Reverse,
                selectedTrains[0].ToOther_End,
                selectedTrains[0].ToOther_End_Reverse,
                selectedTrains[0].ToOther_Middle
                );

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                foreach (DiagramInfo.TrainItem item in selectedTrains)
                {
                    item.ToOther_Begin = dlg.ToOther_Begin;
                    item.ToOther_Begin_Reverse = dlg.ToOther_Begin_Reverse;

                    item.ToOther_End = dlg.ToOther_End;
                    item.ToOther_End_Reverse = dlg.ToOther_End_Reverse;

                    item.ToOther_Middle = dlg.ToOther_Middle;

                    int nID = this.GetIDOfThisTrain(item, dgInfoIntfc);
                    if (nID != -1)
                    {
                        if (item.IsDown)
                        {
                            this.m_DgGrdCntntsDown.UpdateThisTrainTime(true, nID, null, dgInfoIntfc);
                        }
                        else
                        {
                            this.m_DgGrdCntntsUp.UpdateThisTrainTime(false, nID, null, dgInfoIntfc);
                        }

                        this.InitializeThisTrainValue(item.IsDown, nID);
                    }
                }

                dgInfoIntfc.Modified = true;

                return true;
            }

            return false;
        }


        public bool DeleteTrainsOnDiagram(List<DiagramInfo.TrainItem> selectedTrains, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (selectedTrains == null || dgInfoIntfc == null)
            {
                return false;
            }
            
            DialogResult dlgRet = MessageBox.Show(this.m_MultiLanguage.Get_DeleteSelectedTrainConfirmation(System.Globalization.CultureInfo.CurrentCulture), this.m_MultiLanguage.Get_DeleteConfirmationTitle(System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dlgRet == DialogResult.No)
            {
                return false;
            }

            List<DiagramInfo.TrainItem> downTrains = null;
            List<DiagramInfo.TrainItem> upTrains = null;
                        
            // After confirmation the list is split by direction. The data side deletes each part
            // and returns the deleted indices, and each non-null index array is then removed from
            // its grid. The grid update results are not used, and true is returned once both
            // directions are handled.
            bool bRet = this.CreateUpAndDownTrainListFromMergedList(selectedTrains, ref downTrains, ref upTrains);
            if (bRet == false)
            {
                return false;
            }
            
            int[] downTrainIDArray = dgInfoIntfc.OnDeleteTrainsContextMenu(true, downTrains);            
            int[] upTrainIDArray = dgInfoIntfc.OnDeleteTrainsContextMenu(false, upTrains);

            if (downTrainIDArray != null)
            {
                this.DeleteTheseTrainsFromGridContentsAndGridView(true, downTrainIDArray, dgInfoIntfc);
                if (bRet == false)
                {
                    return false;
                }
            }
            if (upTrainIDArray != null)
            {
                this.DeleteTheseTrainsFromGridContentsAndGridView(false, upTrainIDArray, dgInfoIntfc);
                if (bRet == false)
                {
                    return false;
                }
            }

            return true;
        }


        public bool OnMergeTrainsOnDiagram(List<DiagramInfo.TrainItem> selectedTrains, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (selectedTrains == null || dgInfoIntfc == null)
            {
                return false;
            }

            // At least two trains are required, and all must share the first train's direction;
            // the built-in messages say so.
            if (selectedTrains.Count <= 1)
            {
                MessageBox.Show("2つ以上の列車を選択してください", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            bool bIsDown = selectedTrains[0].IsDown;

            for (int i = 1; i < selectedTrains.Count; i++)
            {
                if (selectedTrains[i].IsDown != bIsDown)
                {
                    MessageBox.Show("上下の列車を合成することはできません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            int[] trainIDArray = null;
            // The trains become ascending indices before merging. Trains not found in the data are
            // left out, so the array can be shorter than the list.
            bool bRet = this.GetTrainIDArrayFromTrainList(selectedTrains, dgInfoIntfc, ref trainIDArray);
            if (bRet == false)
            {
                return false;
            }

            return MergeTheseTrains(bIsDown, trainIDArray, dgInfoIntfc);
        }


        public bool OnEditTrainSplitMergeFromTimetable(bool bIsDown, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null)
            {
                return false;
            }

            int[] selectedTrainIDArray = this.GetSelectedTrainIDArray(bIsDown);
            if (selectedTrainIDArray == null)
            {
                MessageBox.Show(this.m_MultiLanguage.Get_NoTrainSelected(System.Globalization.CultureInfo.CurrentCulture), this.m_MultiLanguage.Get_Error(System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Exactly one selected train is passed to the data side's split/merge editing; the
            // grid is not refreshed here.
            if (selectedTrainIDArray.Length > 1)
            {
                MessageBox.Show(this.m_MultiLanguage.Get_MultipleSelectionNotAllowed(System.Globalization.CultureInfo.CurrentCulture), this.m_MultiLanguage.Get_Error(System.Globalization.CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (dgInfoIntfc.OnEditTrainSplitMergeFromTimetable(bIsDown, selectedTrainIDArray[0]) == false)
            {
                return false;
            }

            return true;
        }


        public void OnModifyTrainTimeOnDiagram(List<DiagramInfo.TrainItem> selectedTrains, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (selectedTrains == null || dgInfoIntfc == null)
            {
                return;
            }

            List<DiagramInfo.TrainItem> downTrains = null;
            List<DiagramInfo.TrainItem> upTrains = null;

            if (!this.CreateUpAndDownTrainListFromMergedList(selectedTrains, ref downTrains, ref upTrains))
            {
                return;
            }

            // Each call scans the train data of both directions, so the split only decides which
            // list is matched in each pass.
            this.InitializeTrainValuesInSpecifiedTrains(downTrains, dgInfoIntfc);
            this.InitializeTrainValuesInSpecifiedTrains(upTrains, dgInfoIntfc);
        }


        /// <summary>
        /// Mirrors a diagram selection in the grids. Each found train gets its header cell and one
        /// station row selected: the start station for down trains, the end station for up trains.
        /// Each grid then scrolls toward its highest-indexed selected train. If either direction's
        /// non-empty list yields no indices, nothing is selected.
        /// </summary>
        public void SelectTrainsOnDiagram(List<DiagramInfo.TrainItem> selectedTrains, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (selectedTrains == null || dgInfoIntfc == null)
            {
                return;
            }

            List<DiagramInfo.TrainItem> downTrains = null;
            List<DiagramInfo.TrainItem> upTrains = null;
            
            bool bRet = this.CreateUpAndDownTrainListFromMergedList(selectedTrains, ref downTrains, ref upTrains);
            if (bRet == false)
            {
                return;
            }

            int[] downTrainIDs = null;
            bRet = this.GetTrainIDArrayFromTrainList(downTrains, dgInfoIntfc, ref downTrainIDs);
            if (downTrains.Count > 0 && bRet == false)
            {
                return;
            }

            int[] upTrainIDs = null;
            bRet = this.GetTrainIDArrayFromTrainList(upTrains, dgInfoIntfc, ref upTrainIDs);
            if (upTrains.Count > 0 && bRet == false)
            {
                return;
            }

            DiagramInfo.TrainInfo trnInfo = dgInfoIntfc.GetTrainInfo();

            if (downTrainIDs != null)
            {
                this.m_MyGridViewDown.DeselectAllCells();

                int nMaxColumnIndex = -1;
                int nMaxStartRowIndex = -1;

                for (int i = 0; i < downTrainIDs.Length; i++)
                {
                    int nTrainID = downTrainIDs[i];

                    DiagramInfo.TrainItem trainItem = trnInfo.GetTrain(true, nTrainID);
                    if (trainItem == null)
                    {
                        continue;
                    }

                    int startRowIndex = this.m_DgGrdCntntsDown.GetRowIndexFromThisStationName(trainItem.GetStartStopStationsInfo().StartStnName);
                    if (startRowIndex == -1)
                    {
                        continue;
                    }

                    this.m_MyGridViewDown.SelectThisCell(nTrainID + cnColumnHeaderSize, 0);
                    this.m_MyGridViewDown.SelectThisCell(nTrainID + cnColumnHeaderSize, startRowIndex + cnRowHeaderSize);

                    // Tracks the rightmost train and its station row; with ascending indices each
                    // later train replaces the earlier one.
                    if (nMaxColumnIndex == -1 || nMaxStartRowIndex == -1)
                    {
                        nMaxColumnIndex = nTrainID;
                        nMaxStartRowIndex = startRowIndex;
                    }
                    else
                    {
                        if (nTrainID > nMaxColumnIndex)
                        {
                            nMaxColumnIndex = nTrainID;
                            nMaxStartRowIndex = startRowIndex;
                        }
                    }
                }

                // Returning here when no down train could be placed also skips the up-direction
                // block below.
                if (nMaxColumnIndex == -1 || nMaxStartRowIndex == -1)
                {
                    return;
                }

                // The scroll target row is moved three rows down when room remains, and the call
                // adds one more. Example: station row 5 in a 30-row grid scrolls to grid row 9.
                if (nMaxStartRowIndex < this.m_MyGridViewDown.RowCount - cnColumnHeaderSize)
                {
                    nMaxStartRowIndex += cnColumnHeaderSize;
                }

                this.m_MyGridViewDown.AdjustCurrentLeftOrTopCellToThisCell(nMaxColumnIndex + cnColumnHeaderSize, nMaxStartRowIndex + 1);
                
                this.m_MyGridViewDown.UpdateHorizontalScrollBarLocation();
                this.m_MyGridViewDown.UpdateVerticalScrollBarLocation();
            }

            if (upTrainIDs != null)
            {
                this.m_MyGridViewUp.DeselectAllCells();

                int nMaxColumnIndex = -1;
                int nMaxStartRowIndex = -1;

                for (int i = 0; i < upTrainIDs.Length; i++)
                {
                    int nTrainID = upTrainIDs[i];

                    DiagramInfo.TrainItem trainItem = trnInfo.GetTrain(false, nTrainID);
                    if (trainItem == null)
                    {
                        continue;
                    }

                    // For up trains the row is looked up from the end station name, matching
                    // SelectThisTrain.
                    int startRowIndex = this.m_DgGrdCntntsUp.GetRowIndexFromThisStationName(trainItem.GetStartStopStationsInfo().EndStnName);
                    if (startRowIndex == -1)
                    {
                        continue;
                    }

                    this.m_MyGridViewUp.SelectThisCell(nTrainID + cnColumnHeaderSize, 0);
                    this.m_MyGridViewUp.SelectThisCell(nTrainID + cnColumnHeaderSize, startRowIndex + cnRowHeaderSize);

                    if (nMaxColumnIndex == -1 || nMaxStartRowIndex == -1)
                    {
                        nMaxColumnIndex = nTrainID;
                        nMaxStartRowIndex = startRowIndex;
                    }
                    else
                    {
                        if (nTrainID > nMaxColumnIndex)
                        {
                            nMaxColumnIndex = nTrainID;
                            nMaxStartRowIndex = startRowIndex;
                        }
                    }
                }

                if (nMaxColumnIndex == -1 || nMaxStartRowIndex == -1)
                {
                    return;
                }

                if (nMaxStartRowIndex < this.m_MyGridViewUp.RowCount - cnColumnHeaderSize)
                {
                    nMaxStartRowIndex += cnColumnHeaderSize;
                }

                this.m_MyGridViewUp.AdjustCurrentLeftOrTopCellToThisCell(nMaxColumnIndex + cnColumnHeaderSize, nMaxStartRowIndex + 1);

                this.m_MyGridViewUp.UpdateHorizontalScrollBarLocation();
                this.m_MyGridViewUp.UpdateVerticalScrollBarLocation();
            }
        }
                
        
        /// <summary>
        /// Appends a train just created on the diagram to the end of its direction's grid. The
        /// contents add and compute it, the grid gains a column, the column is filled, the layout
        /// is rebuilt, and the train is selected. Its column index is the last one, taken from the
        /// contents' count after AddTrain.
        /// </summary>
        public void OnLeftMouseDoubleClick(DiagramInfo.TrainItem newTrnItem, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            if (newTrnItem == null || dgInfoIntfc == null)
            {
                return;
            }
            
            DiagramGridContents_MyGridView dgGrdCntnts;
            if (newTrnItem.IsDown)
            {
                dgGrdCntnts = this.m_DgGrdCntntsDown;
            }
            else
            {
                dgGrdCntnts = this.m_DgGrdCntntsUp;
            }

            MyDataGridView.MyDataGridView myGridView;
            if (newTrnItem.IsDown)
            {
                myGridView = this.m_MyGridViewDown;
            }
            else
            {
                myGridView = this.m_MyGridViewUp;
            }

            dgGrdCntnts.AddTrain(newTrnItem);

            int nTrainID = dgGrdCntnts.GetTrainColumnCount() - 1;
            dgGrdCntnts.UpdateThisTrainTime(newTrnItem.IsDown, nTrainID, null, dgInfoIntfc);

            myGridView.ColCount++;

            this.InitializeThisTrainValue(newTrnItem.IsDown, nTrainID);

            myGridView.InitializeColumnAndRowInfo();
            myGridView.InitializeControlSizeInfo();

            string strStartStnName = newTrnItem.GetStartStopStationsInfo().StartStnName;
            string strEndStnName = newTrnItem.GetStartStopStationsInfo().EndStnName;
            this.SelectThisTrain(newTrnItem.IsDown, nTrainID, strStartStnName, strEndStnName);

            // Borders are set after ColCount was raised, since ApplyBorderTypeForThisColumn
            // ignores columns beyond the grid.
            this.ApplyBorderTypeForThisColumn(newTrnItem.IsDown, nTrainID + cnColumnHeaderSize);

            myGridView.UpdateHorizontalScrollBarLocation();
            myGridView.UpdateVerticalScrollBarLocation();
        }


        /// <summary>
        /// Forwards ClearTextModification to both grid controls.
        /// </summary>
        public void ClearTextMofificationOnGridViews()
        {
            this.m_MyGridViewDown.ClearTextModification();
            this.m_MyGridViewUp.ClearTextModification();
        }
    }
}
