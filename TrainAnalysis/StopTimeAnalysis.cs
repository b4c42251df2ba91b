/*
 * Scores how passenger trains use their intermediate stops in a timetable diagram. For each stop
 * it finds siding trains reported by the temporary diagram interface and, on single track,
 * opposite-direction trains that cross there. It then classifies the stop and records the stop
 * length plus the gaps before and after the other trains' times. StartAnalysis drives the work: it
 * loads the down and up train lists and then, line by line, sets the shared station list and
 * dictionary that every analysis helper reads. AnalyzeThisTrain walks a train's intermediate
 * stations, AnalyzeThisStop picks one recording method, and that method appends a result to the
 * train's entry in analysisinfos. Afterwards the getters read those results, the GetScoreOf*
 * methods turn a span into a 0.0–1.0 score, and the Contains* methods combine both to flag any
 * stop scoring zero.
 */
using System;

using System.Collections.Generic;


using FunctionLib;



using DiagramInfo;

using static DiagramInfo.DiagramEnums;



namespace TrainAnalysis

{
    /// <summary>
    /// An instance keeps state between StartAnalysis and the query methods, so it serves one
    /// analysis run at a time; calling StartAnalysis again clears the earlier results.
    /// </summary>
    public class StopTimeAnalysis

    {

        /// <summary>
        /// One StopTimeAnalysisInfo per train ID collects every recorded stop of that train over
        /// all lines. It is emptied only at the start of StartAnalysis.
        /// </summary>
        Dictionary<string, StopTimeAnalysisInfo> analysisinfos;//<KEY=TrainID, VALUE=StopTimeAnalysisInfo>



        DiagramInfoInterface dgInfoIntfc;

        /// <summary>
        /// Supplies the siding-train lists and the IsPossibleToCross check used while gathering
        /// exchange trains.
        /// </summary>
        TempDiagramInfo.TempDiagramInfoInterface tempDgInfoIntfc;



        /// <summary>
        /// Assigned in StartAnalysis. AnalyzeThisStop asks it whether a station is on single track,
        /// so it must be set before any stop is analysed.
        /// </summary>
        AutomaticTrainInfo automatictraininfo;



        FunctionLibInterface funcLibIntfc;





        /// <summary>
        /// Station names of the line currently being analysed. AnalyzeThisTrain indexes it by
        /// station position, and StartAnalysis replaces it for each line.
        /// </summary>
        List<string> stnnames;

        /// <summary>
        /// Station dictionary for the same line, passed together with stnnames to every diagram
        /// time lookup.
        /// </summary>
        Dictionary<string, StationItem> stns;

        /// <summary>
        /// Down and up trains loaded by StartAnalysis. GetExchangeTrains searches the list opposite
        /// to a train's direction, and the Contains* scans read both, so those scans need
        /// StartAnalysis to have run first; until then the lists are null and foreach throws.
        /// </summary>
        List<TrainItem> trainsdown;

        List<TrainItem> trainsup;



        /// <summary>
        /// Only stores the two diagram interfaces and creates the time helper; no train data is
        /// read until StartAnalysis.
        /// </summary>
        public StopTimeAnalysis(DiagramInfoInterface dgInfoIntfc, TempDiagramInfo.TempDiagramInfoInterface tempDgInfoIntfc)

        {

            analysisinfos = new Dictionary<string, StopTimeAnalysisInfo>();

            this.dgInfoIntfc = dgInfoIntfc;

            this.tempDgInfoIntfc = tempDgInfoIntfc;

            funcLibIntfc = new FunctionLibInterface();

        }



        /// <summary>
        /// Visits only the stations strictly between the train's first and last station on the
        /// current line, so terminal stations never produce a result. A station is analysed only
        /// when the train has a timetable entry there that is a normal or operational stop;
        /// pass-through stations are skipped.
        /// </summary>
        private void AnalyzeThisTrain(TrainItem item)

        {

            int startstnid = item.GetStartStnID(stnnames);

            int endstnid = item.GetEndStnID(stnnames);

            for (int i = startstnid + 1; i < endstnid; i++)

            {

                bool b = item.FindThisTimeTableItem(stnnames[i]);

                if (b == false)

                    continue;



                bool binormalstop = item.IsNormalStop(stnnames[i]);

                bool boperationalstop = item.IsOperationalStop(stnnames[i]);

                if (binormalstop == false && boperationalstop == false)

                    continue;



                AnalyzeThisStop(item, i);

            }

        }

        /// <summary>
        /// Classifies one stop from the number of siding trains and, on single track, exchange
        /// trains, then calls exactly one recording method. The checks run in a fixed order, so
        /// earlier cases win. For example, two exchange trains with one siding train go to the
        /// double-exchange branch, and one exchange train with two siding trains lands in
        /// AnalyzeSingleExchange. Counts matched by no case, such as four siding trains with no
        /// exchange train, go to split/merge when the station qualifies and otherwise to the
        /// meaningless-stop case.
        /// </summary>
        private void AnalyzeThisStop(TrainItem item, int nStnID)

