/*
 * Holds the drawing settings for one train type, namely its name, line color, line style and
 * stop/pass mode, and converts them to and from an XML element. GetXml writes four child elements
 * in a fixed order and SetXml reads them back by position, so the two methods must stay in step.
 */
using System;
using System.Xml;
using System.Drawing;

namespace DiagramInfo
{
    /// <summary>
    /// 線色,線種別を保持する
    /// </summary>
    public class TrainTypeSetting
    {

        private string type;//種別
        private Color drwcolor;//線の色
        private DiagramEnums.LineType lntype;//線種別
        private DiagramEnums.StopPassType stppstype;//通過型の選択
        /// <summary>
        /// 種別表のコンストラクタ
        /// </summary>
        public TrainTypeSetting()
        {
            this.type = "";
            this.drwcolor = Color.Black;
            this.lntype = DiagramEnums.LineType.NarrowSolid;
            this.stppstype = DiagramEnums.StopPassType.ArrowStopPass;
        }
        /// <summary>
        /// 種別表のコンストラクタ。
        /// </summary>
        /// <param name="type">種別</param>
        /// <param name="drwcolor">線色</param>
        /// <param name="lntype">線種別</param>
        public TrainTypeSetting(string type, Color drwcolor, DiagramEnums.LineType lntype, DiagramEnums.StopPassType stppstype)
        {
            this.type = type;
            this.drwcolor = drwcolor;
            this.lntype = lntype;
            this.stppstype = stppstype;
        }
        /// <summary>
        /// 種別設定
        /// </summary>
        public string Type
        {
            get { return this.type; }
            set { this.type = value; }
        }
        /// <summary>
        /// 線色
        /// </summary>
        public Color DrwColor
        {
            get { return this.drwcolor; }
            set { this.drwcolor = value; }
        }
        /// <summary>
        /// 線種別
        /// </summary>
        public DiagramEnums.LineType LnType
        {
            get { return this.lntype; }
            set { this.lntype = value; }
        }
        /// <summary>
        /// 通過形態
        /// </summary>
        public DiagramEnums.StopPassType StpPsType
        {
            get { return this.stppstype; }
            set { this.stppstype = value; }
        }
        /// <summary>
        /// Get XML Object
        /// </summary>
        /// <param name="doc">XML Document</param>
        /// <returns>table of Train Type Setting XML Element</returns>
        public XmlElement GetXml(XmlDocument doc)
        {
            //種別IDをセットする
            XmlElement TrnTypElmt = doc.CreateElement("TrnTypElmt");

            XmlElement TrnTypNmElmt = doc.CreateElement("TrnTypNm");
            TrnTypNmElmt.AppendChild(doc.CreateTextNode(this.type));
            TrnTypElmt.AppendChild(TrnTypNmElmt);
            //線色をセットする
            XmlElement ClrElmt = doc.CreateElement("Clr");
            // Color is stored as its alpha, red, green and blue byte values joined by hyphens;
            // opaque red, for example, becomes 255-255-0-0.
            string strClr = this.drwcolor.A.ToString() + "-"
                + this.drwcolor.R.ToString() + "-"
                + this.drwcolor.G.ToString() + "-"
                + this.drwcolor.B.ToString();
            ClrElmt.AppendChild(doc.CreateTextNode(strClr));
            TrnTypElmt.AppendChild(ClrElmt);
            //線形をセットする
            XmlElement LnTypElmt = doc.CreateElement("LnTyp");
            // Enums are stored as their integer values, so renumbering LineType or StopPassType
            // members would change how saved data loads.
            int nLnTyp = (int)this.lntype;
            LnTypElmt.AppendChild(doc.CreateTextNode(nLnTyp.ToString()));
            TrnTypElmt.AppendChild(LnTypElmt);

            XmlElement StpPsgTypElmt = doc.CreateElement("StpPsgTyp");
            int nStpPsgType = (int)this.stppstype;
            StpPsgTypElmt.AppendChild(doc.CreateTextNode(nStpPsgType.ToString()));
            TrnTypElmt.AppendChild(StpPsgTypElmt);

            return TrnTypElmt;
        }
        /// <summary>
        /// Set XML Object
        /// </summary>
        /// <param name="node">XML node element</param>
        public void SetXml(XmlElement node)
        {
            //種別IDをセットする
            XmlElement TrnTypElmt = (XmlElement)node.FirstChild;
            // Children are taken by position: the first holds the type name, then color, line type
            // and stop/pass type follow as siblings in GetXml's order.
            XmlElement ClrElmt = (XmlElement)TrnTypElmt.NextSibling;
            XmlElement LnTypElmt = (XmlElement)ClrElmt.NextSibling;
            XmlElement StpPsTypElmt = (XmlElement)LnTypElmt.NextSibling;

            this.type = TrnTypElmt.FirstChild.Value;

            string strColr = ClrElmt.FirstChild.Value;
            // Splitting on '-' gives the parts in A, R, G, B order, matching Color.FromArgb's
            // argument order; the repeated characters in the separator array have no extra effect.
            // Int32.Parse throws on non-numeric text, and FromArgb throws on values outside 0 to
            // 255.
            string[] tmpStrArray = strColr.Split(new char[] { '-', '-', '-', '-' });
            this.drwcolor = Color.FromArgb(
                Int32.Parse(tmpStrArray[0]),
                Int32.Parse(tmpStrArray[1]),
                Int32.Parse(tmpStrArray[2]),
                Int32.Parse(tmpStrArray[3]));

            // The integer is cast without a range check, so a number with no matching member loads
            // as an undefined enum value.
            this.lntype = (DiagramEnums.LineType)Int32.Parse(LnTypElmt.FirstChild.Value);

            this.stppstype = (DiagramEnums.StopPassType)Int32.Parse(StpPsTypElmt.FirstChild.Value);
        }
    }
}
