/*
 * Represents one row of a train's timetable: a station name, a departure time, a stop duration,
 * and whether the train stops normally, makes an operational stop or passes through. The tick-0
 * DateTime serves both as a cleared time and as the passing marker. GetXml writes that marker as
 * "PSG", and GetDepartureTimeFromXML turns it back into tick 0 for files of version 4.0 or later.
 * SetTimeUp and SetTimeDown shift a time and wrap it back into the default day by calling each
 * other with a 24-hour shift.
 */
using System;
using System.Xml;
using FunctionLib;

namespace DiagramInfo
{
    public class TimeTableItem
    {
        //時刻表行

        //停車駅名
        private string stnname;

        //時刻（発車時刻）
        private DateTime time;

        //各駅停車の停車時間
        private TimeSpan stptime;

        //駅種別
        private DiagramEnums.StopType stptype;   //通過駅を使う場合

        //コンストラクタ
        public TimeTableItem()
        {
            stnname = "";
            time = new DateTime(0);
            stptime = new TimeSpan(0);
            stptype = DiagramEnums.StopType.NormalStopType;
        }

        //コンストラクタ
        public TimeTableItem(string stnname, DateTime time, TimeSpan stptime, DiagramEnums.StopType stptype)
        {
            this.stnname = stnname;
            this.time = time;
            this.stptime = stptime;
            this.stptype = stptype;
        }

        //************** プロパティ　駅名 ******************
        public string StationName
        {
            get { return stnname; }
            set { stnname = value; }
        }
        //**************プロパティ　時刻**********************
        public DateTime Time
        {
            get { return time; }
            set { time = value; }
        }
        //*************　プロパティ　停車時刻 *****************
        public TimeSpan StpTime
        {
            get { return stptime; }
            set { stptime = value; }
        }

        //*************　プロパティ　駅種別 *****************
        public DiagramEnums.StopType StpType
        {
            get { return stptype; }
            set { stptype = value; }
        }

        /// <summary>
        /// Only files of version 4.0 or later may hold "PSG". For those files a normal time has its
        /// date replaced by a fixed day, while older files are parsed as they are. The initial
        /// DateTime.Now is always overwritten.
        /// </summary>
        private DateTime GetDepartureTimeFromXML(XmlElement dpttime, float fVersion)
        {
            DateTime time = DateTime.Now;

            // passage time special case
            if (fVersion >= 4.0)
            {
                string strTime = dpttime.FirstChild.Value;

                // Passage time 
                if (strTime == "PSG")
                {
                    // save passage time as year 1, month 1, day 1, hour 0, minutes 0, seconds 0 
                    time = new DateTime(1, 1, 1, 0, 0, 0);
                }
                else
                {
                    // save normal time 
                    // split time and set to year 2009 data 

                    // XMLに記録されている時間  年月日の情報は無い
                    DateTime XMLtime = DateTime.Parse(strTime);

                    // 年月日　は　2009年1月1日　固定とする
                    time = new DateTime(2009, 1, 1, XMLtime.Hour, XMLtime.Minute, XMLtime.Second);

                }
            }
            else
            // normal 
            {
                // If the text holds only a time, DateTime.Parse supplies the current date, so
                // pre-4.0 times are not moved onto the fixed day.
                time = DateTime.Parse(dpttime.FirstChild.Value);
            }

            return time;
        }

        //************ＸＭＬ書き込み関連　******************
        public XmlElement GetXml(XmlDocument doc)
        {
            XmlElement nd = doc.CreateElement("TmElmt");

            XmlElement nd_n = doc.CreateElement("StnNm");
            nd_n.AppendChild(doc.CreateTextNode(stnname));
            nd.AppendChild(nd_n);

            XmlElement nd_t = doc.CreateElement("Dp");

            // 通過時刻
            if (stptype == DiagramEnums.StopType.PassageType && time == new DateTime(1, 1, 1, 0, 0, 0))
            {
                nd_t.AppendChild(doc.CreateTextNode("PSG"));
            }
            else
            // normal time 
            {
                // The "T" format is the current culture's long time pattern with no date, which
                // GetDepartureTimeFromXML reads back with DateTime.Parse.
                nd_t.AppendChild(doc.CreateTextNode(time.ToString("T")));
            }

            nd.AppendChild(nd_t);

            XmlElement nd_s = doc.CreateElement("Sp");
            nd_s.AppendChild(doc.CreateTextNode(stptime.ToString()));
            nd.AppendChild(nd_s);

            XmlElement nd_l = doc.CreateElement("StTyp");
            int st = (int)stptype;
            nd_l.AppendChild(doc.CreateTextNode(st.ToString()));
            nd.AppendChild(nd_l);

            return nd;
        }