        {

            // Evaluated up front but consulted only after every contact case has failed, so a
            // split/merge station with contacts is recorded as a contact.
            bool bsplitmergestation = false;

            if (dgInfoIntfc.CarMgmtLib.TrnSplitMergeInfo.IsSplitMergeStation(item, stnnames[nStnID]) == true)

                bsplitmergestation = true;



            List<TrainItem> sidingtrains = GetSidingTrains(item, stnnames[nStnID]);

            // Stays empty on double track, so there only siding cases, split/merge and meaningless
            // stops can be recorded.
            List<TrainItem> exchangetrains = new List<TrainItem>();

            if (automatictraininfo.IsSingleTrack(nStnID, stnnames) == true)

                exchangetrains = GetExchangeTrains(item, stnnames[nStnID]);



            if (exchangetrains.Count == 0 && sidingtrains.Count == 2)

            {

                AnalyzeDoubleSiding(item, sidingtrains, stnnames[nStnID]);

            }

            else if (exchangetrains.Count == 1 && sidingtrains.Count == 1)

            {

                // One exchange and one siding train: look up the exchange partners of each of the
                // other two trains at this station, but only when that train itself stops here, to
                // decide whose crossing this is.
                List<TrainItem> tis1 = new List<TrainItem>();

                bool binormalstop1 = sidingtrains[0].IsNormalStop(stnnames[nStnID]);

                bool boperationalstop1 = sidingtrains[0].IsOperationalStop(stnnames[nStnID]);

                // tis1 stays empty when the siding train passes through without stopping, which
                // makes the first test below false.
                if (binormalstop1 == true || boperationalstop1 == true)

                    tis1 = GetExchangeTrains(sidingtrains[0], stnnames[nStnID]);



                List<TrainItem> tis2 = new List<TrainItem>();

                bool binormalstop2 = exchangetrains[0].IsNormalStop(stnnames[nStnID]);

                bool boperationalstop2 = exchangetrains[0].IsOperationalStop(stnnames[nStnID]);

                if (binormalstop2 == true || boperationalstop2 == true)

                    tis2 = GetExchangeTrains(exchangetrains[0], stnnames[nStnID]);



                // Recorded as a single siding when the siding train's only crossing is this same
                // exchange train, or when the exchange train's only crossing partner is this train
                // or the siding train. Otherwise both other trains are handed on as a double
                // exchange, exchange train first.
                if ((tis1.Count == 1 && tis1[0] == exchangetrains[0]) ||

                    (tis2.Count == 1 && tis2[0] == item) ||
                    (tis2.Count == 1 && tis2[0] == sidingtrains[0]))

                    AnalyzeSingleSiding(item, sidingtrains[0], stnnames[nStnID]);

                else

                {

                    List<TrainItem> exchangetrains2 = new List<TrainItem>();

                    exchangetrains2.Add(exchangetrains[0]);

                    exchangetrains2.Add(sidingtrains[0]);

                    AnalyzeDoubleExchange(item, exchangetrains2, stnnames[nStnID]);

                }

            }

            else if (exchangetrains.Count == 2)

            {

                // Two crossings are recorded as a double exchange whatever the siding count.
                AnalyzeDoubleExchange(item, exchangetrains, stnnames[nStnID]);

            }

            else if (sidingtrains.Count == 1)

            {

                // Reached with one siding train and zero, or three or more, exchange trains.
                AnalyzeSingleSiding(item, sidingtrains[0], stnnames[nStnID]);

            }

            else if (exchangetrains.Count == 1)

            {

                // Reached with one exchange train and zero, or two or more, siding trains.
                AnalyzeSingleExchange(item, exchangetrains[0], stnnames[nStnID]);

            }

            else if (sidingtrains.Count == 3)

            {

                // Reached with three siding trains and an exchange count other than one or two.
                AnalyzeTripleSiding(item, sidingtrains, stnnames[nStnID]);

            }

            else if (bsplitmergestation == true)

            {

                AnalyzeSplitMerge(item, stnnames[nStnID]);

            }

            else

            {

                // No contact and no split/merge: the stop is still recorded, but only if it is
                // long enough (see AnalyzeMeaninglessStop).
                AnalyzeMeaninglessStop(item, stnnames[nStnID]);

            }

            

        }

        /// <summary>
        /// Passes the train's direction and ID, plus the current line's stations, to the temporary
        /// diagram interface. The result therefore depends on stnnames and stns being set for the
        /// current line.
        /// </summary>
        private List<TrainItem> GetSidingTrains(TrainItem item, string stnName)

        {

            return tempDgInfoIntfc.GetSidingTrains(item.IsDown, stnName, item.ID, stnnames, stns);

        }

        /// <summary>
        /// Collects opposite-direction trains whose times at this station IsExchange matches
        /// against this train's stop. The stop window is rebuilt from the single-argument GetTime
        /// value minus the stop length. For example, a time of 10:05 with a 3-minute stop gives a
        /// window from 10:02 to 10:05.
        /// </summary>
        private List<TrainItem> GetExchangeTrains(TrainItem item, string stnName)

        {

            List<TrainItem> trainminuslist = new List<TrainItem>();

            if (item.IsDown == true)

                trainminuslist = trainsup;

            else

                trainminuslist = trainsdown;

            DateTime dpttime = item.GetTime(stnName);

            DateTime arrtime = dpttime - item.GetStopTimeSpan(stnName);



            List<TrainItem> exchangeitems = new List<TrainItem>();

            foreach (TrainItem titem in trainminuslist)

            {

                // A train never counts as its own crossing partner.
                if (titem.ID == item.ID)

                    continue;



                // Trains that the temporary diagram says cannot cross this one are dropped before
                // any time lookup.
                if (tempDgInfoIntfc.IsPossibleToCross(item, titem) == false)

                    continue;



                // Departure (true) and arrival (false) of the other train at this station, read
                // through the diagram line info using the current line's stations.
                DateTime analyzeddpttime = dgInfoIntfc.GetTimeAtThisStation(true,

                     stnName, titem, dgInfoIntfc.GetLineInfoList(), stnnames, stns);

                DateTime analyzedarrtime = dgInfoIntfc.GetTimeAtThisStation(false,

                     stnName, titem, dgInfoIntfc.GetLineInfoList(), stnnames, stns);

                // A zero-tick DateTime from GetTimeAtThisStation marks a train with no time at
                // this station, so that train is skipped rather than compared.
                if (analyzeddpttime == new DateTime(0))

                    continue;

                if (analyzedarrtime == new DateTime(0))

                    continue;



                if (this.IsExchange(dpttime, arrtime, analyzeddpttime, analyzedarrtime) == true)

                    exchangeitems.Add(titem);

            }



            return exchangeitems;

        }

        /// <summary>
        /// Records a double siding. The before span runs from this train's arrival to the later of
        /// the two siding arrivals; the after span runs from the earlier of their departures to
        /// this train's departure. Example: arrive 10:00, depart 10:06, siding arrivals 10:02 and
        /// 10:03, siding departures 10:02:30 and 10:03:30 give before 3:00 and after 3:30.
        /// </summary>
        private void AnalyzeDoubleSiding(TrainItem item, List<TrainItem> sidingtrains, string stnName)

