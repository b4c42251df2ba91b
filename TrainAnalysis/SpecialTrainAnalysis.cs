/*
 * Analyses the trains of each train type in a diagram. StartAnalysis loads all down and up trains
 * once. It then builds one collector per type index from 1 upward, and each collector turns every
 * matching train into an item. An item holds the train's endpoints, stop counts, times, mileages
 * and the route's station names. Items are later looked up by train ID to derive a stop ratio, a
 * trip distance and an average speed, and per-type means of these. Collectors are appended in the
 * order types are analysed, so type n is found at position n-1. Two banding functions turn a ratio
 * or a speed into a deduction fraction between 0 and 1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DiagramInfo;
using ExternalFuncLib = DiagramInfo.ExternalFuncLib;

using FunctionLib;

namespace TrainAnalysis
{
    /// <summary>
    /// 个别列车分析中的单个条目
    /// 单个特殊车的情况
    /// </summary>
    public class SpecialTrainAnalysisItem
    {
        /// <summary>
        /// Train ID; every lookup in SpecialTrainAnalysisInfo matches on this value with
        /// case-sensitive string equality.
        /// </summary>
        private string trnid;           //车次
        //
        private string startstnname;    // 始发站名
        private string endstnname;      // 终到站名
        //
        private int stopcount;          // 停站数
        /// <summary>
        /// Either null or exactly two names, as built by CalculateAllStopsSection: the first and
        /// last station of the run of consecutive stops. GetAllStopCount reads both entries.
        /// </summary>
        private List<string> allstopnames;     // 各站停站情况, 为以下每一个站都停的站
        //一头一尾两个车站名字
        private List<string> stnNames; //里面放着经过车站的名字
        //
        private DateTime dpttime;
        private DateTime arrtime;
        //
        private float dptdis;
        /// <summary>
        /// Line mileages of the start and end stations, read from the diagram's line information;
        /// their difference is the trip distance.
        /// </summary>
        private float arrdis;
        
        public SpecialTrainAnalysisItem(string trnid, string startstnname, string endstnname, 
                                List<string> stnNames,
                                int stopcount, List<string> allstopnames,
                                DateTime dpttime, DateTime arrtime,
                                float dptdis, float arrdis)
        {
            this.trnid = trnid;
            //
            this.startstnname = startstnname;
            this.endstnname = endstnname;
            //
            this.stopcount = stopcount;

            // Both lists are copied element by element, so later changes to the caller's lists do
            // not reach this item. A null argument leaves the field null.
            if (stnNames != null)
            {
                this.stnNames = new List<string>();
                foreach (string stnName in stnNames)
                {
                    this.stnNames.Add(stnName);
                }
            }

            if (allstopnames != null)
            {
                this.allstopnames = new List<string>();
                foreach (string str in allstopnames)
                {
                    this.allstopnames.Add(str);
                }
            }
            //
            this.dpttime = dpttime;
            this.arrtime = arrtime;
            //
            this.dptdis = dptdis;
            this.arrdis = arrdis;
        }

        /// <summary>
        /// 车次
        /// </summary>
        public string strTrnID
        {
            get { return this.trnid; }
            set { this.trnid = value; }
        }

        /// <summary>
        /// 始发站名
        /// </summary>
        public string StartStnName
        {
            get { return this.startstnname; }
            set { this.startstnname = value; }
        }

        /// <summary>
        /// 终到站名
        /// </summary>
        public string EndStnName
        {
            get { return this.endstnname; }
            set { this.endstnname = value; }
        }

        /// <summary>
        /// 停站数
        /// </summary>
        public int nStopCount
        {
            get { return this.stopcount; }
            set { this.stopcount = value; }
        }

        /// <summary>
        /// 始发时间
        /// </summary>
        public DateTime DptTime
        {
            get { return this.dpttime; }
            set { this.dpttime = value; }
        }

        /// <summary>
        /// 终到时间
        /// </summary>
        public DateTime ArrTime
        {
            get { return this.arrtime; }
            set { this.arrtime = value; }
        }

        /// <summary>
        /// 获得显著停站数
        /// </summary>
        /// <returns></returns>
        public int GetAllStopCount()
        {
            // No run of consecutive stops was found for this train, so there is nothing to count.
            if (allstopnames == null)
            {
                return 0;
            }
            int nstartindex = -1;
            int nendindex = -1;

            // Finds where the run's first and last station sit in the route list and returns the
            // inclusive count between them. For route [A,B,C,D,E,F] and run [B,E], start is 1 and
            // end is 4, which gives 4. The scan stops at the end name.
            for (int i = 0; i < stnNames.Count; i++)
            {
                if (stnNames[i] == allstopnames[0])
                {
                    nstartindex = i;
                }
                else if (stnNames[i] == allstopnames[1])
                {
                    nendindex = i;
                    break;
                }
            }

            // If either name is absent from the route, the result is 0 rather than a partial
            // count.
            if (nendindex == -1 || nstartindex == -1)
            {
                return 0;
            }

            return (nendindex - nstartindex + 1);
        }

        /// <summary>
        /// 计算停站比率
        /// 计算方式为：
        /// 系统自动计算出的停站数与系统自动计算出的不停站数之比
        /// </summary>
        /// <returns></returns>
        public float GetStopRatio()
        {
            //计算车次总停站数
            int nAllStopN = stnNames.Count;
            //车次系统自动计算出的不停站数
            int nNonStop = GetAllStopCount();

            // Removes the run of consecutive stops from both the stop count and the route's
            // station count before dividing. The numerator is cast to float first so the division
            // keeps its fraction. For example, 8 stops, 20 route stations and a run of 4 give
            // (8-4)/(20-4) = 0.25.
            float fStopRatio = (float)(stopcount - nNonStop) / (nAllStopN - nNonStop);

            return fStopRatio;
        }

        /// <summary>
        /// 运行距离
        /// </summary>
        /// <returns></returns>
        public float GetTripDistance()
        {
            // End-station mileage minus start-station mileage, so the sign follows how the two
            // mileages are ordered on the line.
            return (arrdis - dptdis);
        }
    }

    /// <summary>
    /// 列车进行个别列车分析
    /// </summary>
    public class SpecialTrainAnalysisInfo
    {
        private int type;
        private List<SpecialTrainAnalysisItem> analysisitems;
        /// <summary>
        /// Shared route helper holding one route at a time. CalculateAllStopsSection and
        /// AnalyzeThisTrain each call Initialize before reading station names, so every read
        /// depends on the most recent Initialize call.
        /// </summary>
        private TripRoute tripRoute;
        //
        private DiagramInfo.DiagramInfoInterface dgInfoIntfc;
        private DiagramInfo.ExternalFuncLib diExternalFuncLib;
        private FunctionLib.FunctionLibInterface funcLibIntfc;

        /// <summary>
        /// One collector per train type; the type number is stored only for nType and does not
        /// filter trains here, since the caller passes matching trains to AnalyzeThisTrain.
        /// </summary>
        public SpecialTrainAnalysisInfo(int type, DiagramInfo.DiagramInfoInterface dgInfoIntfc)
        {
            this.type = type;
            analysisitems = new List<SpecialTrainAnalysisItem>();
            tripRoute = new TripRoute(dgInfoIntfc);
            this.dgInfoIntfc = dgInfoIntfc;
            this.diExternalFuncLib = new DiagramInfo.ExternalFuncLib();
            funcLibIntfc = new FunctionLib.FunctionLibInterface();
        }

        /// <summary>
        /// 列车类型
        /// </summary>
        public int nType
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// 计算停站总数和自动计算显著停站的车站总数
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private List<string> CalculateAllStopsSection(DiagramInfo.TrainItem item)
        {
            DiagramInfo.StartStopStationsInfo startStopStations = item.GetStartStopStationsInfo();
            // Builds the route between the train's own start and end stations so that the stop run
            // is searched in route order.
            tripRoute.Initialize(startStopStations.StartStnName, startStopStations.EndStnName);
            List<string> stationnames = tripRoute.GetRouteStationNames();
            if (stationnames == null)
            {
                return null;
            }

            // 连续停站的开始车站位置
            int nstartindex = -1;
            // 连续停站的结束车站位置
            int nendindex = -1;

            // Finds the first index where four consecutive route stations are all normal stops.
            // After that, the next station that is not a stop closes the run at the station before
            // it. The Count-4 bound keeps i+3 inside the list, so only indices up to Count-5 are
            // scanned. Example with 10 stations: stops at 0-3 and a pass at 4 give start 0, and at
            // i=4 the end becomes 3.
            for (int i = 0; i < stationnames.Count - 4; i++)
            {
                if (nstartindex != -1 && item.IsNormalStop(stationnames[i]) == false)
                {
                    nendindex = i - 1;
                    break;
                }
                
                if (nstartindex == -1 && item.IsNormalStop(stationnames[i]) == true
                    && item.IsNormalStop(stationnames[i + 1]) == true
                    && item.IsNormalStop(stationnames[i + 2]) == true
                    && item.IsNormalStop(stationnames[i + 3]) == true )
                {
                    nstartindex = i;
                }
            }

            // The end index is only set after the start index, so this is the case where no
            // four-stop run exists.
            if (nstartindex == -1 && nendindex == -1)
            {
                return null;
            }
            
            List<string> stops = new List<string>();
            stops.Add(stationnames[nstartindex]);
            // If no non-stop station closed the run inside the scanned range, the run is taken to
            // reach the train's end station.
            if (nendindex != -1)
            {
                stops.Add(stationnames[nendindex]);
            }
            else
            {
                stops.Add(startStopStations.EndStnName);
            }

            return stops;
        }

        /// <summary>
        /// 计算一列车的停站数
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private int CalculateStopCount(DiagramInfo.TrainItem item)
        {
            int nStop = 0;
            // Counts normal stops over every station name in the diagram, not only the stations on
            // this train's route. It returns -1 when the diagram gives no station list, and that
            // -1 is stored as the stop count.
            List<string> stnnames = dgInfoIntfc.GetAllStationNames();
            if (stnnames == null)
            {
                return -1;
            }

            foreach (string stn in stnnames)
            {
                if (item.IsNormalStop(stn))
                {
                    nStop++;
                }
            }
            return nStop;
        }

        public void AnalyzeThisTrain(DiagramInfo.TrainItem item)
        {
            int stopcount = CalculateStopCount(item);
            //
            List<string> stops = CalculateAllStopsSection(item);
            //
            String strstartstnname = item.GetStartStopStationsInfo().StartStnName;
            String strendstnname = item.GetStartStopStationsInfo().EndStnName;

            DateTime dpttime;
            // For down trains, departure is read at the start station and arrival at the end
            // station; for up trains the two stations are swapped. The first GetTime argument is
            // true for the value stored as departure and false for arrival.
            if (item.IsDown == true)
            {
                dpttime = item.GetTime(true, strstartstnname);
            }
            else
            {
                dpttime = item.GetTime(true, strendstnname);
            }
            DateTime arrtime;
            if (item.IsDown == true)
            {
                arrtime = item.GetTime(false, strendstnname);
            }
            else
            {
                arrtime = item.GetTime(false, strstartstnname);
            }

            // Both mileages come from the same line list and station dictionary, so their
            // difference is measured along one reference.
            float fdptdis = diExternalFuncLib.GetThisStationDistance(strstartstnname, dgInfoIntfc.GetLineInfoList(), dgInfoIntfc.GetStationsDic());
            float farrdis = diExternalFuncLib.GetThisStationDistance(strendstnname, dgInfoIntfc.GetLineInfoList(), dgInfoIntfc.GetStationsDic());

            // Reinitialised with the same endpoints because TripRoute keeps only its last route.
            // The names read here become the item's route list, used for the stop-run count and
            // the ratio.
            tripRoute.Initialize( strstartstnname,  strendstnname);
            //一头一尾
            List<string> stnNames = tripRoute.GetRouteStationNames(); //始发站与终到站之间的车站名字集合
          
            SpecialTrainAnalysisItem analysisitem = new SpecialTrainAnalysisItem(item.ID, strstartstnname, strendstnname, stnNames,stopcount, stops, dpttime, arrtime, fdptdis, farrdis);
            // Items accumulate in call order; a train analysed twice produces two items with the
            // same ID.
            analysisitems.Add(analysisitem);
        }

        public List<string> GetTrainIDs()
        {
            // IDs come out in analysis order, so down trains precede up trains within a type, and
            // duplicates are kept.
            List<string> listresult = new List<string>();
            foreach (SpecialTrainAnalysisItem item in analysisitems)
            {
                listresult.Add(item.strTrnID);
            }
            return listresult;
        }

        /// <summary>
        /// 一共参与个别列车分析的车次总数
        /// </summary>
        /// <returns></returns>
        public int GetTrainIDCount()
        {
            // Counts by iteration; the result equals analysisitems.Count.
            int nresult = 0;
            foreach (SpecialTrainAnalysisItem item in analysisitems)
            {
                nresult++;
            }
            return nresult;
        }

        /// <summary>
        /// 出行分析结果占用不占用某车次
        /// </summary>
        /// <param name="ID">车次, 需严格区分大小写</param>
        /// <returns></returns>
        public bool Contains(string ID)
        {
            bool bresult = false;

            foreach (SpecialTrainAnalysisItem item in analysisitems)
            {
                // Ordinal, case-sensitive match; the first matching item ends the search.
                if (item.strTrnID == ID)
                {
                    return true;
                }
            }

            return bresult;
        }

        /// <summary>
        /// 计算直达车原图停站数
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int GetStopCount(string ID)
        {
            // -1 means the ID was not found, but it can also be a stored stop count of -1 from
            // CalculateStopCount.
            int nresult = -1;
            foreach (SpecialTrainAnalysisItem item in analysisitems)
            {
                if (item.strTrnID == ID)
                {
                    nresult = item.nStopCount;

                    break;
                }
            }
            return nresult;
        }

        /// <summary>
        /// 获得系统自动计算的显著停站数
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int GetAllStopCount(string ID)
        {
            // -1 when the ID is absent; 0 can still mean the train has no four-stop run.
            int nresult = -1;
            foreach (SpecialTrainAnalysisItem item in analysisitems)
            {
                if (item.strTrnID == ID)
                {
                    nresult = item.GetAllStopCount();
                    break;
                }
            }
            return nresult;
        }

        /// <summary>
        /// 车次合规率
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public float GetStopRatio(string ID)
        {
            // -1 when the ID is absent; only the first item with this ID is used.
            float fresult = -1;
            foreach (SpecialTrainAnalysisItem item in analysisitems)
            {
                if (item.strTrnID == ID)
                {
                    fresult = item.GetStopRatio();
                    break;
                }
            }
            return fresult;
        }

        /// <summary>
        /// 算列车运行距离
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public float GetTripDistance(string ID)
        {
            // -1 when the ID is absent; a real distance can be negative, so callers cannot rely on
            // the sign alone.
            float fresult = -1;
            foreach (SpecialTrainAnalysisItem item in analysisitems)
            {
                if (item.strTrnID == ID)
                {
                    fresult = item.GetTripDistance();
                    break;
                }
            }
            return fresult;
        }

        /// <summary>
        /// 计算车次出发时间
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DateTime GetDepartureTime(string ID)
        {
            // DateTime.MinValue (zero ticks) is returned when no item has this ID.
            DateTime dtresult = new DateTime(0);
            foreach (SpecialTrainAnalysisItem item in analysisitems)
            {
                if (item.strTrnID == ID)
                {
                    dtresult = item.DptTime;
                    break;
                }
            }
            return dtresult;
        }

        /// <summary>
        /// 计算车次到达时间
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DateTime GetArrivalTime(string ID)
        {
            DateTime dtresult = new DateTime(0);
            foreach (SpecialTrainAnalysisItem item in analysisitems)
            {
                if (item.strTrnID == ID)
                {
                    dtresult = item.ArrTime;
                    break;
                }
            }
            return dtresult;
        }

        /// <summary>
        /// 计算车次运行速度
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public float GetTrainSpeed(string ID)
        {
            float fresult = -1;
            foreach (SpecialTrainAnalysisItem item in analysisitems)
            {
                if (item.strTrnID == ID)
                {
                    float tripdis = item.GetTripDistance();
                    DateTime t1 = item.ArrTime;
                    DateTime t2 = item.DptTime;
                    // Elapsed time from departure to arrival as computed by the function library.
                    // Distance per second times 3600 gives distance units per hour; for example,
                    // 120 over 7200 s gives 60.
                    TimeSpan ts = funcLibIntfc.SubtractTimes(t1, t2);
                    fresult = tripdis / (float)ts.TotalSeconds * 3600;

                    break;
                }
            }
            return fresult;
        }

        /// <summary>
        /// 车次平均停站比例
        /// </summary>
        /// <returns></returns>
        public float GetMeanStopRatio()
        {
            // Each ID is looked up again, so with duplicate IDs every copy contributes the first
            // item's ratio. The sum is divided by the number of IDs.
            List<string> trnids = GetTrainIDs();
            float fresult = (float)0.0;

            foreach (string strID in trnids)
            {
                float fstopratio = GetStopRatio(strID);

                fresult += fstopratio;
            }

            return (fresult / trnids.Count);
        }

        /// <summary>
        /// 车次平均运行速度
        /// </summary>
        /// <returns></returns>
        public float GetMeanTrainSpeed()
        {
            // Averages per-train speeds, not total distance over total time, so each train weighs
            // equally whatever its length.
            List<string> trnids = GetTrainIDs();
            float fresult = (float)0.0;

            foreach (string strID in trnids)
            {
                float fspeed = GetTrainSpeed(strID);

                fresult += fspeed;
            }

            return (fresult / trnids.Count);
        }
    }

    /// <summary>
    /// 个别列车分析
    /// </summary>
    public class SpecialTrainAnalysis
    {
        //每一个结果按照类型存储
        //SpecialTrainAnalysisInfo存储计算结果
        private List<SpecialTrainAnalysisInfo> results;

        private DiagramInfo.DiagramInfoInterface dgInfoIntfc;
        private DiagramInfo.ExternalFuncLib externalFuncLib;
        private FunctionLib.FunctionLibInterface funcLibIntfc;

        /// <summary>
        /// Down and up trains from the last StartAnalysis call; these lists stay empty until
        /// StartAnalysis runs.
        /// </summary>
        private List<DiagramInfo.TrainItem> trainsdown;
        private List<DiagramInfo.TrainItem> trainsup;

        /// <summary>
        /// The external library is stored but each collector creates its own instance, so per-train
        /// distances do not use this one.
        /// </summary>
        public SpecialTrainAnalysis(DiagramInfo.DiagramInfoInterface dgInfoIntfc, DiagramInfo.ExternalFuncLib externalFuncLib)
        {
            results = new List<SpecialTrainAnalysisInfo>();
            funcLibIntfc = new FunctionLib.FunctionLibInterface();

            this.dgInfoIntfc = dgInfoIntfc;
            this.externalFuncLib = externalFuncLib;
            trainsdown = new List<TrainItem>();
            trainsup = new List<TrainItem>();
        }

        /// <summary>
        /// 计算某一种列车的个别车分析结果
        /// </summary>
        /// <param name="nType"></param>
        private void AnalyzeThisTrainType(int nType)
        {
            //一种列车类型的分析
            SpecialTrainAnalysisInfo analysisInfo = new SpecialTrainAnalysisInfo(nType, this.dgInfoIntfc);

            // 首先分析下行车
            foreach (DiagramInfo.TrainItem item in trainsdown)
            {
                // Only trains whose Type equals the index being analysed enter this collector.
                // Down trains go first, so their items precede the up trains' items.
                if (item.Type == nType)
                {
                    analysisInfo.AnalyzeThisTrain(item);
                }
            }

            // 然后分析上行车
            foreach (DiagramInfo.TrainItem item in trainsup)
            {
                if (item.Type == nType)
                {
                    analysisInfo.AnalyzeThisTrain(item);
                }
            }

            // Appended rather than stored by index, so a collector's position depends on call
            // order. StartAnalysis calls this with 1, 2, 3 and so on, which puts type n at n-1.
            results.Add(analysisInfo);
        }
        private SpecialTrainAnalysisInfo GetResult( int nType)
        {
            // Valid type numbers run from 1 to the number of stored collectors. Any other number
            // gives null, which each public wrapper turns into its own not-found value.
            if (nType >= 1 && nType <= results.Count)
            {
                return results[nType - 1];
            }
            return null;
        }

        /// <summary>
        /// 启动个别车分析
        /// </summary>
        public void StartAnalysis()
        {
            //全部列车类型
            List<DiagramInfo.TrainTypeSetting> types = dgInfoIntfc.dgSetting.GetTrainTypeSettings();
            // With at most one type setting there is nothing to analyse, because index 0 is
            // skipped below.
            if (types.Count <= 1)
            {
                return;
            }

            trainsdown = dgInfoIntfc.GetTrainInfo().GetTrains(true);
            trainsup = dgInfoIntfc.GetTrainInfo().GetTrains(false);

            // Type index 0 is never analysed: with 4 type settings, types 1, 2 and 3 are stored at
            // positions 0, 1 and 2. A second call appends further collectors after these, and
            // GetResult keeps returning the earlier ones.
            for (int i = 1; i < types.Count; i++)
            {     
                AnalyzeThisTrainType(i);

            }
        }

        /// <summary>
        /// 出行分析结果占用某种车次的车次
        /// </summary>
        /// <param name="nType">要索引的列车类型代号</param>
        /// <returns></returns>
        public List<string> GetTrainIDs(int nType)
        {
            // GetResult is evaluated twice. An out-of-range type returns null instead of an empty
            // list.
            if (GetResult(nType) != null)
            {
                return GetResult(nType).GetTrainIDs();
            }
            return null;
        }

        /// <summary>
        /// 某种车次占用车次总数
        /// </summary>
        /// <param name="nType"></param>
        /// <returns></returns>
        public int GetTrainIDCount(int nType)
        {
            if (GetResult(nType) != null)
            {
                return GetResult(nType).GetTrainIDCount();
            }
            return -1;
        }

        /// <summary>
        /// 所有列车类型的分析结果总车次总数
        /// </summary>
        /// <returns></returns>
        public int GetTotalResultCount()
        {
            // Sums over every stored collector, including any appended by repeated StartAnalysis
            // calls.
            int nresult = 0;
            foreach (SpecialTrainAnalysisInfo item in results)
            {
                nresult += item.GetTrainIDCount();
            }
            return nresult;
        }

        /// <summary>
        /// 某种列车类型的分析结果占用不占用某车次
        /// </summary>
        /// <param name="nType"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool Contains(int nType, string ID)
        {
            if (GetResult(nType) != null)
            {
                return GetResult(nType).Contains(ID);
            }
            return false;
        }

        /// <summary>
        /// 计算直达车原图停站数
        /// </summary>
        /// <param name="nType"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int GetStopCount(int nType, string ID)
        {
            if (GetResult(nType) != null)
            {
                return GetResult(nType).GetStopCount(ID);
            }
            return -1;
        }

        /// <summary>
        /// 获得系统自动计算的显著停站数
        /// </summary>
        /// <param name="nType"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int GetAllStopCount(int nType, string ID)
        {
            if (GetResult(nType) != null)
            {
                return GetResult(nType).GetAllStopCount(ID);
            }
            return -1;
        }

        /// <summary>
        /// 车次合规率
        /// </summary>
        /// <param name="nType"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public float GetStopRatio(int nType, string ID)
        {
            if (GetResult(nType) != null)
            {
                return GetResult(nType).GetStopRatio(ID);
            }
            return -1;
        }

        /// <summary>
        /// 算列车运行距离
        /// </summary>
        /// <param name="nType"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public float GetTripDistance(int nType, string ID)
        {
            if (GetResult(nType) != null)
            {
                return GetResult(nType).GetTripDistance(ID);
            }
            return -1;
        }

        /// <summary>
        /// 计算车次出发时间
        /// </summary>
        /// <param name="nType"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DateTime GetDepartureTime(int nType, string ID)
        {
            if (GetResult(nType) != null)
            {
                return GetResult(nType).GetDepartureTime(ID);
            }
            return new DateTime(0);
        }

        /// <summary>
        /// 计算车次到达时间
        /// </summary>
        /// <param name="nType"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DateTime GetArrivalTime(int nType, string ID)
        {
            if (GetResult(nType) != null)
            {
                return GetResult(nType).GetArrivalTime(ID);
            }
            return new DateTime(0);
        }

        /// <summary>
        /// 计算车次运行速度
        /// </summary>
        /// <param name="nType"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public float GetTrainSpeed(int nType, string ID)
        {
            if (GetResult(nType) != null)
            {
                return GetResult(nType).GetTrainSpeed(ID);
            }
            return -1;
        }

        /// <summary>
        /// 某种列车类型的车次平均停站比例
        /// </summary>
        /// <param name="nType"></param>
        /// <returns></returns>
        public float GetMeanStopRatio(int nType)
        {
            if (GetResult(nType) != null)
            {
                return GetResult(nType).GetMeanStopRatio();
            }
            return -1;
        }

        /// <summary>
        /// 某一种车次类型的平均运行速度
        /// </summary>
        /// <param name="nType"></param>
        /// <returns></returns>
        public float GetMeanTrainSpeed(int nType)
        {
            if (GetResult(nType) != null)
            {
                return GetResult(nType).GetMeanTrainSpeed();
            }
            return -1;
        }

        /// <summary>
        /// 计算停站合规率的扣分比例
        /// </summary>
        /// <param name="ratio"></param>
        /// <returns></returns>
        public float GetScoreOfStopRatio(float ratio)
        {
            // Bands step down by 0.05 of ratio while the deduction rises by 0.1. Above 0.75 gives
            // 0, and exactly 0.75 falls in the 0.1 band. For example, 0.62 gives 0.3. Anything
            // under 0.3, including the -1 not-found value, gives 1.0.
            if (ratio > 0.75)
            {
                return (float)0.0;
            }
            else if (ratio >= 0.7)
            {
                return (float)0.1;
            }
            else if (ratio >= 0.65)
            {
                return (float)0.2;
            }
            else if (ratio >= 0.6)
            {
                return (float)0.3;
            }
            else if (ratio >= 0.55)
            {
                return (float)0.4;
            }
            else if (ratio >= 0.5)
            {
                return (float)0.5;
            }
            else if (ratio >= 0.45)
            {
                return (float)0.6;
            }
            else if (ratio >= 0.4)
            {
                return (float)0.7;
            }
            else if (ratio >= 0.35)
            {
                return (float)0.8;
            }
            else if (ratio >= 0.3)
            {
                return (float)0.9;
            }
            else
            {
                return (float)1.0;
            }
        }

        /// <summary>
        /// 计算运行速度的扣分比例
        /// </summary>
        /// <param name="speed"></param>
        /// <returns></returns>
        public float GetScoreOfTrainSpeed(float speed)
        {
            // The deduction grows with speed, and each upper bound is inclusive: up to 40 gives 0,
            // 42 gives 0.1 and 58 gives 0.6. Above 65 the steps shrink to 0.05, and anything over
            // 110 gives 1.0. The -1 not-found value gives 0.
            if (speed <= (float)40.0)
            {
                return (float)0.0;
            }
            else if (speed <= (float)42.0)
            {
                return (float)0.1;
            }
            else if (speed <= (float)45.0)
            {
                return (float)0.2;
            }
            else if (speed <= (float)47.0)
            {
                return (float)0.3;
            }
            else if (speed <= (float)50.0)
            {
                return (float)0.4;
            }
            else if (speed <= (float)55.0)
            {
                return (float)0.5;
            }
            else if (speed <= (float)60.0)
            {
                return (float)0.6;
            }
            else if (speed <= (float)65.0)
            {
                return (float)0.7;
            }
            else if (speed <= (float)70.0)
            {
                return (float)0.75;
            }
            else if (speed <= (float)80.0)
            {
                return (float)0.8;
            }
            else if (speed <= (float)90.0)
            {
                return (float)0.85;
            }
            else if (speed <= (float)100.0)
            {
                return (float)0.9;
            }
            else if (speed <= (float)110.0)
            {
                return (float)0.95;
            }
            else
            {
                return (float)1.0;
            }
        }
    }
}
