/*
 * Holds one car-management object and one split/merge object and routes cleanup, dialog edits and
 * connection adds through them. Cleanup calls turn a train ID list or array into TrainItems, or
 * take every train of one direction when no IDs are given. Split/merge data is cleaned by station
 * names first, then the car-management data is cleaned with those trains and the split/merge
 * object. The dialogs get both objects. The split/merge edit copies its result back only on OK,
 * and the car-management edit swaps in a new CarManagementInfo on OK.
 */
using System;
using System.Collections.Generic;

#pragma warning disable 0219

using System.Windows.Forms;

namespace DiagramInfo
{
    /// <summary>
    /// 車両運用検討モードのデータ構造を取り扱うクラス
    /// </summary>
    public class CarManagementLib
    {
        /// <summary>
        ///  車両運用設定情報のクラス
        /// </summary>
        private CarManagementInfo carmgmtinfo;

        /// <summary>
        /// 列車併結分割情報のクラス
        /// </summary>
        private TrainSplitMergeInfo trnsplitmergeinfo;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CarManagementLib(ExternalFuncLib externalFuncLib)
        {
            // Both fields are set here, so they are non-null right after construction; only the
            // car-management object gets externalFuncLib.
            carmgmtinfo = new CarManagementInfo(externalFuncLib);
            trnsplitmergeinfo = new TrainSplitMergeInfo();
        }


        /// <summary>
        ///  車両運用設定情報を元に列車のWay/ArrDepTimeInfoから不経済なインフォメーションをCleanupする
        /// </summary>
        /// <param name="trnInfo"></param>
        /// <param name="bIsDown"></param>
        public void CleanupUnnecessaryInfo(TrainInfo trnInfo, Boolean bIsDown, List<int> trnsIDList, List<string> stnNames)
        {
            List<TrainItem> trainList = new List<TrainItem>();
            // A null list means every train of the chosen direction. IDs for which GetTrain
            // returns null are skipped without notice, so IDs [3, 99] with no train 99 give a
            // one-train list.
            if (trnsIDList != null)
            {
                for (int i = 0; i < trnsIDList.Count; i++)
                {
                    TrainItem trnItem = trnInfo.GetTrain(bIsDown, trnsIDList[i]);
                    if (trnItem != null)
                    {
                        trainList.Add(trnItem);
                    }
                }
            }
            else
            {
                // The new empty list is discarded and replaced by whatever GetTrains returns.
                trainList = trnInfo.GetTrains(bIsDown);
            }
            CleanupUnnecessaryInfo(trnInfo, trainList, stnNames);
        }

        /// <summary>
        ///  車両運用設定情報を元に列車のWay/ArrDepTimeInfoから不経済なインフォメーションをCleanupする
        /// </summary>
        /// <param name="trnInfo"></param>
        /// <param name="bIsDown"></param>
        public void CleanupUnnecessaryInfo_MyGridView(TrainInfo trnInfo, Boolean bIsDown, int[] trnsIDArray, List<string> stnNames)
        {
            List<TrainItem> trainList = new List<TrainItem>();
            // Same resolution as the List overload, taking an int array instead; null again
            // selects all trains of the direction.
            if (trnsIDArray != null)
            {
                for (int i = 0; i < trnsIDArray.Length; i++)
                {
                    TrainItem trnItem = trnInfo.GetTrain(bIsDown, trnsIDArray[i]);
                    if (trnItem != null)
                    {
                        trainList.Add(trnItem);
                    }
                }
            }
            else
            {
                trainList = trnInfo.GetTrains(bIsDown);
            }
            CleanupUnnecessaryInfo(trnInfo, trainList, stnNames);
        }

        /// <summary>
        ///  車両運用設定情報を元に列車のWay/ArrDepTimeInfoから不経済なインフォメーションをCleanupする
        /// </summary>
        /// <param name="trnInfo"></param>
        /// <param name="trnsList"></param>
        public void CleanupUnnecessaryInfo(TrainInfo trnInfo, List<TrainItem> trnsList, List<string> stnNames)
        {
            // Split/merge data is cleaned by station names before the car-management cleanup runs,
            // so that call receives the already cleaned split/merge object.
            trnsplitmergeinfo.CleanupUnnecessaryInfo(stnNames);
            carmgmtinfo.CleanupUnnecessaryInfo(trnInfo, trnsList, trnsplitmergeinfo);
        }


        //----------------
        // 車両運用ダイアログ
        public DialogResult OnModifyCarManagementInfoByTrainConnections(List<LineInfo> lineInfoList,
           TrainInfo trnInfo)
        {
            // The dialog gets this library and the current objects directly, and its result is
            // returned unchanged; nothing is replaced here on OK.
            FormCarMngmtEditByTrainConnections carmgmtdlg = new FormCarMngmtEditByTrainConnections(this, carmgmtinfo, trnsplitmergeinfo, lineInfoList, trnInfo);
            return carmgmtdlg.ShowDialog();
        }