        {

            DateTime arrtime = item.GetTime(false, stnName);

            DateTime dpttime = item.GetTime(true, stnName);

            TimeSpan stoptimespan = funcLibIntfc.SubtractTimes(dpttime, arrtime);



            DateTime time1 = dgInfoIntfc.GetTimeAtThisStation(false, stnName, sidingtrains[0],

                    dgInfoIntfc.GetLineInfoList(), stnnames, stns);

            DateTime time2 = dgInfoIntfc.GetTimeAtThisStation(false, stnName, sidingtrains[1],

                    dgInfoIntfc.GetLineInfoList(), stnnames, stns);

            TimeSpan beforetimespan = new TimeSpan();

            // If either siding train lacks an arrival here, the before span stays zero; the
            // departure block below follows the same rule for the after span.
            if (time1 != new DateTime(0) && time2 != new DateTime(0))

            {

                // A true result means time1 is the later arrival, so time1 is measured against
                // this train's arrival.
                if (funcLibIntfc.CompareTimes(time1, time2, false) == true)//time1 > time2

                    beforetimespan = funcLibIntfc.SubtractTimes(time1, arrtime);

                else

                    beforetimespan = funcLibIntfc.SubtractTimes(time2, arrtime);

            }



            time1 = dgInfoIntfc.GetTimeAtThisStation(true, stnName, sidingtrains[0],

                dgInfoIntfc.GetLineInfoList(), stnnames, stns);

            time2 = dgInfoIntfc.GetTimeAtThisStation(true, stnName, sidingtrains[1],

                dgInfoIntfc.GetLineInfoList(), stnnames, stns);

            TimeSpan aftertimespan = new TimeSpan();

            if (time1 != new DateTime(0) && time2 != new DateTime(0))

            {

                if (funcLibIntfc.CompareTimes(time1, time2, false) == true)//time1 > time2

                    aftertimespan = funcLibIntfc.SubtractTimes(dpttime, time2);

                else
                    aftertimespan = funcLibIntfc.SubtractTimes(dpttime, time1);

            }



            // Appends to the train's existing entry or creates one; every recording method ends
            // this way, so one train can hold results of several contact types.
            if (analysisinfos.ContainsKey(item.ID) == true)

                analysisinfos[item.ID].AddResult(TrainContactType.DoubleSidingContact, stnName,

                    stoptimespan, beforetimespan, aftertimespan);

            else

            {

                StopTimeAnalysisInfo sti = new StopTimeAnalysisInfo();

                sti.AddResult(TrainContactType.DoubleSidingContact, stnName,

                    stoptimespan, beforetimespan, aftertimespan);

                analysisinfos.Add(item.ID, sti);

            }

        }

        /// <summary>
        /// Both spans come from the two crossing trains' arrival times, which are used as returned
        /// without a zero-time test. The before span runs from this train's arrival to the later
        /// crossing arrival; the after span runs from the earlier crossing arrival to this train's
        /// departure. Example: arrive 10:00, depart 10:05, crossing arrivals 10:01 and 10:03 give
        /// before 3:00 and after 4:00.
        /// </summary>
        private void AnalyzeDoubleExchange(TrainItem item, List<TrainItem> exchangetrains, string stnName)

        {

            DateTime arrtime = item.GetTime(false, stnName);

            DateTime dpttime = item.GetTime(true, stnName);

            TimeSpan stoptimespan =funcLibIntfc.SubtractTimes(dpttime, arrtime);



            DateTime time1 = dgInfoIntfc.GetTimeAtThisStation(false, stnName, exchangetrains[0],

                    dgInfoIntfc.GetLineInfoList(), stnnames, stns);

            DateTime time2 = dgInfoIntfc.GetTimeAtThisStation(false, stnName, exchangetrains[1],

                    dgInfoIntfc.GetLineInfoList(), stnnames, stns);

            TimeSpan beforetimespan = new TimeSpan();

            TimeSpan aftertimespan = new TimeSpan();



            // When the arrivals are equal the else branch is taken, so exchangetrains[1] supplies
            // the before span.
            if (funcLibIntfc.CompareTimes(time1, time2, false) == true)//time1 > time2
            {

                beforetimespan = funcLibIntfc.SubtractTimes(time1, arrtime);

                aftertimespan = funcLibIntfc.SubtractTimes(dpttime, time2);

            }

            else
            {

                beforetimespan = funcLibIntfc.SubtractTimes(time2, arrtime);

                aftertimespan = funcLibIntfc.SubtractTimes(dpttime, time1);

            }

            

            if (analysisinfos.ContainsKey(item.ID) == true)

                analysisinfos[item.ID].AddResult(TrainContactType.DoubleExchangeContact, stnName,

                    stoptimespan, beforetimespan, aftertimespan);

            else

            {

                StopTimeAnalysisInfo sti = new StopTimeAnalysisInfo();

                sti.AddResult(TrainContactType.DoubleExchangeContact, stnName,

                    stoptimespan, beforetimespan, aftertimespan);

                analysisinfos.Add(item.ID, sti);

            }

        }

        /// <summary>
        /// The before span is the siding train's arrival minus this train's arrival; the after span
        /// is this train's departure minus the siding train's departure. Example: arrive 10:00,
        /// depart 10:04, siding train in at 10:01 and out at 10:02 gives 1:00 and 2:00.
        /// </summary>
        private void AnalyzeSingleSiding(TrainItem item, TrainItem sidingtrain, string stnName)

        {

            DateTime arrtime = item.GetTime(false, stnName);

            DateTime dpttime = item.GetTime(true, stnName);

            TimeSpan stoptimespan = funcLibIntfc.SubtractTimes(dpttime, arrtime);



            TimeSpan beforetimespan = funcLibIntfc.SubtractTimes(dgInfoIntfc.GetTimeAtThisStation(false, stnName, sidingtrain,

                dgInfoIntfc.GetLineInfoList(), stnnames, stns), arrtime);

            TimeSpan aftertimespan = funcLibIntfc.SubtractTimes(dpttime,
                            dgInfoIntfc.GetTimeAtThisStation(true, stnName, sidingtrain,

                dgInfoIntfc.GetLineInfoList(), stnnames, stns));



            if (analysisinfos.ContainsKey(item.ID) == true)

                analysisinfos[item.ID].AddResult(TrainContactType.SidingContact, stnName,

                    stoptimespan, beforetimespan, aftertimespan);

            else

            {

                StopTimeAnalysisInfo sti = new StopTimeAnalysisInfo();

                sti.AddResult(TrainContactType.SidingContact, stnName,

                    stoptimespan, beforetimespan, aftertimespan);

                analysisinfos.Add(item.ID, sti);

            }

        }

