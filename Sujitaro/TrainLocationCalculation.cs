/*
 * Finds which trains are between stations or stopped at a station at a given moment, and where
 * they are along the line. Public StartAnalysis fills a map from train ID to the segment or stop
 * each train occupies, running the down trains and then the up trains. GetTrainIDs,
 * GetTrainIsDown, GetTrainType, GetTrainLocation and GetIsSiding then read that map, so
 * StartAnalysis must run first. The stored line ID is shared state that the private siding check
 * reads to pick the same station list.
 */
using System;
using System.Collections.Generic;
using DiagramInfo;
using TrainAnalysis;
using FunctionLib;

// 列車が指定日時，線形中にどの位置にいるか計算するクラス
namespace Sujitaro
{
    public class TrainLocationCalculation
    {
        private DiagramInfoInterface dgInfoIntfc;
        /// <summary>
        /// Results of the last analysis, keyed by train ID. Only the first interval registered for
        /// a train is kept.
        /// </summary>
        private Dictionary<string, TrainLocationInfo> trainlcns;
        private FunctionLibInterface funcLibIntfc;
        /// <summary>
        /// Set by public StartAnalysis before any siding check reads it. Zero selects the
        /// whole-diagram branches in the private StartAnalysis.
        /// </summary>
        private int nLineID;

        public TrainLocationCalculation(DiagramInfoInterface dgInfoIntfc)
        {
            this.dgInfoIntfc = dgInfoIntfc;
            this.trainlcns = new Dictionary<string, TrainLocationInfo>();
            this.funcLibIntfc = new FunctionLibInterface();
        }

