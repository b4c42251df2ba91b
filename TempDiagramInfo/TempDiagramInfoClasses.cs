/*
 * Builds and updates two kinds of derived timetable data for a train diagram read through
 * DiagramInfoInterface. The first is which pairs of same-direction trains pass IsSiding's timing
 * test at a station where one of them stops for more than a minute. The second is per-station
 * lists of trains filed by hour of day, used to find the next train after a given time.
 * TempDiagramInfoInterface is the entry point: it initializes both, and after a train changes it
 * clears and recomputes that train's siding entries, then fully reinitializes
 * TrainTimeInfoManagement. Siding data is nested in three levels: SidingInfoManagement maps the
 * stopping train's ID to a SidingItem, which maps a station name to a SidingTrainsItem holding the
 * IDs of the other trains. TrainTimeItem splits one station's entries by direction into two
 * TrainTime_TrainsItem objects, each holding 24 hourly lists kept in
 * FunctionLibInterface.CompareTimes order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DiagramInfo;
using FunctionLib;

namespace TempDiagramInfo
{
    /// <summary>
    /// For one station, holds the IDs of the trains registered against the owning SidingItem's
    /// train there; times are not stored, they are looked up again on each GetSidingTrains call.
    /// </summary>
    public class SidingTrainsItem
    {
        string strStnName;
        /// <summary>
        /// Train IDs in registration order, with no duplicates because of the check in AddThisInfo.
        /// </summary>
        List<string> sidedTrainIDs;
        FunctionLibInterface funcLibIntfc;

        public SidingTrainsItem(string strStnName)
        {
            this.strStnName = strStnName;
            this.sidedTrainIDs = new List<string>();
            this.funcLibIntfc = new FunctionLibInterface();
        }

        public void AddThisInfo(string strSidedTrainID)
        {
            // The Contains check makes a repeated registration of the same pair a no-op, which
            // happens when an update recomputes pairs that are already recorded.
            if (!sidedTrainIDs.Contains(strSidedTrainID))
                sidedTrainIDs.Add(strSidedTrainID);
        }

        public void ClearInfoOnThisTrain(TrainItem item)
        {
            // Walks backward so that RemoveAt does not shift entries that are still to be visited;
            // a forward loop would skip the element that follows each removed one.
            for (int i = sidedTrainIDs.Count - 1; i >= 0; i--)
            {
                if (sidedTrainIDs[i] == item.ID)
                    sidedTrainIDs.RemoveAt(i);
            }
        }

        public void ClearInfoOnTheseTrains(List<TrainItem> trains)
        {
            // Backward for the same reason as ClearInfoOnThisTrain; each stored ID is tested
            // against every train in the list.
            for (int i = sidedTrainIDs.Count - 1; i >= 0; i--)
            {
                string strID = sidedTrainIDs[i];

                for (int j = 0; j < trains.Count; j++)
                {
                    TrainItem item = trains[j];

                    if (strID == item.ID)
                    {
                        sidedTrainIDs.RemoveAt(i);
                        // The break is required: after RemoveAt(i), slot i holds an entry that was
                        // already visited, so a second match (for example the same train twice in
                        // trains) would delete a different ID.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Takes all trains of one direction from dgInfoIntfc, keeps those whose ID is registered
        /// here, and returns them in CompareTimes order of their time at strStnName. IDs that
        /// belong to the other direction are silently left out, so the result can be shorter than
        /// sidedTrainIDs.
        /// </summary>
        public List<TrainItem> GetSidingTrains(bool bIsDown, List<string> stnNames, Dictionary<string, StationItem> stnsDic
            , DiagramInfoInterface dgInfoIntfc)
        {
            List<TrainItem> sidingTrains = new List<TrainItem>();
            // Parallel to sidingTrains: index i holds the time of sidingTrains[i], so both lists
            // are always inserted into at the same index.
            List<DateTime> arrivalTimes = new List<DateTime>();

            List<TrainItem> trains = dgInfoIntfc.GetTrainInfo().GetTrains(bIsDown);

            foreach (TrainItem item in trains)
            {
                if (sidedTrainIDs.Contains(item.ID))
                {
                    // Uses the true flag, which IsSiding uses for departure times, despite the
                    // variable name.
                    DateTime arrTime = dgInfoIntfc.GetTimeAtThisStation(true, strStnName, item, dgInfoIntfc.GetLineInfoList(), stnNames, stnsDic);

                    if (sidingTrains.Count == 0)
                    {
                        sidingTrains.Add(item);
                        arrivalTimes.Add(arrTime);
                    }
                    else
                    {
                        int nInsertIndex = -1;

                        // The new train goes before the first existing entry for which
                        // CompareTimes(new, existing, false) returns true. If there is none, it
                        // goes to the end, so entries that compare equally keep the order in which
                        // GetTrains returned them.
                        for (int i = 0; i < sidingTrains.Count; i++)
                        {
                            DateTime tempTime = arrivalTimes[i];

                            if (funcLibIntfc.CompareTimes(arrTime, tempTime, false))
                            {
                                nInsertIndex = i;
                                break;
                            }
                        }

                        if (nInsertIndex == -1)
                        {
                            sidingTrains.Add(item);
                            arrivalTimes.Add(arrTime);
                        }
                        else
                        {
                            sidingTrains.Insert(nInsertIndex, item);
                            arrivalTimes.Insert(nInsertIndex, arrTime);
                        }
                    }
                }
            }

            return sidingTrains;
        }
    }

    /// <summary>
    /// For one train (strTrnID), maps each station name to the SidingTrainsItem that lists the
    /// trains registered against it at that station.
    /// </summary>
    public class SidingItem
    {
        string strTrnID;
        Dictionary<string, SidingTrainsItem> sidingTrainsItemsDic;

        public SidingItem(string strTrnID)
        {
            this.strTrnID = strTrnID;
            this.sidingTrainsItemsDic = new Dictionary<string, SidingTrainsItem>();
        }

        /// <summary>
        /// Gets the station's entry or creates it, adds the ID, and stores a new entry only
        /// afterwards; the second ContainsKey check is false only when the entry was just created.
        /// </summary>
        public void AddThisInfo(string strName, string strSidedTrainID)
        {
            SidingTrainsItem item;

            if (!sidingTrainsItemsDic.ContainsKey(strName))
            {
                item = new SidingTrainsItem(strName);

            }
            else
            {
                item = this.sidingTrainsItemsDic[strName];
            }

            item.AddThisInfo(strSidedTrainID);

            if (!sidingTrainsItemsDic.ContainsKey(strName))
                sidingTrainsItemsDic.Add(strName, item);
        }

        /// <summary>
        /// Only the ID lists are cleared. Station entries left empty stay in the dictionary, so
        /// GetSidingStationNames can still return their names.
        /// </summary>
        public void ClearInfoOnThisTrain(TrainItem item)
        {
            foreach(string strName in sidingTrainsItemsDic.Keys)
            {
                sidingTrainsItemsDic[strName].ClearInfoOnThisTrain(item);
            }
        }

        public void ClearInfoOnTheseTrains(List<TrainItem> trains)
        {
            foreach (string strName in sidingTrainsItemsDic.Keys)
            {
                sidingTrainsItemsDic[strName].ClearInfoOnTheseTrains(trains);
            }
        }

        /// <summary>
        /// An unknown station name gives an empty list rather than null.
        /// </summary>
        public List<TrainItem> GetSidingTrains(bool bIsDown, string strName, List<string> stnNames, Dictionary<string, StationItem> stnsDic
            , DiagramInfoInterface dgInfoIntfc)
        {
            if (!sidingTrainsItemsDic.ContainsKey(strName))
                return new List<TrainItem>();

            return sidingTrainsItemsDic[strName].GetSidingTrains(bIsDown, stnNames, stnsDic, dgInfoIntfc);
        }

        /// <summary>
        /// Returns a new list of every station key, including stations whose train lists have since
        /// been emptied by the Clear methods.
        /// </summary>
        public List<string> GetSidingStationNames(DiagramInfoInterface dgInfoIntfc)
        {
            List<string> names = new List<string>();

            foreach (string strName in sidingTrainsItemsDic.Keys)
            {
                names.Add(strName);
            }

            return names;
        }
    }

    /// <summary>
    /// Top level of the siding data. sidingItemDic is keyed by the ID of the train passed first to
    /// RegistThisInfo, which is the one whose stop satisfied the more-than-one-minute test.
    /// </summary>
    public class SidingInfoManagement
    {
        Dictionary<string, SidingItem> sidingItemDic;
        DiagramInfoInterface dgInfoIntfc;
        FunctionLibInterface funcLibIntfc;

        public SidingInfoManagement(DiagramInfoInterface dgInfoIntfc)
        {
            this.sidingItemDic = new Dictionary<string, SidingItem>();
            this.dgInfoIntfc = dgInfoIntfc;
            this.funcLibIntfc = new FunctionLibInterface();
        }

        /// <summary>
        /// Tests whether item1 counts as waiting for item2 at strName. Both trains' arrival (false)
        /// and departure (true) times at the station are compared with CompareTimes: item1's
        /// arrival against item2's, and item2's departure against item1's. Both comparisons must
        /// hold.
        /// </summary>
        private bool IsSiding(string strName, List<string> stnNames, Dictionary<string, StationItem> stnsDic, TrainItem item1, TrainItem item2)
        {
            bool bItem1IsDown = item1.IsDown;

            // GetLineInfoList is fetched again for each of the four lookups; the four calls differ
            // only in the flag and the train.
            DateTime item1_ArrTime = dgInfoIntfc.GetTimeAtThisStation(false, strName, item1, dgInfoIntfc.GetLineInfoList()
                , stnNames, stnsDic);
            DateTime item1_DepTime = dgInfoIntfc.GetTimeAtThisStation(true, strName, item1, dgInfoIntfc.GetLineInfoList()
                , stnNames, stnsDic);
            DateTime item2_ArrTime = dgInfoIntfc.GetTimeAtThisStation(false, strName, item2, dgInfoIntfc.GetLineInfoList()
                , stnNames, stnsDic);
            DateTime item2_DepTime = dgInfoIntfc.GetTimeAtThisStation(true, strName, item2, dgInfoIntfc.GetLineInfoList()
                , stnNames, stnsDic);

            // Line IDs on each side of the station for both trains, named lidd and lidu after
            // GetLineIDForThisFromOtherStation and GetLineIDForThisToOtherStation.
            int nSttnID_lidd_item1 = item1.GetStartStopStationsInfo().GetLineIDForThisFromOtherStation(strName);
            int nSttnID_lidu_item1 = item1.GetStartStopStationsInfo().GetLineIDForThisToOtherStation(strName);
            int nSttnID_lidd_item2 = item2.GetStartStopStationsInfo().GetLineIDForThisFromOtherStation(strName);
            int nSttnID_lidu_item2 = item2.GetStartStopStationsInfo().GetLineIDForThisToOtherStation(strName);

            // bArr is true when the trains use different line IDs on the arrival side. For a down
            // train this is the lidd side and for an up train the lidu side. The flag is passed as
            // CompareTimes' third argument.
            bool bArr = false;
            if (bItem1IsDown && nSttnID_lidd_item1 != nSttnID_lidd_item2)
                bArr = true;
            if (!bItem1IsDown && nSttnID_lidu_item1 != nSttnID_lidu_item2)
                bArr = true;
            
            // bDep is the same test on the departure side, so the sides are swapped relative to
            // bArr.
            bool bDep = false;
            if (bItem1IsDown && nSttnID_lidu_item1 != nSttnID_lidu_item2)
                bDep = true;
            if (!bItem1IsDown && nSttnID_lidd_item1 != nSttnID_lidd_item2)
                bDep = true;

            return(funcLibIntfc.CompareTimes(item1_ArrTime, item2_ArrTime, bArr)
                && funcLibIntfc.CompareTimes(item2_DepTime, item1_DepTime, bDep));
        }

        private void ClearAllInfo()
        {
            sidingItemDic.Clear();
        }

        /// <summary>
        /// Compares every unordered pair once. For example, 4 trains give 6 pairs (0-1, 0-2, 0-3,
        /// 1-2, 1-3, 2-3). Pairs whose running periods cannot overlap are skipped. Fewer than two
        /// trains means there is nothing to pair.
        /// </summary>
        private void InitializeSidingInfoForTheseTrains(List<TrainItem> trains)
        {
            if (trains.Count < 2)
                return;

            for (int i = 0; i < trains.Count - 1; i++)
            {
                for (int j = i + 1; j < trains.Count; j++)
                {
                    if (IsPossibleToCross(trains[i], trains[j]))
                    {
                        InitializeSidingInfoBetweenTheseTrains(trains[i], trains[j]);
                    }
                }
            }
        }

        /// <summary>
        /// Scans every station of every line. For each station it registers at most one direction
        /// of the pair: item1 waiting for item2 is tried first, and item2 waiting for item1 only if
        /// that fails.
        /// </summary>
        private void InitializeSidingInfoBetweenTheseTrains(TrainItem item1, TrainItem item2)
        {
            List<LineInfo> lnInfoList = dgInfoIntfc.GetLineInfoList();

            for (int i = 0; i < lnInfoList.Count; i++)
            {
                LineInfo lnInfo = lnInfoList[i];
                List<string> stationNames = lnInfo.GetStationInfo().GetStationNames();
                Dictionary<string, StationItem> stationItems = lnInfo.GetStationInfo().GetStations();

                for (int j = 0; j < stationNames.Count; j++)
                {
                    // A train qualifies only if it has a timetable entry at the station and stops
                    // there strictly longer than one minute, so a stop of exactly 60 seconds is
                    // ignored. IsSiding runs last, so its time lookups happen only for qualifying
                    // stops.
                    if (item1.FindThisTimeTableItem(stationNames[j])
                        && item1.GetStopTimeSpan(stationNames[j]) > new TimeSpan(0, 1, 0) && IsSiding(stationNames[j], stationNames, stationItems, item1, item2))
                    {
                        RegistThisInfo(stationNames[j], item1, item2);
                    }
                    else if (item2.FindThisTimeTableItem(stationNames[j])
                        && item2.GetStopTimeSpan(stationNames[j]) > new TimeSpan(0, 1, 0) && IsSiding(stationNames[j], stationNames, stationItems, item2, item1))
                    {
                        RegistThisInfo(stationNames[j], item2, item1);
                    }
                }
            }
        }

        /// <summary>
        /// Records that item1, at station strName, has item2 registered against it. The SidingItem
        /// is created on first use and stored only after the info is added.
        /// </summary>
        private void RegistThisInfo(string strName, TrainItem item1, TrainItem item2)
        {
            SidingItem sidItem;

            if (!sidingItemDic.ContainsKey(item1.ID))
            {
                sidItem = new SidingItem(item1.ID);
            }
            else
            {
                sidItem = sidingItemDic[item1.ID];
            }

            sidItem.AddThisInfo(strName, item2.ID);

            if(!sidingItemDic.ContainsKey(item1.ID))
                sidingItemDic.Add(item1.ID, sidItem);
        }

        //this function is designed for updating when this train is deleted.
        private void ClearInfoOnThisTrain(TrainItem item)
        {
            // A null train, such as a failed lookup passed in from UpdateInfoForThisTrain(bool,
            // int), leaves everything unchanged.
            if (item == null)
                return;

            // First removes the train from every other train's lists, then drops the train's own
            // entry, so it disappears both as a stopping train and as a registered one.
            foreach (string strTrnID in sidingItemDic.Keys)
            {
                sidingItemDic[strTrnID].ClearInfoOnThisTrain(item);
            }

            if (sidingItemDic.ContainsKey(item.ID))
                sidingItemDic.Remove(item.ID);
        }

        //this function is designed for updating when this train is added.
        private void UpdateSidingInfoForThisTrain(TrainItem item)
        {
            if (item == null)
                return;

            // Pairs the train only with trains of its own direction, skipping itself by reference.
            // Unlike Initialize, these pairs are not filtered by IsPossibleToCross.
            List<TrainItem> trains = dgInfoIntfc.GetTrainInfo().GetTrains(item.IsDown);

            for (int i = 0; i < trains.Count; i++)
            {
                if (trains[i] == item)
                    continue;

                InitializeSidingInfoBetweenTheseTrains(item, trains[i]);
            }
        }

        //this function is designed for updating when these trains are deleted.
        private void ClearInfoOnTheseTrains(List<TrainItem> trains)
        {
            // Same two steps as ClearInfoOnThisTrain, but each stored ID is checked against the
            // whole list in one pass.
            foreach (string strTrnID in sidingItemDic.Keys)
            {
                sidingItemDic[strTrnID].ClearInfoOnTheseTrains(trains);
            }

            for (int i = 0; i < trains.Count; i++)
            {
                TrainItem item = trains[i];

                if (sidingItemDic.ContainsKey(item.ID))
                    sidingItemDic.Remove(item.ID);
            }
        }

        //this function is designed for updating when these trains are added.
        private void UpdateSidingInfoForTheseTrains(List<TrainItem> trains)
        {
            // Each train is recomputed against all trains of its direction, so two trains that are
            // both in the list are examined twice; AddThisInfo's duplicate check keeps the result
            // unchanged.
            for (int i = 0; i < trains.Count; i++)
            {
                UpdateSidingInfoForThisTrain(trains[i]);
            }
        }

        /// <summary>
        /// Decides whether two trains' running periods overlap. Two trains marked as midnight
        /// trains always pass. Otherwise each train's start and end times are taken in its running
        /// direction, times in the early-morning window are moved to the next day, and the two
        /// intervals are tested for overlap, with touching ends counting.
        /// </summary>
        public bool IsPossibleToCross(TrainItem item1, TrainItem item2)
        {
            StartStopStationsInfo ssInfo1 = item1.GetStartStopStationsInfo();
            StartStopStationsInfo ssInfo2 = item2.GetStartStopStationsInfo();

            if (ssInfo1.IsMidnightTrain && ssInfo2.IsMidnightTrain)
            {
                return true;
            }

            // Window for after-midnight times on the default date. Only times strictly after
            // 00:00:00 and strictly before 02:00:00 are shifted, so exactly midnight stays on the
            // same day.
            DateTime START_OF_DAY = new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 0, 0, 0);
            DateTime END_OF_DAY = new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 2, 0, 0);

            string strStart1, strEnd1;

            // For an up train, EndStnName and StartStnName are swapped so that strStart1 is the
            // station where its timetable begins.
            if (item1.IsDown)
            {
                strStart1 = ssInfo1.StartStnName;
                strEnd1 = ssInfo1.EndStnName;
            }
            else
            {
                strStart1 = ssInfo1.EndStnName;
                strEnd1 = ssInfo1.StartStnName;
            }

            DateTime train1_StartTime = item1.GetTime(true, strStart1);

            // Shifting forward one day keeps a run such as 23:10 to 01:30 ordered, because its end
            // time becomes later than its start time.
            if (train1_StartTime > START_OF_DAY && train1_StartTime < END_OF_DAY) //new day's time
            {
                train1_StartTime = train1_StartTime.AddDays(1);
            }

            DateTime train1_EndTime = item1.GetTime(false, strEnd1);

            if (train1_EndTime > START_OF_DAY && train1_EndTime < END_OF_DAY) //new day's time
            {
                train1_EndTime = train1_EndTime.AddDays(1);
            }

            string strStart2, strEnd2;

            if (item2.IsDown)
            {
                strStart2 = ssInfo2.StartStnName;
                strEnd2 = ssInfo2.EndStnName;
            }
            else
            {
                strStart2 = ssInfo2.EndStnName;
                strEnd2 = ssInfo2.StartStnName;
            }

            DateTime train2_StartTime = item2.GetTime(true, strStart2);

            if (train2_StartTime > START_OF_DAY && train2_StartTime < END_OF_DAY) //new day's time
            {
                train2_StartTime = train2_StartTime.AddDays(1);
            }

            DateTime train2_EndTime = item2.GetTime(false, strEnd2);

            if (train2_EndTime > START_OF_DAY && train2_EndTime < END_OF_DAY) //new day's time
            {
                train2_EndTime = train2_EndTime.AddDays(1);
            }

            bool bRes = false;

            // The intervals overlap if either train starts within the other's period. For example,
            // train 1 runs 22:30–23:50 and train 2 runs 23:40–00:20 (shifted to the next day);
            // 23:40 lies in 22:30–23:50, so the result is true.
            if (train1_StartTime <= train2_StartTime && train2_StartTime <= train1_EndTime)
                bRes = true;
            else if (train2_StartTime <= train1_StartTime && train1_StartTime <= train2_EndTime)
                bRes = true;

            return bRes;
        }

        /// <summary>
        /// Rebuilds from scratch. Down trains and up trains are paired only among themselves, never
        /// across directions.
        /// </summary>
        public void Initialize()
        {
            ClearAllInfo();

            List<TrainItem> trains = dgInfoIntfc.GetTrainInfo().GetTrains(true);
            InitializeSidingInfoForTheseTrains(trains);

            trains = dgInfoIntfc.GetTrainInfo().GetTrains(false);
            InitializeSidingInfoForTheseTrains(trains);
        }

        /// <summary>
        /// The train is looked up by direction and number, and the result goes through the same
        /// clear-then-recompute path.
        /// </summary>
        public void UpdateInfoForThisTrain(bool bIsDown, int nTrnID)
        {
            //this function is designed for updating when this train is updated.
            UpdateInfoForThisTrain(dgInfoIntfc.GetTrainInfo().GetTrain(bIsDown, nTrnID));
        }

        /// <summary>
        /// The clear must come first. RegistThisInfo only adds, so relations that no longer hold
        /// after the train's times changed would otherwise remain.
        /// </summary>
        public void UpdateInfoForThisTrain(TrainItem item)
        {
            //this function is designed for updating when this train is updated.
            ClearInfoOnThisTrain(item);
            UpdateSidingInfoForThisTrain(item);
        }

        /// <summary>
        /// The whole list is cleared before any train is recomputed, so a recomputed pair is not
        /// removed again by a later clear in the same call.
        /// </summary>
        public void UpdateInfoForTheseTrains(List<TrainItem> trains)
        {
            //this function is designed for updating when these trains are added.
            ClearInfoOnTheseTrains(trains);
            UpdateSidingInfoForTheseTrains(trains);
        }

        /// <summary>
        /// strTrnID selects the stopping train and strName the station. An unknown train gives an
        /// empty list.
        /// </summary>
        public List<TrainItem> GetSidingTrains(bool bIsDown, string strName, string strTrnID, List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {
            if (!sidingItemDic.ContainsKey(strTrnID))
                return new List<TrainItem>();

            return sidingItemDic[strTrnID].GetSidingTrains(bIsDown, strName, stnNames, stnsDic, dgInfoIntfc);
        }

        /// <summary>
        /// Returns null, not an empty list, when the train has no siding entry, so callers must
        /// check for null.
        /// </summary>
        public List<string> GetSidingStationNames(TrainItem item)
        {
            if (!sidingItemDic.ContainsKey(item.ID))
                return null;

            return sidingItemDic[item.ID].GetSidingStationNames(dgInfoIntfc);
        }
    }

    /// <summary>
    /// Facade over the siding and train-time managers. Siding data is updated incrementally per
    /// train, while train-time data is rebuilt completely after each update.
    /// </summary>
    public class TempDiagramInfoInterface
    {
        DiagramInfoInterface dgInfoIntfc;
        SidingInfoManagement sidingInfoMngmt;
        TrainTimeInfoManagement trnTmInfoMngmt;
        FunctionLibInterface funcLibIntfc;

        public TempDiagramInfoInterface(DiagramInfoInterface dgInfoIntfc)
        {
            this.sidingInfoMngmt = new SidingInfoManagement(dgInfoIntfc);
            this.trnTmInfoMngmt = new TrainTimeInfoManagement(dgInfoIntfc);
            this.dgInfoIntfc = dgInfoIntfc;
            this.funcLibIntfc = new FunctionLibInterface();
        }

        public bool IsPossibleToCross(TrainItem item1, TrainItem item2)
        {
            return (this.sidingInfoMngmt.IsPossibleToCross(item1, item2));
        }

        public void InitializeTempDiagramInfo()
        {
            sidingInfoMngmt.Initialize();
            trnTmInfoMngmt.Initialize();
        }

        public void UpdateTempDiagramInfoForThisTrain(bool bIsDown, int nTrnID)
        {
            sidingInfoMngmt.UpdateInfoForThisTrain(bIsDown, nTrnID);
            // The train-time manager is reinitialized in full instead of being updated for one
            // train.
            trnTmInfoMngmt.Initialize();
        }

        public void UpdateTempDiagramInfoForThisTrain(TrainItem item)
        {
            sidingInfoMngmt.UpdateInfoForThisTrain(item);
            trnTmInfoMngmt.Initialize();
        }

        public void UpdateTempDiagramInfoForTheseTrains(List<TrainItem> trnsList)
        {
            sidingInfoMngmt.UpdateInfoForTheseTrains(trnsList);
            trnTmInfoMngmt.Initialize();
        }

        public List<TrainItem> GetSidingTrains(bool bIsDown, string strName, string strTrnID, List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {
            return(this.sidingInfoMngmt.GetSidingTrains(bIsDown, strName, strTrnID, stnNames, stnsDic));
        }

        public List<string> GetSidingStationNames(TrainItem item)
        {
            return this.sidingInfoMngmt.GetSidingStationNames(item);
        }

        /// <summary>
        /// Delegates directly to TrainTimeInfoManagement; siding data takes no part in this lookup.
        /// </summary>
        public TrainItem GetNearestTrain(TrainItem item, List<TrainItem> calculatedTrains, string strName, List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {
            return this.trnTmInfoMngmt.GetNearestTrain(item, calculatedTrains, strName, stnNames, stnsDic);
        }
    }

    /// <summary>
    /// Trains of one direction at one station, filed into 24 lists by the hour of the time they
    /// were added with. Each list is kept in CompareTimes order.
    /// </summary>
    public class TrainTime_TrainsItem
    {
        bool bIsDown;
        List<TrainItem> trains0, trains1, trains2, trains3, trains4, trains5;
        List<TrainItem> trains6, trains7, trains8, trains9, trains10, trains11;
        List<TrainItem> trains12, trains13, trains14, trains15, trains16, trains17;
        List<TrainItem> trains18, trains19, trains20, trains21, trains22, trains23;

        /// <summary>
        /// The time each train was filed with. It is used for ordering in AddThisInfo and for
        /// comparisons in GetNearestTrain, so every train in an hourly list has an entry here.
        /// </summary>
        Dictionary<TrainItem, DateTime> timesDic;
        
        FunctionLibInterface funcLibIntfc;

        public TrainTime_TrainsItem(bool bIsDown)
        {
            this.bIsDown = bIsDown;
            this.trains0 = new List<TrainItem>();
            this.trains1 = new List<TrainItem>();
            this.trains2 = new List<TrainItem>();
            this.trains3 = new List<TrainItem>();
            this.trains4 = new List<TrainItem>();
            this.trains5 = new List<TrainItem>();
            this.trains6 = new List<TrainItem>();
            this.trains7 = new List<TrainItem>();
            this.trains8 = new List<TrainItem>();
            this.trains9 = new List<TrainItem>();
            this.trains10 = new List<TrainItem>();
            this.trains11 = new List<TrainItem>();
            this.trains12 = new List<TrainItem>();
            this.trains13 = new List<TrainItem>();
            this.trains14 = new List<TrainItem>();
            this.trains15 = new List<TrainItem>();
            this.trains16 = new List<TrainItem>();
            this.trains17 = new List<TrainItem>();
            this.trains18 = new List<TrainItem>();
            this.trains19 = new List<TrainItem>();
            this.trains20 = new List<TrainItem>();
            this.trains21 = new List<TrainItem>();
            this.trains22 = new List<TrainItem>();
            this.trains23 = new List<TrainItem>();

            this.timesDic = new Dictionary<TrainItem, DateTime>();

            this.funcLibIntfc = new FunctionLibInterface();
        }

        /// <summary>
        /// Returns the maximum departure time at stnName over calculatedTrains. It returns new
        /// DateTime(0) (tick zero) when the list is empty, which GetNearestTrain treats as "no
        /// time".
        /// </summary>
        private DateTime GetLatestDepartureTime(List<TrainItem> calculatedTrains, DiagramInfoInterface dgInfoIntfc, string stnName
            , List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {
            DateTime latestDptTime = new DateTime(0);

            for (int i = 0; i < calculatedTrains.Count; i++)
            {
                DateTime dptTime = dgInfoIntfc.GetTimeAtThisStation(true, stnName, calculatedTrains[i], dgInfoIntfc.GetLineInfoList()
                    , stnNames, stnsDic);

                if (dptTime > latestDptTime)
                    latestDptTime = dptTime;
            }

            return latestDptTime;
        }

        /// <summary>
        /// Maps an hour to its list and returns null for any value outside 0–23. DateTime.Hour is
        /// always in range, so null occurs only when FindFirstTrainInThisHour recurses to hour 24.
        /// </summary>
        private List<TrainItem> GetTrainsListPtr(int nHour)
        {
            List<TrainItem> trains = null;

            switch (nHour)
            {
                case 0:
                    trains = trains0;
                    break;
                case 1:
                    trains = trains1;
                    break;
                case 2:
                    trains = trains2;
                    break;
                case 3:
                    trains = trains3;
                    break;
                case 4:
                    trains = trains4;
                    break;
                case 5:
                    trains = trains5;
                    break;
                case 6:
                    trains = trains6;
                    break;
                case 7:
                    trains = trains7;
                    break;
                case 8:
                    trains = trains8;
                    break;
                case 9:
                    trains = trains9;
                    break;
                case 10:
                    trains = trains10;
                    break;
                case 11:
                    trains = trains11;
                    break;
                case 12:
                    trains = trains12;
                    break;
                case 13:
                    trains = trains13;
                    break;
                case 14:
                    trains = trains14;
                    break;
                case 15:
                    trains = trains15;
                    break;
                case 16:
                    trains = trains16;
                    break;
                case 17:
                    trains = trains17;
                    break;
                case 18:
                    trains = trains18;
                    break;
                case 19:
                    trains = trains19;
                    break;
                case 20:
                    trains = trains20;
                    break;
                case 21:
                    trains = trains21;
                    break;
                case 22:
                    trains = trains22;
                    break;
                case 23:
                    trains = trains23;
                    break;
            }

            return (trains);
        }

        /// <summary>
        /// Inserts the train before the first entry for which CompareTimes(dpttime, existing,
        /// false) returns true, otherwise appends it, and records dpttime in timesDic.
        /// </summary>
        private void AddThisInfo(TrainItem trnItem, DateTime dpttime)
        {
            List<TrainItem> trains = GetTrainsListPtr(dpttime.Hour);

            if (trains == null)
                return;

            if (trains.Count == 0)
            {
                trains.Add(trnItem);
                timesDic.Add(trnItem, dpttime);
            }
            else
            {
                bool bInserted = false;

                for (int i = 0; i < trains.Count; i++)
                {
                    DateTime tempTime = this.timesDic[trains[i]];

                    if (funcLibIntfc.CompareTimes(dpttime, tempTime, false))
                    {
                        trains.Insert(i, trnItem);
                        timesDic.Add(trnItem, dpttime);

                        bInserted = true;

                        break;
                    }
                }

                if (!bInserted)
                {
                    trains.Add(trnItem);
                    timesDic.Add(trnItem, dpttime);
                }
            }
        }
        
        /// <summary>
        /// Returns the first train of nHour other than trnItem, moving to later hours while lists
        /// are empty. The search does not wrap past hour 23, and it does not check times or
        /// calculatedTrains.
        /// </summary>
        private TrainItem FindFirstTrainInThisHour(DateTime dpttime, TrainItem trnItem, int nHour)
        {
            // For a starting time between 00:00 and 02:59, the search stops before reaching hour
            // 3. For example, from 01:10 only hour 2 is checked, and then null is returned.
            if (dpttime.Hour >= 0 && dpttime.Hour <= 2 && nHour == 3)
            {
                return null;
            }

            List<TrainItem> trains = GetTrainsListPtr(nHour);

            if (trains == null)
                return null;

            // If trnItem is first in the list, the second entry is returned instead; if trnItem is
            // the only entry, the search moves to the next hour.
            if (trains.Count >= 1)
            {
                if (trains[0] != trnItem)
                    return trains[0];

                if (trains.Count >= 2)
                    return trains[1];
            }

            // Example: from 22:15 with an empty hour 23, the call for hour 24 gets a null list and
            // returns null.
            return FindFirstTrainInThisHour(dpttime, trnItem, nHour + 1);
        }

        public void AddInfo(TrainItem trnItem, DateTime dpttime)
        {
            List<TrainItem> trains = GetTrainsListPtr(dpttime.Hour);

            if (trains == null)
                return;

            // A train already in this hour's list is not filed again.
            if (!trains.Contains(trnItem))
            {
                AddThisInfo(trnItem, dpttime);
            }
        }

        /* finds the first departure train at the hour of departure time.
         */
        public TrainItem GetNearestTrain(TrainItem trnItem, List<TrainItem> calculatedTrains, DiagramInfoInterface dgInfoIntfc, string stnName
            , List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {
            // Chooses a reference time and returns the first train filed after it that is neither
            // trnItem nor in calculatedTrains. If the train appears twice in calculatedTrains, the
            // reference is the latest departure of those trains plus one second; otherwise it is
            // trnItem's own arrival time at stnName.
            bool bIsSecondly = false;

            int nTrainIndex = -1;
            // Sets bIsSecondly only when trnItem appears at least twice. For example, [A, B, A]
            // with trnItem A gives true, while [A, B] or a list without A gives false.
            for (int i = 0; i < calculatedTrains.Count; i++)
            {
                if (nTrainIndex == -1 && calculatedTrains[i] == trnItem)
                {
                    nTrainIndex = i;
                }
                else if (nTrainIndex != -1 && calculatedTrains[i] == trnItem)
                {
                    bIsSecondly = true;
                    break;
                }
            }

            DateTime time;
            if (bIsSecondly)
            {
                time = GetLatestDepartureTime(calculatedTrains, dgInfoIntfc, stnName, stnNames, stnsDic);
                // The extra second is added only to a real time, so the tick-zero "no time" marker
                // is kept for the check below.
                if (time != new DateTime(0))
                    time = time.AddSeconds(1);
            }
            else
            {
                //첫 출발이 아니므로 도착시간으로 비교함.
                time = dgInfoIntfc.GetTimeAtThisStation(false, stnName, trnItem, dgInfoIntfc.GetLineInfoList(), stnNames, stnsDic);
            }

            // No usable reference time means there is no result.
            if (time == new DateTime(0))
                return null;

            List<TrainItem> trnsList = GetTrainsListPtr(time.Hour);

            if (trnsList == null)
                return null;

            TrainItem item = null;

            // Only the reference time's own hour is scanned with the full filter. A candidate must
            // pass CompareTimes(time, filed time, false) and must not already be in
            // calculatedTrains.
            for (int i = 0; i < trnsList.Count; i++)
            {
                DateTime tempTime = this.timesDic[trnsList[i]];

                if (funcLibIntfc.CompareTimes(time, tempTime, false) && trnsList[i] != trnItem && !calculatedTrains.Contains(trnsList[i]))
                {
                    item = trnsList[i];
                    break;
                }
            }

            // The fallback to later hours uses FindFirstTrainInThisHour, which skips only trnItem
            // and applies neither the time nor the calculatedTrains filter.
            if (item == null)
                item = FindFirstTrainInThisHour(time, trnItem, time.Hour + 1);

            return item;
        }
    }
    
    /// <summary>
    /// For one station, sends each train to the down or up TrainTime_TrainsItem according to its
    /// IsDown flag, so lookups never mix directions.
    /// </summary>
    public class TrainTimeItem
    {
        string stnName;
        //each one is trains list.
        TrainTime_TrainsItem trnTime_TrnItemDown;
        //down-train or up-train list. just hour.
        TrainTime_TrainsItem trnTime_TrnItemUp;

        public TrainTimeItem(string stnName)
        {
            this.stnName = stnName;
            this.trnTime_TrnItemDown = new TrainTime_TrainsItem(true);
            this.trnTime_TrnItemUp = new TrainTime_TrainsItem(false);
        }

        public void AddInfo(TrainItem trnItem, DateTime dpttime)
        {
            if (trnItem.IsDown)
            {
                trnTime_TrnItemDown.AddInfo(trnItem, dpttime);
            }
            else
            {
                trnTime_TrnItemUp.AddInfo(trnItem, dpttime);
            }
        }

        /// <summary>
        /// Passes this station's name on, so callers give only the station lists used for time
        /// lookups.
        /// </summary>
        public TrainItem GetNearestTrain(TrainItem trnItem, List<TrainItem> calculatedTrains, DiagramInfoInterface dgInfoIntfc,
            List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {
            if (trnItem.IsDown)
            {
                return trnTime_TrnItemDown.GetNearestTrain(trnItem, calculatedTrains, dgInfoIntfc, this.stnName, stnNames, stnsDic);
            }
            else
            {
                return trnTime_TrnItemUp.GetNearestTrain(trnItem, calculatedTrains, dgInfoIntfc, this.stnName, stnNames, stnsDic);
            }
        }
    }
}
