/*
 * Holds one station's diagram settings and converts them to and from an XML element: its name,
 * distance, whether arrival and departure lines are shown, line and station type, line offset and
 * a linked drawing path. GetXml writes eight child elements in a fixed order, and SetXml reads
 * them back by position, so the two methods must change together. SetXml also reads the later
 * fields only for higher file version numbers. The copy constructor and CopyAllItems copy the same
 * eight fields, so one instance can take over another's values without sharing the object.
 */
using System.Xml;

namespace DiagramInfo
{
    public class StationItem
    {
        //駅名
        private string name;

        //距離程
        private float distance;

        //到着線表示
        private bool arr;

        //出発線表示
        private bool dpt;

        //線種別
        private DiagramEnums.LineType lntype;

        //駅種別
        private DiagramEnums.StationType stntype;

        // 駅線配線オフセット
        private float stnLineOffset;

        //リンクされるダイヤ図ファイル　絶対パスで格納する。　設定しない場合にはパスは空。　その前提で処理を作る。
        //　ダイヤ作成ツール　連携用。
        private string strLinkedDrawingPath;

        //コンストラクタ
        public StationItem()
        {
            // The default constructor shows departure lines but not arrival lines. It does not set
            // stnLineOffset, which stays at the field default of 0.
            name = "";          //駅名
            distance = 0f;      //距離
            arr = false;        //到着
            dpt = true;         //出発
            lntype = DiagramEnums.LineType.NarrowSolid;
            stntype = DiagramEnums.StationType.NormalStationType;
            strLinkedDrawingPath = "";
        }

        //コンストラクタ
        public StationItem(string name, float dst, bool arr, bool dpt, DiagramEnums.LineType lntyp,
            DiagramEnums.StationType stntyp, float stnLineOffset, string strLinkedDrawingPath)
        {
            this.name = name;
            distance = dst;
            this.arr = arr;
            this.dpt = dpt;
            lntype = lntyp;
            stntype = stntyp;
            StnLineOffset = stnLineOffset;
            this.strLinkedDrawingPath = strLinkedDrawingPath;
        }

        //コンストラクタ
        public StationItem(StationItem item)
        {
            // Copies field by field. Strings are immutable, so sharing their references does not
            // tie the two items together.
            name = item.Name;
            distance = item.Distance;
            arr = item.Arrival;
            dpt = item.Departure;
            lntype = item.LnType;
            stntype = item.StnType;
            StnLineOffset = item.StnLineOffset;
            strLinkedDrawingPath = item.LinkedDrawingPath;
        }

        //************** プロパティ　駅名 ******************
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        //********** プロパティ  距離 *******************
        public float Distance
        {
            get { return distance; }
            set { distance = value; }
        }

        //********** プロパティ　到着線表示 **************
        public bool Arrival
        {
            get { return arr; }
            set { arr = value; }
        }

        //********** プロパティ　出発線表示 **************
        public bool Departure
        {
            get { return dpt; }
            set { dpt = value; }
        }

        //************プロパティ　線種別 ********************
        public DiagramEnums.LineType LnType
        {
            get { return lntype; }
            set { lntype = value; }
        }

        //************プロパティ　駅種別 ********************
        public DiagramEnums.StationType StnType
        {
            get { return stntype; }
            set { stntype = value; }
        }


        //************プロパティ　駅　線配線オフセット ********************
        public float StnLineOffset
        {
            get { return stnLineOffset; }
            set { stnLineOffset = value; }
        }

        //リンクされる図表ファイルのパス
        public string LinkedDrawingPath
        {
            get { return strLinkedDrawingPath; }
            set { strLinkedDrawingPath = value; }
        }


