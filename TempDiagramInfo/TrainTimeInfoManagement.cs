/*
 * Indexes, by station name, a TrainTimeItem holding each passenger train's time at that station,
 * and answers nearest-train queries by delegating to that station's item. Initialize clears the
 * dictionary and rebuilds it from down trains, then up trains, through
 * InitializeTrainTimeInfoForThisTrain. Before Initialize has run, the dictionary is empty and
 * every query returns null. A train contributes to every station except its terminal, and to none
 * where no time is found.
 */
using System;
using System.Collections.Generic;

using DiagramInfo;

namespace TempDiagramInfo
{
    /// <summary>
    /// 運行時刻の情報管理クラス
    /// </summary>
    public class TrainTimeInfoManagement
    {
        /// <summary>
        /// Supplies station names, trains, line info and the per-station time lookup. It is kept
        /// from construction for both indexing and later queries.
        /// </summary>
        DiagramInfoInterface dgInfoIntfc;
        //「駅名」ー「TrainTimeItemオブジェクト」の連想配列
        Dictionary<string, TrainTimeItem> trnTimeItemsDic;

        /// <summary>
        /// 運行時刻の情報管理クラスのインスタンスを生成するコンストラクタ
        /// </summary>
        public TrainTimeInfoManagement(DiagramInfoInterface dgInfoIntfc)
        {
            trnTimeItemsDic = new Dictionary<string, TrainTimeItem>();
            this.dgInfoIntfc = dgInfoIntfc;
        }

        /// <summary>
        /// 駅名ー列車の運行時刻のペア情報の全ての削除
        /// </summary>
        private void ClearAllInfo()
        {
            trnTimeItemsDic.Clear();
        }

        /// <summary>
        /// 上下線の列車の時刻情報を、駅名ごとに管理クラスに追加する
        /// </summary>
        private void InitializeTrainTimeInfo()
        {
            List<string> stnNames = dgInfoIntfc.GetAllStationNames();
            //下り列車について、列車ごとに各駅の時刻を管理クラスに追加する
            List<TrainItem> trnItems = dgInfoIntfc.GetTrainInfo().GetTrains(true);
            for (int i = 0; i < trnItems.Count; i++)
            {
                // Only passenger trains are indexed; other transportation types never appear in
                // any station's item.
                if (trnItems[i].TrptType != DiagramEnums.TransportationType.PassengerType) continue;
                InitializeTrainTimeInfoForThisTrain(trnItems[i], stnNames);
            }
            //上り列車も同様に管理クラスに追加する
            trnItems = dgInfoIntfc.GetTrainInfo().GetTrains(false);
            for (int i = 0; i < trnItems.Count; i++)
            {
                if (trnItems[i].TrptType != DiagramEnums.TransportationType.PassengerType) continue;
                InitializeTrainTimeInfoForThisTrain(trnItems[i], stnNames);
            }
        }

        /// <summary>
        /// 指定した列車の各駅（始発のぞく）の時刻情報を、管理クラスに追加する
        /// </summary>
        private void InitializeTrainTimeInfoForThisTrain(TrainItem trnItem, List<string> stnNames)
        {
            // Fetched once per train and passed to every time lookup in the loop below.
            var stnsDic = dgInfoIntfc.GetStationsDic();
            //終着駅は列車の向きで異なる
            string lastStnName;
            // The terminal depends on direction: for an up train it is StartStnName of the
            // start/stop info, not EndStnName.
            if (trnItem.IsDown)
            {
                lastStnName = trnItem.GetStartStopStationsInfo().EndStnName;
            }
            else
            {
                lastStnName = trnItem.GetStartStopStationsInfo().StartStnName;
            }
            for (int j = 0; j < stnNames.Count; j++)
            {
                if (stnNames[j] == lastStnName) continue;  //終着駅は処理対象にしない
                //指定した列車の指定した駅での停車時刻を得る
                var stnName = stnNames[j];
                var chkTime = dgInfoIntfc.
                    GetTimeAtThisStation(true, stnName, trnItem, 
                    dgInfoIntfc.GetLineInfoList(), stnNames, stnsDic);
                // A zero-tick DateTime is the no-time result, so such a station gets no entry for
                // this train.
                if (chkTime == new DateTime(0)) continue;
                TrainTimeItem trnTimeItem = null;
                if (!trnTimeItemsDic.ContainsKey(stnName))
                {
                    trnTimeItem = new TrainTimeItem(stnName);
                }
                else
                {
                    trnTimeItem = trnTimeItemsDic[stnName];
                }
                //時刻情報を管理クラスに追加する
                trnTimeItem.AddInfo(trnItem, chkTime);
                // A new item was not yet in the dictionary, so it is added after AddInfo. An
                // existing item fails this check and is never added twice.
                if (!trnTimeItemsDic.ContainsKey(stnName))
                {
                    trnTimeItemsDic.Add(stnName, trnTimeItem);
                }
            }
        }

        /// <summary>
        /// 管理クラスの情報を初期化する
        /// </summary>
        public void Initialize()
        {
            ClearAllInfo();
            InitializeTrainTimeInfo();
        }

        /// <summary>
        /// 管理クラスの情報から、指定した駅で指定した列車に最も近い列車を返す
        /// </summary>
        public TrainItem GetNearestTrain
            (TrainItem trnItem, List<TrainItem> calculatedTrains, string strName, 
            List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {
            // A station where no train was indexed has no key, so the result is null instead of a
            // lookup exception.
            if (!trnTimeItemsDic.ContainsKey(strName))
            {
                return null;
            }
            var trn = trnTimeItemsDic[strName].GetNearestTrain
                (trnItem, calculatedTrains, dgInfoIntfc, stnNames, stnsDic);
            return trn;
        }
    }
}