        /// <summary>
        /// Same span formulas as the single siding, applied to the one crossing train that
        /// GetExchangeTrains matched to this stop window; the result is filed under
        /// ExchangeContact.
        /// </summary>
        private void AnalyzeSingleExchange(TrainItem item, TrainItem exchangetrain, string stnName)

        {

            DateTime arrtime = item.GetTime(false, stnName);

            DateTime dpttime = item.GetTime(true, stnName);

            TimeSpan stoptimespan = funcLibIntfc.SubtractTimes(dpttime, arrtime);



            TimeSpan beforetimespan = funcLibIntfc.SubtractTimes(dgInfoIntfc.GetTimeAtThisStation(false, stnName, exchangetrain,

                dgInfoIntfc.GetLineInfoList(), stnnames, stns), arrtime);

            TimeSpan aftertimespan = funcLibIntfc.SubtractTimes(dpttime,
                            dgInfoIntfc.GetTimeAtThisStation(true, stnName, exchangetrain,

                dgInfoIntfc.GetLineInfoList(), stnnames, stns));



            if (analysisinfos.ContainsKey(item.ID) == true)

                analysisinfos[item.ID].AddResult(TrainContactType.ExchangeContact, stnName,

                    stoptimespan, beforetimespan, aftertimespan);

            else

            {

                StopTimeAnalysisInfo sti = new StopTimeAnalysisInfo();

                sti.AddResult(TrainContactType.ExchangeContact, stnName,

                    stoptimespan, beforetimespan, aftertimespan);

                analysisinfos.Add(item.ID, sti);

            }

        }

        /// <summary>
        /// Unlike the double siding, the before span uses the arrival that GetEarliestTime picks
        /// from the three siding trains. The after span uses the departure that GetLatestTime
        /// picks. No zero-time filtering is done before those picks.
        /// </summary>
        private void AnalyzeTripleSiding(TrainItem item, List<TrainItem> sidingtrains, string stnName)

        {

            DateTime arrtime = item.GetTime(false, stnName);

            DateTime dpttime = item.GetTime(true, stnName);

            TimeSpan stoptimespan = funcLibIntfc.SubtractTimes(dpttime, arrtime);



            DateTime time1 = dgInfoIntfc.GetTimeAtThisStation(false, stnName, sidingtrains[0],

                    dgInfoIntfc.GetLineInfoList(), stnnames, stns);

            DateTime time2 = dgInfoIntfc.GetTimeAtThisStation(false, stnName, sidingtrains[1],

                    dgInfoIntfc.GetLineInfoList(), stnnames, stns);

            DateTime time3 = dgInfoIntfc.GetTimeAtThisStation(false, stnName, sidingtrains[2],

                    dgInfoIntfc.GetLineInfoList(), stnnames, stns);

            DateTime dpttime2 = funcLibIntfc.GetEarliestTime(time1, time2, time3);
            TimeSpan beforetimespan = funcLibIntfc.SubtractTimes(dpttime2, arrtime);



            time1 = dgInfoIntfc.GetTimeAtThisStation(true, stnName, sidingtrains[0],

                dgInfoIntfc.GetLineInfoList(), stnnames, stns);

            time2 = dgInfoIntfc.GetTimeAtThisStation(true, stnName, sidingtrains[1],

                dgInfoIntfc.GetLineInfoList(), stnnames, stns);

            time3 = dgInfoIntfc.GetTimeAtThisStation(true, stnName, sidingtrains[2],

                dgInfoIntfc.GetLineInfoList(), stnnames, stns);

            DateTime arrtime2 = funcLibIntfc.GetLatestTime(time1, time2, time3);
            TimeSpan aftertimespan = funcLibIntfc.SubtractTimes(dpttime,arrtime2);

            

            if (analysisinfos.ContainsKey(item.ID) == true)

                analysisinfos[item.ID].AddResult(TrainContactType.TripleSidingContact, stnName,

                    stoptimespan, beforetimespan, aftertimespan);

            else

            {

                StopTimeAnalysisInfo sti = new StopTimeAnalysisInfo();

                sti.AddResult(TrainContactType.TripleSidingContact, stnName,

                    stoptimespan, beforetimespan, aftertimespan);

                analysisinfos.Add(item.ID, sti);

            }

        }

        /// <summary>
        /// Only the stop length is judged for split/merge stops; the before and after spans are
        /// stored as zero.
        /// </summary>
        private void AnalyzeSplitMerge(TrainItem item, string stnName)

        {

            TimeSpan stoptime = item.GetStopTimeSpan(stnName);



            if (analysisinfos.ContainsKey(item.ID) == true)

                analysisinfos[item.ID].AddResult(TrainContactType.SplitMergeStop, stnName,

                   stoptime, new TimeSpan(0), new TimeSpan(0));

            else

            {

                StopTimeAnalysisInfo sti = new StopTimeAnalysisInfo();

                sti.AddResult(TrainContactType.SplitMergeStop, stnName,

                   stoptime, new TimeSpan(0), new TimeSpan(0));

                analysisinfos.Add(item.ID, sti);

            }

        }

        /// <summary>
        /// Stops of one minute or less are dropped. A train whose only candidate stops are that
        /// short gets no entry, and the getters then return their defaults for it.
        /// </summary>
        private void AnalyzeMeaninglessStop(TrainItem item, string stnName)

        {

            TimeSpan stoptime = item.GetStopTimeSpan(stnName);

            

            if (stoptime <= new TimeSpan(0, 1, 0)) return;



            if (analysisinfos.ContainsKey(item.ID) == true)

                analysisinfos[item.ID].AddResult(TrainContactType.MeaninglessStop, stnName,

                   stoptime, new TimeSpan(0), new TimeSpan(0));

            else

            {

                StopTimeAnalysisInfo sti = new StopTimeAnalysisInfo();

                sti.AddResult(TrainContactType.MeaninglessStop, stnName,

                   stoptime, new TimeSpan(0), new TimeSpan(0));

                analysisinfos.Add(item.ID, sti);

            }

        }



