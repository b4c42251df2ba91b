/*
 * Holds one train's attributes and its per-station timetable, a dictionary keyed by station name
 * whose entries store a departure Time and a stop time StpTime, so that arrival is Time minus
 * StpTime and DateTime(0) means "no time". GetXml and SetXml convert the train to and from a
 * fixed, position-dependent sequence of child elements. SetupStartStopStationsInfo reads the
 * timetable against the line lists and writes the first, last and middle stations plus a
 * past-midnight flag into a shared StartStopStationsInfo object. The station predicates and ID
 * lookups read that object later, so they are only meaningful after the setup has run on the
 * current timetable. The edit methods shift times and stop times while keeping times inside the
 * fixed default day.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using MultiLanguage;
using MyDataGridView;
using FunctionLib;

namespace DiagramInfo {
    /// <summary>
    /// One train: scalar attributes, through-running flags, a direction flag and the station-keyed
    /// timetable, plus the derived start/stop information. IsDown decides which end of a station
    /// list counts as the train's first stop; for up trains the roles of StartStnName and
    /// EndStnName are swapped by the query methods.
    /// </summary>
    public class TrainItem {

        // データメンバーの宣言
        // 名称：列車コード
        private string id;

        // 名称：列車名
        private string name;

        // 名称：号数
        private int namenum;

        // 名称：動力種別
        private DiagramEnums.PowerType pwtype;

        // 名称：輸送種別
        private DiagramEnums.TransportationType trpttype;

        // 名称：車種
        private int type;

        // 名称：列車切り替え情報
        private DiagramEnums.OperationDateType opdatetype;

        // 名称：他路線（線区への行き先）
        private bool toother_begin;

        // 名称：他路線（線区への行き先）反対側
        private bool toother_begin_reverse;

        // 名称：他路線（線区からの始発）
        private bool toother_end;

        // 名称：他路線（線区からの始発）反対側
        private bool toother_end_reverse;

        // 名称：他路線（他路線手前終着・他路線先より発車駅あり）
        private bool toother_middle;

        // 名称：時刻表
        private Dictionary<string, TimeTableItem> timetables;

        // 名称：方向
        private bool bisdown;

        // 始発駅・終着駅情報（始終着駅を見つけるためにインスタンス化している）
        private StartStopStationsInfo stspStationsInfo = new StartStopStationsInfo();

        // 線区情報を扱うインターフェースのインスタンス化
        private FunctionLibInterface funcLibIntfc = new FunctionLibInterface();

        // 引数なしコンストラクタ
        public TrainItem() {
            // Defaults describe an empty, everyday, non-powered passenger train running in the
            // down direction, with no through-running flags set and no timetable entries.
            id = "";
            name = "";
            namenum = 0;
            pwtype = DiagramEnums.PowerType.NoPower;
            trpttype = DiagramEnums.TransportationType.PassengerType;
            type = 0;
            opdatetype = DiagramEnums.OperationDateType.EverydayOperation;
            toother_begin = false;
            toother_begin_reverse = false;
            toother_end = false;
            toother_end_reverse = false;
            toother_middle = false;
            timetables = new Dictionary<string, TimeTableItem>();
            bisdown = true;
        }

        // 引数ありコンストラクタ
        public TrainItem(string id, string name, int namenum, DiagramEnums.PowerType pwtype, DiagramEnums.TransportationType trpttype, int type, DiagramEnums.OperationDateType opdatetype, bool toother_begin, bool toother_begin_reverse, bool toother_end, bool toother_end_reverse, bool toother_middle, bool bisdown) {
            this.id = id;
            this.name = name;
            this.namenum = namenum;
            this.pwtype = pwtype;
            this.trpttype = trpttype;
            this.type = type;
            this.opdatetype = opdatetype;
            this.toother_begin = toother_begin;
            this.toother_begin_reverse = toother_begin_reverse;
            this.toother_end = toother_end;
            this.toother_end_reverse = toother_end_reverse;
            this.toother_middle = toother_middle;
            // The timetable always starts empty; entries are added later through SetXml,
            // CopyAllTimeTables or the Add/Set methods.
            timetables = new Dictionary<string, TimeTableItem>();
            this.bisdown = bisdown;
        }

        // 単線線区の始発駅・終着駅情報 （クラスのメンバー変数に値を設定）
        // 引数：List→全駅駅名
        private void CalculateStartStopStationsForSingleLine(List<string> stnNames) {
            // 始発駅を見つける
            int nStartID = -1;
            // The forward scan takes the first station in list order that has a timetable entry.
            // Entries of any stop type count, passages included. If none matches, StartStnName is
            // left unchanged.
            for (int i = 0; i < stnNames.Count; i++) {          // 駅すう
                // その駅を記録
                if (FindThisTimeTableItem(stnNames[i]) == true) {
                    stspStationsInfo.StartStnName = stnNames[i];
                    nStartID = i;
                    break;
                }
            }

            // 終着駅を見つける
            int nStopID = -1;
            // The backward scan finds the last listed station with an entry. Example: stations
            // [A,B,C,D,E] with entries for B, C and E give start B (index 1) and end E (index 4).
            for (int i = stnNames.Count - 1; i >= 0; i--) {
                if (FindThisTimeTableItem(stnNames[i]) == true) {
                    stspStationsInfo.EndStnName = stnNames[i];
                    nStopID = i;
                    break;
                }
            }

            // 他路線（他路線手前終着・他路線先より発車駅あり）
            if (nStartID != -1 && nStopID != -1 && ToOther_Middle == true) {
                // Only when both ends exist and the middle flag is set: walk forward from the
                // start until a station without an entry, and record the station before the gap.
                // With the example above, D is missing, so MiddleStartStnName becomes C. The start
                // itself always has an entry, so the gap is never at index nStartID.
                for (int i = nStartID; i <= nStopID; i++) {
                    if (FindThisTimeTableItem(stnNames[i]) == false) {
                        stspStationsInfo.MiddleStartStnName = stnNames[i - 1];
                        break;
                    }
                }
                // Mirror walk from the end backwards records the station just after the gap. With
                // [A,B,C,D,E] and entries B, C, E, D is missing, so MiddleEndStnName becomes E.
                for (int i = nStopID; i >= nStartID; i--) {
                    if (FindThisTimeTableItem(stnNames[i]) == false) {
                        stspStationsInfo.MiddleEndStnName = stnNames[i + 1];
                        break;
                    }
                }
            }

            // 終着駅が次の日の0時以前であるか
            DateTime fBeginning;
            DateTime fEnd;
            // Start and end names are in line order, so an up train departs from EndStnName. If
            // the departure time is later than the arrival time, both being on the same default
            // date, the run crosses midnight. Example: 23:30 to 00:40. Missing times read as
            // DateTime(0). This method only ever sets the flag to true and never resets it.
            if (bisdown == true) {
                fBeginning = GetTime(stspStationsInfo.StartStnName);        // 始発駅
                fEnd = GetTime(stspStationsInfo.EndStnName);                // 終着駅
            } else {
                fBeginning = GetTime(stspStationsInfo.EndStnName);          // 始発駅
                fEnd = GetTime(stspStationsInfo.StartStnName);              // 終着駅
            }
            // 終着駅（下り）が次の日の0時を超える場合 or 終着駅（上り）が次の日の0時を超える場合
            if (fBeginning > fEnd) {
                stspStationsInfo.IsMidnightTrain = true;
            }
        }


        // 複数路線の始発駅・終着駅情報の計算 （クラスのメンバー変数に値を設定）
        // 引数：sublineIDsWithInfo（その列車の時刻情報の存在する副線路IDのリスト）
        // 引数：lineInfoList（呼び出し元クラスの路線情報リスト）
        private void CalculateStartStopStationsForMultiLine(List<int> sublineIDsWithInfo, List<LineInfo> lineInfoList) {
            // Each line in lineInfoList has its own StartStnName/EndStnName. When the train has an
            // entry at a subline's start station, that station is registered as a "to other"
            // junction for that line ID. When it has one at the subline's end station, it is
            // registered as a "from other" junction.
            for (int i = 0; i < sublineIDsWithInfo.Count; i++) {
                int nID = sublineIDsWithInfo[i];
                string strStartStnName = lineInfoList[nID].StartStnName;
                string strStopStnName = lineInfoList[nID].EndStnName;

                // その駅をStartStnName, EndStnNameに記録
                if (FindThisTimeTableItem(strStartStnName) == true) {
                    stspStationsInfo.AddToOtherStationName(nID, strStartStnName);
                }
                if (FindThisTimeTableItem(strStopStnName) == true) {
                    stspStationsInfo.AddFromOtherStationName(nID, strStopStnName);
                }
            }
            // Index 0 of lineInfoList is treated as the main line; the start and end searches
            // below walk its station order.
            List<string> firstLineStns = lineInfoList[0].GetStationInfo().GetStationNames();

            // ⅰ）始発駅
            bool bStartFound = false;
            // Forward over the main line: at a "from other" junction, the start is taken from the
            // first timed station of the subline registered there. At an ordinary station, the
            // first station with an entry wins. If the junction's subline has no matching station,
            // the scan moves on to the next main-line station.
            for (int i = 0; i < firstLineStns.Count; i++) {
                // シーケンス内に特定の値のエレメントが存在するかどうかを判断
                if (stspStationsInfo.ContainsThisFromOtherStation(firstLineStns[i]) == true) {
                    int nFoundSublineID = stspStationsInfo.GetLineIDForThisFromOtherStation(firstLineStns[i]);
                    if (nFoundSublineID != -1) {
                        List<string> nextSubLineStns = lineInfoList[nFoundSublineID].GetStationInfo().GetStationNames();
                        for (int j = 0; j < nextSubLineStns.Count; j++) {
                            if (FindThisTimeTableItem(nextSubLineStns[j]) == true) {
                                stspStationsInfo.StartStnName = nextSubLineStns[j];
                                bStartFound = true;
                                break;
                            }
                        }
                    }
                } else {
                    // An ordinary main-line station with an entry ends the search directly,
                    // without setting bStartFound, because the break leaves the loop on its own.
                    if (FindThisTimeTableItem(firstLineStns[i]) == true) {
                        stspStationsInfo.StartStnName = firstLineStns[i];
                        break;
                    }
                }
                if (bStartFound == true) {
                    break;
                }
            }

            // ⅱ）終着駅
            bool bEndFound = false;
            // Backward over the main line, the mirror of the start search. At a "to other"
            // junction, the end is the last timed station of that subline, scanning it from its
            // own end. Otherwise it is the last main-line station with an entry.
            for (int i = firstLineStns.Count - 1; i >= 0; i--) {
                // シーケンス内に特定の値のエレメントが存在するかどうかを判断
                if (stspStationsInfo.ContainsThisToOtherStation(firstLineStns[i]) == true) {
                    int nFoundSublineID = stspStationsInfo.GetLineIDForThisToOtherStation(firstLineStns[i]);
                    if (nFoundSublineID != -1) {
                        List<string> nextSubLineStns = lineInfoList[nFoundSublineID].GetStationInfo().GetStationNames();
                        for (int j = nextSubLineStns.Count - 1; j >= 0; j--) {
                            if (FindThisTimeTableItem(nextSubLineStns[j]) == true) {
                                stspStationsInfo.EndStnName = nextSubLineStns[j];
                                bEndFound = true;
                                break;
                            }
                        }
                    }
                } else {
                    if (FindThisTimeTableItem(firstLineStns[i]) == true) {
                        stspStationsInfo.EndStnName = firstLineStns[i];
                        break;
                    }
                }
                if (bEndFound == true) {
                    break;
                }
            }

            // ⅲ）どこからも乗り入れない列車 ≒ 触っていない列車
            if (stspStationsInfo.StartStnName == "" && stspStationsInfo.EndStnName == "") {
                // Fallback when neither end was found on the main line: every subline with entries
                // is scanned and overwrites the start and end. The last subline in
                // sublineIDsWithInfo that has matching stations therefore decides the result.
                for (int i = 0; i < sublineIDsWithInfo.Count; i++) {
                    int nID = sublineIDsWithInfo[i];
                    List<string> stnNames = lineInfoList[nID].GetStationInfo().GetStationNames();
                    // 始発
                    for (int j = 0; j < stnNames.Count; j++) {
                        if (FindThisTimeTableItem(stnNames[j]) == true) {
                            stspStationsInfo.StartStnName = stnNames[j];
                            break;
                        }
                    }
                    // 終着
                    for (int j = stnNames.Count - 1; j >= 0; j--) {
                        if (FindThisTimeTableItem(stnNames[j]) == true) {
                            stspStationsInfo.EndStnName = stnNames[j];
                            break;
                        }
                    }
                }
            }

            // 終着駅が次の日の0時以前であるか
            DateTime fBeginning;
            DateTime fEnd;
            // Same past-midnight test as the single-line case, applied to the names chosen above.
            // An up train's departure is read from EndStnName.
            if (bisdown == true) {
                fBeginning = GetTime(stspStationsInfo.StartStnName);        // 始発駅
                fEnd = GetTime(stspStationsInfo.EndStnName);                // 終着駅
            } else {
                fBeginning = GetTime(stspStationsInfo.EndStnName);          // 始発駅
                fEnd = GetTime(stspStationsInfo.StartStnName);              // 終着駅
            }
            // 終着駅（下り）が次の日の0時を超える場合 or 終着駅（上り）が次の日の0時を超える場合
            if (fBeginning > fEnd) {
                stspStationsInfo.IsMidnightTrain = true;
            }
        }

        // 時刻情報ファイルより取得したと乗り入れ情報を保持する変数に振り替えて返す(for Ver.4.00~)
        // 引数：xmlElement（時刻情報ファイルより抜粋された乗り入れ情報）
        // 引数：fVersion（時刻情報ファイルのバージョン情報）
        private bool GetToOtherValueFromXML(XmlElement xmlElement, float fVersion) {
            // Converts one through-running element to a bool, with a format that depends on the
            // file version.
            bool toother = false;

            // Version 4.0 and later: an element containing the text "T" is true. An empty element,
            // which has no FirstChild, is false. This matches what GetXml writes.
            if (fVersion >= 4.0f) {
                // Ver.4.00~
                if (xmlElement.FirstChild != null) {
                    toother = xmlElement.FirstChild.Value == "T" ? true : false;
                }
            } else {
                // Ver.~3.00
                if (xmlElement != null) {
                    // Older files store the text of a bool, parsed with bool.Parse. A null
                    // element, which SetXml passes for the reverse flags of files at version 2.01
                    // or below, yields false.
                    toother = bool.Parse(xmlElement.FirstChild.Value);
                }
            }
            return toother;
        }

        // プロパティ
        // ID（番号）
        public string ID {
            get { return id; }
            set { id = value; }
        }

        // Name（列車名）
        public string Name {
            get { return name; }
            set { name = value; }
        }
    
        // 号数
        public int NameNum {
            get { return namenum; }
            set { namenum = value; }
        }

        // 動力種別
        public DiagramEnums.PowerType PwType {
            get { return pwtype; }
            set { pwtype = value; }
        }

        // 輸送種別
        public DiagramEnums.TransportationType TrptType {
            get { return trpttype; }
            set { trpttype = value; }
        }
    
        // 車種
        public int Type {
            get { return type; }
            set { type = value; }
        }

        // 列車切り替え情報
        public DiagramEnums.OperationDateType OpDateType {
            get { return opdatetype; }
            set { opdatetype = value; }
        }
    
        // 他路線（線区への乗り入れ）
        public bool ToOther_Begin {
            get { return toother_begin; }
            set { toother_begin = value; }
        }

        // 他路線（線区への乗り入れ）反対側
        public bool ToOther_Begin_Reverse {
            get { return toother_begin_reverse; }
            set { toother_begin_reverse = value; }
        }

        // 他路線（線区からの始発）
        public bool ToOther_End {
            get { return toother_end; }
            set { toother_end = value; }
        }
    
        // 他路線（線区からの始発）反対側
        public bool ToOther_End_Reverse {
            get { return toother_end_reverse; }
            set { toother_end_reverse = value; }
        }

        // 他路線（他路線手前終着・他路線先より発車駅あり）
        public bool ToOther_Middle {
            get { return toother_middle; }
            set { toother_middle = value; }
        }
        
        // 方向
        public bool IsDown {
            // True means down. The query and time-conversion methods use it to decide whether
            // StartStnName or EndStnName is the first stop, and whether Time or Time minus StpTime
            // is the departure.
            get { return bisdown; }
            set { bisdown = value; }
        }

        // ==== 公開メソッド ====
        // TrainItemの変更を書き込む
        // 戻り値：書き込んだXmlElement
        public XmlElement GetXml(XmlDocument doc) {
            // 列車情報をXmlElementにする
            XmlElement trn = doc.CreateElement("TrnElmt");

            // 名称：列車コード
            XmlElement tid = doc.CreateElement("ID");
            // SetXml reads these children by position, not by name. The order written here (ID,
            // Nm, NmNm, Typ, PwrTyp, TrnsTyp, OpnDtTyp, the five ToOth elements, TmDtls) must stay
            // in step with it.
            tid.AppendChild(doc.CreateTextNode(id));
            trn.AppendChild(tid);

            // 名称：列車名
            XmlElement tn = doc.CreateElement("Nm");
            tn.AppendChild(doc.CreateTextNode(name));
            trn.AppendChild(tn);

            // 名称：号数
            XmlElement tnn = doc.CreateElement("NmNm");
            tnn.AppendChild(doc.CreateTextNode(namenum.ToString()));
            trn.AppendChild(tnn);

            // 名称：車種
            XmlElement t = doc.CreateElement("Typ");
            t.AppendChild(doc.CreateTextNode(type.ToString()));
            trn.AppendChild(t);

            // 名称：動力種別
            XmlElement pwt = doc.CreateElement("PwrTyp");
            // Enums are written as their integer values; SetXml casts the parsed integer back to
            // the enum type.
            pwt.AppendChild(doc.CreateTextNode(((int)pwtype).ToString()));
            trn.AppendChild(pwt);

            // 名称：輸送種別
            XmlElement trpt = doc.CreateElement("TrnsTyp");
            trpt.AppendChild(doc.CreateTextNode(((int)trpttype).ToString()));
            trn.AppendChild(trpt);

            // 名称：列車切り替え情報
            XmlElement opdt = doc.CreateElement("OpnDtTyp");
            opdt.AppendChild(doc.CreateTextNode(((int)opdatetype).ToString()));
            trn.AppendChild(opdt);

            // 名称：他路線（線区への乗り入れ）
            XmlElement tob = doc.CreateElement("ToOth_Bgn");
            // A true flag is written as the text "T" and a false flag as an empty element. The
            // element is always present, so the positions read by SetXml stay fixed.
            if (toother_begin) {
                tob.AppendChild(doc.CreateTextNode("T"));
            }
            trn.AppendChild(tob);

            // 名称：他路線（線区への乗り入れ）反対側
            XmlElement tobr = doc.CreateElement("ToOth_Bgn_Rv");
            if (toother_begin_reverse) {
                tobr.AppendChild(doc.CreateTextNode("T"));
            }
            trn.AppendChild(tobr);

            // 名称：他路線（線区からの始発）
            XmlElement toe = doc.CreateElement("ToOth_Ed");
            if (toother_end) {
                toe.AppendChild(doc.CreateTextNode("T"));
            }
            trn.AppendChild(toe);

            // 名称：他路線（線区からの始発）反対側
            XmlElement toer = doc.CreateElement("ToOth_Ed_Rv");
            if (toother_end_reverse) {
                toer.AppendChild(doc.CreateTextNode("T"));
            }
            trn.AppendChild(toer);

            // 名称：他路線（他路線手前終着・他路線先より発車駅あり）
            XmlElement tom = doc.CreateElement("ToOth_Md");
            if (toother_middle) {
                tom.AppendChild(doc.CreateTextNode("T"));
            }
            trn.AppendChild(tom);

            // 名称：時刻
            XmlElement td = doc.CreateElement("TmDtls");
            // The timetable container is attached before it is filled. Each entry contributes one
            // child produced by TimeTableItem.GetXml.
            trn.AppendChild(td);
            //  各駅の時刻情報
            foreach (string s in timetables.Keys) {
                TimeTableItem ti = timetables[s];
                td.AppendChild(ti.GetXml(doc));
            }
            return trn;
        }
    
        // 時刻情報ファイルを読み込む
        public void SetXml(XmlElement node, float fVersion) {
            // 名称：列車情報
            XmlElement xmlid = (XmlElement)node.FirstChild;
            // Children are taken strictly in sequence with NextSibling. A file whose elements are
            // reordered or missing would shift every following field or leave a null reference.
            XmlElement xmln = (XmlElement)xmlid.NextSibling;
            XmlElement xmlnn = (XmlElement)xmln.NextSibling;
            XmlElement xmlt = (XmlElement)xmlnn.NextSibling;
            XmlElement xmlpt = (XmlElement)xmlt.NextSibling;
            XmlElement xmltr = (XmlElement)xmlpt.NextSibling;
            XmlElement xmlot = (XmlElement)xmltr.NextSibling;

            // 名称：他路線（線区への乗り入れ）
            XmlElement xmlob = (XmlElement)xmlot.NextSibling;

            // Files at version 2.01 or below have no reverse-side elements. xmlobr and xmlter stay
            // null, and the chain skips straight from the begin flag to the end flag and from the
            // end flag to the middle flag.
            XmlElement xmlobr = null;
            // Ver.2.0がデフォルト
            if (fVersion > 2.01f) {
                xmlobr = (XmlElement)xmlob.NextSibling;
            }

            // 変数の格納場所設定
            XmlElement xmlte = null;
            // The end-flag element sits after the reverse begin element in newer files, and
            // directly after the begin element in old ones.
            if (fVersion > 2.01f) {
                xmlte = (XmlElement)xmlobr.NextSibling;
            } else {
                xmlte = (XmlElement)xmlob.NextSibling;
            }

            XmlElement xmlter = null;
            if (fVersion > 2.01f) {
                xmlter = (XmlElement)xmlte.NextSibling;
            }

            // 名称：他路線（他路線手前終着・他路線先より発車駅あり）
            XmlElement xmltm = null;
            // Likewise, the middle flag follows the reverse end element only in files newer than
            // version 2.01.
            if (fVersion > 2.01f) {
                xmltm = (XmlElement)xmlter.NextSibling;
            } else {
                xmltm = (XmlElement)xmlte.NextSibling;
            }

            // 時刻格納情報の格納場所
            XmlElement xmltd = (XmlElement)xmltm.NextSibling;

            // 列車情報の読み込み
            ID = xmlid.InnerText;
            // An empty name element has no text child, so the name becomes "". The numeric fields
            // below require text and are parsed with int.Parse.
            if (xmln.FirstChild != null) {
                Name = xmln.FirstChild.Value;
            } else {
                Name = "";
            }
            NameNum = int.Parse(xmlnn.FirstChild.Value);
            Type = int.Parse(xmlt.FirstChild.Value);
            PwType = (DiagramEnums.PowerType)int.Parse(xmlpt.FirstChild.Value);
            TrptType = (DiagramEnums.TransportationType)int.Parse(xmltr.FirstChild.Value);
            OpDateType = (DiagramEnums.OperationDateType)int.Parse(xmlot.FirstChild.Value);
            // Null elements for missing reverse flags go through the pre-4.0 branch of
            // GetToOtherValueFromXML and become false.
            toother_begin = GetToOtherValueFromXML(xmlob, fVersion);
            toother_begin_reverse = GetToOtherValueFromXML(xmlobr, fVersion);
            toother_end = GetToOtherValueFromXML(xmlte, fVersion);
            toother_end_reverse = GetToOtherValueFromXML(xmlter, fVersion);
            toother_middle = GetToOtherValueFromXML(xmltm, fVersion);

            // 時刻情報の設定
            for (XmlNode xn = xmltd.FirstChild; xn != null; xn = xn.NextSibling) {
                TimeTableItem ti = new TimeTableItem();
                ti.SetXml((XmlElement)xn, fVersion);
                timetables.Add(ti.StationName, ti);
            }

        }

        // 始発駅・終着駅情報
        public void SetupStartStopStationsInfo(List<LineInfo> lineInfoList) {
            // 時刻情報の存在する副線路IDのリスト
            List<int> sublineIDsWithInfo = new List<int>();
            if (lineInfoList.Count > 1) {
                // 他路線との乗り入れ情報が存在する
                for (int j = 1; j < lineInfoList.Count; j++) {          // 線区数
                    // lineInfoList must not be empty, because the main line at index 0 is used in
                    // both branches that follow.
                    List<string> MoreSubLineStns = lineInfoList[j].GetStationInfo().GetStationNames();
                    for (int i = 0; i < MoreSubLineStns.Count; i++) {       // j線区の駅すう
                        if (FindThisTimeTableItem(MoreSubLineStns[i]) == true) {
                            sublineIDsWithInfo.Add(j);
                            break;
                        }
                    }
                }
            }

            // 副線路がない->単線作業
            if (sublineIDsWithInfo.Count == 0) {
                // 始発駅に設定する
                // 終着駅に設定する
                CalculateStartStopStationsForSingleLine(lineInfoList[0].GetStationInfo().GetStationNames());
            } else {
                // 副線路あり->ここから他線接続確認開始
                CalculateStartStopStationsForMultiLine(sublineIDsWithInfo, lineInfoList);
            }
        }

        // メンバー変数：stspStationsInfoの初期化をする関数 (for Ver.4.00~)
        public void ClearAllStSpStnInfo() {
            // Resets the derived start/stop information. The setup calculations only fill fields
            // they find, so values from an earlier run remain unless this is called first.
            stspStationsInfo.ClearAllInfo();
        }

        // 始発駅・終着駅情報を返す関数(for Ver.4.00~)
        // 戻り値：始発駅・終着駅情報（ただしVer.4.00仕様のみ）
        public StartStopStationsInfo GetStartStopStationsInfo() {
            // Returns the shared instance itself, so changes made by later setup calls are visible
            // through it.
            return stspStationsInfo;
        }

        // 時刻情報ファイルの駅名称の変更（編集をしたときの出来事）
        public void ModifyStationName(string stnoldname, string stnnewname) {
            // The timetable is keyed by station name, so a rename rebuilds the entry under the new
            // key, copying its time, stop time and stop type. Adding throws if the new name
            // already has an entry. If the old name has no entry, nothing happens.
            if (FindThisTimeTableItem(stnoldname) == true) {
                DateTime fTime = timetables[stnoldname].Time;
                TimeSpan fStpTime = timetables[stnoldname].StpTime;
                DiagramEnums.StopType elStpType = timetables[stnoldname].StpType;
                DeleteThisTimeTableItem(stnoldname);
                TimeTableItem newtimetable = new TimeTableItem(stnnewname, fTime, fStpTime, elStpType);
                timetables.Add(stnnewname, newtimetable);
            }
        }

        // その列車の始発停車駅かどうか
        // 引数：stnName（駅名）
        public bool IsFirstStation(string stnName) {
            // For down trains the first stop is StartStnName. For up trains it is EndStnName,
            // because both names are stored in line order.
            if (IsDown == true) {
                if (stspStationsInfo.StartStnName == stnName)
                    return true;
            } else {
                if (stspStationsInfo.EndStnName == stnName)
                    return true;
            }
            return false;
        }

        // その列車の最終停車駅かどうか
        // 引数：stnName（駅名）
        public bool IsLastStation(string stnName) {
            if (IsDown == true) {
                if (stspStationsInfo.EndStnName == stnName)
                    return true;
            } else {
                if (stspStationsInfo.StartStnName == stnName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// For up trains the middle names are swapped, just as for the first and last station.
        /// </summary>
        public bool IsMiddleStartStation(string stnName) {
            if (IsDown == true) {
                if (stspStationsInfo.MiddleStartStnName == stnName)
                    return true;
            } else {
                if (stspStationsInfo.MiddleEndStnName == stnName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Mirror of IsMiddleStartStation: MiddleEndStnName for down trains, MiddleStartStnName for
        /// up trains.
        /// </summary>
        public bool IsMiddleEndStation(string stnName) {
            if (IsDown == true) {
                if (stspStationsInfo.MiddleEndStnName == stnName)
                    return true;
            } else {
                if (stspStationsInfo.MiddleStartStnName == stnName)
                    return true;
            }
            return false;
        }

        // 始発停車駅を見つけて、そのIDを返す
        // 引数：メンバー)List<string>型　→　駅名
        // 戻り値：駅のインデックス番号
        public int GetStartStnID(List<string> stnnames) {
            // Returns the list index of StartStnName, or -1 if the list is null or does not
            // contain it. This does not depend on direction.
            if (stnnames == null) {
                return -1;
            }
            int nID = -1;
            for (int i = 0; i < stnnames.Count; i++) {
                if (stnnames[i] == stspStationsInfo.StartStnName) {
                    nID = i;
                    break;
                }
            }
            return nID;
        }

        // 終着停車駅を見つけて、そのIDを返す
        // 引数：メンバー)List<string>型　→　駅名
        // 戻り値：駅のインデックス番号
        public int GetEndStnID(List<string> stnnames) {
            if (stnnames == null) {
                return -1;
            }
            int nID = -1;
            // Scanning from the back finds the last occurrence of EndStnName. The result is -1
            // when the name is absent.
            for (int i = stnnames.Count - 1; i >= 0; i--) {
                if (stnnames[i] == stspStationsInfo.EndStnName) {
                    nID = i;
                    break;
                }
            }
            return nID;
        }

        // 始発の駅見つける
        // 引数：List<string>→ 駅名
        // 戻り値：int → 駅のインデックス番号
        public int GetFirstStopID(List<string> stnnames) {
            if (stnnames == null) {
                return -1;
            }
            int stopID = -1;
            // Unlike GetStartStnID, this reads the timetable directly instead of the derived info.
            // For down trains it returns the lowest index with an entry, and for up trains the
            // highest.
            if (bisdown == true) {
                for (int i = 0; i < stnnames.Count; i++) {
                    if (FindThisTimeTableItem(stnnames[i]) == true) {
                        stopID = i;
                        break;
                    }
                }
            } else {
                for (int i = stnnames.Count - 1; i >= 0; i--) {
                    if (FindThisTimeTableItem(stnnames[i]) == true) {
                        stopID = i;
                        break;
                    }
                }
            }
            return stopID;
        }


        // 終着の駅見つける
        // 引数：List<string>→> 駅名
        // 戻り値：int → 駅のインデックス番号
        public int GetLastStopID(List<string> stnnames) {
            if (stnnames == null) {
                return -1;
            }
            int lastID = -1;
            // Mirror of GetFirstStopID: for down trains the last listed station with an entry, for
            // up trains the first.
            if (bisdown == true) {
                for (int i = stnnames.Count - 1; i >= 0; i--) {
                    if (FindThisTimeTableItem(stnnames[i]) == true) {
                        lastID = i;
                        break;
                    }
                }
            } else {
                for (int i = 0; i < stnnames.Count; i++) {
                    if (FindThisTimeTableItem(stnnames[i]) == true) {
                        lastID = i;
                        break;
                    }
                }
            }
            return lastID;
        }

        // 他路線区間の手前の駅を見つけて、そのIDを返す
        public int GetMiddleStartStnID(List<string> stnnames) {
            if (stnnames == null) {
                return -1;
            }
            int stopID = -1;
            for (int i = 0; i < stnnames.Count; i++) {
                // Returns the first index that is either the recorded middle start or any
                // registered "to other" junction, whichever comes first in list order.
                if (stnnames[i] == stspStationsInfo.MiddleStartStnName || stspStationsInfo.ContainsThisToOtherStation(stnnames[i]) == true) {
                    stopID = i;
                    break;
                }
            }
            return stopID;
        }

        // 他路線区間の先の駅を見つけて、そのIDを返す
        public int GetMiddleEndStnID(List<string> stnnames) {
            if (stnnames == null) {
                return -1;
            }
            int stopID = -1;
            for (int i = 0; i < stnnames.Count; i++) {
                // Same pattern for the far side: the recorded middle end or any registered "from
                // other" junction.
                if (stnnames[i] == stspStationsInfo.MiddleEndStnName || stspStationsInfo.ContainsThisFromOtherStation(stnnames[i]) == true) {
                    stopID = i;
                    break;
                }
            }
            return stopID;
        }

        // 列車名と号数を合わせた名称
        // 戻り値：列車名（号数付き）、列車名がなければ列車コード
        public string GetCombinedTrainName() {
            // Example: name "Express" with number 12 gives "Express12号". Number 0 gives just
            // "Express". An empty name falls back to the train code.
            if (name != "") {
                if (namenum == 0) {
                    return name;
                } else {
                    return name + namenum.ToString() + "号";
                }
            } else {
                return id;
            }

        }

        // 列車停車時間の取得
        public TimeSpan GetStopTimeSpan(string stnname) {
            // A station without an entry reports a zero stop time instead of throwing.
            if (timetables.ContainsKey(stnname)) {
                return timetables[stnname].StpTime;
            } else {
                return new TimeSpan(0);
            }
        }

        // 指定した駅の時刻情報を取得する
        // 引数：stnname-駅名
        // 戻り値：DateTime　→　指定された駅での列車の時刻情報（時刻情報がなければ0:00:00）
        public DateTime GetTime(string stnname) {
            // Returns the stored Time, which is the departure. Stations without an entry return
            // DateTime(0), the same sentinel used throughout for "no time".
            if (timetables.ContainsKey(stnname)) {
                return timetables[stnname].Time;
            } else {
                return new DateTime(0);
            }
        }

        // 指定した駅の到着時刻または発車時刻を取得する
        // 引数：bisdpt　→　発車時刻（true）か到着時刻（false）か
        //       stnName　→　指定された駅名
        // 戻り値：DateTime　→　指定された駅での列車の時刻情報（時刻情報がなければ0:00:00）
        public DateTime GetTime(bool bisdpt, string stnName) {
            if (timetables.ContainsKey(stnName)) {
                // Arrival is derived, not stored. Example: Time 10:05 with StpTime 2 minutes gives
                // arrival 10:03.
                if (bisdpt == true) {
                    // 発車取得
                    return timetables[stnName].Time;
                } else {
                    // 到着取得
                    return (timetables[stnName].Time - timetables[stnName].StpTime);
                }
            } else {
                return new DateTime(0);
            }
        }

        // 時刻情報の件数を返す
        // 戻り値：時刻
        public int GetTimetableCount() {
            // Counts entries of every stop type, including passages without a time.
            return timetables.Count;
        }

        // 時刻情報に指定された駅があるかどうかを確認する
        // 引数：stnname-駅名
        // 戻り値：true-対象の駅がある、false-対象の駅がない
        public bool FindThisTimeTableItem(string stnname) {
            // Used throughout the class as the single test for "this train has an entry at this
            // station", whatever its stop type.
            return timetables.ContainsKey(stnname);
        }

        // 特定の時刻情報を追加する（マウスホイール時刻編集機能）
        // 引数：stnname -　駅名、hour　-　到着　or　発車時刻の「時」の部分、minute　-　到着　or　発車時刻の「分」の部分、second　-　到着　or　発車時刻の「秒」の部分
        public void AddThisTimeTableItem(string stnname, int hour, int minute, int second) {
            // 既定の日付で時刻を作る
            DateTime dt = new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, hour, minute, second);
            // 時刻表
            TimeTableItem ti = new TimeTableItem(stnname, dt, new TimeSpan(0), DiagramEnums.StopType.NormalStopType);
            // The new entry is a normal stop with zero stop time, dated on the fixed default day
            // so it compares correctly with other stored times. Dictionary.Add throws if the
            // station already has an entry.
            timetables.Add(stnname, ti);
        }

        // 特定の時刻情報を編集する（マウスホイール時刻編集機能）
        // 引数：stnname -　駅名、isdpt　-　到着 or 発車（falseなら到着）、hour　-　到着　or　発車時刻の「時」の部分、minute　-　到着　or　発車時刻の「分」の部分、second　-　到着　or　発車時刻の「秒」の部分
        public void ModifyThisTimeTableItem(string stnname, bool isdpt, int hour, int minute, int second, Dictionary<string, StationItem> stns) {
            // Both stnname lookups use the dictionary indexer, so the station must exist in
            // timetables and in stns, or a KeyNotFoundException is thrown.
            DateTime dt = new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, hour, minute, second);
            // もし時刻を保持していないなら、そのまま設定する
            if (timetables[stnname].Time == new DateTime(0)) {
                // An entry with no time yet simply takes the new value as its departure. The stop
                // time is left as it was.
                timetables[stnname].Time = dt;
                return;
            }
            // 到着・発車の両方を表示する駅のとき
            if (stns[stnname].Arrival == true && stns[stnname].Departure == true) {
                // 発車時刻のとき
                if (isdpt == true) {
                    // Editing the departure keeps the arrival fixed by growing the stop time by
                    // the same amount. Example: departure 10:05, stop 2 min (arrival 10:03), new
                    // departure 10:07 gives stop 4 min, and arrival stays 10:03.
                    timetables[stnname].StpTime += (dt - timetables[stnname].Time);
                    timetables[stnname].Time = dt;
                    // 到着時刻のとき
                } else {
                    // Editing the arrival keeps the departure fixed: the stop time becomes
                    // departure minus the new arrival. Example: departure 10:05 and new arrival
                    // 10:01 give a stop of 4 minutes.
                    timetables[stnname].StpTime = (timetables[stnname].Time - dt);
                }
                // それ以外のとき
            } else {
                // 停車時分を0にして、時刻情報を編集する
                timetables[stnname].StpTime = new TimeSpan(0);
                // At stations that do not show both times, a single time is kept, so arrival and
                // departure are made to coincide.
                timetables[stnname].Time = dt;
            }
        }

        // マウスカーソルの位置にあるオブジェクトから、到着時刻・発車時刻を読み取る
        // 戻り値：時刻
        public string GetThisTime(string stnname, bool isdpt, bool oplstoptype, bool seconddistype, Dictionary<string, StationItem> stns) {
            // 通常停車以外を通過記号で表示するとき
            if (timetables[stnname].StpType != DiagramEnums.StopType.NormalStopType && oplstoptype == true) {
                // When oplstoptype is set, any entry that is not a normal stop is shown as the
                // passage symbol instead of a time.
                return (FixedValues.DIAGRAMGRID_PASSAGE_GRAPHIC);
                // それ以外のとき
            } else if (timetables[stnname].StpType == DiagramEnums.StopType.NormalStopType || oplstoptype == false) {
                // This branch covers every case the first one does not, so it always returns a
                // string. The station must have a timetable entry, since the indexer is used
                // without a check.
                DateTime fTime;
                if (isdpt == true) {
                    // 発車時刻
                    fTime = timetables[stnname].Time;
                } else {
                    //到着時刻
                    fTime = timetables[stnname].Time - timetables[stnname].StpTime;
                }
                string s;
                // Hours below 10 are written without a leading zero. Example: 9:05:30 becomes
                // "905-30" with seconds or "905" without, and 13:05 becomes "1305".
                if (seconddistype == true) {
                    // 秒表示があるとき
                    if (fTime.Hour > 9) {
                        s = fTime.ToString("HHmm-ss");
                    } else {
                        s = fTime.ToString("Hmm-ss");
                    }
                } else if (fTime.Hour > 9) {
                    s = fTime.ToString("HHmm");
                } else {
                    s = fTime.ToString("Hmm");
                }
                // 通常停車以外のとき
                if (timetables[stnname].StpType != DiagramEnums.StopType.NormalStopType && oplstoptype == false) {
                    // In C#, && binds tighter than ||, so the result is "(---)" either for an
                    // arrival request on a passage at a station showing both times, or whenever
                    // the computed time equals the DateTime(0) sentinel. Other non-normal entries
                    // are shown in parentheses.
                    if (timetables[stnname].StpType == DiagramEnums.StopType.PassageType && stns[stnname].Arrival == true && stns[stnname].Departure == true && isdpt == false || fTime == new DateTime(0)) {
                        s = "(---)";
                    } else {
                        s = "(" + s + ")";
                    }
                }
                return s;
            }
            return ("");
        }

        // 時刻を上げる関数
        // 引数：nHour -> 時、nMinute -> 分、nSecond -> 秒
        public void SetTimeUp(int nHour, int nMinute, int nSecond) {
            foreach (string s in timetables.Keys) {
                TimeTableItem ti = timetables[s];
                // 運転停車か通常停車どちらかの場合
                if (ti.IsNormalStop() == true || ti.IsOperationalStop() == true) {
                    // Only normal and operational stops are shifted; passage entries keep their
                    // times, including passages that have one.
                    ti.SetTimeUp(nHour, nMinute, nSecond);
                }
            }
        }

        // 時刻を下げるメソッド
        // 引数：nHour -> 時、nMinute -> 分、nSecond -> 秒
        public void SetTimeDown(int nHour, int nMinute, int nSecond) {
            foreach (string s in timetables.Keys) {
                TimeTableItem ti = timetables[s];
                // 運転停車か通常停車、または時刻のある通過の場合
                if (ti.IsNormalStop() == true || ti.IsOperationalStop() == true || ti.IsPassage() == true && ti.Time != new DateTime(0)) {
                    // In C#, && binds tighter than ||, so passages are shifted only when they
                    // carry a real time, while normal and operational stops always are.
                    ti.SetTimeDown(nHour, nMinute, nSecond);
                }
            }
        }

        // 特定の駅の時刻を上げる関数
        // 引数：stnname -> 駅名、nHour -> 時、nMinute -> 分、nSecond -> 秒
        public void SetTimeUp(string stnname, bool bisdpt, int nHour, int nMinute, int nSecond) {
            // Stations without an entry, or with the DateTime(0) sentinel, are left untouched.
            if (FindThisTimeTableItem(stnname)) {
                TimeTableItem ti = timetables[stnname];
                if (ti.Time != new DateTime(0)) {
                    // 発車時刻を指定されたとき
                    if (bisdpt == true) {
                        // Moving the departure earlier lowers Time and StpTime by the same amount,
                        // so the arrival (Time minus StpTime) stays where it is.
                        ti.Time -= new TimeSpan(nHour, nMinute, nSecond);
                        ti.StpTime -= new TimeSpan(nHour, nMinute, nSecond);
                        // 到着時刻を指定されたとき
                    } else {
                        // Moving the arrival earlier is done by lengthening the stop time; the
                        // departure is unchanged.
                        ti.StpTime += new TimeSpan(nHour, nMinute, nSecond);
                    }
                    // 到着時刻が0:00:00より前になったら、停車時分を24時間分調整する
                    if (ti.Time - ti.StpTime < new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 0, 0, 0)) {
                        // If the arrival falls before midnight of the default day, 24 hours are
                        // taken off the stop time to bring it back into that day. Example: Time
                        // 00:03, stop 2 min, arrival moved 5 min earlier gives stop 7 min and
                        // arrival 23:56 of the previous day. Subtracting 24h makes the stop
                        // -23:53, so the arrival becomes 23:56 on the default day.
                        ti.StpTime -= new TimeSpan(24, 0, 0);

                    }
                    // 時刻が0:00:00より前になるなら1日足す
                    if (ti.Time < new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 0, 0, 0)) {
                        // A departure pushed before the default day is wrapped forward by one day,
                        // so every time stays on the same date and the past-midnight comparisons
                        // keep working.
                        ti.Time += new TimeSpan(1, 0, 0, 0);
                    }
                }
            }
        }

        // 特定の駅の時刻情報を下げる関数
        // 引数：stnname -> 駅名、nHour -> 時、nMinute -> 分、nSecond -> 秒
        public void SetTimeDown(string stnname, bool bisdpt, int nHour, int nMinute, int nSecond) {
            if (FindThisTimeTableItem(stnname)) {
                TimeTableItem ti = timetables[stnname];
                if (ti.Time != new DateTime(0)) {
                    // 発車時刻を指定されたとき
                    if (bisdpt == true) {
                        // Moving the departure later raises both Time and StpTime, so the arrival
                        // stays put.
                        ti.Time += new TimeSpan(nHour, nMinute, nSecond);
                        ti.StpTime += new TimeSpan(nHour, nMinute, nSecond);
                        // 到着時刻を指定されたとき
                    } else {
                        // Moving the arrival later shortens the stop time while the departure
                        // stays.
                        ti.StpTime -= new TimeSpan(nHour, nMinute, nSecond);
                    }
                    // 到着時刻が23:59:59を超えたら、停車時分を24時間分調整する
                    if (ti.Time - ti.StpTime > new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 23, 59, 59)) {
                        // If the arrival passes 23:59:59 of the default day, 24 hours are added to
                        // the stop time, which moves the arrival back one day.
                        ti.StpTime += new TimeSpan(24, 0, 0);

                    }
                    // 時刻が23:59:59を超えるなら1日引く
                    if (ti.Time > new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 23, 59, 59)) {
                        // A departure that passes 23:59:59 is wrapped back by one day, keeping all
                        // times on the default date.
                        ti.Time -= new TimeSpan(1, 0, 0, 0);
                    }
                }
            }
        }

        // Ver.4.00で作られた時刻情報ファイルを書き込むとき専用関数
        // 引数：strStationName-駅名、newItem指定された時刻情報
        public void AddThisTimeTableItem(string strStationName, TimeTableItem newItem) {
            // Inserts a new entry or replaces an existing one, so unlike the other Add overload it
            // never fails on a duplicate station.
            try {
                if (timetables.ContainsKey(strStationName) == false) {
                    // 新規追加
                    timetables.Add(strStationName, newItem);
                } else {
                    timetables[strStationName] = newItem;
                }
            } catch (Exception ex) {
                // Any exception is shown in a dialog and then rethrown, so callers still see the
                // failure.
                MessageBox.Show("Exception Occured at TrainItem.AddThisTimeTableItem : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        // すべての時刻情報をコピーする
        public void CopyAllTimeTables(TrainItem item) {
            // Reads the other train's private dictionary directly. This is allowed because both
            // objects are TrainItem instances.
            foreach (string s in item.timetables.Keys) {
                TimeTableItem ti = item.timetables[s];
                // Each entry is rebuilt as a new TimeTableItem, so later edits to this train's
                // items do not change the source train's items. Add throws if this train already
                // has an entry for the station, so the target is expected to be cleared first.
                TimeTableItem newti = new TimeTableItem(ti.StationName, ti.Time, ti.StpTime, ti.StpType);
                timetables.Add(ti.StationName, newti);
            }
        }

        // 時刻情報をすべてクリアする
        public void ClearAllTimeTables() {
            // Only the timetable is emptied; the derived start/stop information is not touched.
            timetables.Clear();
        }

        // もう必要のない駅の時刻情報を削除する（時刻情報テーブルのみ対象）
        // 引数：List型駅名→線区ファイルで管理している駅名
        public void CleanupUnnecessaryTimetables(List<string> stationnames) {
            // Keys to delete are collected first, because removing from a Dictionary while
            // enumerating its Keys throws InvalidOperationException.
            List<string> removeStns = new List<string>();
            foreach (string s in timetables.Keys) {
                if (stationnames.Contains(s) == false) {
                    removeStns.Add(s);
                }
            }
            foreach (string s in removeStns) {
                timetables.Remove(s);
            }
        }

        // 停車時分をゼロにする（走行時間に影響しない）
        // 引数：stnname - 駅名
        public void AssignZeroStopTime(string stnname) {
            // Only the stop time changes, so the departure stays and the arrival moves to equal
            // it. The station must have an entry, or the indexer throws.
            timetables[stnname].StpTime = new TimeSpan(0);
        }

        // 停車時分を指定駅に設定する（走行時間に影響しない）
        // 引数：stnname - 駅名、stptime　- 設定する時間
        public void SetStopTime(string stnname, TimeSpan stptime) {
            // Since the arrival is computed as Time minus StpTime, setting the stop time moves the
            // arrival and leaves the departure in place.
            timetables[stnname].StpTime = stptime;
        }

        // 時刻情報があることを前提に、時刻情報ファイルに時刻情報を削除する
        public void DeleteThisTimeTableItem(string stnname) {
            // Dictionary.Remove does nothing when the key is absent, so calling this for a station
            // without an entry is harmless.
            timetables.Remove(stnname);
        }

        // 停車駅にする
        public void SetNormalStop(string stnname) {
            // Unlike SetOperationalStop and SetPassage, this uses the indexer directly, so the
            // station must already have an entry.
            timetables[stnname].SetNormalStop();
        }

        // 停車駅（運転停車）にする
        public void SetOperationalStop(string stnname) {
            // An existing entry keeps its time and only changes type. A missing one is created
            // with the DateTime(0) sentinel and zero stop time.
            if (timetables.ContainsKey(stnname)) {
                timetables[stnname].SetOperationalStop();
            } else {
                TimeTableItem ti = new TimeTableItem();
                ti.StationName = stnname;
                ti.Time = new DateTime(0);
                ti.StpTime = new TimeSpan(0);
                ti.StpType = DiagramEnums.StopType.OperationalStopType;
                timetables.Add(stnname, ti);
            }
        }

        // 停車駅（通過）にする
        public void SetPassage(string stnname) {
            // Same create-or-update pattern as SetOperationalStop, producing a passage entry with
            // no time when the station is new.
            if (timetables.ContainsKey(stnname)) {
                timetables[stnname].SetPassage();
            } else {
                TimeTableItem ti = new TimeTableItem();
                ti.StationName = stnname;
                ti.Time = new DateTime(0);
                ti.StpTime = new TimeSpan(0);
                ti.StpType = DiagramEnums.StopType.PassageType;
                timetables.Add(stnname, ti);
            }
        }

        // 指定された駅を初期化する
        public bool ClearThisTime(string stnname) {
            // Only passage entries may have their time cleared. For any other type an error dialog
            // is shown and false is returned. The station must exist, since the indexer is used
            // without a check.
            if (timetables[stnname].StpType == DiagramEnums.StopType.PassageType) {
                timetables[stnname].ClearTime();
                return true;
            } else {
                MessageBox.Show("通過設定がされていないので、初期化ができません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        // ダイヤグラムに関する駅の時刻を浮動小数点へと置き換える
        public float GetThisFloatTime(string stnname, bool isdpt, int nStartHour) {
            // -1 signals a station without an entry.
            if (FindThisTimeTableItem(stnname) == false) {
                return -1;
            }

            DateTime fTime;
            // Passages carry a single time, so the same value is used for both arrival and
            // departure.
            if (timetables[stnname].IsPassage() == true) {
                fTime = timetables[stnname].Time;
            } else {
                // 下り
                if (IsDown == true) {
                    if (isdpt == true) {
                        fTime = timetables[stnname].Time;
                    } else {
                        fTime = timetables[stnname].Time - timetables[stnname].StpTime;
                    }
                    // 上り
                } else {
                    // For up trains the mapping is swapped: a departure request returns Time minus
                    // StpTime, and an arrival request returns Time.
                    if (isdpt == true) {
                        fTime = timetables[stnname].Time - timetables[stnname].StpTime;
                    } else {
                        fTime = timetables[stnname].Time;
                    }
                }
            }

            // Produces hours relative to nStartHour, with minutes and seconds as fractions.
            // Example: 10:30:00 with nStartHour 4 gives 6.5. The date part is ignored, and times
            // before nStartHour give negative values.
            return ((float)(fTime.Hour - nStartHour) + (float)fTime.Minute / 60 + (float)fTime.Second / 3600);
        }

        // 指定したID以降で、時刻情報を持つ最初の駅のIDを取得する
        public int GetStationIDWithTimetableItemFromThisID(List<string> stnnames, int nID) {
            // Returns -1 for a null list or a start index past the end, including nID 0 on an
            // empty list.
            if (stnnames == null) {
                return -1;
            }
            if (nID >= stnnames.Count) {
                return -1;
            }

            int nCorrectID = -1;
            // Walks forward from nID and returns the first station that is a normal or operational
            // stop, or a passage with a real time. Entries that are timeless passages are skipped,
            // just like stations without an entry.
            int i = nID;
            do {
                if (timetables.ContainsKey(stnnames[i]) == true) {
                    if (timetables[stnnames[i]].IsNormalStop() == true || timetables[stnnames[i]].IsOperationalStop() == true || (timetables[stnnames[i]].IsPassage() == true && timetables[stnnames[i]].Time != new DateTime(0))) {
                        nCorrectID = i;
                        break;
                    }
                }
                i++;
            } while (i < stnnames.Count);

            return nCorrectID;
        }

        // 列車を描画する駅のIDリストを取得する
        public List<int> GetStationIDsForDrawTrains(List<string> stnnames) {
            // Collects the indices of every drawable station in list order. Example: five stations
            // with drawable entries at 1 and 3 give [1,3]. A null list returns an empty list,
            // because the first lookup returns -1.
            List<int> correctStationList = new List<int>();
            int currentDrawStationPointID = 0;
            do {
                int foundStationID = GetStationIDWithTimetableItemFromThisID(stnnames, currentDrawStationPointID);
                if (foundStationID == -1) {
                    // これ以降に駅が見つからない
                    break;
                }
                correctStationList.Add(foundStationID);
                // Resuming one past the last hit means each station is examined once and the loop
                // always moves forward.
                currentDrawStationPointID = foundStationID + 1;
            } while (currentDrawStationPointID < stnnames.Count);

            return correctStationList;
        }

        // 「普通停車なら真、それ以外偽」を返す関数
        public bool IsNormalStop(string stnname) {
            // The ContainsKey check runs first, so a station without an entry gives false instead
            // of throwing. The two predicates below behave the same way.
            return timetables.ContainsKey(stnname) && timetables[stnname].IsNormalStop();
        }

        // 「運転停車なら真、それ以外偽」を返す関数
        public bool IsOperationalStop(string stnname) {
            return timetables.ContainsKey(stnname) && timetables[stnname].IsOperationalStop();
        }

        // 「通過駅なら真、それ以外偽」を返す関数
        public bool IsPassage(string stnname) {
            return timetables.ContainsKey(stnname) && timetables[stnname].IsPassage();
        }
    }
}
