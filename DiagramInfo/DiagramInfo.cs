/*
 * Holds one whole timetable document, made up of its lines, trains, settings, automatic-train data
 * and car management, and acts as the single entry point through which the forms read and change
 * it. Editing commands follow one pattern: delegate the change to TrainInfo, CarManagementLib,
 * ExternalFuncLib or a dialog, then rebuild the derived start/stop station data and prune
 * car-management data that no longer matches, and only then set Modified. Serialization is
 * positional: GetXmlDocument writes fixed sections in a set order and SetXmlDocument reads them
 * back by sibling order, falling back to an older layout when the version cannot be parsed. The
 * line list, whose index 0 is always treated as the main line, is shared by reference with the
 * helpers. After any change to it, TmpStnInfoMgmt must be refreshed through UpdateAllValues,
 * because the per-line station lookups read from that cache.
 */
using System.Collections.Generic;
using System;
using MyDataGridView;
using System.Xml;
using System.Windows.Forms;
using MultiLanguage;
using FunctionLib;
using static DiagramInfo.DiagramEnums;
using System.Xml.Serialization;
using System.Text;
using System.Globalization;

namespace DiagramInfo
{
    /// <summary>
    /// 時刻表クラスインターフェース
    /// </summary>
    public class DiagramInfoInterface
    {
        /// <summary>
        /// 変更が保存されていない状態か
        /// </summary>
        private bool modified;
        /// <summary>
        /// 保存したファイルのバージョン情報
        /// </summary>
        private float version;
        /// <summary>
        /// 線区情報(第1要素は本線情報)
        /// </summary>
        private List<LineInfo> lineInfoList;
        /// <summary>
        /// 列車情報
        /// </summary>
        private TrainInfo trainInfo;
        /// <summary>
        /// 駅移動を容易にする臨時データ管理クラス
        /// </summary>
        private TmpStationInfoMgmt tmpStnInfoMgmt;
        /// <summary>
        /// ダイヤ設定
        /// </summary>
        private DiagramSetting dgsetting;
        /// <summary>
        /// 時刻表設定
        /// </summary>
        private TimeTableSetting tmsetting;
        /// <summary>
        /// 自動列車情報
        /// </summary>
        private AutomaticTrainInfo autotraininfo;
        /// <summary>
        /// 車両運用情報
        /// </summary>
        private CarManagementLib carMgmtLib;
        /// <summary>
        /// 列車合成に関するライブラリ
        /// </summary>
        private MergeTrains mergeTrains;
        /// <summary>
        /// 外部から利用できる関数群リンク
        /// </summary>
        private ExternalFuncLib externalFuncLib;
        /// <summary>
        /// 関数ライブラリとのインターフェース
        /// </summary>
        private FunctionLibInterface funcLibIntfc;
        /// <summary>
        /// カルチャ情報
        /// </summary>
        private CultureInfo m_Culture;

        /// <summary>
        /// バージョン番号（2020年度版は4を使用する）
        /// </summary>
        private float VERSIONNUM = 4.0f;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DiagramInfoInterface()
        {
            modified = false;
            version = 0.0f;
            lineInfoList = new List<LineInfo>();
            trainInfo = new TrainInfo();
            tmpStnInfoMgmt = new TmpStationInfoMgmt();
            externalFuncLib = new ExternalFuncLib();
            // externalFuncLib is created on the previous line because CarManagementLib receives it
            // here, so both objects share the same helper instance; swapping these two lines would
            // pass null.
            carMgmtLib = new CarManagementLib(externalFuncLib);
            mergeTrains = new MergeTrains();
            // The two settings objects are assigned through their public properties, which write
            // the same backing fields that serialization and the forms use.
            dgSetting = new DiagramSetting();
            TSetting = new TimeTableSetting();
            autotraininfo = new AutomaticTrainInfo();
            funcLibIntfc = new FunctionLibInterface();
            // The culture is captured once at construction, so every later main-line name and
            // confirmation text uses this culture even if the thread culture changes afterwards.
            m_Culture = CultureInfo.CurrentCulture;

            // A new document always starts with exactly one line, named in the captured culture
            // and flagged as main line, so index 0 exists before any file is opened.
            string strMainLineName = new MultiLanguageInterface().Get_MainLine(m_Culture);
            LineInfo mainLine = new LineInfo();
            mainLine.Name = strMainLineName;
            mainLine.IsMainLine = true;
            lineInfoList.Add(mainLine);
        }

        /// <summary>
        /// 修正後の保存処理実態
        /// </summary>
        public bool Modified
        {
            // This is a plain flag with no side effects: editing commands set it to true, while
            // OnOpenFile, OnSave and ClearAllInfo set it to false.
            get { return modified; }
            set
            {
                modified = value;
            }
        }

        /// <summary>
        /// バージョン
        /// </summary>
        public float Version
        {
            // Version holds 0.0 after construction, the number parsed by SetXmlDocument, or 1.0
            // after the old-format loader; GetXmlDocument ignores it and always writes VERSIONNUM.
            get { return version; }
            set
            {
                version = value;
            }
        }

        /// <summary>
        /// 駅移動を容易にする臨時データ管理クラス
        /// </summary>
        public TmpStationInfoMgmt TmpStnInfoMgmt
        {
            // Getter only, so this is the same cache object for the lifetime of the interface;
            // ClearAllInfo empties it instead of replacing it.
            get { return tmpStnInfoMgmt; }
        }

        /// <summary>
        /// ダイヤ設定
        /// </summary>
        public DiagramSetting dgSetting
        {
            // Replacing the object through this setter changes what serialization, the setting
            // forms and train modification use from then on, since they all read through this
            // property.
            get { return dgsetting; }
            set { dgsetting = value; }
        }

        /// <summary>
        /// 時刻表設定
        /// </summary>
        public TimeTableSetting TSetting
        {
            get { return tmsetting; }
            set { tmsetting = value; }
        }

        /// <summary>
        /// 自動列車情報
        /// </summary>
        public AutomaticTrainInfo ATrnInfo
        {
            get { return autotraininfo; }
            set { autotraininfo = value; }
        }

        /// <summary>
        /// 外部から利用できる関数群リンク
        /// </summary>
        public ExternalFuncLib ExFuncLib
        {
            get { return externalFuncLib; }
            set { externalFuncLib = value; }
        }

        /// <summary>
        /// 車両運用情報
        /// </summary>
        public CarManagementLib CarMgmtLib
        {
            // ClearAllInfo replaces this instance with a new one, so a reference obtained from
            // this property before a clear still points at the discarded object.
            get { return carMgmtLib; }
            set { carMgmtLib = value; }
        }

        /// <summary>
        /// XMLデータに格納するときにコールする
        /// </summary>
        /// <returns></returns>
        internal XmlDocument GetXmlDocument()
        {
            // Builds the save tree. Each top-level section wraps the XML produced by its owner,
            // and the section order here must match the sibling order that SetXmlDocument walks.
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "shift-jis", null));

            XmlElement root = doc.CreateElement("Sujitaro");
            doc.AppendChild(root);

            XmlElement eVersion = doc.CreateElement("Version");
            // The constant is written, not the loaded version. 4.0f.ToString() yields "4" with no
            // decimal point, so on reading it takes the float.Parse branch and gives 4.0.
            eVersion.AppendChild(doc.CreateTextNode(VERSIONNUM.ToString()));
            root.AppendChild(eVersion);

            XmlElement dgs = doc.CreateElement("DiagramSetting");
            dgs.AppendChild(dgSetting.GetXml(doc));
            root.AppendChild(dgs);