        /// <summary>
        /// When either pair of times is in the order the first test checks, every time within the
        /// first two hours of the fixed default date is moved one day later, so that 00:30 on that
        /// date sorts after 23:50 on it. The method then returns whether the other train arrives
        /// after this train's arrival and departs before this train's departure.
        /// </summary>
        private bool IsSiding(DateTime dpttime, DateTime arrtime, DateTime analyzeddpttime, DateTime analyzedarrtime)

        {

            DateTime date = new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY);

            TimeSpan day = new TimeSpan(1, 0, 0, 0);

            TimeSpan hour = new TimeSpan(2, 0, 0);



            if (arrtime < dpttime || analyzedarrtime < analyzeddpttime)

            {

                if (dpttime >= date && dpttime < date + hour)

                    dpttime += day;



                if (arrtime >= date && arrtime < date + hour)

                    arrtime += day;



                if (analyzeddpttime >= date && analyzeddpttime < date + hour)

                    analyzeddpttime += day;



                if (analyzedarrtime >= date && analyzedarrtime < date + hour)

                    analyzedarrtime += day;

            }



            return arrtime < analyzedarrtime && analyzeddpttime < dpttime;

        }

        /// <summary>
        /// Chains two CompareTimes calls, each with the flag set to true. The first compares this
        /// train's arrival with the other train's arrival; the second compares the other train's
        /// arrival with this train's departure. Both must hold.
        /// </summary>
        private bool IsExchange(DateTime dpttime, DateTime arrtime, DateTime analyzeddpttime, DateTime analyzedarrtime)

        {

            return funcLibIntfc.CompareTimes(arrtime, analyzedarrtime, true) &&

                funcLibIntfc.CompareTimes(analyzedarrtime, dpttime, true);

        }



        /// <summary>
        /// Results are cleared first, then each line is processed in turn. stnnames and stns are
        /// reassigned before any train on that line is analysed, because every helper reads them.
        /// Only passenger trains are analysed, down before up. Results for a train ID accumulate
        /// across lines because the dictionary is not cleared between them.
        /// </summary>
        public void StartAnalysis(AutomaticTrainInfo automatictraininfo)

        {

            analysisinfos.Clear();

            trainsdown = dgInfoIntfc.GetTrainInfo().GetTrains(true);

            trainsup = dgInfoIntfc.GetTrainInfo().GetTrains(false);

            this.automatictraininfo = automatictraininfo;



            for (int i = 0; i < dgInfoIntfc.GetLineCount(); i++)

            {

                this.stnnames = dgInfoIntfc.GetStationNamesForThisLineID(i);

                this.stns = dgInfoIntfc.GetStationsDicForThisLineID(i);



                foreach (TrainItem item in trainsdown)

                {

                    if (item.TrptType != TransportationType.PassengerType)

                        continue;



                    this.AnalyzeThisTrain(item);

                }



                foreach (TrainItem item in trainsup)

                {

                    if (item.TrptType != TransportationType.PassengerType)

                        continue;



                    this.AnalyzeThisTrain(item);

                }

            }



        }





        /// <summary>
        /// Returns null, not an empty list, for a train with no results; the Contains* scans test
        /// for that.
        /// </summary>
        public List<string> GetStationNames(string ID, TrainContactType trncontacttype)

        {

            if (analysisinfos.ContainsKey(ID) == true)

                return analysisinfos[ID].GetStationNames(trncontacttype);



            return null;

        }

        /// <summary>
        /// Zero for a train ID with no results.
        /// </summary>
        public int GetTotalResultCount(string ID)

        {

            if (analysisinfos.ContainsKey(ID) == true)

                return analysisinfos[ID].GetTotalResultCount();



            return 0;

        }

        /// <summary>
        /// A train ID with no results gives a zero span; lookup by station is left to the train's
        /// StopTimeAnalysisInfo.
        /// </summary>
        public TimeSpan GetStopTime(string ID, string stnName)

        {

            if (analysisinfos.ContainsKey(ID) == true)

                return analysisinfos[ID].GetStopTime(stnName);



            return new TimeSpan(0);

        }

        /// <summary>
        /// Zero for unknown IDs, which is also the value split/merge and meaningless stops store,
        /// so a zero does not by itself show whether the train was recorded.
        /// </summary>
        public TimeSpan GetBeforeTimeSpan(string ID, string stnName)

        {

            if (analysisinfos.ContainsKey(ID) == true)

                return analysisinfos[ID].GetBeforeTimeSpan(stnName);



            return new TimeSpan(0);

        }

        public TimeSpan GetAfterTimeSpan(string ID, string stnName)

        {

            if (analysisinfos.ContainsKey(ID) == true)

                return analysisinfos[ID].GetAfterTimeSpan(stnName);



            return new TimeSpan(0);

        }

        /// <summary>
        /// Lists every train ID with at least one result of the given type, in the dictionary's
        /// enumeration order.
        /// </summary>
        public List<string> GetTrainIDsForThisContactType(TrainContactType trncontacttype)

        {

            List<string> TrainID = new List<string>();

            foreach (string ID in analysisinfos.Keys)

            {

                if (analysisinfos[ID].GetResultCountForThisContactType(trncontacttype) >= 1)

                    TrainID.Add(ID);

            }

            return TrainID;

        }



        /// <summary>
        /// Maps a before span to a score through a stepped table. Each branch tests ascending
        /// thresholds with strict less-than and returns at the first match, so a span exactly on a
        /// boundary belongs to the next band. Siding and exchange types rise to 1.0 and fall away
        /// again; any other contact type scores 1.0.
        /// </summary>
        public float GetScoreOfBeforeTimeSpan(TimeSpan beforetimespan, bool bisurban,

            TrainContactType trncontacttype)

