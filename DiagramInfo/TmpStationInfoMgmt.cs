/*
 * Builds a per-line cache of station names and station dictionaries from a LineInfo list so later
 * lookups need not rebuild them. UpdateAllValues drops the old cache and copies each line's names
 * and dictionary. For every line after the first, it adds the line's start and end stations when
 * they are named. Lookups take a position in the cache and return -1 or null when it is out of
 * range. A line with no station info gets no entry, so later lines take lower positions than in
 * lineInfoList.
 */
using System;
using System.Collections.Generic;

#pragma warning disable 0219
using System.Windows.Forms;


namespace DiagramInfo
{
    /// <summary>
    /// 一つの路線区間一つ分の駅情報
    /// </summary>
    public class TmpStationInfoItem
    {
        /// <summary>
        /// 駅の名称
        /// </summary>
        private List<string> stnNames;

        /// <summary>
        /// 駅Item群の辞書
        /// </summary>
        private Dictionary<string, StationItem> stnsDic;

        /// <summary>
        /// The empty collections are replaced at once by the arguments, so the item holds the
        /// caller's own list and dictionary, and ClearAllInfo empties those same objects.
        /// </summary>
        public TmpStationInfoItem(List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {
            this.stnNames = new List<string>();
            this.stnNames = stnNames;
            this.stnsDic = new Dictionary<string, StationItem>();
            this.stnsDic = stnsDic;
        }

        /// <summary>
        ///  全情報をクリアする
        /// </summary>
        public void ClearAllInfo()
        {
            // Clears the referenced collections in place, so anyone else holding them sees them
            // empty too.
            stnNames.Clear();
            stnsDic.Clear();
        }

        /// <summary>
        /// 駅名のゲッタ
        /// </summary>
        public List<string> GetStationNames()
        {
            return this.stnNames;
        }
        /// <summary>
        ///  件数のゲッタ
        /// </summary>
        public int GetStationCount()
        {
            return this.stnNames.Count;
        }

        /// <summary>
        /// 辞書のゲッタ
        /// </summary>
        public Dictionary<string, StationItem> GetStationsDic()
        {
            return this.stnsDic;
        }
    }


    /// <summary>
    /// Line駅リストのデータ
    /// </summary>
    public class TmpStationInfoMgmt
    {
        /// <summary>
        /// 路線駅情報リスト
        /// </summary>
        private List<TmpStationInfoItem> tmpStnInfoList;

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        public TmpStationInfoMgmt()
        {
            tmpStnInfoList = new List<TmpStationInfoItem>();
        }

        /// <summary>
        /// 路線駅情報をすべてクリアする
        /// </summary>
        public void ClearAllInfo()
        {
            // Each item is emptied before the list is cleared. Items built by UpdateAllValues hold
            // copies, so the source station info is not emptied.
            for (int i = 0; i < tmpStnInfoList.Count; i++)
            {
                tmpStnInfoList[i].ClearAllInfo();
            }
            tmpStnInfoList.Clear();
        }

