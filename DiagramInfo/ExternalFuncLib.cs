using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

namespace DiagramInfo
{
    /// <summary>
    /// 関数ライブラリ
    /// </summary>
    public class ExternalFuncLib
    {
        /// <summary>
        /// Culture captured once, when the object is constructed. Paste and bulk time shift use it
        /// to fetch the localised departure label, while copy reads the current culture again at
        /// call time.
        /// </summary>
        System.Globalization.CultureInfo m_Culture;
        /// <summary>
        /// Helper used for station-index lookup and for time subtraction during interpolation.
        /// </summary>
        FunctionLib.FunctionLibInterface funcLibIntfc;
        /// <summary>
        /// Supplies the localised departure label. A cell key whose third field equals this label
        /// is treated as a departure cell; any other label is treated as arrival.
        /// </summary>
        MultiLanguage.MultiLanguageInterface m_MultiLanguage;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExternalFuncLib()
        {
            // All three fields are set once here and are never reassigned, so a single instance
            // keeps the same culture and helpers for its whole lifetime.
            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
            funcLibIntfc = new FunctionLib.FunctionLibInterface();
            m_MultiLanguage = new MultiLanguage.MultiLanguageInterface();
        }

        #region プライベート関数

        /// <summary>
        /// この列車のこの駅に通過時刻が記載されているか否かを調べる
        /// </summary>
        /// <param name="trnItem">内部列車情報</param>
        /// <param name="strName">駅名</param>
        /// <returns>bool</returns>
        private bool IsPassingTimeSpecified(TrainItem trnItem, string strName)
        {
            // True only when the train has an entry for the station, the entry is a pass, and its
            // time is not the DateTime(0) value this class uses throughout to mean "no time
            // recorded".
            return (trnItem.FindThisTimeTableItem(strName) && trnItem.IsPassage(strName) && trnItem.GetTime(strName) != new DateTime(0));
        }
        /// <summary>
        /// 著駅と停止のみの直近の停止駅順序を求める
        /// </summary>
        /// <param name="trnItem">内部列車情報</param>
        /// <param name="nStnID">駅ナンバリング名</param>
        /// <param name="stnNames">駅名リスト</param>
        /// <returns>配列[0]:最も近い前の停止駅の順序、配列[1]:最も近い後の停止駅の順序</returns>
        private List<int> GetNearestTrainStops(TrainItem trnItem, int nStnID, List<string> stnNames)
        {
            // Scans backward from the target index itself, so a target that is a stop (an entry
            // that is not a pass) is its own nearest previous stop. Example: stops at indices 2
            // and 7 with target 4 give [2,7]; a stop at index 4 gives [4,4].
            int nPrevFirstStnOrder = -1;
            for (int i = nStnID; i >= 0; i--)
            {
                if (trnItem.FindThisTimeTableItem(stnNames[i]) && !trnItem.IsPassage(stnNames[i]))
                {
                    nPrevFirstStnOrder = i;
                    break;
                }
            }
            // Mirror scan forward, again starting at the target index, to find the nearest
            // following stop.
            int nNextFirstStnOrder = -1;
            for (int i = nStnID; i < stnNames.Count; i++)
            {
                if (trnItem.FindThisTimeTableItem(stnNames[i]) && !trnItem.IsPassage(stnNames[i]))
                {
                    nNextFirstStnOrder = i;
                    break; ;
                }
            }
            List<int> lsStnOrder = new List<int>();            
            // If no stop exists on either side, the result is [-1,-1] and the first/last-station
            // fallbacks below are not tried.
            if (nPrevFirstStnOrder == -1 && nNextFirstStnOrder == -1)
            {
                lsStnOrder.Add(-1);
                lsStnOrder.Add(-1);
            }
            else
            {
                // When only one side found a stop, the missing side may fall back to the first (or
                // last) station in stnNames, provided the train has an entry there with a non-zero
                // time. This lets passing entries at either end of the list act as bounds.
                if (nPrevFirstStnOrder == -1 && trnItem.FindThisTimeTableItem(stnNames[0]) && trnItem.GetTime(stnNames[0]) != new DateTime(0))
                {
                    nPrevFirstStnOrder = 0;
                }
                // Same fallback for the following side, using the final station in the list.
                if (nNextFirstStnOrder == -1 && trnItem.FindThisTimeTableItem(stnNames[stnNames.Count - 1]) && trnItem.GetTime(stnNames[stnNames.Count - 1]) != new DateTime(0))
                {
                    nNextFirstStnOrder = stnNames.Count - 1;
                }
                lsStnOrder.Add(nPrevFirstStnOrder);
                lsStnOrder.Add(nNextFirstStnOrder);
            }
            // Always a two-element list ordered [previous, next]. Either element can still be -1,
            // which GetTimeAtThisStation checks before it indexes stnNames.
            return lsStnOrder;
        }
        /// <summary>
        /// GridViewの時刻欄が更新されたのにあわせて、内部の列車ダイヤ情報を修正する
        /// </summary>
        /// <param name="bIsDown">列車が上りか否か</param>
        /// <param name="nTrnID">列車名</param>
        /// <param name="nStationRowID">　駅ナンバリング</param>
        /// <param name="stnname">列車が変更を受けた駅名</param>
        /// <param name="bIsDpt">列車が変更を受けた駅の上り発下り着フラグ</param>
        /// <param name="strTimeValue">変更先の時刻値</param>
        /// <param name="bIsAutomaticComplement">鈴速入力補完ありか否かのフラグ</param>
        /// <param name="trnInfo">内部列車情報リスト</param>
        /// <param name="stnNames">駅名リスト</param>
        /// <param name="stnDic">駅リスト（駅名対応）</param>
        /// <param name="myDtGrdVw">フォームのMyDataGridView</param>
        private void UpdateTime_MyDataGridView(bool bIsDown, int nTrnID, int nStationRowID, string stnname, bool bIsDpt, string strTimeValue, bool bIsAutomaticComplement, TrainInfo trnInfo, List<string> stnNames, Dictionary<string, StationItem> stnDic, MyDataGridView.MyDataGridView myDtGrdVw)
        {
            // Normalisation order matters: trim, reject marker strings, strip enclosing
            // parentheses, remove hyphens, then optionally auto-complete. The result is expected
            // to be a plain digit string such as "645", "1230" or "64530".
            strTimeValue = strTimeValue.Trim();
            // MyDataGridView上に特例設定の文字列あるいは空白とみなすと判定された場合は、何もせず終了
            if (strTimeValue == FunctionLib.FixedValues.DIAGRAMGRID_TOOTHER_ARROW.Trim()
                || strTimeValue == FunctionLib.FixedValues.DIAGRAMGRID_TOOTHER_GRAPHIC.Trim()
                || strTimeValue == FunctionLib.FixedValues.DIAGRAMGRID_PASSAGE_GRAPHIC.Trim()
                || strTimeValue == "(---)" )
            {
                // Arrow, pass-graphic and "(---)" cell texts are display markers, not times, so
                // entering one leaves the train data untouched.
                return;
            }
            // 小括弧付き文字列の場合の処理
            if (strTimeValue.Length >= 3)
            {
                // 一文字目が「(」, 最終文字が「)」かどうかを確認する
                if (strTimeValue[0] == '(' && strTimeValue[strTimeValue.Length-1] == ')')
                {
                    // 第2文字から最終文字の一つ前までの文字を対処とする
                    strTimeValue = strTimeValue.Substring(1, strTimeValue.Length - 2);
                }
            }
            // 秒を表示したときの「-」を抜き去る（645-30 → 64530）
            strTimeValue = strTimeValue.Replace("-", "");


            // 鈴速入力補完ありのチェックが付いていたら、変更内容を補正する
            if (bIsAutomaticComplement)
            {
                // Runs only after parentheses and hyphens are removed, so the completer receives
                // bare digits; it changes only one- or two-character values.
                strTimeValue = GetAutomaticComplementedTimeValue_MyDataGridView(strTimeValue, nTrnID, nStationRowID, myDtGrdVw);
            }
            // 記憶用の時刻変数を定義する
            string strH;
            // The split below works from the right. Example: "5" gives 0:05:00, "1230" gives
            // 12:30:00, and "64530" (typed as 645-30) gives 6:45:30.
            string strM;
            string strS;
            // 「時」「分」「秒」を格納して行く
            if (strTimeValue.Length <= 2)
            {
                // A value of up to two characters is minutes only. An empty string (a cleared
                // cell) reaches here with strM = "", which then fails parsing and leads to
                // deletion.
                strH = "0";
                strM = strTimeValue;
                strS = "0";
            }
            else if (strTimeValue.Length <= 4)
            {
                // Three or four characters: the last two are minutes and whatever precedes them is
                // the hour, so "645" gives hour 6.
                strH = strTimeValue.Substring(0, strTimeValue.Length - 2);
                strM = strTimeValue.Substring(strTimeValue.Length-2, 2);
                strS = "0";
            }
            else
            {
                // Five or more characters: the last two are seconds and the two before are
                // minutes; everything left of those is the hour.
                strH = strTimeValue.Substring(0, strTimeValue.Length - 4);
                strM = strTimeValue.Substring(strTimeValue.Length - 4, 2);
                strS = strTimeValue.Substring(strTimeValue.Length - 2, 2);
            }
            // 入力履歴の解釈を行う
            bool bParseErrExist = false;
            // Each part starts at -1, so any part that fails to parse also fails the range test
            // below.
            int nH = -1;
            int nM = -1;
            int nS = -1;
            // Any non-numeric part, such as an empty cell or a letter, sets the error flag. This
            // is not reported; it is handled as a delete request.
            if (!Int32.TryParse(strH, out nH))
            {
                bParseErrExist = true;
            }
            if (!Int32.TryParse(strM, out nM))
            {
                bParseErrExist = true;
            }
            if (!Int32.TryParse(strS, out nS))
            {
                bParseErrExist = true;
            }
            // 解釈エラーがあった場合は、その駅で時刻を削除する処理だとみなす
            if (bParseErrExist == true)
            {
                // 当該駅での時刻情報を削除する
                DeleteTime(bIsDown, nTrnID, stnname, bIsDpt, trnInfo, stnNames, stnDic);
                // Deletion goes through DeleteTime, which takes the station's arrival/departure
                // definition into account instead of simply removing the entry.
                return;
            }
            // Only real clock values are accepted: hours 0–23, minutes and seconds 0–59. Example:
            // "2460" parses but fails here because minute 60 is out of range.
            if (nH >= 0 && nH <= 23 && nM >= 0 && nM <= 59 && nS >= 0 && nS <= 59)
            {
                // For a passing station there is one meaningful time, so the arrival and departure
                // sides are both overwritten with the same value regardless of which cell was
                // edited.
                if (trnInfo.GetTrain(bIsDown, nTrnID).IsPassage(stnname))
                {
                    // 既存の時刻情報と入力された時刻情報が異なっているかを確認して上書きする処理を実行する（通過なので、着と発の両者が対象となる）
                    ModifyTime(false, trnInfo.GetTrain(bIsDown, nTrnID), stnname, true, nH, nM, nS, stnNames, stnDic);
                    // ModifyTime adds the entry if it is missing, so the second call always finds
                    // the entry the first call may have created.
                    ModifyTime(false, trnInfo.GetTrain(bIsDown, nTrnID), stnname, false, nH, nM, nS, stnNames, stnDic);
                }
                else
                {
                    // 既存の時刻情報と入力された時刻情報が異なっているかを確認して上書きする処理を実行する（着か発かを識別して対象とする）
                    ModifyTime(false, trnInfo.GetTrain(bIsDown, nTrnID), stnname, bIsDpt, nH, nM, nS, stnNames, stnDic);
                }
            }
            else
            {
                // Out-of-range values are reported to the user and the train data is left
                // unchanged.
                MessageBox.Show("時刻として認識できない値が設定されました");
            }
        }
        /// <summary>
        /// この列車のこの駅に最も近い時刻値をMyDataGridView上で探し出して帰す
        /// </summary>
        /// <param name="nTrainID">列車ID</param>
        /// <param name="nStationRowNum">駅ナンバリング</param>
        /// <param name="myDtGrdVw">データグリッドビューインスタンス</param>
        /// <returns>時刻値（失敗した場合は空文字が帰る）</returns>
        string GetNearestTimeValue_MyDataGridView(int nTrainID, int nStationRowNum, MyDataGridView.MyDataGridView myDtGrdVw)
        {
            // Returns an empty string when the row is inside the fixed header rows or when every
            // cell above it is blank or a marker.
            string time = "";
            // 調査すべき駅が存在していたら
            if (nStationRowNum >= myDtGrdVw.FixedRowCount)
            {
                // 調査すべき駅の上部からさかのぼって調べて行く
                int nClmNum = nTrainID + myDtGrdVw.FixedColCount;
                // The starting row is included, so the cell being edited is itself a candidate;
                // whatever it held before the edit can be the value returned.
                for (int i = nStationRowNum; i >= myDtGrdVw.FixedRowCount; i--)
                {
                    // Columns are offset by FixedColCount because the first grid columns are fixed
                    // headers; train 0 is the first data column.
                    string strTmpTime = myDtGrdVw.GetCellValue(nClmNum, i);
                    // Cell text is compared untrimmed against the marker constants, so only exact
                    // matches are skipped as non-times.
                    if (strTmpTime != "" &&
                        strTmpTime != FunctionLib.FixedValues.DIAGRAMGRID_PASSAGE_GRAPHIC &&
                        strTmpTime != FunctionLib.FixedValues.DIAGRAMGRID_TOOTHER_GRAPHIC && 
                        strTmpTime != FunctionLib.FixedValues.DIAGRAMGRID_TOOTHER_ARROW )
                    {
                        time = strTmpTime;
                        break;
                    }
                } // 時刻が空欄値でも通過を表す記号値でも無い駅を調べるまで上に向けて順々に調べる
            }
            // 発着を表す「-」については特別な処理を行う（抜き去る）
            if (time.Contains("-"))
            {
                // Strips the seconds separator so the caller gets digits only. Example: "645-30"
                // becomes "64530".
                time = time.Replace("-", "");
            }
            return time;
        }
        /// <summary>
        /// MyDataGridviewで行われた変更を受けて、鈴速補完を行った後の新たな入力値を帰す
        /// </summary>
        /// <param name="value">変更値</param>
        /// <param name="nTrainID">変更したグリッドの列数</param>
        /// <param name="nStationRowID">変更したグリッドの行数</param>
        /// <param name="myDtGrdVw">データグリッドビューインスタンス</param>
        /// <returns></returns>
        private string GetAutomaticComplementedTimeValue_MyDataGridView(string value, int nTrainID, int nStationRowID, MyDataGridView.MyDataGridView myDtGrdVw)
        {
            // 2字以下だったら、4字表記に補完する
            if (value.Length == 1 || value.Length == 2)
            {
                // Only values of one or two characters are completed; longer values are returned
                // unchanged.
                int nTmpValue = -1;
                // Non-numeric short input is left as it is, so UpdateTime later treats it as a
                // parse error and a delete.
                if (Int32.TryParse(value, out nTmpValue))
                {
                    // 直近の値を調べる
                    string strNearestTimeValue = GetNearestTimeValue_MyDataGridView(nTrainID, nStationRowID, myDtGrdVw);
                    // The nearest time is read from the grid column, not from TrainItem, so it
                    // reflects what is displayed.
                    string strH = "";
                    string strM = "";
                    // 取得した像の長さに応じて「時」「分」を格納する
                    if (strNearestTimeValue.Length == 3 || strNearestTimeValue.Length == 5)
                    {
                        // Three- or five-digit times have a one-digit hour ("758", "75830"); four-
                        // or six-digit times have a two-digit hour ("0758", "075830").
                        strH = strNearestTimeValue.Substring(0, 1);
                        strM = strNearestTimeValue.Substring(1, 2);
                    }
                    else if (strNearestTimeValue.Length == 4 || strNearestTimeValue.Length == 6)
                    {
                        strH = strNearestTimeValue.Substring(0, 2);
                        strM = strNearestTimeValue.Substring(2, 2);
                    }
                    // If the nearest value is empty or of any other length, strH stays empty,
                    // TryParse fails, and the typed value is returned unchanged.
                    int nTmpH = -1;
                    int nTmpM = -1;
                    if (Int32.TryParse(strH, out nTmpH) && Int32.TryParse(strM, out nTmpM))
                    {
                        // When the typed minute is lower than the reference minute, the time is
                        // assumed to fall in the next hour. Example: reference "0758" and input
                        // "5" give "0805"; input "59" gives "0759".
                        if (nTmpM > nTmpValue)
                        {
                            // The modulo wraps past midnight. Example: reference "2350" and input
                            // "10" give "0010".
                            value = ((nTmpH + 1) % 24).ToString("00") + nTmpValue.ToString("00");
                        }
                        else
                        {
                            // Equal minutes stay in the same hour, so reference "0758" with input
                            // "58" gives "0758".
                            value = nTmpH.ToString("00") + nTmpValue.ToString("00");
                        }
                    }
                }
                // そうで無かったら、値はそのままにしておく
            }
            // The result is always four digits when completion applied, which UpdateTime then
            // splits as HHMM with zero seconds.
            return value;
        }
        /// <summary>
        /// 発着時刻値を時分秒に分割する
        /// </summary>
        /// <param name="nValue">発着時刻値</param>
        /// <returns>分割された発着時刻値</returns>
        private int[] SplitTimeValue(int nValue)      
        {
            // Decodes the digit-packed numbers this class uses: below 10000 is HHMM, otherwise
            // HHMMSS.
            int nHour;
            int nMinute;
            int nSecond;
            // Example: 1230 gives [12,30,0]; 645 gives [6,45,0].
            if (nValue < 10000)
            {
                nHour = nValue / 100;
                nMinute = nValue % 100;
                nSecond = 0;
            }
            else
            {
                // Example: 64530 gives hour 6, leaves 4530, then minute 45 and second 30.
                nHour = nValue / 10000;
                nValue = nValue % 10000;
                nMinute = nValue / 100;
                nSecond = nValue % 100;
            }
            // Array order is always [hour, minute, second].
            return (new int[] { nHour, nMinute, nSecond });
        } 
        /// <summary>
        /// この列車のこの駅の時刻を削除する
        /// </summary>
        /// <param name="bisdown">列車が上りか否かのフラグ</param>
        /// <param name="nID">列車ID</param>
        /// <param name="stnname">駅名</param>
        /// <param name="isdpt">駅のdepか否かのフラグ</param>
        /// <param name="trnInfo">内部時刻情報</param>
        /// <param name="stnNames">駅名リスト</param>
        /// <param name="stnDic">駅内部情報辞書</param>
        /// <returns>bool型　成否</returns>
        private bool DeleteTime(bool bisdown, int nID, string stnname, bool isdpt, TrainInfo trnInfo, List<string> stnNames,  Dictionary<string, StationItem> stnDic)
        {
            // Finds the station's position in stnNames, or leaves -1 when the name is absent.
            int nStationID = -1;            
            for (int j = 0; j < stnNames.Count; j++)
            {
                if (stnNames[j] == stnname)
                {
                    nStationID = j;
                    break;
                }
            }
            // Returns false only when the train does not exist; a station with no entry still
            // yields true without any change.
            TrainItem trn = trnInfo.GetTrain(bisdown, nID);
            if (trn == null)
            {
                return false;
            }
            // stnDic must contain the station whenever the train has an entry for it, because the
            // indexer throws on a missing key.
            if (trn.FindThisTimeTableItem(stnname))
            {
                // The station definition decides how a blank cell is read: a station that is both
                // an arrival and a departure point treats its two cells differently.
                StationItem stn = stnDic[stnname];
                // At a station with both sides, blanking one cell either removes the entry or only
                // zeroes the stop, depending on which cell and whether this is the train's last
                // station.
                if (stn.Arrival && stn.Departure) // 着駅であり、発駅であることも確定しているので、その内容を推測して削除して良い駅であるのかを確認する
                {
                    // 終端駅であるかをまずは確認する
                    if (trn.IsLastStation(stnname))
                    {
                        // 着="-"であるならば、内部時刻情報を削除する。そうでない場合は、何もしない
                        if (isdpt == false)
                        {
                            // At the train's last station only the arrival cell matters, so
                            // blanking it removes the entry; blanking the departure cell there
                            // changes nothing.
                            trn.DeleteThisTimeTableItem(stnname);
                        }
                    }
                    else // 終端駅でないのであればば
                    {
                        // 発="-"であるならば、内部時刻情報を削除する。そうでない場合は、着をゼロ停車にする。
                        if (isdpt == true)
                        {
                            // At an intermediate station, blanking the departure cell removes the
                            // whole entry.
                            trn.DeleteThisTimeTableItem(stnname);
                        }
                        else
                        {
                            // Blanking only the arrival cell keeps the station but turns it into a
                            // zero-length stop through AssignZeroStopTime.
                            trn.AssignZeroStopTime(stnname);
                        }
                    }
                }
                else // 着駅としてのみ定義がなされているのであれば
                {
                    // Stations not defined as both arrival and departure have a single meaningful
                    // time, so any blank removes the entry.
                    trn.DeleteThisTimeTableItem(stnname);
                }
            }
            // Reached both after a change and when the train had no entry for the station.
            return true;
        }
        /// <summary>
        /// ダイヤ編集ビューの当該欄に正常停車を割り当てる。
        /// </summary>
        /// <param name="bIsDown">列車IDの上下フラグ</param>
        /// <param name="nID">列車ID</param>
        /// <param name="stnname">設定する正常停車の駅名</param>
        /// <param name="trnInfo">内部列車情報群</param>
        private void SetNormalStop(bool bIsDown, int nID, string stnname, TrainInfo trnInfo)
        {
            // A missing train makes this a silent no-op.
            TrainItem trn = trnInfo.GetTrain(bIsDown, nID);
            if( trn == null )
            {
                return;
            }
            // Creates a 00:00:00 entry first when needed, so the stop type can be set on a station
            // the train did not yet visit.
            if ( false == trn.FindThisTimeTableItem(stnname) )
            {
                // The new entry has hour, minute and second all 0.
                trn.AddThisTimeTableItem(stnname, 0, 0, 0);
            }
            // The stop type is set whether or not the entry existed before.
            trn.SetNormalStop(stnname);
        }        
        /// <summary>
        /// ダイヤ編集ビューの当該欄に運転停車を割り当てる。
        /// </summary>
        /// <param name="bIsDown">列車IDの上下フラグ</param>
        /// <param name="nID">列車ID</param>
        /// <param name="stnname">設定する正常停車の駅名</param>
        /// <param name="trnInfo">内部列車情報群</param>
        private void SetOperationalStop(bool bIsDown, int nID, string stnname, TrainInfo trnInfo)
        {
            // Same pattern as SetNormalStop, ending with an operational stop.
            TrainItem trn = trnInfo.GetTrain(bIsDown, nID);
            if (trn == null)
            {
                return;
            }
            if (false == trn.FindThisTimeTableItem(stnname))
            {
                // A placeholder entry at 00:00:00 is added before the type is set.
                trn.AddThisTimeTableItem(stnname, 0, 0, 0);
            }
            trn.SetOperationalStop(stnname);
        }     
        /// <summary>
        /// ダイヤ編集ビューの当該欄に通過を割り当てる。
        /// </summary>
        /// <param name="bIsDown">列車IDの上下フラグ</param>
        /// <param name="nID">列車ID</param>
        /// <param name="stnname">設定する正常停車の駅名</param>
        /// <param name="trnInfo">内部列車情報群</param>
        private void SetPassage(bool bIsDown, int nID, string stnname, TrainInfo trnInfo)
        {
            // Same pattern, ending with a pass.
            TrainItem trn = trnInfo.GetTrain(bIsDown, nID);
            if (trn == null)
            {
                return;
            }
            if (false == trn.FindThisTimeTableItem(stnname))
            {
                // The entry must exist before SetPassage is called, hence the zero-time
                // placeholder.
                trn.AddThisTimeTableItem(stnname, 0, 0, 0);
            }
            trn.SetPassage(stnname);
        }
        /// <summary>
        /// DiagramEditViewのDataGridView上で時刻複写のアクションを起こす
        /// </summary>
        /// <param name="bIsDown">上りフラグ</param>
        /// <param name="trnInfo">ダイヤ情報</param>
        /// <param name="selectedTimeCellKeyStringArray">選択文字列の配列</param>
        private void ExecuteTimeCopy_MyGridView(bool bIsDown, TrainInfo trnInfo, string[] selectedTimeCellKeyStringArray)
        {
            // Each selected cell produces one clipboard line, in selection order, joined with CRLF
            // so paste can split them back.
            if (selectedTimeCellKeyStringArray == null)
            {
                return;
            }
            // ダイヤ修正画面上で使用している着時刻と発時刻の言語別文字列
            string strDepImgTimeTable = m_MultiLanguage.Get_DepartureInTimeTable(System.Globalization.CultureInfo.CurrentCulture);
            // クリップボードにコピーする編集欄の内容を格納する変数
            String strClipboard = "";
            // コピーをすべき対象をすべて試す
            for (int i = 0; i < selectedTimeCellKeyStringArray.Length; i++)
            {
                // 一つ分の内部文字列を分解して、コピーする内容を確認する
                string[] strCellInfos = selectedTimeCellKeyStringArray[i].Split(new char[] { ',' });
                // Malformed keys (not exactly three comma fields, or a non-numeric train ID)
                // produce no line, so the line count can be smaller than the selection.
                int nTrainID = 0;
                // コピーの候補に上がっているのは、コピー対象セル情報が取得できたセルのみである
                if (strCellInfos.Length == 3 && Int32.TryParse(strCellInfos[0], out nTrainID) == true)
                {
                    // 歌唱対象列車情報と駅名を格納する
                    string strStaionName = strCellInfos[1];
                    // Cells whose label is not the departure label are copied as arrival times.
                    bool bIsDeparture = strCellInfos[2] == strDepImgTimeTable ? true : false;
                    // An unknown train ID adds no line. A known train without an entry for the
                    // station adds an empty line, which keeps positions aligned.
                    TrainItem trainItem = trnInfo.GetTrain(bIsDown, nTrainID);
                    if (trainItem != null)
                    {
                        string strValue = "";
                        // 列車がこの駅の時刻テーブル要素を保有しているかを試す
                        if (trainItem.FindThisTimeTableItem(strStaionName))
                        {
                            // 通過かどうかを試して記載を修正する
                            if (trainItem.IsPassage(strStaionName))
                            {
                                // Stop types are copied as the literal words "Passage" and
                                // "Operational", which paste recognises by exact match.
                                strValue = "Passage";
                            }
                            else if (trainItem.IsOperationalStop(strStaionName))
                            {
                                strValue = "Operational";
                            }
                            else
                            {
                                // Other times are written as "HH:mm:ss", a format
                                // DateTime.TryParse reads back during paste.
                                strValue = trainItem.GetTime(bIsDeparture, strStaionName).ToString("HH:mm:ss");
                            }
                        }
                        // コピー内容に修正を加える
                        if (strClipboard == "")
                        {
                            // The first value starts the text and later ones are prefixed with
                            // CRLF, so there is no trailing separator.
                            strClipboard = strValue;
                        }
                        else
                        {
                            // Example: three cells give "07:58:00\r\nPassage\r\n08:05:00".
                            strClipboard = strClipboard + "\r\n" + strValue;
                        }
                    }
                }
            }
            // コピーを行う
            Clipboard.SetDataObject(strClipboard);
        }
        /// <summary>
        /// DiagramEditViewのDataGridView上で時刻貼付のアクションを起こす
        /// </summary>
        /// <param name="bIsDown">上りフラグ</param>
        /// <param name="trnInfo">内部列車群</param>
        /// <param name="selectedTimeCellKeyStringArray">選択中の文字列記号の配列</param>
        /// <param name="stnNames">駅名リスト</param>
        /// <param name="stnsDic">駅辞書</param>
        private bool ExecuteTimePaste_MyGridView(bool bIsDown, TrainInfo trnInfo, string[] selectedTimeCellKeyStringArray, List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {
            // Returns false on a null selection, empty or non-text clipboard, too little room, or
            // any non-time text. Entries pasted before a failure stay applied.
            if (selectedTimeCellKeyStringArray == null)
            {
                return false;
            }
            // 貼付操作を行う前に、クリップボード文字列を処理しておく。この言語値別文字列を確認しておく
            string[] strClipboardLines = null;
            // クリップボードの値を調べる
            IDataObject iData = Clipboard.GetDataObject();
            // もしもテキストに変換できるものであれば
            int nMaxCellNum = 0;
            // Non-text clipboard content leaves strClipboardLines null, which is reported below as
            // an empty clipboard.
            if (iData.GetDataPresent(DataFormats.Text))
            {
                // Rows are split on CRLF. Text ending with CRLF therefore yields a final empty
                // line, which is later ignored without raising an error.
                string[] tabs = new string[] { "\r\n" };
                // Each row becomes one entry. Spreadsheet rows containing tabs are kept as a
                // single entry with their fields joined by commas.
                string[] strBeforePasteClipboardLines = iData.GetData(DataFormats.Text).ToString().Split(tabs, StringSplitOptions.None);
                // 各行に対して、分割処理を行い、内容を格納して行く
                for (int i = 0; i < strBeforePasteClipboardLines.Length; i++)
                {
                    string[] tabContents = new string[] { "\t" };
                    // The tab split is used only to measure the widest row and to rebuild that row
                    // with commas.
                    string[] strContents = strBeforePasteClipboardLines[i].Split(tabContents, StringSplitOptions.None);
                    // nMaxCellNum ends as the largest number of tab-separated fields in any row,
                    // and is at least 1 because Split always returns at least one element.
                    if (nMaxCellNum < strContents.Length)
                    {
                        nMaxCellNum = strContents.Length;
                    }
                    string strJoinedContents = "";
                    // Rejoins the fields with commas. Example: "07:58\t08:00" becomes
                    // "07:58,08:00".
                    for (int j = 0; j < strContents.Length; j++)
                    {
                        if (j == 0)
                        {
                            strJoinedContents = strContents[j];
                        }
                        else
                        {
                            strJoinedContents = strJoinedContents + "," + strContents[j];
                        }
                    }
                    // The array is created lazily on the first row and grown by one per row.
                    if (strClipboardLines == null)
                    {
                        strClipboardLines = new string[] { };
                    }
                    // Every clipboard row is appended, including empty ones, so line i stays
                    // aligned with selected cell i.
                    Array.Resize(ref strClipboardLines, strClipboardLines.Length + 1);
                    strClipboardLines[strClipboardLines.Length - 1] = strJoinedContents;
                }
            }

            // クリップボードの文字列が取得できていなければ、メッセージを出して終了する
            if (strClipboardLines == null)
            {
                // Reached only when the clipboard holds no text format.
                MessageBox.Show("クリップボードが空です", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                // 貼付先セルの全駅数×時刻表を構成できる列の数になってしまっていても、列の数を越えて時刻を貼り付けない
                if (strClipboardLines.Length > selectedTimeCellKeyStringArray.Length*nMaxCellNum)
                {
                    // Reached when there are more rows than selected cells times the widest row.
                    // Example: 5 rows, 2 cells and width 2 gives 5 > 4 and the paste is refused.
                    MessageBox.Show("貼り付ける領域が足りません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // ダイヤ修正画面上の貼り付け先を充足している分だけ貼付作業を行う

                // ダイヤ修正画面上で使用している着時刻と発時刻の言語別文字列
                string strDepImgTimeTable = m_MultiLanguage.Get_DepartureInTimeTable(m_Culture);
                // 時刻として解釈できない値が貼り付けられた場合に上げるフラグ
                bool bIsStrangeDelete = false;
                // 貼付先のセルの数だけ繰り返す
                for (int i = 0; i < selectedTimeCellKeyStringArray.Length; i++)
                {
                    // クリップボードの内容が尽きた場合は、貼付元がない分の貼付は行わないで停止する
                    if (i >= strClipboardLines.Length)
                    {
                        // Fewer clipboard lines than cells: the remaining selected cells are left
                        // untouched.
                        break;
                    }
                    // 修正対象列車情報と駅名を格納する
                    string[] strCellInfos = selectedTimeCellKeyStringArray[i].Split(new char[] { ',' });
                    // Malformed keys skip their cell, but the clipboard line with the same index
                    // is consumed anyway, because both use index i.
                    int nTrainID = 0;
                    if (strCellInfos.Length == 3 && Int32.TryParse(strCellInfos[0], out nTrainID) == true)
                    {
                        string strStaionName = strCellInfos[1];
                        // Departure versus arrival is decided by comparing the label with the
                        // departure text for m_Culture.
                        bool bIsDeparture = strCellInfos[2] == strDepImgTimeTable ? true : false;

                        // クリップボード情報を修正する
                        string strPaste = strClipboardLines[i];

                        // 通過であった場合は通過を貼り付ける
                        if (strPaste == "Passage")
                        {
                            // Exact-match keywords written by copy restore the stop type instead
                            // of a time.
                            trnInfo.GetTrain(bIsDown, nTrainID).SetPassage(strStaionName);
                        }
                        else if (strPaste == "Operational")
                        {
                            // "Operational" restores an operational stop.
                            trnInfo.GetTrain(bIsDown, nTrainID).SetOperationalStop(strStaionName);
                        }
                        else
                        {
                            // 修正対象時刻情報を格納する
                            DateTime dtTmp;
                            // DateTime.TryParse accepts the "HH:mm:ss" text produced by copy; only
                            // its hour, minute and second are used.
                            if (DateTime.TryParse(strPaste, out dtTmp) == true)
                            {
                                // 列車情報を書き換える
                                ModifyTime(false, trnInfo.GetTrain(bIsDown, nTrainID), strStaionName, bIsDeparture, dtTmp.Hour, dtTmp.Minute, dtTmp.Second, stnNames, stnsDic);
                            }
                            else
                            {
                                // クリップボード項目が空で無かった際に、エラーとして記録する
                                if (strPaste != "")
                                {
                                    // Empty lines (from blank copied cells or a trailing CRLF) are
                                    // skipped quietly; any other unparsable text marks an error,
                                    // but pasting continues for the remaining cells.
                                    bIsStrangeDelete = true;
                                }
                            }
                        }
                    }
                }
                // The error is reported once, after the loop, and the method returns false even
                // though the valid cells were already written.
                if (bIsStrangeDelete == true)
                {
                    MessageBox.Show("時刻ではない値が貼り付けられました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // Reached when every line was a keyword, a time or blank.
            return true;
        }
        /// <summary>
        /// 列車の着発時刻（下り）を入力された時刻インスタンスから内部列車情報に設定する
        /// </summary>
        /// <param name="bIsDown">上りフラグ</param>
        /// <param name="nTrnID">列車ID</param>
        /// <param name="stnname">設定する駅名</param>
        /// <param name="bisdpt">着時刻をを設定するのか発時刻を設定するのか</param>
        /// <param name="nHour">設定時刻「時」</param>
        /// <param name="nMinute">設定時刻「分」</param>
        /// <param name="nSecond">設定時刻「秒」</param>
        /// <param name="trnInfo">内部列車情報</param>
        /// <param name="stnNames">駅名リスト</param>
        /// <param name="stnsDic">駅リスト</param>
        private void SetTimeDown(bool bIsDown, int nTrnID, string stnname, bool bisdpt, int nHour, int nMinute, int nSecond, TrainInfo trnInfo, List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {
            // Applies the hour/minute/second values to both the arrival and the departure side by
            // calling TrainItem.SetTimeDown with true and then false, whichever cell was selected.
            trnInfo.GetTrain(bIsDown, nTrnID).SetTimeDown(stnname, true, nHour, nMinute, nSecond);
            trnInfo.GetTrain(bIsDown, nTrnID).SetTimeDown(stnname, false, nHour, nMinute, nSecond);
        }
        /// <summary>
        /// 列車の着発時刻（上り）を入力された時刻インスタンスから内部列車情報に設定する
        /// </summary>
        /// <param name="bIsDown">上りフラグ</param>
        /// <param name="nTrnID">列車ID</param>
        /// <param name="stnname">設定する駅名</param>
        /// <param name="bisdpt">着時刻をを設定するのか発時刻を設定するのか</param>
        /// <param name="nHour">設定時刻「時」</param>
        /// <param name="nMinute">設定時刻「分」</param>
        /// <param name="nSecond">設定時刻「秒」</param>
        /// <param name="trnInfo">内部列車情報</param>
        /// <param name="stnNames">駅名リスト</param>
        /// <param name="stnsDic">駅リスト</param>
        private void SetTimeUp(bool bIsDown, int nTrnID, string stnname, bool bisdpt, int nHour, int nMinute, int nSecond, TrainInfo trnInfo, List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {
            // Mirror of SetTimeDown through TrainItem.SetTimeUp, again for both sides.
            trnInfo.GetTrain(bIsDown, nTrnID).SetTimeUp(stnname, true, nHour, nMinute, nSecond);
            trnInfo.GetTrain(bIsDown, nTrnID).SetTimeUp(stnname, false, nHour, nMinute, nSecond);
        }
        #endregion

        #region パブリック関数

        
        /// <summary>
        /// この駅に着いたときの時刻を算出する
        /// </summary>
        /// <param name="bIsDpt">上りフラグ</param>
        /// <param name="strName">この駅名</param>
        /// <param name="trnItem">内部列車情報</param>
        /// <param name="lnInfoList">空間情報</param>
        /// <param name="stnNames">駅唯一情報</param>
        /// <param name="stnDic">駅内部情報辞書</param>
        /// <returns>アン駅に着いたときの時刻</returns>
        public DateTime GetTimeAtThisStation(bool bIsDpt, string strName, TrainItem trnItem, List<LineInfo> lnInfoList, List<string> stnNames, Dictionary<string, StationItem> stnDic)
        {
            // DateTime(0) is the "no answer" result for an unknown station name.
            int nIDofName = funcLibIntfc.GetStationIDFromName(strName, stnNames);
            if (nIDofName == -1)
            {
                return new DateTime(0);
            }
            // Also DateTime(0) when the train's start/stop information says it does not run
            // through this station on the given lines.
            if (trnItem.GetStartStopStationsInfo().IsOnThisStation(trnItem.IsDown, strName, lnInfoList) == false)
            {
                return new DateTime(0);
            }

            // ターゲット駅（この駅）において、通過時刻が記載されている場合の処理
            if (this.IsPassingTimeSpecified(trnItem, strName))
            {
                // A pass with an explicit time needs no estimate.
                return trnItem.GetTime(strName);
            }
            // ターゲット駅に通過時刻が記載されていない場合
            else
            { 
                // Finds the stops on either side. When the target is itself a stop, both bounds
                // point at it.
                List<int> lsTmpStnOrders = GetNearestTrainStops(trnItem, nIDofName, stnNames);
                // 上下始発か上下着駅の場合は、その駅の時刻を貼り付けて終了する
                if (lsTmpStnOrders[0] == -1 || lsTmpStnOrders[1] == -1)
                {
                    // Without a stop on both sides, interpolation has no anchors, so DateTime(0)
                    // is returned.
                    return new DateTime(0);
                }
                // Every branch below assigns timeOut before the day-wrap check.
                DateTime timeOut;
                // The target is itself a stop: its recorded time is used directly rather than
                // interpolated.
                if (stnNames[lsTmpStnOrders[0]] == strName || stnNames[lsTmpStnOrders[1]] == strName)
                {
                    // Departure side: the recorded time is returned as is.
                    if (bIsDpt == true)
                    {
                        timeOut = trnItem.GetTime(strName);
                    }
                    else
                    {
                        // Arrival side: the recorded time minus the stop duration. Example: 10:05
                        // with a 1-minute stop gives 10:04.
                        timeOut = trnItem.GetTime(strName) - trnItem.GetStopTimeSpan(strName);
                    }
                }
                // 上下始発か上下着駅でない場合は、前後の停車駅の時刻から比例配分して算出する
                else
                {
                    // ターゲット駅における停車時分の題材の実施時間から算定する。題材の時間について詰められるが、停車時分の時間以下に時間を詰めるのは適切とは言えない
                    int nMinStnOrder = -1;
                    // Narrows the lower anchor to the nearest passing station that has an explicit
                    // time, searching from the target back to the previous stop.
                    for (int i = nIDofName; i >= lsTmpStnOrders[0]; i--)
                    {
                        if (trnItem.FindThisTimeTableItem(stnNames[i]) && trnItem.IsPassage(stnNames[i]) && trnItem.GetTime(stnNames[i]) != new DateTime(0))
                        {
                            nMinStnOrder = i;
                            break;
                        }
                    }
                    int nMaxStnOrder = -1;
                    // Narrows the upper anchor the same way, searching forward to the next stop.
                    for (int i = nIDofName; i <= lsTmpStnOrders[1]; i++)
                    {
                        if (trnItem.FindThisTimeTableItem(stnNames[i]) && trnItem.IsPassage(stnNames[i]) && trnItem.GetTime(stnNames[i]) != new DateTime(0))
                        {
                            nMaxStnOrder = i;
                            break;
                        }
                    }
                    int nActMinStnOrder;
                    int nActMaxStnOrder;
                    // When no timed pass lies between, the stop found by GetNearestTrainStops is
                    // the anchor.
                    if (nMinStnOrder == -1)
                    {
                        nActMinStnOrder = lsTmpStnOrders[0];
                    }
                    else
                    {
                        nActMinStnOrder = nMinStnOrder;
                    }
                    if (nMaxStnOrder == -1)
                    {
                        nActMaxStnOrder = lsTmpStnOrders[1];
                    }
                    else
                    {
                        nActMaxStnOrder = nMaxStnOrder;
                    }
                    // Interpolation is linear in the stations' Distance values. Every anchor name
                    // must be a key in stnDic.
                    float fBeginStnKiloValue = stnDic[stnNames[nActMinStnOrder]].Distance;
                    float fEndStnKiloValue = stnDic[stnNames[nActMaxStnOrder]].Distance;
                    float fThisStnKiloValue = stnDic[strName].Distance;

                    // 前後の停車駅間にある通過系の駅数が、普通の駅数と同数だった場合について応答する
                    if (fBeginStnKiloValue == fEndStnKiloValue)
                    {
                        // Anchors at the same distance would divide by zero, so the lower anchor's
                        // time is used instead.
                        timeOut = trnItem.GetTime(stnNames[nActMinStnOrder]);
                    }
                    else if (trnItem.IsDown)
                    {
                        // Down trains run from the lower-index anchor to the higher one. The span
                        // runs from the lower anchor's time to the upper anchor's time minus its
                        // stop, i.e. its arrival.
                        TimeSpan ts;                        
                        // 前後の素地の通過時刻が記載されている場合の処理
                        if (this.IsPassingTimeSpecified(trnItem, strName))
                        {
                            ts = funcLibIntfc.SubtractTimes(trnItem.GetTime(stnNames[nActMaxStnOrder]), trnItem.GetTime(stnNames[nActMinStnOrder]));
                        }
                        // 前後いずれかの素地の通過時刻が記載されていない場合の処理
                        else
                        {
                            ts = funcLibIntfc.SubtractTimes((trnItem.GetTime(stnNames[nActMaxStnOrder]) - trnItem.GetStopTimeSpan(stnNames[nActMaxStnOrder])), trnItem.GetTime(stnNames[nActMinStnOrder]));
                        }
                        // Example: lower anchor 10:00 at km 0, upper anchor arrival 10:10 at km
                        // 10, target km 4: if the span is 600 s, the result is 10:00 plus 600/10×4
                        // = 240 s, giving 10:04.
                        timeOut = trnItem.GetTime(stnNames[nActMinStnOrder]) + TimeSpan.FromSeconds(ts.TotalSeconds / (fEndStnKiloValue - fBeginStnKiloValue) * (fThisStnKiloValue - fBeginStnKiloValue));
                    }
                    else
                    {
                        TimeSpan ts;
                        // 前後の素地の通過時刻が記載されている場合の処理
                        if (this.IsPassingTimeSpecified(trnItem, strName))
                        {
                            ts = funcLibIntfc.SubtractTimes(trnItem.GetTime(stnNames[nActMinStnOrder]), trnItem.GetTime(stnNames[nActMaxStnOrder]));
                        }
                        // 前後いずれかの素地の通過時刻が記載されていない場合の処理
                        else
                        {
                            ts = funcLibIntfc.SubtractTimes((trnItem.GetTime(stnNames[nActMinStnOrder]) - trnItem.GetStopTimeSpan(stnNames[nActMinStnOrder])), trnItem.GetTime(stnNames[nActMaxStnOrder]));
                        }
                        // Up trains run from the higher-index anchor toward the lower one, so the
                        // time counts back from the lower anchor's arrival. Example: arrival 10:10
                        // at km 0, 600 s span from km 10, target km 4: 10:10 minus 240 s gives
                        // 10:06.
                        timeOut = trnItem.GetTime(stnNames[nActMinStnOrder]) - trnItem.GetStopTimeSpan(stnNames[nActMinStnOrder]) - TimeSpan.FromSeconds(ts.TotalSeconds / (fEndStnKiloValue - fBeginStnKiloValue) * (fThisStnKiloValue - fBeginStnKiloValue));

                    }
                }
                // Times that land more than one day past the base date (DEFAULT_YEAR,
                // DEFAULT_MONTH, DEFAULT_DAY) are brought back by one day.
                if (timeOut > new DateTime(FunctionLib.FixedValues.DEFAULT_YEAR, FunctionLib.FixedValues.DEFAULT_MONTH, FunctionLib.FixedValues.DEFAULT_DAY + 1))
                {
                    timeOut = timeOut - new TimeSpan(1, 0, 0, 0);
                }
                // Returned in the same date frame as the train's stored times.
                return timeOut;
            }
        }
        /// <summary>
        /// TrainItemインスタンスが与えられたLineStation群の上に時刻値をもっているかを判定する。
        /// この関数は、列車の複写を行う際に使用可能な空白駅の判定に使用する。
        /// </summary>
        /// <param name="item">TrainItemのインスタンス</param>
        /// <param name="thislineStnNames">LineStationのインスタンス</param>
        /// <returns>この路線に含まれる？</returns>
        public bool FindTimetableItemInThisLine(TrainItem item, List<string> thislineStnNames)
        {
            // An empty station list gives false.
            bool IsFound = false;
            for (int i = 0; i < thislineStnNames.Count; i++)
            {
                string currentStationName = thislineStnNames[i];

                // Stops at the first station the train has an entry for; neither order nor times
                // matter.
                if (item.FindThisTimeTableItem(currentStationName))
                {
                    IsFound = true;
                    break;
                }
            }
            // True means the train has at least one entry among the given station names.
            return IsFound;
        }
        /// <summary>
        /// この列車のこの駅の時刻を編集する
        /// </summary>
        /// <param name="bIsDown">上りフラグ</param>
        /// <param name="bIsAutomaticComplement">鈴速入力補完フラグ</param>
        /// <param name="nTrainID">列車ナンバリング</param>
        /// <param name="nStationRowID">駅ナンバリング</param>
        /// <param name="trnInfo">内部列車情報群</param>
        /// <param name="strStnName">クリックされた駅の名前</param>
        /// <param name="bIsDpt">着時刻を指示したのか発時刻を指示したのかのフラグ</param>
        /// <param name="strTimeValue">入力された時刻値</param>
        /// <param name="stnNames">駅名リスト</param>
        /// <param name="stnDic">駅内部情報辞書</param>
        /// <param name="myDtGrdVw">MyDataGridViewインスタンス</param>
        public bool ModifyTimeOnGridView_MyDataGridView(bool bIsDown, bool bIsAutomaticComplement, int nTrainID, int nStationRowID, TrainInfo trnInfo, string strStnName, bool bIsDpt, string strTimeValue, List<string> stnNames, Dictionary<string, StationItem> stnDic, MyDataGridView.MyDataGridView myDtGrdVw)
        {
            // Always returns true. Parse failures turn into deletions and out-of-range values only
            // show a message.
            this.UpdateTime_MyDataGridView(bIsDown, nTrainID, nStationRowID, strStnName, bIsDpt, strTimeValue, bIsAutomaticComplement, trnInfo, stnNames, stnDic, myDtGrdVw);
            return true;
        }
        /// <summary>
        /// この列車のこの駅の時刻を内部的に修正する
        /// </summary>
        /// <param name="bbothmodified">着と発の時刻を同時に変更するのか否かのフラグ</param>
        /// <param name="trnItem">内部列車情報</param>
        /// <param name="stnname">駅名</param>
        /// <param name="isdpt">着時刻を指示したのか発時刻を指示したのかのフラグ</param>
        /// <param name="hour">時刻：時</param>
        /// <param name="minute">時刻：分</param>
        /// <param name="second">時刻：秒</param>
        /// <param name="stnNames">駅名リスト</param>
        /// <param name="stnDic">駅内部情報辞書</param>
        public bool ModifyTime(bool bbothmodified, TrainItem trnItem, string stnname, bool isdpt, int hour, int minute, int second, List<string> stnNames, Dictionary<string, StationItem> stnDic)
        {
            // A station with no entry gets a new one, and in that case isdpt and bbothmodified
            // play no part.
            if (trnItem.FindThisTimeTableItem(stnname) == true)
            {
                // First and last stop indices come from the train; -1 means none, and the checks
                // below guard that value before indexing.
                int nFirstStopStnOrder = trnItem.GetFirstStopID(stnNames);
                int nLastStopStnOrder = trnItem.GetLastStopID(stnNames);
                // Both sides are overwritten only when the caller asks for it and the station is
                // the first or the last stop; every call in this class passes false.
                if ((nFirstStopStnOrder != -1 && stnname == stnNames[nFirstStopStnOrder] || (nLastStopStnOrder != -1 && stnname == stnNames[nLastStopStnOrder])) && bbothmodified == true)
                {
                    trnItem.ModifyThisTimeTableItem(stnname, true, hour, minute, second, stnDic);
                    trnItem.ModifyThisTimeTableItem(stnname, false, hour, minute, second, stnDic);
                }
                else
                {
                    // Otherwise only the side named by isdpt changes. ModifyThisTimeTableItem
                    // receives stnDic for the station definition.
                    trnItem.ModifyThisTimeTableItem(stnname, isdpt, hour, minute, second, stnDic);
                }
            }
            else
            {
                // The new entry is created with the given time; no arrival/departure side is
                // chosen here.
                trnItem.AddThisTimeTableItem(stnname, hour, minute, second);
            }

            // Always returns true, whether the entry was modified or added.
            return true;
        }
        /// <summary>
        /// この列車のこの駅の停車種別を変更する
        /// </summary>
        /// <param name="bIsDown">列車IDの上下フラグ</param>
        /// <param name="trnsIDArray">変更対象の列車IDの配列</param>
        /// <param name="stptype">修正後の停車の種別</param>
        /// <param name="trnInfo">内部列車情報</param>
        /// <returns>常にnull</returns>
        public List<int> ModifyStopType(bool bIsDown, int[] trnsIDArray, DiagramEnums.StopType stptype, TrainInfo trnInfo)
        {
            return null;
        }
        /// <summary>
        /// ダイヤ編集ビューの停車種別を設定する
        /// </summary>
        /// <param name="bIsDown">下りフラグ</param>
        /// <param name="selectedTimeCellKeyStringArray">選択中の文字列記号の配列</param>
        /// <param name="stptype">停車種別</param>
        /// <param name="trnInfo">内部列車群情報</param>
        /// <returns>成否</returns>
        public bool ModifyStopType_MyGridView(bool bIsDown, string[] selectedTimeCellKeyStringArray, DiagramEnums.StopType stptype, TrainInfo trnInfo)
        {
            // A null selection returns false; otherwise the method returns true, even if some keys
            // were malformed and skipped.
            if (selectedTimeCellKeyStringArray == null)
            {
                return false;
            }
            for (int i = 0; i < selectedTimeCellKeyStringArray.Length; i++)
            {
                string strTmpItem = selectedTimeCellKeyStringArray[i];
                // Keys have the form "trainId,stationName,label". Only the first two fields are
                // used here.
                string[] strCellInfos = strTmpItem.Split(new char[] { ',' });
                int nTrainID = 0;
                // Station names containing commas would produce more than three fields, and those
                // cells would be skipped.
                if (strCellInfos.Length == 3 && Int32.TryParse(strCellInfos[0], out nTrainID) == true)
                {
                    string strStaionName = strCellInfos[1];
                    // Each helper creates a zero-time entry when needed, so a stop type can be
                    // assigned to a blank cell.
                    switch (stptype)
                    {
                        case DiagramEnums.StopType.NormalStopType:
                            SetNormalStop(bIsDown, nTrainID, strStaionName, trnInfo);
                            break;
                        case DiagramEnums.StopType.OperationalStopType:
                            SetOperationalStop(bIsDown, nTrainID, strStaionName, trnInfo);
                            break;
                        case DiagramEnums.StopType.PassageType:
                            SetPassage(bIsDown, nTrainID, strStaionName, trnInfo);
                            break;
                        // Stop types other than the three handled cases leave the cell unchanged.
                        default:
                            break;

                    }
                }
            }
            // Callers cannot tell from the result whether any cell actually changed.
            return true;
        }
        /// <summary>
        /// MyDataGridView版　選択中の時刻を消去する
        /// </summary>
        /// <param name="bIsDown">上りフラグ</param>
        /// <param name="trnInfo">内部列車群情報</param>
        /// <param name="selectedTimeCellKeyStringArray">選択中の文字列記号の配列</param>
        public bool TimeClear_MyGridView(bool bIsDown, TrainInfo trnInfo, string[] selectedTimeCellKeyStringArray)
        {
            // Only a null selection gives false.
            if (selectedTimeCellKeyStringArray == null)
            {
                return false;
            }
            for (int i = 0; i < selectedTimeCellKeyStringArray.Length; i++)
            {
                string[] strCellInfos = selectedTimeCellKeyStringArray[i].Split(new char[] { ',' });
                int nTrainID = 0;
                if (strCellInfos.Length == 3 && Int32.TryParse(strCellInfos[0], out nTrainID) == true)
                {
                    string strStaionName = strCellInfos[1];
                    // ClearThisTime is called only for stations the train already has; blank cells
                    // are skipped. The entry is kept, unlike in TimeDelete_MyGridView.
                    if (trnInfo.GetTrain(bIsDown, nTrainID).FindThisTimeTableItem(strStaionName))
                    {
                        trnInfo.GetTrain(bIsDown, nTrainID).ClearThisTime(strStaionName);
                    }
                }
            }
            // Returns true even when no cell was cleared.
            return true;
        }
        /// <summary>
        /// DiagramEditViewのDataGridView上で時刻複写のアクションを起こす
        /// </summary>
        /// <param name="bIsDown">上りフラグ</param>
        /// <param name="trnInfo">内部列車群情報</param>
        /// <param name="selectedTimeCellKeyStringArray">選択中の文字列記号の配列</param>
        public void DoTimeCopy_MyGridView(bool bIsDown, TrainInfo trnInfo, string[] selectedTimeCellKeyStringArray)
        {
            // The same null check is also made inside ExecuteTimeCopy_MyGridView; the copy always
            // replaces the clipboard contents, even with an empty string.
            if (selectedTimeCellKeyStringArray == null)
            {
                return;
            }
            // Copy reports no result, since the private method returns nothing.
            ExecuteTimeCopy_MyGridView(bIsDown, trnInfo, selectedTimeCellKeyStringArray);
        }
        /// <summary>
        /// DiagramEditViewのDataGridView上で時刻貼付のアクションを起こす
        /// </summary>
        /// <param name="bIsDown">上りフラグ</param>
        /// <param name="trnInfo">内部列車情報</param>
        /// <param name="selectedTimeCellKeyStringArray">選択中の文字列の配列</param>
        /// <param name="stnNames">駅名リスト</param>
        /// <param name="stnsDic">駅辞書</param>
        public bool DoTimePaste_MyGridView(bool bIsDown, TrainInfo trnInfo, string[] selectedTimeCellKeyStringArray, List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {
            // Passes on the paste result, false on any refusal or non-time text.
            if (selectedTimeCellKeyStringArray == null)
            {
                return false;
            }
            // Station list and dictionary are needed because pasted times go through ModifyTime.
            return ExecuteTimePaste_MyGridView( bIsDown, trnInfo, selectedTimeCellKeyStringArray, stnNames, stnsDic);
        }
        /// <summary>
        /// DiagramEditViewのDataGridView上における当該列車の当該時刻の消去操作を起こす
        /// </summary>
        /// <param name="bIsDown">上りフラグ</param>
        /// <param name="trnInfo">内部列車群情報</param>
        /// <param name="selectedTimeCellKeyStringArray">選択中の文字列記号の配列</param>
        /// <returns>処理終了か否かのフラグ</returns>
        public bool TimeDelete_MyGridView(bool bIsDown, TrainInfo trnInfo, string[] selectedTimeCellKeyStringArray)
        {
            // Returns false both for a null selection and when the user declines the confirmation.
            if (selectedTimeCellKeyStringArray == null)
            {
                return false;
            }
            // 本当に削除をしても良いのかを確認する
            if (MessageBox.Show("選択中の時刻情報が削除されます。よろしいですか?", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Both arrival and departure cells of one station remove the same entry, because
                // the label field is not read.
                for (int i = 0; i < selectedTimeCellKeyStringArray.Length; i++)
                {
                    string[] strCellInfos = selectedTimeCellKeyStringArray[i].Split(new char[] { ',' });
                    int nTrainID = 0;
                    if (strCellInfos.Length == 3 && Int32.TryParse(strCellInfos[0], out nTrainID) == true)
                    {
                        string strStaionName = strCellInfos[1];
                        // Removes the entry outright, without the arrival/departure rules that
                        // DeleteTime applies to grid edits.
                        trnInfo.GetTrain(bIsDown, nTrainID).DeleteThisTimeTableItem(strStaionName);
                    }
                }
                // True means the user confirmed, not that any entry existed.
                return true;
            }
            // Declined confirmation: nothing was changed.
            return false;
        }
        /// <summary>
        /// DiagramEditViewのDataGridView上における当該列車の当該時刻上下変更操作を起こす
        /// </summary>
        /// <param name="bIsDown">上りフラグ</param>
        /// <param name="trnInfo">内部列車群情報</param>
        /// <param name="selectedTimeCellKeyStringArray">選択中の文字列記号の配列</param>
        /// <param name="stnNames">駅名リスト</param>
        /// <param name="stnsDic">駅辞書</param>
        /// <returns>成否</returns>
        public bool AllTimeModification_MyGridView(bool bIsDown, TrainInfo trnInfo, string[] selectedTimeCellKeyStringArray, List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {
            if (selectedTimeCellKeyStringArray == null)
            {
                return false;
            }
            // The dialog supplies the direction (IsTimeDown) and the hour/minute/second amounts
            // used for every selected cell.
            FormTimeModification form = new FormTimeModification();
            // Cancelling the dialog returns false with no changes.
            if (form.ShowDialog() == DialogResult.OK)
            {
                // ダイヤ修正画面上の表記のための着時刻と発時刻の言語別文字列
                string strDepImgTimeTable = m_MultiLanguage.Get_DepartureInTimeTable(m_Culture);
                
                // 重複を除外するための辞書を定義する
                List<int> dicTrnID = new List<int>();
                // Per train, the station names already handled. Since the setters change both
                // sides, selecting a station's arrival and departure cells must not apply the
                // change twice.
                Dictionary<int, List<string>> dicStnName = new Dictionary<int, List<string>>();
                for (int i = 0; i < selectedTimeCellKeyStringArray.Length; i++)
                {
                    string strTmpItem = selectedTimeCellKeyStringArray[i];
                    string[] strCellInfos = strTmpItem.Split(new char[] { ',' });
                    int nTrainID = 0;
                    if (strCellInfos.Length == 3 && Int32.TryParse(strCellInfos[0], out nTrainID) == true)
                    {
                        string strStaionName = strCellInfos[1];
                        bool bIsDeparture = strCellInfos[2] == strDepImgTimeTable ? true : false;
                        // The first time a train ID is seen, it gets an empty station list.
                        if (!dicTrnID.Contains(nTrainID))
                        {
                            dicTrnID.Add(nTrainID);
                            List<string> lsStr = new List<string>();
                            dicStnName.Add(nTrainID, lsStr);
                        }
                        // 現在処理しようとしている方向に該当する列車について、必ず処理が一回しか起こらない様に設定する
                        if (!dicStnName[nTrainID].Contains(strStaionName))
                        {
                            // The station is recorded before the change, so any later cell for the
                            // same train and station is skipped.
                            dicStnName[nTrainID].Add(strStaionName);
                            int nSelHour = form.Hour;
                            int nSelMinute = form.Minute;
                            int nSelSecond = form.Second;
                            // The dialog's direction flag picks SetTimeDown or SetTimeUp;
                            // bIsDeparture is passed along but both helpers update both sides.
                            if (form.IsTimeDown == true)
                            {
                                SetTimeDown(bIsDown, nTrainID, strStaionName, bIsDeparture, nSelHour, nSelMinute, nSelSecond, trnInfo, stnNames, stnsDic);
                            }
                            else
                            {
                                SetTimeUp(bIsDown, nTrainID, strStaionName, bIsDeparture, nSelHour, nSelMinute, nSelSecond, trnInfo, stnNames, stnsDic);
                            }
                        }
                    }
                }
                // True once the dialog was confirmed, even if every key was malformed.
                return true;
            }
            return false;
        }

        
        /// <summary>
        /// 当該路線上のこの駅の距離を確認する
        /// </summary>
        /// <param name="strName">駅名</param>
        /// <param name="lnInfoList">路線情報リスト</param>
        /// <param name="stnsDic">駅情報辞書リスト</param>
        /// <returns>路線キロ程</returns>
        public float GetThisStationDistance(string strName, List<LineInfo> lnInfoList, Dictionary<string, StationItem> stnsDic)
        {
            // -1 is returned when the station is found on no line; lnInfoList must contain at
            // least one line, since index 0 is read directly.
            float fDistance = -1;
            // この路線の代表路線であることが確定している場合に、路線ファイルが記載している駅数値を用いる
            if (lnInfoList[0].GetStationInfo().GetStationNames().Contains(strName))
            {
                // On the first (representative) line, the station's own Distance is already in
                // that line's kilometres.
                fDistance = stnsDic[strName].Distance;
            }
            // それ以外の路線である場合について調べて貼付する
            else
            {
                // Every other line containing the station is checked. There is no break, so when
                // several lines contain it the last one wins.
                for (int j = 0; j < lnInfoList.Count; j++)
                {
                    // 代表路線については除外する
                    if (j > 0)
                    {
                        LineInfo lnInfo = lnInfoList[j];
                        if (lnInfo.GetStationInfo().GetStationNames().Contains(strName))
                        {
                            string strStartStnName = lnInfo.StartStnName;
                            string strEndStnName = lnInfo.EndStnName;

                            // A branch with a start junction is measured outward from that
                            // junction; an empty StartStnName falls through to the end-junction
                            // form.
                            if (strStartStnName != "") // 当該路線にこの駅がない状態で、当該路線の起点駅が存在使用ている場合
                            {
                                float fKm = stnsDic[strStartStnName].Distance;
                                float fKmOfThisStn = stnsDic[strName].Distance;
                                // Junction distance plus the station's distance relative to
                                // StartDis. Example: junction at 12.0, station 3.5, StartDis 1.0
                                // gives 14.5.
                                fDistance = fKm + fKmOfThisStn - lnInfo.StartDis;
                            }
                            else if (strEndStnName != "")
                            {
                                // For a branch joined at its end, the gap from this station to
                                // EndDis is measured first. Example: EndDis 8.0 with the station
                                // at 3.5 gives 4.5.
                                float fFrmThisStnKm = lnInfo.EndDis - stnsDic[strName].Distance;
                                float fOrgUnderBaseStnKm = stnsDic[strEndStnName].Distance;
                                // The gap is subtracted from the end junction's distance: 20.0 −
                                // 4.5 gives 15.5.
                                fDistance = fOrgUnderBaseStnKm - fFrmThisStnKm;
                            }
                        }
                    }
                }
            }
            return fDistance;
        }
        /// <summary>
        /// このダイヤ線がこの路線に所属しているか否かを調べる
        /// </summary>
        /// <param name="lnInfo">路線インスタンス</param>
        /// <param name="trnItem">当該駅ダイヤ線インスタンス</param>
        /// <param name="nStnID1">比較用の広域駅情報1</param>
        /// <param name="nStnID2">比較用の広域駅情報2</param>
        /// <param name="stnNames">その他駅情報</param>
        public bool IsOnThisLine(LineInfo lnInfo, TrainItem trnItem, int nStnID1, int nStnID2, List<string> stnNames)
        {
            // Every branch below assigns this result.
            bool bIsOnThisLine;
            // The start/stop information records where the train leaves for, or arrives from,
            // other stations.
            StartStopStationsInfo stpStnInfo = trnItem.GetStartStopStationsInfo();
            // Main-line test: the train is on the line unless it runs off toward another station
            // at nStnID1 or comes in from another station at nStnID2.
            if (lnInfo.IsMainLine == true)
            {
                // 当該列車が本線から内側へ走行するのか否かについて検定する
                bool bIsDownThisLineStart = stpStnInfo.ContainsThisToOtherStation(stnNames[nStnID1]);
                // 起終点双方の始発系列車について除外することを前提にする
                if (bIsDownThisLineStart == true || stpStnInfo.ContainsThisFromOtherStation(stnNames[nStnID2]))
                {
                    // Trains that leave the line at the lower bound or join it at the upper bound
                    // are excluded.
                    bIsOnThisLine = false;
                }
                // いずれでもないなら、継続する
                else
                {
                    // Neither condition applies, so the train counts as running on the main line.
                    bIsOnThisLine = true;
                }
            }
            // 支線では有れば
            else
            {
                // 駅名候補の中で、この支線に属する駅を格納しているフラグ
                bIsOnThisLine = false;
                // Branch test: nStnID1..nStnID2 is an inclusive range of valid stnNames indices,
                // scanned for a station the train has an entry for.
                for (int j = nStnID1; j <= nStnID2; j++)
                {
                    // The branch's junction stations are excluded, since a main-line train can
                    // have entries there without entering the branch.
                    if (stnNames[j] != lnInfo.StartStnName && stnNames[j] != lnInfo.EndStnName && trnItem.FindThisTimeTableItem(stnNames[j]) == true)
                    {
                        bIsOnThisLine = true;
                        break;
                    }
                }
            }
            // The branch test returns false when every timed station in the range is a junction or
            // the range is empty.
            return bIsOnThisLine;
        }
        /// <summary>
        /// ２ベクトルの外積から、ベクトル１からベクトル２に回転した時の回転方向を読み取る（時計回りか反時計回りかのいずれかの回転方向を採り得る様に考えたときの左回りか右回りなのか）
        /// </summary>
        /// <param name="x1">ベクトル１x</param>
        /// <param name="y1">ベクトル１y</param>
        /// <param name="x2">ベクトル２x</param>
        /// <param name="y2">ベクトル２y</param>
        /// <returns>プラスなら左回りであるものとして取り扱う。マイナスなら右回り</returns>       
        public double CalculateCross2DVector(double x1, double y1, double x2, double y2)
        {
            // The z component of the 2D cross product. Example: (1,0) to (0,1) gives 1 (positive,
            // counter-clockwise); reversing the vectors gives −1, and parallel vectors give 0.
            return ((x1 * y2) - (y1 * x2));
        }
        #endregion
    }
}