        {

            if (trncontacttype == TrainContactType.SidingContact ||

                trncontacttype == TrainContactType.DoubleSidingContact ||

                trncontacttype == TrainContactType.TripleSidingContact)

            {

                if (bisurban == true)

                {

                    // Urban siding scores 1.0 from 60 s to under 90 s. For example, 45 s falls in
                    // the 45–50 s band and scores 0.6. Under 40 s, or 6 minutes and over, scores
                    // 0.0.
                    if (beforetimespan < new TimeSpan(0, 0, 40)) return 0.0F;

                    else if (beforetimespan < new TimeSpan(0, 0, 42)) return 0.2F;

                    else if (beforetimespan < new TimeSpan(0, 0, 45)) return 0.4F;

                    else if (beforetimespan < new TimeSpan(0, 0, 50)) return 0.6F;

                    else if (beforetimespan < new TimeSpan(0, 0, 55)) return 0.8F;

                    else if (beforetimespan < new TimeSpan(0, 1, 0)) return 0.9F;

                    else if (beforetimespan < new TimeSpan(0, 1, 30)) return 1.0F;

                    else if (beforetimespan < new TimeSpan(0, 2, 0)) return 0.9F;

                    else if (beforetimespan < new TimeSpan(0, 2, 15)) return 0.8F;

                    else if (beforetimespan < new TimeSpan(0, 2, 30)) return 0.7F;

                    else if (beforetimespan < new TimeSpan(0, 3, 0)) return 0.6F;

                    else if (beforetimespan < new TimeSpan(0, 3, 30)) return 0.5F;

                    else if (beforetimespan < new TimeSpan(0, 4, 0)) return 0.4F;

                    else if (beforetimespan < new TimeSpan(0, 4, 30)) return 0.3F;

                    else if (beforetimespan < new TimeSpan(0, 5, 0)) return 0.2F;

                    else if (beforetimespan < new TimeSpan(0, 6, 0)) return 0.1F;

                    else return 0.0F;

                }

                else if (bisurban == false)

                {

                    // Non-urban siding peaks from 2:00 to under 2:30. Under 1:45, or from 9:00 up,
                    // scores 0.0.
                    if (beforetimespan < new TimeSpan(0, 1, 45)) return 0.0F;

                    else if (beforetimespan < new TimeSpan(0, 1, 50)) return 0.2F;

                    else if (beforetimespan < new TimeSpan(0, 1, 52)) return 0.4F;

                    else if (beforetimespan < new TimeSpan(0, 1, 55)) return 0.6F;

                    else if (beforetimespan < new TimeSpan(0, 2, 0)) return 0.8F;

                    else if (beforetimespan < new TimeSpan(0, 2, 30)) return 1.0F;

                    else if (beforetimespan < new TimeSpan(0, 2, 45)) return 0.9F;

                    else if (beforetimespan < new TimeSpan(0, 3, 0)) return 0.8F;

                    else if (beforetimespan < new TimeSpan(0, 3, 30)) return 0.7F;

                    else if (beforetimespan < new TimeSpan(0, 4, 0)) return 0.6F;

                    else if (beforetimespan < new TimeSpan(0, 5, 0)) return 0.5F;

                    else if (beforetimespan < new TimeSpan(0, 6, 0)) return 0.4F;

                    else if (beforetimespan < new TimeSpan(0, 7, 0)) return 0.3F;

                    else if (beforetimespan < new TimeSpan(0, 8, 0)) return 0.2F;

                    else if (beforetimespan < new TimeSpan(0, 9, 0)) return 0.1F;

                    else return 0.0F;

                }

            }

            else if (trncontacttype == TrainContactType.ExchangeContact ||

                trncontacttype == TrainContactType.DoubleExchangeContact)

            {

                    // Exchange types: a negative span scores 0.0 and the best band is 30 s to
                    // under 60 s. For example, 2:30 falls in the 2:00–3:00 band and scores 0.7.
                    if (beforetimespan < new TimeSpan(0)) return 0.0F;
                    else if (beforetimespan < new TimeSpan(0, 0, 15)) return 0.5F;
                    else if (beforetimespan < new TimeSpan(0, 0, 30)) return 0.7F;
                    else if (beforetimespan < new TimeSpan(0, 1, 0)) return 1.0F;
                    else if (beforetimespan < new TimeSpan(0, 1, 30)) return 0.9F;
                    else if (beforetimespan < new TimeSpan(0, 2, 0)) return 0.8F;
                    else if (beforetimespan < new TimeSpan(0, 3, 0)) return 0.7F;
                    else if (beforetimespan < new TimeSpan(0, 4, 0)) return 0.6F;
                    else if (beforetimespan < new TimeSpan(0, 5, 0)) return 0.5F;
                    else if (beforetimespan < new TimeSpan(0, 6, 0)) return 0.4F;
                    else if (beforetimespan < new TimeSpan(0, 7, 0)) return 0.3F;
                    else if (beforetimespan < new TimeSpan(0, 8, 0)) return 0.2F;
                    else if (beforetimespan < new TimeSpan(0, 9, 0)) return 0.1F;
                    else return 0.0F;

            }

            // Reached for contact types outside both groups, such as SplitMergeStop or
            // MeaninglessStop, whose before span is always stored as zero.
            return 1.0F;

        }

        /// <summary>
        /// Same stepped, first-match form as the before score, with its own thresholds; contact
        /// types outside the siding and exchange groups again score 1.0.
        /// </summary>
        public float GetScoreOfAfterTimeSpan(TimeSpan aftertimespan, bool bisurban,

            TrainContactType trncontacttype)