            XmlElement tms = doc.CreateElement("TimetableSetting");
            tms.AppendChild(TSetting.GetXml(doc));
            root.AppendChild(tms);

            XmlElement ats = doc.CreateElement("AutomaticTrainSetting");
            ats.AppendChild(ATrnInfo.GetXml(doc));
            root.AppendChild(ats);

            XmlElement lines = doc.CreateElement("Lines");
            root.AppendChild(lines);
            // Lines are written in list order. Reading marks the first one as the main line, so
            // the list order carries the main-line role across a save and load.
            for (int i = 0; i < lineInfoList.Count; i++)
            {
                LineInfo linfo = lineInfoList[i];
                lines.AppendChild(linfo.GetXml(doc));
            }

            // The braces only group the statement; the Trains section holds one child produced by
            // trainInfo.
            XmlElement trains = doc.CreateElement("Trains");
            {
                trains.AppendChild(trainInfo.GetXml(doc));
            }
            root.AppendChild(trains);

            // Car management and split/merge data both come from carMgmtLib but go into separate
            // sections, and the split/merge section is read only for files whose version is above
            // 2.0.
            XmlElement carinfo = doc.CreateElement("CarManagement");
            {
                carinfo.AppendChild(carMgmtLib.CarMgmtInfo.GetXml(doc));
            }
            root.AppendChild(carinfo);

            XmlElement trnSplitMergeInfo = doc.CreateElement("TrainSplitMerge");
            {
                trnSplitMergeInfo.AppendChild(carMgmtLib.TrnSplitMergeInfo.GetXml(doc));
            }
            root.AppendChild(trnSplitMergeInfo);

