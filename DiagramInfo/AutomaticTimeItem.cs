/*
 * Describes one timed segment between a start station and an end station: its travel time and its
 * stop time. GetXml writes a TmElmt element whose four children are, in order, start, end, travel
 * time and stop time. SetXml reads them back by position in that same order. AutomaticTrainItem
 * uses both methods when it saves and loads its segments.
 */
using System;
using System.Xml;

namespace DiagramInfo
{
    public class AutomaticTimeItem
    {
        private string startstnname;		//! 始発駅
        private string endstnname;			//! 終着駅
        private TimeSpan reqtime;			//! 所要時分
        private TimeSpan stptime;			//! 停車時分
        
        //! コンストラクタ（引数0）
        public AutomaticTimeItem()
        {
            startstnname = "";
            endstnname = "";
            // Both times start at zero ticks, so a fresh item adds nothing when its times are
            // summed.
            reqtime = new TimeSpan(0);
            stptime = new TimeSpan(0);
        }

        //! プロパティ [in/out]string startstnname 始発駅
        public string StartStnName
        {
            get { return startstnname; }
            set { startstnname = value; }
        }

        //! プロパティ [in/out]string endstnname 終着駅
        public string EndStnName
        {
            get { return endstnname; }
            set { endstnname = value; }
        }

        //! プロパティ [in/out]TimeSpan reqtime 所要時分
        public TimeSpan ReqTime
        {
            get { return reqtime; }
            set { reqtime = value; }
        }

        //! プロパティ [in/out]TimeSpan stptime 停車時分
        public TimeSpan StpTime
        {
            get { return stptime; }
            set { stptime = value; }
        }

        //! XmlElementを返す関数
        public XmlElement GetXml(XmlDocument doc)
        {
            XmlElement rnode = doc.CreateElement("TmElmt");		//! 時間情報項目
            XmlElement node = doc.CreateElement("StStn");		//! 始発駅（エレメント）
            XmlNode stnnode = doc.CreateTextNode(this.startstnname);	//! 始発駅名（テキスト）
            node.AppendChild(stnnode);
            rnode.AppendChild(node);

            node = doc.CreateElement("EdStn");		//! 終着駅（エレメント）
            stnnode = doc.CreateTextNode(this.endstnname);	//! 終着駅名（テキスト）
            node.AppendChild(stnnode);
            rnode.AppendChild(node);

            node = doc.CreateElement("RqTm");		//! 所要時分（エレメント）
            // TimeSpan.ToString uses the constant format, so 2 minutes 30 seconds is written as
            // "00:02:30" and a span of a day or more gets a leading day count such as
            // "1.00:00:00". TimeSpan.Parse in SetXml reads all of these back.
            stnnode = doc.CreateTextNode(this.reqtime.ToString());	//! 所要時分（テキスト）
            node.AppendChild(stnnode);
            rnode.AppendChild(node);

            node = doc.CreateElement("StpTm");		//! 停車時分（エレメント）
            stnnode = doc.CreateTextNode(this.stptime.ToString());	//! 停車時分（テキスト）
            node.AppendChild(stnnode);
            rnode.AppendChild(node);

            return rnode;
        }

        //! XmlElement nodeからセットする関数
        public void SetXml(XmlElement node)
        {
            // Each child is reached by position, not by name, so the element must keep the GetXml
            // order with no other nodes in between. Each child also needs a text node, since a
            // missing child or text node leaves a null reference here.
            XmlElement startstnnode = (XmlElement)node.FirstChild;		//! 始発駅
            XmlNode stationnode = startstnnode.FirstChild;		//! 始発駅名
            this.startstnname = stationnode.Value.ToString();

            XmlElement endstnnode = (XmlElement)startstnnode.NextSibling;		//! 終着駅
            stationnode = endstnnode.FirstChild;		//! 終着駅名
            this.endstnname = stationnode.Value.ToString();

            XmlElement requiredtimenode = (XmlElement)endstnnode.NextSibling;		//! 所要時分
            XmlNode requiredtimevalue = requiredtimenode.FirstChild;	//! 時分
            this.reqtime = TimeSpan.Parse(requiredtimevalue.Value.ToString());

            XmlElement stoptimenode = (XmlElement)requiredtimenode.NextSibling;		//! 停車時分
            XmlNode stoptimevalue = stoptimenode.FirstChild;		//! 停車時分
            this.stptime = TimeSpan.Parse(stoptimevalue.Value.ToString());

        }
    }
}
