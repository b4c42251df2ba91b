/*
 * Keeps, for one train type, a set of timed segments keyed by station names, and answers route
 * questions over an ordered list of station names. The editing methods add, replace, merge or
 * remove segments, and GetXml and SetXml write and read them together with the type name.
 * GetNextStop is the core lookup. IsValidTimeInfo walks it to check that one station can be
 * reached from another, and GetRequiredTimeBetweenTheseStations walks it while summing each stop's
 * travel and stop time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FunctionLib;
using System.Xml;

namespace DiagramInfo
{
    public class AutomaticTrainItem
    {
        private string type;		//! 列車種別名
        /// <summary>
        /// Keys are built as start name, a hyphen, then end name. Splitting a key on '-' yields the
        /// two station names only when neither name contains a hyphen itself.
        /// </summary>
        private Dictionary<string, AutomaticTimeItem> autotimes;	//! 行き先駅と区間情報
        /// <summary>
        /// Used here only to map a station name to its index in a given station-name list.
        /// </summary>
        private FunctionLibInterface funcLibIntfc;	//! 主に位置情報から駅IDを求める関数を実装しているライブラリを使うため準備
        
        //! コンストラクタ（引数0）
        public AutomaticTrainItem()
        {
            type = "";
            autotimes = new Dictionary<string,AutomaticTimeItem>();
            funcLibIntfc = new FunctionLibInterface();
        }

        //! コンストラクタ [in]string type 列車種別名
        public AutomaticTrainItem(string type)
        {
            this.type = type;
            autotimes = new Dictionary<string,AutomaticTimeItem>();
            funcLibIntfc = new FunctionLibInterface();
        }

        //! プロパティ [in/out]string type 列車種別名
        public  string Type
        {
            get { return type; }
            set { type = value; }
        }

        //! XmlElementを返す
        public XmlElement GetXml(XmlDocument doc) 
        {
            // The type name and a TmDtls container are always written, and the container stays
            // empty when there are no segments.
            XmlElement rnode = doc.CreateElement("TrnTypDtls");		//! 列車種別名情報項目

            XmlElement node = doc.CreateElement("TrnTyp");		//! 列車種別名（エレメント）
            XmlNode stnnode = doc.CreateTextNode(this.type);	//! 列車種別名（テキスト）
            node.AppendChild(stnnode);
            rnode.AppendChild(node);

            node = doc.CreateElement("TmDtls");		//! 時間情報項目（エレメント）
            rnode.AppendChild(node);

            // Segment elements come out in the dictionary's enumeration order. SetXml rebuilds the
            // keys from the station names, so that order does not matter on reload.
            foreach (string strItem in this.autotimes.Keys)
            {
                AutomaticTimeItem item = autotimes[strItem];
                XmlElement timenode = item.GetXml(doc);	//! 時間情報項目
                node.AppendChild(timenode);
            }

            return rnode;
        }

        //! XmlElement nodeからセットする
        public void SetXml(XmlElement node) {
            // Expects the type-name element first and the TmDtls container right after it, and
            // treats every child of the container as a TmElmt segment.
            XmlElement trnnode = (XmlElement)node.FirstChild;		//! 列車種別名項目
            XmlNode nmnode = trnnode.FirstChild;		//! 列車種別名
            this.type = nmnode.Value;
            XmlElement timesnode = (XmlElement)trnnode.NextSibling;		//! 時間情報項目
            for (XmlNode timenode = timesnode.FirstChild;
                    timenode != null;
                    timenode = timenode.NextSibling) {
                AutomaticTimeItem timeitem = new AutomaticTimeItem();
                timeitem.SetXml((XmlElement)timenode);
                // Existing segments are not cleared first. Loading into a non-empty item, or
                // reading two segments with the same start and end, makes Add throw
                // ArgumentException on the duplicate key.
                string key = timeitem.StartStnName + "-" + timeitem.EndStnName;
                this.autotimes.Add(key, timeitem);
            }
        }

        //! もう一つの自動列車編成種別情報をコピーする。
        //  [in]AutomaticTrainItem autoTrainItem コピー元の自動列車編成種別情報
        public void CopyAllItems(AutomaticTrainItem autoTrainItem)
        {
            //! この自動列車編成種別情報に同じものが有ったとしても、削除
            this.type = autoTrainItem.Type;
            this.autotimes.Clear();
            //! 登録されている行き先駅と区間情報名ごとに決められた時間の情報をセット
            Dictionary<string, AutomaticTimeItem> times = autoTrainItem.GetAutoTimes();
            foreach (string stn in times.Keys)
            {
                //! s1-s2 の時間情報
                AutomaticTimeItem item = times[stn];
                // Each segment is copied into a new object, so later edits to this item's segments
                // leave the source's segments untouched. The source's keys are reused as they are.
                AutomaticTimeItem newitem = new AutomaticTimeItem();
                newitem.StartStnName = item.StartStnName;
                newitem.EndStnName = item.EndStnName;
                newitem.ReqTime = item.ReqTime;
                newitem.StpTime = item.StpTime;
                this.autotimes.Add(stn, newitem);
            }
        }
        //! 登録されている行き先駅と区間情報と列車ごとの決められた時間を返す。
        //  [return]Dictionary<string, AutomaticTimeItem> autotimes 行先駅と区間情報と列車ごとの決められた時間
        public Dictionary<string, AutomaticTimeItem> GetAutoTimes()
        {
            // Returns the live dictionary, not a copy, so changes made by the caller go straight
            // into this train type's segments.
            return autotimes;
        }
        //! この自動列車編成種別情報の指定された区間に対する時分情報を上書きする
        //  [in]string key 区間名
        //  [in]AutomaticTimeItem item 時分情報
        public void ModifyThisTimeItem(string key, AutomaticTimeItem item)
        {
            //! 同じ区間に対して時分情報がすでに存在するか
            if (this.autotimes.ContainsKey(key))
            {
                //! 時分情報を更新する。
                this.autotimes[key] = item;
            }
            else
            {
                //! 同じ区間に対して時分情報がまだ存在しなければ、新しい時分情報を追加する。
                AutomaticTimeItem reqtimeitem = new AutomaticTimeItem();
                // For an existing key the caller's own object is stored, so later changes to it
                // show up here, while a new key gets a copy built from these four fields. The
                // given key is used as is and is not checked against the item's station names.
                reqtimeitem.StartStnName = item.StartStnName;
                reqtimeitem.EndStnName = item.EndStnName;
                reqtimeitem.StpTime = item.StpTime;
                reqtimeitem.ReqTime = item.ReqTime;
                this.autotimes.Add(key, reqtimeitem);
            }
        }

        //! 現在の駅から到達する可能性のある次の駅名を返す。場当たり的な機能の関数なので注意
        //  [in]bool bisdown 下り
        //  [in]string strPrevStop 指定駅名
        //  [in]List<string> stnNames 駅名のリスト
        //  [return]string strNextStop その次の駅名
        public string GetNextStop(
            bool bisdown,
            string strPrevStop,
            List<string> stnNames)
        {
            // First looks for a segment that starts at strPrevStop and ends at a name in stnNames,
            // and returns that end station. Failing that, it finds strPrevStop's index and steps
            // one index at a time, downward when bisdown is true and upward otherwise. It returns
            // the end of the first segment starting at a station found there, or the empty string
            // if none matches. Example: with stnNames A, B, C, D and only segment C-D, asking from
            // B with bisdown false finds no B segment, moves to index 2 (C) and returns D.
            string strNextStop = "";
            string keyforstop = "";
            string strstop1 = "";
            foreach (string strkey in this.autotimes.Keys)
            {
                // When several segments leave the same station, the one the enumeration yields
                // first wins.
                string[] strs = strkey.Split(new char[] { '-' });
                if (strs[0] == strPrevStop
                        && stnNames.Contains(strs[1]))
                {
                    keyforstop = strkey;
                    strstop1 = strs[1];
                    break;
                }
            }
            if (keyforstop != "")
            {
                strNextStop = strstop1;
            }
            else
            {
                // The first loop has already checked strPrevStop itself, so each direction starts
                // one index away from it.
                int stop = this.funcLibIntfc.GetStationIDFromName(strPrevStop, stnNames);
                if (bisdown)
                {
                    //! 下り
                    for (int i = stop - 1; i >= 0; i--)
                    {
                        // Reset for each index, so that the check after the inner loop only sees a
                        // match for the station at index i.
                        keyforstop = "";
                        strstop1 = "";
                        foreach (string strkey in this.autotimes.Keys)
                        {
                            string[] strs = strkey.Split(new char[] { '-' });
                            if (strs[0] == stnNames[i]
                                    && stnNames.Contains(strs[1]))
                            {
                                keyforstop = strkey;
                                strstop1 = strs[1];
                                break;
                            }
                        }
                        if (keyforstop != "")
                        {
                            strNextStop = strstop1;
                            break;
                        }
                    }
                }
                else
                {
                    //! 上り
                    for (int i = stop + 1; i <= stnNames.Count - 1; i++)
                    {
                        keyforstop = "";
                        strstop1 = "";
                        foreach (string strkey in this.autotimes.Keys)
                        {
                            string[] strs = strkey.Split(new char[] { '-' });
                            if (strs[0] == stnNames[i]
                                    && stnNames.Contains(strs[1]))
                            {
                                keyforstop = strkey;
                                strstop1 = strs[1];
                                break;
                            }
                        }
                        if (keyforstop != "")
                        {
                            strNextStop = strstop1;
                            break;
                        }
                    }
                }
            }
            return strNextStop;
        }
        //! 列車種別に区間情報を追加
        //  [in]string startstn			始発駅
        //  [in]string endstn			終着駅
        //  [in]TimeSpan reqtime		所要時間
        //  [in]TimeSpan stptime		停車時間
        public void AddThisTrainItem(string startstn, string endstn, TimeSpan reqtime, TimeSpan stptime)
        {
            // An existing segment object is updated in place, so anyone holding it, such as a
            // caller of GetAutoTimes, sees the new times. The indexer write in the else branch
            // stores the same object again.
            string strkey = startstn + "-" + endstn;
            bool isnew = false;
            AutomaticTimeItem timeitem;
            if (!this.autotimes.ContainsKey(strkey))
            {
                //! 時間項目を新規作成
                timeitem = new AutomaticTimeItem();
                isnew = true;
            }
            else
            {
                //! 既存の時間項目を更新
                timeitem = this.autotimes[strkey];
            }
            timeitem.StartStnName = startstn;
            timeitem.EndStnName = endstn;
            timeitem.ReqTime = reqtime;
            timeitem.StpTime = stptime;
            if (isnew)
            {
                this.autotimes.Add(strkey, timeitem);
            }
            else
            {
                //! 追加ではなく更新
                this.autotimes[strkey] = timeitem;
            }
        }

        //! 引数の駅からの駅間所要時間・停車時間の情報の一つを返す。
        //  [in]string stn				駅名
        //  [in]List<string> stnNames	駅名リスト
        //  [return]AutomaticTimeItem	駅間所要時間・停車時間の情報の一つ
        public AutomaticTimeItem GetAutomaticTimeItem(string stn, List<string> stnNames)
        {
            // A cheap prefix test filters the keys first. The split check then rejects keys like
            // "AB-C" for station "A", where the prefix matches but the start name differs.
            AutomaticTimeItem rItem = null;
            foreach (string key in this.autotimes.Keys)
            {
                if (key.Length > stn.Length
                        && key.Substring(0, stn.Length) == stn)
                {
                    string leftstn = key.Split('-')[0];
                    string rightstn = key.Split('-')[1];
                    if (leftstn == stn
                            && stnNames.Contains(rightstn))
                    {
                        rItem = this.autotimes[key];
                        break;
                    }
                }
            }
            // Null when no segment starts at stn and ends at a name in stnNames.
            return rItem;
        }

        //! 駅名Noが非連続かどうかを返す。
        //  [in]bool bisdown			下りか
        //  [in]int nStartStnID			始発駅のID
        //  [in]int nEndStnID			終着駅のID
        //  [in]List<string> stnnames	駅名リスト
        public bool IsValidTimeInfo(
            bool bisdown, 
            int nStartStnID, 
            int nEndStnID,  
            List<string> stnnames)
        {
            // Follows GetNextStop from the start station and returns true only when some step
            // lands exactly on the end station's name.
            if (nStartStnID == -1 || nEndStnID == -1)
            {
                return false;
            }
            bool bvalid = false;
            int pos = nStartStnID;
            do
            {
                string nextstnname = this.GetNextStop(
                    bisdown, 
                    stnnames[pos], 
                    stnnames);
                // Getting the current station back means its segment leads to itself, so the walk
                // stops there with false.
                if (stnnames[pos] == nextstnname)
                {
                    break;
                }
                else if (nextstnname == stnnames[nEndStnID])
                {
                    bvalid = true;
                    break;
                }
                else
                {
                    // A -1 from this lookup ends the walk with false below.
                    pos = this.funcLibIntfc.GetStationIDFromName(nextstnname, stnnames);
                }
                if (pos == -1)
                {
                    break;
                }
            } while (true);
            return bvalid;
        }

        //! 駅IDから引数の駅からの駅間所要時間の情報の一つを返す。
        //  [in]bool					下りか
        //  [in]int nStnID				駅のID
        //  [in]List<string> stnnames	駅名リスト
        //  [in]Dictionary<string, StationItem> stns 駅情報
        //  [return]TimeSpan			所要時間
        public TimeSpan GetReqTime(
            bool bisdown,
            int nStnID, 
            List<string> stnnames, 
            Dictionary<string, StationItem> stns)
        {
            // Zero is returned for an ID of -1 and also when no segment starts at that station, so
            // missing data adds nothing to a sum instead of failing.
            if (nStnID == -1)
            {
                return new TimeSpan(0);
            }
            AutomaticTimeItem item = this.GetAutomaticTimeItem(stnnames[nStnID], stnnames);
            if(item != null)
            {
            	return item.ReqTime;
            }
            else
            {
            	return new TimeSpan(0);
            }
        }

        //! 駅IDから引数の駅での停車時間を返す。
        //  [in]int nStnID				駅のID
        //  [in]List<string> stnnames	駅名リスト
        //  [return]TimeSpan			停車時間
        public TimeSpan GetStpTime(
            int nStnID, 
            List<string> stnnames)
        {
            // Stop time is read from the segment that starts at this station, not from one that
            // ends here. It is zero when the ID is -1 or no segment starts here.
            if (nStnID == -1)
            {
                return new TimeSpan(0);
            }
            AutomaticTimeItem item = this.GetAutomaticTimeItem(stnnames[nStnID], stnnames);
            if(item != null)
            {
            	return item.StpTime;
            }
            else
            {
            	return new TimeSpan(0);
            }
        }

        //! 駅名Noから引数の駅までの駅間所要時間・停車時間の情報の和を返す。
        //  [int]int nStarStnID			始発駅のID
        //  [int]int nEndStnID			終着駅のID
        //  [int]List<string> stnnames	駅名リスト
        //  [in]Dictionary<string, StationItem> stns 駅情報
        //  [return]TimeSpan			所要時間
        public TimeSpan GetRequiredTimeBetweenTheseStations(
            int nStartStnID, 
            int nEndStnID,
            List<string> stnnames,
            Dictionary<string, StationItem> stns)
        {
            // Direction follows index order: a start index below the end index counts as bisdown.
            if (nStartStnID == -1 || nEndStnID == -1)
            {
                return new TimeSpan(0);
            }
            //! 下りか
            bool bisdown = nStartStnID < nEndStnID;
            //! 該当区間の必要な時分
            TimeSpan required = new TimeSpan(0);
            //! 駅のインデックス
            int headstnid = nStartStnID;
            int nextstnid;
            do
            {
                // Each step adds the travel and stop time of the segment starting at the current
                // station, then moves to that segment's end. Example: with stations A, B, C, D and
                // segments A-B (5 min travel, 1 min stop) and B-D (8 min, 0), going from index 0
                // to 3 first adds 6 and moves to B. It then adds 8 and reaches D, so 14 minutes is
                // returned.
                string nextstnname = this.GetNextStop(
                    bisdown,
                    stnnames[headstnid], 
                    stnnames);
                nextstnid = this.funcLibIntfc.GetStationIDFromName(
                    nextstnname, 
                    stnnames);
                // If there is no next stop, or the next stop is the same station, the sum ends
                // with what has been added so far.
                if (nextstnid == -1
                        || nextstnid == headstnid)
                {
                    break;
                }
                required += this.GetReqTime(bisdown, headstnid, stnnames, stns)
                    + this.GetStpTime(headstnid, stnnames);
                // Reaching or passing the end index stops the walk, so a segment that runs beyond
                // the end station still has its whole time counted.
                if ((bisdown && nextstnid >= nEndStnID)
                        || (!bisdown && nextstnid <= nEndStnID))
                {
                    break;
                }
                else
                {
                    headstnid = nextstnid;
                }
            } while (nextstnid < stnnames.Count - 1);
            return required;
        }

        //! 時刻を削除する
        //  [in]なし
        public void ClearAllTimeInfo()
        {
            this.autotimes.Clear();
        }

        //! 通過・通線可能設定の区間に含まれる区間の時分情報を削除する。
        //  [in]List<string> stnNames	駅名リスト
        public void ClearAllTimeInfoForThisLine(List<string> stnNames)
        {
            // Keys are copied to a separate list first, because removing entries from a Dictionary
            // while enumerating its Keys throws InvalidOperationException.
            List<string> keys = new List<string>();
            foreach (string key in this.autotimes.Keys)
            {
                keys.Add(key);
            }
            foreach (string key in keys)
            {
                AutomaticTimeItem item = this.autotimes[key];
                // A segment is removed only when both of its stations are in stnNames.
                if (stnNames.Contains(item.StartStnName)
                        && stnNames.Contains(item.EndStnName))
                {
                    this.autotimes.Remove(key);
                }
            }
        }

        //! 通過可能駅の設定を行う。通過可能駅として、起始駅から終着駅までの区間の時分情報が一つに節約させる。
        //  [in]string startstn			起始駅名
        //  [in]string endstn			終着駅名
        //  [in]List<string> stnNames	駅名リスト
        public void SetPassage(string startstn, string endstn, List<string> stnNames)
        {
            //! 起始駅の駅No
            int startstnid = -1;
            // The start station is its first occurrence from the front and the end station its
            // last occurrence from the back.
            for (int i = 0; i < stnNames.Count; i++)
            {
                if (stnNames[i] == startstn)
                {
                    startstnid = i;
                    break;
                }
            }
            //! 終着駅の駅No
            int endstnid = -1;
            for (int i = stnNames.Count - 1; i >= 0; i--)
            {
                if (stnNames[i] == endstn)
                {
                    endstnid = i;
                    break;
                }
            }
            if (startstnid == -1 || endstnid == -1)
            {
                return;
            }
            //! 下り
            //! 該当区間に存在する駅名のリスト
            List<string> lstnstn = new List<string>();
            // The range is collected in list order whichever way the train runs, since only
            // membership is tested below.
            if (startstnid < endstnid)
            {
                for (int i = startstnid; i <= endstnid; i++)
                {
                    lstnstn.Add(stnNames[i]);
                }
            }
            //! 上り
            else
            {
                for (int i = endstnid; i <= startstnid; i++)
                {
                    lstnstn.Add(stnNames[i]);
                }
            }
            //! 消すべき区間一覧
            List<string> deleteitemlist = new List<string>();
            // Example: with stations A, B, C and segments A-B (3 min) and B-C (4 min), SetPassage
            // for A and C removes both and adds one A-C segment of 7 min with zero stop time.
            foreach (string key in this.autotimes.Keys)
            {
                //! 指定区間
                string[] strs = key.Split(new char[] { '-' });
                //! ループごとの指定駅
                string slistn1 = strs[0];
                //! ループごとの乗り換え駅
                string slistn2 = strs[1];
                if (lstnstn.Contains(slistn1) && lstnstn.Contains(slistn2))
                {
                    deleteitemlist.Add(key);
                }
            }
            //! 節約後の時刻
            TimeSpan ts = new TimeSpan(0);
            // Removal happens in this separate loop, after enumeration of the keys has finished.
            // Only ReqTime is summed, so stop times inside the range are dropped.
            for (int i = 0; i < deleteitemlist.Count; i++)
            {
                AutomaticTimeItem sitem = this.autotimes[deleteitemlist[i]];
                ts += sitem.ReqTime;
                autotimes.Remove(deleteitemlist[i]);
            }
            AutomaticTimeItem item = new AutomaticTimeItem();
            item.StartStnName = startstn;
            item.EndStnName = endstn;
            item.ReqTime = ts;
            item.StpTime = new TimeSpan(0);
            string strkey = startstn + "-" + endstn;
            // Any existing start-end segment lies inside the range and was removed above, so this
            // Add does not meet a duplicate key.
            this.autotimes.Add(strkey, item);
        }

        //! 指定駅（到着駅）の停車時間を上書き更新
        public void SetStpTime(string strName, TimeSpan stpTime)
        {
            // Only the first segment in enumeration order whose end station is strName is changed,
            // and nothing happens when none ends there. Setting a property on a stored item does
            // not modify the dictionary itself, so the enumeration stays valid.
            foreach (string key in this.autotimes.Keys)
            {
                //! 指定区間
                string[] strs = key.Split(new char[] { '-' });
                //! ループごとの到着駅
                string strstn2 = strs[1];
                if (strstn2 == strName)
                {
                    this.autotimes[key].StpTime = stpTime;
                    break;
                }
            }
        }

        //! 区間情報を削除する
        //  [in]string startstn			始発駅
        //  [in]string endstn			終着駅
        public void DeleteThisTimeItem(string startstn, string endstn)
        {
            // The key uses the same start-hyphen-end pattern as when segments are added, and an
            // absent key is left alone.
            string key = startstn + "-" + endstn;
            if (this.autotimes.ContainsKey(key))
            {
                this.autotimes.Remove(key);
            }
        }
    }
}