        /// <summary>
        /// 路線駅情報をすべて作り直す  （計算速度向上のため）
        /// </summary>
        /// <param name="lineInfoList"></param>
        public void UpdateAllValues(List<LineInfo> lineInfoList)
        {
            // Unlike ClearAllInfo, old items are only dropped, not emptied, so lists handed out
            // earlier keep their contents.
            tmpStnInfoList.Clear();
            for (int i = 0; i < lineInfoList.Count; i++)
            {
                LineInfo lineItem = lineInfoList[i];
                StationInfo stnInfo = lineItem.GetStationInfo();
                if (lineItem != null && stnInfo != null)
                {
                    // StartStn/EndStnも駅リストに追加したことにしたStnName群作る
                    List<string> stnNamesWithStartAndEndStn = stnInfo.GetStationNames();
                    List<string> stnNamesWithStartAndEndStn2 = new List<string>();
                    // Copying into a new list means the Insert/Add below change only this copy,
                    // not the list GetStationNames returned.
                    for (int s = 0; s < stnNamesWithStartAndEndStn.Count; s++)
                    {
                        stnNamesWithStartAndEndStn2.Add(stnNamesWithStartAndEndStn[s]);
                    }
                    Dictionary<string, StationItem> thisstnsDic = stnInfo.GetStations();
                    // StartStn/EndStnも駅辞書に追加したことにする
                    Dictionary<string, StationItem> stationsWithStartAndEndStnDic = new Dictionary<string, StationItem>();
                    // The dictionary is copied for the same reason; the StationItem values are the
                    // same objects, not copies.
                    foreach (string strTrainID in thisstnsDic.Keys)
                    {
                        stationsWithStartAndEndStnDic.Add(strTrainID, thisstnsDic[strTrainID]);
                    }
                    // The first line (i == 0) never gets start/end stations added. For later
                    // lines, names [B, C] with StartStnName A and EndStnName D become [A, B, C,
                    // D].
                    if (i > 0)
                    {
                        if (lineItem.StartStnName != "")
                        {
                            stnNamesWithStartAndEndStn2.Insert(0, (lineItem.StartStnName));
                            // A new StationItem is made with only Name and Distance set, the
                            // distance coming from the line's start.
                            StationItem stationItem = new StationItem();
                            stationItem.Name = lineItem.StartStnName;
                            stationItem.Distance = lineItem.StartDis;
                            // Dictionary.Add throws if the start station name is already a key in
                            // this line's dictionary; the same holds for the end station below.
                            stationsWithStartAndEndStnDic.Add(lineItem.StartStnName, stationItem);
                        }
                        if (lineItem.EndStnName != "")
                        {
                            stnNamesWithStartAndEndStn2.Add((lineItem.EndStnName));
                            StationItem stationItem = new StationItem();
                            stationItem.Name = lineItem.EndStnName;
                            stationItem.Distance = lineItem.EndDis;
                            stationsWithStartAndEndStnDic.Add(lineItem.EndStnName, stationItem);
                        }
                    }
                    TmpStationInfoItem tmpStnInfoItem = new TmpStationInfoItem(stnNamesWithStartAndEndStn2, stationsWithStartAndEndStnDic);
                    tmpStnInfoList.Add(tmpStnInfoItem);
                }
            }
        }

        /// <summary>
        /// 指定線のTmpStationInfoItemのうち、StationNamesを返す。
        /// </summary>
        /// <param name="nLineID"></param>
        /// <returns></returns>
        public List<String> GetStationNamesForThisLineID(int nLineID)
        {
            // nLineID is a position in the cache. The list returned is the item's own, so a
            // caller's changes to it alter the cache.
            if (nLineID < 0 || nLineID >= tmpStnInfoList.Count)
            {
                return null;
            }
            else
            {
                TmpStationInfoItem tmpStnInfoItem = tmpStnInfoList[nLineID];
                return tmpStnInfoItem.GetStationNames();
            }
        }

        /// <summary>
        /// 指定線のTmpStationInfoItemのうち、StationNamesの駅数を返す。
        /// </summary>
        /// <param name="nLineID"></param>
        /// <returns></returns>
        public int GetStationCountForThisLineID(int nLineID)
        {
            if (nLineID < 0 || nLineID >= tmpStnInfoList.Count)
            {
                // -1 marks an invalid position, which keeps it apart from a valid line with zero
                // stations.
                return -1;
            }
            else
            {
                TmpStationInfoItem tmpStnInfoItem = tmpStnInfoList[nLineID];
                return tmpStnInfoItem.GetStationCount();
            }
        }


        /// <summary>
        ///  指定線のTmpStationInfoItemのうち、StationNameの辞書を返す。
        /// </summary>
        /// <param name="nLineID"></param>
        /// <returns></returns>
        public Dictionary<string, StationItem> GetStationsDicForThisLineID(int nLineID)
        {
            // The dictionary returned is the cached copy, so edits by the caller change what later
            // lookups return.
            if (nLineID < 0 || nLineID >= tmpStnInfoList.Count)
            {
                return null;
            }
            else
            {
                TmpStationInfoItem tmpStnInfoItem = tmpStnInfoList[nLineID];
                return tmpStnInfoItem.GetStationsDic();
            }
        }


    }

}
