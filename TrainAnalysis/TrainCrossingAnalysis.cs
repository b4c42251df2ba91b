/*
 * Checks pairs of trains in a diagram for three kinds of conflict and keeps the findings for a
 * results form. The constructor caches the down and up train lists once. StartAnalysis then walks
 * every line ID and, for each one, runs the too-near and incorrect-siding passes over
 * same-direction pairs and the incorrect-exchange pass over down/up pairs;
 * StartAnalysisForSelectedTrains runs the same per-pair checks over a given list. Each per-pair
 * check narrows the pair to the station indices both trains share, reads station times for both
 * trains, and appends records to one of three lists, which the count and index getters and
 * GetFinalScore read afterwards.
 */
using System;
using System.Collections.Generic;
using DiagramInfo;
using FunctionLib;
using TempDiagramInfo;
using System.Windows.Forms;
using MultiLanguage;

namespace TrainAnalysis
{
    /// <summary>
    /// Result of a too-near check: the IDs of the two trains and the name of the station, taken
    /// from the line's station list, where the time gap fell below the limit.
    /// </summary>
    public class TooNearTrainAnalysisInfo 
    {
        private string id1;
        private string id2;
        private string name;

        public TooNearTrainAnalysisInfo(string id1, string id2, string name) 
        {
            this.id1 = id1;
            this.id2 = id2;
            this.name = name;
        }

        public string ID1 
		{ 
			get 
			{
                return id1;
			} 
			set 
			{
                id1 = value;
			}
		}

        public string ID2
		{
			get
			{
                return id2;
			}
			set
			{
                id2 = value;
			}
		}

        public string Name
		{
			get
			{
                return name;
			}
			set
			{
                name = value;
			}
		}
    }

    /// <summary>
    /// Result of an incorrect-siding check: the IDs of the two trains and the names of the stations
    /// at both ends of the section, stnNames[i] and stnNames[i+1].
    /// </summary>
    public class IncorrectSidingTrainAnalysisInfo
    {
        private string id1;
        private string id2;
        private string name1;
        private string name2;

        public IncorrectSidingTrainAnalysisInfo(string id1, string id2, string name1, string name2)
        {
            this.id1 = id1;
            this.id2 = id2;
            this.name1 = name1;
            this.name2 = name2;
        }

        public string ID1
		{
			get
			{
                return id1;
			}
			set
			{
                id1 = value;
			}
		}

        public string ID2
		{
			get
			{
                return id2;
			}
			set
			{
                id2 = value;
			}
		}

        public string Name1
		{
			get
			{
                return name1;
			}
			set
			{
                name1 = value;
			}
		}

        public string Name2
		{
			get
			{
                return name2;
			}
			set
			{
                name2 = value;
			}
		}
    }

    /// <summary>
    /// Same shape as the siding record, filled by the exchange check for a pair running in opposite
    /// directions on a single-track section.
    /// </summary>
    public class IncorrectExchangeTrainAnalysisInfo
    {
        private string id1;
        private string id2;
        private string name1;
        private string name2;

        public IncorrectExchangeTrainAnalysisInfo(string id1, string id2, string name1, string name2)
        {
            this.id1 = id1;
            this.id2 = id2;
            this.name1 = name1;
            this.name2 = name2;
        }

        public string ID1
        {
            get
            {
                return id1;
            }
            set
            {
                id1 = value;
            }
        }

        public string ID2
        {
            get
            {
                return id2;
            }
            set
            {
                id2 = value;
            }
        }

        public string Name1
        {
            get
            {
                return name1;
            }
            set
            {
                name1 = value;
            }
        }

        public string Name2
        {
            get
            {
                return name2;
            }
            set
            {
                name2 = value;
            }
        }
    }

    public class TrainCrossingAnalysis
    {
        /// <summary>
        /// Filled only by the Execute* methods and read by the getters; nothing in this class
        /// removes entries, so repeated runs on one instance add duplicate records.
        /// </summary>
        private List<TooNearTrainAnalysisInfo> toonearresults;
        private List<IncorrectSidingTrainAnalysisInfo> sidingresults;
        private List<IncorrectExchangeTrainAnalysisInfo> exchangeresults;

        private DiagramInfoInterface dgInfoIntfc;
        private TempDiagramInfoInterface tempDgInfoIntfc;
        private FunctionLibInterface funcLibIntfc;

        System.Globalization.CultureInfo m_Culture;

        /// <summary>
        /// Filled once in the constructor from GetTrains(true) and GetTrains(false); the
        /// Start*TrainAnalysis passes iterate these two lists, while StartAnalysisForSelectedTrains
        /// does not use them.
        /// </summary>
        private List<TrainItem> trainsdown;
        private List<TrainItem> trainsup;

