/*
 * Holds one line's name, terminal station names, start and end distances, a main-line flag and the
 * line's stations, and moves that data to and from XML and between instances. GetXml writes the
 * fields as fixed child elements followed by the StationInfo element, and SetXml reads them back
 * strictly by position, so the two must keep the same element order. CopyAllItems gives the target
 * its own copy of the station collection.
 */
using System;
using System.Xml;

namespace DiagramInfo
{
    public class LineInfo
    {
        private String strName;
        private String strStartStnName;
        private String strEndStnName;
        private float fStartDis;
        private float fEndDis;
        private bool bIsMainLine;
        private StationInfo stationInfo;

        public LineInfo()
        {
            strName = "";
            strStartStnName = "";
            strEndStnName = "";
            fStartDis = 0.0F;
            fEndDis = 0.0F;
            bIsMainLine = false;
            stationInfo = new StationInfo();
        }

        #region プロパティ Property
        public String Name
        {
            set { strName = value; }
            get { return strName; }
        }

        public String StartStnName
        {
            set { strStartStnName = value; }
            get { return strStartStnName; }
        }

        public String EndStnName
        {
            set { strEndStnName = value; }
            get { return strEndStnName; }
        }

        public float StartDis
        {
            set { fStartDis = value; }
            get { return fStartDis; }
        }

        public float EndDis
        {
            set { fEndDis = value; }
            get { return fEndDis; }
        }

        public bool IsMainLine
        {
            set { bIsMainLine = value; }
            get { return bIsMainLine; }
        }
        #endregion

        #region 保存と読込 Save and Load
        /// <summary>
        /// Writes children in the order Nm, StStn, EdStn, StDstc, EdDstc, then StationItems;
        /// IsMainLine is not written.
        /// </summary>
        public XmlElement GetXml(XmlDocument doc)
            {
                XmlElement lninfoele = doc.CreateElement("LineInfo");

                XmlElement nme = doc.CreateElement("Nm");
                XmlText nmet = doc.CreateTextNode(this.Name);
                nme.AppendChild(nmet);
                lninfoele.AppendChild(nme);

                XmlElement stststnele = doc.CreateElement("StStn");
                XmlText ststnt = doc.CreateTextNode(this.StartStnName);
                stststnele.AppendChild(ststnt);
                lninfoele.AppendChild(stststnele);

                XmlElement stedstnele = doc.CreateElement("EdStn");
                XmlText stedstnt = doc.CreateTextNode(this.EndStnName);
                stedstnele.AppendChild(stedstnt);
                lninfoele.AppendChild(stedstnele);

                XmlElement stdistnysopele = doc.CreateElement("StDstc");
                // ToString here and float.Parse in SetXml both use the current culture's number
                // format, so a value written as "1,5" reads back only under a culture with the
                // same decimal separator.
                XmlText stdistnysopt = doc.CreateTextNode(fStartDis.ToString());
                stdistnysopele.AppendChild(stdistnysopt);
                lninfoele.AppendChild(stdistnysopele);

                XmlElement eddistnysopele = doc.CreateElement("EdDstc");
                XmlText eddistnysopt = doc.CreateTextNode(fEndDis.ToString());
                eddistnysopele.AppendChild(eddistnysopt);
                lninfoele.AppendChild(eddistnysopele);

                XmlElement staele = stationInfo.GetXml(doc);
                lninfoele.AppendChild(staele);

                return lninfoele;
            }

            /// <summary>
            /// Walks siblings from the first child without checking element names, so each step
            /// assumes the GetXml order; IsMainLine keeps whatever value it already had.
            /// </summary>
            public void SetXml(XmlElement node, float fVersion)
            {
                XmlElement nmeele = (XmlElement)node.FirstChild;
                // The name needs a text child; unlike the station names below, there is no
                // fallback for an empty Nm element.
                this.Name = nmeele.FirstChild.Value.ToString();
                XmlElement ststnele = (XmlElement)nmeele.NextSibling;
                // An empty element such as <StStn /> has no text child, so the name becomes ""
                // rather than null.
                if (ststnele.FirstChild != null && ststnele.FirstChild.Value != null)
                    this.StartStnName = ststnele.FirstChild.Value.ToString();
                else
                    this.StartStnName = "";
                XmlElement edstnele = (XmlElement)ststnele.NextSibling;
                if (edstnele.FirstChild != null && edstnele.FirstChild.Value != null)
                    this.EndStnName = edstnele.FirstChild.Value.ToString();
                else
                    this.EndStnName = "";
                XmlElement stdistnysopele = (XmlElement)edstnele.NextSibling;
                // Distance elements must hold text that float.Parse accepts in the current
                // culture, otherwise it throws FormatException.
                fStartDis = float.Parse(stdistnysopele.FirstChild.Value.ToString());
                XmlElement eddistnysopele = (XmlElement)stdistnysopele.NextSibling;
                fEndDis = float.Parse(eddistnysopele.FirstChild.Value.ToString());
                XmlElement staele = (XmlElement)eddistnysopele.NextSibling;
                stationInfo.SetXml(staele, fVersion);
            }
        #endregion

        /// <summary>
        /// A null source leaves this instance unchanged. Scalars are copied directly, while the
        /// stations go into a fresh StationInfo with its own list, dictionary and StationItem
        /// objects.
        /// </summary>
        public void CopyAllItems(LineInfo info)
        {
            if (info == null)
            {
                return;
            }
            strName = info.Name;
            strStartStnName = info.StartStnName;
            strEndStnName = info.EndStnName;
            StartDis = info.StartDis;
            EndDis = info.EndDis;
            bIsMainLine = info.bIsMainLine;

            StationInfo newinfo = new StationInfo();
            newinfo.CopyAllItems(info.stationInfo);
            stationInfo = newinfo;
        }

        #region 便利な関数 Useful Functions
        /// <summary>
        /// Returns the live StationInfo, not a copy; callers such as MergeTrains read its names and
        /// dictionary directly, and changes made through it alter this line.
        /// </summary>
        public StationInfo GetStationInfo()
        {
            return stationInfo;
        }
        #endregion
    }
}
