/*
 * Stores the automatic-timetable settings of a diagram and uses them to build one train's
 * timetable. The settings are per-type running and stop data for down and up trains, track-count
 * segments, and per-station siding and exchange flags. AddTimetableItems walks from the first stop
 * to the last through GetNextStop, GetReqTime and GetStpTime. When crossings are considered, it
 * asks GetCrossedTrains for conflicting trains, GetFirstModifiedStationID for the station where
 * times are redone, and GetStartTime for the new time there, then resumes from that station. Track
 * and station data come from OnModifyLineSetting or the AddThis… helpers, are read by the
 * IsSingleTrack/IsDoubleTrack queries and the facility getters, and round-trip through
 * GetXml/SetXml in a fixed element order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using FunctionLib;

namespace DiagramInfo
{
    /// <summary>
    /// All four collections belong to this instance; CopyAllItems fills them with newly created
    /// items instead of keeping the source's objects, so a dialog's working copy can be edited and
    /// only copied back on confirmation.
    /// </summary>
    public class AutomaticTrainInfo
    {
        #region インスタンス変数

        /// <summary>
        /// 下り列車自動設定情報リスト
        /// </summary>
        private List<AutomaticTrainItem> trainitemsdown;

        /// <summary>
        /// 上り列車自動設定情報リスト
        /// </summary>
        private List<AutomaticTrainItem> trainitemsup;

        /// <summary>
        /// 線路の持つ本数情報リスト
        /// </summary>
        private List<AutomaticTrackItem> trackitems;

        /// <summary>
        /// 駅の持つ設備情報辞書
        /// </summary>
        private Dictionary<string, AutomaticStationItem> stationitems;

        /// <summary>
        /// 関数ライブラリ
        /// </summary>
        private FunctionLibInterface funcLibIntfc;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public AutomaticTrainInfo()
        {
            // Every collection starts empty. When filled through AddThisTrackItem or
            // OnModifyLineSetting, the track list holds only segments whose count is not 2, and
            // the station dictionary is keyed by station name.
            trainitemsdown = new List<AutomaticTrainItem>();
            trainitemsup = new List<AutomaticTrainItem>();
            trackitems = new List<AutomaticTrackItem>();
            stationitems = new Dictionary<string, AutomaticStationItem>();
            // GetStationIDFromName results are compared with -1 throughout this class, so -1
            // stands for a name that was not found in the supplied list.
            funcLibIntfc = new FunctionLibInterface();
        }

        #endregion

        #region インスタンスメソッド

        #region ローカルメソッド

        /// <summary>
        /// あるトラック項目を追加する
        /// </summary>
        /// <param name="nStartStnID">開始駅の駅番号</param>
        /// <param name="nEndStnID">終了駅の駅番号</param>
        /// <param name="nTrackCount">トラック本数</param>
        /// <param name="stnnames">駅名リスト</param>
        private void AddThisTrackItem(int nStartStnID, int nEndStnID, int nTrackCount,
            List<string> stnnames)
        {
            // IDが-1ならば処理を戻す
            if ((nStartStnID == -1) || (nEndStnID == -1))
            {
                // A -1 ID would index stnnames out of range, so a segment with an unresolved end
                // is dropped without error.
                return;
            }

            // トラック本数が2ならば車両基地線なので属性に入れない

            if (nTrackCount != 2)
            {
                // Only non-double segments are stored; IsDoubleTrack depends on this, because it
                // treats any range that no stored item covers as double track.
                AutomaticTrackItem newItem = new AutomaticTrackItem();
                newItem.StartStnName = stnnames[nStartStnID];
                newItem.EndStnName = stnnames[nEndStnID];
                newItem.TrackCount = nTrackCount;
                trackitems.Add(newItem);
            }
        }

        /// <summary>
        /// 駅数に等しい値を格納したリストに、あるトラック項目の情報を格納する
        /// </summary>
        /// <param name="stnnames">駅名リスト</param>
        /// <param name="item">トラック項目</param>
        /// <param name="trackcountlist">駅数に等しい値を格納したリスト</param>
        private void GetTrackCountListForThisTrackItem(List<string> stnnames, AutomaticTrackItem item,
            List<int> trackcountlist)
        {
            // Names are resolved against the caller's list, so the same item can land on different
            // indices for different station lists.
            int nStnStartID = funcLibIntfc.GetStationIDFromName(item.StartStnName, stnnames);
            int nStnEndID = funcLibIntfc.GetStationIDFromName(item.EndStnName, stnnames);

            // IDが-1ならば処理を戻す
            if ((nStnStartID == -1) || (nStnEndID == -1))
            {
                return;
            }

            // トラック本数が2ならば車両基地線なので属性に入れない
            if (item.TrackCount != 2)
            {
                // Each slot stands for the segment that begins at that station, so a segment from
                // ID 2 to ID 5 writes its count into slots 2, 3 and 4; the end station's slot is
                // left to the next segment, and slots of count-2 segments keep the caller's value.
                for (int i = nStnStartID; i <= nStnEndID - 1; i++)
                {
                    trackcountlist[i] = item.TrackCount;
                }
            }
        }

        /// <summary>
        /// 設備情報に駅の行違い可能性を追加する
        /// </summary>
        /// <param name="stnname">駅名</param>
        /// <param name="bSiding">行違い可能性</param>
        private void AddThisSidingPossible(string stnname, bool bSiding)
        {
            // 駅の設備情報に既に項目が存在するか、否によって場合分け
            if (stationitems.ContainsKey(stnname))
            {
                // Upsert: an existing entry keeps its exchange flag and only the siding flag
                // changes, so the two Add…Possible helpers can be called in either order.
                stationitems[stnname].IsSidingPossible = bSiding;
            }
            else
            {
                // A new entry starts with exchange set to false; AddThisExchangePossible can set
                // it later.
                AutomaticStationItem item = new AutomaticStationItem();
                item.StationName = stnname;
                item.IsExchangePossible = false;
                item.IsSidingPossible = bSiding;
                stationitems.Add(stnname, item);
            }
        }

        /// <summary>
        /// 設備情報に駅の受け渡し可能性を追加する
        /// </summary>
        /// <param name="stnname"></param>
        /// <param name="bExchange"></param>
        private void AddThisExchangePossible(string stnname, bool bExchange)
        {
            // 駅の設備情報に既に項目が存在するか、否によって場合分け
            if (stationitems.ContainsKey(stnname))
            {
                // An existing entry keeps its siding flag; only the exchange flag is overwritten.
                stationitems[stnname].IsExchangePossible = bExchange;
            }
            else
            {
                // A new entry starts with siding set to false, mirroring AddThisSidingPossible.
                AutomaticStationItem item = new AutomaticStationItem();
                item.StationName = stnname;
                item.IsSidingPossible = false;
                item.IsExchangePossible = bExchange;
                stationitems.Add(stnname, item);
            }
        }

        /// <summary>
        /// 交わるかもしれない列車を取得する
        /// </summary>
        /// <param name="bisdown">下りか否か（上りならば否）</param>
        /// <param name="mytrnname">列車ID</param>
        /// <param name="nPrevStnID">前駅の駅ID</param>
        /// <param name="nCurStnID">発駅の駅ID</param>
        /// <param name="starttime">出発時刻</param>
        /// <param name="reqtime">所要時間</param>
        /// <param name="sidingtrains">行違い列車リスト</param>
        /// <param name="exchangetrains">受け渡し列車リスト</param>
        /// <param name="stnNames">駅名一覧</param>
        /// <param name="stnsDic">駅辞書（キー:駅名、データ:駅情報）</param>
        /// <returns>交わる列車リスト</returns>
        private List<TrainItem> GetCrossedTrains(bool bisdown, string mytrnname, int nPrevStnID, int nCurStnID,
            DateTime starttime, TimeSpan reqtime,
            List<TrainItem> sidingtrains, List<TrainItem> exchangetrains,
            List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {
            // IDが-1ならば処理を戻す
            if ((nPrevStnID == -1) || (nCurStnID == -1))
            {
                // An empty list (not null) is returned, so the caller's Count == 0 test treats
                // unresolved stations as "no conflict".
                return new List<TrainItem>();
            }

            List<TrainItem> items = new List<TrainItem>();

            // 行違いの列車を調べる
            foreach (TrainItem trn in sidingtrains)
            {
                // The train being timed is skipped by ID so it never conflicts with itself.
                if (trn.ID != mytrnname)
                {
                    // The direction flag is passed to GetTime for the previous station and its
                    // negation for the current station; an unset time comes back as
                    // default(DateTime) and is rejected by the test below.
                    DateTime checkdeptime = trn.GetTime(bisdown, stnNames[nPrevStnID]);
                    DateTime checktime = trn.GetTime(!bisdown, stnNames[nCurStnID]);
                    // Kept when both times follow our departure and the other train's time at the
                    // current station is less than one minute after our arrival (starttime +
                    // reqtime) or earlier. Example: depart 10:00, 5 min run, other at 10:05:30
                    // gives 30 s and is kept; 10:06:00 gives exactly 1 min and is not.
                    if ((checkdeptime != new DateTime()) && (checktime != new DateTime())
                        && (checkdeptime > starttime) && (checktime > starttime)
                        && ((checktime - starttime - reqtime) < new TimeSpan(0, 1, 0)))
                    {
                        items.Add(trn);
                    }
                }
            }

            // 受け渡しの列車を調べる
            foreach (TrainItem trn in exchangetrains)
            {
                // The direction flags are swapped compared with the siding loop: the negated flag
                // is used at the previous station and the plain flag at the current one.
                DateTime exdeptime = trn.GetTime(!bisdown, stnNames[nPrevStnID]);
                DateTime extime = trn.GetTime(bisdown, stnNames[nCurStnID]);
                // A conflict needs the other train to be at our previous station after we leave
                // and at our current station before we arrive, so the two lines cross within this
                // section.
                if ((exdeptime != new DateTime()) && (extime != new DateTime())
                    && (exdeptime > starttime) && (extime < starttime + reqtime))
                {
                    float cd = stnsDic[stnNames[nPrevStnID]].Distance;
                    float cs = stnsDic[stnNames[nCurStnID]].Distance;
                    TimeSpan Td = exdeptime - starttime;
                    TimeSpan Ts = starttime + reqtime - extime;
                    // Weighted mix of the two station distances: Ts weights the previous station
                    // and Td the current one, so dis always lies between them. Example: cd=10,
                    // cs=20, Td=120 s, Ts=360 s gives (360·10 + 120·20)/480 = 12.5.
                    float dis = (float)((Ts.TotalSeconds * cd + Td.TotalSeconds * cs) / (Td.TotalSeconds + Ts.TotalSeconds));
                    // 離れた駅間に挟まっているトラックが単線ならば追加する
                    if (IsSingleTrack(dis, stnNames, stnsDic))
                    {
                        // An exchange conflict only counts when the segment containing that
                        // distance is single track; on other track the trains can pass without a
                        // conflict.
                        items.Add(trn);
                    }
                }
            }

            // Siding conflicts come first, then exchange conflicts; the same train can appear once
            // from each list.
            return items;

        }

        /// <summary>
        /// 変更が発生する発駅をさかのぼって探索する
        /// </summary>
        /// <param name="bisdown">下りか否か（上りならば否）</param>
        /// <param name="nPrevStnID">前駅の駅ID</param>
        /// <param name="nCurStnID">発駅の駅ID</param>
        /// <param name="dpttime">当初の当該駅の発時刻</param>
        /// <param name="reqtime">所要時間</param>
        /// <param name="crossedtrains">交わる列車一覧</param>
        /// <param name="stnNames">駅名一覧</param>
        /// <param name="stnsDic">駅辞書（キー:駅名、データ:駅情報）</param>
        /// <returns>変更が発生する発駅</returns>
        private int GetFirstModifiedStationID(bool bisdown, int nPrevStnID, int nCurStnID,
            DateTime dpttime, TimeSpan reqtime,
            List<TrainItem> crossedtrains, List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {
            // IDが-1ならば処理を戻す
            if ((nPrevStnID == -1) || (nCurStnID == -1))
            {
                // The caller maps -1 (and stnNames.Count) to the origin or end station, so this
                // return means "redo from the route end".
                return -1;
            }

            // 判定条件: 行違いの先頭列車のみが自分と同方向ならば途中駅で交換可能
            //           受け渡し先頭列車と自分のダイヤ図上の交点よりも前で行違い設備あり or 受け渡し設備あり と判定
            // 交わる列車を上り下りに分類する
            List<TrainItem> trainswithsidesamedir = new List<TrainItem>();
            // IsDown is a bool, so the else-if is always true and each train lands in exactly one
            // of the two lists.
            List<TrainItem> trainswithskddiffdir = new List<TrainItem>();
            foreach (TrainItem trn in crossedtrains)
            {
                if (bisdown)
                {
                    if (trn.IsDown) trainswithsidesamedir.Add(trn);
                    else if (!trn.IsDown) trainswithskddiffdir.Add(trn);
                }
                else
                {
                    if (trn.IsDown) trainswithskddiffdir.Add(trn);
                    else if (!trn.IsDown) trainswithsidesamedir.Add(trn);
                }
            }
            // -1 means no siding station was found; nMostDistantStnID is always overwritten by one
            // of the branches below.
            int nBestSidingStnID = -1;
            int nMostDistantStnID = -1;
            if (bisdown)
            {
                // 行違い列車が一つでもあれば
                if (trainswithsidesamedir.Count > 0)
                {
                    // Walks toward index 0 from the station before the current stop, and takes the
                    // first station that allows a siding; the previous station itself can be
                    // chosen.
                    for (int i = nCurStnID - 1; i >= 0; i--)
                    {
                        if (GetIsSidingPossible(stnNames[i]))
                        {
                            nBestSidingStnID = i;
                            break;
                        }
                    }
                }

                // 最も離れた交わり地点を計算
                int shortest = stnNames.Count;
                // shortest starts at stnNames.Count, which the caller reads as "no
                // opposite-direction limit"; each opposite train can only lower it.
                foreach (TrainItem trn in trainswithskddiffdir)
                {
                    int onetemp = -1;
                    for (int i = nCurStnID - 1; i >= 0; i--)
                    {
                        // GetTime is always called with true here, in both branches, whatever
                        // direction our train runs.
                        DateTime checktime = trn.GetTime(true, stnNames[i]);

                        float dis1 = stnsDic[stnNames[nPrevStnID]].Distance;
                        float dis2 = stnsDic[stnNames[nCurStnID]].Distance;
                        float dis3 = stnsDic[stnNames[i]].Distance;
                        // Linear extrapolation of our own run from the previous station. Example:
                        // dis1=10, dis2=20, reqtime 10 min, departure 10:00; a station at 5 km
                        // gives 600·(−5)/10 = −300 s, so 09:55.
                        DateTime expectedtime = dpttime + TimeSpan.FromSeconds(reqtime.TotalSeconds
                            * (dis3 - dis1) / (dis2 - dis1));

                        // The first station, counting back, where the other train's time is set
                        // and later than our estimated time there.
                        if ((checktime != new DateTime()) && (checktime > expectedtime))
                        {
                            onetemp = i;
                            break;
                        }
                    }

                    if (onetemp != -1)
                    {
                        // From that station back toward index 0, inclusive, the first
                        // exchange-capable station replaces it; if there is none, onetemp keeps
                        // the crossing station.
                        for (int i = onetemp; i >= 0; i--)
                        {
                            if (GetIsExchangePossible(stnNames[i]))
                            {
                                onetemp = i;
                                break;
                            }
                        }
                    }

                    if (shortest > onetemp)
                    {
                        // A train with no crossing station found leaves onetemp at -1, which
                        // forces shortest to -1 and the whole result to -1.
                        shortest = onetemp;
                    }
                }
                if (nBestSidingStnID != -1 && nBestSidingStnID <= shortest)
                {
                    // The siding station wins ties and any case where it does not exceed the
                    // exchange limit; with no siding found, the exchange limit is returned as is.
                    nMostDistantStnID = nBestSidingStnID;
                }
                else
                {
                    nMostDistantStnID = shortest;
                }
            }
            else
            {
                // 行違い列車が一つでもあれば
                if (trainswithsidesamedir.Count > 0)
                {
                    // Mirror of the down branch: the search starts after the current stop and
                    // moves toward higher indices.
                    for (int i = nCurStnID + 1; i < stnNames.Count; i++)
                    {
                        if (GetIsSidingPossible(stnNames[i]))
                        {
                            nBestSidingStnID = i;
                            break;
                        }
                    }
                }

                // 最も離れた交わり地点を計算
                int shortest = stnNames.Count;
                // Same sentinel as the down branch: stnNames.Count when there is no
                // opposite-direction train.
                foreach (TrainItem trn in trainswithskddiffdir)
                {
                    int onetemp = -1;
                    // Same extrapolation as the down branch, now over stations with higher indices
                    // than the current stop.
                    for (int i = nCurStnID + 1; i < stnNames.Count; i++)
                    {
                        DateTime checktime = trn.GetTime(true, stnNames[i]);

                        float dis1 = stnsDic[stnNames[nPrevStnID]].Distance;
                        float dis2 = stnsDic[stnNames[nCurStnID]].Distance;
                        float dis3 = stnsDic[stnNames[i]].Distance;
                        DateTime expectedtime = dpttime + TimeSpan.FromSeconds(reqtime.TotalSeconds
                            * (dis3 - dis1) / (dis2 - dis1));

                        if ((checktime != new DateTime()) && (checktime > expectedtime))
                        {
                            onetemp = i;
                            break;
                        }
                    }

                    if (onetemp != -1)
                    {
                        // Searches upward from the crossing station, inclusive, for an
                        // exchange-capable station.
                        for (int i = onetemp; i < stnNames.Count; i++)
                        {
                            if (GetIsExchangePossible(stnNames[i]))
                            {
                                onetemp = i;
                                break;
                            }
                        }
                    }

                    // The same minimum and ≤ comparisons as the down branch are used here, even
                    // though the search runs the other way.
                    if (shortest > onetemp)
                    {
                        shortest = onetemp;
                    }
                }
                if (nBestSidingStnID != -1 && nBestSidingStnID <= shortest)
                {
                    nMostDistantStnID = nBestSidingStnID;
                }
                else
                {
                    nMostDistantStnID = shortest;
                }
            }

            // Either a station index, -1, or stnNames.Count.
            return nMostDistantStnID;
        }

        /// <summary>
        /// ある駅に対して、自分を含まない空いている最初の時刻を返す（非最短時間運転時）
        /// </summary>
        /// <param name="bisdown">下りか否か（上りならば否）</param>
        /// <param name="nStnID">ある駅</param>
        /// <param name="crossedtrains">交わる列車一覧</param>
        /// <param name="stnNames">駅名一覧</param>
        /// <param name="stnsDic">駅辞書（キー:駅名、データ:駅情報）</param>
        /// <returns>空いている最初の時刻</returns>
        private DateTime GetStartTime(bool bisdown, int nStnID,
            List<TrainItem> crossedtrains, List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {
            // A -1 station gives default(DateTime), which callers compare against new DateTime().
            if (nStnID == -1) return new DateTime();

            // Starts at midnight of the fixed default date, so only crossed trains with a time at
            // or after it can become latesttrn.
            DateTime retargtime = new DateTime(FixedValues.DEFAULT_YEAR,
                FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY,
                0, 0, 0);
            TrainItem latesttrn = null;
            foreach (TrainItem trn in crossedtrains)
            {
                DateTime checktime = trn.GetTime(!bisdown, stnNames[nStnID]);
                // With >=, the later train in the list wins a tie, and its direction chooses the
                // rounding below.
                if (checktime >= retargtime)
                {
                    retargtime = checktime;
                    latesttrn = trn;
                }
            }
            DateTime PlanedStartTime;
            // Same-direction follower: rounds up to the next half minute and then adds one more
            // minute. Example: 10:05:00 → 10:06:00; 10:05:20 → 10:06:30; 10:05:45 → 10:07:00.
            if ((bisdown && latesttrn.IsDown) || (!bisdown && !latesttrn.IsDown))
            {
                if (retargtime.Second == 0)
                {
                    PlanedStartTime = new DateTime(FixedValues.DEFAULT_YEAR,
                        FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY,
                        retargtime.Hour, retargtime.Minute, 0).AddMinutes(1);
                }
                else if (retargtime.Second > 0 && retargtime.Second <= 30)
                {
                    PlanedStartTime = new DateTime(FixedValues.DEFAULT_YEAR,
                        FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY,
                        retargtime.Hour, retargtime.Minute, 30).AddMinutes(1);
                }
                else
                {
                    PlanedStartTime = new DateTime(FixedValues.DEFAULT_YEAR,
                        FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY,
                        retargtime.Hour, retargtime.Minute, 0).AddMinutes(2);
                }
            }
            else
            {
                // Opposite direction: only rounds up to the half minute, with no extra minute.
                // Example: 10:05:00 stays; 10:05:20 → 10:05:30; 10:05:45 → 10:06:00.
                if (retargtime.Second == 0)
                {
                    PlanedStartTime = new DateTime(FixedValues.DEFAULT_YEAR,
                        FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY,
                        retargtime.Hour, retargtime.Minute, 0);
                }
                else if (retargtime.Second > 0 && retargtime.Second <= 30)
                {
                    PlanedStartTime = new DateTime(FixedValues.DEFAULT_YEAR,
                        FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY,
                        retargtime.Hour, retargtime.Minute, 30);
                }
                else
                {
                    PlanedStartTime = new DateTime(FixedValues.DEFAULT_YEAR,
                        FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY,
                        retargtime.Hour, retargtime.Minute, 0).AddMinutes(1);
                }
            }
            // The result is always on the fixed default date with seconds of 0 or 30.
            return PlanedStartTime;
        }

        /// <summary>
        /// ある駅にあるダイヤで到着したときの予測時刻を返す（非最短時間運転時、入力前提として発着時刻が存在しない）
        /// </summary>
        /// <param name="bisdown">下りか否か（上りならば否）</param>
        /// <param name="traintype">列車種別</param>
        /// <param name="nStnID">ある駅</param>
        /// <param name="dpttime">発着時刻</param>
        /// <param name="reqtime">所要時間</param>
        /// <param name="stnnames">駅名一覧</param>
        /// <param name="stns">駅辞書（キー:駅名、データ:駅情報）</param>
        /// <returns>予測時刻</returns>
        private DateTime GetExpectedTimeAtThisStation(bool bisdown, string traintype, int nStnID,
            DateTime dpttime, TimeSpan reqtime, List<string> stnnames,
            Dictionary<string, StationItem> stns)
        {
            // default(DateTime) for an unresolved station, the same value as new DateTime(0)
            // below.
            if (nStnID == -1) return new DateTime();
            List<int> NearestTrainStops = GetNearestTrainStops(bisdown, traintype, nStnID,
                stnnames);
            // Without both bracketing stops there is nothing to interpolate between.
            if ((NearestTrainStops.Count < 2)
                || (NearestTrainStops[0] == -1) || (NearestTrainStops[1] == -1))
            {
                return new DateTime(0);
            }

            // Uses the terminus and next-stop distances from GetNearestTrainStops, not the
            // distances of the stations the caller departed from.
            float dis1 = stns[stnnames[NearestTrainStops[0]]].Distance;
            float dis2 = stns[stnnames[NearestTrainStops[1]]].Distance;
            float dis = stns[stnnames[nStnID]].Distance;

            // Example: dis1=0, dis2=8, station at 2, reqtime 4 min from 10:00 gives 240·2/8 = 60
            // s, so 10:01.
            DateTime result = dpttime
                + TimeSpan.FromSeconds(reqtime.TotalSeconds * (dis - dis1) / (dis2 - dis1));
            return result;
        }

        /// <summary>
        /// ある駅よりも下り路線の始発、上り路線の終着に近い最も近い駅と、
        /// ある駅からもっと離れていて、ある駅に近い停車駅を返す
        /// </summary>
        /// <param name="bisdown">下りか否か（上りならば否）</param>
        /// <param name="traintype">列車種別</param>
        /// <param name="nStnID">ある駅</param>
        /// <param name="stnnames">駅名一覧</param>
        /// <returns>「前後の停車駅」の駅ID</returns>
        private List<int> GetNearestTrainStops(bool bisdown, string traintype, int nStnID,
                        List<string> stnnames)
        {
            // An empty list tells GetExpectedTimeAtThisStation to return zero.
            if (nStnID == -1) return new List<int>();

            List<int> stationIDs = new List<int>();
            if (bisdown)
            {
                // The nearest station at or before nStnID, toward index 0, that has a timing entry
                // for this type; index 0 is the last one checked.
                int terminus = -1;
                for (int i = nStnID; i >= 0; i--)
                {
                    if (GetAutoTrainItem(bisdown, traintype)
                        .GetAutomaticTimeItem(stnnames[i], stnnames) != null)
                    {
                        terminus = i;
                        break;
                    }
                }

                if (terminus != -1)
                {
                    // Scans back from nStnID for the first station whose next stop lies at or
                    // beyond nStnID, which brackets nStnID between two stops.
                    for (int i = nStnID; i >= 0; i--)
                    {
                        string nextstop = GetAutoTrainItem(bisdown, traintype)
                            .GetNextStop(bisdown, stnnames[i], stnnames);
                        int nStnID2 = funcLibIntfc.GetStationIDFromName(nextstop, stnnames);
                        // The empty-name check comes first; GetStationIDFromName is still called
                        // with the empty name, and the ID is only used when the name is non-empty.
                        if ((nextstop != "") && (nStnID2 >= nStnID))
                        {
                            // Result order is always [terminus, next stop]; with no bracketing
                            // stop found, the list stays empty.
                            stationIDs.Add(terminus);
                            stationIDs.Add(nStnID2);
                            break;
                        }
                    }
                }
            }
            else
            {
                // Mirror for up trains: scans toward higher indices.
                int terminus = -1;
                for (int i = nStnID; i < stnnames.Count; i++)
                {
                    if (GetAutoTrainItem(bisdown, traintype)
                        .GetAutomaticTimeItem(stnnames[i], stnnames) != null)
                    {
                        terminus = i;
                        break;
                    }
                }

                if (terminus != -1)
                {
                    for (int i = nStnID; i < stnnames.Count; i++)
                    {
                        string nextstop = GetAutoTrainItem(bisdown, traintype)
                            .GetNextStop(bisdown, stnnames[i], stnnames);
                        int nStnID2 = funcLibIntfc.GetStationIDFromName(nextstop, stnnames);
                        // Here -1 is tested instead of the empty name, and a next stop must lie at
                        // or before nStnID.
                        if ((nStnID2 != -1) && (nStnID2 <= nStnID))
                        {
                            stationIDs.Add(terminus);
                            stationIDs.Add(nStnID2);
                            break;
                        }
                    }
                }
            }

            return stationIDs;
        }

        /// <summary>
        /// ある距離が、単線か否か判断
        /// </summary>
        /// <param name="dis">キロ程</param>
        /// <param name="stnnames">駅名一覧</param>
        /// <param name="stns">駅辞書（キー:駅名、データ:駅情報）</param>
        /// <returns>単線か否か</returns>
        private bool IsSingleTrack(float dis, List<string> stnnames, Dictionary<string, StationItem> stns)
        {
            int nStartStnID = -1;
            // Finds the first station at or past the distance and steps back one, so the segment
            // starts just before dis. Example: distances 0, 5, 12, 20 with dis 12.5 gives index 3,
            // so segment 2–3. A dis at or below station 0, or beyond the last station, leaves -1.
            for (int i = 0; i < stnnames.Count; i++)
            {
                if (stns[stnnames[i]].Distance >= dis)
                {
                    nStartStnID = i - 1;
                    break;
                }
            }

            bool bSingle = false;
            foreach (AutomaticTrackItem item in trackitems)
            {
                int nStnStartID = funcLibIntfc.GetStationIDFromName(item.StartStnName, stnnames);
                int nStnEndID = funcLibIntfc.GetStationIDFromName(item.EndStnName, stnnames);
                // The first stored segment that covers the whole section decides; later
                // overlapping items are never seen.
                if ((nStnStartID <= nStartStnID) && (nStnEndID >= (nStartStnID + 1)))
                {
                    bSingle = (item.TrackCount == 1);
                    break;
                }
            }

            // False when nothing covers the section, which with only non-double segments stored
            // means double track.
            return bSingle;
        }

        /// <summary>
        /// 自動設定情報を使って駅間到達時刻を追加する
        /// </summary>
        /// <param name="traintype">列車種別</param>
        /// <param name="stopstnnames">停車駅一覧</param>
        /// <param name="dpttimes">出発時刻一覧</param>
        /// <param name="arrtimes">到着時刻一覧</param>
        /// <param name="biscrossingconsidered">交わることを考慮したか否か</param>
        /// <param name="stnNames">駅名一覧</param>
        /// <param name="stnsDic">駅辞書（キー:駅名、データ:駅情報）</param>
        private void AddAutomaticTrain(string traintype, List<string> stopstnnames,
            List<DateTime> dpttimes, List<DateTime> arrtimes, bool biscrossingconsidered,
            List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {
        }
        #endregion

        #region 外部向けメソッド

        /// <summary>
        /// この型の情報をXML形式で取得する
        /// </summary>
        /// <param name="doc">ドキュメント</param>
        /// <returns>XML要素</returns>
        public XmlElement GetXml(XmlDocument doc)
        {
            // Children are written as down trains, up trains, track counts, stations; SetXml reads
            // them back by position in this same order.
            XmlElement elem = doc.CreateElement("AtTrnSetting");

            XmlElement elem2 = doc.CreateElement("DnTrns");
            elem.AppendChild(elem2);
            foreach (AutomaticTrainItem item in trainitemsdown)
            {
                elem2.AppendChild(item.GetXml(doc));
            }

            XmlElement elem3 = doc.CreateElement("UpTrns");
            elem.AppendChild(elem3);
            foreach (AutomaticTrainItem item in trainitemsup)
            {
                elem3.AppendChild(item.GetXml(doc));
            }

            XmlElement elem4 = doc.CreateElement("TrkNumInf");
            elem.AppendChild(elem4);
            foreach (AutomaticTrackItem item in trackitems)
            {
                elem4.AppendChild(item.GetXml(doc));
            }

            XmlElement elem5 = doc.CreateElement("StnInf");
            elem.AppendChild(elem5);
            // Station elements follow the dictionary's enumeration order.
            foreach (string name in stationitems.Keys)
            {
                elem5.AppendChild(stationitems[name].GetXml(doc));
            }

            return elem;
        }

        /// <summary>
        /// この型の情報を指定したXML要素から設定する
        /// </summary>
        /// <param name="node">XML要素</param>
        public void SetXml(XmlElement node)
        {
            // All four collections are emptied before loading, so a failure partway leaves only
            // what was read so far.
            trainitemsdown.Clear();
            trainitemsup.Clear();
            trackitems.Clear();
            stationitems.Clear();

            // Sections are taken by position and their names are not checked; every child must be
            // an element, or the cast fails.
            XmlElement elem1 = (XmlElement)node.FirstChild;
            XmlElement elem2 = (XmlElement)elem1.NextSibling;

            // Each child is parsed by a fresh item's SetXml and appended in document order.
            for (XmlNode childnode = elem1.FirstChild; childnode != null;
                childnode = childnode.NextSibling)
            {
                AutomaticTrainItem item = new AutomaticTrainItem();
                item.SetXml((XmlElement)childnode);
                trainitemsdown.Add(item);
            }

            for (XmlNode childnode = elem2.FirstChild; childnode != null;
                childnode = childnode.NextSibling)
            {
                AutomaticTrainItem item = new AutomaticTrainItem();
                item.SetXml((XmlElement)childnode);
                trainitemsup.Add(item);
            }

            XmlElement elem3 = (XmlElement)elem2.NextSibling;
            for (XmlNode childnode = elem3.FirstChild; childnode != null;
                childnode = childnode.NextSibling)
            {
                AutomaticTrackItem item = new AutomaticTrackItem();
                item.SetXml((XmlElement)childnode);
                trackitems.Add(item);
            }

            XmlElement elem4 = (XmlElement)elem3.NextSibling;
            for (XmlNode childnode = elem4.FirstChild; childnode != null;
                childnode = childnode.NextSibling)
            {
                AutomaticStationItem item = new AutomaticStationItem();
                item.SetXml((XmlElement)childnode);
                // Keyed by the name read from XML; Dictionary.Add throws if two station elements
                // share a name.
                stationitems.Add(item.StationName, item);
            }
        }

        /// <summary>
        /// クリアする
        /// </summary>
        public void Clear()
        {
            // Same clearing as the start of SetXml.
            trainitemsdown.Clear();
            trainitemsup.Clear();
            trackitems.Clear();
            stationitems.Clear();
        }

        /// <summary>
        /// 設備と本数以外の情報を全てクリアする
        /// </summary>
        public void ClearAllTrackItems()
        {
            // Removes track counts and station facilities but keeps the per-type train data;
            // OnModifyLineSetting calls this before rebuilding both.
            trackitems.Clear();
            stationitems.Clear();
        }

        /// <summary>
        /// 時刻情報を全て削除する
        /// </summary>
        public void ClearAllTimeInfo()
        {
            // Delegates to each train item, and neither list loses entries.
            foreach (AutomaticTrainItem item in trainitemsdown)
            {
                item.ClearAllTimeInfo();
            }

            foreach (AutomaticTrainItem item in trainitemsup)
            {
                item.ClearAllTimeInfo();
            }
        }

        /// <summary>
        /// 全ての項目をコピーする
        /// </summary>
        /// <param name="autoTrainInfo">コピーしたいAutomaticTrainInfoの情報</param>
        public void CopyAllItems(AutomaticTrainInfo autoTrainInfo)
        {
            // Each source item's type is passed to the constructor, then its remaining contents
            // are copied through its own CopyAllItems.
            trainitemsdown.Clear();
            foreach (AutomaticTrainItem item in autoTrainInfo.trainitemsdown)
            {
                AutomaticTrainItem newItem = new AutomaticTrainItem(item.Type);
                newItem.CopyAllItems(item);
                trainitemsdown.Add(newItem);
            }

            trainitemsup.Clear();
            foreach (AutomaticTrainItem item in autoTrainInfo.trainitemsup)
            {
                AutomaticTrainItem newItem = new AutomaticTrainItem(item.Type);
                newItem.CopyAllItems(item);
                trainitemsup.Add(newItem);
            }

            trackitems.Clear();
            foreach (AutomaticTrackItem item in autoTrainInfo.trackitems)
            {
                // Track items are copied field by field, so later edits to the source do not
                // change these.
                AutomaticTrackItem newItem = new AutomaticTrackItem();
                newItem.StartStnName = item.StartStnName;
                newItem.EndStnName = item.EndStnName;
                newItem.TrackCount = item.TrackCount;
                trackitems.Add(newItem);
            }

            stationitems.Clear();
            // The source key is reused rather than newItem.StationName, so the keys match the
            // source even if a key differs from the stored name.
            foreach (string stnname in autoTrainInfo.stationitems.Keys)
            {
                AutomaticStationItem item = autoTrainInfo.stationitems[stnname];
                AutomaticStationItem newItem = new AutomaticStationItem();
                newItem.StationName = item.StationName;
                newItem.IsSidingPossible = item.IsSidingPossible;
                newItem.IsExchangePossible = item.IsExchangePossible;
                stationitems.Add(stnname, newItem);
            }
        }

        /// <summary>
        /// 時刻情報を追加する
        /// </summary>
        /// <param name="bisdown">下りか否か（上りならば否）</param>
        /// <param name="type">種別名</param>
        /// <param name="startstn">開始駅</param>
        /// <param name="endstn">終了駅</param>
        /// <param name="reqtime">所要時間</param>
        /// <param name="stptime">停車時間</param>
        public void AddThisTrainItem(bool bisdown, string type, string startstn, string endstn,
            TimeSpan reqtime, TimeSpan stptime)
        {
            AutomaticTrainItem currentItem;
            // Finds the item for this type and direction, creating and registering one if needed,
            // so repeated calls for one type share a single item.
            currentItem = GetAutoTrainItem(bisdown, type);
            if (currentItem == null)
            {
                currentItem = new AutomaticTrainItem(type);

                // 下り列車のリストに追加する
                if (bisdown)
                {
                    this.trainitemsdown.Add(currentItem);
                }
                // 上り列車のリストに追加する
                else
                {
                    this.trainitemsup.Add(currentItem);
                }
            }
            // The new section is added to the item that was found or created.
            currentItem.AddThisTrainItem(startstn, endstn, reqtime, stptime);
        }

        /// <summary>
        /// 時刻情報を追加する
        /// </summary>
        /// <param name="bIsDown">下りか否か（上りならば否）</param>
        /// <param name="newItem">追加するAutomaticTrainItem</param>
        public void AddThisTrainItem(bool bIsDown, AutomaticTrainItem newItem)
        {
            // Appends without checking for an existing item of the same type; GetAutoTrainItem
            // returns only the first item of a type.
            if (bIsDown)
            {
                this.trainitemsdown.Add(newItem);
            }
            else
            {
                this.trainitemsup.Add(newItem);
            }
        }

        /// <summary>
        /// 不要な列車種別自動設定項目を削除する
        /// </summary>
        /// <param name="traintypes">列車種別情報</param>
        public void CleanupUnnecessaryItems(List<TrainTypeSetting> traintypes)
        {
            // 下り列車項目について
            for (int i = trainitemsdown.Count - 1; i >= 0; i--)
            {
                // Iterates backwards so that RemoveAt does not shift entries not yet visited; only
                // the down list is walked here.
                AutomaticTrainItem item = trainitemsdown[i];
                bool bok = false;
                foreach (TrainTypeSetting ttsetting in traintypes)
                {
                    // 種別名が存在するならば
                    if (item.Type == ttsetting.Type)
                    {
                        // Type names are compared with ==, so matching is exact and
                        // case-sensitive.
                        bok = true;
                        break;
                    }
                }

                // 不要な列車項目を削除する
                if (!bok)
                {
                    trainitemsdown.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// 通過情報を設定する
        /// </summary>
        /// <param name="bIsDown">下りか否か（上りならば否）</param>
        /// <param name="type">種別名</param>
        /// <param name="startstn">開始駅</param>
        /// <param name="endstn">終了駅</param>
        /// <param name="stnNames">駅名一覧</param>
        public void SetPassage(bool bIsDown, string type, string startstn, string endstn, 
            List<string> stnNames)
        {
            //指定した開始駅、終了駅が駅名一覧に存在しない場合は、処理を終了する。
            if (!stnNames.Contains(startstn) || !stnNames.Contains(endstn))
            {
                return;
            }

            AutomaticTrainItem currentItem;
            // With no item for this type and direction the call does nothing.
            currentItem = GetAutoTrainItem(bIsDown, type);
            if (currentItem == null)
            {
                return;
            }
            currentItem.SetPassage(startstn, endstn, stnNames);
        }

        /// <summary>
        /// 時刻情報を削除する
        /// </summary>
        /// <param name="bIsDown">下りか否か（上りならば否）</param>
        /// <param name="type">列車の種別名</param>
        /// <param name="startstn">開始時刻</param>
        /// <param name="endstn">終了時刻</param>
        public void DeleteThisTimeItem(bool bIsDown, string type,string startstn,string endstn)
        {
            AutomaticTrainItem currentItem;

            // Returns silently if there is no item for the type and direction.
            currentItem = GetAutoTrainItem(bIsDown, type);
            if (currentItem == null)
            {
                return;
            }
            currentItem.DeleteThisTimeItem(startstn, endstn);
        }

        /// <summary>
        /// 駅の持つ行違い可能性を取得する
        /// </summary>
        /// <param name="name">ある駅名</param>
        /// <returns>行違い可能性</returns>
        public bool GetIsSidingPossible(string name)
        {
            // A station with no entry counts as having no siding.
            return (stationitems.ContainsKey(name) ? stationitems[name].IsSidingPossible : false);
        }

        /// <summary>
        /// 駅の持つ受け渡し可能性を取得する
        /// </summary>
        /// <param name="name">ある駅名</param>
        /// <returns>受け渡し可能性</returns>
        public bool GetIsExchangePossible(string name)
        {
            // A station with no entry counts as having no exchange.
            return (stationitems.ContainsKey(name) ? stationitems[name].IsExchangePossible : false);
        }

        /// <summary>
        /// あるAutomaticTrainItemを取得する
        /// </summary>
        /// <param name="bisdown">下りか否か（上りならば否）</param>
        /// <param name="type">種別名</param>
        /// <returns>AutomaticTrainItem</returns>
        public AutomaticTrainItem GetAutoTrainItem(bool bisdown, string type)
        {
            // Linear search that returns the first item whose type matches exactly; null when none
            // does, and many callers here dereference the result directly.
            if (bisdown)
            {
                // 下り列車項目リストのうちから、種別名が等しい項目を検索する
                foreach (AutomaticTrainItem item in trainitemsdown)
                {
                    if (item.Type == type)
                    {
                        return item;
                    }
                }
            }
            else
            {
                // 上り列車項目リストのうちから、種別名が等しい項目を検索する
                foreach (AutomaticTrainItem item in trainitemsup)
                {
                    if (item.Type == type)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// ある駅が単線に属するか判断
        /// </summary>
        /// <param name="nStnID">ある駅</param>
        /// <param name="stnnames">駅名一覧</param>
        /// <returns>単線に属するか判断</returns>
        public bool IsSingleTrack(int nStnID, List<string> stnnames)
        {
            if (nStnID == -1) return false;

            bool bSingle = false;
            foreach (AutomaticTrackItem item in trackitems)
            {
                int nStnStartID = funcLibIntfc.GetStationIDFromName(item.StartStnName, stnnames);
                int nStnEndID = funcLibIntfc.GetStationIDFromName(item.EndStnName, stnnames);
                // Both ends are inclusive, so a station on the border of two stored segments is
                // judged by whichever comes first in the list.
                if ((nStnStartID != -1) && (nStnEndID != -1) && (nStnStartID <= nStnID) && (nStnEndID >= nStnID))
                {
                    bSingle = (item.TrackCount == 1);
                    // The first covering item decides; when none covers the station the result is
                    // false.
                    break;
                }
            }

            return bSingle;
        }

        /// <summary>
        /// ある線路の範囲が単線に属するか判断
        /// </summary>
        /// <param name="nStnID1">ある駅の駅ID</param>
        /// <param name="nStnID2">ある駅の駅ID</param>
        /// <param name="stnnames">駅名一覧</param>
        /// <returns>単線に属するか判断</returns>
        public bool IsSingleTrack(int nStnID1, int nStnID2, List<string> stnnames)
        {
            if ((nStnID1 == -1) || (nStnID2 == -1))
                return false;

            bool bSingle = false;
            foreach (AutomaticTrackItem item in trackitems)
            {
                int nStnStartID = funcLibIntfc.GetStationIDFromName(item.StartStnName, stnnames);
                int nStnEndID = funcLibIntfc.GetStationIDFromName(item.EndStnName, stnnames);
                // Expects nStnID1 ≤ nStnID2: the item must start at or before the first station
                // and end at or after the second.
                if ((nStnStartID != -1) && (nStnEndID != -1) && (nStnStartID <= nStnID1) && (nStnEndID >= nStnID2))
                {
                    bSingle = (item.TrackCount == 1);
                    break;
                }
            }

            return bSingle;
        }

        /// <summary>
        /// ある線路の範囲が複線に属するか判断
        /// </summary>
        /// <param name="nStnID1">ある駅の駅ID</param>
        /// <param name="nStnID2">ある駅の駅ID</param>
        /// <param name="stnnames">駅名一覧</param>
        /// <returns>複線に属するか判断</returns>
        public bool IsDoubleTrack(int nStnID1, int nStnID2, List<string> stnnames)
        {
            if ((nStnID1 == -1) || (nStnID2 == -1)) return false;

            // bSingle here means "covered by some stored segment" of any count other than 2.
            bool bSingle = false;
            foreach (AutomaticTrackItem item in trackitems)
            {
                int nStnStartID = funcLibIntfc.GetStationIDFromName(item.StartStnName, stnnames);
                int nStnEndID = funcLibIntfc.GetStationIDFromName(item.EndStnName, stnnames);
                if ((nStnStartID != -1) && (nStnEndID != -1)
                    && (nStnStartID <= nStnID1) && (nStnEndID >= nStnID2))
                {
                    bSingle = true;
                    break;
                }
            }

            // True only when no stored segment covers the whole range. Example: stored 3–6 single;
            // range 4–5 is covered, so false, while range 1–2 is not covered, so true.
            return !bSingle;
        }

        /// <summary>
        /// ある線路の範囲の時刻情報が適正か判断
        /// </summary>
        /// <param name="bisdown">下りか否か（上りならば否）</param>
        /// <param name="traintype">列車種別</param>
        /// <param name="nStartStnID">始端駅・ある駅の駅ID</param>
        /// <param name="nEndStnID">終端駅・ある駅の駅ID</param>
        /// <param name="stnnames">駅名一覧</param>
        /// <returns>適正判定</returns>
        public bool IsValidTimeInfo(bool bisdown, string traintype, int nStartStnID, int nEndStnID,
            List<string> stnnames)
        {
            if ((nStartStnID == -1) || (nEndStnID == -1))
            {
                return false;
            }

            AutomaticTrainItem item = GetAutoTrainItem(bisdown, traintype);
            // False when the type has no item for this direction; otherwise the item decides.
            return (item != null) && item.IsValidTimeInfo(bisdown, nStartStnID, nEndStnID, stnnames);
        }

        /// <summary>
        /// 自動線を追加する
        /// </summary>
        /// <param name="bIsDown">下りか否か（上りなら否）</param>
        /// <param name="lnInfoList">路線一覧</param>
        /// <returns>列車図設定が変更されたか否か</returns>
        public bool AddAutomaticTrain(bool bIsDown, List<LineInfo> lnInfoList)
        {
            return false;
        }

        /// <summary>
        /// 自動線の停車駅を追加する
        /// </summary>
        /// <param name="item">TrainItemオブジェクト</param>
        /// <param name="dgsetting">DiagramSettingオブジェクト</param>
        /// <param name="stnnames">駅名一覧</param>
        /// <param name="dpttimes">出発時刻一覧</param>
        /// <param name="arrtimes">到着時刻一覧</param>
        public void AddAutomaticTrainStops(TrainItem item, DiagramSetting dgsetting,
            List<string> stnnames,
            List<DateTime> dpttimes, List<DateTime> arrtimes)
        {
        }

        /// <summary>
        /// 自動線の停車駅の時刻を追加する
        /// </summary>
        /// <param name="bisdown">下りか否か（上りならば否）</param>
        /// <param name="mytrnname">列車ID</param>
        /// <param name="traintype">列車種別</param>
        /// <param name="item">TrainItemオブジェクト</param>
        /// <param name="trainsdown">下り列車群</param>
        /// <param name="trainsup">上り列車群</param>
        /// <param name="stopstnnames">停車駅一覧</param>
        /// <param name="dpttimes">出発時刻一覧</param>
        /// <param name="arrtimes">到着時刻一覧</param>
        /// <param name="biscrossingconsidered">交わることを考慮したか否か</param>
        /// <param name="stnNames">列車図が持つ駅名一覧</param>
        /// <param name="stnsDic">列車図が持つ駅辞書（キー:駅名、データ:駅情報）</param>
        public void AddTimetableItems(bool bisdown, string mytrnname, string traintype, TrainItem item,
            List<TrainItem> trainsdown, List<TrainItem> trainsup,
            List<string> stopstnnames,
            List<DateTime> dpttimes, List<DateTime> arrtimes,
            bool biscrossingconsidered,
            List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {

            //　自動設定前の停車時間を取得（始発駅・終着駅は０）
            Dictionary<string, TimeSpan> orgStpTime = new Dictionary<string, TimeSpan>();

            // Records each stop's dwell before timing. The first and last stops get zero; the
            // others get departure minus arrival through SubtractTimes.
            for (int i = 0; i < stopstnnames.Count; i++)
            {
                TimeSpan orgStopTime;
                if (i == 0 || i == (stopstnnames.Count - 1))
                {
                    orgStopTime = new TimeSpan(0);
                }
                else
                {
                    DateTime PDT = dpttimes[i];
                    DateTime PAT = arrtimes[i];

                    orgStopTime = funcLibIntfc.SubtractTimes(PDT, PAT);
                }
                // Keyed by stop name, so a repeated stop name makes Dictionary.Add throw.
                orgStpTime.Add(stopstnnames[i], orgStopTime);
            }



            // 始発駅の列車情報を追加
            string startstn = stopstnnames[0];
            // Both end IDs are looked up in the diagram's full station list, because stopstnnames
            // holds only stopping stations.
            int nStartStnID = funcLibIntfc.GetStationIDFromName(startstn, stnNames);
            string beforestn = startstn;
            DateTime beforetime = dpttimes[0];

            // 終着駅
            string endstn = stopstnnames[stopstnnames.Count - 1];
            int nEndStnID = funcLibIntfc.GetStationIDFromName(endstn, stnNames);

            // The first stop keeps the caller's departure time; every later time is built forward
            // from it.
            item.AddThisTimeTableItem(
                beforestn, beforetime.Hour, beforetime.Minute, beforetime.Second);

            if (!biscrossingconsidered)
            {
                // 交わることを考慮しない場合

                int nTrnStopID = 0;
                while (true)
                {
                    // The next stop comes from the type's settings, starting from the last station
                    // timed, not from stopstnnames.
                    string trnstopname = GetAutoTrainItem(bisdown, traintype)
                        .GetNextStop(bisdown, beforestn, stnNames);
                    if ((nTrnStopID = funcLibIntfc.GetStationIDFromName(trnstopname, stnNames)) == -1)
                    {
                        // The chain ends early when the next stop name does not resolve to an ID.
                        break;
                    }
                    int nPrevStnID = funcLibIntfc.GetStationIDFromName(beforestn, stnNames);
                    // Running time and dwell are both looked up by the previous station's ID.
                    TimeSpan reqtime = GetAutoTrainItem(bisdown, traintype)
                        .GetReqTime(bisdown, nPrevStnID, stnNames, stnsDic);

                    TimeSpan stoptimespan = GetAutoTrainItem(bisdown, traintype)
                        .GetStpTime(nPrevStnID, stnNames);
                    TimeSpan extrastoptimespan = new TimeSpan(0);
                    if(orgStpTime.ContainsKey(trnstopname)) {
                        extrastoptimespan = orgStpTime[trnstopname];
                    }

                    //　自動化前の停車時間との兼ね合い
                    if (extrastoptimespan > stoptimespan) {
                        stoptimespan = extrastoptimespan;
                    }

                    // The recorded time includes the dwell. Example: previous 10:00:00, run 4 min,
                    // dwell 1 min, so 10:05:00.
                    DateTime expectedtime = beforetime + reqtime + stoptimespan;
                    item.AddThisTimeTableItem(trnstopname, expectedtime.Hour,
                        expectedtime.Minute, expectedtime.Second);
                    item.SetStopTime(trnstopname, stoptimespan);
                    beforestn = trnstopname;
                    beforetime = expectedtime;

                    // A down train stops once it reaches or passes the end index; an up train
                    // stops once it reaches or goes below it.
                    if (bisdown && (nTrnStopID >= nEndStnID))
                    {
                        break;
                    }
                    else if (!bisdown && (nTrnStopID <= nEndStnID))
                    {
                        break;
                    }
                }
            }
            else
            {
                // 交わることを考慮する場合
                while (true)
                {
                    string trnstopname = GetAutoTrainItem(bisdown, traintype)
                        .GetNextStop(bisdown, beforestn, stnNames);
                    // This branch ends on an empty name rather than an unresolved ID.
                    if ((trnstopname == ""))
                    {
                        break;
                    }
                    int nTrnStopID = funcLibIntfc.GetStationIDFromName(trnstopname, stnNames);
                    int nPrevStnID = funcLibIntfc.GetStationIDFromName(beforestn, stnNames);
                    TimeSpan reqtime = GetAutoTrainItem(bisdown, traintype)
                        .GetReqTime(bisdown, nPrevStnID, stnNames, stnsDic);
                    TimeSpan stoptimespan = GetAutoTrainItem(bisdown, traintype)
                        .GetStpTime(nPrevStnID, stnNames);
                    // Unlike the other branch, the recorded dwell is not used here; only the
                    // configured stop time is added.
                    DateTime expectedtime = beforetime + reqtime + stoptimespan;

                    // 行違いまたは受け渡しがある場合は最初に交わる時刻(>=考えたい時刻)を取る
                    List<TrainItem> crossedtrains;
                    // Same-direction trains are passed as siding candidates and opposite-direction
                    // trains as exchange candidates.
                    if (bisdown)
                    {
                        crossedtrains = GetCrossedTrains(bisdown, item.ID, nPrevStnID, nTrnStopID, beforetime, reqtime,
                            trainsdown, trainsup, stnNames, stnsDic);
                    }
                    else
                    {
                        crossedtrains = GetCrossedTrains(bisdown, item.ID, nPrevStnID, nTrnStopID, beforetime, reqtime,
                            trainsup, trainsdown, stnNames, stnsDic);
                    }

                    int nModifiedStationID;
                    // No conflict: the stop is timed exactly as in the branch that ignores
                    // crossings.
                    if ((crossedtrains != null) && (crossedtrains.Count == 0))
                    {
                        item.AddThisTimeTableItem(
                            trnstopname, expectedtime.Hour, expectedtime.Minute, expectedtime.Second);
                        item.SetStopTime(trnstopname, stoptimespan);
                    }
                    else
                    {
                        // 変更が行われる駅を逆順で探索する
                        nModifiedStationID = GetFirstModifiedStationID(bisdown, nPrevStnID, nTrnStopID,
                            beforetime, reqtime,
                            crossedtrains, stnNames, stnsDic);

                        //　始発着無しで終わる可能性
                        if ((nModifiedStationID == -1) || (nModifiedStationID == stnNames.Count))
                        {
                            // No usable station was found (-1 or the stnNames.Count sentinel), so
                            // the route end is used: the first stop for down trains and the last
                            // stop for up trains.
                            if (bisdown)
                            {
                                nModifiedStationID = nStartStnID;
                            }
                            else
                            {
                                nModifiedStationID = nEndStnID;
                            }
                        }

                        // 発着時刻がなくなる駅
                        for (int i = nTrnStopID - 1; i >= nModifiedStationID + 1; i--)
                        {
                            // Clears entries for stations strictly between the modified station
                            // and the current stop, going down from nTrnStopID − 1; when the
                            // modified station is not below the current stop, nothing is deleted.
                            item.DeleteThisTimeTableItem(stnNames[i]);
                        }

                        // 予測到着時刻はそもそもの停車時間で輸送が完了すると仮定、あればそれを取得、なければ計算
                        DateTime permittedarrtime;
                        TimeSpan permittedstoptimespan;
                        // The arrival is taken from the existing entry when there is one;
                        // otherwise it is interpolated and the prior dwell is treated as zero.
                        if (item.FindThisTimeTableItem(stnNames[nModifiedStationID]))
                        {
                            permittedarrtime = item.GetTime(stnNames[nModifiedStationID]);
                            permittedstoptimespan
                                = item.GetStopTimeSpan(stnNames[nModifiedStationID]);
                        }
                        else
                        {
                            permittedarrtime = GetExpectedTimeAtThisStation(bisdown, traintype,
                                nModifiedStationID,
                                beforetime, reqtime, stnNames, stnsDic);
                            permittedstoptimespan = new TimeSpan(0);
                        }

                        // 発時刻を見つけ、入力する
                        nPrevStnID = nModifiedStationID;
                        // New time at the modified station from the latest crossed train. Example:
                        // allowed 10:10:00 with a 30 s dwell and a new time of 10:12:30 gives a
                        // dwell of 30 s + 2:30 = 3:00.
                        expectedtime = GetStartTime(bisdown, nPrevStnID, crossedtrains, stnNames,
                            stnsDic);

                        // An existing entry is modified in place; a station without an entry is
                        // added and marked as an operational stop.
                        if (item.FindThisTimeTableItem(stnNames[nModifiedStationID]))
                        {
                            item.ModifyThisTimeTableItem(stnNames[nModifiedStationID], true,
                                expectedtime.Hour, expectedtime.Minute, expectedtime.Second,
                                stnsDic);
                        }
                        else
                        {
                            item.AddThisTimeTableItem(stnNames[nModifiedStationID],
                                expectedtime.Hour, expectedtime.Minute, expectedtime.Second);
                            item.SetOperationalStop(stnNames[nModifiedStationID]);
                        }

                        // 停車時間は変更前の停車時間に停車した時間を垢して加味する
                        item.SetStopTime(stnNames[nModifiedStationID], permittedstoptimespan +
                            (expectedtime - permittedarrtime));

                        // 到着時刻は今回はきちんと取得する
                        trnstopname = stnNames[nModifiedStationID];
                        // The loop continues from the modified station, so the next GetNextStop
                        // call starts from there and its times follow the new time.
                        nTrnStopID = nModifiedStationID;

                    }

                    // 予定通りの発着時刻の間スライドする
                    beforestn = trnstopname;
                    // Both branches feed the next step: the next section starts from this station
                    // and time.
                    beforetime = expectedtime;
                    if (bisdown && (nTrnStopID >= nEndStnID))
                    {
                        break;
                    }
                    else if (!bisdown && (nTrnStopID <= nEndStnID))
                    {
                        break;
                    }
                }
            }

            // 通過駅を追加する
            int pBgnId;
            int pEndId;
            // Chooses the bounds by item.IsDown so the loop always counts upward; an up train's
            // end stop has the lower ID.
            if (item.IsDown)
            {
                pBgnId = nStartStnID;
                pEndId = nEndStnID;
            }
            else
            {
                pBgnId = nEndStnID;
                pEndId = nStartStnID;
            }
            // 通過駅を追加
            for (int i = pBgnId; i <= pEndId; i++)
            {
                // Each station in the range that has no timetable entry gets a 00:00:00 entry and
                // is marked as passed; timed stations are left as they are.
                if (!item.FindThisTimeTableItem(stnNames[i]))
                {
                    item.AddThisTimeTableItem(stnNames[i], 0, 0, 0);
                    item.SetPassage(stnNames[i]);
                }
            }
        }

        /// <summary>
        /// 自動線を設定する
        /// </summary>
        /// <param name="lnInfoList">路線一覧</param>
        /// <param name="dgSetting">列車図設定</param>
        /// <returns>列車図設定が変更されたか否か</returns>
        public bool OnModifyTrainSetting(List<LineInfo> lnInfoList, DiagramSetting dgSetting)
        {
            // The dialog receives this instance and the diagram's train-type settings; this object
            // changes only if the user confirms.
            FormAutomaticTrainTrainSetting formAutoTrainSetting =
                new FormAutomaticTrainTrainSetting(lnInfoList, dgSetting.GetTrainTypeSettings(), this);
            DialogResult res = formAutoTrainSetting.ShowDialog();
            if (res == DialogResult.OK)
            {
                // On OK, the dialog's result replaces every collection through CopyAllItems.
                CopyAllItems(formAutoTrainSetting.GetModifiedAutoTrnInfo());
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 自動線の線路戦を設定する
        /// </summary>
        /// <param name="lnInfoList">路線一覧</param>
        /// <returns>列車図設定が変更されたか否か</returns>
        public bool OnModifyLineSetting(List<LineInfo> lnInfoList)
        {
            // The dialog is given this instance, and the track and station data are rebuilt from
            // its answers only on OK.
            FormAutomaticTrainLineSetting formAutoLineSetting =
                new FormAutomaticTrainLineSetting(lnInfoList, this);
            DialogResult res = formAutoLineSetting.ShowDialog();
            if (res == DialogResult.OK)
            {
                // Both collections are cleared first, so any segment or facility the dialog does
                // not report is lost.
                ClearAllTrackItems();
                for (int i = 0; i < lnInfoList.Count; i++)
                {
                    List<string> stns = new List<string>();
                    // Builds one line's ordered station names, which are used with the dialog's
                    // segment indices (i, j).
                    for (int j=0;j<lnInfoList[i].GetStationInfo().GetStationCount();j++)
                    {
                        stns.Add(lnInfoList[i].GetStationInfo().GetStation(j).Name);
                    }
                    // For every line after the first, a non-empty StartStnName is put in front and
                    // a non-empty EndStnName is added at the end, so their segments are counted
                    // too.
                    if(i>0) {
                        if(lnInfoList[i].StartStnName != "") {
                            stns.Insert(0, lnInfoList[i].StartStnName);
                        }
                        if(lnInfoList[i].EndStnName != "") {
                            stns.Add(lnInfoList[i].EndStnName);
                        }
                    }
                    for (int j = 0; j < stns.Count-1; j++)
                    {
                        // Segment j runs from stns[j] to stns[j+1]; count-2 segments are never
                        // stored.
                        int nTrackCount = formAutoLineSetting.GetTrackCount(i, j);
                        if (nTrackCount != 2) {
                            AutomaticTrackItem newItem = new AutomaticTrackItem();
                            newItem.StartStnName = stns[j];
                            newItem.EndStnName = stns[j+1];
                            newItem.TrackCount = nTrackCount;
                            trackitems.Add(newItem);
                        }
                        // Facilities are recorded for the segment's end station only, and only
                        // once: the first line to report a station wins, stns[0] of each line
                        // never gets an entry here, and stations with both flags false are not
                        // stored.
                        if (!stationitems.ContainsKey(stns[j + 1]))
                        {
                            bool bSideingPossible = formAutoLineSetting.GetSidingPossible(i, j);
                            bool bExChangePossible = formAutoLineSetting.GetExchangePossible(i, j);
                            if (bSideingPossible || bExChangePossible)
                            {
                                AutomaticStationItem newItem = new AutomaticStationItem();
                                newItem.StationName = stns[j+1];
                                newItem.IsSidingPossible = bSideingPossible;
                                newItem.IsExchangePossible = bExChangePossible;
                                stationitems.Add(newItem.StationName, newItem);
                            }
                        }
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #endregion
    }
}
