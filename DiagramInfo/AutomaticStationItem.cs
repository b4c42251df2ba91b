/*
 * Holds one station's name and two yes/no capabilities, and converts them to and from an XML
 * element. GetXml writes a parent element with three child elements in a fixed order. SetXml reads
 * them back purely by position, so the two methods must keep the same child order.
 */
using System.Xml;

namespace DiagramInfo
{
    public class AutomaticStationItem
    {
        private string stnname;			//! 駅名
        private bool issidingpossible;		//! 通線可能か
        private bool isexchangepossible;	//! 交換可能か
        
        //! コンストラクタ（引数0）
        public AutomaticStationItem()
        {
            stnname = "";
            issidingpossible = false;
            isexchangepossible = false;
        }

        //! プロパティ [in/out]string stnname 駅名
        public string StationName
        {
            get { return stnname; }
            set { stnname = value; }
        }

        //! プロパティ [in/out]bool issidingpossible 通線可能か
        public bool IsSidingPossible
        {
            get { return issidingpossible; }
            set { issidingpossible = value; }
        }

        //! プロパティ [in/out]bool isexchangepossible 交換可能か
        public bool IsExchangePossible
        {
            get { return isexchangepossible; }
            set { isexchangepossible = value; }
        }

        //! XmlElementを返す関数
        public XmlElement GetXml(XmlDocument doc) 
        {
            XmlElement rnode = doc.CreateElement("駅情報項目");

            XmlElement node = doc.CreateElement("駅名");
            XmlNode textnode = doc.CreateTextNode(this.stnname);
            node.AppendChild(textnode);
            rnode.AppendChild(node);

            node = doc.CreateElement("待避可能か");
            // bool.ToString writes "True" or "False", and bool.Parse in SetXml reads either back.
            textnode = doc.CreateTextNode(this.issidingpossible.ToString());
            node.AppendChild(textnode);
            rnode.AppendChild(node);

            node = doc.CreateElement("交換可能か");
            textnode = doc.CreateTextNode(this.isexchangepossible.ToString());
            node.AppendChild(textnode);
            rnode.AppendChild(node);
            
            return rnode;
        }

        //! XmlElement nodeからセットする関数
        public void SetXml(XmlElement node) 
        {
            // Children are taken by position with FirstChild and NextSibling, and their element
            // names are never checked. The node must hold exactly the name, siding and exchange
            // elements in that order, each with a text child, with nothing such as whitespace
            // nodes between them.
            XmlElement stnnamenode = (System.Xml.XmlElement)node.FirstChild;
            System.Xml.XmlNode textnode = stnnamenode.FirstChild;
            this.stnname = textnode.Value;

            XmlElement sidingnode = (XmlElement)stnnamenode.NextSibling;
            textnode = sidingnode.FirstChild;
            // bool.Parse accepts only true or false, ignoring case, and throws FormatException for
            // any other text.
            this.issidingpossible = bool.Parse(textnode.Value);

            XmlElement exchangenode = (XmlElement)sidingnode.NextSibling;
            textnode = exchangenode.FirstChild;
            this.isexchangepossible = bool.Parse(textnode.Value);
        }
    }

}