        {

            if (trncontacttype == TrainContactType.SidingContact ||

                trncontacttype == TrainContactType.DoubleSidingContact ||

                trncontacttype == TrainContactType.TripleSidingContact)

            {

                if (bisurban == true)

                {

                    // Urban siding peaks from 60 s to under 90 s. Under 40 s, or 3:45 and over,
                    // scores 0.0.
                    if (aftertimespan < new TimeSpan(0, 0, 40)) return 0.0F;

                    else if (aftertimespan < new TimeSpan(0, 0, 45)) return 0.2F;

                    else if (aftertimespan < new TimeSpan(0, 0, 50)) return 0.4F;

                    else if (aftertimespan < new TimeSpan(0, 0, 55)) return 0.6F;

                    else if (aftertimespan < new TimeSpan(0, 1, 0)) return 0.8F;

                    else if (aftertimespan < new TimeSpan(0, 1, 30)) return 1.0F;

                    else if (aftertimespan < new TimeSpan(0, 1, 45)) return 0.9F;

                    else if (aftertimespan < new TimeSpan(0, 2, 0)) return 0.8F;

                    else if (aftertimespan < new TimeSpan(0, 2, 15)) return 0.7F;

                    else if (aftertimespan < new TimeSpan(0, 2, 30)) return 0.6F;

                    else if (aftertimespan < new TimeSpan(0, 2, 45)) return 0.5F;

                    else if (aftertimespan < new TimeSpan(0, 3, 0)) return 0.4F;

                    else if (aftertimespan < new TimeSpan(0, 3, 15)) return 0.3F;

                    else if (aftertimespan < new TimeSpan(0, 3, 30)) return 0.2F;

                    else if (aftertimespan < new TimeSpan(0, 3, 45)) return 0.1F;

                    else return 0.0F;

                }

                else if (bisurban == false)

                {

                    // Non-urban siding climbs in steps of two or three seconds from 1:15 to a 1.0
                    // band of 1:45 to under 2:00. For example, 1:26 lands in the 1:25–1:27 band
                    // and scores 0.5. From 13:00 up the score is 0.0.
                    if (aftertimespan < new TimeSpan(0, 1, 15)) return 0.0F;

                    else if (aftertimespan < new TimeSpan(0, 1, 18)) return 0.1F;

                    else if (aftertimespan < new TimeSpan(0, 1, 20)) return 0.2F;

                    else if (aftertimespan < new TimeSpan(0, 1, 22)) return 0.3F;

                    else if (aftertimespan < new TimeSpan(0, 1, 25)) return 0.4F;

                    else if (aftertimespan < new TimeSpan(0, 1, 27)) return 0.5F;

                    else if (aftertimespan < new TimeSpan(0, 1, 30)) return 0.6F;

                    else if (aftertimespan < new TimeSpan(0, 1, 35)) return 0.7F;

                    else if (aftertimespan < new TimeSpan(0, 1, 40)) return 0.8F;

                    else if (aftertimespan < new TimeSpan(0, 1, 45)) return 0.9F;

                    else if (aftertimespan < new TimeSpan(0, 2, 0)) return 1.0F;

                    else if (aftertimespan < new TimeSpan(0, 2, 30)) return 0.9F;

                    else if (aftertimespan < new TimeSpan(0, 3, 0)) return 0.8F;

                    else if (aftertimespan < new TimeSpan(0, 3, 30)) return 0.7F;

                    else if (aftertimespan < new TimeSpan(0, 4, 0)) return 0.6F;

                    else if (aftertimespan < new TimeSpan(0, 5, 0)) return 0.5F;

                    else if (aftertimespan < new TimeSpan(0, 7, 0)) return 0.4F;

                    else if (aftertimespan < new TimeSpan(0, 9, 0)) return 0.3F;

                    else if (aftertimespan < new TimeSpan(0, 11, 0)) return 0.2F;

                    else if (aftertimespan < new TimeSpan(0, 13, 0)) return 0.1F;

                    else return 0.0F;
                }

            }

            else if (trncontacttype == TrainContactType.ExchangeContact ||

                trncontacttype == TrainContactType.DoubleExchangeContact)

            {

                    // Exchange: any span from zero to under 60 s scores 1.0; the score then falls
                    // and reaches 0.0 at 7 minutes. Negative spans also score 0.0.
                    if (aftertimespan < new TimeSpan(0)) return 0.0F;

                    else if (aftertimespan < new TimeSpan(0, 1, 0)) return 1.0F;

                    else if (aftertimespan < new TimeSpan(0, 1, 10)) return 0.9F;

                    else if (aftertimespan < new TimeSpan(0, 1, 20)) return 0.8F;

                    else if (aftertimespan < new TimeSpan(0, 1, 30)) return 0.7F;

                    else if (aftertimespan < new TimeSpan(0, 2, 0)) return 0.6F;

                    else if (aftertimespan < new TimeSpan(0, 3, 0)) return 0.5F;

                    else if (aftertimespan < new TimeSpan(0, 4, 0)) return 0.4F;

                    else if (aftertimespan < new TimeSpan(0, 5, 0)) return 0.3F;

                    else if (aftertimespan < new TimeSpan(0, 6, 0)) return 0.2F;

                    else if (aftertimespan < new TimeSpan(0, 7, 0)) return 0.1F;

                    else return 0.0F;

            }

            return 1.0F;

        }

        /// <summary>
        /// Scores only split/merge and meaningless stops; every other contact type scores 0.0,
        /// unlike the two span scores, which default to 1.0. Some bands here use
        /// less-than-or-equal, so an exact boundary such as 2:00 stays in the lower band.
        /// </summary>
        public float GetScoreOfStopTime(TimeSpan stoptime, bool bisurban, TrainContactType trncontacttype)

        {

            if (trncontacttype == TrainContactType.SplitMergeStop)

            {

                if (bisurban == true)

                {

                    // Urban split/merge: 30 s or less scores 0.0, and over 30 s up to 2:00
                    // inclusive scores 1.0. The score then drops 0.2 for every two minutes and
                    // reaches 0.0 at 10:00.
                    if (stoptime <= new TimeSpan(0, 0, 30)) return 0.0F;

                    else if (stoptime <= new TimeSpan(0, 2, 0)) return 1.0F;

                    else if (stoptime < new TimeSpan(0, 4, 0)) return 0.8F;

                    else if (stoptime < new TimeSpan(0, 6, 0)) return 0.6F;

                    else if (stoptime < new TimeSpan(0, 8, 0)) return 0.4F;

                    else if (stoptime < new TimeSpan(0, 10, 0)) return 0.2F;

                    else return 0.0F;

                }

                else if (bisurban == false)

                {

                    // Non-urban bands after 2:00 are three minutes wide, so 0.0 is reached at
                    // 14:00.
                    if (stoptime <= new TimeSpan(0, 0, 30)) return 0.0F;

                    else if (stoptime <= new TimeSpan(0, 2, 0)) return 1.0F;

                    else if (stoptime < new TimeSpan(0, 5, 0)) return 0.8F;

                    else if (stoptime < new TimeSpan(0, 8, 0)) return 0.6F;

                    else if (stoptime < new TimeSpan(0, 11, 0)) return 0.4F;

                    else if (stoptime < new TimeSpan(0, 14, 0)) return 0.2F;

                    else return 0.0F;

                }

            }

            if (trncontacttype == TrainContactType.MeaninglessStop)

            {

                // Meaningless stops lose 0.1 per started minute past one minute; for example, 3:20
                // scores 0.7. AnalyzeMeaninglessStop only records stops longer than a minute, so
                // recorded results never reach the 1.0 band.
                if (stoptime <= new TimeSpan(0, 1, 0)) return 1.0F;

                else if (stoptime < new TimeSpan(0, 2, 0)) return 0.9F;

                else if (stoptime < new TimeSpan(0, 3, 0)) return 0.8F;

                else if (stoptime < new TimeSpan(0, 4, 0)) return 0.7F;

                else if (stoptime < new TimeSpan(0, 5, 0)) return 0.6F;

                else if (stoptime < new TimeSpan(0, 6, 0)) return 0.5F;

                else if (stoptime < new TimeSpan(0, 7, 0)) return 0.4F;

                else if (stoptime < new TimeSpan(0, 8, 0)) return 0.3F;

                else if (stoptime < new TimeSpan(0, 9, 0)) return 0.2F;

                else if (stoptime < new TimeSpan(0, 10, 0)) return 0.1F;

                else return 0.0F;

            }

            return 0.0F;

        }