            return doc;
        }

        /// <summary>
        /// XMLデータから読み込むときにコールする
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        internal bool SetXmlDocument(XmlDocument doc)
        {
            // Sections are located by position, not by name: the first child is taken as Version
            // and each following section as the next sibling. XmlDocument.Load drops insignificant
            // whitespace by default, so the indentation written by OnSave adds no extra sibling
            // nodes.
            XmlNode nodeSujitaro = doc.DocumentElement.FirstChild; // Versionタグ
            try
            {
                // Any failure in this block, such as a null Value when the first node is not text,
                // a missing part or non-numeric digits, is caught and turned into false, which
                // OnOpenFile treats as the old layout.
                string strFileVersion = nodeSujitaro.FirstChild.Value;
                if (strFileVersion.IndexOf('.') != -1)
                {
                    char[] sep = { '.' };
                    String[] ss = strFileVersion.Split(sep);
                    int iMajorVersion = int.Parse(ss[0]);
                    int iMinorVersion = int.Parse(ss[1]);

                    // The minor part is scaled by 0.01 as an integer. For example, "2.10" gives 2
                    // + 10 × 0.01 = 2.1, while "2.1" gives 2 + 1 × 0.01 = 2.01, and "4.0" gives
                    // 4.0.
                    version = (float)iMajorVersion + ((float)iMinorVersion * 0.01f);
                }
                else
                {
                    version = float.Parse(strFileVersion);
                }
            }
            catch (Exception)
            {
                // Returning false at this point leaves every section untouched, because nothing
                // has been loaded yet.
                return false;
            }
            // The new layout order is DiagramSetting, TimetableSetting, AutomaticTrainSetting,
            // Lines, Trains, CarManagement, then TrainSplitMerge. The diagram setting receives the
            // version so it can adapt its reading.
            XmlNode diagramSettingNode = nodeSujitaro.NextSibling;
            dgSetting.SetXml((XmlElement)diagramSettingNode.FirstChild, version);
            XmlNode timetableSettingNode = diagramSettingNode.NextSibling;
            TSetting.SetXml((XmlElement)timetableSettingNode.FirstChild);
            XmlNode automaticTrainSettingNode = timetableSettingNode.NextSibling;
            ATrnInfo.SetXml((XmlElement)automaticTrainSettingNode.FirstChild);

            // The existing lines are dropped only after the settings have been read. If a later
            // step throws, OnOpenFile reloads its snapshot to restore the earlier document.
            lineInfoList.Clear();

            XmlNode linesNode = automaticTrainSettingNode.NextSibling; // Linesタグ
            for (XmlNode n = linesNode.FirstChild; n != null; n = n.NextSibling)
            {
                LineInfo linfo = new LineInfo();
                linfo.SetXml((XmlElement)n, version);
                lineInfoList.Add(linfo);
            }

            // The main-line flag is set on whatever line comes first, not on one chosen by name;
            // with an empty Lines section the list stays empty.
            if (lineInfoList.Count >= 1)
                lineInfoList[0].IsMainLine = true;

            XmlNode trainNode = linesNode.NextSibling;
            // Trainsノードから列車情報を取得する
            trainInfo.SetXml((XmlElement)trainNode.FirstChild, version);
            // Start/stop station data depends on the line list, so this step must run after all
            // lines are loaded and before anything reads train endpoints.
            trainInfo.SetupStartStopStationsInfo(lineInfoList);

            XmlNode carManagementNode = trainNode.NextSibling;
            carMgmtLib.CarMgmtInfo.SetXml((XmlElement)carManagementNode.FirstChild);

            // For example, a file whose version parses as 2.0 or lower skips the split/merge
            // section and clears that data, so information from a previously open document does
            // not survive; 2.01 or 4.0 read the section.
            if (version > 2.0f)
            {
                XmlNode trnSplitMergeInfoNode = carManagementNode.NextSibling;
                carMgmtLib.TrnSplitMergeInfo.SetXml((XmlElement)trnSplitMergeInfoNode.FirstChild);
            }
            else
            {
                carMgmtLib.TrnSplitMergeInfo.ClearAllInfo();
            }

            return true;
        }

        /// <summary>
        /// XMLデータから読み込むときにコールする
        /// こちらは古いバージョンの読み込み処理です
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private void SetXmlDocumentForOldVersion(XmlDocument doc)
        {
            // Loads the older layout. There is no version node and only one line, so version is
            // forced to 1.0 and a fresh main line is built to hold the stations that are read.
            string strMainLineName = new MultiLanguageInterface().Get_MainLine(m_Culture);

            version = 1.0f;
            // In the old layout, TimetableSetting comes before DiagramSetting, which is the
            // reverse of the new order.
            XmlNode timetableSettingNode = doc.DocumentElement.FirstChild;
            TSetting.SetXml((XmlElement)timetableSettingNode.FirstChild);
            XmlNode diagramSettingNode = timetableSettingNode.NextSibling;
            dgSetting.SetXml((XmlElement)diagramSettingNode.FirstChild, version);
            XmlNode automaticTrainSettingNode = diagramSettingNode.NextSibling;
            ATrnInfo.SetXml((XmlElement)automaticTrainSettingNode.FirstChild);

            XmlNode lineNode = automaticTrainSettingNode.NextSibling;
            // The first text of the line node is a starting distance that is added to every
            // station. It is parsed with the current culture's float rules.
            float startKm = float.Parse(lineNode.FirstChild.Value);

            // Stationをすべて削除する
            lineInfoList.Clear();
            LineInfo mainLine = new LineInfo();
            mainLine.Name = strMainLineName;
            mainLine.IsMainLine = true;
            lineInfoList.Add(mainLine);
            // SingleLine
            XmlNode singleLineStationNode = lineNode.NextSibling;
            for (XmlNode n = singleLineStationNode.FirstChild; n != null; n = n.NextSibling)
            {
                StationItem newit = new StationItem();
                newit.SetXml((XmlElement)n, version);
                // Worked example: with startKm 12.5, a station stored at 3.0 is placed at 15.5. A
                // zero offset leaves the distances unchanged.
                if (startKm != 0)
                    newit.Distance += startKm;
                mainLine.GetStationInfo().AddStation(newit);
            }

            // TrainItemの情報をクリアする
            trainInfo.ClearAllInfo();

            // Two train lists follow the stations. Each train is parsed, has its direction set
            // from which list it came from, is added to trainInfo, and then has its start/stop
            // data built against the one-line list.
            XmlNode singleLineTrainNode = singleLineStationNode.NextSibling;
            // SingleLineのDownTrain
            for (XmlNode n = singleLineTrainNode.FirstChild; n != null; n = n.NextSibling)
            {
                TrainItem newit = new TrainItem();
                newit.SetXml((XmlElement)n, version);
                // Trains in the first list are stored with IsDown false and added with false;
                // those in the second list get true. The flag and the AddTrain argument always
                // match.
                newit.IsDown = false;
                trainInfo.AddTrain(false, newit);
                newit.SetupStartStopStationsInfo(lineInfoList);
            }
            // SingleLineのUpTrain
            XmlNode singleLineUpTrainNode = singleLineTrainNode.NextSibling;
            for (XmlNode n = singleLineUpTrainNode.FirstChild; n != null; n = n.NextSibling)
            {
                TrainItem newit = new TrainItem();
                newit.SetXml((XmlElement)n, version);
                newit.IsDown = true;
                trainInfo.AddTrain(true, newit);
                newit.SetupStartStopStationsInfo(lineInfoList);
            }

            // The old layout ends with car management; split/merge data is not read here, so
            // whatever trainInfo's car library already holds is kept.
            XmlNode carManagementNode = singleLineUpTrainNode.NextSibling;
            carMgmtLib.CarMgmtInfo.SetXml((XmlElement)carManagementNode.FirstChild);
        }

        /// <summary>
        /// 時刻表情報を初期化する
        /// </summary>
        public void ClearAllInfo()
        {
            // Resets the document to the same shape as a fresh constructor: every part is cleared,
            // Modified is false, and a single culture-named main line sits at index 0.
            string strMainLineName = new MultiLanguageInterface().Get_MainLine(m_Culture);
            modified = false;
            lineInfoList.Clear();
            trainInfo.ClearAllInfo();
            tmpStnInfoMgmt.ClearAllInfo();
            dgSetting.ClearAllInfo();
            TSetting.ClearAllInfo();
            autotraininfo.Clear();
            // Car management is rebuilt as a new object rather than cleared, still sharing
            // externalFuncLib, so the split/merge data goes with it.
            carMgmtLib = new CarManagementLib(externalFuncLib);
            LineInfo mainLine = new LineInfo();
            mainLine.Name = strMainLineName;
            mainLine.IsMainLine = true;
            lineInfoList.Add(mainLine);
        }

        /// <summary>
        /// 線区情報を取得する（本線・支線）
        /// </summary>
        /// <returns>線区情報リスト</returns>
        public List<LineInfo> GetLineInfoList()
        {
            // This returns the live list, not a copy, so callers that add or remove lines change
            // this document directly and need to refresh TmpStnInfoMgmt afterwards.
            return lineInfoList;
        }

        /// <summary>
        /// 本支線数を返す
        /// </summary>
        /// <returns></returns>
        public int GetLineCount()
        {
            return lineInfoList.Count;
        }

        /// <summary>
        /// 指定した本支線IDのLineInfoクラスを返す
        /// </summary>
        /// <param name="nLineID">本支線ID</param>
        /// <returns>LineInfoクラス</returns>
        public LineInfo GetLineInfo(int nLineID)
        {
            // Out-of-range IDs yield null instead of throwing. For example, with three lines, IDs
            // 0 to 2 return a line, while 3 or -1 return null.
            LineInfo rc = null;
            if (nLineID >= 0 && nLineID < lineInfoList.Count)
            {
                rc = lineInfoList[nLineID];
            }
            return rc;
        }

        /// <summary>
        /// 列車情報を取得する
        /// </summary>
        /// <returns></returns>
        public TrainInfo GetTrainInfo()
        {
            return trainInfo;
        }

        // この下にあるメソッドは、いわゆるゲッタと呼ばれるメソッドです。
        // 単に情報を取得したい場合は、これらのメソッドをコールしてください

        /// <summary>
        /// 登録済みの駅名をすべて取得する
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllStationNames()
        {
            // Names are gathered main line first, then the branch lines in list order. A name
            // present on two lines appears twice, and null lines, station lists or stations are
            // skipped.
            List<string> names = new List<string>();
            for (int lineID = 0; lineID < lineInfoList.Count; lineID++)
            {
                LineInfo linfo = lineInfoList[lineID];
                if (linfo != null)
                {
                    StationInfo sinfo = linfo.GetStationInfo();
                    if (sinfo != null)
                    {
                        for (int i = 0; i < sinfo.GetStationCount(); i++)
                        {
                            StationItem st = sinfo.GetStation(i);
                            if (st != null)
                            {
                                names.Add(st.Name);
                            }
                        }
                    }
                }
            }
            return names;
        }

        /// <summary>
        /// 指定された本支線IDが所属する駅名リストを取得する
        /// </summary>
        /// <param name="nLineID">本支線のインデックス</param>
        /// <returns>駅名リスト</returns>
        public List<string> GetStationNamesForThisLineID(int nLineID)
        {
            return tmpStnInfoMgmt.GetStationNamesForThisLineID(nLineID);
        }

        /// <summary>
        /// 指定された駅名の本支線インデックスに所属する駅数を取得する
        /// </summary>
        /// <param name="nLineID">本支線のインデックス</param>
        /// <returns>駅数</returns>
        public int GetStationCountForThisLineID(int nLineID)
        {
            return tmpStnInfoMgmt.GetStationCountForThisLineID(nLineID);
        }

        /// <summary>
        /// 登録されてる駅の情報を取得する
        /// </summary>
        /// <returns></returns>
        /// 
        public Dictionary<string, StationItem> GetStationsDic()
        {
            // Dictionary.Add throws ArgumentException when the same station name is already a key,
            // so a name present on two lines makes this call throw instead of returning.
            Dictionary<string, StationItem> dic = new Dictionary<string, StationItem>();
            for (int lineID = 0; lineID < lineInfoList.Count; lineID++)
            {
                LineInfo linfo = lineInfoList[lineID];
                if (linfo != null)
                {
                    StationInfo sinfo = linfo.GetStationInfo();
                    if (sinfo != null)
                    {
                        for (int i = 0; i < sinfo.GetStationCount(); i++)
                        {
                            StationItem station = sinfo.GetStation(i);
                            dic.Add(station.Name, station);
                        }
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// 指定された駅名の本支線インデックスにおいて、
        /// 登録されてる駅の情報を取得する
        /// </summary>
        /// <param name="nLineID"></param>
        /// <returns></returns>
        /// 
        public Dictionary<string, StationItem> GetStationsDicForThisLineID(int nLineID)
        {
            return tmpStnInfoMgmt.GetStationsDicForThisLineID(nLineID);
        }

        /// <summary>
        /// 登録されてる駅名から駅の情報を取得する
        /// </summary>
        /// <param name="strName">駅名</param>
        /// <returns>駅情報</returns>
        public StationItem GetStationFromName(string strName)
        {
            StationItem ret = null;
            // Every line is searched. Because break leaves only the inner loop, a later line that
            // also has the name overwrites ret, and a line with zero stations is never asked. When
            // no line matches, the result is null.
            for (int lineID = 0; lineID < lineInfoList.Count; lineID++)
            {
                LineInfo linfo = lineInfoList[lineID];
                if (linfo != null)
                {
                    StationInfo sinfo = linfo.GetStationInfo();
                    if (sinfo != null)
                    {
                        for (int i = 0; i < sinfo.GetStationCount(); i++)
                        {
                            StationItem st = sinfo.GetStationFromName(strName);
                            if (st != null)
                            {
                                ret = st;
                                break;
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 駅名から駅名が所属している本支線IDを取得する
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public int GetLineIDFromStationName(string strName)
        {
            // The cached per-line dictionaries are checked in index order and the first hit wins,
            // so the answer reflects the last UpdateAllValues call rather than lineInfoList
            // itself.
            int rc = -1; // 見つからない場合は本支線ID=-1が返る
            for (int lineID = 0; lineID < lineInfoList.Count; lineID++)
            {
                if (lineInfoList[lineID] != null)
                {
                    if (tmpStnInfoMgmt.GetStationsDicForThisLineID(lineID).ContainsKey(strName))
                    {
                        rc = lineID;
                        break;
                    }
                }
            }
            return rc;
        }

        /// <summary>
        /// 指定した駅での時刻を取得する
        /// </summary>
        /// <param name="bisdpt">発車列車？</param>
        /// <param name="strName">駅名</param>
        /// <param name="trnItem">列車情報</param>
        /// <param name="lnInfoList">本支線リスト</param>
        /// <param name="stnNames">駅名リスト</param>
        /// <param name="stnDic">駅情報ディクショナリ</param>
        /// <returns>発車・到着時刻</returns>
        public DateTime GetTimeAtThisStation(bool bisdpt, string strName, TrainItem trnItem, List<LineInfo> lnInfoList, List<string> stnNames, Dictionary<string, StationItem> stnDic)
        {
            // This is a pass-through; the caller supplies the line list, names and dictionary, so
            // it can reuse values it already built instead of recomputing them for each station.
            return externalFuncLib.GetTimeAtThisStation(bisdpt, strName, trnItem, lnInfoList, stnNames, stnDic);
        }

        /// <summary>
        /// 当該列車が指定されたindexを持つ時刻表内線区を走行するかを返す
        /// </summary>
        /// <param name="item">当該列車</param>
        /// <param name="nLineID">指定されたindex</param>
        /// <returns></returns>
        public bool FindTimetableItemInThisLine(TrainItem item, int nLineID)
        {
            // An unknown line ID yields false without calling the helper; otherwise the train is
            // tested against that line's station names only.
            LineInfo linfo = GetLineInfo(nLineID);
            if (linfo == null)
                return false;
            List<string> stationNames = linfo.GetStationInfo().GetStationNames();
            return externalFuncLib.FindTimetableItemInThisLine(item, stationNames);
        }

        // この下に書かれているメソッドは、いわゆるセッタと呼ばれるメソッドです。
        // 情報を変更する場合には、これらのメソッドをコールしてください

        /// <summary>
        /// 路線情報を編集する
        /// </summary>
        public DialogResult OnEditLines()
        {
            // The dialog receives the live list. On OK, the list is rebuilt from copies made with
            // CopyAllItems into new LineInfo objects, so the dialog's results are not shared with
            // this document.
            FormLines frm = new FormLines(lineInfoList);
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                lineInfoList.Clear();
                for (int ii = 0; ii < frm.ResultCount(); ii++)
                {
                    LineInfo newinfo = new LineInfo();
                    newinfo.CopyAllItems(frm.GetLineInfo(ii));
                    lineInfoList.Add(newinfo);
                }
                // After the lines change, start/stop data is rebuilt first, then train times and
                // car-management data (both directions, true then false) are pruned against the
                // new full station list.
                trainInfo.SetupStartStopStationsInfo(lineInfoList);
                trainInfo.CleanupUnnecessaryTimeInfo(GetAllStationNames());
                carMgmtLib.CleanupUnnecessaryInfo(trainInfo, true, null, GetAllStationNames());
                carMgmtLib.CleanupUnnecessaryInfo(trainInfo, false, null, GetAllStationNames());

                Modified = true;
            }

            // These two calls run even when the dialog is cancelled, so start/stop data and the
            // station cache are always rebuilt from the current list.
            trainInfo.SetupStartStopStationsInfo(lineInfoList);
            tmpStnInfoMgmt.UpdateAllValues(lineInfoList);
            return dr;
        }

        /// <summary>
        /// 駅情報を編集する
        /// </summary>
        public DialogResult OnEditStations()
        {
            // Same rebuild as OnEditLines, with one extra step: station renames reported by the
            // dialog are applied to every train before the pruning steps.
            FormStations frm = new FormStations(lineInfoList);
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                lineInfoList.Clear();
                for (int ii = 0; ii < frm.ResultCount(); ii++)
                {
                    LineInfo newinfo = new LineInfo();
                    newinfo.CopyAllItems(frm.GetLineInfo(ii));
                    lineInfoList.Add(newinfo);
                }

                // 名前を変えた駅の時刻は新しい名前に移す
                foreach (KeyValuePair<string, string> renamed in frm.GetRenamedStations())
                {
                    // Renames run before pruning, so each train already carries the new name when
                    // its times are checked against GetAllStationNames; both directions are
                    // visited for every old/new pair.
                    foreach (bool bIsDown in new bool[] { true, false })
                    {
                        foreach (TrainItem item in trainInfo.GetTrains(bIsDown))
                        {
                            item.ModifyStationName(renamed.Key, renamed.Value);
                        }
                    }
                }
                // The pruning order matches OnEditLines. The station cache is refreshed below
                // whether or not the dialog was accepted.
                trainInfo.SetupStartStopStationsInfo(lineInfoList);
                trainInfo.CleanupUnnecessaryTimeInfo(GetAllStationNames());
                carMgmtLib.CleanupUnnecessaryInfo(trainInfo, true, null, GetAllStationNames());
                carMgmtLib.CleanupUnnecessaryInfo(trainInfo, false, null, GetAllStationNames());

                Modified = true;
            }
            tmpStnInfoMgmt.UpdateAllValues(lineInfoList);
            return dr;
        }

        /// <summary>
        /// ファイルオープン処理
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public bool OnOpenFile(string fileName)
        {
            // Setting XmlResolver to null stops Load from resolving external resources such as
            // DTDs or external entities.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // 途中で読めなくなったときに戻す、今のダイヤグラム
            XmlDocument current = GetXmlDocument();
            try
            {
                doc.Load(fileName);
                // A false result means the version node could not be parsed, and the file is then
                // read with the old layout; an exception from either loader goes to the catch
                // below.
                if (!SetXmlDocument(doc))
                {
                    SetXmlDocumentForOldVersion(doc);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("ファイル読み込みに失敗しました\r\nファイル形式が異なっている可能性があります\r\n" + e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Restoring reuses SetXmlDocument on the snapshot, whose version node holds the
                // value "4", so the new layout is always chosen for it.
                SetXmlDocument(current);
                return false;
            }
            // After a successful load, the station cache is rebuilt from the loaded lines and the
            // document counts as unchanged.
            tmpStnInfoMgmt.UpdateAllValues(lineInfoList);
            Modified = false;
            return true;
        }

        /// <summary>
        /// 別名保存処理
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public void OnSave(string fileName)
        {
            // The file is written as indented UTF-8 through XmlWriter. If creating or writing the
            // file throws, the exception reaches the caller and Modified keeps its previous value.
            XmlDocument doc = GetXmlDocument();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                doc.Save(writer);
            }
            Modified = false;
        }

        /// <summary>
        /// 駅構内図確認・紐づけを行うウィンドウ
        /// </summary>
        /// <param name="strStnName"></param>
        /// <param name="strLinkedDrawingPath"></param>
        public void OnConfirmStationDrawing(string strStnName, string strLinkedDrawingPath)
        {
            // The drawing window opens without blocking (Show rather than ShowDialog), so this
            // method returns at once and changes nothing.
            FormStationDrawing frmStnDrw = new FormStationDrawing(strStnName, strLinkedDrawingPath);
            frmStnDrw.Show();
        }

        /// <summary>
        /// 列車追加
        /// </summary>
        /// <param name="bIsDown"></param>
        /// <returns></returns>
        public bool OnAddTrain_MyGridView(bool bIsDown, int nSelectedTrainID)
        {
            // Modified is set even when AddTrain_MyGridView returns false; the result is only
            // passed back.
            bool rc =trainInfo.AddTrain_MyGridView(bIsDown, nSelectedTrainID);
            Modified = true;
            return rc;
        }

        /// <summary>
        /// すべての下り列車を削除
        /// </summary>
        public bool OnDeleteAllDownTrains()
        {
            MultiLanguageInterface multiLang = new MultiLanguageInterface();
            // Answering No returns false with nothing changed. If the deletion itself reports
            // failure, the car-management data and Modified are left untouched.
            if (MessageBox.Show(multiLang.Get_DeleteAllDownTrainsConfirmation(m_Culture),
                multiLang.Get_Confirmation(m_Culture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return false;
            else
            {
                if (!trainInfo.DeleteAllDownTrains())
                    return false;
                // Car-management entries are pruned against the trains that remain in both
                // directions, together with the split/merge data.
                carMgmtLib.CarMgmtInfo.ClearUnneccessaryInfo(trainInfo.GetTrains(true), trainInfo.GetTrains(false), carMgmtLib.TrnSplitMergeInfo);
            }
            Modified = true;
            return true;
        }

        /// <summary>
        /// すべての上り列車を削除
        /// </summary>
        public bool OnDeleteAllUpTrains()
        {
            MultiLanguageInterface multiLang = new MultiLanguageInterface();
            if (MessageBox.Show(multiLang.Get_DeleteAllUpTrainsConfirmation(m_Culture),
                multiLang.Get_Confirmation(m_Culture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return false;
            else
            {
                if (!trainInfo.DeleteAllUpTrains())
                    return false;
                carMgmtLib.CarMgmtInfo.ClearUnneccessaryInfo(trainInfo.GetTrains(true), trainInfo.GetTrains(false), carMgmtLib.TrnSplitMergeInfo);
            }
            Modified = true;
            return true;
        }

        /// <summary>
        /// ダイヤ線選択による汎用化列車操作
        /// （共通化した際には、列車追加は追加をしないものとする
        /// トレインIDは呼び出し元で、車両運用情報で活かしているかを確認する必要がある
        /// ）
        /// </summary>
        public void OnModifyTrainFromDiagram(List<TrainItem> selectedTrains)
        {
            // Only a successful diagram edit leads to pruning and to setting Modified; on false,
            // nothing else is touched.
            if(trainInfo.ModifyTrainFromDiagram(selectedTrains, dgSetting))
            {
                carMgmtLib.CarMgmtInfo.ClearUnneccessaryInfo(trainInfo.GetTrains(true), trainInfo.GetTrains(false), carMgmtLib.TrnSplitMergeInfo);
                Modified = true;
            }
        }

        /// <summary>
        /// 列車合成
        /// </summary>
        /// <param name="selectedTrainIDArray">選択されたトレインID列</param>
        /// <returns>成功したかどうか</returns>
        public bool OnMergeTrains_MyGridView(bool bIsDown, int[] selectedTrainIDArray, ref int nMergedTrainID, ref TrainItem mergedTrainItem)
        {
            // A null selection returns false silently, while a selection of one train or none
            // shows an error message first.
            if (selectedTrainIDArray == null)
            {
                return false;
            }

            if (selectedTrainIDArray.Length <= 1)
            {
                MessageBox.Show("2つ以上の列車を選択してください", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The selected IDs are turned into TrainItems from the same direction, keeping the
            // selection order for the merge.
            List<TrainItem> trainList = new List<TrainItem>();
            for (int ii = 0; ii < selectedTrainIDArray.Length; ii++)
            {
                TrainItem trn = trainInfo.GetTrain(bIsDown, selectedTrainIDArray[ii]);
                trainList.Add(trn);
            }

            if (mergeTrains.OnMergeTrains(trainList, GetLineInfoList(), trainInfo, ref nMergedTrainID, ref mergedTrainItem) == false)
            {
                return false;
            }

            if (mergedTrainItem != null)
            {
                // The merged train's start/stop data is cleared before it is rebuilt against the
                // current lines, so stale endpoints from the source trains are not kept.
                mergedTrainItem.ClearAllStSpStnInfo();
                mergedTrainItem.SetupStartStopStationsInfo(lineInfoList);
            }

            // Car-management cleanup runs first for the selected IDs in this direction, then the
            // global prune drops entries for trains that no longer exist.
            carMgmtLib.CleanupUnnecessaryInfo_MyGridView(trainInfo, bIsDown, selectedTrainIDArray, GetAllStationNames());
            carMgmtLib.CarMgmtInfo.ClearUnneccessaryInfo(trainInfo.GetTrains(true), trainInfo.GetTrains(false), carMgmtLib.TrnSplitMergeInfo);

            Modified = true;

            return true;
        }

        /// <summary>
        /// 列車合成(ダイヤ線選択による)
        /// </summary>
        /// <param name="selectedTrains">選択された列車</param>
        /// <returns>成功したかどうか</returns>
        public bool OnMergeTrainsFromDiagram(List<TrainItem> selectedTrains)
        {
            if (selectedTrains.Count <= 1)
            {
                MessageBox.Show("2つ以上の列車を選択してください", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Every train must share the first train's direction. For example, a selection of
            // down, down, up is rejected when index 2 is reached.
            bool bIsDown = selectedTrains[0].IsDown;
            for (int ii = 1; ii < selectedTrains.Count; ii++)
            {
                if (selectedTrains[ii].IsDown != bIsDown)
                {
                    MessageBox.Show("上下の列車を合成することはできません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            int nMergedTrainID = -1;
            TrainItem mergedTrainItem = null;

            // The IDs are local here, so the merged train's ID and item are discarded after the
            // call.
            if (mergeTrains.OnMergeTrains(selectedTrains, GetLineInfoList(), trainInfo, ref nMergedTrainID, ref mergedTrainItem) == false)
            {
                return false;
            }

            // Unlike the grid version, start/stop data is rebuilt for all trains and car
            // management is pruned for both directions, because the selection may not map to one
            // index list.
            trainInfo.SetupStartStopStationsInfo(lineInfoList);
            carMgmtLib.CleanupUnnecessaryInfo(trainInfo, true, null, GetAllStationNames());
            carMgmtLib.CleanupUnnecessaryInfo(trainInfo, false, null, GetAllStationNames());
            carMgmtLib.CarMgmtInfo.ClearUnneccessaryInfo(trainInfo.GetTrains(true), trainInfo.GetTrains(false), carMgmtLib.TrnSplitMergeInfo);

            Modified = true;

            return true;
        }

        /// <summary>
        /// 全列車の時刻修正をする
        /// </summary>
        public bool OnAllTrainModification(bool bIsDown)
        {

            // Modified is set only when the modification reports success.
            bool rc = trainInfo.AllTrainModification(bIsDown, lineInfoList);
            if (rc == true)
                Modified = true;
            return rc;
        }


        /// <summary>
        /// 駅における全列車の順序設定
        /// </summary>
        /// <param name="bIsDown"></param>
        /// <returns></returns>
        public bool OnAllTrainSequenceOnStation(bool bIsDown)
        {
            List<string> stationNames = GetAllStationNames();

            Dictionary<string, StationItem> stationsDic = GetStationsDic();

            // This local variable hides the field but refers to the same list, so the call sees
            // the live lines.
            List<LineInfo> lineInfoList = GetLineInfoList();
            bool rc = trainInfo.AllTrainSequenceOnStation(bIsDown, stationNames,
                    stationsDic, lineInfoList);
            if (rc == true)
                Modified = true;
            return rc;
        }

        /// <summary>
        /// 他線区に対する列車情報（のうち番線のみ）を一括設定
        /// </summary>
        /// <param name="bIsDown"></param>
        /// <param name="selectedTrainIDArray"></param>
        /// <returns></returns>
        public bool OnToOtherLineSetting_MyGridView(bool bIsDown, int[] selectedTrainIDArray)
        {
            // After a successful bulk setting, only the selected trains get their start/stop data
            // rebuilt, by index in this direction.
            if(!trainInfo.ToOtherLineSetting_MyGridView(bIsDown, selectedTrainIDArray))
            {
                return false;
            }

            for (int ii = 0; ii < selectedTrainIDArray.Length; ii++)
            {
                trainInfo.SetupStartStopStationsInfoForThisTrain(bIsDown, selectedTrainIDArray[ii], lineInfoList);
            }
            Modified = true;
            return true;
        }

        /// <summary>
        /// 列車ID付け
        /// </summary>
        /// <param name="bIsDown"></param>
        /// <param name="selectedTrainIDArray"></param>
        /// <returns></returns>
        public bool OnAutoTrainID_MyGridView(bool bIsDown, int[] selectedTrainIDArray)
        {
            if(!trainInfo.AutoTrainID_MyGridView(bIsDown, selectedTrainIDArray))
            {
                return false;
            }
            for (int ii = 0; ii < selectedTrainIDArray.Length; ii++)
            {
                trainInfo.SetupStartStopStationsInfoForThisTrain(bIsDown, selectedTrainIDArray[ii], lineInfoList);
            }

            Modified = true;
            return true;
        }

        /// <summary>
        /// CSVインポート
        /// </summary>
        public bool OnCSVImport(bool bIsDown)
        {
            // Cancelling the file chooser returns false before any import form is created.
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = "CSV形式(*.csv)|*.csv|すべてのファイル(*.*)|*.*";
            if (openFileDlg.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            // The import form receives this interface and the chosen path, and it changes the
            // document through this interface; Modified is set only when the form closes with OK.
            FormCSVTrainImport frm = new FormCSVTrainImport(this, openFileDlg.FileName, bIsDown);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Modified = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// 列車本数カウント
        /// </summary>
        public void OnCountTrain()
        {
            FormTrainCount frm = new FormTrainCount(this);
            frm.ShowDialog();
        }

        /// <summary>
        /// セルの情報の変更
        /// </summary>
        /// <param name="nTrainID"></param>
        /// <param name="nRowID"></param>
        /// <param name="strStnName"></param>
        /// <param name="bIsDpt"></param>
        /// <param name="strTimeValue"></param>
        /// <returns></returns>
        public bool OnModifyTime_MyDataGridView(bool bIsDown, bool bIsAutomaticComplement, int nTrainID, int nRowID, string strStnName, bool bIsDpt, string strTimeValue, MyDataGridView.MyDataGridView myDtGrdVw)
        {
            // The cell edit is delegated together with fresh station lists; on success, only the
            // edited train's start/stop data is rebuilt, which covers its block and connection
            // data.
            if (!externalFuncLib.ModifyTimeOnGridView_MyDataGridView(bIsDown, bIsAutomaticComplement, nTrainID, nRowID, trainInfo, strStnName, bIsDpt, strTimeValue, GetAllStationNames(), GetStationsDic(), myDtGrdVw))
            {
                return false;
            }

            // 駅間ブロック情報、接続列車情報
            trainInfo.SetupStartStopStationsInfoForThisTrain(bIsDown, nTrainID, lineInfoList);

            Modified = true;

            return true;
        }

        /// <summary>
        /// 他線区接続設定
        /// </summary>
        /// <param name="trains"></param>
        /// <returns></returns>
        public bool OnToOtherTrainContextMenu(List<TrainItem> trains)
        {
            bool rc = false;
            // The dialog is prefilled from the first train only, and on OK all five values are
            // copied onto every train in the list; an empty list fails at index 0.
            Form_ToOtherLine frm = new Form_ToOtherLine(trains[0].ToOther_Begin, trains[0].ToOther_Begin_Reverse,
                                                      trains[0].ToOther_End, trains[0].ToOther_End_Reverse, trains[0].ToOther_Middle);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                foreach (TrainItem item in trains)
                {
                    item.ToOther_Begin = frm.ToOther_Begin;
                    item.ToOther_Begin_Reverse = frm.ToOther_Begin_Reverse;
                    item.ToOther_End = frm.ToOther_End;
                    item.ToOther_End_Reverse = frm.ToOther_End_Reverse;
                    item.ToOther_Middle = frm.ToOther_Middle;
                }
                Modified = true;
                rc = true;
            }
            return rc;
        }

        /// <summary>
        /// 列車削除（コンテキストメニューからの操作）
        /// ・削除した列車IDの配列を返す
        /// （→TrainItemさえ返せば足りるかもしれないけれど）
        /// </summary>
        /// <param name="bIsDown"></param>
        /// <param name="trains"></param>
        /// <returns></returns>
        public int[] OnDeleteTrainsContextMenu(bool bIsDown, List<TrainItem> trains)
        {
            if (trains == null)
                return null;

            // The result stays null when no listed train matches, yet car management is still
            // pruned and Modified still set.
            int[] deletedTrainIDs = null;

            // ここから下は、選択した各indexに対して条件分岐を行い
            // 最後に列車情報を削除すればよい（はず）
            for (int ii = trainInfo.GetTrainCount(bIsDown) - 1; ii >= 0; ii--)
            {
                // The scan goes from the last index down to 0, so removing a train, if that shifts
                // later entries, never affects the indices still to be visited.
                TrainItem item = trainInfo.GetTrain(bIsDown, ii);
                if (item != null)
                {
                    bool rc = false;
                    foreach (TrainItem train in trains)
                    {
                        // Matching is by train ID, not by object reference, so equal IDs count as
                        // the same train.
                        if (train.ID == item.ID)
                        {
                            rc = true;
                            break;
                        }
                    }

                    if (rc)
                    {
                        trainInfo.DeleteThisTrain(item);

                        // deletedTrainIDsへの要素追加と
                        // iDeleteの挿入の処理

                        // 配列サイズ変更
                        if (deletedTrainIDs == null)
                        {
                            deletedTrainIDs = new int[1];
                        }
                        else
                        {
                            // Each hit grows the array by one, shifts it right and stores the
                            // index at 0. Because indices descend, the result is ascending:
                            // deleting indices 3 then 1 gives [3], then [1,3].
                            System.Array.Resize<int>(ref deletedTrainIDs, deletedTrainIDs.Length + 1);
                        }

                        // インデックスを挿入（新しい内容はインデックスが0になる）
                        for (int jj = deletedTrainIDs.Length - 1; jj >= 1; jj--)
                            deletedTrainIDs[jj] = deletedTrainIDs[jj - 1];

                        // 要素を格納
                        deletedTrainIDs[0] = ii;
                    }
                }
            }

            // Once deletion is finished, car-management and split/merge references to removed
            // trains are pruned against both remaining train lists.
            carMgmtLib.CarMgmtInfo.ClearUnneccessaryInfo(trainInfo.GetTrains(true), trainInfo.GetTrains(false), carMgmtLib.TrnSplitMergeInfo);
            Modified = true;
            return deletedTrainIDs;
        }

        /// <summary>
        /// The form receives the live settings object; this method itself only sets Modified when
        /// the result is OK.
        /// </summary>
        public DialogResult OnModifyDiagramSetting()
        {
            FormDiagramSetting frmDiagramSetting = new FormDiagramSetting(dgSetting);

            DialogResult dr = frmDiagramSetting.ShowDialog();
            if (dr == DialogResult.OK)
            {
                Modified = true;
            }
            return dr;
        }

        public DialogResult OnModifyTrainSetting()
        {
            // The form edits the train-type list. On OK, its types replace the setting, and every
            // train's type number is remapped to its new position.
            FormTrainSetting frmTrainSetting = new FormTrainSetting(dgSetting.GetTrainTypeSettings());

            DialogResult dr = frmTrainSetting.ShowDialog();

            if (dr == DialogResult.OK)
            {
                dgSetting.UpdateTrainTypeSetting(frmTrainSetting.TrainTypes);
                // 並べ替えた種別は新しい番号に、削除した種別は最初の種別にする
                foreach (bool bIsDown in new bool[] { true, false })
                {
                    foreach (TrainItem item in trainInfo.GetTrains(bIsDown))
                    {
                        // TrainTypeIDs is read as the old type numbers in their new order. For
                        // example, [2,0] maps type 2 to 0, type 0 to 1, and type 1 (deleted,
                        // IndexOf gives -1) to 0 through Math.Max.
                        item.Type = Math.Max(frmTrainSetting.TrainTypeIDs.IndexOf(item.Type), 0);
                    }
                }
                // The default type is remapped by the same rule, so a deleted default falls back
                // to the first type.
                dgSetting.DefaultTrainType = Math.Max(frmTrainSetting.TrainTypeIDs.IndexOf(dgSetting.DefaultTrainType), 0);
                Modified = true;
            }
            return dr;
        }

        public bool OnModifyTimetableSetting()
        {
            bool rc = false;

            // The form receives the live timetable settings; the result is turned into a bool with
            // Modified set on OK.
            FormTimetableSetting frmTimetableSetting = new FormTimetableSetting(TSetting);

            if (frmTimetableSetting.ShowDialog() == DialogResult.OK)
            {
                Modified = true;
                rc = true;
            }
            return rc;
        }

        /// <summary>
        /// Gridviewの停車種別の修正をする
        /// </summary>
        public bool OnModifyStopType_MyGridView(
                    bool bIsDown,
                    string[] selectedTimeCellKeyStringArray,
                    StopType stptype)
        {
            // A null key array returns false before the helper is called, so nothing changes.
            if (selectedTimeCellKeyStringArray == null)
                return false;

            if(!externalFuncLib.ModifyStopType_MyGridView(bIsDown, selectedTimeCellKeyStringArray, stptype, GetTrainInfo()))
            {
                return false;
            }

            for(int ii=0; ii<selectedTimeCellKeyStringArray.Length; ii++)
            {
                // Each cell key is split on commas. Only keys with exactly three parts and an
                // integer first part are used, and that part is taken as the train ID. For
                // example, "12,3,1" rebuilds train 12, while a malformed key is skipped.
                string[] keys = selectedTimeCellKeyStringArray[ii].Split( new char[] {','} );
                int trainID;
                if (keys.Length == 3 && int.TryParse(keys[0], out trainID))
                {
                    trainInfo.SetupStartStopStationsInfoForThisTrain(bIsDown, trainID, lineInfoList);
                }
            }

            Modified = true;
            return true;
        }


        /// <summary>
        /// Gridviewの時刻情報の消去をする
        /// </summary>
        public bool OnTimeClear_MyGridView(
                            bool bIsDown,
                            string[] selectedTimeCellKeyStringArray)
        {
            // Clearing follows the stop-type pattern: delegate, then rebuild each touched train,
            // where a train with several selected cells is simply rebuilt more than once.
            if (selectedTimeCellKeyStringArray == null)
                return false;

            if(!externalFuncLib.TimeClear_MyGridView(bIsDown, GetTrainInfo(), selectedTimeCellKeyStringArray))
            {
                return false;
            }

            for (int ii = 0; ii < selectedTimeCellKeyStringArray.Length; ii++)
            {
                // The same three-part key rule applies here; the remaining parts are not used in
                // this method.
                string[] keys = selectedTimeCellKeyStringArray[ii].Split(new char[] { ',' });
                int trainID;
                if (keys.Length == 3 && int.TryParse(keys[0], out trainID))
                {
                    trainInfo.SetupStartStopStationsInfoForThisTrain(bIsDown, trainID, lineInfoList);
                }
            }

            Modified = true;
            return true;
        }

        /// <summary>
        /// Gridviewから時刻情報をCOPYする
        /// </summary>
        public void DoTimeCopy_MyGridView(
                bool bIsDown,
                string[] selectedTimeCellKeyStringArray)
        {
            // Copying only reads the trains, so there is no null check, no rebuild and no change
            // to Modified.
            externalFuncLib.DoTimeCopy_MyGridView(bIsDown, GetTrainInfo(), selectedTimeCellKeyStringArray);
        }

        /// <summary>
        /// Gridviewから時刻情報をPASTEする
        /// </summary>
        public bool DoTimePaste_MyGridView(
                        bool bIsDown,
                        string[] selectedTimeCellKeyStringArray)
        {
            if (selectedTimeCellKeyStringArray == null)
                return false;

            // Pasting needs the current station names and dictionary. The dictionary build throws
            // if two lines share a station name.
            if(!externalFuncLib.DoTimePaste_MyGridView(bIsDown, GetTrainInfo(), selectedTimeCellKeyStringArray, GetAllStationNames(), GetStationsDic()))
            {
                return false;
            }

            for (int ii = 0; ii < selectedTimeCellKeyStringArray.Length; ii++)
            {
                // Only trains named in the selected target keys are rebuilt, not the trains the
                // data was copied from.
                string[] keys = selectedTimeCellKeyStringArray[ii].Split(new char[] { ',' });
                int trainID;
                if (keys.Length == 3 && int.TryParse(keys[0], out trainID))
                {
                    trainInfo.SetupStartStopStationsInfoForThisTrain(bIsDown, trainID, lineInfoList);
                }
            }

            Modified = true;
            return true;
        }

        /// <summary>
        /// Gridviewから時刻情報をDELETEする
        /// </summary>
        public bool OnTimeDelete_MyGridView(
                            bool bIsDown,
                            string[] selectedTimeCellKeyStringArray)
        {
            if (selectedTimeCellKeyStringArray == null)
                return false;

            // The delete follows the same pattern: return on failure, otherwise rebuild each keyed
            // train and set Modified.
            if (!externalFuncLib.TimeDelete_MyGridView(bIsDown, GetTrainInfo(), selectedTimeCellKeyStringArray))
                return false;

            for (int ii = 0; ii < selectedTimeCellKeyStringArray.Length; ii++)
            {
                string[] keys = selectedTimeCellKeyStringArray[ii].Split(new char[] { ',' });
                int trainID;
                if (keys.Length == 3 && int.TryParse(keys[0], out trainID))
                {
                    trainInfo.SetupStartStopStationsInfoForThisTrain(bIsDown, trainID, lineInfoList);
                }
            }

            Modified = true;
            return true;
        }

        /// <summary>
        /// 時刻修正  選択した列車（複数対応）または駅（単数）のみの汎用化
        /// </summary>
        /// <returns></returns>
        public bool OnAllTimeModification_MyGridView(
                    bool bIsDown,
                    string[] selectedTimeCellKeyStringArray)
        {
            if (selectedTimeCellKeyStringArray == null)
                return false;

            // The whole-selection time modification receives fresh station data; on success, each
            // keyed train is rebuilt as in the other grid edits.
            if (!externalFuncLib.AllTimeModification_MyGridView(
                            bIsDown,
                            GetTrainInfo(),
                            selectedTimeCellKeyStringArray,
                            GetAllStationNames(), GetStationsDic()))
                return false;

            for (int ii = 0; ii < selectedTimeCellKeyStringArray.Length; ii++)
            {
                string[] keys = selectedTimeCellKeyStringArray[ii].Split(new char[] { ',' });
                int trainID;
                if (keys.Length == 3 && int.TryParse(keys[0], out trainID))
                {
                    trainInfo.SetupStartStopStationsInfoForThisTrain(bIsDown, trainID, lineInfoList);
                }
            }

            Modified = true;
            return true;
        }

        /// <summary>
        /// 車両運用・編成を列車接続情報を元に修正する
        /// </summary>
        public bool OnModifyCarManagementInfoByTrainConnections()
        {
            // Modified is set only when the car-management dialog returns OK.
            if (CarMgmtLib.OnModifyCarManagementInfoByTrainConnections(GetLineInfoList(), trainInfo) == DialogResult.OK)
            {
                Modified = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// グリッドビュー（タイムテーブル）からの列車分割併合情報修正
        /// </summary>
        /// <param name="nSelectedTrainID"></param>
        /// <returns></returns>
        public bool OnEditTrainSplitMergeFromTimetable(bool bIsDown, int nSelectedTrainID)
        {
            // An unknown train index returns false before any dialog opens.
            TrainItem selectedTrain = trainInfo.GetTrain(bIsDown, nSelectedTrainID);
            if (selectedTrain == null)
                return false;

            if (CarMgmtLib.OnModifyTrainSplitMergeInfo(selectedTrain, GetTrainInfo(), GetLineInfoList(), externalFuncLib) == false)
                return false;

            carMgmtLib.CarMgmtInfo.ClearUnneccessaryInfo(trainInfo.GetTrains(true), trainInfo.GetTrains(false), carMgmtLib.TrnSplitMergeInfo);

            // The single index is wrapped in a list to match the CleanupUnnecessaryInfo overload
            // that takes a direction and train indices.
            List<int> selectedTrainIDArray = new List<int>();
            selectedTrainIDArray.Add(nSelectedTrainID);
            carMgmtLib.CleanupUnnecessaryInfo(trainInfo, bIsDown, selectedTrainIDArray, GetAllStationNames());
            Modified = true;
            return true;
        }

        public bool OnEditTrainSplitMergeFromDiagram(List<TrainItem> selectedTrainsList)
        {
            // Exactly one train must be selected; null returns false silently, and both more than
            // one and none show an error.
            if (selectedTrainsList == null)
                return false;
            if (selectedTrainsList.Count > 1)
            {
                MessageBox.Show("複数選択は許可されていません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (selectedTrainsList.Count == 0)
            {
                MessageBox.Show("列車が選択されていません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The diagram version passes the selected train list itself to the cleanup overload
            // instead of a direction and indices.
            TrainItem selectedTrain = selectedTrainsList[0];
            if (CarMgmtLib.OnModifyTrainSplitMergeInfo(selectedTrain, GetTrainInfo(), GetLineInfoList(), externalFuncLib) == false)
                return false;

            carMgmtLib.CarMgmtInfo.ClearUnneccessaryInfo(trainInfo.GetTrains(true), trainInfo.GetTrains(false), carMgmtLib.TrnSplitMergeInfo);

            carMgmtLib.CleanupUnnecessaryInfo(trainInfo, selectedTrainsList, GetAllStationNames());
            Modified = true;
            return true;
        }

        /// <summary>
        /// 車両運用情報を新規設定する
        /// </summary>
        public bool OnAddCarMgmtContextMenu(List<TrainItem> trains)
        {
            // Pruning and Modified happen only when the new car-management entry is added
            // successfully.
            bool bRet = CarMgmtLib.AddCarManagementInfo(trains);
            if (bRet)
            {
                carMgmtLib.CarMgmtInfo.ClearUnneccessaryInfo(trainInfo.GetTrains(true), trainInfo.GetTrains(false), carMgmtLib.TrnSplitMergeInfo);
                Modified = true;
            }
            return bRet;
        }

        /// <summary>
        /// 車両運用・編成情報を修正する
        /// </summary>
        public bool OnModifyCarManagementInfo()
        {
            // The backing field is set directly here, which has the same effect as the Modified
            // setter.
            if (CarMgmtLib.ModifyCarManagementInfo
                    (trainInfo, lineInfoList, GetStationsDic(), externalFuncLib) == true)
            {
                this.modified = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 列車分割併合構成図を見る
        /// </summary>
        public void ViewTrainSplitMerge()
        {
            // This view only reads the trains and does not change Modified.
            CarMgmtLib.ViewTrainSplitMerge(trainInfo);
        }

        /// <summary>
        /// 自動列車設定を修正する
        /// </summary>
        public void OnModifyAutoTrainSetting()
        {
            // Modified is set only when the setting dialog reports a change; the automatic-train
            // data gets the live lines and diagram settings.
            if (autotraininfo.OnModifyTrainSetting(GetLineInfoList(), dgSetting))
            {
                this.modified = true;
            }
        }

        /// <summary>
        /// 自動列車用の経路設定を修正する
        /// </summary>
        public void OnModifyAutoLineSetting()
        {
            if (autotraininfo.OnModifyLineSetting(GetLineInfoList()))
            {
                this.modified = true;
            }
        }

        /// <summary>
        /// 自動列車運行設定に従った自動列車生成
        /// </summary>
        /// <param name="bIsDown"></param>
        public bool OnAddAutomaticTrain(bool bIsDown)
        {
            // The result of generating automatic trains is returned as is; this method does not
            // change Modified.
            return autotraininfo.AddAutomaticTrain(bIsDown, GetLineInfoList());
        }

        /// <summary>
        /// 支線情報を追加する
        /// </summary>
        /// <param name="subLineInfo">支線情報</param>
        public void AddThisSubLineInfo(LineInfo subLineInfo)
        {
            try
            {
                // The line is appended at the end, so it never becomes index 0 when the list
                // already has a main line. TmpStnInfoMgmt is not refreshed here.
                lineInfoList.Add(subLineInfo);
            }
            catch (Exception err)
            {
                // A failure is shown in a message box and then rethrown with a bare throw, so the
                // caller still receives the original exception and stack trace.
                MessageBox.Show("Exception Occured at DiagramInfoIntfc.AddThisSubLineInfo : " + err.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

    }
}