        /// <summary>
        /// Walks each train of one direction over consecutive station pairs i and i+1 of the line.
        /// It registers the train if the requested time falls within the train's run between the
        /// pair, or within its stop at the station the train reaches.
        /// </summary>
        private void StartAnalysis(int nLineID, DateTime time, bool bIsDown)
        {
            List<string> stnNames = dgInfoIntfc.GetStationNamesForThisLineID(nLineID);
            Dictionary<string, StationItem> stations = dgInfoIntfc.GetStationsDicForThisLineID(nLineID);
            
            foreach (TrainItem item in dgInfoIntfc.GetTrainInfo().GetTrains(bIsDown))
            {
                // Persists across station pairs. On the whole diagram it turns off where the train
                // reaches an end section and back on where it leaves a start section. The
                // re-enable test runs before the disable test in each iteration.
                bool bIsCalcOff = false;
                for (int i = 0; i < stnNames.Count - 1; i++)
                {
                    //----------
                    // 全体ダイヤで順方向に，初期区間から出る列車
                    //----------
                    if (bIsCalcOff && nLineID == 0 && item.GetStartStopStationsInfo().ContainsThisFromOtherStation(stnNames[i]))
                    {
                        bIsCalcOff = false;
                    }
                    //----------
                    // 全体ダイヤで順方向に，終端区間に入る列車
                    //----------
                    if (nLineID == 0 && item.GetStartStopStationsInfo().ContainsThisToOtherStation(stnNames[i]))
                    {
                        bIsCalcOff = true;
                    }
                    //----------
                    // 線区ダイヤで指定した線区を通らない
                    //----------
                    if (nLineID > 0 && !item.GetStartStopStationsInfo().IsOnThisLine(nLineID, dgInfoIntfc.GetLineInfo(nLineID)))
                    {
                        bIsCalcOff = true;
                    }
                    //----------
                    // 計算対象の列車の場合
                    //----------
                    if (!bIsCalcOff)
                    {
                        string sFromStn = stnNames[i];
                        string sToStn = stnNames[i + 1];
                        // The flag is the direction for the from station and its negation for the
                        // to station. The two times therefore bracket the run between the two
                        // stations in either direction.
                        DateTime fromTime = dgInfoIntfc.GetTimeAtThisStation(bIsDown,sFromStn,
                            item,dgInfoIntfc.GetLineInfoList(),stnNames,stations);
                        DateTime toTime = dgInfoIntfc.GetTimeAtThisStation(!bIsDown, sToStn,
                            item, dgInfoIntfc.GetLineInfoList(), stnNames, stations);

                        // A DateTime of zero ticks is treated as no time at that station.
                        if (fromTime != new DateTime(0) && toTime != new DateTime(0))
                        {
                            if ((bIsDown && funcLibIntfc.CompareTimes(fromTime, time, true) && funcLibIntfc.CompareTimes(time, toTime, true)))
                            {
                                RegistThisTrain(item, time, i, i + 1, fromTime, toTime);
                            }
                            else if ((!bIsDown && funcLibIntfc.CompareTimes(toTime, time, true) && funcLibIntfc.CompareTimes(time, fromTime, true)))
                            {
                                // For up trains the time at station i+1 is passed first, so Time1
                                // is always the start of the interval, while StnID1 stays the
                                // lower index.
                                RegistThisTrain(item, time, i, i + 1, toTime, fromTime);
                            }
                        }
                        // This is the station reached at the end of the pair: i+1 going down, i
                        // going up.
                        int nStnID;
                        if (bIsDown)
                        {
                            nStnID = i + 1;
                        }
                        else
                        {
                            nStnID = i;
                        }
                        fromTime = dgInfoIntfc.GetTimeAtThisStation(false, stnNames[nStnID],
                            item, dgInfoIntfc.GetLineInfoList(), stnNames, stations);
                        toTime = dgInfoIntfc.GetTimeAtThisStation(true, stnNames[nStnID],
                            item, dgInfoIntfc.GetLineInfoList(), stnNames, stations);
                        // 発車着時刻があり，両時刻が異なり，指定した時刻が両時刻の間にある場合
                        if (fromTime != new DateTime(0) && toTime != new DateTime(0) && fromTime != toTime
                            && funcLibIntfc.CompareTimes(fromTime, time, true) && funcLibIntfc.CompareTimes(time, toTime, true))
                        {
                            RegistThisTrain(item, time, nStnID, nStnID, fromTime, toTime);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Equal station IDs mark a stop rather than a run, and only then is the siding check done.
        /// A train already in the map is ignored, so an earlier pair or the down pass takes
        /// precedence.
        /// </summary>
        private void RegistThisTrain(TrainItem item, DateTime time, int nStnID1, int nStnID2, DateTime time1, DateTime time2)
        {
            if (!trainlcns.ContainsKey(item.ID))
            {
                bool isSiding = false;
                if (nStnID1 == nStnID2)
                {
                    isSiding = GetIsSiding(item, nStnID1, time1, time2);
                }
                TrainLocationInfo tlcninfo = new TrainLocationInfo();
                tlcninfo.IsDown = item.IsDown;
                tlcninfo.IsSiding = isSiding;
                tlcninfo.Type = item.Type;
                tlcninfo.StnID1 = nStnID1;
                tlcninfo.StnID2 = nStnID2;
                tlcninfo.Time1 = time1;
                tlcninfo.Time2 = time2;
                trainlcns.Add(item.ID, tlcninfo);
            }
        }

        /// <summary>
        /// Reports a stopped train as on a siding when another train of the same direction has its
        /// whole stop at the same station nested inside this train's stop, from time1 to time2. The
        /// check uses the station list of the stored line ID.
        /// </summary>
        private bool GetIsSiding(TrainItem item, int nStnID, DateTime time1, DateTime time2)
        {
            bool isSiding = false;
            // nStnIDは表示している線区の駅の番号
            List<string> stnNames = dgInfoIntfc.GetStationNamesForThisLineID(nLineID);
            Dictionary<string, StationItem> stations = dgInfoIntfc.GetStationsDicForThisLineID(nLineID);
            foreach (TrainItem itemOther in dgInfoIntfc.GetTrainInfo().GetTrains(item.IsDown))
            {
                // This is a reference comparison, so the train itself is skipped.
                if (itemOther != item)
                {
                    DateTime fromTime = dgInfoIntfc.GetTimeAtThisStation(false, stnNames[nStnID],
                        itemOther, dgInfoIntfc.GetLineInfoList(), stnNames, stations);
                    DateTime toTime = dgInfoIntfc.GetTimeAtThisStation(true, stnNames[nStnID],
                        itemOther, dgInfoIntfc.GetLineInfoList(), stnNames, stations);
                    if (fromTime != new DateTime(0) && toTime != new DateTime(0)
                        && funcLibIntfc.CompareTimes(time1, fromTime, false)
                        && funcLibIntfc.CompareTimes(toTime, time2, false))
                    {
                        isSiding = true;
                        break;
                    }
                }
            }
            return isSiding;
        }

        /// <summary>
        /// The map is cleared first so trains from a previous time or line do not remain.
        /// </summary>
        public void StartAnalysis(int nLineID, DateTime time)
        {
            this.trainlcns.Clear();
            this.nLineID = nLineID;
            StartAnalysis(nLineID, time, true);
            StartAnalysis(nLineID, time, false);
        }

        /// <summary>
        /// Returns a new list, so callers can change it without touching the map.
        /// </summary>
        public List<string> GetTrainIDs()
        {
            List<string> trainids = new List<string>();
            foreach (string sTrainID in this.trainlcns.Keys)
            {
                trainids.Add(sTrainID);
            }
            return trainids;
        }

        /// <summary>
        /// Unknown IDs yield true.
        /// </summary>
        public bool GetTrainIsDown(string strTrnID)
        {
            bool bIsDown = true;
            if (this.trainlcns.ContainsKey(strTrnID))
            {
                bIsDown = trainlcns[strTrnID].IsDown;
            }
            return bIsDown;
        }

        /// <summary>
        /// Unknown IDs yield -1.
        /// </summary>
        public int GetTrainType(string strTrnID)
        {
            int type = -1;
            if (this.trainlcns.ContainsKey(strTrnID))
            {
                type = trainlcns[strTrnID].Type;
            }
            return type;
        }

        /// <summary>
        /// Interpolates a fractional station index from the share of the interval already elapsed.
        /// Unknown IDs yield -1. Example: a stored down run from station 3 to 4, 10:00 to 10:10,
        /// queried at 10:04, gives 240 and 360 seconds, a ratio of 0.4 and position 3.4. The same
        /// data for an up train gives 4 - 0.4 = 3.6.
        /// </summary>
        public float GetTrainLocation(string strTrnID, DateTime time)
        {
            float pos = -1;
            if (this.trainlcns.ContainsKey(strTrnID))
            {
                TrainLocationInfo tlcninfo = trainlcns[strTrnID];
                int nStnID1 = tlcninfo.StnID1;
                int nStnID2 = tlcninfo.StnID2;
                DateTime time1 = tlcninfo.Time1;
                DateTime time2 = tlcninfo.Time2;
                // 0時をまたぐ区間も経過時間で比べる
                float fSec1 = (float)(funcLibIntfc.SubtractTimes(time, time1).TotalSeconds);
                float fSec2 = (float)(funcLibIntfc.SubtractTimes(time2, time).TotalSeconds);
                // 所要0秒の区間では着いたところにいる
                float fRatio = (fSec1 + fSec2 > 0f) ? fSec1 / (fSec1 + fSec2) : 1f;
                // Up trains start at the higher index StnID2 and move toward StnID1. For a stop
                // both IDs match, and the result is that station's index.
                if (tlcninfo.IsDown)
                {
                    pos = (float)(nStnID1 + (nStnID2 - nStnID1) * fRatio);
                }
                else
                {
                    pos = (float)(nStnID2 - (nStnID2 - nStnID1) * fRatio);
                }
            }
            return pos;
        }

        /// <summary>
        /// Unknown IDs yield false.
        /// </summary>
        public bool GetIsSiding(string strTrnID)
        {
            bool bIsSiding = false;
            if (this.trainlcns.ContainsKey(strTrnID))
            {
                bIsSiding = trainlcns[strTrnID].IsSiding;
            }
            return bIsSiding;
        }
    }
}