        //************ＸＭＬ書き込み関連　******************
        public XmlElement GetXml(XmlDocument doc)
        {
            // The element names are short codes, but SetXml looks at each element's position
            // rather than its name, so this order of appending is the file layout.
            XmlElement nd = doc.CreateElement("StnDtls");

            XmlElement nd_n = doc.CreateElement("StnNm");
            nd_n.AppendChild(doc.CreateTextNode( name));
            nd.AppendChild(nd_n);

            XmlElement nd_d = doc.CreateElement("Dstc");
            // Numbers and booleans are written with ToString in the current culture and read back
            // by SetXml with float.Parse and bool.Parse, which also default to the current
            // culture.
            nd_d.AppendChild(doc.CreateTextNode(distance.ToString()));
            nd.AppendChild(nd_d);

            XmlElement nd_a = doc.CreateElement("Arr");
            nd_a.AppendChild(doc.CreateTextNode(arr.ToString()));
            nd.AppendChild(nd_a);

            XmlElement nd_dp = doc.CreateElement("Dpt");
            nd_dp.AppendChild(doc.CreateTextNode(dpt.ToString()));
            nd.AppendChild(nd_dp);

            XmlElement nd_l = doc.CreateElement("LnTyp");
            // Enums are stored as their integer values, so renumbering the LineType or StationType
            // members would change what already saved files mean.
            int lt = (int)lntype;
            nd_l.AppendChild(doc.CreateTextNode(lt.ToString()));
            nd.AppendChild(nd_l);

            XmlElement nd_s = doc.CreateElement("StnTyp");
            int st = (int)stntype;
            nd_s.AppendChild(doc.CreateTextNode(st.ToString()));
            nd.AppendChild(nd_s);

            XmlElement nd_o = doc.CreateElement("StnLnOfst");
            nd_o.AppendChild(doc.CreateTextNode(stnLineOffset.ToString()));
            nd.AppendChild(nd_o);

            XmlElement nd_l_p = doc.CreateElement("LkdDrwgPth");
            nd_l_p.AppendChild(doc.CreateTextNode(strLinkedDrawingPath));
            nd.AppendChild(nd_l_p);

            return nd;
        }

        public void SetXml(XmlElement node, float fVersion)
        {
            // Children are taken in sibling order rather than by name: name, distance, arrival,
            // departure, line type, station type, offset, then the linked path.
            XmlElement nd_n = (XmlElement)node.FirstChild;
            XmlElement nd_d = (XmlElement)nd_n.NextSibling;
            XmlElement nd_a = (XmlElement)nd_d.NextSibling;
            XmlElement nd_dp = (XmlElement)nd_a.NextSibling;
            XmlElement nd_l = (XmlElement)nd_dp.NextSibling;
            XmlElement nd_s = (XmlElement)nd_l.NextSibling;
            XmlElement nd_o = (XmlElement)nd_s.NextSibling;
            XmlElement nd_l_p = null;
            // The linked path element is looked for only when fVersion is 2.5 or higher. For lower
            // versions nd_l_p stays null, and the path keeps its current value.
            if (fVersion >= 2.5)
            {
                nd_l_p = (XmlElement)nd_o.NextSibling;
            }

            name = nd_n.FirstChild.Value;
            distance = float.Parse(nd_d.FirstChild.Value);
            arr = bool.Parse(nd_a.FirstChild.Value);
            dpt = bool.Parse(nd_dp.FirstChild.Value);
            lntype = (DiagramEnums.LineType)int.Parse(nd_l.FirstChild.Value);
            stntype = (DiagramEnums.StationType)int.Parse(nd_s.FirstChild.Value);

            // The offset element is always located, but its text is read only from version 3.03 on
            // and only if it has a child node. For example, a file of version 3.0 leaves
            // stnLineOffset at whatever the item held before.
            if (fVersion >= 3.03 && nd_o.FirstChild != null)
            {
                stnLineOffset = float.Parse(nd_o.FirstChild.Value);
            }

            // The null checks let an element with no text node leave the path unchanged instead of
            // reading from a missing child.
            if (fVersion >= 2.5 && nd_l_p != null && nd_l_p.FirstChild != null)
            {
                strLinkedDrawingPath = nd_l_p.FirstChild.Value;
            }
        }

        /// <summary>
        /// Overwrites this instance's eight fields with those of item, the same set the copy
        /// constructor takes, so an existing StationItem can be updated in place.
        /// </summary>
        public void CopyAllItems(StationItem item)
        {
            name = item.Name;
            distance = item.Distance;
            arr = item.Arrival;
            dpt = item.Departure;
            lntype = item.LnType;
            stntype = item.StnType;
            StnLineOffset = item.StnLineOffset;
            LinkedDrawingPath = item.LinkedDrawingPath;
        }
    } //StationItem
}
