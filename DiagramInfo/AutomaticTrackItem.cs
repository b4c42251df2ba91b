/*
 * Records how many tracks run between a start station and an end station, and converts that to and
 * from a TrkNmElmt XML element. Its children are start station, end station and track count,
 * written and read in that order.
 */
using System.Xml;

namespace DiagramInfo
{
    public class AutomaticTrackItem
    {
        private string startstnname;	//! 起始駅
        private string endstnname;		//! 終着駅
        private int trackcount;			//! 線路数
        
        //! コンストラクタ（引数0）
        public AutomaticTrackItem()
        {
            startstnname = "";
            endstnname = "";
            trackcount = 0;
        }

        //! プロパティ [in/out]string startstnname 起始駅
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

        //! プロパティ [in/out]int trackcount 線路数
        public int TrackCount
        {
            get { return trackcount; }
            set { trackcount = value; }
        }

        //! XmlElementを返す関数
        public XmlElement GetXml(XmlDocument doc) 
        {
            XmlElement rnode = doc.CreateElement("TrkNmElmt");

            XmlElement node = doc.CreateElement("StStn");
            XmlNode textnode = doc.CreateTextNode(this.startstnname);
            node.AppendChild(textnode);
            rnode.AppendChild(node);

            node = doc.CreateElement("EdStn");
            textnode = doc.CreateTextNode(this.endstnname);
            node.AppendChild(textnode);
            rnode.AppendChild(node);

            node = doc.CreateElement("TrkNm");
            // The count is written as a plain decimal integer, which int.Parse in SetXml turns
            // back into the same value.
            textnode = doc.CreateTextNode(this.trackcount.ToString());
            node.AppendChild(textnode);
            rnode.AppendChild(node);

            return rnode;
        }

        //! XmlElement nodeからセットする関数
        public void SetXml(XmlElement node) {
            // Children are found by position from FirstChild via NextSibling, not by element name,
            // so any extra node ahead of or between them would be read as the wrong field.
            System.Xml.XmlElement stnstnnode = (System.Xml.XmlElement)node.FirstChild;
            System.Xml.XmlNode textnode = stnstnnode.FirstChild;
            this.startstnname = textnode.Value;

            System.Xml.XmlElement edstnnode = (System.Xml.XmlElement)stnstnnode.NextSibling;
            textnode = edstnnode.FirstChild;
            this.endstnname = textnode.Value;

            System.Xml.XmlElement trknmnode = (System.Xml.XmlElement)edstnnode.NextSibling;
            textnode = trknmnode.FirstChild;
            // int.Parse throws on empty or non-numeric text and on values outside the int range.
            this.trackcount = int.Parse(textnode.Value);
        }
    }
}