        public TrainCrossingAnalysis(DiagramInfoInterface dgInfoIntfc, TempDiagramInfoInterface tempDgInfoIntfc) 
        {
            toonearresults = new List<TooNearTrainAnalysisInfo>();
            sidingresults = new List<IncorrectSidingTrainAnalysisInfo>();
            exchangeresults = new List<IncorrectExchangeTrainAnalysisInfo>();

            this.dgInfoIntfc = dgInfoIntfc;
            this.tempDgInfoIntfc = tempDgInfoIntfc;
            funcLibIntfc = new FunctionLibInterface();
            m_Culture = System.Globalization.CultureInfo.CurrentCulture;

            trainsdown = dgInfoIntfc.GetTrainInfo().GetTrains(true);
            trainsup = dgInfoIntfc.GetTrainInfo().GetTrains(false);
        }

        /// <summary>
        /// Walks the line's stations in order and returns the indices where the train switches to
        /// and from another line, alternating leave, return, leave, return. On the main line a
        /// leave is a station where ContainsThisToOtherStation holds and a return is one where
        /// ContainsThisFromOtherStation holds; on other lines the two tests change roles. For
        /// example, if a main-line train leaves at index 2 and comes back at index 4, the result is
        /// [2, 4]; an excursion that never returns leaves an odd count.
        /// </summary>
        private List<int> GetToOtherStationIDs(bool bIsMainLine, TrainItem item, List<string> stnNames) 
        {
            List<int> toOtherStnIDs = new List<int>();
            bool bSwitch = false;
            for (int i = 0; i < stnNames.Count; i++) 
            {
                if (bIsMainLine)
                {
                    // Both tests run in the same pass, so a station that ends one excursion and
                    // starts the next is added twice, which keeps the even/odd pairing intact.
                    if (bSwitch && item.GetStartStopStationsInfo().ContainsThisFromOtherStation(stnNames[i]))
                    {
                        toOtherStnIDs.Add(i);
                        bSwitch = false;
                    }
                    if (!bSwitch && item.GetStartStopStationsInfo().ContainsThisToOtherStation(stnNames[i]))
                    {
                        toOtherStnIDs.Add(i);
                        bSwitch = true;
                    }
                }
                else 
                {
                    if (bSwitch && item.GetStartStopStationsInfo().ContainsThisToOtherStation(stnNames[i]))
                    {
                        toOtherStnIDs.Add(i);
                        bSwitch = false;
                    }
                    if (!bSwitch && item.GetStartStopStationsInfo().ContainsThisFromOtherStation(stnNames[i]))
                    {
                        toOtherStnIDs.Add(i);
                        bSwitch = true;
                    }
                }
            }
            return toOtherStnIDs;
        }

