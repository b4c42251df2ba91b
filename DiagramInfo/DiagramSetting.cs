/*
 * Holds the display settings for a train diagram and an ordered list of train types whose list
 * position is the integer type ID. The settings cover time-axis scale and zoom, station-axis zoom,
 * the visible hour range, the hour range for hiding begin/end lines, frame colour, small-ID and
 * small-stop-circle flags, and the default type index. The constructor and ClearAllInfo seed three
 * localized default types through MultiLanguageInterface, using the culture captured at
 * construction. GetXml writes the values as child elements in a fixed order, and SetXml reads them
 * back by walking siblings in that same order, skipping elements that fVersion says an older file
 * lacks. Lookup methods turn a type ID into a name, colour, pen or stop/pass style, and most fall
 * back to black narrow solid for an ID past the end of the list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using static DiagramInfo.DiagramEnums;
using System.Windows.Forms;
using System.Globalization;
using MultiLanguage;

namespace DiagramInfo
{
    /// <summary>
    /// ダイヤグラム図の初期設定クラス
    /// </summary>
    public class DiagramSetting
    {
        /// <summary>
        /// Defaults to 60 in the constructor and in ClearAllInfo, and is persisted as the first
        /// child element.
        /// </summary>
        private int scale;                            // 時間軸目盛間（line本数で表現。25線なら25）
        private int zoom;                             // 時間軸広さ倍率
        private int stationszoom;                     // 駅間軸広さ倍率
        private bool isbeginendnodraw;                // 発着線非表示

        private int starthour;                        // 表示開始時刻
        private int endhour;                          // 表示終了時刻
        private int nodrawstarthour;                  // 非表示開始時刻
        private int nodrawendhour;                    // 非表示終了時刻

        private Color framecolor;                     // フレーム色　2003.05.06
        /// <summary>
        /// Persisted as the text "True" or "False" and read back with bool.Parse.
        /// </summary>
        private bool bsmalltrnid;                     // 小さな列車番号を使う
        private bool bsmallstopcircle;                // 小さなstopcircleを使う
        /// <summary>
        /// Index into traintypes. The default of 0 selects the first entry, which in the seeded
        /// list is the local type.
        /// </summary>
        private int defaulttraintype;                 // デフォルトの種別

        /// <summary>
        /// Set once in the constructor. ClearAllInfo reuses it, so reset type names follow the
        /// culture at construction even if CurrentCulture changes afterwards.
        /// </summary>
        CultureInfo m_Culture;

        /// <summary>
        /// 列車番号印刷を変更する
        /// </summary>
        /// <remarks>2003.07.11</remarks>
        public bool bSmallTrnID
        {
            get { return bsmalltrnid; }
            set { bsmalltrnid = value; }
        }

        /// <summary>
        /// StopCircleを小さくして描画するかどうか
        /// </summary>
        /// <remarks>2003.11.03</remarks>
        public bool bSmallStopCircle
        {
            get { return bsmallstopcircle; }
            set { bsmallstopcircle = value; }
        }

        /// <summary>
        /// デフォルトの種別番号を取得設定する
        /// </summary>
        /// <remarks>2003.05.06</remarks>
        public int DefaultTrainType
        {
            get { return defaulttraintype; }
            set { defaulttraintype = value; }
        }

        /// <summary>
        /// （仮）このバージョンにて追加した列車や駅が接続可能かどうか
        /// </summary>
        public bool bCarMgmt
        {
            get { return bcarmgmt; }
            set { bcarmgmt = value; }
        }


        /// <summary>
        /// （仮）このバージョンにて追加した列車や駅が接続可能かどうか
        /// </summary>
        public bool bSubCarMgmt
        {
            get { return bsubcarmgmt; }
            set { bsubcarmgmt = value; }
        }

        /// <summary>
        /// （仮）
        /// </summary>
        public bool bSidingDrawing
        {
            get { return bsidingdrawing; }
            set { bsidingdrawing = value; }
        }

        /// <summary>
        /// （仮）
        /// </summary>
        public bool bHourDrawing
        {
            get { return bhourdrawing; }
            set { bhourdrawing = value; }
        }
        /// <summary>
        /// 素早く変更するモード
        /// </summary>
        public bool bRapidDrawingMode
        {
            get { return brapiddrawingmode; }
            set { brapiddrawingmode = value; }
        }

        /// <summary>
        /// List position is the type ID used by GetTrainTypeString, GetTrainPen, GetTrainColor and
        /// GetTrainStopPassType. Reordering or removing an entry shifts the meaning of every later
        /// ID, and GetXml/SetXml keep this order.
        /// </summary>
        private List<TrainTypeSetting> traintypes;

        /// <summary>
        /// Of these five flags, only bcarmgmt is written by GetXml and read by SetXml. The other
        /// four keep whatever value they hold in memory.
        /// </summary>
        private bool bcarmgmt;
        private bool bsubcarmgmt;
        private bool bsidingdrawing;
        private bool bhourdrawing;
        private bool brapiddrawingmode;

        #region プロパティ
        /// <summary>
        /// 目盛間
        /// </summary>
        public int Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        /// <summary>
        /// 時間軸広さ倍率
        /// </summary>
        public int Zoom
        {
            get { return zoom; }
            set { zoom = value; }
        }

        /// <summary>
        /// 駅間軸広さ倍率
        /// </summary>
        public int StationsZoom
        {
            get { return stationszoom; }
            set { stationszoom = value; }
        }

        /// <summary>
        /// 発着線非表示時間帯
        /// </summary>
        public bool IsBeginEndNoDraw
        {
            get { return isbeginendnodraw; }
            set { isbeginendnodraw = value; }
        }

        /// <summary>
        /// 表示開始時刻
        /// </summary>
        public int StartHour
        {
            get { return starthour; }
            set { starthour = value; }
        }

        /// <summary>
        /// 表示終了時刻
        /// </summary>
        public int EndHour
        {
            get { return endhour; }
            set { endhour = value; }
        }

        /// <summary>
        /// 発着線非表示開始時刻
        /// </summary>
        public int NoDrawStartHour
        {
            get { return nodrawstarthour; }
            set { nodrawstarthour = value; }
        }

        /// <summary>
        /// 発着線非表示終了時刻
        /// </summary>
        public int NoDrawEndHour
        {
            get { return nodrawendhour; }
            set { nodrawendhour = value; }
        }

        /// <summary>
        /// フレーム色を取得設定する
        /// </summary>
        public Color FrameColor
        {
            get { return framecolor; }
            set { framecolor = value; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DiagramSetting()
        {
            // The constructor and ClearAllInfo assign the same values for scale, zoom, station
            // zoom, hours, colour and flags, so a fresh object and a cleared one match on those
            // fields.
            Scale = 60;                     // 表示目盛
            Zoom = 100;                     // 表示倍率

            StationsZoom = 100;             // 駅間表示倍率

            // True means begin/end lines are hidden in the NoDrawStartHour to NoDrawEndHour band.
            // Both of those hours start at 0 here.
            IsBeginEndNoDraw = true;        // 発着線非表示設定

            starthour = 0;
            // The visible range 0 to 24 covers a full day.
            endhour = 24;

            nodrawstarthour = 0;
            nodrawendhour = 0;

            this.framecolor = Color.Black;                               // フレーム色　2003.05.06
            this.bsmalltrnid = false;                                    // 小さな列車番号　2003.07.11
            this.bsmallstopcircle = false;                               // 小さなstopcircle　2003.11.03
            this.defaulttraintype = 0;                                   // デフォルトの種別　2003.05.06

            // Captured before the type names are requested so the three default names come from
            // the current UI culture.
            this.m_Culture = CultureInfo.CurrentCulture;

            MultiLanguageInterface mlInterface = new MultiLanguageInterface();

            // The three localized names become the Type strings of the seeded entries.
            string strLocal = mlInterface.Get_LocalOnDiagramSettingClass(m_Culture);
            string strExpress = mlInterface.Get_ExpressOnDiagramSettingClass(m_Culture);
            string strLimitedExpress = mlInterface.Get_LimitedExpressOnDiagramSettingClass(m_Culture);

            // The seeded order fixes the IDs: 0 is local, 1 is express, 2 is limited express.
            this.traintypes = new List<TrainTypeSetting>();                        // 種別の一覧

            // Local is the only seeded type drawn with ArrowStopPass. The two faster types use
            // CircleStopPass. All three use a black narrow solid line.
            TrainTypeSetting local = new TrainTypeSetting(strLocal, Color.Black, LineType.NarrowSolid, StopPassType.ArrowStopPass);
            TrainTypeSetting express = new TrainTypeSetting(strExpress, Color.Black, LineType.NarrowSolid, StopPassType.CircleStopPass);
            TrainTypeSetting limitedexpress = new TrainTypeSetting(strLimitedExpress, Color.Black, LineType.NarrowSolid, StopPassType.CircleStopPass);

            this.traintypes.Add(local);
            this.traintypes.Add(express);
            this.traintypes.Add(limitedexpress);

            this.bcarmgmt = false;       // （仮）このバージョンにて追加した列車や駅が接続可能かどうか
            this.bsubcarmgmt = false;       // （仮）このバージョンにて追加した列車や駅が接続可能かどうか
            this.bsidingdrawing = false;      // （仮）
            this.bhourdrawing = false;        // （仮）
            this.brapiddrawingmode = false;    //素早く変更するモード

        }

        #region 保存読込メソッド

        /// <summary>
        /// XML情報を作成する
        /// </summary>
        /// <param name="doc">XmlDocument</param>
        /// <returns>XmlElement</returns>
        public XmlElement GetXml( XmlDocument doc )
        {
            // Children are appended in a fixed order that SetXml relies on, because SetXml locates
            // each value by sibling position, not by element name.
            XmlElement ret = doc.CreateElement( "DgmStgDtls" );

            XmlElement scale_node = doc.CreateElement( "MntScl" );
            scale_node.AppendChild( doc.CreateTextNode( this.scale.ToString() ) );
            ret.AppendChild( scale_node );

            XmlElement zoom_node = doc.CreateElement( "Zm" );
            zoom_node.AppendChild( doc.CreateTextNode( this.zoom.ToString() ) );
            ret.AppendChild( zoom_node );

            XmlElement stationsZoom_node = doc.CreateElement("ZmBtnStns");
            stationsZoom_node.AppendChild(doc.CreateTextNode(this.stationszoom.ToString()));
            ret.AppendChild(stationsZoom_node);

            // bool.ToString gives "True" or "False", which bool.Parse in SetXml accepts.
            XmlElement beginEndDraw_node = doc.CreateElement("DrwSpcfdArOly");
            beginEndDraw_node.AppendChild(doc.CreateTextNode(this.isbeginendnodraw.ToString()));
            ret.AppendChild(beginEndDraw_node);

            XmlElement starthour_node = doc.CreateElement( "StTm" );
            starthour_node.AppendChild( doc.CreateTextNode( this.starthour.ToString() ) );
            ret.AppendChild( starthour_node );

            XmlElement endhour_node = doc.CreateElement( "EdTm" );
            endhour_node.AppendChild( doc.CreateTextNode( this.endhour.ToString() ) );
            ret.AppendChild( endhour_node );

            XmlElement nodrawstarthour_node = doc.CreateElement("DrwStTm");
            nodrawstarthour_node.AppendChild(doc.CreateTextNode(this.nodrawstarthour.ToString()));
            ret.AppendChild(nodrawstarthour_node);

            XmlElement nodrawendhour_node = doc.CreateElement("DrwEdTm");
            nodrawendhour_node.AppendChild(doc.CreateTextNode(this.nodrawendhour.ToString()));
            ret.AppendChild(nodrawendhour_node);

            XmlElement framecolor_node = doc.CreateElement( "FrmClr" );
            // The colour is stored as decimal A, R, G and B joined by hyphens. For example, opaque
            // black gives "255-0-0-0".
            string image_framecolor = this.framecolor.A.ToString() + "-" + this.framecolor.R.ToString() + "-" + this.framecolor.G.ToString() + "-" + this.framecolor.B.ToString();
            framecolor_node.AppendChild( doc.CreateTextNode( image_framecolor ) );
            ret.AppendChild( framecolor_node );

            XmlElement bsmalltrnid_mode = doc.CreateElement( "SmlTrnID" );
            bsmalltrnid_mode.AppendChild( doc.CreateTextNode( this.bsmalltrnid.ToString() ) );
            ret.AppendChild( bsmalltrnid_mode );

            XmlElement bsmallstopcircle_mode = doc.CreateElement( "SmlStpCrcl" );
            bsmallstopcircle_mode.AppendChild( doc.CreateTextNode( this.bsmallstopcircle.ToString() ) );
            ret.AppendChild( bsmallstopcircle_mode );

            XmlElement defaulttraintype_id = doc.CreateElement( "DfltTrnTyp" );
            defaulttraintype_id.AppendChild( doc.CreateTextNode( this.defaulttraintype.ToString() ) );
            ret.AppendChild( defaulttraintype_id );

            // Only bcarmgmt is written here. bsubcarmgmt and the drawing-mode flags have no
            // element.
            XmlElement managementcar_use = doc.CreateElement( "DrwTrnMngmt" );
            managementcar_use.AppendChild( doc.CreateTextNode( bcarmgmt.ToString() ) );
            ret.AppendChild( managementcar_use );

            // The container is attached to ret before it is filled. Its children are then added in
            // list order, so the saved order preserves type IDs.
            XmlElement traintypes_node = doc.CreateElement( "TrnTyp" );
            ret.AppendChild( traintypes_node );

            // Write all traintypes.
            foreach ( TrainTypeSetting type in traintypes )
            {
                // Each entry serializes itself through TrainTypeSetting.GetXml.
                traintypes_node.AppendChild( type.GetXml( doc ) );
            }
            return ret;
        }

        /// <summary>
        /// XMLから情報を読み込む
        /// </summary>
        /// <param name="node">DgmStgDtls</param>
        public void SetXml( XmlElement node, float fVersion )
        {
            // Precondition: node's children appear in GetXml's order, with version-dependent
            // elements omitted for older files. Names are never checked, so a missing or reordered
            // element shifts every later value.
            XmlElement scale_node = (XmlElement)node.FirstChild;
            XmlElement zoom_node = (XmlElement)scale_node.NextSibling;
            XmlElement stationszoom_node = null;

            #region stationszoom

            // The station-zoom element exists only when fVersion > 3.01. For example, 3.02 has it
            // and 3.01 does not.
            if (fVersion > 3.01f)
            {
                stationszoom_node = (XmlElement)zoom_node.NextSibling;
            }

            XmlElement beginenddraw_node = null;

            // The begin/end flag exists from 3.03 on. It follows station zoom when that element is
            // present, otherwise it follows zoom.
            if (fVersion >= 3.03f)
            {
                if (stationszoom_node == null)
                {
                    beginenddraw_node = (XmlElement)zoom_node.NextSibling;
                }
                else
                {
                    beginenddraw_node = (XmlElement)stationszoom_node.NextSibling;
                }

            }

            XmlElement starthour_node = null;
            // Start hour follows whichever of zoom, station zoom or the begin/end flag is the last
            // element present. For a 3.03 file it is the sibling after the begin/end flag.
            if (beginenddraw_node == null)
            {
                if (stationszoom_node == null)
                {
                    starthour_node = (XmlElement)zoom_node.NextSibling;
                }
                else
                {
                    starthour_node = (XmlElement)stationszoom_node.NextSibling;
                }
            }
            else
            {
                starthour_node = (XmlElement)beginenddraw_node.NextSibling;
            }

            #endregion stationszoom


            // End hour always directly follows start hour in every version.
            XmlElement endhour_node = (XmlElement)starthour_node.NextSibling;

            XmlElement nodrawstarthour_node = null;
            XmlElement nodrawendhour_node = null;

            #region timeNoDraw

            // The no-draw start and end hours are present from 3.03 on and sit together right
            // after end hour.
            if (fVersion >= 3.03f)
            {
                nodrawstarthour_node = (XmlElement)endhour_node.NextSibling;
                nodrawendhour_node = (XmlElement)nodrawstarthour_node.NextSibling;
            }

            XmlElement framecolor_node = null;

            // The frame colour exists only when fVersion > 2.1. It follows the no-draw end hour if
            // that was read, otherwise end hour.
            if (fVersion > 2.1f)
            {
                if (nodrawendhour_node == null)
                {
                    framecolor_node = (XmlElement)endhour_node.NextSibling;
                }
                else
                {
                    framecolor_node = (XmlElement)nodrawendhour_node.NextSibling;
                }
            }
            #endregion timeNoDraw

            XmlElement bsmalltrnid_node = null;

            // With no frame colour, as in a file of version 2.1 or lower, the small-ID flag is the
            // sibling right after end hour.
            if (framecolor_node == null)
            {
                bsmalltrnid_node = (XmlElement)endhour_node.NextSibling;
            }
            else
            {
                bsmalltrnid_node = (XmlElement)framecolor_node.NextSibling;
            }
            #region StopCircles

            XmlElement smallStopCircle_node = null;

            // The small-stop-circle flag is present from 2.03 on and follows the small-ID flag.
            // The threshold is lower than the frame colour's, so a file between 2.03 and 2.1 has
            // this flag but no colour.
            if (fVersion >= 2.03f)
            {
                smallStopCircle_node = (XmlElement)bsmalltrnid_node.NextSibling;
            }

            #endregion StopCircles

            XmlElement defaulttraintype_node = null;

            // Default type follows the stop-circle flag when present, otherwise the small-ID flag.
            if (smallStopCircle_node == null)
            {
                defaulttraintype_node = (XmlElement)bsmalltrnid_node.NextSibling;
            }
            else
            {
                defaulttraintype_node = (XmlElement)smallStopCircle_node.NextSibling;
            }

            // These two elements are expected in every version, in this order, after the default
            // type.
            XmlElement bmanagementcar_node = (XmlElement)defaulttraintype_node.NextSibling;
            XmlElement traintypes_node = (XmlElement)bmanagementcar_node.NextSibling;

            #region Xml settings

            // Each value is read from the element's first child text. An element with no text has
            // no FirstChild, and a non-numeric value makes int.Parse throw FormatException.
            this.scale = int.Parse( scale_node.FirstChild.Value );
            this.Zoom = int.Parse( zoom_node.FirstChild.Value );

            // Files of version 3.01 or lower carry no station zoom, so it falls back to the
            // constructor default of 100.
            if (fVersion > 3.01f)
            {
                this.StationsZoom = int.Parse(stationszoom_node.FirstChild.Value);
            }
            else
            {
                this.StationsZoom = 100;
            }

            // Files before 3.03 get true, the same default the constructor uses.
            if (fVersion >= 3.03f)
            {
                this.IsBeginEndNoDraw = bool.Parse(beginenddraw_node.FirstChild.Value);
            }
            else { this.IsBeginEndNoDraw = true; }

            this.starthour = int.Parse( starthour_node.FirstChild.Value );
            this.endhour =  int.Parse( endhour_node.FirstChild.Value );

            // Files before 3.03 get 0 for both no-draw hours, matching the constructor.
            if (fVersion >= 3.03f)
            {
                nodrawstarthour = int.Parse(nodrawstarthour_node.FirstChild.Value);
                nodrawendhour = int.Parse(nodrawendhour_node.FirstChild.Value);
            }
            else
            {
                nodrawstarthour = 0;
                nodrawendhour = 0;
            }

            if ( framecolor_node != null )
            {
                string framecolor_value = framecolor_node.FirstChild.Value;
                // Splitting "255-0-0-0" on '-' yields four parts, read as A, R, G, B in the order
                // GetXml wrote them.
                string[] temp = framecolor_value.Split( new char[] { '-', '-', '-', '-' } );
                this.framecolor = Color.FromArgb( int.Parse( temp[0] ), int.Parse( temp[1] ), int.Parse( temp[2] ), int.Parse( temp[3] ) );
            }
            else
            {
                // Files without a frame colour get black, as in the constructor.
                this.framecolor = Color.Black;
            }
            this.bsmalltrnid = bool.Parse( bsmalltrnid_node.FirstChild.Value );

            if ( smallStopCircle_node != null )
            {
                this.bsmallstopcircle = bool.Parse( smallStopCircle_node.FirstChild.Value );
            }
            else
            {
                this.bsmallstopcircle = false;
            }

            this.defaulttraintype = int.Parse( defaulttraintype_node.FirstChild.Value );
            this.bcarmgmt = bool.Parse( bmanagementcar_node.FirstChild.Value );
            // The seeded defaults are discarded, so after loading the type list and its IDs come
            // entirely from the file.
            this.traintypes.Clear();

            // Parse all traintypes.
            for ( XmlNode node_item = traintypes_node.FirstChild; node_item != null; node_item = node_item.NextSibling )
            {
                TrainTypeSetting set = new TrainTypeSetting();
                set.SetXml( (XmlElement)node_item );
                this.traintypes.Add( set );
            }

            #endregion
        }
        #endregion

        #region 一括設定メソッド

        /// <summary>
        /// 初期化
        /// </summary>
        public void ClearAllInfo()
        {
            // Names are fetched with the culture captured at construction, not with the culture
            // current at the time of the call.
            MultiLanguageInterface mlInterface = new MultiLanguageInterface();

            string strLocal = mlInterface.Get_LocalOnDiagramSettingClass(m_Culture);
            string strExpress = mlInterface.Get_ExpressOnDiagramSettingClass(m_Culture);
            string strLimitedExpress = mlInterface.Get_LimitedExpressOnDiagramSettingClass(m_Culture);

            // Unlike the constructor, this leaves IsBeginEndNoDraw, the no-draw hours,
            // bSidingDrawing, bHourDrawing and bRapidDrawingMode at their current values.
            scale = 60;
            zoom = 100;
            this.stationszoom = 100;

            starthour = 0;
            endhour = 24;

            this.framecolor = Color.Black;                               // フレーム色　2003.05.06
            this.bsmalltrnid = false;                                    // 小さな列車番号　2003.07.11
            this.bsmallstopcircle = false;                               // 小さなstopcircle　2003.11.03
            this.defaulttraintype = 0;                                   // デフォルトの列車　2003.05.06
            // The list is cleared and reseeded in the same order as the constructor, so IDs 0 to 2
            // map to local, express and limited express again.
            this.traintypes.Clear();                                     // 種別の一覧

            TrainTypeSetting local = new TrainTypeSetting(strLocal, Color.Black, LineType.NarrowSolid, StopPassType.ArrowStopPass);
            TrainTypeSetting express = new TrainTypeSetting(strExpress, Color.Black, LineType.NarrowSolid, StopPassType.CircleStopPass);
            TrainTypeSetting limitedexpress = new TrainTypeSetting(strLimitedExpress, Color.Black, LineType.NarrowSolid, StopPassType.CircleStopPass);

            this.traintypes.Add(local);
            this.traintypes.Add(express);
            this.traintypes.Add(limitedexpress);

            this.bcarmgmt = false;       // （仮）このバージョンにて追加した列車や駅が接続可能かどうか
            this.bsubcarmgmt = false;       // （仮）このバージョンにて追加した列車や駅が接続可能かどうか
        }

        /// <summary>
        /// 種別の一覧情報をクリアする
        /// </summary>
        public void ClearTrainTypeSettings()
        {
            // With an empty list, the name and colour lookups and GetTrainPen return their
            // fallbacks, while GetTrainStopPassType throws for any ID.
            this.traintypes.Clear();
        }

        /// <summary>
        /// IDから列車種別の名称情報を取得する
        /// </summary>
        /// <param name="nTrainType"></param>
        /// <returns></returns>
        public string GetTrainTypeString( int nTrainType )
        {
            string retstr = "";
            // Only the upper bound is checked. With three types, ID 5 returns the empty string
            // instead of throwing.
            if ( traintypes.Count > nTrainType )
            {
                retstr = traintypes[nTrainType].Type;
            }
            return retstr;
        }

        /// <summary>
        /// 列車種別名の一覧を取得する
        /// </summary>
        /// <returns></returns>
        public List<string> GetTrainTypes()
        {
            // Names are returned in ID order, so index i in the result is type i.
            List<string> retstr_array = new List<string>();
            foreach ( TrainTypeSetting trtype in traintypes )
            {
                retstr_array.Add( trtype.Type );
            }
            return retstr_array;
        }

        /// <summary>
        /// 新しい列車種別情報を取得する
        /// </summary>
        /// <returns></returns>
        public List<TrainTypeSetting> GetTrainTypeSettings()
        {
            // Returns a new list, so adding or removing items in it does not change this object's
            // type list.
            List<TrainTypeSetting> ret = new List<TrainTypeSetting>();
            foreach ( TrainTypeSetting setting in traintypes )
            {
                ret.Add( setting );
            }
            return ret;
        }

        /// <summary>
        /// 列車種別名一覧を更新する
        /// </summary>
        /// <param name="setting"></param>
        public void UpdateTrainTypeSetting( List<TrainTypeSetting> setting )
        {
            // Replaces the whole list. Input index i becomes type ID i.
            traintypes.Clear();
            for ( int i = 0; i < setting.Count; i++ )
            {
                // Each entry is rebuilt from only its Type, DrwColor, LnType and StpPsType, so the
                // stored list does not share the caller's list object.
                TrainTypeSetting ts = new TrainTypeSetting( setting[i].Type, setting[i].DrwColor, setting[i].LnType, setting[i].StpPsType );
                traintypes.Add( ts );
            }
        }

        /// <summary>
        /// 列車種別追加
        /// </summary>
        /// <param name="setting"></param>
        public void AddNewTrainTypeSetting( TrainTypeSetting setting )
        {
            // The given object is appended as is and gets ID Count - 1 after the add, so existing
            // IDs keep their meaning.
            traintypes.Add( setting );
        }

        /// <summary>
        /// 列車の描画ペンを取得する
        /// </summary>
        /// <param name="nTypeID"></param>
        /// <returns></returns>
        public Pen GetTrainPen( int nTypeID )
        {
            Color c;
            LineType l;
            // An ID at or past Count falls back to a black narrow solid line.
            if ( traintypes.Count > nTypeID )
            {
                c = traintypes[nTypeID].DrwColor;
                l = traintypes[nTypeID].LnType;
            }
            else
            {
                c = Color.Black;
                l = LineType.NarrowSolid;
            }
            // A new Pen is created on each call. Pen is IDisposable, so disposing it falls to the
            // caller.
            Pen p = new Pen( c, 1 );

            // The two flags combine independently: ThickSolid gives width 2 solid, ThickDot gives
            // width 2 dashed, NarrowDot gives width 1 dashed, and NarrowSolid keeps width 1 solid.
            if ( l == LineType.ThickSolid || l == LineType.ThickDot )
            {
                p.Width = 2;
            }

            if ( l == LineType.NarrowDot || l == LineType.ThickDot )
            {
                p.DashStyle = DashStyle.Dash;
            }
            return p;
        }

        /// <summary>
        /// 列車の色を取得
        /// </summary>
        /// <param name="nTypeID"></param>
        /// <returns></returns>
        public Color GetTrainColor( int nTypeID )
        {
            Color c;
            // Uses the same fallback as GetTrainPen: black for an ID past the end.
            if ( traintypes.Count > nTypeID )
            {
                c = traintypes[nTypeID].DrwColor;
            }
            else
            {
                c = Color.Black;
            }
            return c;
        }

        /// <summary>
        /// 列車の停車通過線のタイプを取得する
        /// </summary>
        /// <param name="nTypeID"></param>
        /// <returns></returns>
        public StopPassType GetTrainStopPassType( int nTypeID )
        {
            // No range check is made, so an ID outside the list makes the indexer throw
            // ArgumentOutOfRangeException rather than return a default.
            return traintypes[nTypeID].StpPsType;
        }

        #endregion

    }
}
