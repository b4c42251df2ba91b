/*
 * Keeps the two user choices for the timetable view and saves them to or restores them from XML.
 * One choice is whether operational stops are split into rows by departure time, and the other is
 * whether seconds are shown.
 */
using System.Xml;

namespace DiagramInfo
{
    //時刻表でユーザーが設定する項目
    public class TimeTableSetting
    {
        //常備駅を出発時刻で行を分けるかどうか
        private bool operationalstoptype;

        //秒を時刻表で表示するか
        private bool seconddisplaytype;

        //コンストラクタ
        public TimeTableSetting()
        {
            // Splitting is on and seconds are off by default, the same values that ClearAllInfo
            // restores.
            operationalstoptype = true;
            seconddisplaytype = false;
        }
        public TimeTableSetting(bool opnlstoptype, bool seconddisplaytype)
        {
            operationalstoptype = opnlstoptype;
            this.seconddisplaytype = seconddisplaytype;
        }

        //**********プロパティ　常備駅を出発時刻で行の分割 ******************
        public bool OperationalStopType
        {
            get { return operationalstoptype; }
            set { operationalstoptype = value; }
        }

        //**********プロパティ　秒を時刻表で表示するか ******************
        public bool SecondDisplayType
        {
            get { return seconddisplaytype; }
            set { seconddisplaytype = value; }
        }

        //******************** ほかのメソッド ********************
        //時刻表設定値の初期化
        public void ClearAllInfo()
        {
            operationalstoptype = true;
            seconddisplaytype = false;
        }

        //************ＸＭＬ書き込み関連　******************
        public XmlElement GetXml(XmlDocument doc)
        {
            // Each flag is written as bool.ToString text, which bool.Parse in SetXml accepts.
            XmlElement nd = doc.CreateElement("TmtblStgDtls");

            XmlElement nd_o = doc.CreateElement("OprnlStpTyp");
            nd_o.AppendChild(doc.CreateTextNode(operationalstoptype.ToString()));
            nd.AppendChild(nd_o);

            XmlElement nd_s = doc.CreateElement("ScdDsplyTyp");
            nd_s.AppendChild(doc.CreateTextNode(seconddisplaytype.ToString()));
            nd.AppendChild(nd_s);

            return nd;
        }

        //XMLから読み込む
        //  [in] node - XML element 
        public void SetXml(XmlElement node)
        {
            // Reading is by position, with no check of element names or of a file version. The
            // first child is the operational-stop flag and its next sibling is the seconds flag,
            // so this order has to match GetXml.
            XmlElement nd_o = (XmlElement)node.FirstChild;
            operationalstoptype = bool.Parse(nd_o.FirstChild.Value);

            XmlElement nd_s = (XmlElement)nd_o.NextSibling;
            seconddisplaytype = bool.Parse(nd_s.FirstChild.Value);
        }
    } //TimeTableSetting
}
