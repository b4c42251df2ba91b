/*
 * Measures how a target station is served to and from every other station in three time windows,
 * then turns the results into scores. StartAnalysis runs a shared TripAnalysis once per other
 * station and window. Trips run toward the target in the morning window, and from the target in a
 * fixed daytime window and in the evening window. After each run, the trip count, longest,
 * shortest and mean trip-chance span and mean speed are copied into one UrbanRushAnalysisInfo per
 * window, keyed by station index. Query and score methods read morning or evening results, use
 * daytime speeds as a baseline, and consider only stations with at least two trips.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DiagramInfo;
using TempDiagramInfo;

namespace TrainAnalysis
{
    /// <summary>
    /// Per-station results for one window, one dictionary per measure keyed by station index. Each
    /// Add method inserts or overwrites, so a repeated station keeps only its latest value. Getters
    /// return -1 for a missing count or speed and a zero TimeSpan for a missing span.
    /// </summary>
    public class UrbanRushAnalysisInfo
    {
        private Dictionary<int, int> tripcounts;
        private Dictionary<int, TimeSpan> maximumtripchancespans;
        private Dictionary<int, TimeSpan> minimumtripchancespans;
        private Dictionary<int, TimeSpan> meantripchancespans;
        private Dictionary<int, float> meantripchancespeeds;

        public UrbanRushAnalysisInfo()
        {
            tripcounts = new Dictionary<int, int>();
            maximumtripchancespans = new Dictionary<int, TimeSpan>();
            minimumtripchancespans = new Dictionary<int, TimeSpan>();
            meantripchancespans = new Dictionary<int, TimeSpan>();
            meantripchancespeeds = new Dictionary<int, float>();
        }

        public void AddTripCount(int nStnID, int nTripCount)
        {
            if(tripcounts.ContainsKey(nStnID))
            {
                tripcounts[nStnID] = nTripCount;
            }
            else
            {
                tripcounts.Add(nStnID, nTripCount);
            }
        }
        public void AddMaximumTripChanceSpan(int nStnID, TimeSpan TripChanceSpan)
        {
            if (maximumtripchancespans.ContainsKey(nStnID))
            {
                maximumtripchancespans[nStnID] = TripChanceSpan;
            }
            else
            {
                maximumtripchancespans.Add(nStnID, TripChanceSpan);
            }
        }
        public void AddMinimumTripChanceSpan(int nStnID, TimeSpan TripChanceSpan)
        {
            if (minimumtripchancespans.ContainsKey(nStnID))
            {
                minimumtripchancespans[nStnID] = TripChanceSpan;
            }
            else
            {
                minimumtripchancespans.Add(nStnID, TripChanceSpan);
            }
        }
        public void AddMeanTripChanceSpan(int nStnID, TimeSpan TripChanceSpan)
        {
            if (meantripchancespans.ContainsKey(nStnID))
            {
                meantripchancespans[nStnID] = TripChanceSpan;
            }
            else
            {
                meantripchancespans.Add(nStnID, TripChanceSpan);
            }
        }
        public void AddMeanTripChanceSpeed(int nStnID, float fMeanTripChanceSpeed)
        {
            if (meantripchancespeeds.ContainsKey(nStnID))
            {
                meantripchancespeeds[nStnID] = fMeanTripChanceSpeed;
            }
            else
            {
                meantripchancespeeds.Add(nStnID, fMeanTripChanceSpeed);
            }
        }

        public int GetTripCount(int nStnID)
        {
            if(tripcounts.ContainsKey(nStnID))
            {
                return tripcounts[nStnID];
            }
            return -1;
        }
        public TimeSpan GetMaximumTripChanceSpan(int nStnID)
        {
            if(maximumtripchancespans.ContainsKey(nStnID))
            {
                return maximumtripchancespans[nStnID];
            }
            return new TimeSpan();
        }
        public TimeSpan GetMinimumTripChanceSpan(int nStnID)
        {
            if (minimumtripchancespans.ContainsKey(nStnID))
            {
                return minimumtripchancespans[nStnID];
            }
            return new TimeSpan();
        }
        public TimeSpan GetMeanTripChanceSpan(int nStnID)
        {
            if (meantripchancespans.ContainsKey(nStnID))
            {
                return meantripchancespans[nStnID];
            }
            return new TimeSpan();
        }
        public float GetMeanTripChanceSpeed(int nStnID)
        {
            if (meantripchancespeeds.ContainsKey(nStnID))
            {
                return meantripchancespeeds[nStnID];
            }
            return -1;
        }
    }

    public class UrbanRushAnalysis
    {
        /// <summary>
        /// Fixed daytime window, 10:00 to 17:00, whose mean speeds are the baseline in
        /// GetSpeedDownRatio.
        /// </summary>
        private const int DAYTIME_START_HOUR = 10;
        private const int DAYTIME_END_HOUR = 17;
        TripAnalysis tripanalysis;
        /// <summary>
        /// One result store per window; AddCurrentResult picks among them by TimeZoneType.
        /// </summary>
        UrbanRushAnalysisInfo morninginfo, daytimeinfo, eveninginfo;

        /// <summary>
        /// An index into the list from GetAllStationNames; every loop over stations skips it.
        /// </summary>
        private int targetstnid;
        DateTime morningstarttime;
        DateTime morningendtime;
        DateTime eveningstarttime;
        DateTime eveningendtime;

        private DiagramInfoInterface dgInfoIntfc;
        /// <summary>
        /// Empty until StartAnalysis fills it, so the count and total methods return 0 before then.
        /// GetScoreOfTripChanceSpeed needs it filled to read the target's name.
        /// </summary>
        List<String> stnnames;

        public UrbanRushAnalysis(int targetstnid, DateTime morningstarttime, DateTime morningendtime, 
            DateTime eveningstarttime, DateTime eveningendtime, DiagramInfoInterface dgInfoIntfc, 
            TempDiagramInfoInterface tempDgInfoIntfc)
        {
            tripanalysis = new TripAnalysis(dgInfoIntfc, tempDgInfoIntfc);
            morninginfo = new UrbanRushAnalysisInfo();
            daytimeinfo = new UrbanRushAnalysisInfo();
            eveninginfo = new UrbanRushAnalysisInfo();

            this.targetstnid = targetstnid;
            this.morningstarttime = morningstarttime;
            this.morningendtime = morningendtime;
            this.eveningstarttime = eveningstarttime;
            this.eveningendtime = eveningendtime;

            this.dgInfoIntfc = dgInfoIntfc;
            stnnames = new List<string>();
        }
        /// <summary>
        /// Changing the target leaves stored results as they were; run StartAnalysis again to
        /// measure against the new one.
        /// </summary>
        public int nTargetStationID
        {
            get { return targetstnid; }
            set { targetstnid = value; }
        }

        /// <summary>
        /// Reads the latest results through TripAnalysis's argument-free getters and files them
        /// under nStnID in the chosen window's store. It therefore has to follow the matching
        /// StartAnalysis call directly, or one window's figures land under another.
        /// </summary>
        private void AddCurrentResult(TimeZoneType timezonetype, int nStnID)
        {
            int nCurrentTripCount = tripanalysis.GetTripCount();
            TimeSpan currentmaximumtripchancespan = tripanalysis.GetMaximumTripChanceSpan();
            TimeSpan currentminimumtripchancespan = tripanalysis.GetMinimumTripChanceSpan();
            TimeSpan currentmeantripchancespan = tripanalysis.GetMeanTripChanceSpan();
            float fCurrentMeanTripChanceSpeed = tripanalysis.GetMeanTripChanceSpeed();
            switch (timezonetype)
            {
                case TimeZoneType.DayTimeType:
                    {
                        daytimeinfo.AddTripCount(nStnID, nCurrentTripCount);
                        daytimeinfo.AddMaximumTripChanceSpan(nStnID, currentmaximumtripchancespan);
                        daytimeinfo.AddMinimumTripChanceSpan(nStnID, currentminimumtripchancespan);
                        daytimeinfo.AddMeanTripChanceSpan(nStnID, currentmeantripchancespan);
                        daytimeinfo.AddMeanTripChanceSpeed(nStnID, fCurrentMeanTripChanceSpeed);
                    }
                    break;

                case TimeZoneType.MorningType:
                    {
                        morninginfo.AddTripCount(nStnID, nCurrentTripCount);
                        morninginfo.AddMaximumTripChanceSpan(nStnID, currentmaximumtripchancespan);
                        morninginfo.AddMinimumTripChanceSpan(nStnID, currentminimumtripchancespan);
                        morninginfo.AddMeanTripChanceSpan(nStnID, currentmeantripchancespan);
                        morninginfo.AddMeanTripChanceSpeed(nStnID, fCurrentMeanTripChanceSpeed);
                    }
                    break;

                case TimeZoneType.EveningType:
                    {
                        eveninginfo.AddTripCount(nStnID, nCurrentTripCount);
                        eveninginfo.AddMaximumTripChanceSpan(nStnID, currentmaximumtripchancespan);
                        eveninginfo.AddMinimumTripChanceSpan(nStnID, currentminimumtripchancespan);
                        eveninginfo.AddMeanTripChanceSpan(nStnID, currentmeantripchancespan);
                        eveninginfo.AddMeanTripChanceSpeed(nStnID, fCurrentMeanTripChanceSpeed);
                    }
                    break;
            }
        }

        public void StartAnalysis()
        {
            // For each other station, the morning run goes from that station to the target (first
            // argument false). The daytime and evening runs go from the target outward (true),
            // each followed at once by AddCurrentResult for its window.
            stnnames = dgInfoIntfc.GetAllStationNames();
            for (int i = 0; i < stnnames.Count; i++)
            {
                if (i != targetstnid)
                {
                    tripanalysis.StartAnalysis(false, stnnames[i], stnnames[targetstnid], morningstarttime.Hour, morningstarttime.Minute, morningendtime.Hour, morningendtime.Minute);
                    AddCurrentResult(TimeZoneType.MorningType, i);
                    tripanalysis.StartAnalysis(true, stnnames[targetstnid], stnnames[i], DAYTIME_START_HOUR, 0, DAYTIME_END_HOUR, 0);
                    AddCurrentResult(TimeZoneType.DayTimeType, i);
                    tripanalysis.StartAnalysis(true, stnnames[targetstnid], stnnames[i], eveningstarttime.Hour, eveningstarttime.Minute, eveningendtime.Hour, eveningendtime.Minute);
                    AddCurrentResult(TimeZoneType.EveningType, i);
                }
            }
        }

        /// <summary>
        /// True reads the morning store and false the evening store; daytime results are reached
        /// only through GetSpeedDownRatio.
        /// </summary>
        public int GetTripCount(bool bmorning, int nStnID)
        {
            if (bmorning)
            {
                return morninginfo.GetTripCount(nStnID);
            }
            return eveninginfo.GetTripCount(nStnID);
        }
        public TimeSpan GetMaximumTripChanceSpan(bool bmorning, int nStnID)
        {
            if (bmorning)
            {
                return morninginfo.GetMaximumTripChanceSpan(nStnID);
            }
            return eveninginfo.GetMaximumTripChanceSpan(nStnID);
        }
        public TimeSpan GetMinimumTripChanceSpan(bool bmorning, int nStnID)
        {
            if (bmorning)
            {
                return morninginfo.GetMinimumTripChanceSpan(nStnID);
            }
            return eveninginfo.GetMinimumTripChanceSpan(nStnID);
        }
        public TimeSpan GetMeanTripChanceSpan(bool bmorning, int nStnID)
        {
            if (bmorning)
            {
                return morninginfo.GetMeanTripChanceSpan(nStnID);
            }
            return eveninginfo.GetMeanTripChanceSpan(nStnID);
        }
        public float GetMeanTripChanceSpeed(bool bmorning, int nStnID)
        {
            if (bmorning)
            {
                return morninginfo.GetMeanTripChanceSpeed(nStnID);
            }
            return eveninginfo.GetMeanTripChanceSpeed(nStnID);
        }
        /// <summary>
        /// Gives the chosen window's mean speed as a percentage of the daytime mean speed for the
        /// same station; for example, 30 against 40 gives 75. Returns -1 when the daytime speed is
        /// 0 or missing.
        /// </summary>
        public float GetSpeedDownRatio(bool bmorning, int nStnID)
        {
            float fSpeed = GetMeanTripChanceSpeed(bmorning, nStnID);
            float fUncompetedSpeed = daytimeinfo.GetMeanTripChanceSpeed(nStnID);
            if (fUncompetedSpeed != 0 && fUncompetedSpeed != -1)
            {
                return (fSpeed / fUncompetedSpeed) * 100;
            }
            return -1f;
        }

        /// <summary>
        /// Counts stations other than the target with at least two trips in the chosen window, the
        /// same filter the three totals use. Each span or speed-drop score is at most 1, so those
        /// totals never exceed this count.
        /// </summary>
        public int GetAppropriateResultCount(bool bmorning)
        {
            int nCount = 0;
            if (stnnames != null)
            {
                for (int i = 0; i < stnnames.Count; i++)
                {
                    if (i != targetstnid)
                    {
                        if (GetTripCount(bmorning, i) >= 2)
                        {
                            nCount++;
                        }
                    }
                }
            }
            return nCount;
        }

        /// <summary>
        /// Scores a span in one-minute steps: over 10 minutes gives 0, over 9 up to 10 gives 0.2,
        /// and so on up to 1 for 6 minutes or less. Example: 8.5 minutes takes the over-8 branch
        /// and scores 0.4.
        /// </summary>
        public float GetScoreOfTripChanceSpan(TimeSpan tripchance)
        {
            if (tripchance.TotalMinutes > 10)
            {
                return 0f;
            }
            else if(tripchance.TotalMinutes > 9)
            {
                return 0.2f;
            }
            else if (tripchance.TotalMinutes > 8)
            {
                return 0.4f;
            }
            else if (tripchance.TotalMinutes > 7)
            {
                return 0.6f;
            }
            else if (tripchance.TotalMinutes > 6)
            {
                return 0.8f;
            }
            return 1f;
        }
        public float GetTotalScoreOfTripChanceSpan(bool bmorning)
        {
            float fTotalScore = 0;
            for (int i = 0; i < stnnames.Count; i++)
            {
                if (i != targetstnid)
                {
                    if (GetTripCount(bmorning, i) >= 2)
                    {

                        TimeSpan maximumtripchance = GetMaximumTripChanceSpan(bmorning, i);
                        TimeSpan meantripchance = GetMeanTripChanceSpan(bmorning, i);

                        // Averages the scores of the longest and mean spans, e.g. 9.5 minutes
                        // (0.2) and 5 minutes (1) give 0.6.
                        float fScore = (GetScoreOfTripChanceSpan(maximumtripchance) + GetScoreOfTripChanceSpan(meantripchance)) / 2;
                        fTotalScore += fScore;
                    }
                }
            }
            return fTotalScore;
        }

        /// <summary>
        /// Delegates to TripAnalysis with the target's name first and the other station second, for
        /// morning and evening alike.
        /// </summary>
        public float GetScoreOfTripChanceSpeed(float speed, String stnName)
        {
            return tripanalysis.GetScoreOfTripChanceSpeed(speed, stnnames[targetstnid], stnName);
        }
        /// <summary>
        /// Sums the TripAnalysis speed score of each qualifying station's mean speed in the chosen
        /// window.
        /// </summary>
        public float GetTotalScoreOfTripChanceSpeed(bool bmorning)
        {
            float fTotalScore = 0f;
            for (int i = 0; i < stnnames.Count; i++)
            {
                if (i != targetstnid)
                {
                    if (GetTripCount(bmorning, i) >= 2)
                    {
                        float fSpeed = GetMeanTripChanceSpeed(bmorning, i);
                        float fScore = GetScoreOfTripChanceSpeed(fSpeed, stnnames[i]);
                        fTotalScore += fScore;
                    }
                }
            }
            return fTotalScore;
        }

        /// <summary>
        /// Scores in steps of ten percentage points: below 50 gives 0, 50 to under 60 gives 0.2, up
        /// to 1 at 90 or more. The -1 from GetSpeedDownRatio for a missing baseline scores 0.
        /// Example: 75 scores 0.6.
        /// </summary>
        public float GetScoreOfSpeedDownRatio(float ratio, int nStnID)
        {
            if (ratio < 50)
            {
                return 0f;
            }
            else if (ratio < 60)
            {
                return 0.2f;
            }
            else if (ratio < 70)
            {
                return 0.4f;
            }
            else if (ratio < 80)
            {
                return 0.6f;
            }
            else if (ratio < 90)
            {
                return 0.8f;
            }
            return 1f;
        }
        /// <summary>
        /// Sums the speed-drop score of each qualifying station, comparing the chosen window with
        /// the daytime baseline.
        /// </summary>
        public float GetTotalScoreOfSpeedDownRatio(bool bmorning)
        {
            float fTotalScore = 0f;
            for (int i = 0; i < stnnames.Count; i++)
            {
                if (i != targetstnid)
                {
                    if (GetTripCount(bmorning, i) >= 2)
                    {
                        float fSpeedDownRatio = GetSpeedDownRatio(bmorning, i);
                        float fScore = GetScoreOfSpeedDownRatio(fSpeedDownRatio, i);
                        fTotalScore += fScore;
                    }
                }
            }
            return fTotalScore;
        }
    }
}