        /*
         * [in] fVersion - DiagramInfo.DiagEditInfo.DEV_VERSION
         */
        public void SetXml(XmlElement node, float fVersion)
        {
            // Children are read by position in the order GetXml writes them: name, departure time,
            // stop time, stop type.
            XmlElement nd_n = (XmlElement)node.FirstChild;
            XmlElement nd_t = (XmlElement)nd_n.NextSibling;
            XmlElement nd_s = (XmlElement)nd_t.NextSibling;
            XmlElement nd_l = (XmlElement)nd_s.NextSibling;

            stnname = nd_n.FirstChild.Value;

            // time 
            time = GetDepartureTimeFromXML(nd_t, fVersion);

            // TimeSpan.ToString in GetXml produces text that TimeSpan.Parse accepts; for example,
            // a 90-second stop round-trips as 00:01:30.
            stptime = TimeSpan.Parse(nd_s.FirstChild.Value);
            stptype = (DiagramEnums.StopType)int.Parse(nd_l.FirstChild.Value);
        }

        ///////////////////////常備駅に関する処理//////////////////////////
        //通常停車にする
        public void SetNormalStop()
        {
            stptype = DiagramEnums.StopType.NormalStopType;
        }
        //通常停車かどうか
        public bool IsNormalStop()
        {
            return (stptype == DiagramEnums.StopType.NormalStopType);
        }

        //常備駅にする
        public void SetOperationalStop()
        {
            stptype = DiagramEnums.StopType.OperationalStopType;
        }
        //常備駅かどうか
        public bool IsOperationalStop()
        {
            return (stptype == DiagramEnums.StopType.OperationalStopType);
        }

        //通過駅にする
        public void SetPassage()
        {
            // Setting passage also clears the time to tick 0, which is what makes GetXml write
            // "PSG" for this row.
            stptype = DiagramEnums.StopType.PassageType;
            Time = new DateTime(0);
            StpTime = new TimeSpan(0);
        }
        //通過駅かどうか
        public bool IsPassage()
        {
            return (stptype == DiagramEnums.StopType.PassageType);
        }

        //ダイヤが選択された場合に時刻をクリアする関数
        public void ClearTime()
        {
            Time = new DateTime(0);
            StpTime = new TimeSpan(0);
        }

        //ダイヤのスライド関数
        //上げる場合(時刻を早くする)
        public void SetTimeUp(int nHour, int nMinute, int nSecond)
        {
            //非表示ならば調整しない
            if (Time != new DateTime(0))
            {
                //一旦上げる
                Time -= new TimeSpan(nHour, nMinute, nSecond);
            }

            // Worked example: 00:10 on the default day moved up by 30 minutes becomes 23:40 on the
            // previous day. That is below min, so SetTimeDown adds 24 hours, giving 23:40 on the
            // default day. A tick-0 time is never shifted above.
            DateTime min = new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 0, 0, 0);
            if (Time < min)
            {
                //新期日へ繰り下げる
                SetTimeDown(24, 0, 0);
            }
        }

        //下げる場合（時刻を遅くする）
        public void SetTimeDown(int nHour, int nMinute, int nSecond)
        {
            //非表示ならば調整しない
            if (Time != new DateTime(0))
            {
                //一旦下げる
                Time += new TimeSpan(nHour, nMinute, nSecond);
            }

            // Worked example: 23:50 moved down by 20 minutes becomes 00:10 on the next day. That
            // is above max, so SetTimeUp takes 24 hours off, giving 00:10 on the default day.
            // Exactly midnight of the next day is not wrapped because the test is strict.
            DateTime max = new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY + 1, 0, 0, 0);
            if (Time > max)
            {
                //新期日へ繰り上げる
                SetTimeUp(24, 0, 0);
            }
        }
    } //TimeTableItem
}