        /// <summary>
        /// Finds the first recorded index that is at least nStnID and reports true only when it
        /// sits at an odd position, meaning inside an excursion or at its return station. With [2,
        /// 4]: nStnID 3 finds 4 at position 1 and gives true; nStnID 2 finds 2 at position 0 and
        /// gives false; nStnID 5 finds nothing and gives false, as does an empty list.
        /// </summary>
        private bool IsOnOtherLine(List<int> tootherStnIDs, int nStnID) 
        {
            bool bResult = false;
            for (int i = 0; i < tootherStnIDs.Count; i++) 
            {
                if (tootherStnIDs[i] >= nStnID)
                {
                    if (i % 2 == 1)
                    {
                        bResult = true;
                        break;
                    }
                    else 
                    {
                        bResult = false;
                        break;
                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// Checks every unordered pair (i &lt; j) in each direction, so n trains give n(n-1)/2
        /// candidates per direction per line; only pairs that IsPossibleToCross accepts go on to
        /// the costly per-station check.
        /// </summary>
        private void StartTooNearTrainAnalysis(bool bisurban, int nLineID) 
        {
            #region ¿W¦øªù¾H¦æ
            for (int i = 0; i < trainsdown.Count - 1; i++) 
            {
                for (int j = i+1; j < trainsdown.Count; j++) 
                {
                    TrainItem item1 = trainsdown[i];
                    TrainItem item2 = trainsdown[j];
                    if (tempDgInfoIntfc.IsPossibleToCross(item1, item2)) 
                    {
                        ExecuteTooNearAnalysisForTheseTrains(item1, item2, bisurban, nLineID);
                    }
                }
            }
            #endregion
            #region ¤U¦øªù¾H¦æ
            for (int i = 0; i < trainsup.Count - 1; i++)
            {
                for (int j = i + 1; j < trainsup.Count; j++)
                {
                    TrainItem item1 = trainsup[i];
                    TrainItem item2 = trainsup[j];
                    if (tempDgInfoIntfc.IsPossibleToCross(item1, item2))
                    {
                        ExecuteTooNearAnalysisForTheseTrains(item1, item2, bisurban, nLineID);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// For two trains on one line, compares their times at each station of the shared stretch
        /// whose next section is double track, and records the station when the trains are less
        /// than the allowed gap apart.
        /// </summary>
        private void ExecuteTooNearAnalysisForTheseTrains(TrainItem item1, TrainItem item2, bool bisurban, int nLineID) 
        {
            List<string> stnNames = dgInfoIntfc.GetStationNamesForThisLineID(nLineID);
            Dictionary<string, StationItem> stnNameObjMap = dgInfoIntfc.GetStationsDicForThisLineID(nLineID);
            int nfromstopid1 = item1.GetFirstStopID(stnNames);
            int ntostopid1 = item1.GetLastStopID(stnNames);
            int nfromstopid2 = item2.GetFirstStopID(stnNames);
            int ntostopid2 = item2.GetLastStopID(stnNames);
            int stn1start;
            int stn1end;
            // For an up train the first and last stop IDs are swapped, so the start and end values
            // are in the same order as for a down train before the overlap is taken.
            if (item1.IsDown)
            {
                stn1start = nfromstopid1;
                stn1end = ntostopid1;
            }
            else 
            {
                stn1start = ntostopid1;
                stn1end = nfromstopid1;
            }
            int stn2start;
            int stn2end;
            if (item2.IsDown)
            {
                stn2start = nfromstopid2;
                stn2end = ntostopid2;
            }
            else 
            {
                stn2start = ntostopid2;
                stn2end = nfromstopid2;
            }
            // The shared stretch is the later of the two starts up to the earlier of the two ends;
            // e.g. starts 2 and 3 with ends 7 and 9 give stations 3 to 7.
            int nstart;
            if (stn1start > stn2start)
            { 
                nstart = stn1start; 
            }
            else 
            { 
                nstart = stn2start; 
            }
            int nend;
            if (stn1end < stn2end) 
            { 
                nend = stn1end; 
            }
            else 
            {
                nend = stn2end;
            }

            // When either side is -1, the code takes it as no stop of a train being found on this
            // line.
            if (nstart == nend)
            {
                //no need to compare, they can not be on the same station
                return;
            }
            else if (nstart == -1 || nend == -1)
            {
                //no overlapping is found
                return;
            }
            // The loop includes nend, unlike the siding and exchange checks, which stop before
            // nend because they look at the section i to i+1.
            for (int i = nstart; i <= nend; i++)
            {
                //only double track is considered
                if (dgInfoIntfc.ATrnInfo.IsDoubleTrack(i, i + 1, stnNames))
                {
                    DateTime startdpttime;
                    // The tests use the unswapped first and last stop IDs: at a train's first stop
                    // one of its two times is left as new DateTime(0), and at its last stop the
                    // other one is. That zero value marks a missing time, and the check below then
                    // skips the station.
                    if (i != nfromstopid1)
                    {
                        startdpttime = dgInfoIntfc.GetTimeAtThisStation(false, stnNames[i], item1,
                            dgInfoIntfc.GetLineInfoList(), stnNames, stnNameObjMap);
                    }
                    else 
                    {
                        startdpttime = new DateTime(0);
                    }
                    DateTime startarrtime;
                    if (i != ntostopid1)
                    {
                        startarrtime = dgInfoIntfc.GetTimeAtThisStation(true, stnNames[i], item1,
                            dgInfoIntfc.GetLineInfoList(), stnNames, stnNameObjMap);
                    }
                    else 
                    {
                        startarrtime = new DateTime(0);
                    }
                    DateTime endtdpttime;
                    if (i != nfromstopid2)
                    {
                        // The first argument of GetTimeAtThisStation picks which of the two times
                        // at the station is read; the variable names carry the code's own labels
                        // for them.
                        endtdpttime = dgInfoIntfc.GetTimeAtThisStation(false, stnNames[i], item2,
                            dgInfoIntfc.GetLineInfoList(), stnNames, stnNameObjMap);
                    }
                    else 
                    {
                        endtdpttime = new DateTime(0);
                    }
                    DateTime endarrtime;
                    if (i != ntostopid2)
                    {
                        endarrtime = dgInfoIntfc.GetTimeAtThisStation(true, stnNames[i], item2,
                            dgInfoIntfc.GetLineInfoList(), stnNames, stnNameObjMap);
                    }
                    else 
                    {
                        endarrtime = new DateTime(0);
                    }
                    // Comparison happens only when all four times are present, so stations where
                    // either train starts or ends its run are never reported.
                    if (startdpttime != new DateTime(0) && startarrtime != new DateTime(0) &&
                        endtdpttime != new DateTime(0) && endarrtime != new DateTime(0))
                    {
                        // If CompareTimes puts train 1 first at both times, both gaps are train 2
                        // minus train 1; the else-branch handles train 2 first. When the order is
                        // different at the two times, neither branch runs and nothing is recorded
                        // for that station.
                        if (funcLibIntfc.CompareTimes(startdpttime, endtdpttime, true) &&
                            funcLibIntfc.CompareTimes(startarrtime, endarrtime, true))
                        {
                            TimeSpan timedistance = funcLibIntfc.SubtractTimes(endarrtime, startarrtime);
                            TimeSpan timedistance2 = funcLibIntfc.SubtractTimes(endtdpttime, startdpttime);
                            // A gap below the limit at either time is enough, and each station is
                            // recorded on its own, so one pair can give several records.
                            if (this.IsTooNear(timedistance, bisurban) || this.IsTooNear(timedistance2, bisurban)) 
                            {
                                TooNearTrainAnalysisInfo tNearTrnInfo = 
                                    new TooNearTrainAnalysisInfo(item1.ID, item2.ID, stnNames[i]);
                                this.toonearresults.Add(tNearTrnInfo);
                            }
                        }
                        else if (funcLibIntfc.CompareTimes(endtdpttime, startdpttime, true) &&
                            funcLibIntfc.CompareTimes(endarrtime, startarrtime, true))
                        {
                            TimeSpan timedistance = funcLibIntfc.SubtractTimes(startarrtime, endarrtime);
                            TimeSpan timedistance2 = funcLibIntfc.SubtractTimes(startdpttime, endtdpttime);
                            if (this.IsTooNear(timedistance, bisurban) || this.IsTooNear(timedistance2, bisurban))
                            {
                                TooNearTrainAnalysisInfo tNearTrnInfo =
                                    new TooNearTrainAnalysisInfo(item1.ID, item2.ID, stnNames[i]);
                                this.toonearresults.Add(tNearTrnInfo);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Checks the same same-direction pairs as the too-near pass, filtered by
        /// IsPossibleToCross, for overtaking inside a section.
        /// </summary>
        private void StartIncorrectSidingTrainAnalysis(int nLineID)
        {
            #region ¿W¦øªù¾H¦æ
            for (int i = 0; i < trainsdown.Count - 1; i++)
            {
                for (int j = i + 1; j < trainsdown.Count; j++)
                {
                    TrainItem item1 = trainsdown[i];
                    TrainItem item2 = trainsdown[j];
                    if (tempDgInfoIntfc.IsPossibleToCross(item1, item2))
                    {
                        ExecuteIncorrectSidingAnalysisForTheseTrains(item1, item2, nLineID);
                    }
                }
            }
            #endregion
            #region ¤U¦øªù¾H¦æ
            for (int i = 0; i < trainsup.Count - 1; i++)
            {
                for (int j = i + 1; j < trainsup.Count; j++)
                {
                    TrainItem item1 = trainsup[i];
                    TrainItem item2 = trainsup[j];
                    if (tempDgInfoIntfc.IsPossibleToCross(item1, item2))
                    {
                        ExecuteIncorrectSidingAnalysisForTheseTrains(item1, item2, nLineID);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Finds sections between consecutive stations where one train of a same-direction pair
        /// departs first but arrives last, meaning it was overtaken inside the section. Sections
        /// where either train is on another line are skipped.
        /// </summary>
        private void ExecuteIncorrectSidingAnalysisForTheseTrains(TrainItem item1, TrainItem item2, int nLineID)
        {
            List<string> stnNames = dgInfoIntfc.GetStationNamesForThisLineID(nLineID);
            Dictionary<string, StationItem> stnNameObjMap = dgInfoIntfc.GetStationsDicForThisLineID(nLineID);
            int nfromstopid1;
            int ntostopid1;
            // Here the stop IDs are swapped by direction before the overlap is taken, and the
            // swapped values are used from then on.
            if (item1.IsDown)
            {
                nfromstopid1 = item1.GetFirstStopID(stnNames);
                ntostopid1 = item1.GetLastStopID(stnNames);
            }
            else 
            {
                nfromstopid1 = item1.GetLastStopID(stnNames);
                ntostopid1 = item1.GetFirstStopID(stnNames);
            }
            int nfromstopid2;
            int ntostopid2;
            if (item2.IsDown)
            {
                nfromstopid2 = item2.GetFirstStopID(stnNames);
                ntostopid2 = item2.GetLastStopID(stnNames);
            }
            else 
            {
                nfromstopid2 = item2.GetLastStopID(stnNames);
                ntostopid2 = item2.GetFirstStopID(stnNames);
            }
            int stn1start = nfromstopid1;
            int stn1end = ntostopid1;

            int stn2start = nfromstopid2;
            int stn2end = ntostopid2;
            int nstart;
            if (stn1start > stn2start)
            {
                nstart = stn1start;
            }
            else
            {
                nstart = stn2start;
            }
            int nend;
            if (stn1end < stn2end)
            {
                nend = stn1end;
            }
            else
            {
                nend = stn2end;
            }

            if (nstart == nend)
            {
                //no need to compare, they can not be on the same station
                return;
            }
            else if (nstart == -1 || nend == -1)
            {
                //no overlapping is found
                return;
            }
            // Line ID 0 is treated as the main line when choosing how the other-line switch points
            // are read.
            List<int> toOtherStnIds1 = this.GetToOtherStationIDs(nLineID == 0, item1, stnNames);
            List<int> toOtherStnIds2 = this.GetToOtherStationIDs(nLineID == 0, item2, stnNames);
            // Stopping before nend keeps i + 1 inside the shared stretch, and each i stands for
            // the section from station i to station i + 1.
            for (int i = nstart; i < nend; i++)
            {
                // Both single and double track sections are checked, so any section that fits
                // either test is considered.
                if (dgInfoIntfc.ATrnInfo.IsSingleTrack(i, i + 1, stnNames) || 
                    dgInfoIntfc.ATrnInfo.IsDoubleTrack(i, i + 1, stnNames))
                {
                    // A section is skipped when IsOnOtherLine says either train is away from this
                    // line at station i.
                    if (this.IsOnOtherLine(toOtherStnIds1, i) || this.IsOnOtherLine(toOtherStnIds2, i))
                    {
                        continue;
                    }
                    DateTime dpttime1;
                    // For a down train dpttime is read at station i and arrtime at i + 1; for an
                    // up train the two ends are swapped. The same rule is applied to train 2
                    // below.
                    if (item1.IsDown)
                    {
                        dpttime1 = dgInfoIntfc.GetTimeAtThisStation(true, stnNames[i], item1, dgInfoIntfc.GetLineInfoList(), 
                            stnNames, stnNameObjMap);
                    }
                    else 
                    {
                        dpttime1 = dgInfoIntfc.GetTimeAtThisStation(true, stnNames[i+1], item1, dgInfoIntfc.GetLineInfoList(), 
                            stnNames, stnNameObjMap);
                    }
                    DateTime arrtime1;
                    if (item1.IsDown)
                    {
                        arrtime1 = dgInfoIntfc.GetTimeAtThisStation(false, stnNames[i + 1], item1, dgInfoIntfc.GetLineInfoList(),
                            stnNames, stnNameObjMap);
                    }
                    else 
                    {
                        arrtime1 = dgInfoIntfc.GetTimeAtThisStation(false, stnNames[i], item1, dgInfoIntfc.GetLineInfoList(),
                            stnNames, stnNameObjMap);
                    }
                    DateTime dpttime2;
                    if (item2.IsDown)
                    {
                        dpttime2 = dgInfoIntfc.GetTimeAtThisStation(true, stnNames[i], item2, dgInfoIntfc.GetLineInfoList(),
                            stnNames, stnNameObjMap);
                    }
                    else 
                    {
                        dpttime2 = dgInfoIntfc.GetTimeAtThisStation(true, stnNames[i + 1], item2, dgInfoIntfc.GetLineInfoList(),
                            stnNames, stnNameObjMap);
                    }
                    DateTime arrtime2;
                    if (item2.IsDown)
                    {
                        arrtime2 = dgInfoIntfc.GetTimeAtThisStation(false, stnNames[i + 1], item2, dgInfoIntfc.GetLineInfoList(),
                            stnNames, stnNameObjMap);
                    }
                    else 
                    {
                        arrtime2 = dgInfoIntfc.GetTimeAtThisStation(false, stnNames[i], item2, dgInfoIntfc.GetLineInfoList(),
                            stnNames, stnNameObjMap);
                    }
                    // new DateTime(0) marks a time that was not found; the section is checked only
                    // when all four times exist.
                    if (arrtime1 != new DateTime(0) && dpttime1 != new DateTime(0) && arrtime2 != new DateTime(0)
                        && dpttime2 != new DateTime(0))
                    {
                        // Records both ends of the section, so the same pair can be recorded once
                        // for each section where overtaking happens.
                        if (this.IsIncorrectSiding(dpttime1, dpttime2, arrtime1, arrtime2))
                        {
                            IncorrectSidingTrainAnalysisInfo sdTrnInfo = 
                                new IncorrectSidingTrainAnalysisInfo(item1.ID, item2.ID, stnNames[i], stnNames[i+1]);
                            this.sidingresults.Add(sdTrnInfo);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Pairs every down train with every up train (not only i &lt; j, since the lists differ),
        /// filtered by IsPossibleToCross.
        /// </summary>
        private void StartIncorrectExchangeTrainAnalysis(int nLineID)
        {
            #region ¤£¦Pªù¾H¦æ
            for (int i = 0; i < trainsdown.Count; i++)
            {
                for (int j = 0; j < trainsup.Count; j++)
                {
                    TrainItem item1 = trainsdown[i];
                    TrainItem item2 = trainsup[j];
                    if (tempDgInfoIntfc.IsPossibleToCross(item1, item2))
                    {
                        ExecuteIncorrectExchangeAnalysisForTheseTrains(item1, item2, nLineID);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Uses the same narrowing, other-line skip and time reading as the siding check, but only
        /// on single-track sections, and records a pair whose time windows in the same section
        /// overlap.
        /// </summary>
        private void ExecuteIncorrectExchangeAnalysisForTheseTrains(TrainItem item, TrainItem exchangetrain, 
            int nLineID)
        {
            List<string> stnNames = dgInfoIntfc.GetStationNamesForThisLineID(nLineID);
            Dictionary<string, StationItem> stnNameObjMap = dgInfoIntfc.GetStationsDicForThisLineID(nLineID);
            int nfromstopid1;
            int ntostopid1;
            if (item.IsDown)
            {
                nfromstopid1 = item.GetFirstStopID(stnNames);
                ntostopid1 = item.GetLastStopID(stnNames);
            }
            else
            {
                nfromstopid1 = item.GetLastStopID(stnNames);
                ntostopid1 = item.GetFirstStopID(stnNames);
            }
            int nfromstopid2;
            int ntostopid2;
            if (exchangetrain.IsDown)
            {
                nfromstopid2 = exchangetrain.GetFirstStopID(stnNames);
                ntostopid2 = exchangetrain.GetLastStopID(stnNames);
            }
            else
            {
                nfromstopid2 = exchangetrain.GetLastStopID(stnNames);
                ntostopid2 = exchangetrain.GetFirstStopID(stnNames);
            }
            int stn1start = nfromstopid1;
            int stn1end = ntostopid1;

            int stn2start = nfromstopid2;
            int stn2end = ntostopid2;
            int nstart;
            if (stn1start > stn2start)
            {
                nstart = stn1start;
            }
            else
            {
                nstart = stn2start;
            }
            int nend;
            if (stn1end < stn2end)
            {
                nend = stn1end;
            }
            else
            {
                nend = stn2end;
            }

            if (nstart == nend)
            {
                //no need to compare, they can not be on the same station
                return;
            }
            else if (nstart == -1 || nend == -1)
            {
                //no overlapping is found
                return;
            }
            List<int> toOtherStnIds1 = this.GetToOtherStationIDs(nLineID == 0, item, stnNames);
            List<int> toOtherStnIds2 = this.GetToOtherStationIDs(nLineID == 0, exchangetrain, stnNames);
            for (int i = nstart; i < nend; i++)
            {
                //only single track is considered
                if (dgInfoIntfc.ATrnInfo.IsSingleTrack(i, i + 1, stnNames))
                {
                    if (this.IsOnOtherLine(toOtherStnIds1, i) || this.IsOnOtherLine(toOtherStnIds2, i))
                    {
                        continue;
                    }
                    DateTime dpttime1;
                    if (item.IsDown)
                    {
                        dpttime1 = dgInfoIntfc.GetTimeAtThisStation(true, stnNames[i], item, dgInfoIntfc.GetLineInfoList(),
                            stnNames, stnNameObjMap);
                    }
                    else 
                    {
                        dpttime1 = dgInfoIntfc.GetTimeAtThisStation(true, stnNames[i + 1], item, dgInfoIntfc.GetLineInfoList(),
                            stnNames, stnNameObjMap);
                    }
                    DateTime arrtime1;
                    if (item.IsDown)
                    {
                        arrtime1 = dgInfoIntfc.GetTimeAtThisStation(false, stnNames[i + 1], item, dgInfoIntfc.GetLineInfoList(),
                            stnNames, stnNameObjMap);
                    }
                    else 
                    {
                        arrtime1 = dgInfoIntfc.GetTimeAtThisStation(false, stnNames[i], item, dgInfoIntfc.GetLineInfoList(),
                            stnNames, stnNameObjMap);
                    }
                    DateTime dpttime2;
                    if (exchangetrain.IsDown)
                    {
                        dpttime2 = dgInfoIntfc.GetTimeAtThisStation(true, stnNames[i], exchangetrain, dgInfoIntfc.GetLineInfoList(),
                            stnNames, stnNameObjMap);
                    }
                    else 
                    {
                        dpttime2 = dgInfoIntfc.GetTimeAtThisStation(true, stnNames[i + 1], exchangetrain, dgInfoIntfc.GetLineInfoList(),
                            stnNames, stnNameObjMap);
                    }
                    DateTime arrtime2;
                    if (exchangetrain.IsDown)
                    {
                        arrtime2 = dgInfoIntfc.GetTimeAtThisStation(false, stnNames[i + 1], exchangetrain, dgInfoIntfc.GetLineInfoList(),
                            stnNames, stnNameObjMap);
                    }
                    else 
                    {
                        arrtime2 = dgInfoIntfc.GetTimeAtThisStation(false, stnNames[i], exchangetrain, dgInfoIntfc.GetLineInfoList(),
                            stnNames, stnNameObjMap);
                    }
                    if (arrtime1 != new DateTime(0) && dpttime1 != new DateTime(0) && arrtime2 != new DateTime(0)
                        && dpttime2 != new DateTime(0))
                    {
                        if (this.IsIncorrectExchange(dpttime1, dpttime2, arrtime1, arrtime2))
                        {
                            IncorrectExchangeTrainAnalysisInfo exTrnInfo =
                                new IncorrectExchangeTrainAnalysisInfo(item.ID, exchangetrain.ID, stnNames[i], stnNames[i + 1]);
                            this.exchangeresults.Add(exTrnInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The limit is 30 seconds for urban lines and 1 minute 30 seconds otherwise, and the test
        /// is strict. A gap of 45 s is too near only on a non-urban line; a gap of exactly 30 s is
        /// fine on an urban line. A negative span is always below the limit.
        /// </summary>
        private bool IsTooNear(TimeSpan timedistance, bool bisurban) 
        {
            if (bisurban)
            {
                if (timedistance < new TimeSpan(0, 0, 30))
                {
                    return true;
                }
                else 
                {
                    return false;
                }
            }
            else 
            {
                if (timedistance < new TimeSpan(0, 1, 30))
                {
                    return true;
                }
                else 
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Past midnight, an arrival earlier than its departure is moved to the next day; e.g.
        /// departing 23:58 and arriving 00:03 becomes an arrival on the following day. The result
        /// is true when one train leaves first but arrives last: train 1 10:00–10:20 against train
        /// 2 10:05–10:15 gives true. Equal times never count.
        /// </summary>
        private bool IsIncorrectSiding(DateTime dpttime1, DateTime dpttime2, DateTime arrtime1, DateTime arrtime2) 
        {
            if (dpttime1 > arrtime1)
                arrtime1 = arrtime1.AddDays(1);
            if (dpttime2 > arrtime2)
                arrtime2 = arrtime2.AddDays(1);

            if ((dpttime1 < dpttime2 && arrtime2 < arrtime1) ||
                (dpttime2 < dpttime1 && arrtime1 < arrtime2))
            {
                return true;
            }
            else 
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the same midnight rollover, then tests whether the two section windows overlap.
        /// Train 1 10:00–10:10 and train 2 10:05–10:12 overlap and give true; if train 2 departs at
        /// 10:10, 10:10 &lt; 10:10 fails, so trains that only meet at the boundary are not flagged.
        /// </summary>
        private bool IsIncorrectExchange(DateTime dpttime1, DateTime dpttime2, DateTime arrtime1, DateTime arrtime2)
        {
            if (dpttime1 > arrtime1)
                arrtime1 = arrtime1.AddDays(1);
            if (dpttime2 > arrtime2)
                arrtime2 = arrtime2.AddDays(1);

            if (dpttime2 < arrtime1 && dpttime1 < arrtime2)
            {
                return true;
            }
            else 
            {
                return false;
            }
        }

        /// <summary>
        /// The status strings are fetched once before the loop. For each line the three passes run
        /// in a fixed order: too near, incorrect siding, incorrect exchange. formStatusOutput may
        /// be null, and then no progress text is shown. The method always returns true.
        /// </summary>
        public bool StartAnalysis(bool bisurban, FormStatusOutput formStatusOutput)
        {
            MultiLanguageInterface mgInfoIntfc = new MultiLanguageInterface();
            String strAnalyzingTrainCrossing = mgInfoIntfc.Get_AnalyzingTrainCrossingOnTrainCrossingAnalysisClass(m_Culture);
            String strTooNear = mgInfoIntfc.Get_TooNear(m_Culture);
            String strInvalidSiding = mgInfoIntfc.Get_InvalidSiding(m_Culture);
            String strInvalidExchange = mgInfoIntfc.Get_InvalidExchange(m_Culture);

            for (int i = 0; i < dgInfoIntfc.GetLineCount(); i++)
            {
                if (formStatusOutput != null)
                { formStatusOutput.DrawString(strAnalyzingTrainCrossing + "..." + strTooNear); }
                this.StartTooNearTrainAnalysis(bisurban, i);
                if (formStatusOutput != null)
                { formStatusOutput.DrawString(strAnalyzingTrainCrossing + "..." + strInvalidSiding); }
                this.StartIncorrectSidingTrainAnalysis(i);
                if (formStatusOutput != null)
                { formStatusOutput.DrawString(strAnalyzingTrainCrossing + "..." + strInvalidExchange); }
                this.StartIncorrectExchangeTrainAnalysis(i);
            }
            
            return true;
        }

        /// <summary>
        /// Checks every pair of the given trains on every line, with no IsPossibleToCross filter,
        /// adding to the same result lists as StartAnalysis.
        /// </summary>
        public bool StartAnalysisForSelectedTrains(bool bisurban, List<TrainItem> selectedTrains) 
        {
            // A null list or fewer than two trains gives false and leaves the result lists
            // unchanged.
            if (selectedTrains == null) { return false; }
            if (selectedTrains.Count < 2) { return false; }

            for (int i = 0; i < selectedTrains.Count - 1; i++) 
            {
                for (int j = i + 1; j < selectedTrains.Count; j++) 
                {
                    TrainItem item1 = selectedTrains[i];
                    TrainItem item2 = selectedTrains[j];

                    for (int z = 0; z < dgInfoIntfc.GetLineCount(); z++)
                    {
                        // Trains in the same direction get the too-near and siding checks; trains
                        // in opposite directions get the exchange check. The pair keeps its list
                        // order, so the up train may come first, which the exchange check allows
                        // because it sets up each train by its own IsDown.
                        if (item1.IsDown == item2.IsDown)
                        {
                            this.ExecuteTooNearAnalysisForTheseTrains(item1, item2, bisurban, z);
                            this.ExecuteIncorrectSidingAnalysisForTheseTrains(item1, item2, z);
                        }
                        else
                        {
                            this.ExecuteIncorrectExchangeAnalysisForTheseTrains(item1, item2, z);
                        }
                    }
                }
            }
            return true;
        }

        public int GetTooNearResultCount() 
        {
            return toonearresults.Count;
        }

        /// <summary>
        /// Only the upper bound is checked: an index at or past Count gives null, while a negative
        /// index reaches the List indexer, which throws ArgumentOutOfRangeException. The other two
        /// getters follow the same rule.
        /// </summary>
        public TooNearTrainAnalysisInfo GetThisTooNearResult(int nID)
        {
            if (nID < toonearresults.Count)
            {
                return toonearresults[nID];
            }
            else 
            {
                return null;
            }            
        }

        public int GetIncorrectSidingResultCount()
        {
            return sidingresults.Count;
        }

        public IncorrectSidingTrainAnalysisInfo GetThisIncorrectSidingResult(int nID) 
        {
            if (nID < sidingresults.Count)
            {
                return sidingresults[nID];
            }
            else 
            {
                return null;
            }
        }

        public int GetIncorrectExchangeResultCount()
        {
            return exchangeresults.Count;
        }

        public IncorrectExchangeTrainAnalysisInfo GetThisIncorrectExchangeResult(int nID)
        {
            if (nID < exchangeresults.Count)
            {
                return exchangeresults[nID];
            }
            else 
            {
                return null;
            }
        }

        /// <summary>
        /// Returns 1 only when all three result lists are empty and 0 when any finding exists; no
        /// value in between is produced.
        /// </summary>
        public float GetFinalScore() 
        {
            int numoftoonear = this.GetTooNearResultCount();
            int numofsiding = this.GetIncorrectSidingResultCount();
            int numofexchange = this.GetIncorrectExchangeResultCount();
            if (numoftoonear + numofsiding + numofexchange == 0)
            {
                return 1;
            }
            else 
            {
                return 0;
            }
        }
    }
}
