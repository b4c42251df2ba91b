/*
 * Keeps the chains of trains that one set of cars runs in sequence. Each CarManagementItem holds
 * an ordered list of train IDs and a management number, and CarManagementInfo holds the list of
 * these items. CarManagementInfo also keeps a dictionary from train ID to list index, which
 * UpdateCarManagementDictionary rebuilds after each change because removals shift indexes.
 * AddCarManagementInfo adds a link: IsConnected checks that two trains share a usable station and
 * fit in time, then the string overload of AddCarConnectionInfo merges their chains.
 * DeleteCarConnectionInfo and the cleanup methods split chains apart again. Sub-car IDs are built
 * as train ID + culture-dependent key + one-based car index, and the whole set round-trips through
 * XML with GetXml and SetXml.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

using FunctionLib;
using MultiLanguage;

namespace DiagramInfo
{
    /// <summary>
    /// 列車（車両）運用一つに関する情報を有する構造体
    /// </summary>
    public class CarManagementItem
    {
        /// <summary>
        /// Order matters: each entry is followed in service by the next one, which GetNextTrainID
        /// and GetPreviousTrainID rely on.
        /// </summary>
        private List<string> trainids;		//!< 車両運用を組む列車ID
        /// <summary>
        /// Free text that callers can set; CarManagementInfo generates values of the form "[車両運用n]"
        /// and parses them back in GetNewCarManagementItemNumber.
        /// </summary>
        private string carmgmtnumber;		//!< 車両運用番号

        /// コンストラクタ
        public CarManagementItem()
        {
            trainids = new List<string>();
            carmgmtnumber = "";
        }

        /// コンストラクタ
        /// \param carmgmtitem コピーする情報
        public CarManagementItem(CarManagementItem carmgmtitem)
        {
            trainids = new List<string>();
            // Copies each ID into a fresh list so the new item does not share the source's list;
            // the strings themselves are immutable.
            for (int i = 0; i < carmgmtitem.GetTrainCount(); ++i)
            {
                trainids.Add(carmgmtitem.GetThisTrainID(i));
            }
            CarMgmtNumber = carmgmtitem.CarMgmtNumber;
        }

        /// 車両管理番号
        public string CarMgmtNumber
        {
            get { return carmgmtnumber; }
            set { carmgmtnumber = value; }
        }

        /// 構造体の情報をXMLの形式に変換して返す
        /// \param doc XMLのメインのドキュメント
        public XmlElement GetXml(XmlDocument doc)
        {
            // Output shape is a CrMngmtElmt holding a CrMngmtNm with the number text, followed by
            // a TrnIDs element with one TrnID per train in chain order; SetXml reads this back by
            // position.
            XmlElement CrMngmtElmtNode = doc.CreateElement("CrMngmtElmt");

            XmlElement CrMngmtNmNode = doc.CreateElement("CrMngmtNm");
            CrMngmtElmtNode.AppendChild(CrMngmtNmNode);
            CrMngmtNmNode.AppendChild(doc.CreateTextNode(carmgmtnumber));

            XmlElement TrnIDsNode = doc.CreateElement("TrnIDs");
            CrMngmtElmtNode.AppendChild(TrnIDsNode);

            foreach (string str in trainids)
            {
                XmlElement TrnIDNode = doc.CreateElement("TrnID");
                TrnIDsNode.AppendChild(TrnIDNode);
                TrnIDNode.AppendChild(doc.CreateTextNode(str));
            }

            return CrMngmtElmtNode;
        }

        /// XML情報から構造体に値を代入する
        /// \param node XML情報
        public void SetXml(XmlElement node)
        {
            // Reads by position, not by name: the first child must be the number element and its
            // next sibling the TrnIDs list, as GetXml writes them.
            XmlElement CrMngmtNmNode = (XmlElement)node.FirstChild;
            carmgmtnumber = CrMngmtNmNode.FirstChild.Value;

            XmlElement TrnIDsNode = (XmlElement)CrMngmtNmNode.NextSibling;

            // Clearing first means loading replaces the chain rather than appending to it.
            trainids.Clear();
            for (XmlNode TrnIDNode = TrnIDsNode.FirstChild; TrnIDNode != null; TrnIDNode = TrnIDNode.NextSibling)
            {
                string str = TrnIDNode.FirstChild.Value;
                trainids.Add(str);
            }
        }

        /// 情報をコピーする
        /// \param olditem コピー元情報
        public void CopyAllInfo(CarManagementItem olditem)
        {
            // Appends to the current list without clearing it; CarManagementInfo.CopyAllInfo only
            // calls this on a freshly built item, so there the result equals the source.
            foreach (string str in olditem.GetTrainIDs())
            {
                trainids.Add(str);
            }
            CarMgmtNumber = olditem.CarMgmtNumber;
        }

        /// 車両運用に紐付けされている列車IDのリストを返す
        public List<string> GetTrainIDs()
        {
            // Returns the live list, so callers that add or remove entries change this item
            // directly, and CarManagementInfo's index dictionary is stale until it is rebuilt.
            return trainids;
        }

        /// 車両運用をとして登録されている列車の数を返す
        public int GetTrainCount()
        {
            return trainids.Count;
        }

        /// 指定インデックスの列車IDを返す
        /// \param nIndex インデックス
        public string GetThisTrainID(int nIndex)
        {
            // Out-of-range indexes, including negative ones, yield an empty string instead of
            // throwing.
            if (nIndex >= 0 && nIndex < trainids.Count)
            {
                return trainids[nIndex];
            }

            return "";
        }

        /// 指定列車の次の列車IDを返す
        /// \param prevtrnid 指定する列車ID
        public string GetNextTrainID(string prevtrnid)
        {
            string trnid = "";

            // Stops at the first match; for [A, B, C], B gives C, while C (the last entry) and
            // unknown IDs give an empty string.
            for (int i = 0; i < trainids.Count; ++i)
            {
                if (prevtrnid == trainids[i])
                {
                    if (i >= trainids.Count - 1) break;

                    trnid = trainids[i + 1];
                    break;
                }
            }
            return trnid;
        }

        /// 指定列車の前の列車IDを返す
        /// \param nxttrnid 指定する列車ID
        public string GetPreviousTrainID(string nxttrnid)
        {
            string trnid = "";

            // Mirror of GetNextTrainID: for [A, B, C], B gives A, while A (the first entry) and
            // unknown IDs give an empty string.
            for (int i = 0; i < trainids.Count; ++i)
            {
                if (nxttrnid == trainids[i])
                {
                    if (i <= 0) break;

                    trnid = trainids[i - 1];
                    break;
                }
            }
            return trnid;
        }

        ///< summary> 車両運用一つに登録する列車IDを加える</summary>
        ///< param name="trnid"> 加える対象列車ID</param>
        public void AddNewTrainID(string trnid)
        {
            // The ID is appended as given; the same ID can end up in the list twice.
            trainids.Add(trnid);
        }

    }

    /// <summary>
    /// 車両運用図に関連する情報
    /// </summary>
    public class CarManagementInfo
    {
        /// <summary>
        /// The index values of carmgmtnumberdic refer to positions in this list, so any insert or
        /// removal must be followed by UpdateCarManagementDictionary.
        /// </summary>
        private List<CarManagementItem> carmgmtitems;		    //!< 車両運用図一つに登録する情報のリスト
        /// <summary>
        /// Keys are train IDs, including sub-car IDs, and values are indexes into carmgmtitems.
        /// </summary>
        private Dictionary<string, int> carmgmtnumberdic;		//!< 車両管理番号を管理する辞書

        private FunctionLibInterface funcLibIntfc;
        private ExternalFuncLib externalFuncLib;

        /// <summary>
        /// Captured once at construction; it chooses the sub-car key string and the language of the
        /// error messages.
        /// </summary>
        CultureInfo m_Culture;

        /// コンストラクタ
        /// \param externalFuncLib 設定情報
        public CarManagementInfo(ExternalFuncLib externalFuncLib)
        {
            carmgmtitems = new List<CarManagementItem>();
            carmgmtnumberdic = new Dictionary<string, int>();
            this.externalFuncLib = externalFuncLib;

            funcLibIntfc = new FunctionLibInterface();
            m_Culture = CultureInfo.CurrentCulture;
        }

        /// コンストラクタ
        /// \param carmgmtinfo コピー元情報
        public CarManagementInfo(ExternalFuncLib externalFuncLib, CarManagementInfo carmgmtinfo)
        {
            carmgmtitems = new List<CarManagementItem>();

            // Each item is copied through CarManagementItem's copy constructor, so edits to this
            // instance do not reach the source's train lists.
            List<CarManagementItem> olditem = carmgmtinfo.GetCarManagementItems();
            for (int i = 0; i < olditem.Count; ++i)
            {
                CarManagementItem item = new CarManagementItem(olditem[i]);
                carmgmtitems.Add(item);
            }

            carmgmtnumberdic = new Dictionary<string, int>();
            // Must run after the items are copied, because it indexes the newly filled list.
            UpdateCarManagementDictionary();
            this.externalFuncLib = externalFuncLib;

            funcLibIntfc = new FunctionLibInterface();
            m_Culture = CultureInfo.CurrentCulture;
        }

        /// 車両管理管理番号、車両管理エレメントとインデックス情報の管理用辞書を作成する
        private void UpdateCarManagementDictionary()
        {
            // Full rebuild: the indexes are positions in carmgmtitems, and these shift when items
            // are removed.
            carmgmtnumberdic.Clear();

            for (int i = 0; i < carmgmtitems.Count; ++i)
            {
                foreach (string trnid in carmgmtitems[i].GetTrainIDs())
                {
                    // When one train ID appears in several items, the lowest index wins, and later
                    // lookups see only that item.
                    if (!carmgmtnumberdic.ContainsKey(trnid))
                    {
                        carmgmtnumberdic.Add(trnid, i);
                    }
                }
            }
        }

        #region public関数群
        /// <summary>
        /// 指定列車について、不要となった情報を抹消する
        /// </summary>
        /// 日キリ・日跨ぎ、始発駅と終着駅の状態が変わった時にILSServerから呼び出される
        /// <param name="trnInfo">列車情報</param>
        /// <param name="strTrnID">調べる列車ID</param>
        /// <param name="trnItem">調べる列車</param> 
        /// <param name="trnSplitMergeInfo">時刻表分割併合情報</param> 
        private void CleanupUnnecessaryInfoForThisTrainID(
            TrainInfo trnInfo, string strTrnID, TrainItem trnItem, TrainSplitMergeInfo trnSplitMergeInfo)
        {
            // Returns silently for trains that are in no chain.
            CarManagementItem item = FindCarManagementItem(strTrnID);

            if (item == null)
                return;

            // The split/merge info turns an ID string into the car index and the plain train ID
            // used by IsConnected and FindTrain.
            int nDisassemblyCarsID = trnSplitMergeInfo.GetCarsIDFromTrainID(strTrnID);

            // 次の列車情報を調べる
            string strNextTrnID = item.GetNextTrainID(strTrnID);

            string strNextTrnIDPure = trnSplitMergeInfo.GetPureTrainIDFromTrainID(strNextTrnID);
            int nNextDisassemblyCarsID = trnSplitMergeInfo.GetCarsIDFromTrainID(strNextTrnID);

            // 次の列車が設定されているか？
            // また、つながらない場合の処理
            if (strNextTrnID != "" && IsConnected(trnItem, trnInfo.FindTrain(strNextTrnIDPure),
                nDisassemblyCarsID, nNextDisassemblyCarsID, trnSplitMergeInfo) != CarTurnConnectionType.NoProblemType)
            {
                // Any result other than NoProblemType breaks the link after this train. If
                // FindTrain yields null, IsConnected returns TimeProblemType, so the link is also
                // broken.
                DeleteCarConnectionInfo(strTrnID, strNextTrnID);
            }

            // 前の列車情報を調べる
            string strPrevTrnID = item.GetPreviousTrainID(trnItem.ID);

            // strPrevTrnID was looked up with trnItem.ID. Its check passes the previous train
            // first, so IsConnected sees the pair in running order.
            string strPrevTrnIDPure = trnSplitMergeInfo.GetPureTrainIDFromTrainID(strPrevTrnID);
            int nPrevDisassemblyCarsID = trnSplitMergeInfo.GetCarsIDFromTrainID(strPrevTrnID);

            // 前の列車が設定されているか？
            // また、つながらない場合の処理
            if (strPrevTrnID != "" && IsConnected(trnInfo.FindTrain(strPrevTrnIDPure), trnItem,
                nPrevDisassemblyCarsID, nDisassemblyCarsID, trnSplitMergeInfo) != CarTurnConnectionType.NoProblemType)
            {
                // Same rule for the link from the previous train into this one.
                DeleteCarConnectionInfo(strPrevTrnID, strTrnID);
            }
        }

        /// <summary>
        /// 車両管理管理番号を製作する
        /// </summary>
        /// <returns>製作した管理番号</returns>
        private string GetNewCarManagementItemNumber()
        {
            // -1 means no generated number was found, in which case the first number issued is 1.
            int maxcarmagnum = -1;

            foreach(CarManagementItem item in carmgmtitems)
            {
                string carmgnum = item.CarMgmtNumber;
                // Only names built as "[車両運用" + digits + one final character count. The prefix is
                // five characters long, so Substring(5, Length - 6) takes what lies between it and
                // the last character. Example: "[車両運用12]" (length 8) gives "12", and the method
                // returns "[車両運用13]". Names that do not parse are ignored.
                if (carmgnum.Length > 6 && carmgnum.Substring(0, 5) == "[車両運用")
                {
                    string carmgnum_num = carmgnum.Substring(5, carmgnum.Length - 6);
                    int num = -1;
                    if (Int32.TryParse(carmgnum_num, out num))
                    {
                        if (num > maxcarmagnum)
                        {
                            maxcarmagnum = num;
                        }
                    }
                }
            }

            // Because every item is rescanned on each call, the new number is above every
            // generated number present now, whatever was deleted before.
            int res = 1;
            if (maxcarmagnum != -1)
            {
                res = maxcarmagnum + 1;
            }

            return "[車両運用" + res.ToString() + "]";
        }

        /// <summary>
        /// 二つの列車がつながっているかどうかの情報
        /// </summary>
        /// <param name="item1">調べる列車1</param>
        /// <param name="item2">調べる列車2</param> 
        /// <param name="nFirstCarIndex"> 調べる列車1の方番号</param>
        /// <param name="nSecondCarIndex"> 調べる列車2の方番号</param>
        /// <param name="trnSplitMergeInfo">時刻表分割併合情報</param> 
        /// <returns> つながっているかどうかの情報</returns>
        private CarTurnConnectionType IsConnected(TrainItem item1, TrainItem item2, int nFirstCarIndex, int nSecondCarIndex, TrainSplitMergeInfo trnSplitMergeInfo)
        {
            // 対象の列車のどちらかがnullだったら
            if (item1 == null || item2 == null) return CarTurnConnectionType.TimeProblemType;

            // 同じ列車だったら
            if (item1 == item2) return CarTurnConnectionType.SameTrainType;

            // Starts as success, and only the station and time checks below change it. A car index
            // of -1 means the whole train; other values select a sub-car whose stations come from
            // the split/merge info. For a whole train that continues to another train at one end
            // (ToOther_Begin or ToOther_End, depending on direction), that end's name is blanked,
            // and the != "" guards below keep it from matching.
            CarTurnConnectionType ret = CarTurnConnectionType.NoProblemType;

            // 列車折り返し情報を調べるための駅名情報
            var stnname11 = GetStartStnName(item1, nFirstCarIndex, trnSplitMergeInfo);
            // 列車情報に分割併合駅情報だったら
            if (nFirstCarIndex == -1)
            {
                // 同じ方向へ向かう列車だったら
                if ((item1.IsDown && item1.ToOther_Begin) || (!item1.IsDown && item1.ToOther_End))
                {
                    // 折り返し情報での駅名は無し
                    stnname11 = "";
                }
            }

            var stnname12 = GetEndStnName(item1, nFirstCarIndex, trnSplitMergeInfo);
            // 列車情報に分割併合駅情報だったら
            if (nFirstCarIndex == -1)
            {
                // 同じ方向へ向かう列車だったら
                if ((item1.IsDown && item1.ToOther_End) || (!item1.IsDown && item1.ToOther_Begin))
                {
                    // 折り返し情報での駅名は無し
                    stnname12 = "";
                }
            }

            // 列車折り返し情報を調べるための駅名情報
            var stnname21 = GetStartStnName(item2, nSecondCarIndex, trnSplitMergeInfo);
            // 列車情報に分割併合駅情報だったら
            if (nSecondCarIndex == -1)
            {
                // 同じ方向へ向かう列車だったら
                if ((item2.IsDown && item2.ToOther_Begin) || (!item2.IsDown && item2.ToOther_End))
                {
                    // 折り返し情報での駅名は無し
                    stnname21 = "";
                }
            }

            var stnname22 = GetEndStnName(item2, nSecondCarIndex, trnSplitMergeInfo);
            // 列車情報に分割併合駅情報だったら
            if (nSecondCarIndex == -1)
            {
                // 同じ方向へ向かう列車だったら
                if ((item2.IsDown && item2.ToOther_End) || (!item2.IsDown && item2.ToOther_Begin))
                {
                    // 折り返し情報での駅名は無し
                    stnname22 = "";
                }
            }

            // 二つの列車の一方が上りでもう一方が下りだったら
            bool stationfound = false;
            // Opposite-direction trains match when their start names or their end names agree;
            // same-direction trains match when one's start equals the other's end. Example: item1
            // down with names (X, Y) and item2 up with names (X, Z) match on X.
            if ((item1.IsDown && !item2.IsDown) || (!item1.IsDown && item2.IsDown))
            {
                stationfound =
                    (stnname11 != "" && stnname11 == stnname21) ||
                    (stnname12 != "" && stnname12 == stnname22);
            }
            else
            {
                stationfound =
                    (stnname11 != "" && stnname11 == stnname22) ||
                    (stnname12 != "" && stnname12 == stnname21);
            }

            // Without a shared station, the result names the kind of failure: NoTurnStationType
            // for opposite directions, NoConnectionStationType for the same direction.
            if (!stationfound)
            {
                if ((item1.IsDown && !item2.IsDown) || (!item1.IsDown && item2.IsDown))
                {
                    ret = CarTurnConnectionType.NoTurnStationType;
                }
                else
                {
                    ret = CarTurnConnectionType.NoConnectionStationType;
                }

                return ret;
            }

            DateTime endtime1, starttime2;
            // For each train, the time at one end is taken as is, and the time at the other end
            // has that station's stop span subtracted; IsDown decides which end is which.
            if (item1.IsDown)
            {
                endtime1 = item1.GetTime(stnname11);
                starttime2 = item1.GetTime(stnname12) - item1.GetStopTimeSpan(stnname12);
            }
            else
            {
                endtime1 = item1.GetTime(stnname12);
                starttime2 = item1.GetTime(stnname11) - item1.GetStopTimeSpan(stnname11);
            }

            DateTime endtime2, starttime1;
            if (item2.IsDown)
            {
                endtime2 = item2.GetTime(stnname21);
                starttime1 = item2.GetTime(stnname22) - item2.GetStopTimeSpan(stnname22);
            }
            else
            {
                endtime2 = item2.GetTime(stnname22);
                starttime1 = item2.GetTime(stnname21) - item2.GetStopTimeSpan(stnname21);
            }

            // 二つの列車の折り返し時刻が重なっている場合
            if (!funcLibIntfc.CompareTimes(starttime2, endtime2, false) && !funcLibIntfc.CompareTimes(starttime1, endtime1, false))
            {
                // Reached only when both CompareTimes calls return false; if either returns true,
                // the pair passes with NoProblemType.
                ret = CarTurnConnectionType.TimeProblemType;
                return ret;
            }

            return CarTurnConnectionType.NoProblemType;
        }

        ///< summary> 車両運用二つを対象にした、車両運用情報を加える</summary>
        ///< param name="item1"> つなげる列車の1つ目</param>
        ///< param name="item2"> つなげる列車の2つ目</param>
        ///< param name="nFirstCarIndex"> 1つ目の列車の方</param>
        ///< param name="nSecondCarIndex"> 2つ目の列車の方</param>
        ///< param name="trnSplitMergeInfo"> 時刻表分割併合情報</param> 
        private void AddCarConnectionInfo(TrainItem item1, TrainItem item2, int nFirstCarIndex, int nSecondCarIndex, TrainSplitMergeInfo trnSplitMergeInfo)
        {
            var cSubcarsKeyString = "";
            // The ja-JP culture uses a different key string, so sub-car IDs built under one
            // culture differ from those built under another.
            if (m_Culture.Name == "ja-JP")
                cSubcarsKeyString = FixedValues.SUBCARS_KEY_STRING_J;
            else
                cSubcarsKeyString = FixedValues.SUBCARS_KEY_STRING;

            // 先発の列車の始発駅を調べる
            string startstnname11, endstnname11;
            // For an up item1, the start and end names are swapped. The same swap for item2 below
            // is also decided by item1.IsDown.
            if (item1.IsDown)
            {
                startstnname11 = GetStartStnName(item1, nFirstCarIndex, trnSplitMergeInfo);
                endstnname11 = GetEndStnName(item1, nFirstCarIndex, trnSplitMergeInfo);
            }
            else
            {
                endstnname11 = GetStartStnName(item1, nFirstCarIndex, trnSplitMergeInfo);
                startstnname11 = GetEndStnName(item1, nFirstCarIndex, trnSplitMergeInfo);
            }

            // endtime1 is read at startstnname11, and starttime1 at endstnname11 minus its stop
            // span; the same pattern gives endtime2 and starttime2.
            DateTime endtime1 = item1.GetTime(startstnname11);
            DateTime starttime1 = item1.GetTime(endstnname11) - item1.GetStopTimeSpan(endstnname11);

            // 後発の列車の終着駅を調べる
            string startstnname22, endstnname22;
            if (item1.IsDown)
            {
                startstnname22 = GetStartStnName(item2, nSecondCarIndex, trnSplitMergeInfo);
                endstnname22 = GetEndStnName(item2, nSecondCarIndex, trnSplitMergeInfo);
            }
            else
            {
                endstnname22 = GetStartStnName(item2, nSecondCarIndex, trnSplitMergeInfo);
                startstnname22 = GetEndStnName(item2, nSecondCarIndex, trnSplitMergeInfo);
            }

            DateTime endtime2 = item2.GetTime(startstnname22);
            DateTime starttime2 = item2.GetTime(endstnname22) - item2.GetStopTimeSpan(endstnname22);

            // 基準の時刻
            if (endtime1 >= new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 0, 0, 0) && endtime1 < new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 2, 0, 0))
            {
                // All four times from 00:00 up to before 02:00 on the default date are moved one
                // day later, so for example 01:30 compares after 23:30 of the same default day.
                endtime1 += new TimeSpan(1, 0, 0, 0);
            }
            if (endtime2 >= new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 0, 0, 0) && endtime2 < new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 2, 0, 0))
            {
                endtime2 += new TimeSpan(1, 0, 0, 0);
            }
            if (starttime1 >= new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 0, 0, 0) && starttime1 < new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 2, 0, 0))
            {
                starttime1 += new TimeSpan(1, 0, 0, 0);
            }
            if (starttime2 >= new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 0, 0, 0) && starttime2 < new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 2, 0, 0))
            {
                starttime2 += new TimeSpan(1, 0, 0, 0);
            }

            String prevtrnid = "";
            String nxttrnid = "";

            // new DateTime(0) counts as "no time". If starttime1 is before endtime2, item1 runs
            // first; otherwise the reverse order is tried. If neither holds, both IDs stay empty.
            if (starttime1 != new DateTime(0) && endtime2 != new DateTime(0) && starttime1 < endtime2)
            {
                if (nFirstCarIndex == -1)
                {
                    prevtrnid = item1.ID;
                }
                else
                {
                    // The sub-car index is zero-based here but one-based in the ID, so index 0
                    // becomes ID + key + "1".
                    prevtrnid = item1.ID + cSubcarsKeyString + (nFirstCarIndex + 1).ToString();
                }

                if (nSecondCarIndex == -1)
                {
                    nxttrnid = item2.ID;
                }
                else
                {
                    nxttrnid = item2.ID + cSubcarsKeyString + (nSecondCarIndex + 1).ToString();
                }
            }
            else if (starttime2 != new DateTime(0) && endtime1 != new DateTime(0) && starttime2 < endtime1)
            {
                if (nSecondCarIndex == -1)
                {
                    prevtrnid = item2.ID;
                }
                else
                {
                    prevtrnid = item2.ID + cSubcarsKeyString + (nSecondCarIndex + 1).ToString();
                }

                if (nFirstCarIndex == -1)
                {
                    nxttrnid = item1.ID;
                }
                else
                {
                    nxttrnid = item1.ID + cSubcarsKeyString + (nFirstCarIndex + 1).ToString();
                }
            }

            // Hands the ordered pair to the string overload, which does the actual chain merge.
            AddCarConnectionInfo(prevtrnid, nxttrnid);
        }

        ///< summary> 車両運用二つを対象にした、車両運用情報を加える</summary>
        ///< param name="prevtrnid"> 先に走っている列車ID</param>
        ///< param name="nxttrnid"> 後に走る列車ID</param>
        private void AddCarConnectionInfo(String prevtrnid, String nxttrnid)
        {
            // -1 means nxttrnid is in no chain yet.
            int nxtindex = -1;
            List<string> carmgmtnum_postlist = new List<string>();

            if (carmgmtnumberdic.ContainsKey(nxttrnid))
            {
                nxtindex = carmgmtnumberdic[nxttrnid];
                List<string> trnids = carmgmtitems[nxtindex].GetTrainIDs();
                for(int i = 0; i < trnids.Count; ++i)
                {
                    // Example: for nxttrnid E in chain [D, E, F] at i = 1, [D] becomes its own new
                    // item and [F] is kept to follow E in the merged chain.
                    if(trnids[i] == nxttrnid)
                    {
                        // nxttrnidが0番目に位置していない場合は新規番号の標準を作る
                        if (i > 0)
                        {
                            // New items go to the end of carmgmtitems, so nxtindex and prvindex
                            // still point at the original items when those are removed below.
                            CarManagementItem newitem = new CarManagementItem();
                            newitem.CarMgmtNumber = GetNewCarManagementItemNumber();
                            for(int j = 0; j < i; ++j)
                            {
                                newitem.AddNewTrainID(trnids[j]);
                            }
                            carmgmtitems.Add(newitem);
                        }

                        // nxttrnidが最後に位置していない場合、そのまま残していた列車一覧を保存する
                        if (i < trnids.Count - 1)
                        {
                            for (int j = i + 1; j < trnids.Count; ++j)
                            {
                                carmgmtnum_postlist.Add(trnids[j]);
                            }
                        }

                        break;
                    }
                }
            }

            int prvindex = -1;
            List<string> carmgmtnum_prelist = new List<string>();

            // Uses the dictionary as it was before this call; items appended above are not in it
            // yet, so prvindex refers to the original chain.
            if (carmgmtnumberdic.ContainsKey(prevtrnid))
            {
                prvindex = carmgmtnumberdic[prevtrnid];
                List<string> trnids = carmgmtitems[prvindex].GetTrainIDs();
                for (int i = 0; i < trnids.Count; ++i)
                {
                    // Example: for prevtrnid B in chain [A, B, C] at i = 1, [C] becomes its own
                    // new item and [A] is kept to precede B.
                    if (trnids[i] == prevtrnid)
                    {
                        // prevtrnidが最後に位置していない場合は新規番号の標準を作る
                        if (i < trnids.Count - 1)
                        {
                            CarManagementItem newitem = new CarManagementItem();
                            newitem.CarMgmtNumber = GetNewCarManagementItemNumber();
                            for (int j = i + 1; j < trnids.Count; ++j)
                            {
                                newitem.AddNewTrainID(trnids[j]);
                            }
                            carmgmtitems.Add(newitem);
                        }

                        // prevtrnidが0番目に位置していない場合、そのまま残していた列車一覧を保存する
                        if (i > 0)
                        {
                            for (int j = 0; j < i; ++j)
                            {
                                carmgmtnum_prelist.Add(trnids[j]);
                            }
                        }

                        break;
                    }
                }
            }

            // 関数の引数に渡された二つの車両運用内の列車を一つの車両運用に合体させる
            // 作った大きな車両運用は一番奥に保存する
            if (prvindex != -1 && nxtindex != -1)
            {
                // The higher index is removed first, so the lower one is still valid for the
                // second RemoveAt.
                if (prvindex < nxtindex)
                {
                    carmgmtitems.RemoveAt(nxtindex);
                    carmgmtitems.RemoveAt(prvindex);
                }
                else if (prvindex > nxtindex)
                {
                    carmgmtitems.RemoveAt(prvindex);
                    carmgmtitems.RemoveAt(nxtindex);
                }
            }
            else if (prvindex != -1)
            {
                carmgmtitems.RemoveAt(prvindex);
            }
            else if (nxtindex != -1)
            {
                carmgmtitems.RemoveAt(nxtindex);
            }

            // With the examples above, the merged chain is [A, B, E, F], appended last. Its number
            // is generated while [D] and [C] are already in the list, so it is above theirs.
            CarManagementItem item = new CarManagementItem();
            item.CarMgmtNumber = GetNewCarManagementItemNumber();
            for (int i = 0; i < carmgmtnum_prelist.Count; ++i)
            {
                item.AddNewTrainID(carmgmtnum_prelist[i]);
            }
            item.AddNewTrainID(prevtrnid);
            item.AddNewTrainID(nxttrnid);
            for (int i = 0; i < carmgmtnum_postlist.Count; ++i)
            {
                item.AddNewTrainID(carmgmtnum_postlist[i]);
            }
            carmgmtitems.Add(item);

            // Rebuild needed because the removals shifted indexes and several items were added.
            UpdateCarManagementDictionary();
        }

        ///< summary> 情報をXMLの形式に変換して返す</summary>
        ///< return> XMLの形式に変換した情報を返す</return>
        ///< param name="doc" > XMLのメインのドキュメント</param>
        public XmlElement GetXml(XmlDocument doc)
        {
            // One child per item, in list order, which is the order SetXml restores.
            XmlElement FormationTblNode = doc.CreateElement("CrMngmtDtls");
            foreach (CarManagementItem item in carmgmtitems)
            {
                FormationTblNode.AppendChild(item.GetXml(doc));
            }

            return FormationTblNode;
        }

        ///< summary> XML情報から構造体に値を代入する</summary>
        ///< param name="node" > XML情報</param>
        public void SetXml(XmlElement node )
        {
            // Replaces the current state completely.
            carmgmtitems.Clear();

            // Each child node is cast to XmlElement and parsed with CarManagementItem.SetXml, so
            // the children must be CrMngmtElmt elements as GetXml writes them.
            for (XmlNode FormationNode = node.FirstChild; FormationNode != null; FormationNode = FormationNode.NextSibling)
            {
                CarManagementItem item = new CarManagementItem();
                item.SetXml((XmlElement)FormationNode);
                carmgmtitems.Add(item);
            }

            UpdateCarManagementDictionary();
        }

        ///< summary> 情報をコピーする</summary>
        ///< param name="carmgmtinfo" > コピー元情報</param>
        public void CopyAllInfo(CarManagementInfo carmgmtinfo)
        {
            // Each item is rebuilt from an empty item, so no train list is shared with the source.
            carmgmtitems.Clear();

            List<CarManagementItem> carmgmtitem = carmgmtinfo.GetCarManagementItems();
            foreach (CarManagementItem olditem in carmgmtitem)
            {
                CarManagementItem carmgmtitm = new CarManagementItem();
                carmgmtitm.CopyAllInfo(olditem);
                carmgmtitems.Add(carmgmtitm);
            }

            UpdateCarManagementDictionary();
        }

        ///< summary> 不要になった情報を抹消する</summary>
        ///< param name="trainsdown" > 下り全ての列車情報</param>
        ///< param name="trainsup" > 上り全ての列車情報</param>
        ///< param name="trnSplitMergeInfo"> 時刻表分割併合情報</param> 
        public void ClearUnneccessaryInfo(List<TrainItem> trainsdown, List<TrainItem> trainsup, TrainSplitMergeInfo trnSplitMergeInfo)
        {
            var cSubcarsKeyString = "";
            if (m_Culture.Name == "ja-JP")
                cSubcarsKeyString = FixedValues.SUBCARS_KEY_STRING_J;
            else
                cSubcarsKeyString = FixedValues.SUBCARS_KEY_STRING;

            // 当日限りの列車も平日運転日も一つの辞書に登録する
            var trnidDic = new Dictionary<string, bool>();

            // Known-ID set: every down and up train ID, plus ID + key + 1 through the entry count
            // for trains with split/merge entries. Example: train 101 with two entries adds "101",
            // "101"+key+"1" and "101"+key+"2".
            foreach (TrainItem item in trainsdown)
            {
                trnidDic[item.ID] = true;

                if (trnSplitMergeInfo.GetItemCount(item.ID) > 0)
                {
                    for (int i = 0; i < trnSplitMergeInfo.GetItemCount(item.ID); ++i)
                    {
                        trnidDic[item.ID + cSubcarsKeyString + (i + 1).ToString()] = true;
                    }
                }
            }

            foreach (TrainItem item in trainsup)
            {
                trnidDic[item.ID] = true;

                if (trnSplitMergeInfo.GetItemCount(item.ID) > 0)
                {
                    for (int i = 0; i < trnSplitMergeInfo.GetItemCount(item.ID); ++i)
                    {
                        trnidDic[item.ID + cSubcarsKeyString + (i + 1).ToString()] = true;
                    }
                }
            }

            // 抹消対象列車IDのリストを作る
            var deletelist = new List<string>();
            // Collected first because DeleteCarConnectionInfo rebuilds carmgmtnumberdic, which
            // must not change while its keys are being enumerated.
            foreach (string trnid in carmgmtnumberdic.Keys)
            {
                if (!trnidDic.ContainsKey(trnid))
                {
                    deletelist.Add(trnid);
                }
            }

            // 抹消対象列車リストから不要な情報を抹消する
            foreach(string trnid in deletelist)
            {
                // Rechecked because earlier deletions in this loop may already have removed this
                // ID's chain.
                if (carmgmtnumberdic.ContainsKey(trnid))
                {
                    var item = carmgmtitems[carmgmtnumberdic[trnid]];

                    // Both neighbouring links of the unknown train are cut, reading the neighbours
                    // from the chain as it was before the first deletion.
                    string nxttrnid = item.GetNextTrainID(trnid);
                    if (nxttrnid != "")
                    {
                        DeleteCarConnectionInfo(trnid, nxttrnid);
                    }

                    string prevtrnid = item.GetPreviousTrainID(trnid);
                    if (prevtrnid != "")
                    {
                        DeleteCarConnectionInfo(prevtrnid, trnid);
                    }
                }
            }

            UpdateCarManagementDictionary();
        }

        /// <summary>
        /// 指定の列車リストに対して、不要な情報を抹消する
        /// </summary>
        /// 注意:METIS列車リストの場合はメモリ上の自分を操作する
        ///      ILSServer列車リストの場合はILSServerでこの関数を呼び出し。本体の方は
        ///          都度都度ターンした情報を送ってもらう
        ///      また、日キリ・日跨ぎ、始発駅と終着駅の状態が変わった時にILSServerから本体へ情報を送ってもらう
        /// <param name="trnInfo">列車情報</param>
        /// <param name="trains">指定の列車リスト</param>
        /// <param name="trnSplitMergeInfo">時刻表分割併合情報</param> 
        public void CleanupUnnecessaryInfo(TrainInfo trnInfo, List<TrainItem> trains, TrainSplitMergeInfo trnSplitMergeInfo)
        {
            // 臨時文字列
            string subcarskeystr = "";
            // Same culture-dependent key as used when the sub-car IDs were created.
            if (m_Culture.Name == "ja-JP")
                subcarskeystr = FixedValues.SUBCARS_KEY_STRING_J;
            else
                subcarskeystr = FixedValues.SUBCARS_KEY_STRING;

            for (int itrn = 0; itrn < trains.Count; ++itrn)
            {
                TrainItem item = trains[itrn];

                // A train without sub cars is checked under its own ID. Otherwise each one-based
                // sub-car ID is checked, and the plain ID is not.
                if (!trnSplitMergeInfo.FindSubCars(item.ID))
                {
                    string str = item.ID;

                    CleanupUnnecessaryInfoForThisTrainID(trnInfo, str, item, trnSplitMergeInfo);
                }
                else
                {
                    for (int i = 0; i < trnSplitMergeInfo.GetItemCount(item.ID); ++i)
                    {
                        string str = item.ID + subcarskeystr + (i + 1).ToString();

                        CleanupUnnecessaryInfoForThisTrainID(trnInfo, str, item, trnSplitMergeInfo);
                    }
                }
            }

            // Final rebuild; DeleteCarConnectionInfo has already rebuilt after each deletion it
            // made.
            UpdateCarManagementDictionary();
        }

        ///< summary> 登録されている車両運用情報リストから指定列車が運用されているとして登録されている次の列車IDを返す</summary>
        ///< param name="prevtrnid"> 先に走っている列車ID</param>
        public string GetNextTrainID(string prevtrnid)
        {
            string nxttrnid = "";

            // Unregistered IDs give an empty string, the same as the end of a chain.
            if (carmgmtnumberdic.ContainsKey(prevtrnid))
            {
                int nIndex = carmgmtnumberdic[prevtrnid];
                nxttrnid = carmgmtitems[nIndex].GetNextTrainID(prevtrnid);
            }

            return nxttrnid;
        }

        ///< summary> 登録されている車両運用情報リストから指定列車が運用されているとして登録されている前の列車IDを返す</summary>
        ///< param name="nexttrnid"> 後に走る列車ID</param>
        public string GetPreviousTrainID(string nexttrnid)
        {
            // Same result rules as GetNextTrainID, reached through FindCarManagementItem; unknown
            // IDs give an empty string.
            CarManagementItem item = FindCarManagementItem(nexttrnid);
            if (item == null)
            {
                return "";
            }

            return item.GetPreviousTrainID(nexttrnid);
        }

        ///< summary> 登録されている車両運用情報リストを返す</summary>
        public List<CarManagementItem> GetCarManagementItems()
        {
            // Returns the live list; changes made through it bypass the dictionary rebuild.
            return carmgmtitems;
        }

        ///< summary> 登録されている車両運用情報リストから、車両運用リストに登録されている車両管理番号のリストを返す</summary>
        public List<string> GetCarManagementNumbers()
        {
            // Numbers come in list order, so position i matches GetCarManagementNumber(i) and
            // GetTrainIDs(i).
            List<string> carmgmtnumberslist = new List<string>();
            foreach (CarManagementItem item in carmgmtitems)
            {
                carmgmtnumberslist.Add(item.CarMgmtNumber);
            }

            return carmgmtnumberslist;
        }

        ///< summary> 登録されている車両運用情報リストから指定車両運用の管理番号を返す</summary>
        ///< param name="nIndex"> 指定番号</param>
        public string GetCarManagementNumber(int nIndex)
        {
            // Out-of-range indexes give an empty string.
            if (nIndex >= 0 && nIndex < carmgmtitems.Count)
            {
                return carmgmtitems[nIndex].CarMgmtNumber;
            }

            return "";
        }

        ///< summary> 登録されている車両運用情報リストから指定車両運用とうろくされている列車ID一覧を返す</summary>
        ///< param name="nIndex"> 指定番号</param>
        public List<string> GetTrainIDs(int nIndex)
        {
            // Out-of-range indexes give null here rather than an empty list; an in-range index
            // returns the item's live list.
            if (nIndex >= 0 && nIndex < carmgmtitems.Count)
            {
                return carmgmtitems[nIndex].GetTrainIDs();
            }

            return null;
        }

        ///< summary> 指定列車が登録されている、車両運用情報を取得する</summary>
        ///< param name="trnid"> 列車ID</param>
        public CarManagementItem FindCarManagementItem(string trnid)
        {
            CarManagementItem carmgmtitem = null;

            // Uses the dictionary, so it finds the lowest-index chain holding the ID and is only
            // current after the last rebuild.
            if (carmgmtnumberdic.ContainsKey(trnid))
            {
                int nIndex = carmgmtnumberdic[trnid];
                carmgmtitem = carmgmtitems[nIndex];
            }

            return carmgmtitem;
        }

        ///< summary> 指定している車両運用情報を登録時の管理番号から取得する</summary>
        ///< param name="mgmtnumber"> 車両運用の管理番号</param>
        public CarManagementItem FindCarManagementItemFromCarMngmtNum(string mgmtnumber)
        {
            CarManagementItem carmgmtitem = null;

            // Linear scan; if several items share a number, the first in list order is returned.
            for (int i = 0; i < carmgmtitems.Count; ++i)
            {
                CarManagementItem item = carmgmtitems[i];
                if (item.CarMgmtNumber == mgmtnumber)
                {
                    carmgmtitem = item;
                    break;
                }
            }

            return carmgmtitem;
        }
        #endregion

        #region private関数群
        ///< summary> 指定している車両運用情報を取得する</summary>
        ///< param name="item1"> 列車1</param>
        ///< param name="item2"> 列車2</param>
        ///< param name="nFirstCarIndex"> 1つ目の列車の方</param>
        ///< param name="nSecondCarIndex"> 2つ目の列車の方</param>
        public bool IsAlreadyConnected(TrainItem item1, TrainItem item2, int nFirstCarIndex, int nSecondCarIndex)
        {
            // 臨時文字列
            string subcarskeystr = "";
            if (m_Culture.Name == "ja-JP")
                subcarskeystr = FixedValues.SUBCARS_KEY_STRING_J;
            else
                subcarskeystr = FixedValues.SUBCARS_KEY_STRING;

            bool ret = false;

            // どちらかの列車が指定されていなかったら
            if (item1 == null || item2 == null) return false;

            string trnid1;
            string trnid2;
            // Same ID scheme as AddCarConnectionInfo: -1 uses the plain ID, otherwise ID + key +
            // (index + 1).
            if (nFirstCarIndex == -1)
            {
                trnid1 = item1.ID;
            }
            else
            {
                trnid1 = item1.ID + subcarskeystr + (nFirstCarIndex + 1).ToString();
            }
            if (nSecondCarIndex == -1)
            {
                trnid2 = item2.ID;
            }
            else
            {
                trnid2 = item2.ID + subcarskeystr + (nSecondCarIndex + 1).ToString();
            }

            // True when trnid2 follows trnid1, or when trnid1 has no successor and trnid1 follows
            // trnid2. Example: chain [B, A] with trnid1 A and trnid2 B gives true. If A had some
            // other successor, the result would be false without the reverse check.
            string str = GetNextTrainID(trnid1);
            if (str == "")
            {
                str = GetNextTrainID(trnid2);
                if (str == "")
                {
                    //旧バージョンで登録しているケースの対応
                    //旧バージョンでは、後発方向から先発方向への繋がりで登録してしまっています
                    //後発方向から先発方向への登録だった場合はtrueを返す
                    ret = false;
                }
                else
                {
                    ret = (str == trnid1);
                }
            }
            else
            {
                ret = (str == trnid2);
            }

            return ret;
        }

        ///< summary> 指定車両の時刻表分割併合を考慮した始発駅を返す</summary>
        ///< param name="item"> 列車</param>
        ///< param name="nCarID"> 列車の方</param>
        ///< param name="trnSplitMergeInfo"> 時刻表分割併合情報</param> 
        public string GetStartStnName(TrainItem item, int nCarID, TrainSplitMergeInfo trnSplitMergeInfo)
        {
            // A null train gives an empty name, which never matches in IsConnected.
            if (item == null) return "";

            string stnname = "";

            // For an up sub-car, the start name comes from the split/merge end name; GetEndStnName
            // applies the mirror mapping.
            if (nCarID == -1)
            {
                stnname = item.GetStartStopStationsInfo().StartStnName;
            }
            else if (item.IsDown)
            {
                stnname = trnSplitMergeInfo.GetStartStnName(item.ID, nCarID);
            }
            else
            {
                stnname = trnSplitMergeInfo.GetEndStnName(item.ID, nCarID);
            }

            return stnname;
        }

        ///< summary> 指定車両の時刻表分割併合を考慮した終着駅を返す</summary>
        ///< param name="item"> 列車</param>
        ///< param name="nCarID"> 列車の方</param>
        ///< param name="trnSplitMergeInfo"> 時刻表分割併合情報</param> 
        public string GetEndStnName(TrainItem item, int nCarID, TrainSplitMergeInfo trnSplitMergeInfo)
        {
            if (item == null) return "";

            string stnname = "";

            if (nCarID == -1)
            {
                stnname = item.GetStartStopStationsInfo().EndStnName;
            }
            else if (item.IsDown)
            {
                stnname = trnSplitMergeInfo.GetEndStnName(item.ID, nCarID);
            }
            else
            {
                stnname = trnSplitMergeInfo.GetStartStnName(item.ID, nCarID);
            }

            return stnname;
        }

        ///< summary> 登録されている車両運用情報リストから指定車両運用の管理番号を変更する</summary>
        ///< param name="nIndex"> 登録されている車両運用情報リストの中の指定車両運用番号</param>
        ///< param name="mgmtnumber"> 新しい管理番号</param>
        public void ModifyManagementNumber(int nIndex, string mgmtnumber)
        {
            // Out-of-range indexes are ignored. FindCarManagementItemFromCarMngmtNum and
            // DeleteCarManagementInfo act on the first item carrying a number.
            if (nIndex >= 0 && nIndex < carmgmtitems.Count)
            {
                carmgmtitems[nIndex].CarMgmtNumber = mgmtnumber;
            }
        }
        #endregion

        #region 二つの列車の車両運用情報を一つの車両運用情報にマージする関連関数
        ///< summary> 車両運用情報から二つの列車の関係を削除する</summary>
        ///< param name="prevtrnid"> 先に走っている列車ID</param>
        ///< param name="nxttrnid"> 後に走っている列車ID</param>
        public void DeleteCarConnectionInfo(string prevtrnid, string nxttrnid)
        {
            //関係を削除する列車の次の列車の車両運用の内容を削除する
            // 当該列車が含まれる車両運用指定を調べる （なければ何もしない）
            int nxtindex = -1;
            // The chain is located through nxttrnid, and prevtrnid is then searched inside that
            // chain.
            if (carmgmtnumberdic.ContainsKey(nxttrnid))
            {
                nxtindex = carmgmtnumberdic[nxttrnid];
            }
            if (nxtindex != -1)
            {
                List<string> trnids = carmgmtitems[nxtindex].GetTrainIDs();
                int separatepos = -1;
                for (int i = 0; i < trnids.Count; ++i)
                {
                    // The split point is prevtrnid's position, provided it is not last. Example:
                    // for [A, B, C, D] and prevtrnid B, separatepos is 1.
                    if (trnids[i] == prevtrnid && i < trnids.Count - 1)
                    {
                        separatepos = i;
                        break;
                    }
                }
                if (separatepos != -1)
                {
                    //別の車両運用情報を作る
                    if (separatepos > 0)
                    {
                        // The head fragment [0..separatepos] is kept only if it has at least two
                        // trains: in the example, [A, B] is kept, while for prevtrnid A nothing is
                        // kept on that side.
                        CarManagementItem newitem = new CarManagementItem();
                        newitem.CarMgmtNumber = GetNewCarManagementItemNumber();
                        for (int j = 0; j <= separatepos; ++j)
                        {
                            newitem.AddNewTrainID(trnids[j]);
                        }
                        carmgmtitems.Add(newitem);
                    }
                    // The tail fragment is kept only if it has at least two trains: for [A, B, C,
                    // D] and prevtrnid C, the tail [D] is dropped, so D leaves every chain.
                    if (separatepos + 1 < trnids.Count - 1)
                    {
                        CarManagementItem newitem = new CarManagementItem();
                        newitem.CarMgmtNumber = GetNewCarManagementItemNumber();
                        for (int j = separatepos + 1; j < trnids.Count; ++j)
                        {
                            newitem.AddNewTrainID(trnids[j]);
                        }
                        carmgmtitems.Add(newitem);
                    }
                }

                // The original chain is removed even when no split point was found. The new
                // fragments were appended, so nxtindex still addresses it.
                carmgmtitems.RemoveAt(nxtindex);

                UpdateCarManagementDictionary();
            }
        }

        ///<summary>
        ///<para> 指定車両運用の情報を削除する</para>
        ///</summary>
        ///<param name="mgmtnumber"> 車両運用の管理番号</param>
        public void DeleteCarManagementInfo(string mgmtnumber)
        {
            // Returning right after Remove keeps the foreach from advancing over a modified list,
            // which would throw; only the first item with the number is deleted.
            foreach (CarManagementItem item in carmgmtitems)
            {
                if (item.CarMgmtNumber == mgmtnumber)
                {
                    carmgmtitems.Remove(item);

                    UpdateCarManagementDictionary();

                    return;
                }
            }
        }

        ///< summary> 二つの列車の車両運用情報をマージする</summary>
        ///< param name="trains"> 車両運用情報に登録されている列車</param>
        ///< param name="nFirstCarIndex"> 先発列車の方</param>
        ///< param name="nSecondCarIndex"> 後発列車の方</param>
        ///< param name="trnSplitMergeInfo"> 時刻表分割併合情報</param> 
        public bool AddCarManagementInfo(List<TrainItem> trains, int nFirstCarIndex, int nSecondCarIndex, TrainSplitMergeInfo trnSplitMergeInfo)
        {
            // 「折り返し時に同一駅を発着する場合のみ」
            // 「列車間の時間：折り返し前の発時刻が着時分以前」
            MultiLanguageInterface multiIntfc = new MultiLanguageInterface();
            // Localized messages for the three failure kinds, fetched for the culture captured at
            // construction.
            string turnerrormsg1 = multiIntfc.Get_NoTurnStationFound(m_Culture);
            string turnerrormsg2 = multiIntfc.Get_NoConnectionStationFound(m_Culture);            
            string turnerrormsg3 = multiIntfc.Get_ImpossibleToConnectDueToTimeProblem(m_Culture);
            string caption = multiIntfc.Get_Error(m_Culture);

            // Stays false unless exactly two trains are given and they pass IsConnected; any other
            // count returns false with no message.
            bool bAdded = false;

            // 列車情報が二つの場合（現在、三つ以上に車両運用案は作れないという仕様らしい）
            if (trains.Count == 2)
            {
                // 繋がっているかどうかを調べるところ
                var carturnconnectiontype = IsConnected(trains[0], trains[1], nFirstCarIndex, nSecondCarIndex, trnSplitMergeInfo);
                // SameTrainType falls to default, so linking a train to itself fails without a
                // message.
                switch (carturnconnectiontype)
                {
                    case CarTurnConnectionType.NoProblemType:
                        // trains[0] and trains[1] are passed in selection order;
                        // AddCarConnectionInfo decides the running order itself from the times.
                        AddCarConnectionInfo(trains[0], trains[1], nFirstCarIndex, nSecondCarIndex, trnSplitMergeInfo);
                        bAdded = true;
                        break;
                    case CarTurnConnectionType.NoTurnStationType:
                        MessageBox.Show(turnerrormsg1, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case CarTurnConnectionType.NoConnectionStationType:
                        MessageBox.Show(turnerrormsg2, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case CarTurnConnectionType.TimeProblemType:
                        MessageBox.Show(turnerrormsg3, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    default:
                        break;
                }
            }

            return bAdded;
        }
        #endregion

        #region 一本の列車をリセットした上で設定されている情報を一つの車両運用にトレースする関連の関数
        ///< summary> 指定列車を車両運用から切り離し、単独の車両運用として最後に登録する</summary>
        ///< returns> 処理結果</returns>
        ///< param name="trnid"> 列車ID</param>
        public bool AddCarConnectionInfoWithThisTrainOnly(string trnid)
        {
            // Example: for B in [A, B, C, D], the result holds [A], [C, D] and [B] as separate
            // items, each with a new number; unlike DeleteCarConnectionInfo, single-train
            // fragments are kept.
            int carindex = -1;
            List<string> subtrainids1 = new List<string>(); //指定列車から始発の列車
            List<string> subtrainids2 = new List<string>(); //指定列車から終着の列車
            if (carmgmtnumberdic.ContainsKey(trnid))
            {
                carindex = carmgmtnumberdic[trnid];
                List<string> trnids = carmgmtitems[carindex].GetTrainIDs();
                for (int i = 0; i < trnids.Count; ++i)
                {
                    if (trnids[i] == trnid)
                    {
                        if (i > 0)
                        {
                            for (int j = 0; j < i; ++j)
                            {
                                subtrainids1.Add(trnids[j]);
                            }
                        }
                        if (i < trnids.Count - 1)
                        {
                            for (int j = i + 1; j < trnids.Count; ++j)
                            {
                                subtrainids2.Add(trnids[j]);
                            }
                        }

                        break;
                    }
                }
            }

            if (carindex != -1)
            {
                // Removed before the new numbers are made, so the removed item's number no longer
                // counts toward the maximum.
                carmgmtitems.RemoveAt(carindex);
            }

            if (subtrainids1.Count > 0)
            {
                CarManagementItem item = new CarManagementItem();
                item.CarMgmtNumber = GetNewCarManagementItemNumber();
                foreach (string str in subtrainids1)
                {
                    item.AddNewTrainID(str);
                }
                carmgmtitems.Add(item);
            }

            if (subtrainids2.Count > 0)
            {
                CarManagementItem item = new CarManagementItem();
                item.CarMgmtNumber = GetNewCarManagementItemNumber();
                foreach (string str in subtrainids2)
                {
                    item.AddNewTrainID(str);
                }
                carmgmtitems.Add(item);
            }

            // Added even when trnid was in no chain, and the method returns true in every case.
            CarManagementItem newitem = new CarManagementItem();
            newitem.CarMgmtNumber = GetNewCarManagementItemNumber();
            newitem.AddNewTrainID(trnid);
            carmgmtitems.Add(newitem);

            UpdateCarManagementDictionary();

            return true;
        }
        #endregion
    }
}