        /// <summary>
        /// Returns true at the first exchange stop whose after span scores 0.0, meaning a negative
        /// span or one of 7 minutes or more. Down trains are checked before up trains. For
        /// non-exchange types the inner test never passes and the result is false.
        /// </summary>
        public bool ContainsLongAfterExchangeTime(bool bisurban, TrainContactType trncttype)

        {

            bool b = false;

            foreach (TrainItem item in trainsdown)

            {

                // The train lists hold every train, not only passenger trains, but only recorded
                // trains have entries; for the others GetStationNames returns null and they are
                // skipped.
                List<string> stnnames = GetStationNames(item.ID, trncttype);

                if (stnnames != null)

                {

                    foreach (string stnname in stnnames)

                    {

                        if (trncttype == TrainContactType.ExchangeContact ||

                            trncttype == TrainContactType.DoubleExchangeContact)

                        {

                            TimeSpan aftertimespan = GetAfterTimeSpan(item.ID, stnname);

                            if (GetScoreOfAfterTimeSpan(aftertimespan, bisurban, trncttype) == 0)

                            {

                                b = true;

                                return b;

                            }

                        }

                    }

                }

            }

            // Up trains are checked only after every down train has passed.
            foreach (TrainItem item in trainsup)

            {

                List<string> stnnames = GetStationNames(item.ID, trncttype);

                if (stnnames != null)

                {

                    foreach (string stnname in stnnames)

                    {

                        if (trncttype == TrainContactType.ExchangeContact ||

                            trncttype == TrainContactType.DoubleExchangeContact)

                        {

                            TimeSpan aftertimespan = GetAfterTimeSpan(item.ID, stnname);

                            if (GetScoreOfAfterTimeSpan(aftertimespan, bisurban, trncttype) == 0)

                            {

                                b = true;

                                return b;

                            }

                        }

                    }

                }

            }

            return b;

        }

        /// <summary>
        /// The same two-list scan, for siding types, using the before span. A zero score comes from
        /// a span at either end of the table, for example under 40 s or 6 minutes and over on urban
        /// lines. Non-siding types make every station continue, so the result is false.
        /// </summary>
        public bool ContainsLongBeforeSidingTime(bool bisurban, TrainContactType trncttype)

        {

            bool b = false;

            foreach (TrainItem item in trainsdown)

            {

                List<string> stnnames = GetStationNames(item.ID, trncttype);

                if (stnnames != null)

                {

                    foreach (string stnname in stnnames)

                    {

                        if (trncttype != TrainContactType.SidingContact &&

                            trncttype != TrainContactType.DoubleSidingContact &&

                            trncttype != TrainContactType.TripleSidingContact)

                            continue;



                        TimeSpan beforetimespan = GetBeforeTimeSpan(item.ID, stnname);

                        if (GetScoreOfBeforeTimeSpan(beforetimespan, bisurban, trncttype) == 0)

                        {

                            b = true;

                            return b;

                        }

                    }

                }
            }

            foreach (TrainItem item in trainsup)

            {

                List<string> stnnames = GetStationNames(item.ID, trncttype);

                if (stnnames != null)

                {

                    foreach (string stnname in stnnames)

                    {

                        if (trncttype != TrainContactType.SidingContact &&

                            trncttype != TrainContactType.DoubleSidingContact &&

                            trncttype != TrainContactType.TripleSidingContact)

                            continue;



                        TimeSpan beforetimespan = GetBeforeTimeSpan(item.ID, stnname);

                        if (GetScoreOfBeforeTimeSpan(beforetimespan, bisurban, trncttype) == 0)

                        {

                            b = true;

                            return b;

                        }

                    }

                }
            }

            return b;

        }

        /// <summary>
        /// Flags the first split/merge stop, down trains before up, whose stop time scores 0.0. On
        /// urban lines that is 30 s or less, or 10 minutes or more.
        /// </summary>
        public bool ContainsIncorrectSplitMergeStop(bool bisurban)

        {

            bool b = false;

            foreach (TrainItem item in trainsdown)

            {

                List<string> stnnames = GetStationNames(item.ID, TrainContactType.SplitMergeStop);

                if (stnnames != null)

                {

                    foreach (string stnname in stnnames)

                    {

                        TimeSpan stoptime = GetStopTime(item.ID, stnname);

                        if (GetScoreOfStopTime(stoptime, bisurban, TrainContactType.SplitMergeStop) == 0)

                        {

                            b = true;

                            return b;

                        }

                    }

                }

            }

            foreach (TrainItem item in trainsup)

            {

                List<string> stnnames = GetStationNames(item.ID, TrainContactType.SplitMergeStop);

                if (stnnames != null)

                {

                    foreach (string stnname in stnnames)

                    {

                        TimeSpan stoptime = GetStopTime(item.ID, stnname);

                        if (GetScoreOfStopTime(stoptime, bisurban, TrainContactType.SplitMergeStop) == 0)

                        {

                            b = true;

                            return b;

                        }

                    }

                }

            }

            return b;

        }

    }

}
