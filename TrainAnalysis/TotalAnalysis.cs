/*
 * Computes an overall score for a train diagram by running five analyses and combining their
 * results. StartAnalysis runs them in a fixed order: train crossing, rush hour (urban or rural),
 * special train types, transfers between every station pair, and stop times. After each stage it
 * copies or sums that analyzer's per-item scores into this object's fields. GetFinalScore later
 * turns those fields into weighted, truncated integer parts and adds them up. The many getters and
 * Contains checks read the same fields and analyzers, so each is meaningful only after a run has
 * reached its stage. A crossing score of exactly zero ends the run early and makes the final score
 * 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using DiagramInfo;
using FunctionLib;
using MultiLanguage;
using TempDiagramInfo;

namespace TrainAnalysis
{
    /// <summary>
	/// 総合評価を行うクラスです。希望の条件のダイヤグラムになっているか
	/// 全ての評価項目について評価し、点数の平均値から評価点を求めます。
	/// </summary>	
    public class TotalAnalysis
    {

        /// <summary>
        /// Diagram data shared by every analyzer this class builds; station names, train lists,
        /// line info and train type settings all come from it.
        /// </summary>
        private DiagramInfoInterface dgInfoIntfc;
        /// <summary>
        /// Passed to the crossing, urban rush, trip and stop-time analyzers, but not to the rural
        /// or special-train ones.
        /// </summary>
        private TempDiagramInfoInterface tempDgInfoIntfc;
        /// <summary>
        /// Used only when building SpecialTrainAnalysis.
        /// </summary>
        private ExternalFuncLib externalFuncLib;

        //////////////////////////////////////
        //  列車交換待ち合わせ解析用変数
        private TrainCrossingAnalysis traincrossinganalysis;
        /// <summary>
        /// Stays 0, the field default, until ExecuteTrainCrossingAnalysis runs. A value of exactly
        /// 0 makes StartAnalysis stop early and GetFinalScore return 0.
        /// </summary>
        private float score_traincrossing;

        //////////////////////////////////////
        //  通勤通学解析用変数
        private UrbanRushAnalysis urbanrushanalysis;
        /// <summary>
        /// Only the analyzer that matches the urban flag is created in a run. The other keeps what
        /// it held (null after construction), which is why several getters test for null.
        /// </summary>
        private RuralRushAnalysis ruralrushanalysis;

        /// <summary>
        /// These six hold sums copied from UrbanRushAnalysis. GetRushFinalScore divides them by the
        /// appropriate-result counts, and they are refreshed only on urban runs.
        /// </summary>
        private float score_rush_morningspan;	// 朝の列車交換解析・列車交換間隔の推奨結果個数
        private float score_rush_morningspeed;	// 朝の列車交換解析・列車交換速度の推奨結果個数
        private float score_rush_morningratio;	// 朝の列車減速案内所速度比率の推奨結果個数

        private float score_rush_eveningspan;	// 帰りの列車交換解析・列車交換間隔の推奨結果個数
        private float score_rush_eveningspeed;	// 帰りの列車交換解析・列車交換速度の推奨結果個数
        private float score_rush_eveningratio;	// 帰りの列車減速案内所速度比率の推奨結果個数

        /// <summary>
        /// Defaults to true, and StartAnalysis overwrites it. Rush scoring and the ContainsLong
        /// checks read it afterwards.
        /// </summary>
        private bool bisurban;

        //////////////////////////////////////
        //  列車種別解析用変数
        private SpecialTrainAnalysis specialtrainanalysis;
        /// <summary>
        /// Keyed by train type string for types 1 onward. Each value is a sum over that type's
        /// trains and is divided by the train count only in GetSpecialTrainFinalScore.
        /// </summary>
        private Dictionary<string, float> score_special_stopratios;
        private Dictionary<string, float> score_special_trainspeeds;

        //////////////////////////////////////
        //  乗換え接続解析用変数
        private Dictionary<string, Int32> tripcounts;
        /// <summary>
        /// These dictionaries and tripcounts share keys of the form "i-j", built from indices into
        /// GetAllStationNames, one for each ordered pair of different stations. With 3 stations
        /// there are six keys, from 0-1 to 2-1.
        /// </summary>
        private Dictionary<string, float> mean_tripchancespeeds;
        private Dictionary<string, float> maximum_tripchancespeeds;
        private Dictionary<string, float> minimum_tripchancespeeds;
        /// <summary>
        /// Holds every connection time of every trip found for the pair. A trip over n trains adds
        /// n-1 entries.
        /// </summary>
        private Dictionary<string, List<TimeSpan>> connectiontimes;

        /// <summary>
        /// Sums of per-pair scores over pairs with at least two trips. GetTripChanceSpeedFinalScore
        /// divides these by the item count.
        /// </summary>
        private float score_tripchancespeed_mean;
        private float score_tripchancespeed_maximum;
        private float score_tripchancespeed_minimum;

        /// <summary>
        /// The first counts qualifying pairs and the second counts connection times in those pairs;
        /// together they form the divisor in GetTripChanceSpeedFinalScore.
        /// </summary>
        private int appropriate_tripchancespeed_count;
        private int appropriate_connectiontimes_count;
        private float score_connectiontime;

        //////////////////////////////////////
        //  停車想定時間解析用変数
        private StopTimeAnalysis stoptimeanalysis;
        /// <summary>
        /// Both dictionaries are keyed 0 to 6 by the integer value of TrainContactType. Looking up
        /// a contact type whose value falls outside that range throws KeyNotFoundException.
        /// </summary>
        private Dictionary<int, float> score_stoptimes;
        private Dictionary<int, int> stoptimeanalysis_stns_counts;

        /// <summary>
        /// Used only to find a station's index by name in ContainsHighSchoolTrains.
        /// </summary>
        private FunctionLibInterface funcLibIntfc;
        /// <summary>
        /// Captured once at construction, so status strings use the culture that was current when
        /// this object was built.
        /// </summary>
        private CultureInfo m_Culture;

        public TotalAnalysis(DiagramInfoInterface dgInfoIntfc, TempDiagramInfoInterface tempDgInfoIntfc,
            ExternalFuncLib externalFuncLib)
        {
            this.dgInfoIntfc = dgInfoIntfc;
            this.tempDgInfoIntfc = tempDgInfoIntfc;
            // A crossing analyzer is also created here, which gives GetTrainCrossingResultCount an
            // object to query before any run. The other analyzers stay null until their stage
            // runs.
            this.externalFuncLib = externalFuncLib;

            //////////////////////////////////
            //  列車交換解析用変数の初期化
            traincrossinganalysis = new TrainCrossingAnalysis(dgInfoIntfc, tempDgInfoIntfc);

            //////////////////////////////////
            //  通勤通学解析用変数の初期化
            urbanrushanalysis = null;
            ruralrushanalysis = null;

            bisurban = true;

            score_rush_morningspan = 0;
            score_rush_morningspeed = 0;
            score_rush_morningratio = 0;

            score_rush_eveningspan = 0;
            score_rush_eveningspeed = 0;
            score_rush_eveningratio = 0;

            //////////////////////////////////
            //  列車種別解析用変数のの初期化
            specialtrainanalysis = null;
            score_special_stopratios = new Dictionary<string, float>();
            score_special_trainspeeds = new Dictionary<string, float>();

            // Starts at 1, so the type at index 0 never gets score entries. A repeated type string
            // would make Add throw ArgumentException.
            for (Int32 i = 1; i < dgInfoIntfc.dgSetting.GetTrainTypeSettings().Count; i++)
            {
                String traintype = dgInfoIntfc.dgSetting.GetTrainTypeString(i);
                score_special_stopratios.Add(traintype, 0);
                score_special_trainspeeds.Add(traintype, 0);
            }

            //////////////////////////////////
            // 乗換え解析用変数の初期化
            tripcounts = new Dictionary<string, Int32>();
            mean_tripchancespeeds = new Dictionary<string, float>();
            maximum_tripchancespeeds = new Dictionary<string, float>();
            minimum_tripchancespeeds = new Dictionary<string, float>();
            connectiontimes = new Dictionary<string, List<TimeSpan>>();

            List<String> stnnames = dgInfoIntfc.GetAllStationNames();
            // Creates empty entries for every ordered pair so that later code can index by key
            // without checking. n stations give n*(n-1) keys. The station list read at run time
            // must have the same length as here, or a missing key throws KeyNotFoundException.
            for (Int32 i = 0; i < stnnames.Count; i++)
            {
                for (Int32 j = 0; j < stnnames.Count; j++)
                {
                    if (i != j)
                    {
                        String key = i + "-" + j;

                        tripcounts.Add(key, 0);
                        mean_tripchancespeeds.Add(key, 0);
                        maximum_tripchancespeeds.Add(key, 0);
                        minimum_tripchancespeeds.Add(key, 0);

                        List<TimeSpan> list = new List<TimeSpan>();
                        connectiontimes.Add(key, list);
                    }
                }
            }

            score_tripchancespeed_mean = 0;
            score_tripchancespeed_maximum = 0;
            score_tripchancespeed_minimum = 0;

            appropriate_tripchancespeed_count = 0;
            appropriate_connectiontimes_count = 0;
            score_connectiontime = 0;

            ///////////////////////////////////
            // 停車想定時間解析用変数の初期化
            stoptimeanalysis = null;
            score_stoptimes = new Dictionary<Int32, float>();
            // Seven slots, one for each contact type StartAnalysis scores.
            for (Int32 i = 0; i < 7; i++)
            {
                score_stoptimes.Add(i, 0);
            }

            stoptimeanalysis_stns_counts = new Dictionary<int, int>();
            for (Int32 i = 0; i < 7; i++)
            {
                stoptimeanalysis_stns_counts.Add(i, 0);
            }

            //////////////////////////////////
            // 共通クラスの初期化
            funcLibIntfc = new FunctionLibInterface();

            m_Culture = CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Exposes the same flag StartAnalysis writes. Setting it between StartAnalysis and
        /// GetFinalScore changes which rush analyzer GetRushFinalScore reads.
        /// </summary>
        public Boolean IsUrban
        {
            set { bisurban = value; }
            get { return bisurban; }
        }

        /// <summary>
		/// 列車交換待ち合わせ解析を行います。
		/// </summary>
		/// <param name="bisurban"> 都市部か否か</param>
		/// <param Name="formStatusOutput"> 完了此方面数表示用フォームオブジェクト</param>
        private void ExecuteTrainCrossingAnalysis(Boolean bisurban, FormStatusOutput formStatusOutput)
        {
            // A new analyzer is built for each run, so counts from an earlier run do not carry
            // over. The stored score drives the early-exit checks.
            traincrossinganalysis = new TrainCrossingAnalysis(dgInfoIntfc, tempDgInfoIntfc);
            traincrossinganalysis.StartAnalysis(bisurban, formStatusOutput);
            score_traincrossing = traincrossinganalysis.GetFinalScore();
        }

        /// <summary>
		/// 都市部通勤通学解析を行います。
		/// </summary>
		/// <param name="nTargetStnID"> 目的地駅 </param>
		/// <param name="morningstarttime"> 朝のピークである通勤時間帯の開始時刻 </param>
		/// <param name="morningendtime"> 朝のピークである通勤時間帯の終了時刻 </param>
		/// <param name="eveningstarttime"> 夕方のピークであるピーク通学時間帯の開始時刻 </param>
		/// <param name="eveningendtime"> 夕方のピークであるピーク通学時間帯の終了時刻 </param>
        /// <seealso cref="TrainAnalysis.UrbanRushAnalysis"/>
        private void ExecuteUrbanRushAnalysis(Int32 nTargetStnID, DateTime morningstarttime, DateTime morningendtime, DateTime eveningstarttime, DateTime eveningendtime)
        {
            urbanrushanalysis = new UrbanRushAnalysis(nTargetStnID, morningstarttime, morningendtime, eveningstarttime, eveningendtime, dgInfoIntfc, tempDgInfoIntfc);
            urbanrushanalysis.StartAnalysis();
        }

        /// <summary>
		/// 地方部通勤通学解析を行います。
		/// </summary>
		/// <param name="highschoolstnnames"> 地方部で定期を持っている方面東の高校のある駅名リスト </param>
		/// <param name="highschoolmorningtimes"> 地方部での高校への朝の通学時間帯 </param>
		/// <param name="highschooleveningtimes"> 地方部での高校への夕方の通学時間帯 </param>
        /// <seealso cref="TrainAnalysis.RuralRushAnalysis"/>
        private void ExecuteRuralRushAnalysis(List<String> highschoolstnnames, List<DateTime> highschoolmorningtimes, List<DateTime> highschooleveningtimes)
        {
            // Unlike the urban analyzer, this one gets only the diagram interface; the station and
            // time lists go to StartAnalysis.
            ruralrushanalysis = new RuralRushAnalysis(dgInfoIntfc);
            ruralrushanalysis.StartAnalysis(highschoolstnnames, highschoolmorningtimes, highschooleveningtimes);
        }

        /// <summary>
		/// 列車種別解析を行います。
		/// </summary>
        /// <seealso cref="TrainAnalysis.SpecialTrainAnalysis"/>
        private void ExecuteSpecialTrainAnalysis()
        {
            specialtrainanalysis = new SpecialTrainAnalysis(dgInfoIntfc, externalFuncLib);
            specialtrainanalysis.StartAnalysis();
        }

        /// <summary>
		/// 乗換え接続解析を行います。
		/// </summary>
		/// <param name="tripanalysis"> TripAnalysisクラスのオブジェクト参照 </param>
		/// <param Name="formStatusOutput"> 完了此方面数表示用フォームオブジェクト</param>
		/// <seealso cref="TrainAnalysis.TripAnalysis"/>
        private void ExecuteTripChanceSpeedAnalysis(TripAnalysis tripanalysis, FormStatusOutput formStatusOutput)
        {
            // Fetched once, so each origin station's status line shows the localized prefix
            // followed by the station name.
            String analyzingTripChanceStr = new MultiLanguageInterface().Get_AnalyzingTripChanceSpeedOnTotalAnalysisClass(m_Culture);

            List<String> stnnames = dgInfoIntfc.GetAllStationNames();
            for (Int32 i = 0; i < stnnames.Count; i++)
            {
                // 完了方面数表示フォームに現在の解析状況を表示
                formStatusOutput.DrawString(analyzingTripChanceStr + "...["+stnnames[i]+"]");
                for (Int32 j = 0; j < stnnames.Count; j++)
                {
                    if (i != j)
                    {
                        // Runs a full analysis from origin i to destination j with fixed time
                        // arguments. The same TripAnalysis instance is reused for every pair, so
                        // the getters below must be read right after this call, while they still
                        // describe this pair.
                        tripanalysis.StartAnalysis(true, stnnames[i], stnnames[j], 0, 0, 24, 0);

                        String key = i + "-" + j;
                        tripcounts[key] = tripanalysis.GetTripCount();
                        mean_tripchancespeeds[key] = tripanalysis.GetMeanTripChanceSpeed();
                        maximum_tripchancespeeds[key] = tripanalysis.GetMaximumTripChanceSpeed();
                        minimum_tripchancespeeds[key] = tripanalysis.GetMinimumTripChanceSpeed();

                        // Cleared first because the list object is kept between runs; without this
                        // a second StartAnalysis would append the times again.
                        connectiontimes[key].Clear();
                        // A trip over m trains has m-1 transfers. For example, a trip over 3
                        // trains adds GetConnectionTime(k,0) and GetConnectionTime(k,1), and a
                        // single-train trip adds nothing.
                        for (Int32 k = 0; k < tripcounts[key]; k++)
                        {
                            Int32 tripcount = tripanalysis.GetTrainCount(k);
                            if (tripcount >= 2)
                            {
                                List<TimeSpan> connect = connectiontimes[key];
                                for (Int32 l = 0; l < tripcount - 1; l++)
                                {
                                    connect.Add(tripanalysis.GetConnectionTime(k, l));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
		/// 停車想定時間解析を行います。
		/// </summary>
        /// <seealso cref="TrainAnalysis.StopTimeAnalysis"/>
        private void ExecuteStopTimeAnalysis()
        {
            // The reset is needed because InitializeStopTimeAnalysisTotalScores only adds to these
            // values; without it, totals would build up across runs.
            for (Int32 i = 0; i < 7; i++)
            {
                score_stoptimes[i] = 0;
                stoptimeanalysis_stns_counts[i] = 0;
            }
            stoptimeanalysis = new StopTimeAnalysis(dgInfoIntfc, tempDgInfoIntfc);
            // The station lists and times read later by the scoring pass all come from this
            // analyzer.
            stoptimeanalysis.StartAnalysis(dgInfoIntfc.ATrnInfo);
        }

        /// <summary>
		/// 通勤通学解析の総合点を初期化します。
		/// </summary>
        private void InitializeRushAnalysisTotalScores()
        {
            // Only the urban branch copies totals. On rural runs the six fields keep their earlier
            // values, and GetRushFinalScore uses the rural analyzer's own score instead. This must
            // follow ExecuteUrbanRushAnalysis, since it reads the analyzer that call builds.
            if (bisurban)
            {
                score_rush_morningspan = urbanrushanalysis.GetTotalScoreOfTripChanceSpan(true);
                score_rush_eveningspan = urbanrushanalysis.GetTotalScoreOfTripChanceSpan(false);
                score_rush_morningspeed = urbanrushanalysis.GetTotalScoreOfTripChanceSpeed(true);
                score_rush_eveningspeed = urbanrushanalysis.GetTotalScoreOfTripChanceSpeed(false);
                score_rush_morningratio = urbanrushanalysis.GetTotalScoreOfSpeedDownRatio(true);
                score_rush_eveningratio = urbanrushanalysis.GetTotalScoreOfSpeedDownRatio(false);
            }
        }

        /// <summary>
		/// 列車種別解析の総合点を初期化します。
		/// </summary>
        private void InitializeSpecialTrainAnalysisTotalScores()
        {
            // Recomputes totals for types 1 onward, and each type's sum overwrites the value from
            // the previous run.
            for (Int32 i = 1; i < dgInfoIntfc.dgSetting.GetTrainTypeSettings().Count; i++)
            {
                String traintype = dgInfoIntfc.dgSetting.GetTrainTypeString(i);
                float score_stopratio = 0;
                float score_speed = 0;

                // Adds one stop-ratio score and one speed score per train of type i, so a type
                // with no trains stores 0 for both.
                List<string> ids = specialtrainanalysis.GetTrainIDs(i);
                foreach (String id in ids)
                {
                    float stopratio = specialtrainanalysis.GetStopRatio(i, id);
                    float score_stopratio_tmp = specialtrainanalysis.GetScoreOfStopRatio(stopratio);
                    score_stopratio += score_stopratio_tmp;

                    float trainspeed = specialtrainanalysis.GetTrainSpeed(i, id);
                    float score_trainspeed_tmp = specialtrainanalysis.GetScoreOfTrainSpeed(trainspeed);
                    score_speed += score_trainspeed_tmp;
                }

                score_special_stopratios[traintype] = score_stopratio;
                score_special_trainspeeds[traintype] = score_speed;
            }
        }

        /// <summary>
		/// 乗換え接続解析の総合点を初期化します。
		/// </summary>
		/// <param name="tripanalysis"> 乗換え接続解析のObject参照 </param>
		/// <param name="stnnames"> 駅名リスト </param>
        private void InitializeTripChanceSpeedAnalysisTotalScores(TripAnalysis tripanalysis, List<String> stnnames)
        {
            // Every total is reset here because the loop below only adds to them.
            appropriate_tripchancespeed_count = 0;

            score_tripchancespeed_mean = 0;
            score_tripchancespeed_maximum = 0;
            score_tripchancespeed_minimum = 0;

            appropriate_connectiontimes_count = 0;
            score_connectiontime = 0;

            for (Int32 i = 0; i < stnnames.Count; i++)
            {
                for (Int32 j = 0; j < stnnames.Count; j++)
                {
                    if (i != j)
                    {
                        String key = i + "-" + j;
                        // Pairs with fewer than two trips are left out of every total, including
                        // their connection times.
                        if (tripcounts[key] >= 2)
                        {
                            appropriate_tripchancespeed_count++;

                            float meantripchancespeed = mean_tripchancespeeds[key];
                            // Each qualifying pair is scored on its mean, maximum and minimum
                            // speed with the same call and the same two station names. One pair
                            // therefore adds three items to the divisor later.
                            float meantripchancespeed_score = tripanalysis.GetScoreOfTripChanceSpeed(meantripchancespeed, stnnames[j], stnnames[i]);
                            score_tripchancespeed_mean += meantripchancespeed_score;

                            float maximumtripchancespeed = maximum_tripchancespeeds[key];
                            float maximumtripchancespeed_score = tripanalysis.GetScoreOfTripChanceSpeed(maximumtripchancespeed, stnnames[j], stnnames[i]);
                            score_tripchancespeed_maximum += maximumtripchancespeed_score;

                            float minimumtripchancespeed = minimum_tripchancespeeds[key];
                            float minimumtripchancespeed_score = tripanalysis.GetScoreOfTripChanceSpeed(minimumtripchancespeed, stnnames[j], stnnames[i]);
                            score_tripchancespeed_minimum += minimumtripchancespeed_score;

                            List<TimeSpan> connecttimes = connectiontimes[key];
                            // Each connection time of a qualifying pair counts as one more item.
                            // For example, 4 stored times add 4 to the count and four scores to
                            // score_connectiontime.
                            appropriate_connectiontimes_count += connecttimes.Count;
                            foreach (TimeSpan connecttime in connecttimes)
                            {
                                float connecttime_score = tripanalysis.GetScoreOfConnectionTime(connecttime);
                                score_connectiontime += connecttime_score;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
		/// 停車想定時間解析の総合点を初期化します。
		/// </summary>
		/// <param name="bisurban"> 都市部か否か </param>
		/// <param name="trncttype"> 停車想定時間解析を行う停車種別 </param>
        private void InitializeStopTimeAnalysisTotalScores(Boolean bisurban, TrainContactType trncttype)
        {
            // Called once per contact type by StartAnalysis. It adds to that type's count and
            // score slot, so it relies on ExecuteStopTimeAnalysis having reset them and created
            // stoptimeanalysis.
            List<TrainItem> downtrains = dgInfoIntfc.GetTrainInfo().GetTrains(true);
            List<TrainItem> uptrains = dgInfoIntfc.GetTrainInfo().GetTrains(false);

            foreach (TrainItem downtrain in downtrains)
            {
                List<String> stnnames = stoptimeanalysis.GetStationNames(downtrain.ID, trncttype);
                // A null list means the train has no stops of this type, and the train is skipped.
                if (stnnames != null)
                {
                    // Counts stations rather than trains, so the final average is taken per
                    // station stop.
                    stoptimeanalysis_stns_counts[(Int32)trncttype] = stoptimeanalysis_stns_counts[(Int32)trncttype] + stnnames.Count;

                    foreach (var stnname in stnnames)
                    {
                        // 乗務員交代扱い以外は両縁時間について見る、
                        // 乗往務員交代扱いと意味の無い停車に関しては
                        // 停車時間について見る

                        if(trncttype != TrainContactType.SplitMergeStop &&
                            trncttype != TrainContactType.MeaninglessStop)
                        {
                            // For contact types other than the two stop kinds, each station adds
                            // the mean of its before-time and after-time scores. For example, 0.8
                            // and 0.4 add 0.6.
                            TimeSpan beforeTime = stoptimeanalysis.GetBeforeTimeSpan(downtrain.ID, stnname);
                            TimeSpan afterTime = stoptimeanalysis.GetAfterTimeSpan(downtrain.ID, stnname);
                            float beforeTime_score = stoptimeanalysis.GetScoreOfBeforeTimeSpan(beforeTime, bisurban, trncttype);
                            float afterTime_score = stoptimeanalysis.GetScoreOfAfterTimeSpan(afterTime, bisurban, trncttype);

                            score_stoptimes[(Int32)trncttype] = score_stoptimes[(Int32)trncttype] + (beforeTime_score + afterTime_score) / 2;
                        }
                        else
                        {
                            // The two stop kinds are scored on dwell time alone, adding one score
                            // per station.
                            TimeSpan stopTime = stoptimeanalysis.GetStopTime(downtrain.ID, stnname);
                            float stopTime_score = stoptimeanalysis.GetScoreOfStopTime(stopTime, bisurban, trncttype);

                            score_stoptimes[(Int32)trncttype] = score_stoptimes[(Int32)trncttype] + stopTime_score;
                        }
                    }
                }
            }

            // Repeats the same steps for up trains; both directions feed the same count and score
            // slots.
            foreach (TrainItem uptrain in uptrains)
            {
                List<String> stnnames = stoptimeanalysis.GetStationNames(uptrain.ID, trncttype);
                if (stnnames != null)
                {
                    stoptimeanalysis_stns_counts[(Int32)trncttype] = stoptimeanalysis_stns_counts[(Int32)trncttype] + stnnames.Count;

                    foreach (var stnname in stnnames)
                    {
                        // 乗務員交代扱い以外は両縁時間について見る、
                        // 乗往務員交代扱いと意味の無い停車に関しては
                        // 停車時間について見る

                        if (trncttype != TrainContactType.SplitMergeStop &&
                            trncttype != TrainContactType.MeaninglessStop)
                        {
                            TimeSpan beforeTime = stoptimeanalysis.GetBeforeTimeSpan(uptrain.ID, stnname);
                            TimeSpan afterTime = stoptimeanalysis.GetAfterTimeSpan(uptrain.ID, stnname);
                            float beforeTime_score = stoptimeanalysis.GetScoreOfBeforeTimeSpan(beforeTime, bisurban, trncttype);
                            float afterTime_score = stoptimeanalysis.GetScoreOfAfterTimeSpan(afterTime, bisurban, trncttype);

                            score_stoptimes[(Int32)trncttype] = score_stoptimes[(Int32)trncttype] + (beforeTime_score + afterTime_score) / 2;
                        }
                        else
                        {
                            TimeSpan stopTime = stoptimeanalysis.GetStopTime(uptrain.ID, stnname);
                            float stopTime_score = stoptimeanalysis.GetScoreOfStopTime(stopTime, bisurban, trncttype);

                            score_stoptimes[(Int32)trncttype] = score_stoptimes[(Int32)trncttype] + stopTime_score;
                        }
                    }
                }
            }
        }

        /// <summary>
		/// 通勤通学解析の満点を取得します。
		/// </summary>
		/// <param name="bspecialtrain"> 種別列車が含まれているダイヤグラムか否か </param>
		/// <returns> 通勤通学解析の満点 </returns>
        private Int32 GetRushFinalScore(Boolean bspecialtrain)
        {
            // Starts at 1 so that, when only the evening has results, the multiplication below
            // leaves just the evening average.
            float rushscore = 1;

            if (bisurban)
            {
                Int32 appropriatemorningcount = urbanrushanalysis.GetAppropriateResultCount(true);
                Int32 appropriateeveningcount = urbanrushanalysis.GetAppropriateResultCount(false);

                if (appropriatemorningcount > 0)
                {
                    // The morning part is the mean of the three per-result averages. For example,
                    // count 4 with span 3.2, speed 2.8 and ratio 3.6 gives (0.8+0.7+0.9)/3 = 0.8.
                    rushscore = (score_rush_morningspan / appropriatemorningcount
                        + score_rush_morningspeed / appropriatemorningcount
                        + score_rush_morningratio / appropriatemorningcount) / 3;
                }
                if (appropriateeveningcount > 0)
                {
                    // The evening part is multiplied in, not averaged: a morning 0.8 and an
                    // evening 0.5 give 0.4. With a zero morning count the starting 1 remains, so
                    // the result is the evening average alone.
                    rushscore *= (score_rush_eveningspan / appropriateeveningcount
                        + score_rush_eveningspeed / appropriateeveningcount
                        + score_rush_eveningratio / appropriateeveningcount) / 3;
                }

                // With no results in either period the starting 1 would otherwise survive, so the
                // score is forced to 0.
                if (appropriatemorningcount == 0 && appropriateeveningcount == 0)
                {
                    rushscore = 0;
                }
            }
            else
            {
                // Rural scoring is handed entirely to the rural analyzer, so the last
                // StartAnalysis must have run the rural branch.
                rushscore = ruralrushanalysis.GetFinalScore();
            }

            // The weight is 20 when special trains exist and 40 otherwise, so the rush and
            // special-train parts together always weigh 40. The cast truncates: 0.79 at weight 20
            // gives 15.8, which becomes 15.
            if (bspecialtrain)
            {
                return (Int32)(20 * rushscore);
            }
            else
            {
                return (Int32)(40 * rushscore);
            }
        }

        /// <summary>
		/// 列車種別解析の満点を取得します。
		/// </summary>
		/// <param name="trntypesettings"> 列車種別設定リスト </param>
		/// <returns> 列車種別解析の満点 </returns>
        private Int32 GetSpecialTrainFinalScore(List<TrainTypeSetting> trntypesettings)
        {
            float specialtrain_score = 0;
            Int32 traincount = 0;

            // 種別１から存在する種別数まで
            for (Int32 i = 1; i < trntypesettings.Count; i++)
            {
                // The Type value here is used as a key and must match the GetTrainTypeString(i)
                // keys built at construction, or the lookup throws.
                String traintype = trntypesettings[i].Type;
                Int32 count = specialtrainanalysis.GetTrainIDCount(i);
                if (count > 0)
                {
                    traincount++;
                    // Turns the sums into per-train averages and then averages the two. For
                    // example, 2 trains with sums 1.6 and 1.2 give 0.8 and 0.6, adding 0.7.
                    float score_stopratio = score_special_stopratios[traintype] / count;
                    float score_speed = score_special_trainspeeds[traintype] / count;
                    specialtrain_score += (score_stopratio + score_speed) / 2;
                }
            }

            float final_score;
            if (traincount > 0)
            {
                // Averages only over types that have trains, so a type with no trains neither adds
                // to nor lowers the score. With just the 0.7 type above, the method returns 20*0.7
                // = 14.
                final_score = specialtrain_score / traincount;
            }
            else
            {
                final_score = 0;
            }

            return (Int32)(20 * final_score);
        }

        /// <summary>
		/// 乗換え接続解析の満点を取得します。
		/// </summary>
		/// <returns> 乗換え接続解析満点 </returns>		
        private Int32 GetTripChanceSpeedFinalScore()
        {
            // Each qualifying pair adds three items (mean, maximum, minimum) and each connection
            // time adds one. For example, 2 pairs and 5 times make 11 items, and a score sum of
            // 8.8 gives 0.8, which returns 40*0.8 = 32.
            Int32 count = appropriate_tripchancespeed_count * 3 + appropriate_connectiontimes_count;
            float score = score_tripchancespeed_mean + score_tripchancespeed_maximum
                + score_tripchancespeed_minimum + score_connectiontime;

            float final_score;
            if (count > 0)
            {
                final_score = score / count;
            }
            else
            {
                final_score = 0;
            }

            return (Int32)(40 * final_score);
        }


        /// <summary>
		/// 停車想定時間解析の満点を取得します。
		/// </summary>
		/// <returns> 停車想定時間解析満点 </returns>	
        private Int32 GetStopTimeFinalScore()
        {
            // Pools all seven contact types into one per-station average instead of averaging per
            // type. For example, counts 4 and 6 with scores 3.0 and 4.5 give 7.5/10 = 0.75, which
            // returns 15.
            Int32 m_count = 0;
            float m_score = 0;
            foreach (Int32 key in stoptimeanalysis_stns_counts.Keys)
            {
                TrainContactType type = (TrainContactType)key;
                Int32 count = stoptimeanalysis_stns_counts[(Int32)type];
                m_count += count;

                float score = score_stoptimes[(Int32)type];
                m_score += score;
            }

            float final_score;
            if (m_count > 0)
            {
                final_score = m_score / m_count;
            }
            else
            {
                final_score = 0;
            }

            return (Int32)(20 * final_score);
        }

        /// <summary>
		/// 総合解析を行います。
		/// </summary>
		/// <param name="bisurban"> 都市部ダイヤグラムか否か </param>
		/// <param name="nTargetStnID"> 通勤通学解析の目的地駅 </param>
		/// <param name="morningstarttime"> 都市部通勤通学解析の朝ラッシュ時間帯始点 </param>
		/// <param name="morningendtime">  都市部通勤通学解析の朝ラッシュ時間帯終点 </param>
		/// <param name="eveningstarttime">  都市部通勤通学解析の夕方ラッシュ時間帯始点 </param>
		/// <param name="eveningendtime">  都市部通勤通学解析の夕方ラッシュ時間帯終点 </param>
		/// <param name="highschoolstnnames"> 地方部通勤通学解析の高校のある駅のリスト </param>
		/// <param name="highschoolmorningtimes"> 地方部通勤通学解析の通学時間帯リスト </param>
		/// <param name="highschooleveningtimes"> 地方部通勤通学解析の通学時間帯リスト </param>
		/// <seealso cref="TrainAnalysis.UrbanRushAnalysis"/>
		/// <seealso cref="TrainAnalysis.RuralRushAnalysis"/>
        /// <seealso cref="TrainAnalysis.SpecialTrainAnalysis"/>
        /// <seealso cref="TrainAnalysis.TrainCrossingAnalysis"/>
        /// <seealso cref="TrainAnalysis.TripAnalysis"/>
        public void StartAnalysis(Boolean bisurban, Int32 nTargetStnID, DateTime morningstarttime, DateTime morningendtime, DateTime eveningstarttime, DateTime eveningendtime, List<String> highschoolstnnames, List<DateTime> highschoolmorningtimes, List<DateTime> highschooleveningtimes)
        {
            MultiLanguageInterface multiLanguageIntfc = new MultiLanguageInterface();

            String analyzingRushHourStr = multiLanguageIntfc.Get_AnalyzingRushHourOnTotalAnalysisClass(m_Culture);
            String analyzingSpecialTrainStr = multiLanguageIntfc.Get_AnalyzingSpecialTrainsOnTotalAnalysisClass(m_Culture);
            String analyzingStopTimeStr = multiLanguageIntfc.Get_AnalyzingStopTimeOnTotalAnalysisClass(m_Culture);

            // Stored before any stage, so helpers that read the field see this run's value.
            this.bisurban = bisurban;

            Cursor.Current = Cursors.WaitCursor;
            
            // 解析状況表示のフォームを作成を表示する
            FormStatusOutput formStatusOutput = new FormStatusOutput();
            // The status form receives progress lines from each stage. It is closed, and the
            // cursor restored, on both the early return and the normal end.
            formStatusOutput.Show();
            
            /// <列車交換待ち合わせ解析開始>
            ExecuteTrainCrossingAnalysis(bisurban, formStatusOutput);

            // An exact comparison, so any nonzero crossing score lets the remaining stages run. On
            // zero, the other analyzers and score fields keep whatever they held before.
            if (score_traincrossing == 0.0)
            {
                // フォームを閉じる
                formStatusOutput.Close();

                // カーソルを戻す
                Cursor.Current = Cursors.Default;

                return;
            }

            /// <通勤通学解析開始>
            formStatusOutput.DrawString(analyzingRushHourStr+"...");  // 残りの解析状態を出力
            this.bisurban = bisurban;
            if (bisurban)
            {
                ExecuteUrbanRushAnalysis(nTargetStnID, morningstarttime, morningendtime, eveningstarttime, eveningendtime);
            }
            else
            {
                ExecuteRuralRushAnalysis(highschoolstnnames, highschoolmorningtimes, highschooleveningtimes);
            }

            // Must follow the rush-stage call above, because it reads the analyzer that call just
            // built.
            InitializeRushAnalysisTotalScores();

            /// <列車種別解析開始>
            formStatusOutput.DrawString(analyzingSpecialTrainStr+"...");  // 残りの解析状態を出力
            ExecuteSpecialTrainAnalysis();
            // Same pattern: the totals are read from the analyzer created on the previous line.
            InitializeSpecialTrainAnalysisTotalScores();

            /// <乗換え接続解析開始>
            TripAnalysis tripanalysis = new TripAnalysis(dgInfoIntfc, tempDgInfoIntfc);
            // One TripAnalysis object does the per-pair runs and then the scoring. The station
            // list is read again, so its indices must line up with the keys built at construction.
            ExecuteTripChanceSpeedAnalysis(tripanalysis, formStatusOutput);
            List<String> stnnames = dgInfoIntfc.GetAllStationNames();
            InitializeTripChanceSpeedAnalysisTotalScores(tripanalysis, stnnames);

            /// <停車時分解析開始>
            formStatusOutput.DrawString(analyzingStopTimeStr+"...");  // 残りの解析状態を出力
            // The reset and analysis come first, followed by one scoring pass per contact type;
            // together the seven passes fill all of keys 0 to 6.
            ExecuteStopTimeAnalysis();
            InitializeStopTimeAnalysisTotalScores(bisurban, TrainContactType.SidingContact);
            InitializeStopTimeAnalysisTotalScores(bisurban, TrainContactType.ExchangeContact);
            InitializeStopTimeAnalysisTotalScores(bisurban, TrainContactType.DoubleSidingContact);
            InitializeStopTimeAnalysisTotalScores(bisurban, TrainContactType.DoubleExchangeContact);
            InitializeStopTimeAnalysisTotalScores(bisurban, TrainContactType.TripleSidingContact);
            InitializeStopTimeAnalysisTotalScores(bisurban, TrainContactType.SplitMergeStop);
            InitializeStopTimeAnalysisTotalScores(bisurban, TrainContactType.MeaninglessStop);

            // カーソルを戻す
            Cursor.Current = Cursors.Default;
            formStatusOutput.Close();
        }

        /// <summary>
		/// 避けるべき列車交換の件数を取得します。
		/// </summary>
        /// <returns> 避けるべき列車交換の件数 </returns>
        public Int32 GetTrainCrossingResultCount()
        {
            // Adds three result counts from the crossing analyzer. Before any run, this queries
            // the analyzer made in the constructor.
            return traincrossinganalysis.GetTooNearResultCount() +
            traincrossinganalysis.GetIncorrectSidingResultCount() +
            traincrossinganalysis.GetIncorrectExchangeResultCount();
        }

        /// <summary>
		/// ダイヤ総合評価の満点を計算して評価します。
		/// </summary>
		/// <param name="trntypesettings"> 列車種別設定リストのオブジェクト参照 </param>
		/// <returns> ダイヤ総合評価の満点の値 </returns>
        public Int32 GetFinalScore(List<TrainTypeSetting> trntypesettings)
        {
            /// <全ダイヤ共通の待ち合わせ解析の評価>
            if (score_traincrossing == 0.0)
            {
                // Also covers a call before StartAnalysis, since the field starts at 0. It keeps
                // the specialtrainanalysis call below from running after an early exit, when that
                // analyzer may still be null.
                return 0;
            }

            // 種別列車の有無にも依存するんや
            Int32 rushscore;
            Int32 specialtrainscore;
            // Whether special trains exist moves 20 points between the rush and special parts. The
            // weights become 20+20+40+20 or 40+0+40+20, totalling 100 either way.
            if (specialtrainanalysis.GetTotalResultCount() != 0)
            {
                rushscore = GetRushFinalScore(true);
                specialtrainscore = GetSpecialTrainFinalScore(trntypesettings);
            }
            else
            {
                rushscore = GetRushFinalScore(false);
                specialtrainscore = 0;
            }


            Int32 tripscore = GetTripChanceSpeedFinalScore();
            Int32 stoptimescore = GetStopTimeFinalScore();

            // The sum of four truncated parts, for example 16+14+32+15 = 77.
            return rushscore + specialtrainscore + tripscore + stoptimescore;
        }

        /// <summary>
		/// 適切な通勤通学解析の件数を取得する
		/// </summary>
		/// <param name="bmorning"> 朝か否か </param>
        /// <returns> 適切な通勤通学解析の件数 </returns>
        public Int32 GetAppropriateResultCount(Boolean bmorning)
        {
            // Returns -1 when no urban analysis has run.
            if (urbanrushanalysis != null)
            {
                return urbanrushanalysis.GetAppropriateResultCount(bmorning);
            }
            return -1;
        }

        /// <summary>
		/// 通勤通学解析の乗換え間隔の総合点を取得する
		/// </summary>
		/// <param name="bmorning"> 朝か否か </param>
        /// <returns> 通勤通学解析の乗換え間隔の総合点 </returns>
        public Single GetTotalScoreOfTripChanceSpan(Boolean bmorning)
        {
            // These three return the summed totals copied from the urban analyzer, not per-result
            // averages.
            return bmorning ? score_rush_morningspan : score_rush_eveningspan;
        }
        public Single GetTotalScoreOfTripChanceSpeed(Boolean bmorning)
        {
            return bmorning ? score_rush_morningspeed : score_rush_eveningspeed;
        }
        public Single GetTotalScoreOfSpeedDownRatio(Boolean bmorning)
        {
            return bmorning ? score_rush_morningratio : score_rush_eveningratio;
        }
        /// <summary>
        /// Returns null when no rural analysis has run.
        /// </summary>
        public List<String> GetHighSchoolStationNames()
        {
            if (ruralrushanalysis != null)
            {
                return ruralrushanalysis.GetHighSchoolStationNames();
            }
            return null;
        }
        /// <summary>
        /// Unlike the getter above, this and GetEveningResultCount call the rural analyzer with no
        /// null check, so they need a rural run first.
        /// </summary>
        public Int32 GetMorningResultCount(Boolean bisdown, String stnname)
        {
            return ruralrushanalysis.GetMorningResultCount(bisdown, stnname);
        }
        public Int32 GetEveningResultCount(Boolean bisdown, String stnname)
        {
            return ruralrushanalysis.GetEveningResultCount(bisdown, stnname);
        }
        public Int32 GetSpecialTrainCount(Int32 nType)
        {
            // Returns 0 when no special-train analysis has run.
            if (specialtrainanalysis != null)
            {
                return specialtrainanalysis.GetTrainIDCount(nType);
            }
            return 0;
        }
        public Single GetScoreOfSpecialTrainStopRatio(String type)
        {
            // Returns the summed score for the type, or -1 for a type string that has no entry.
            if (score_special_stopratios.ContainsKey(type))
            {
                return score_special_stopratios[type];
            }
            else
            {
                return -1;
            }
        }
        public Single GetScoreOfSpecialTrainSpeed(String type)
        {
            if (score_special_trainspeeds.ContainsKey(type))
            {
                return score_special_trainspeeds[type];
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// These read totals set by the last InitializeTripChanceSpeedAnalysisTotalScores.
        /// </summary>
        public Int32 GetAppropriateTripChanceSpeedCount()
        {
            return appropriate_tripchancespeed_count;
        }
        public Int32 GetAppropriateConnectionTimesCount()
        {
            return appropriate_connectiontimes_count;
        }
        public Single GetScoreOfConnectionTime()
        {
            return score_connectiontime;
        }
        /// <summary>
        /// The Span-named getters return the trip chance speed sums for mean, maximum and minimum.
        /// </summary>
        public Single GetScoreOfMeanTripChanceSpan()
        {
            return score_tripchancespeed_mean;
        }
        public Single GetScoreOfMaximumTripChanceSpan()
        {
            return score_tripchancespeed_maximum;
        }
        public Single GetScoreOfMinimumTripChanceSpan()
        {
            return score_tripchancespeed_minimum;
        }

        public Int32 GetStopTimeStationIDCount(TrainContactType trncttype)
        {
            // Indexed by the contact type's integer value. The count is the number of station
            // stops of that type across all trains.
            return stoptimeanalysis_stns_counts[(Int32)trncttype];
        }
        public Single GetScoreOfStopTime(TrainContactType trncttype)
        {
            return score_stoptimes[(Int32)trncttype];
        }

        /// <summary>
		/// 地方部ダイヤで始終着分岐駅において考慮すべき通学列車があるか判断する。
		/// </summary>
		/// <param name="strName"> 駅名 </param>
		/// <returns> 地方部ダイヤで始終着分岐駅において考慮すべき通学列車がある場合は <c>true</c></returns>
        public bool ContainsHighSchoolTrains(String strName)
        {
            // All four counts come from the rural analyzer, so this method needs a rural run.
            Int32 morningdowncount = GetMorningResultCount(true, strName);
            Int32 morningupcount = GetMorningResultCount(false, strName);
            Int32 eveningdowncount = GetEveningResultCount(true, strName);
            Int32 eveningupcount = GetEveningResultCount(false, strName);

            Boolean bstartbranch = false;
            Boolean bendbranch = false;

            Int32 linecount = dgInfoIntfc.GetLineCount();
            // Scans the lines in order and stops at the first one that marks strName as a start or
            // an end point.
            for (Int32 i = 0; i < linecount; i++)
            {
                LineInfo lineinfo = dgInfoIntfc.GetLineInfo(i);
                List<String> stnnames = lineinfo.GetStationInfo().GetStationNames();
                String startname = "";
                String endname = "";
                if (i > 0)
                {
                    startname = lineinfo.StartStnName;
                    endname = lineinfo.EndStnName;
                }
                if (startname == "" && funcLibIntfc.GetStationIDFromName(strName, stnnames) == 0)
                {
                    bstartbranch = true;
                    break;
                }
                if (endname == "" && funcLibIntfc.GetStationIDFromName(strName, stnnames) == stnnames.Count - 1)
                {
                    bendbranch = true;
                    break;
                }
                if (startname != "" && startname == strName)
                {
                    bstartbranch = true;
                    break;
                }
                if (endname != "" && endname == strName)
                {
                    bendbranch = true;
                    break;
                };
            }

            // At a start point, only morning up and evening down trains are required. At an end
            // point, only morning down and evening up. Anywhere else, all four counts must be
            // nonzero.
            if (bstartbranch)
            {
                return (morningupcount != 0 && eveningdowncount != 0);
            }
            if (bendbranch)
            {
                return (morningdowncount != 0 && eveningupcount != 0);
            }
            return (morningdowncount != 0 && morningupcount != 0 && eveningdowncount != 0 && eveningupcount != 0);
        }

        /// <summary>
        /// スコアがゼロの接続時間が存在するか
        /// </summary>
        /// <returns> スコアがゼロの接続時間が存在する場合は <c>true</c></returns>	
        public Boolean ContainsZeroScoreConnectionTime()
        {
            Boolean bcontain = false;

            // A separate TripAnalysis is built only to score the stored times. The lists come from
            // the last trip-stage run, so with nothing stored the method returns false. It returns
            // on the first zero score found.
            TripAnalysis tripanalysis = new TripAnalysis(dgInfoIntfc, tempDgInfoIntfc);
            foreach (String key in connectiontimes.Keys)
            {
                List<TimeSpan> connects = connectiontimes[key];
                foreach (TimeSpan connect in connects)
                {
                    if (tripanalysis.GetScoreOfConnectionTime(connect) == 0)
                    {
                        bcontain = true;
                        return bcontain;
                    }
                }
            }

            return bcontain;
        }

        /// <summary>
		/// 到達線と発進線が同じである列車交換が存在するか
		/// </summary>
		/// <returns> 到達線と発進線が同じである列車交換が存在する場合は <c>true</c></returns>	
        public Boolean ContainsDoubleSiding()
        {
            // These Contains checks read counts that InitializeStopTimeAnalysisTotalScores builds
            // up, so they stay false until a run reaches the stop-time stage, since the counts
            // start at 0.
            return (GetStopTimeStationIDCount(TrainContactType.DoubleSidingContact) >= 1);
        }

        /// <summary>
		/// ４線以上に及ぶ列車交換が存在するか
		/// </summary>
		/// <returns> ４線以上に及ぶ列車交換が存在する場合は <c>true</c></returns>	
        public Boolean ContainsTripleSiding()
        {
            return (GetStopTimeStationIDCount(TrainContactType.TripleSidingContact) >= 1);
        }

        /// <summary>
		/// 到達線と発進線が異なる列車交換が存在するか
		/// </summary>
		/// <returns> 到達線と発進線が異なる列車交換が存在する場合は <c>true</c></returns>	
        public Boolean ContainsDoubleExchange()
        {
            return (GetStopTimeStationIDCount(TrainContactType.DoubleExchangeContact) >= 1);
        }

        /// <summary>
		/// 停車想定時間解析にて到達線の停車時間の理由の無いものがあるか
		/// </summary>
		/// <returns> 到達線の停車時間の理由の無いものが存在する場合は <c>true</c></returns>	
        public Boolean ContainsMeaninglessStop()
        {
            return (GetStopTimeStationIDCount(TrainContactType.MeaninglessStop) >= 1);
        }

        /// <summary>
		/// 交換相手対面時間が長い停車が存在するか
		/// </summary>
		/// <returns> 交換相手対面時間が長い停車が存在する場合は <c>true</c></returns>	
        public Boolean ContainsLongAfterExchangeTime()
        {
            // Returns false without a stop-time run; otherwise it checks the two exchange contact
            // types using the stored urban flag.
            if (stoptimeanalysis != null)
            {
                Boolean bexchange = stoptimeanalysis.ContainsLongAfterExchangeTime(bisurban, TrainContactType.ExchangeContact);
                Boolean bdoubleexchange = stoptimeanalysis.ContainsLongAfterExchangeTime(bisurban, TrainContactType.DoubleExchangeContact);

                return (bexchange || bdoubleexchange);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
		/// 交換相手対面待ち時間が長い停車が存在するか
		/// </summary>
		/// <returns> 交換相手対面待ち時間が長い停車が存在する場合は <c>true</c></returns>	
        public Boolean ContainsLongBeforeSidingTime()
        {
            // Checks the three siding contact types with the stored urban flag.
            if (stoptimeanalysis != null)
            {
                Boolean bsiding = stoptimeanalysis.ContainsLongBeforeSidingTime(bisurban, TrainContactType.SidingContact);
                Boolean bdoublesiding = stoptimeanalysis.ContainsLongBeforeSidingTime(bisurban, TrainContactType.DoubleSidingContact);
                Boolean btriplesiding = stoptimeanalysis.ContainsLongBeforeSidingTime(bisurban, TrainContactType.TripleSidingContact);

                return (bsiding || bdoublesiding || btriplesiding);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
		/// 乗務員交代扱いの運転停車のみで作る対面が無いのに、乗務員交代扱いの運転停車が存在するか
		/// </summary>
		/// <returns> 乗務員交代扱いの運転停車が存在する場合は <c>true</c></returns>	
        public Boolean ContainsIncorrectSplitMergeStop()
        {
            // Short-circuits to false when no stop-time analysis exists.
            return (stoptimeanalysis != null && stoptimeanalysis.ContainsIncorrectSplitMergeStop(bisurban));
        }
    }
}
