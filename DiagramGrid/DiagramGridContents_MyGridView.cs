/*
 * Builds and holds the contents of a timetable grid for one direction. There are three parallel
 * per-row arrays (distance, station name, arrival/departure label), per-row underline flags for
 * the name and label columns, and one GridValuesPerTrain per train column. UpdateGridValues does
 * the full rebuild: it clears everything, appends main-line stations in display order, splices
 * other lines' stations in beside their connection stations, derives underline flags from those
 * rows, and then fills each train column with times, through-running arrows and through-section
 * graphics. A station shown with both arrival and departure takes two rows; the second has an
 * empty name and zero distance, and most row scans map an empty name back to the row above. The
 * public train methods edit the column array in place, several of them needing rows built first,
 * and the getters return 0, an empty string, false, null or -1 for absent data or out-of-range
 * indices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FunctionLib;
using MultiLanguage;
using DiagramInfo;

namespace DiagramGrid
{
    /// <summary>
    /// ダイヤグリッドにて直接表示される情報に関する情報を管理するクラス
    /// 
    /// 本クラスにて管理する情報はMyDataGridView.cs内に記述されているクラスを利用している．
    /// </summary>
    public class DiagramGridContents_MyGridView
    {
        /// <summary>
        /// The three row arrays (this one, the station names and the labels) are parallel: index i
        /// of each describes grid row i. Every add and insert path writes all three together, so
        /// GetGridRowCount can check that their lengths match; null means no rows yet.
        /// </summary>
        private float[] m_DistanceArray;                                    // 駅間距離配列
        /// <summary>
        /// An empty string marks the second (departure) row of a station shown with both arrival
        /// and departure; code that walks the rows maps such a row to the name in the row above.
        /// </summary>
        private string[] m_StationNameArray;                                // 駅名配列
        /// <summary>
        /// Holds the localized arrival or departure text for the current culture; rows are later
        /// classed as departure rows by comparing against that same text.
        /// </summary>
        private string[] m_ArrOrDepStringArray;                             // 発着表記配列
        /// <summary>
        /// Index is the train's position among the trains of the displayed direction; UpdateTrains
        /// fills it in that order, and each element receives cell values by row index plus a column
        /// header.
        /// </summary>
        private GridValuesPerTrain[] m_GridValuesPerTrainArray;             // 各列車ごとの矢印，および発着時刻などの情報群の配列（始発行→終着方向→列車番号順に並ぶ）
        /// <summary>
        /// Sized to the row count in UpdateStationBorderInfo; true means a divider is drawn under
        /// that row of the name column.
        /// </summary>
        private bool[] m_StationNameBottomBorderFlagArray;                  // 駅名配列の下線描画フラグ配列
        /// <summary>
        /// Starts as a copy of the name-column flags and adds one for each arrival row directly
        /// followed by a departure row; built only when its length matches the name flags.
        /// </summary>
        private bool[] m_ArrOrDepBottomBorderFlagArray;                     // 発着配列の下線描画フラグ配列
        
        /// <summary>
        /// Used only to look up a station's position in the main-line name list when placing branch
        /// stations.
        /// </summary>
        private FunctionLibInterface        m_FuncLibIntfc;
        /// <summary>
        /// Supplies the arrival and departure labels for the current culture; they are fetched
        /// again on each use, so label comparisons hold only while the culture stays the same
        /// between building rows and reading them.
        /// </summary>
        private MultiLanguageInterface  m_MultiLanguage;
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DiagramGridContents_MyGridView()
        {
            // All content starts null, the same state ClearAllInfo restores; the two helper
            // objects are created once here and kept across clears.
            m_DistanceArray = null;
            m_StationNameArray = null;
            m_ArrOrDepStringArray = null;
            m_GridValuesPerTrainArray = null;
            m_StationNameBottomBorderFlagArray = null;
            m_ArrOrDepBottomBorderFlagArray = null;
            
            m_FuncLibIntfc = new FunctionLibInterface();
            m_MultiLanguage = new MultiLanguageInterface();
        }
        
        /// <summary>
        /// 各列（MyGridView）の駅名，駅間距離，発着欄の情報を全更新する
        /// </summary>
        /// <param name="bIsDown"> 上り or 下りの指定 </param>
        /// <param name="dgInfoIntfc"> ダイヤグラムの各情報保持クラスを管理しているクラス </param>
        private void UpdateStations(bool bIsDown, DiagramInfoInterface dgInfoIntfc)
        {
            if (dgInfoIntfc == null) { return; }

            List<LineInfo> lnInfoList = dgInfoIntfc.GetLineInfoList();
            List<string> mainlineStnNames = dgInfoIntfc.GetLineInfo(0).GetStationInfo().GetStationNames();

            // The loop index is passed on as the line ID; IsMainLine, not the index, decides which
            // placement rule each line gets.
            for (int i = 0; i < lnInfoList.Count; i++)
            {
                LineInfo lnInfo = lnInfoList[i];
                // A null entry ends the whole loop, so lines after it get no rows.
                if (lnInfo == null) { return; }

                UpdateStationHeaderInfo(i, bIsDown, lnInfo, mainlineStnNames);
            }
        }
        
        /// <summary>
        /// 指定された路線の駅情報を全更新する
        /// </summary>
        /// <param name="nLineID"> 路線IDの指定 </param>
        /// <param name="bIsDown"> 上り or 下りの指定 </param>
        /// <param name="lnInfo"> 路線情報 </param>
        /// <param name="mainlineStnNames"> 本線の駅の駅名リストデータ </param>
        private void UpdateStationHeaderInfo(int nLineID, bool bIsDown, LineInfo lnInfo, List<string> mainlineStnNames)
        {
            // Walks one line's stations in display order: ascending IDs for down, descending for
            // up. In the up direction the line's last station is handled first.
            if (lnInfo == null) { return; }

            StationInfo stnInfo;
            stnInfo = lnInfo.GetStationInfo();
            if (stnInfo == null) { return; }

            // A line with no stations adds nothing.
            if (stnInfo.GetStationCount() == 0) { return; }

            for (int i = 0; i < stnInfo.GetStationCount(); i++)
            {
                int nStnID;
                if (bIsDown)
                {
                    nStnID = i;
                }
                else
                {
                    // Example with 5 stations in the up direction: i = 0..4 gives nStnID 4, 3, 2,
                    // 1, 0.
                    nStnID = stnInfo.GetStationCount() - i - 1;
                }

                StationItem stn = stnInfo.GetStation(nStnID);
                bool bArr = stn.Arrival;
                bool bDpt = stn.Departure;

                // The two flags are local copies, so the swaps below change only the labels built
                // here, not the stored StationItem.
                if (lnInfo.IsMainLine)
                {
                    //======================================================
                    // 本線の場合
                    //======================================================
                    //
                    // 始発駅・終着駅の発着表記を入れ替える．
                    // 駅IDは配線図の並び順（先頭駅が0）で判定する．
                    //
                    if ( (nStnID == 0) && (bArr == bIsDown) && (bDpt == !bIsDown) )
                    {
                        // Down example: the first station flagged arrival-only (bArr true, bDpt
                        // false) becomes departure-only. Up example: a departure-only flag there
                        // becomes arrival-only, at the end where up trains finish.
                        bArr = !bIsDown;
                        bDpt = bIsDown;
                    }
                    else if ( (nStnID == stnInfo.GetStationCount() - 1) && (bArr == !bIsDown) && (bDpt == bIsDown) )
                    {
                        // Mirror rule for the last station: in the down direction a departure-only
                        // flag becomes arrival-only, in the up direction an arrival-only flag
                        // becomes departure-only. A station with both flags or neither flag is
                        // never changed.
                        bArr = bIsDown;
                        bDpt = !bIsDown;
                    }
                    //======================================================
                }
                else
                {
                    //======================================================
                    // 本線以外の場合
                    //======================================================
                    //
                    // 本線と接続していない端の駅についてのみ，
                    // 発着表記を入れ替える．
                    //
                    if ( (lnInfo.StartStnName == "") && (nStnID == 0) && (bArr == bIsDown) && (bDpt == !bIsDown) )
                    {
                        // Only a branch end with no connection name (empty StartStnName for
                        // station 0) is swapped; an end that joins another line keeps its stored
                        // flags.
                        bArr = !bIsDown;
                        bDpt = bIsDown;
                    }
                    else if ( (lnInfo.EndStnName == "") && (nStnID == stnInfo.GetStationCount() - 1) && (bArr == !bIsDown) && (bDpt == bIsDown) )
                    {
                        // Same rule for the branch's last station, keyed on an empty EndStnName.
                        bArr = bIsDown;
                        bDpt = !bIsDown;
                    }
                    //======================================================
                }

                // Uses the possibly swapped flags; nStnID is still the stored station ID, not a
                // row position.
                UpdateThisStationHeaderInfo(nLineID, bIsDown, lnInfo, stnInfo, nStnID, bArr, bDpt, mainlineStnNames);
            }
        }
        
        /// <summary>
        /// 指定された路線の指定された駅の情報を更新する
        /// </summary>
        /// <param name="nLineID"> 路線IDの指定 </param>
        /// <param name="bIsDown"> 上り or 下りの指定 </param>
        /// <param name="lnInfo"> 路線情報 </param>
        /// <param name="stInfo"> 駅情報 </param>
        /// <param name="nStnID"> 駅IDの指定 </param>
        /// <param name="bArr"> 発着表記に「着」を含めるかどうか </param>
        /// <param name="bDpt"> 発着表記に「発」を含めるかどうか </param>
        /// <param name="mainlineStnNames"> 本線駅の駅名リスト </param>
        private void UpdateThisStationHeaderInfo(int nLineID, bool bIsDown, LineInfo lnInfo, StationInfo stInfo, int nStnID, bool bArr, bool bDpt, List<string> mainlineStnNames)
        {
            // Main-line stations are appended in the order received, which already follows the
            // direction. Other lines are spliced into rows that already exist, so their placement
            // depends on the main line having been laid out earlier in the loop.
            StationItem stn = stInfo.GetStation(nStnID);
            float fDis = stn.Distance;
            string strName = stn.Name;

            if (lnInfo.IsMainLine)
            {
                // 本線の場合
                AddThisStation(fDis, strName, bArr, bDpt);
            }
            else
            {
                // 本線以外の場合
                if ((bIsDown && nStnID == 0) || 
                    (!bIsDown && nStnID == stInfo.GetStationCount() - 1))
                {
                    // 本線以外かつ始発駅の情報なら
                    if (lnInfo.StartStnName != "")
                    {
                        // 本線上の接続駅の後ろに挿入する
                        InsertThisStation(true, lnInfo.StartStnName, bIsDown, fDis, strName, bArr, bDpt);
                    }
                    else if (lnInfo.EndStnName != "")
                    {
                        // 本線上の接続駅の一つ手前の駅の後ろに挿入する
                        int nStnIDInDG = m_FuncLibIntfc.GetStationIDFromName(lnInfo.EndStnName, mainlineStnNames);
                        // The main-line station before the end connection is the anchor, so the
                        // branch's first station lands right after it. If the lookup gives no
                        // positive index, the anchor stays empty and InsertThisStation falls back
                        // to appending at the end.
                        string strPreviousStnName = "";
                        if (nStnIDInDG > 0)
                        {
                            // Example: if the lookup returns 2 for EndStnName C in main-line names
                            // A, B, C, the anchor is B.
                            strPreviousStnName = mainlineStnNames[nStnIDInDG - 1];
                        }
                        
                        // The first-station flag matters only in the up direction, where it makes
                        // the rows go before the anchor instead of after it.
                        InsertThisStation(true, strPreviousStnName, bIsDown, fDis, strName, bArr, bDpt);
                    }
                    else
                    {
                        // 本線との接続駅が指定されていない場合は末尾に追加する
                        AddThisStation(fDis, strName, bArr, bDpt);
                    }
                }
                else
                {
                    // Later stations of a branch go right after the branch station handled just
                    // before them (the lower ID for down, the higher for up), so the branch's rows
                    // stay in sequence after its first inserted station.
                    if (bIsDown)
                    {
                        // The anchor is found by name in the grid, so it must already have been
                        // inserted; that is why the stations are walked in display order.
                        InsertThisStation(false, stInfo.GetStation(nStnID - 1).Name, bIsDown, fDis, strName, bArr, bDpt);
                    }
                    else
                    {
                        InsertThisStation(false, stInfo.GetStation(nStnID + 1).Name, bIsDown, fDis, strName, bArr, bDpt);
                    }
                }
            }
        }
        
        /// <summary>
        /// 各駅に関する情報を追加する
        /// </summary>
        /// <param name="fDis"> 駅間距離 </param>
        /// <param name="strStnName"> 駅名 </param>
        /// <param name="bArr"> 発着表記に「着」を含めるかどうか </param>
        /// <param name="bDpt"> 発着表記に「発」を含めるかどうか </param>
        private void AddThisStation(float fDis, string strStnName, bool bArr, bool bDpt)
        {
            // Labels are read for the current culture on every call.
            string departureText = m_MultiLanguage.Get_DepartureInTimeTable( System.Globalization.CultureInfo.CurrentCulture );
            string arrivalText = m_MultiLanguage.Get_ArrivalInTimeTable( System.Globalization.CultureInfo.CurrentCulture );
            
            // If neither flag is set, no row is added. With both flags, the name and distance go
            // on the arrival row and the following departure row gets an empty name and 0
            // distance; that empty name is how the rest of the class recognises a station's second
            // row.
            if ((bArr == true) && (bDpt == true))
            {
                AddThisStationInfoToLocalValues(fDis, strStnName, arrivalText);
                // The departure row always comes directly after its arrival row, which the row
                // scans that look one or two rows up or down depend on.
                AddThisStationInfoToLocalValues(0f, "", departureText);
            }
            else if (bArr == true)
                AddThisStationInfoToLocalValues(fDis, strStnName, arrivalText);
            else if (bDpt == true)
                AddThisStationInfoToLocalValues(fDis, strStnName, departureText);

            return;
        }

        /// <summary>
        /// 各駅に関する情報をクラスのメンバ変数値に追加する
        /// </summary>
        /// <param name="fDis"> 駅間距離 </param>
        /// <param name="strStnName"> 駅名 </param>
        /// <param name="strArrOrDep"> 発着表記 </param>
        private void AddThisStationInfoToLocalValues(float fDis, string strStnName, string strArrOrDep)
        {
            // Appends to all three row arrays in one step so they keep equal length.
            AddThisDistanceInfoToLocalValues(fDis);
            AddThisStationNameInfoToLocalValues(strStnName);
            AddThisArrOrDepInfoToLocalValues(strArrOrDep);
        }
        
        /// <summary>
        /// 駅間距離情報をメンバ変数値に追加する
        /// </summary>
        /// <param name="fDis"> 駅間距離 </param>
        private void AddThisDistanceInfoToLocalValues(float fDis)
        {
            // Grows by one element per call with Array.Resize, which allocates and copies, so
            // building n rows copies on the order of n²/2 elements.
            if (m_DistanceArray == null)
            {
                m_DistanceArray = new float[1];
            }
            else
            {
                // A null array becomes a one-element array instead of being resized.
                Array.Resize(ref m_DistanceArray, m_DistanceArray.Length + 1);
            }
            m_DistanceArray[m_DistanceArray.Length - 1] = fDis;
        }
        
        /// <summary>
        /// 駅名情報をメンバ変数値に追加する
        /// </summary>
        /// <param name="strStnName"> 駅名 </param>
        private void AddThisStationNameInfoToLocalValues(string strStnName)
        {
            // Same append pattern as the distance array.
            if (m_StationNameArray == null)
            {
                m_StationNameArray = new string[1];
            }
            else
            {
                Array.Resize(ref m_StationNameArray, m_StationNameArray.Length + 1);
            }
            m_StationNameArray[m_StationNameArray.Length - 1] = strStnName;
        }
        
        /// <summary>
        /// 発着表記情報をメンバ変数値に追加する
        /// </summary>
        /// <param name="strArrOrDep"> 発着表記 </param>
        private void AddThisArrOrDepInfoToLocalValues(string strArrOrDep)
        {
            // Same append pattern as the distance array.
            if (m_ArrOrDepStringArray == null)
            {
                m_ArrOrDepStringArray = new string[1];
            }
            else
            {
                Array.Resize(ref m_ArrOrDepStringArray, m_ArrOrDepStringArray.Length + 1);
            }
            m_ArrOrDepStringArray[m_ArrOrDepStringArray.Length - 1] = strArrOrDep;
        }
        
        /// <summary>
        /// 与えられた駅が，DiagramGridContents_MyGridViewクラス内のメンバ変数配列のどこにあるかを見つけ出す
        /// </summary>
        /// <param name="bIsDown"> 上り or 下りの指定 </param>
        /// <param name="strName"> 見つけ出したい駅の駅名 </param>
        /// <returns> 見つけた駅の配列上でのインデックス </returns>
        private int GetStationNumInArray(bool bIsDown, string strName)
        {
            // Locates the anchor row for an insertion. An empty name or no rows yields -1, which
            // InsertThisStation treats as "append at the end".
            if (strName == "") { return -1; }
            
            if (m_StationNameArray == null) { return -1; }

            // Takes the first row whose name matches, so a repeated name resolves to its earliest
            // row.
            int n = -1;
            for (int i = 0; i < m_StationNameArray.Length; i++)
            {
                if (m_StationNameArray[i] == strName)
                {
                    n = i;
                    break;
                }
            }

            // If the match is followed by an empty-name row, the index moves onto that row so it
            // points at the station's last row. Example: with rows A, "", B, name A gives 1 and
            // name B gives 2.
            if ( (n != -1) && (n < m_StationNameArray.Length - 1) && (m_StationNameArray[n+1] == "") ) { n++; }
            
            return n;
        }

        /// <summary>
        /// ある駅の情報を指定の場所に割り込ませる．
        /// </summary>
        /// <param name="bFirstInsertOnThisLine"> 他路線の始発駅直前に乗り入れてきた駅情報を挿入する時だけ true を指定 </param>
        /// <param name="strPrecedingStnName"> 指定した駅名の直前に駅情報を挿入する </param>
        /// <param name="bIsDown"> 上り or 下りの指定 </param>
        /// <param name="fDis"> 駅間距離 </param>
        /// <param name="strName"> 駅名 </param>
        /// <param name="bArr"> 発着表記に「着」を含めるかどうか </param>
        /// <param name="bDpt"> 発着表記に「発」を含めるかどうか </param>
        private void InsertThisStation(bool bFirstInsertOnThisLine, string strPrecedingStnName, bool bIsDown, float fDis, string strName, bool bArr, bool bDpt)
        {
            // Splices one station's rows in next to an existing station. With no rows at all
            // nothing is inserted, not even appended, so this must run after some rows exist.
            if (m_StationNameArray == null) { return; }

            // nNum is the last row of the anchor station, or -1 when the anchor is empty or not
            // found; -1 skips the position logic below and the station is appended.
            int nNum = GetStationNumInArray(bIsDown, strPrecedingStnName);

            if (nNum != -1)
            {
                // The direction and the first-insert flag together choose whether the new rows go
                // after the anchor or before it.
                if (bIsDown)
                {
                    //======================================================
                    // 下り方向の場合
                    //======================================================
                    //
                    // 配列の最後尾に挿入しようとしている場合は
                    // 挿入せず末尾に追加する．
                    //
                    if (nNum < m_StationNameArray.Length - 1)
                    {
                        // Down: insert right after the anchor's last row. Example: rows X, A, "",
                        // Y with anchor A give nNum 2, so the new rows start at 3, before Y.
                        nNum++;
                    }
                    else
                    {
                        // The anchor already sits on the last row, so -1 makes the code below
                        // append, which places the rows at the same spot an insert at the end
                        // would.
                        nNum = -1;
                    }
                    //======================================================
                }
                else
                {
                    //======================================================
                    // 上り方向の場合
                    //======================================================
                    //
                    if (bFirstInsertOnThisLine)
                    {
                        //======================================================
                        // 挿入位置の駅名が空欄の場合は一つ前の行に挿入する．
                        //======================================================
                        //
                        if (m_StationNameArray[nNum] == "")
                        {
                            // Up, first station of a branch: the new rows go before the anchor.
                            // Example: rows X, A, "", Y give nNum 2 (the empty row), which steps
                            // back to 1, and inserting at 1 yields X, new, A, "", Y. A one-row
                            // anchor is inserted at its own index directly.
                            nNum--;
                        }
                        //======================================================
                    }
                    else
                    {
                        //======================================================
                        // 指定駅の次の行に挿入する．
                        //======================================================
                        //
                        // 配列の最後尾に挿入しようとしている場合は
                        // 挿入せず末尾に追加する．
                        //
                        if (nNum < m_StationNameArray.Length - 1)
                        {
                            // Up, later branch stations: placed after the previous one, same as
                            // the down rule.
                            nNum++;
                        }
                        else
                        {
                            nNum = -1;
                        }
                        //======================================================
                    }
                }
            }
            
            // Same culture-dependent labels as in AddThisStation, so inserted rows compare equal
            // to appended ones.
            string departureText = m_MultiLanguage.Get_DepartureInTimeTable( System.Globalization.CultureInfo.CurrentCulture );
            string arrivalText = m_MultiLanguage.Get_ArrivalInTimeTable( System.Globalization.CultureInfo.CurrentCulture );
            // With both flags, the arrival row goes at nNum and the departure row at nNum + 1,
            // directly under it, so the pair stays adjacent as the empty-name convention needs.
            if ((bArr == true) && (bDpt == true))
            {
                if (nNum == -1)
                {
                    AddThisStationInfoToLocalValues(fDis, strName, arrivalText);
                }
                else
                {
                    // 指定した番号の位置に値を割り込ませる
                    InsertThisStationInfoToLocalValues(nNum, fDis, strName, arrivalText);
                }

                if (nNum == -1)
                {
                    // When appending, the two AddThisStationInfoToLocalValues calls run one after
                    // the other, so the departure row still follows its arrival row.
                    AddThisStationInfoToLocalValues(0f, "", departureText);
                }
                else
                {
                    // 指定した番号の位置に値を割り込ませる
                    InsertThisStationInfoToLocalValues(nNum + 1, 0f, "", departureText);
                }
            }
            else if (bArr == true)
            {
                // Single-flag cases insert one row; a station with neither flag inserts nothing.
                if (nNum == -1)
                {
                    AddThisStationInfoToLocalValues(fDis, strName, arrivalText);
                }
                else
                {
                    // 指定した番号の位置に値を割り込ませる
                    InsertThisStationInfoToLocalValues(nNum, fDis, strName, arrivalText);
                }
            }
            else if (bDpt == true)
            {
                if (nNum == -1)
                {
                    AddThisStationInfoToLocalValues(fDis, strName, departureText);
                }
                else
                {
                    // 指定した番号の位置に値を割り込ませる
                    InsertThisStationInfoToLocalValues(nNum, fDis, strName, departureText);
                }
            }

            return;
        }
        
        /// <summary>
        /// 指定した位置に各駅の情報を挿入する
        /// </summary>
        /// <param name="nStationNum"> 指定位置 </param>
        /// <param name="fDis"> 駅間距離 </param>
        /// <param name="strStnName"> 駅名 </param>
        /// <param name="strArrOrDep"> 発着表記 </param>
        private void InsertThisStationInfoToLocalValues(int nStationNum, float fDis, string strStnName, string strArrOrDep)
        {
            // Inserts into all three arrays at the same index so they stay aligned.
            InsertThisDistanceInfoToLocalValues(nStationNum, fDis);
            InsertThisStationNameInfoToLocalValues(nStationNum, strStnName);
            InsertThisArrOrDepInfoToLocalValues(nStationNum, strArrOrDep);
        }
        
        /// <summary>
        /// 指定した位置に駅間距離値を挿入する
        /// </summary>
        /// <param name="nStationNum"> 指定位置 </param>
        /// <param name="fDis"> 駅間距離 </param>
        private void InsertThisDistanceInfoToLocalValues(int nStationNum, float fDis)
        {
            // Valid positions run from 0 to the old length inclusive; with a null array only 0
            // works, since a one-element array is created.
            if (m_DistanceArray == null)
            {
                m_DistanceArray = new float[1];
            }
            else
            {
                Array.Resize(ref m_DistanceArray, m_DistanceArray.Length + 1);
            }
            
            // Shifts elements one step toward the end, from the last slot down to the position.
            // Example: a, b, c with x at 1 grows to a, b, c, _, shifts to a, b, b, c, then the
            // write below gives a, x, b, c.
            for (int i = m_DistanceArray.Length - 1; i > nStationNum; i--)
            {
                m_DistanceArray[i] = m_DistanceArray[i-1];
            }
            m_DistanceArray[nStationNum] = fDis;
        }
        
        /// <summary>
        /// 指定した位置に駅名情報を挿入する
        /// </summary>
        /// <param name="nStationNum"> 指定位置 </param>
        /// <param name="strStnName"> 駅名 </param>
        private void InsertThisStationNameInfoToLocalValues(int nStationNum, string strStnName)
        {
            // Same insert pattern as the distance array.
            if (m_StationNameArray == null)
            {
                m_StationNameArray = new string[1];
            }
            else
            {
                Array.Resize(ref m_StationNameArray, m_StationNameArray.Length + 1);
            }
            
            for (int i = m_StationNameArray.Length - 1; i > nStationNum; i--)
            {
                m_StationNameArray[i] = m_StationNameArray[i-1];
            }
            m_StationNameArray[nStationNum] = strStnName;
        }
        
        /// <summary>
        /// 指定した位置に発着表記情報を挿入する
        /// </summary>
        /// <param name="nStationNum"> 指定位置 </param>
        /// <param name="strArrOrDep"> 発着表記 </param>
        private void InsertThisArrOrDepInfoToLocalValues(int nStationNum, string strArrOrDep)
        {
            // Same insert pattern as the distance array.
            if (m_ArrOrDepStringArray == null)
            {
                m_ArrOrDepStringArray = new string[1];
            }
            else
            {
                Array.Resize(ref m_ArrOrDepStringArray, m_ArrOrDepStringArray.Length + 1);
            }
            
            for (int i = m_ArrOrDepStringArray.Length - 1; i > nStationNum; i--)
            {
                m_ArrOrDepStringArray[i] = m_ArrOrDepStringArray[i-1];
            }
            m_ArrOrDepStringArray[nStationNum] = strArrOrDep;
        }
        
        /// <summary>
        /// 分岐路線の先頭駅の駅名一覧リストを取得する
        /// </summary>
        /// <param name="dgInfoIntfc"> ダイヤグラムの各情報保持クラスを管理しているクラス </param>
        /// <returns> 分岐路線の先頭駅の駅名リスト </returns>
        private List<string> GetSubLineTopStationNames(DiagramInfoInterface dgInfoIntfc)
        {
            // Collects the first station name of every line after index 0; null lines and lines
            // with no stations are skipped, and duplicate names are kept.
            List<string> lstHeader = new List<string>();
            if (dgInfoIntfc == null) { return lstHeader; }

            List<LineInfo> lnInfoList = dgInfoIntfc.GetLineInfoList();
            for (int i = 0; i < lnInfoList.Count; i++)
            {
                LineInfo lnInfo = lnInfoList[i];
                if (i > 0)
                {
                    if (lnInfo != null)
                    {
                        StationInfo stInfo = lnInfo.GetStationInfo();
                        if (stInfo.GetStationCount() >= 1)
                        {
                            // Station 0 is the first station in stored order, whatever the display
                            // direction.
                            lstHeader.Add(stInfo.GetStation(0).Name);
                        }
                    }
                }
            }
            
            return lstHeader;
        }
        
        /// <summary>
        /// 分岐路線の末尾駅の駅名一覧リストを取得する
        /// </summary>
        /// <param name="dgInfoIntfc"> ダイヤグラムの各情報保持クラスを管理しているクラス </param>
        /// <returns> 分岐路線の末尾駅の駅名リスト </returns>
        private List<string> GetSubLineBottomStationNames(DiagramInfoInterface dgInfoIntfc)
        {
            // Mirror of GetSubLineTopStationNames that takes each non-main line's last station.
            List<string> lstHeader = new List<string>();
            if (dgInfoIntfc == null) { return lstHeader; }

            List<LineInfo> lnInfoList = dgInfoIntfc.GetLineInfoList();
            for (int i = 0; i < lnInfoList.Count; i++)
            {
                LineInfo lnInfo = lnInfoList[i];
                if (i > 0)
                {
                    if (lnInfo != null)
                    {
                        StationInfo stInfo = lnInfo.GetStationInfo();
                        if (stInfo.GetStationCount() >= 1)
                        {
                            // The last station in stored order, whatever the display direction.
                            lstHeader.Add(stInfo.GetStation(stInfo.GetStationCount() - 1).Name);
                        }
                    }
                }
            }
            
            return lstHeader;
        }
        
        /// <summary>
        /// 各駅名の欄に関する下線情報を更新する
        /// </summary>
        /// <param name="bIsDown"> 上り or 下りの指定 </param>
        /// <param name="dgInfoIntfc"> ダイヤグラムの各情報保持クラスを管理しているクラス </param>
        private void UpdateStationBorderInfo(bool bIsDown, DiagramInfoInterface dgInfoIntfc)
        {
            // Sets dividers in the name column where a branch section begins or ends, so it needs
            // the rows built by UpdateStations; the flag array is rebuilt from scratch on each
            // call.
            if (dgInfoIntfc == null) { return; }
            // With no rows, the previous flags (null after ClearAllInfo) are left as they are.
            if (m_StationNameArray == null) { return; }

            //===========================================================
            // 分岐路線の区間の境目に下線を引いて視認性を確保する．
            //===========================================================
            //
            List<string> lstSubLineTopStationName = GetSubLineTopStationNames(dgInfoIntfc);
            List<string> lstSubLineBottomStationName = GetSubLineBottomStationNames(dgInfoIntfc);
            
            // One flag per row, all false to begin with.
            m_StationNameBottomBorderFlagArray = new bool[m_StationNameArray.Length];

            for (int i = 0; i < m_StationNameArray.Length; i++)
            {
                string n = m_StationNameArray[i];
                // Empty-name rows never trigger a divider, but they can still receive one through
                // the i + 1 case below.
                if (n != "")
                {
                    if (
                        (bIsDown && lstSubLineTopStationName.Contains(n))
                        ||
                        (!bIsDown && lstSubLineBottomStationName.Contains(n))
                       )
                    {
                        // A branch's entry station in display order (its first station going down,
                        // its last going up) puts a line under the previous row, that is, above
                        // the branch section. Row 0 has nothing above it, so it sets no flag.
                        if (i >= 1) { m_StationNameBottomBorderFlagArray[i-1] = true; }
                    }
                    
                    if (
                        (bIsDown && lstSubLineBottomStationName.Contains(n))
                        ||
                        (!bIsDown && lstSubLineTopStationName.Contains(n))
                       )
                    {
                        // A branch's exit station puts the line under its own rows.
                        // GetThisStationName returns an empty string past the end, so the last
                        // rows need no range check here.
                        string strNext   = GetThisStationName(i + 1);
                        string strNextCo = GetThisStationName(i + 2);
                        // If the next row is a different named station, the line goes under this
                        // row; a next row with the same name gets no line.
                        if ( (strNext != "") && (strNext != n) )
                        {
                            m_StationNameBottomBorderFlagArray[i] = true;
                        }
                        // If the next row is this station's departure row, the line goes under
                        // that row instead, provided the row after it is another station. Example:
                        // rows S, "", T with S as the exit station put the flag on the empty row.
                        if ( (strNext == "") && (strNextCo != "") && (strNextCo != n) && (i < m_StationNameArray.Length - 1) )
                        {
                            m_StationNameBottomBorderFlagArray[i + 1] = true;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// 発着欄の下線情報を更新する
        /// </summary>
        /// <param name="bIsDown"> 上り or 下りの指定 </param>
        /// <param name="dgInfoIntfc"> ダイヤグラムの各情報保持クラスを管理しているクラス </param>
        private void UpdateArrOrDepBorderInfo(bool bIsDown, DiagramInfoInterface dgInfoIntfc)
        {
            // Depends on UpdateStationBorderInfo having run. If the name flags are missing or
            // their count differs from the label rows, no label flags are built and the getter
            // returns false for every row.
            if (dgInfoIntfc == null) { return; }
            if (m_ArrOrDepStringArray == null) { return; }
            if (m_StationNameBottomBorderFlagArray == null) { return; }
            if (m_ArrOrDepStringArray.Length != m_StationNameBottomBorderFlagArray.Length) { return; }

            //===========================================================
            // 駅名欄に下線がある箇所に対応する発着欄を下線付きにする．
            //===========================================================
            //
            string departureText = m_MultiLanguage.Get_DepartureInTimeTable( System.Globalization.CultureInfo.CurrentCulture );
            string arrivalText   = m_MultiLanguage.Get_ArrivalInTimeTable( System.Globalization.CultureInfo.CurrentCulture );
            
            // Built fresh on each call, one flag per label row.
            m_ArrOrDepBottomBorderFlagArray = new bool[m_ArrOrDepStringArray.Length];
            for (int i = 0; i < m_ArrOrDepStringArray.Length; i++)
            {
                // Every name-column divider is copied to the same row here.
                if (m_StationNameBottomBorderFlagArray[i])
                {
                    m_ArrOrDepBottomBorderFlagArray[i] = true;
                    continue;
                }
                
                string strArrOrDep = m_ArrOrDepStringArray[i];
                string strNextArrOrDep = "";
                // The last row has no successor, so it compares against an empty string and is
                // never flagged by the rule below.
                if (i < m_ArrOrDepStringArray.Length - 1)
                {
                    strNextArrOrDep = m_ArrOrDepStringArray[i + 1];
                }
                // Matches on the localized label text, so a station shown with both arrival and
                // departure gets a line between its two rows in this column only.
                if (strArrOrDep == arrivalText && strNextArrOrDep == departureText)
                {
                    //
                    // 「着」の次の行が「発」の場合は，「着」の行に下線のフラグを立てる．
                    //
                    m_ArrOrDepBottomBorderFlagArray[i] = true;
                }
            }
        }
        
        /// <summary>
        /// 各列車に関する発着時間情報を更新する
        /// </summary>
        /// <param name="bIsDown"> 上り or 下りの指定 </param>
        /// <param name="dgInfoIntfc"> ダイヤグラムの各情報保持クラスを管理しているクラス </param>
        private void UpdateTrains(bool bIsDown, DiagramInfoInterface dgInfoIntfc)
        {
            // Fills one column per train in TrainInfo order. After ClearAllInfo the column array
            // is null, so each call appends and column i ends up holding train i.
            if (dgInfoIntfc == null) { return; }

            TrainInfo trnInfo = dgInfoIntfc.GetTrainInfo();
            for (int i = 0; i < trnInfo.GetTrainCount(bIsDown); i++)
            {
                // Passing the index with a null item makes UpdateThisTrainTime fetch the train
                // itself.
                UpdateThisTrainTime(bIsDown, i, null, dgInfoIntfc);
            }
        }
        
        /// <summary>
        /// 個別の列車に関して，各駅の発着時刻を取得するための補助関数
        /// </summary>
        /// <param name="trnItem"> 列車情報 </param>
        /// <param name="dgInfoIntfc"> ダイヤグラムの各情報保持クラスを管理しているクラス </param>
        /// <param name="stnname"> 駅名 </param>
        /// <param name="bIsDpt"> 出発時刻が欲しい場合にtrue，到着時刻が欲しい場合にfalse </param>
        /// <returns> 出発や到着の時刻（該当する時刻がない場合は空の文字列を返す）</returns>
        private String GetThisTime(TrainItem trnItem, DiagramInfoInterface dgInfoIntfc, string stnname, bool bIsDpt)
        {
            // Decides whether a row shows a time, then formats it through TrainItem.GetThisTime
            // with the operational-stop and seconds display settings. An empty string means a
            // blank cell.
            if (trnItem == null) { return ""; }
            if (dgInfoIntfc == null) { return ""; }

            bool bIsTimetableExist = false;
            // stationdicのなかに「stnname」と一致するキーの駅があれば
            Dictionary<string,StationItem> stationDic =  dgInfoIntfc.GetStationsDic();
            // If the train has no timetable entry for this station, the cell stays blank.
            if ( trnItem.FindThisTimeTableItem(stnname) )
            {
                // Only stations laid out as two rows need the extra rules below; a one-row station
                // shows whatever the train has.
                if ( stationDic[stnname].Arrival && stationDic[stnname].Departure )
                {
                    // A train that both starts and ends here without through-running at either end
                    // shows times on both rows.
                    if ( !trnItem.ToOther_Begin && !trnItem.ToOther_End && trnItem.IsFirstStation(stnname) && trnItem.IsLastStation(stnname) )
                    {
                        //
                        // 始発駅かつ終着駅で，他路線への直通がない場合は
                        // 普通停車扱い
                        //
                        bIsTimetableExist = true;
                    }
                    else if ( (!trnItem.ToOther_End && trnItem.IsLastStation(stnname)) && bIsDpt )
                    {
                        //
                        // 他路線へ直通しない終着駅の場合は，
                        // 出発時刻ベースで調べている場合にはスキップ
                        //
                        bIsTimetableExist = false;
                    }
                    else if ( (!trnItem.ToOther_Begin && trnItem.IsFirstStation(stnname)) && !bIsDpt )
                    {
                        //
                        // 他路線から直通しない始発駅の場合は，
                        // 到着時刻ベースで調べている場合にはスキップ
                        //
                        bIsTimetableExist = false;
                    }
                    else
                    {
                        //
                        // 何かしら有効な時刻表が定義されていたら
                        //
                        bIsTimetableExist = true;
                    }
                }
                else
                {
                    //
                    // どこかしら有効な時刻表が定義されていたら
                    //
                    bIsTimetableExist = true;
                }
            }
            if ( bIsTimetableExist )
            {
                // Example: a train starting at a two-row station with no through-running from
                // another line gets an empty arrival row and its time on the departure row; at its
                // terminus the departure row stays empty instead. Through trains keep both rows.
                return trnItem.GetThisTime(stnname, bIsDpt, dgInfoIntfc.TSetting.OperationalStopType, dgInfoIntfc.TSetting.SecondDisplayType, stationDic);
            }
            else
            {
                return "";
            }

        }
        
        /// <summary>
        /// 他路線直通列車の乗り入れ表現を表現する矢印を配置する
        /// </summary>
        /// <param name="trnItem"> 列車情報 </param>
        /// <param name="gridValuesPerTrain"> 矢印駅情報の格納先 </param>
        private void AddToOtherArrows(TrainItem trnItem, GridValuesPerTrain gridValuesPerTrain)
        {
            // Marks where a train enters from or leaves to another line by putting an arrow in the
            // neighbouring row just outside its own stops. Needs rows to exist;
            // UpdateThisTrainTime checks this before calling.
            if (trnItem == null) { return; }
            if (gridValuesPerTrain == null) { return; }

            //
            // 各行を精査して，他路線乗り入れ部分に矢印を入れる
            //
            for (int i = 0; i < m_StationNameArray.Length; i++)
            {
                // Each row is mapped to its station, and an empty-name departure row takes the
                // name from the row above.
                string s = m_StationNameArray[i];
                if (s == "") { s = m_StationNameArray[i - 1]; }
                
                // For an entry station, the check looks at the row just above it.
                if (IsFromOtherLineStation(trnItem, s) && i >= 1)
                {
                    int  nPre = i - 1;
                    // If the row above is a two-row station's departure row, its name comes from
                    // one row higher. When row i is itself a departure row, the row above belongs
                    // to the same station, so n equals s and no arrow is set; only a station's
                    // first row can trigger this.
                    string n = m_StationNameArray[nPre];
                    if (n == "") { n = m_StationNameArray[nPre - 1]; }
                    // The arrow goes only into a row of a different station where the train has no
                    // timetable entry.
                    if ( (n != "") && (n != s) && (trnItem.FindThisTimeTableItem(n) == false) )
                    {
                        //
                        // 直通先の駅が乗り入れ駅として登録されている場合には，
                        // 乗入れ矢印は入れない．
                        //
                        if (
                                ( trnItem.IsDown && !trnItem.GetStartStopStationsInfo().ContainsThisToOtherStation(n) )
                                ||
                                ( !trnItem.IsDown && !trnItem.GetStartStopStationsInfo().ContainsThisFromOtherStation(n) )
                           )
                        {
                            // Arrow in the row above the entry station. The direction test above
                            // leaves out a neighbour that is itself listed as a through station on
                            // the other side (to-other for down trains, from-other for up trains).
                            gridValuesPerTrain.ApplyCellValue(nPre, FixedValues.DIAGRAMGRID_TOOTHER_ARROW);
                        }
                    }
                }
                
                // For an exit station, the check looks at the row just below, skipping this
                // station's own departure row when there is one.
                if (IsToOtherLineStation(trnItem, s) && i <= m_StationNameArray.Length - 2)
                {
                    int nNext = i + 1;
                    string n = m_StationNameArray[nNext];
                    // Example: rows S, "", T with S an exit station at i give nNext = i + 2 (T).
                    // If no row follows the empty one, nNext stays on the empty row and its name
                    // fails the check below.
                    if ( (n == "") && (i <= m_StationNameArray.Length - 3) )
                    {
                        nNext = i + 2;
                        n = m_StationNameArray[nNext];
                    }
                    if ( (n != "") && (n != s) && (trnItem.FindThisTimeTableItem(n) == false) )
                    {
                        //
                        // 直通先の駅が乗り入れ駅として登録されている場合には，
                        // 乗入れ矢印は入れない．
                        //
                        if (
                                (trnItem.IsDown && !trnItem.GetStartStopStationsInfo().ContainsThisFromOtherStation(n))
                                ||
                                (!trnItem.IsDown && !trnItem.GetStartStopStationsInfo().ContainsThisToOtherStation(n))
                           )
                        {
                            // Arrow in the first row of the following station.
                            gridValuesPerTrain.ApplyCellValue(nNext, FixedValues.DIAGRAMGRID_TOOTHER_ARROW);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 乗入れ始点駅かどうかチェックする
        /// </summary>
        /// <param name="item"> 列車情報 </param>
        /// <param name="stnname"> 駅名 </param>
        /// <returns> 乗入れ始点駅かどうかの真偽値 </returns>
        private bool IsFromOtherLineStation(TrainItem item, string stnname)
        {
            // True when this station is where the train comes in from another line, as seen in row
            // order.
            bool bRet = false;
            StartStopStationsInfo stInfo = item.GetStartStopStationsInfo();
            
            // 下り
            if (item.IsDown)
            {
                // Down: the station is listed as a from-other station, or it is the train's start
                // station and ToOther_Begin is set.
                if (stInfo.ContainsThisFromOtherStation(stnname))
                {
                    bRet = true;
                }
                else if((stInfo.StartStnName == stnname) && (item.ToOther_Begin == true))
                {
                    bRet = true;
                }
            }
            // 上り
            else if (stInfo.ContainsThisToOtherStation(stnname))
            {
                // Up: the lists and start/end names swap roles, matching the reversed row order
                // built for up. The station counts if it is listed as a to-other station, or if it
                // is the end station with ToOther_Begin set.
                bRet = true;
            }
            else if((stInfo.EndStnName == stnname) && (item.ToOther_Begin == true))
            {
                bRet = true;
            }
            
            // 分岐駅だったら
            if( item.IsMiddleEndStation(stnname) && item.ToOther_Middle )
            {
                // In either direction, a middle end station counts when ToOther_Middle is set;
                // this can turn a false result true but never the reverse.
                bRet = true;
            }
            return bRet;
        }
        
        /// <summary>
        /// 当該駅が乗入れ終着駅かどうかチェックする
        /// </summary>
        /// <param name="item"> 列車情報 </param>
        /// <param name="stnname"> 駅名 </param>
        /// <returns> 当該駅が乗入れ終着駅かどうかの真偽値 </returns>
        private bool IsToOtherLineStation(TrainItem item, string stnname)
        {
            // Counterpart of IsFromOtherLineStation: true when this station is where the train
            // leaves to another line, in row order.
            bool bRet = false;

            StartStopStationsInfo stInfo = item.GetStartStopStationsInfo();
            
            // Down: listed as a to-other station, or the end station with ToOther_End set. Up:
            // listed as a from-other station, or the start station with ToOther_End set.
            if (item.IsDown)
            {
                // 下り
                if( stInfo.ContainsThisToOtherStation(stnname) )
                {
                    bRet = true;
                }
                else if( ( stInfo.EndStnName == stnname ) && ( item.ToOther_End == true ) )
                {
                    bRet = true;
                }
            }
            else if( stInfo.ContainsThisFromOtherStation(stnname) )
            {
                // 上り
                bRet = true;
            }
            else if( ( stInfo.StartStnName == stnname ) && (item.ToOther_End == true ) )
            {
                bRet = true;
            }
            
            // 分岐始発駅だったら
            if( item.IsMiddleStartStation(stnname) && item.ToOther_Middle )
            {
                // A middle start station with ToOther_Middle set also counts, in either direction.
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// 他路線との乗り入れ区間を示す図形を各セルに設定する
        /// </summary>
        /// <param name="trnItem"> 列車情報 </param>
        /// <param name="gridValuesPerTrain"> 列車情報の格納先 </param>
        /// <param name="dgInfoIntfc"> ダイヤグラムの各情報保持クラスを管理しているクラス </param>
        private void AddToOtherGraphics(TrainItem trnItem, GridValuesPerTrain gridValuesPerTrain, DiagramInfoInterface dgInfoIntfc)
        {
            // For every line after the main line, marks the part of the grid the train does not
            // stop on. When the train runs on that branch, it marks the parallel main-line
            // stretch; when it does not, it marks the branch's own rows.
            if (trnItem == null) { return; }
            if (gridValuesPerTrain == null) { return; }
            if (dgInfoIntfc == null) { return; }
            
            // Through-running data comes from the train's start/stop station info, and nothing is
            // drawn without it.
            StartStopStationsInfo ssInfo = trnItem.GetStartStopStationsInfo();
            if (ssInfo == null) { return; }

            //===========================================================
            // 分岐路線ごとに，乗り入れ区間の図示を行う
            //===========================================================
            //
            for (int i = 0; i < dgInfoIntfc.GetLineCount(); i++)
            {
                // 本線は対象外
                if (i == 0) { continue; }  
                
                // The line's index is passed along with its info, so membership is tested per
                // branch.
                if (ssInfo.IsOnThisLine(i, dgInfoIntfc.GetLineInfo(i)))
                {
                    //===========================================================
                    // 当該列車がこの路線を走る場合は，
                    // この路線の本線との接続駅の間の本線区間を図示する．
                    //===========================================================
                    //
                    string strStartStnNameOfThisLine = dgInfoIntfc.GetLineInfo(i).StartStnName;
                    // Only branches joined to the main line at both ends have a parallel main-line
                    // stretch; otherwise nothing is marked for this branch.
                    string strEndStnNameOfThisLine = dgInfoIntfc.GetLineInfo(i).EndStnName;
                    if ((strStartStnNameOfThisLine != "") && (strEndStnNameOfThisLine != ""))
                    {
                        // The stretch is given in row order: start to end going down, end to start
                        // going up, because the up rows are reversed.
                        if (trnItem.IsDown)
                        {
                            AddToOtherGraphicBetweenTheseStations(trnItem, 0, strStartStnNameOfThisLine, strEndStnNameOfThisLine, gridValuesPerTrain, dgInfoIntfc);
                        }
                        else
                        {
                            AddToOtherGraphicBetweenTheseStations(trnItem, 0, strEndStnNameOfThisLine, strStartStnNameOfThisLine, gridValuesPerTrain, dgInfoIntfc);
                        }
                    }
                }
                else
                {
                    //
                    // 当該列車がこの路線を走らない場合は，
                    // この路線の区間を図示する．
                    //
                    AddToOtherGraphicBetweenTheseStations(trnItem, i, "", "", gridValuesPerTrain, dgInfoIntfc);
                }
            }
        }
        
        /// <summary>
        /// 指定された区間について乗り入れ部分を示す図形を設定する．
        /// </summary>
        /// <param name="trnItem"> 列車情報 </param>
        /// <param name="nLineID"> 本線もしくは分岐線のIDを指定 </param>
        /// <param name="strStartStnName"> 指定区間の始発駅名 </param>
        /// <param name="strEndStnName"> 指定区間の終着駅名 </param>
        /// <param name="gridValuesPerTrain"> 列車情報の格納先 </param>
        /// <param name="dgInfoIntfc"> ダイヤグラムの各情報保持クラスを管理しているクラス </param>
        private void AddToOtherGraphicBetweenTheseStations(TrainItem trnItem, int nLineID, string strStartStnName, string strEndStnName, GridValuesPerTrain gridValuesPerTrain, DiagramInfoInterface dgInfoIntfc)
        {
            if (trnItem == null) { return; }
            if (gridValuesPerTrain == null) { return; }
            if (dgInfoIntfc == null) { return; }
            // Needs the rows built by UpdateStations.
            if (m_StationNameArray == null) { return; }
            
            // Main-line case: walk the rows in order, considering only rows whose station is on
            // the main line. Marking starts at strStartStnName and the walk stops at
            // strEndStnName.
            if (nLineID == 0)
            {
                //===========================================================
                // 本線の場合は，指定区間の駅のうち
                // 時刻を持たない駅に乗り入れ部分の図示を行う．
                //===========================================================
                //
                List<string> lstStationNames = dgInfoIntfc.GetLineInfo(0).GetStationInfo().GetStationNames();
                // Until the start name is seen, no row is marked.
                bool bStartSearchingThis = false;
                for (int i = 0; i < m_StationNameArray.Length; i++)
                {
                    string s = m_StationNameArray[i];
                    // Row 0 must carry a name here, as the empty-name fallback reads the row
                    // above.
                    if (s == "") { s = m_StationNameArray[i - 1]; }
                    // Branch-only rows are ignored, so they neither start or stop the stretch nor
                    // receive marks.
                    if (lstStationNames.Contains(s))
                    {
                        if (s == strStartStnName) { bStartSearchingThis = true; }
                        
                        if (bStartSearchingThis)
                        {
                            // Inside the stretch, including its two end stations, only rows where
                            // the train has no timetable entry are marked.
                            if (trnItem.FindThisTimeTableItem(s) == false)
                            {
                                gridValuesPerTrain.ApplyCellValue(i, FixedValues.DIAGRAMGRID_TOOTHER_GRAPHIC);
                            }
                        }
                        
                        // The loop stops at the end station's first row, so a two-row end
                        // station's departure row is not visited.
                        if (s == strEndStnName) { break; }
                    }
                }
            }
            else
            {
                //===========================================================
                // 本線でない場合は，当該路線の駅が並ぶ行の範囲を求め，
                // その前後の駅の時刻を列車が持っていれば，範囲全体に
                // 乗り入れ部分の図示を行う．
                //===========================================================
                //
                List<string> lstStationNames = dgInfoIntfc.GetLineInfo(nLineID).GetStationInfo().GetStationNames();
                
                // Branch case: find the first and last rows that belong to this line's stations.
                // AddToOtherGraphics passes an empty end name, which only matches a row whose own
                // name and the one above are both empty.
                int nBeginStnNameIndex = -1;
                int nEndStnNameIndex = -1;
                bool bStartSearchingThis = false;
                for (int i = 0; i < m_StationNameArray.Length; i++)
                {
                    string s = m_StationNameArray[i];
                    if (s == "") { s = m_StationNameArray[i - 1]; }
                    if (lstStationNames.Contains(s))
                    {
                        // The first matching row fixes the begin index and every later match moves
                        // the end index, so the range runs from the first to the last row of this
                        // line's stations.
                        if ((bStartSearchingThis == false) && (nBeginStnNameIndex == -1))
                        {
                            bStartSearchingThis = true;
                            nBeginStnNameIndex = i;
                        }
                        nEndStnNameIndex = i;
                    }

                    if (s == strEndStnName) { break; }
                }

                // If no row belongs to this line, there is nothing to mark.
                if ((nBeginStnNameIndex == -1) || (nEndStnNameIndex == -1)) { return; }

                // The station just before the range is the row above, or two rows up when the row
                // above is a departure row with an empty name.
                string strPrevStnName_1 = "";
                if (nBeginStnNameIndex >= 1)
                {
                    strPrevStnName_1 = m_StationNameArray[nBeginStnNameIndex - 1];
                }
                if ((strPrevStnName_1 == "") && (nBeginStnNameIndex >= 2))
                {
                    strPrevStnName_1 = m_StationNameArray[nBeginStnNameIndex - 2];
                }
                // The station just after the range. A following departure row would itself have
                // matched, so the row after the last match starts another station; at the bottom
                // edge the name stays empty.
                string strNextStnName_1 = "";
                if (nEndStnNameIndex < m_StationNameArray.Length - 1)
                {
                    strNextStnName_1 = m_StationNameArray[nEndStnNameIndex + 1];
                }
                // The whole range is marked only when the train has timetable entries for the
                // stations on both sides of it, that is, when it stops just before and just after
                // this line's rows.
                if (trnItem.FindThisTimeTableItem(strPrevStnName_1) && trnItem.FindThisTimeTableItem(strNextStnName_1))
                {
                    //
                    // 当該区間の前後の駅の時刻を列車が持っているなら，
                    // 区間全体を図示する．
                    //
                    for (int i = nBeginStnNameIndex; i <= nEndStnNameIndex; i++)
                    {
                        // Every row of the range is marked, including departure rows.
                        gridValuesPerTrain.ApplyCellValue(i, FixedValues.DIAGRAMGRID_TOOTHER_GRAPHIC);
                    }
                }
            }

            
        }

        /// <summary>
        /// 個別の列車の指定駅の発着時刻を更新する
        /// </summary>
        /// <param name="bIsDown"> 上り or 下りの指定 </param>
        /// <param name="nTrainID"> 更新をしたい列車の列車ID </param>
        /// <param name="strStnName"> 更新をしたい駅の駅名 </param>
        /// <param name="dgInfoIntfc"> ダイヤグラムの各情報保持クラスを管理しているクラス </param>
        private void UpdateThisStationTimeOfThisTrain(bool bIsDown, int nTrainID, string strStnName, DiagramInfoInterface dgInfoIntfc)
        {
            // Refreshes only the time cells of one station for one train; arrows and
            // through-section graphics are left as they are.
            if (dgInfoIntfc == null) { return; }

            TrainItem trnItem = dgInfoIntfc.GetTrainInfo().GetTrain(bIsDown, nTrainID);
            if (trnItem == null) { return; }
            
            if (m_GridValuesPerTrainArray == null) { return; }
            // The train index doubles as the column index, so a column must already exist for it.
            if ((nTrainID < 0) || (nTrainID >= m_GridValuesPerTrainArray.Length)) { return; }
            GridValuesPerTrain gridValuesPerTrain = m_GridValuesPerTrainArray[nTrainID];

            // Departure rows are recognised by this label, as in UpdateThisTrainTime.
            string departureText = m_MultiLanguage.Get_DepartureInTimeTable( System.Globalization.CultureInfo.CurrentCulture );
            
            for (int i = 0; i < m_StationNameArray.Length; i++)
            {
                string strNow = m_StationNameArray[i];
                // Both rows of a two-row station match, the departure row through the name above
                // it.
                if (strNow == "") { strNow = m_StationNameArray[i - 1]; }
                if (strNow != strStnName) { continue; }
                
                // A row counts as departure only if its label equals the current departure text;
                // anything else is treated as arrival.
                bool bArrORDep = (m_ArrOrDepStringArray[i] == departureText);
                String strThisTime = GetThisTime(trnItem, dgInfoIntfc, strNow, bArrORDep);
                gridValuesPerTrain.ApplyCellValue(i, strThisTime);
            }
        }
        
        /// <summary>
        /// 指定された列車情報を元に，列車IDを取得する
        /// </summary>
        /// <param name="trnItem"> 指定したい列車情報 </param>
        /// <param name="dgInfoIntfc"> ダイヤグラムの各情報保持クラスを管理しているクラス </param>
        /// <returns> 列車ID </returns>
        private int GetIDOfThisTrain(TrainItem trnItem, DiagramInfoInterface dgInfoIntfc)
        {
            // Finds a train's position among the trains of its own direction by comparing IDs and
            // taking the first match; returns -1 if it is absent.
            if (trnItem == null) { return -1; }
            if (dgInfoIntfc == null) { return -1; }

            int nRet = -1;
            TrainInfo trainInfo = dgInfoIntfc.GetTrainInfo();
            // The direction comes from the item itself, not from the grid being shown.
            bool bIsDown = trnItem.IsDown;
            for (int n = 0; n < trainInfo.GetTrainCount(bIsDown); n++)
            {
                if (trainInfo.GetTrain(bIsDown, n).ID == trnItem.ID)
                {
                    nRet = n;
                    break;
                }
            }
            
            return nRet;
        }
        

        /// <summary>
        /// DiagramGridContents_MyGridView クラスが持っている情報を全てクリアする．
        /// </summary>
        public void ClearAllInfo()
        {
            // Resets all rows, flags and columns to null; the language and function-library
            // helpers are kept.
            m_DistanceArray = null;
            m_StationNameArray = null;
            m_ArrOrDepStringArray = null;
            m_GridValuesPerTrainArray = null;
            m_StationNameBottomBorderFlagArray = null;
            m_ArrOrDepBottomBorderFlagArray = null;
        }
        
        /// <summary>
        /// グリッドの全情報（行ヘッダ，下線，各列車の時刻）を更新する
        /// </summary>
        /// <param name="bIsDown"> 上り or 下りの指定 </param>
        /// <param name="dgInfoIntfc"> ダイヤグラムの各情報保持クラスを管理しているクラス </param>
        public void UpdateGridValues(bool bIsDown, DiagramInfoInterface dgInfoIntfc)
        {
            // The order matters: rows must exist before the border flags, the label flags copy the
            // name flags, and train columns index into the rows.
            ClearAllInfo();

            UpdateStations(bIsDown, dgInfoIntfc);
            
            UpdateStationBorderInfo(bIsDown, dgInfoIntfc);
            // Runs after the name flags because it requires them and their length.
            UpdateArrOrDepBorderInfo(bIsDown, dgInfoIntfc);
            
            // Columns are rebuilt from an empty array, so column i holds train i.
            UpdateTrains(bIsDown, dgInfoIntfc);
            
            return;
        }

        /// <summary>
        /// 表示されるダイヤグラムの行数を取得する
        /// </summary>
        /// <returns>表示されるダイヤグラムの行数</returns>
        public int GetGridRowCount()
        {
            // Returns zero when any row array is missing.
            if ((m_DistanceArray == null) || (m_StationNameArray == null) || (m_ArrOrDepStringArray == null))
            {
                return 0;
            }
            // Also returns zero when the three arrays disagree in length, so callers never index
            // past a shorter array.
            if ((m_DistanceArray.Length != m_StationNameArray.Length) || (m_DistanceArray.Length != m_ArrOrDepStringArray.Length))
            {
                return 0;
            }
            
            return m_DistanceArray.Length;
        }
        
        /// <summary>
        /// 指定した行IDの距離情報を取得する
        /// </summary>
        /// <param name="nRowID">距離情報を取得したい行のID</param>
        /// <returns>指定した行IDの距離情報</returns>
        public float GetThisDistanceInfo(int nRowID)
        {
            if (m_DistanceArray == null)
            {
                return 0f;
            }
            // Out-of-range rows return 0, the same value a departure row stores.
            if ((nRowID >=0) && (nRowID < m_DistanceArray.Length))
            {
                return m_DistanceArray[nRowID];
            }
            return 0f;
        }
        
        /// <summary>
        /// 指定した行IDの駅名を取得する
        /// </summary>
        /// <param name="nRowID">駅名情報を取得したい行のID</param>
        /// <returns>指定した行IDの駅名</returns>
        public string GetThisStationName(int nRowID)
        {
            if (m_StationNameArray == null)
            {
                return "";
            }
            // Returns an empty string both for out-of-range rows and for a station's departure
            // row; UpdateStationBorderInfo relies on this when it looks past the end.
            if ((nRowID >=0) && (nRowID < m_StationNameArray.Length))
            {
                return m_StationNameArray[nRowID];
            }
            return "";
        }
        
        /// <summary>
        /// 指定した行IDの発着情報を取得する
        /// </summary>
        /// <param name="nRowID">発着情報を取得したい行のID</param>
        /// <returns>指定した行IDの発着情報</returns>
        public string GetThisArrOrDepInfo(int nRowID)
        {
            if (m_ArrOrDepStringArray == null)
            {
                return "";
            }
            // An empty string here also covers rows of stations built with neither flag, which
            // have no row at all.
            if ((nRowID >=0) && (nRowID < m_ArrOrDepStringArray.Length))
            {
                return m_ArrOrDepStringArray[nRowID];
            }
            return "";
        }
        
        /// <summary>
        /// 指定した行IDの駅名欄下線情報を取得する
        /// </summary>
        /// <param name="nRowID">駅名欄下線情報を取得したい行のID</param>
        /// <returns>指定した行IDの駅名欄下線情報</returns>
        public bool GetDoDrawBottomBorderInfo(int nRowID)
        {
            // Returns false when the flags were not built or the row is out of range.
            if (m_StationNameBottomBorderFlagArray == null)
            {
                return false;
            }
            if ((nRowID >=0) && (nRowID < m_StationNameBottomBorderFlagArray.Length))
            {
                return m_StationNameBottomBorderFlagArray[nRowID];
            }
            return false;
        }
        
        /// <summary>
        /// 指定した行IDの発着欄下線情報を取得する
        /// </summary>
        /// <param name="nRowID">発着欄下線情報を取得したい行のID</param>
        /// <returns>指定した行IDの発着欄下線情報</returns>
        public bool GetDoDrawArrOrDepBottomBorderInfo(int nRowID)
        {
            if (m_ArrOrDepBottomBorderFlagArray == null)
            {
                return false;
            }
            // Returns false when UpdateArrOrDepBorderInfo built nothing or the row is out of
            // range.
            if ((nRowID >=0) && (nRowID < m_ArrOrDepBottomBorderFlagArray.Length))
            {
                return m_ArrOrDepBottomBorderFlagArray[nRowID];
            }
            return false;
        }
        
        /// <summary>
        /// 表示されるダイヤグラムの列数を取得する
        /// </summary>
        /// <returns>表示されるダイヤグラムの列数</returns>
        public int GetTrainColumnCount()
        {
            // Zero when there are no columns, including after the last one has been deleted.
            if (m_GridValuesPerTrainArray != null)
            {
                return m_GridValuesPerTrainArray.Length;
            }
            return 0;
        }
        
        /// <summary>
        /// 指定した列IDの列車情報を取得するための情報を取得する
        /// </summary>
        /// <param name="nTrainID">情報を取得したい列のID</param>
        /// <returns>指定した列IDの列車情報を取得するための情報</returns>
        public GridValuesPerTrain GetThisGridValuesPerTrain(int nTrainID)
        {
            if (m_GridValuesPerTrainArray == null) { return null; }

            // The index is a column position, which matches the train's index within its direction
            // when the columns were filled in order.
            if (nTrainID >= 0 && nTrainID < m_GridValuesPerTrainArray.Length)
            {
                return m_GridValuesPerTrainArray[nTrainID];
            }

            return null;
        }
        
        /// <summary>
        /// 指定した駅名を保持している行のインデックスを取得する
        /// </summary>
        /// <param name="strStationName">指定したい駅名</param>
        /// <returns>指定した駅名を保持している行のインデックス</returns>
        public int GetRowIndexFromThisStationName(string strStationName)
        {
            // Returns the first row with this name, which is a station's first row; unlike
            // GetStationNumInArray it does not move on to a following departure row. -1 means the
            // name was not found or there are no rows.
            if (m_StationNameArray == null) { return -1; }

            int n = -1;
            for (int i = 0; i < m_StationNameArray.Length; i++)
            {
                if (m_StationNameArray[i] == strStationName)
                {
                    n = i;
                    break;
                }
            }
            
            return n;
        }
        
        /// <summary>
        /// 指定した列車の時刻表等のグリッド情報を更新する
        /// </summary>
        /// <param name="bIsDown"> 上り or 下りの指定 </param>
        /// <param name="nTrnID"> 列車ID </param>
        /// <param name="trnItem"> 更新をしたい列車の列車情報．
        /// 列車IDで指定する場合はnullを指定．
        /// 列車IDに-1を指定した場合は，trnItemから列車IDを検索する．
        /// </param>
        /// <param name="dgInfoIntfc"> ダイヤグラムの各情報保持クラスを管理しているクラス </param>
        public void UpdateThisTrainTime(bool bIsDown, int nTrnID, TrainItem trnItem, DiagramInfoInterface dgInfoIntfc)
        {
            // Recomputes one train's column: the header, a time or blank in every row, then arrows
            // and through-section graphics. The train is named either by index (nTrnID not -1,
            // trnItem ignored) or by item (nTrnID -1, index found by ID).
            if (dgInfoIntfc == null) { return; }

            // Needs the rows built, because every row gets a cell value.
            if (m_StationNameArray == null) { return; }
            if (m_ArrOrDepStringArray == null) { return; }
            
            if (nTrnID != -1)
            {
                // A given index overrides any trnItem passed in.
                trnItem = dgInfoIntfc.GetTrainInfo().GetTrain(bIsDown, nTrnID);
                if (trnItem == null) { return; }
            }
            else
            {
                if (trnItem == null) { return; }

                // Can yield -1 when the train is not in the list; that falls through to creating
                // and appending a new column.
                nTrnID = this.GetIDOfThisTrain(trnItem, dgInfoIntfc);
            }

            
            bool bGenerateNewItem = false;
            
            GridValuesPerTrain gridValuesPerTrain;
            // An existing column at the index is reused and overwritten row by row.
            if ((m_GridValuesPerTrainArray != null) && (nTrnID >= 0) && (nTrnID < m_GridValuesPerTrainArray.Length))
            {
                gridValuesPerTrain = m_GridValuesPerTrainArray[nTrnID];
            }
            else
            {
                // The new column is appended at the end below, so it lands at index nTrnID only
                // when nTrnID equals the current column count, as when UpdateTrains walks IDs 0,
                // 1, 2 on an empty array.
                gridValuesPerTrain = new GridValuesPerTrain();
                bGenerateNewItem = true;
            }

            //===========================================================
            // 列ヘッダに表示する列車名を設定
            //===========================================================
            //
            gridValuesPerTrain.Header = trnItem.GetCombinedTrainName();
                
            // 各駅における発着情報の更新
            string departureText = m_MultiLanguage.Get_DepartureInTimeTable( System.Globalization.CultureInfo.CurrentCulture );
            // Every row is written, so cells left over from an earlier state of a reused column
            // are replaced or blanked.
            for (int i = 0; i < m_StationNameArray.Length; i++)
            {
                string s = m_StationNameArray[i];
                // Departure rows reuse the station name from the row above.
                if (s == "") { s = m_StationNameArray[i - 1]; }
                
                // Arrival and departure rows are told apart by the localized label text, matching
                // how the rows were built.
                bool bArrOrDep = (m_ArrOrDepStringArray[i] == departureText);
                // Arrows and through-section graphics are applied after the times, so they are the
                // last values written to their rows.
                string t = GetThisTime(trnItem, dgInfoIntfc, s, bArrOrDep);
                gridValuesPerTrain.ApplyCellValue(i, t);
            }

            //
            // 他路線乗り入れを示す矢印を追加する．
            //
            this.AddToOtherArrows(trnItem, gridValuesPerTrain);
            
            //
            // 他路線乗り入れ区間を示すセルを追加する．
            //
            this.AddToOtherGraphics(trnItem, gridValuesPerTrain, dgInfoIntfc);

            //===========================================================
            // 情報を反映
            //===========================================================
            //
            if (bGenerateNewItem)
            {
                // Only a new column is appended; a reused one is already in place and is assigned
                // back to the same slot.
                if (m_GridValuesPerTrainArray == null)
                {
                    m_GridValuesPerTrainArray = new GridValuesPerTrain[1];
                }
                else
                {
                    Array.Resize(ref m_GridValuesPerTrainArray, m_GridValuesPerTrainArray.Length + 1);
                }
                m_GridValuesPerTrainArray[m_GridValuesPerTrainArray.Length - 1] = gridValuesPerTrain;
            }
            else
            {
                m_GridValuesPerTrainArray[nTrnID] = gridValuesPerTrain;
            }

            return;
        }
        
        /// <summary>
        /// グリッドに列車の情報を追加する
        /// </summary>
        /// <param name="trnItem">追加したい列車の情報</param>
        public void AddTrain(TrainItem trnItem)
        {
            if (trnItem == null) { return; }
            
            // Appends an empty column that carries only the header; no times are filled in here.
            GridValuesPerTrain gridValuesPerTrain = new GridValuesPerTrain();
            gridValuesPerTrain.Header = trnItem.GetCombinedTrainName();

            // A null array becomes a one-element array, the same growth pattern as the row arrays.
            if (m_GridValuesPerTrainArray == null)
            {
                m_GridValuesPerTrainArray = new GridValuesPerTrain[1];
            }
            else
            {
                Array.Resize(ref m_GridValuesPerTrainArray, m_GridValuesPerTrainArray.Length + 1);
            }
            m_GridValuesPerTrainArray[m_GridValuesPerTrainArray.Length - 1] = gridValuesPerTrain;
        }
        
        /// <summary>
        /// グリッドの指定した位置に列車の情報を挿入する
        /// </summary>
        /// <param name="trnItem">挿入したい列車の情報</param>
        /// <param name="nTrainID">挿入したい列車のインデックス位置</param>
        public void InsertTrain(TrainItem trnItem, int nTrainID)
        {
            if (trnItem == null) { return; }
            // Needs at least one existing column; with none, nothing is inserted.
            if (m_GridValuesPerTrainArray == null) { return; }
            
            GridValuesPerTrain gridValuesPerTrain = new GridValuesPerTrain();
            gridValuesPerTrain.Header = trnItem.GetCombinedTrainName();

            Array.Resize(ref m_GridValuesPerTrainArray, m_GridValuesPerTrainArray.Length + 1);
            // Shifts columns from nTrainID onward one place to the right; nTrainID must be between
            // 0 and the old column count. Example: columns a, b, c with an insert at 1 become a,
            // new, b, c.
            for (int i = m_GridValuesPerTrainArray.Length - 1; i >= nTrainID + 1; i--)
            {
                m_GridValuesPerTrainArray[i] = m_GridValuesPerTrainArray[i-1];
            }
            // The new column has a header but no cell values.
            m_GridValuesPerTrainArray[nTrainID] = gridValuesPerTrain;
        }
        
        /// <summary>
        /// グリッドの指定した位置の列車の情報を削除する
        /// </summary>
        /// <param name="nTrainID">削除したい列車のインデックス位置</param>
        /// <returns>削除が成功したかどうかの真偽値</returns>
        public bool DeleteThisTrain(int nTrainID)
        {
            if (m_GridValuesPerTrainArray == null) { return false; }
            // An out-of-range index returns false and leaves the array unchanged.
            if (nTrainID >= 0 && nTrainID < m_GridValuesPerTrainArray.Length)
            {
                // Shifts later columns one place left over the deleted one, then drops the last
                // slot.
                for (int nTrnID = nTrainID; nTrnID < m_GridValuesPerTrainArray.Length - 1; nTrnID++)
                {
                    m_GridValuesPerTrainArray[nTrnID] = m_GridValuesPerTrainArray[nTrnID + 1];
                }
                if (m_GridValuesPerTrainArray.Length >= 2)
                {
                    Array.Resize(ref m_GridValuesPerTrainArray, m_GridValuesPerTrainArray.Length - 1);
                }
                else
                {
                    // Removing the last column sets the array to null rather than empty, so
                    // InsertTrain and CreatePatternDiagram refuse until a column is added again.
                    m_GridValuesPerTrainArray = null;
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// グリッドの指定した位置の列車の情報を削除する
        /// </summary>
        /// <param name="trainIDArray">削除したい列車のインデックス位置の配列</param>
        /// <returns>削除が成功したかどうかの真偽値</returns>
        public bool DeleteTheseTrains(int[] trainIDArray)
        {
            if (trainIDArray == null) { return false; }
            // Deletes from the end of the array backwards, so with IDs in ascending order earlier
            // indices are not shifted by later deletions. Example: deleting 1 and 3 of five
            // columns removes 3 first, then 1; in the other order, the old column 3 would have
            // moved to 2.
            for (int i = trainIDArray.Length - 1; i >= 0; i--)
            {
                int trnID = trainIDArray[i];
                // Stops at the first failed deletion; columns already removed stay removed.
                if (DeleteThisTrain(trnID) == false)
                {
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// グリッドの全ての列車情報を削除する
        /// </summary>
        public void DeleteAllTrains()
        {
            // Same null state as after ClearAllInfo for the columns; the rows are kept.
            if (m_GridValuesPerTrainArray != null)
            {
                m_GridValuesPerTrainArray = null;
            }
            return;
        }
        
        /// <summary>
        /// 指定したIDの列車に対して，他の列車の情報を統合し，時刻表データ等のグリッドを更新する
        /// </summary>
        /// <param name="bIsDown"> 上り or 下りの指定 </param>
        /// <param name="selectedTrainIDArray"> 選択した列車IDの配列 </param>
        /// <param name="nMergedTrainID"> 統合先の列車ID </param>
        /// <param name="mergedTrainItem"> 統合した後の列車情報 </param>
        /// <param name="dgInfoIntfc"> ダイヤグラムの各情報保持クラスを管理しているクラス </param>
        /// <returns> 正しく更新できたらtrue </returns>
        public bool MergeTrains(bool bIsDown, int[] selectedTrainIDArray, int nMergedTrainID, TrainItem mergedTrainItem, DiagramInfoInterface dgInfoIntfc)
        {
            if (selectedTrainIDArray == null) { return false; }
            if (mergedTrainItem == null) { return false; }
            if (dgInfoIntfc == null) { return false; }

            // Removes every selected column except the merge target, going backwards for the same
            // reason as DeleteTheseTrains; a failure returns false partway through.
            for (int i = selectedTrainIDArray.Length - 1; i >= 0; i--)
            {
                int nTrainID = selectedTrainIDArray[i];
                // The merge target is skipped, so its column survives and is refreshed below.
                if (nTrainID == nMergedTrainID) { continue; }
                if (DeleteThisTrain(nTrainID) == false)
                {
                    return false;
                }
            }

            // Passing -1 makes the column index come from the merged item's ID in TrainInfo rather
            // than from nMergedTrainID, which the deletions of lower columns may have shifted.
            this.UpdateThisTrainTime(bIsDown, -1, mergedTrainItem, dgInfoIntfc);
            
            return true;
        }
        
        /// <summary>
        /// パターンダイヤ作成で追加された列車をグリッドに反映する
        /// </summary>
        /// <param name="bIsDown"> 上り or 下りの指定 </param>
        /// <param name="nAddedTrainCount"> パターンダイヤを作成した列車の数 </param>
        /// <param name="dgInfoIntfc"> ダイヤグラムの各情報保持クラスを管理しているクラス </param>
        /// <returns> パターンダイヤを作成できたらtrue </returns>
        public bool CreatePatternDiagram(bool bIsDown, int nAddedTrainCount, DiagramInfoInterface dgInfoIntfc)
        {
            // A count of -1 returns false at once.
            if (nAddedTrainCount == -1) { return false; }
            if (dgInfoIntfc == null) { return false; }

            int nTrainCountOfTargetDirection = dgInfoIntfc.GetTrainInfo().GetTrainCount(bIsDown);
            // The added trains are taken to be the last nAddedTrainCount trains of this direction
            // in TrainInfo.
            if (nTrainCountOfTargetDirection < nAddedTrainCount) { return false; }

            // Needs existing columns.
            if (m_GridValuesPerTrainArray == null) { return false; }

            // Grows the column array by the added count; the new slots start null until the loop
            // fills them.
            Array.Resize(ref m_GridValuesPerTrainArray, m_GridValuesPerTrainArray.Length + nAddedTrainCount);

            // The loop starts one index before the first added train and runs to the last train.
            // Example: 10 trains with 3 added gives indices 6 through 9.
            for (int nTrainID = nTrainCountOfTargetDirection - nAddedTrainCount - 1; nTrainID < nTrainCountOfTargetDirection; nTrainID++)
            {
                GridValuesPerTrain gridValuesPerTrain = new GridValuesPerTrain();
                m_GridValuesPerTrainArray[nTrainID] = gridValuesPerTrain;

                // The slot was just filled, so UpdateThisTrainTime finds the index in range and
                // reuses that fresh column in place instead of appending.
                this.UpdateThisTrainTime(bIsDown, nTrainID, null, dgInfoIntfc);
            }
            
            return true;
        }
        
        /// <summary>
        /// 選択されたセルの列車・駅について発着時刻を更新する
        /// </summary>
        /// <param name="bIsDown"> 上り or 下りの指定 </param>
        /// <param name="selectedTimeCellKeyStringArray"> 選択されたセルのキー文字列の配列 </param>
        /// <param name="dgInfoIntfc"> ダイヤグラムの各情報保持クラスを管理しているクラス </param>
        /// <returns> 更新できたかどうかの真偽値 </returns>
        public bool UpdateSelectedCellInfo(bool bIsDown, string[] selectedTimeCellKeyStringArray, DiagramInfoInterface dgInfoIntfc)
        {
            // Each key is expected as three comma-separated parts: a train column index first and
            // a station name second. Keys with any other part count are ignored, so a station name
            // containing a comma is skipped.
            if (selectedTimeCellKeyStringArray == null) { return false; }
            if (dgInfoIntfc == null) { return false; }

            // First pass: collect distinct train indices, in first-seen order, from keys whose
            // first part parses as an integer.
            int[] nTrainIDArray = null;
            for (int i = 0; i < selectedTimeCellKeyStringArray.Length; i++)
            {
                string[] kk = selectedTimeCellKeyStringArray[i].Split(new char[]{','});
                int nTrainID = 0;
                if ((kk.Length == 3) && int.TryParse(kk[0], out nTrainID))
                {
                    if (nTrainIDArray == null)
                    {
                        nTrainIDArray = new int[1];
                        nTrainIDArray[0] = nTrainID;
                    }
                    else
                    {
                        // A linear search keeps duplicates out, since several selected cells can
                        // belong to one train.
                        bool bExists = false;
                        for (int p = 0; p < nTrainIDArray.Length; p++)
                        {
                            if (nTrainIDArray[p] == nTrainID)
                            {
                                bExists = true;
                                break;
                            }
                        }
                        if (bExists == false)
                        {
                            Array.Resize(ref nTrainIDArray, nTrainIDArray.Length + 1);
                            nTrainIDArray[nTrainIDArray.Length - 1] = nTrainID;
                        }
                    }
                }
            }
            // If no key was usable, the method returns false.
            if (nTrainIDArray == null) { return false; }
            
            for (int i = 0; i < nTrainIDArray.Length; i++)
            {
                int nTrainID = nTrainIDArray[i];
                // Second pass: distinct station names, gathered from all keys rather than only
                // this train's, so every selected train has every selected station refreshed.
                string[] strStnNameArray = null;
                for (int p = 0; p < selectedTimeCellKeyStringArray.Length; p++)
                {
                    string[] kk = selectedTimeCellKeyStringArray[p].Split(new char[]{','});
                    if (kk.Length == 3)
                    {
                        if (strStnNameArray == null)
                        {
                            strStnNameArray = new string[1];
                            strStnNameArray[0] = kk[1];
                        }
                        else
                        {
                            bool bExists = false;
                            for (int q = 0; q < strStnNameArray.Length; q++)
                            {
                                if (strStnNameArray[q] == kk[1])
                                {
                                    bExists = true;
                                    break;
                                }
                            }
                            if (bExists == false)
                            {
                                Array.Resize(ref strStnNameArray, strStnNameArray.Length + 1);
                                strStnNameArray[strStnNameArray.Length - 1] = kk[1];
                            }
                        }
                    }
                }
                
                if (strStnNameArray != null)
                {
                    for (int p = 0; p < strStnNameArray.Length; p++)
                    {
                        // Refreshes only time cells, and one station can cover two rows.
                        this.UpdateThisStationTimeOfThisTrain(bIsDown, nTrainID, strStnNameArray[p], dgInfoIntfc);
                    }
                }
            }
            
            // Returns true once at least one key was usable, whatever the individual refreshes
            // did.
            return true;
        }

    }
}