        /// <summary>
        /// 併結分割実施ダイアログ製作
        /// </summary>
        /// <param name="selectedTrnItem"></param>
        /// <param name="trnInfo"></param>
        /// <param name="lineInfoList"></param>
        /// <param name="externalFuncLib"></param>
        /// <returns>ダイアログでOKが押され、併結分割情報が更新されたか</returns>
        public bool OnModifyTrainSplitMergeInfo(TrainItem selectedTrnItem, TrainInfo trnInfo, List<LineInfo> lineInfoList, ExternalFuncLib externalFuncLib)
        {
            FormTrainSplitMergeEdit splitmergedlg = new FormTrainSplitMergeEdit(selectedTrnItem, trnsplitmergeinfo, trnInfo,
                lineInfoList, externalFuncLib);
            // Only on OK are the dialog's temporary split/merge edits copied into the stored
            // object for the selected train; on cancel the stored data is untouched and false is
            // returned.
            if (splitmergedlg.ShowDialog() == DialogResult.OK)
            {
                trnsplitmergeinfo.CopyAllItemsOnThisTrain(selectedTrnItem, splitmergedlg.GetTempTrainSplitMergeInfo());
                return true;
            }
            return false;
        }


        /// <summary>
        ///  車両運用設定情報をAddする
        /// </summary>
        /// <param name="trains"></param>
        public bool AddCarManagementInfo(List<TrainItem> trains)
        {
            bool bRet = false;
            // Only one or two trains are handled; any other count, including zero, returns false
            // with no change.
            if (trains.Count == 2)
            {
                Boolean bIsCheck1Merge = false;
                Boolean bIsCheck2Merge = false;

                // If either train has sub cars, the user must pick which car of each train the
                // connection uses before it can be added.
                if (trnsplitmergeinfo.FindSubCars(trains[0].ID))
                {
                    bIsCheck1Merge = true;
                }
                if (trnsplitmergeinfo.FindSubCars(trains[1].ID))
                {
                    bIsCheck2Merge = true;
                }

                // -1 for both indices when neither train has sub cars; these values go on
                // unchanged to IsAlreadyConnected and AddCarManagementInfo.
                int nCarIndex1 = -1;
                int nCarIndex2 = -1;
                if (bIsCheck1Merge || bIsCheck2Merge)
                {
                    // 選択された列車に併結があるのだからマージ選択の画面を出す
                    FormSubCarAssignment dlg = new FormSubCarAssignment(trains[0], trains[1], carmgmtinfo, trnsplitmergeinfo);
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        nCarIndex1 = dlg.nSelectedCarIndex1;
                        nCarIndex2 = dlg.nSelectedCarIndex2;
                    }
                    else
                    {
                        // Cancelling the sub-car choice aborts the add without touching any data.
                        return false;
                    }
                }

                // A pair already connected with the same car indices is not added twice; the user
                // is told and false is returned.
                if (!carmgmtinfo.IsAlreadyConnected(trains[0], trains[1], nCarIndex1, nCarIndex2))
                {
                    bRet = carmgmtinfo.AddCarManagementInfo(trains, nCarIndex1, nCarIndex2, trnsplitmergeinfo);
                }
                else
                {
                    MessageBox.Show("すでに接続済みです", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            else if (trains.Count == 1)
            {
                // A single selected train is passed on by its ID alone.
                bRet = carmgmtinfo.AddCarConnectionInfoWithThisTrainOnly(trains[0].ID);
            }

            return bRet;
        }


        /// <summary>
        ///  車両運用設定情報を編集するダイアログを出力する
        /// </summary>
        public bool ModifyCarManagementInfo(TrainInfo trnInfo, List<LineInfo> lineInfoList, Dictionary<string, StationItem> stnsDic, ExternalFuncLib externalFuncLib)
        {
            FormCarMngmtEdit CarMngmtEditDlg = new FormCarMngmtEdit(carmgmtinfo, trnsplitmergeinfo, trnInfo, lineInfoList, stnsDic, externalFuncLib);
            if (CarMngmtEditDlg.ShowDialog() == DialogResult.OK)
            {
                // On OK the field points to a new object built from the dialog's result. A
                // reference taken earlier through CarMgmtInfo still points to the old object, and
                // cancel keeps the old one.
                carmgmtinfo = new CarManagementInfo(externalFuncLib, CarMngmtEditDlg.m_NewCarMgmtInfo);

                return true;
            }
            return false;
        }


        /// <summary>
        /// 併結分割情報一括編集ダイヤログを出力する
        /// </summary>
        public void ViewTrainSplitMerge(TrainInfo trnInfo)
        {
            FormViewTrainSplitMerge viewTsmgDlg = new FormViewTrainSplitMerge(trnsplitmergeinfo, trnInfo);
            // The dialog result is ignored, so this method reports nothing back to its caller.
            viewTsmgDlg.ShowDialog();
        }

        //----------------


        /// <summary>
        /// CarMngmtInfoのゲッタ
        /// </summary>
        public CarManagementInfo CarMgmtInfo
        {
            // The setter replaces the object wholesale; dialogs opened later receive the new
            // instance.
            get
            {
                return carmgmtinfo;
            }
            set
            {
                carmgmtinfo = value;
            }
        }

        /// <summary>
        /// TrainSplitMergeInfoのゲッタ
        /// </summary>
        public TrainSplitMergeInfo TrnSplitMergeInfo
        {
            get
            {
                return trnsplitmergeinfo;
            }
            set
            {
                trnsplitmergeinfo = value;
            }
        }

    }
}
