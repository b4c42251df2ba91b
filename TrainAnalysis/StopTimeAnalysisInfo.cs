/*
 * Collects the stop entries of one train and answers queries over them. Each entry records a
 * station, its contact type, the stop duration, and waits while meeting trains and while being
 * met. AddResult appends entries in order. Other methods filter or count entries by contact type,
 * or return a span from the first entry whose station name matches. A station that is not found
 * yields a zero TimeSpan, the same value as a real zero-length span.
 */
using System;
using System.Collections.Generic;

using DiagramInfo;
using ExternalFuncLib = DiagramInfo.ExternalFuncLib;

using FunctionLib;

namespace TrainAnalysis
{
    /// <summary>
    /// 车次停站时间分析中的单个条目: 单个停站车站的情况
    /// </summary>
    public class StopTimeAnalysisItem
    {
        /// <summary>
        /// Classifies the stop; GetStationNames and GetResultCountForThisContactType filter on it.
        /// </summary>
        private TrainContactType trncontacttype;
        private string stnname;
        private TimeSpan stoptimespan;
        private TimeSpan beforetimespan;
        private TimeSpan aftertimespan;

        public StopTimeAnalysisItem(TrainContactType trncontacttype, string stnname, TimeSpan stoptimespan, 
                                    TimeSpan beforetimespan, TimeSpan aftertimespan)
        {
            this.trncontacttype = trncontacttype;
            this.stnname = stnname;
            this.stoptimespan = stoptimespan;
            this.beforetimespan = beforetimespan;
            this.aftertimespan = aftertimespan;
        }

        /// <summary>
        /// 停站类型
        /// </summary>
        public TrainContactType TrnContactType
        {
            get { return this.trncontacttype; }
            set { this.trncontacttype = value; }
        }

        /// <summary>
        /// 站名
        /// </summary>
        public string stnName
        {
            get { return this.stnname; }
            set { this.stnname = value; }
        }

        /// <summary>
        /// 停站时分
        /// </summary>
        public TimeSpan StopTimeSpan
        {
            get { return this.stoptimespan; }
            set { this.stoptimespan = value; }
        }

        /// <summary>
        /// 会让站会车留时
        /// </summary>
        public TimeSpan BeforeTimeSpan
        {
            get { return this.beforetimespan; }
            set { this.beforetimespan = value; }
        }

        /// <summary>
        /// 被会让站会车留时
        /// </summary>
        public TimeSpan AfterTimeSpan
        {
            get { return this.aftertimespan; }
            set { this.aftertimespan = value; }
        }

    }

    /// <summary>
    /// 车次停站时间分析的信息
    /// </summary>
    public class StopTimeAnalysisInfo
    {
        /// <summary>
        /// Entries in insertion order; nothing prevents one station from being added twice.
        /// </summary>
        private List<StopTimeAnalysisItem> results;

        public StopTimeAnalysisInfo()
        {
            results = new List<StopTimeAnalysisItem>();
        }

        public void AddResult(TrainContactType trncontacttype, string stnName, TimeSpan stoptimespan, 
                                TimeSpan beforetimespan, TimeSpan aftertimespan)
        {
            // Each call creates a new item, so repeated calls for one station leave several
            // entries.
            StopTimeAnalysisItem item = new StopTimeAnalysisItem(trncontacttype, stnName, stoptimespan, 
                                                    beforetimespan, aftertimespan);
            results.Add(item);
        }

        /// <summary>
        /// 获得某一种停站类型的所有站名
        /// </summary>
        /// <returns></returns>
        public List<string> GetStationNames(TrainContactType trncontacttype)
        {
            // Keeps insertion order, and a station added twice under this type appears twice.
            // Returns an empty list, not null, when nothing matches.
            List<string> listresult = new List<string>();
            foreach (StopTimeAnalysisItem item in results)
            {
                if (item.TrnContactType == trncontacttype)
                {
                    listresult.Add(item.stnName);
                }
            }
            return listresult;
        }

        /// <summary>
        /// 获得全部分析结果的总数
        /// </summary>
        /// <returns></returns>
        public int GetTotalResultCount()
        {
            return results.Count;
        }

        /// <summary>
        /// 获得一种停站类型的分析结果数量
        /// </summary>
        /// <param name="trncontacttype"></param>
        /// <returns></returns>
        public int GetResultCountForThisContactType(TrainContactType trncontacttype)
        {
            // Counts matching entries with a linear scan; 0 when the type never occurs.
            int nresult = 0;
            for (int i = 0; i < results.Count; i++)
            {
                if (results[i].TrnContactType == trncontacttype)
                {
                    nresult++;
                }
            }
            return nresult;
        }
        /// <summary>
        /// 检索某个车站的停站时分
        /// </summary>
        /// <param name="stnName"></param>
        /// <returns></returns>
        public TimeSpan GetStopTime(string stnName)
        {
            // Only the first entry for a station counts. Names are compared with case-sensitive
            // equality.
            TimeSpan tsresult = new TimeSpan(0);
            // 遍历所有分析成果, 找到相应的车站
            foreach (StopTimeAnalysisItem item in results)
            {
                if (item.stnName == stnName)
                {
                    tsresult = item.StopTimeSpan;
                    break;
                }
            }
            return tsresult;
        }

        /// <summary>
        /// 会让站会车留时
        /// </summary>
        /// <param name="stnName"></param>
        /// <returns></returns>
        public TimeSpan GetBeforeTimeSpan(string stnName)
        {
            // Zero when the station is absent; the first matching entry wins.
            TimeSpan tsresult = new TimeSpan(0);
            // 遍历所有分析成果, 找到相应的车站
            foreach (StopTimeAnalysisItem item in results)
            {
                if (item.stnName == stnName)
                {
                    tsresult = item.BeforeTimeSpan;
                    break;
                }
            }
            return tsresult;
        }

        /// <summary>
        /// 被会让站会车留时
        /// </summary>
        /// <param name="stnName"></param>
        /// <returns></returns>
        public TimeSpan GetAfterTimeSpan(string stnName)
        {
            // Zero when the station is absent; the first matching entry wins.
            TimeSpan tsresult = new TimeSpan(0);
            // 遍历所有分析成果, 找到相应的车站
            foreach (StopTimeAnalysisItem item in results)
            {
                if (item.stnName == stnName)
                {
                    tsresult = item.AfterTimeSpan;
                    break;
                }
            }
            return tsresult;
        }
    }
}
