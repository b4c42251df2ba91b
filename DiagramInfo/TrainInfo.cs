/*
 * Keeps the down trains and up trains of a diagram in two ordered lists and provides the
 * operations the editing screens run on them: adding, inserting, removing, swapping and reordering
 * by position, lookup by position or ID, and writing to and reading from an XML element.
 * Position-based methods take a direction flag that picks the list, and their indices are
 * positions within that list only. Several public methods open a modal dialog and change the
 * selected trains only when it closes with OK. Automatic renumbering and pattern-diagram copying
 * treat an ID as a number plus at most one trailing letter and step numbers by two. When a number
 * can't be read or an ID is already taken, they fall back to the placeholder name from
 * GetNewTrainName. Copies are appended at the end of a list, so the indices of the originals stay
 * valid while a pattern is being built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Globalization;
using System.Windows.Forms;

using MultiLanguage;
using FunctionLib;

namespace DiagramInfo
{
    /// <summary>
    /// ダイヤの集合（ダイヤ情報）を管理するクラス
    /// 
    /// TrainItemのデータ
    /// </summary>
    public class TrainInfo
    {
        /// <summary>
        /// 下り特急列車のデータの集合
        /// </summary>
        private List<TrainItem> trainsdown;
        /// <summary>
        /// 上り特急列車のデータの集合
        /// </summary>
        private List<TrainItem> trainsup;
        /// <summary>
        /// 表データ・文字情報クラスのインタフェース
        /// </summary>
        private FunctionLibInterface funcLibIntfc;

        /// <summary>
        /// サーバの現在のカルチャ情報
        /// </summary>
        private CultureInfo m_Culture;
        /// <summary>
        /// 多言語間のやりとりを行うインタフェースのクラス
        /// </summary>
        private MultiLanguageInterface m_MultiLanguage;



        /// <summary>
        /// 初期化
        /// </summary>
        public TrainInfo()
        {
            // Both lists start empty. ClearAllInfo and SetXml clear these same list objects
            // instead of replacing them, so a list handed out by GetTrains keeps pointing at the
            // live data.
            this.trainsdown = new List<TrainItem>();
            this.trainsup = new List<TrainItem>();
            this.funcLibIntfc = new FunctionLibInterface();

            // The culture is captured once here and used for every localized string this class
            // asks for, such as the placeholder train name and the error dialog texts.
            m_Culture = CultureInfo.CurrentCulture;
            m_MultiLanguage = new MultiLanguageInterface();
        }


        /// <summary>
        /// 指定した列車情報オブジェクトIDを取得する
        /// </summary>
        /// <param name="bIsDown">上下線情報</param>
        /// <param name="item">取得したい列車情報オブジェクト</param>
        /// <returns>列車情報オブジェクトID</returns>
        private int GetTrainID(bool bIsDown, TrainItem item)
        {
            // The search compares references, not IDs, so a different object with equal contents
            // is not found; -1 means the item is not in the chosen list.
            int nID = -1;

            if (bIsDown)
            {
                for (int n = 0; n < trainsdown.Count; n++)
                {
                    if (trainsdown[n] == item)
                    {
                        nID = n;
                        break;
                    }
                }
            }
            else
            {
                for (int n = 0; n < trainsup.Count; n++)
                {
                    if (trainsup[n] == item)
                    {
                        nID = n;
                        break;
                    }
                }
            }

            return nID;
        }

        /// <summary>
        /// 指定した番号の位置に、新しく列車情報を追加する
        /// </summary>
        /// <param name="bIsDown">上下線情報</param>
        /// <param name="nID">番号</param>
        /// <param name="item">追加する列車情報オブジェクト</param>
        private void InsertTrain(bool bIsDown, int nID, TrainItem item)
        {
            // List.Insert accepts positions 0 through Count; Count appends, and any other value
            // throws ArgumentOutOfRangeException.
            if (bIsDown) trainsdown.Insert(nID, item);
            else trainsup.Insert(nID, item);
        }

        /// <summary>
        /// nIDで指定した列車が1つ前/後ろに移動（上る/下がる）する
        /// </summary>
        /// <param name="bIsDown">上下線情報</param>
        /// <param name="nID">列車番号</param>
        /// <param name="bForward">前か後ろか</param>
        private void MoveTrain(bool bIsDown, int nID, bool bForward)
        {
            int nFirstID = 0;
            int nSecondID = 0;

            // Forward swaps the train with the one before it and backward with the one after it;
            // for nID 3, forward swaps positions 2 and 3 and backward swaps 3 and 4.
            if (bForward)
            {
                nFirstID = nID - 1;
                nSecondID = nID;
            }
            else
            {
                nFirstID = nID;
                nSecondID = nID + 1;
            }
            ExchangeTheseTrains(bIsDown, nFirstID, nSecondID);
        }

        /// <summary>
        /// 指定した2つの列車番号の列車情報オブジェクトを交換する
        /// </summary>
        /// <param name="bIsDown">上下線情報</param>
        /// <param name="nFirstID">1つ目の列車番号</param>
        /// <param name="nSecondID">2つ目の列車番号</param>
        private void ExchangeTheseTrains(bool bIsDown, int nFirstID, int nSecondID)
        {
            // Only the first index's lower bound and the second's upper bound are checked, which
            // covers the adjacent pairs MoveTrain passes with the smaller index first; a pair
            // outside the list is ignored without error.
            if (nFirstID >= 0 && nSecondID < GetTrainCount(bIsDown))
            {
                TrainItem temp = null;
                if (bIsDown)
                {
                    temp = trainsdown[nFirstID];
                    trainsdown[nFirstID] = trainsdown[nSecondID];
                    trainsdown[nSecondID] = temp;
                }
                else
                {
                    temp = trainsup[nFirstID];
                    trainsup[nFirstID] = trainsup[nSecondID];
                    trainsup[nSecondID] = temp;
                }
            }
        }

        /// <summary>
        /// 列車ID番号を変更する
        /// </summary>
        /// <param name="bIsDown">上下線の情報</param>
        /// <param name="trnsidlist">選択した列車番号リスト</param>
        /// <param name="nTrainID_Number">列車ID番号の初期値</param>
        /// <param name="strTrainID_Alphabet">列車ID番号末尾につくアルファベット</param>
        /// <param name="strTrainName">列車名</param>
        /// <param name="nTrainName_Num">列車名番号等の初期値</param>
        /// <returns>リストボックスでの番号の移動先リスト</returns>
        private List<int> ModifyTrainIDsAutomatically(bool bIsDown, List<int> trnsidlist, int nTrainID_Number, string strTrainID_Alphabet, string strTrainName, int nTrainName_Num)
        {
            // The result first holds the positions of trains that were renamed out of the way,
            // then the positions of the selected trains in selection order.
            List<int> changedIDList = new List<int>();

            // Dictionary.Add throws ArgumentException if two trains in the chosen direction
            // already share an ID, so IDs must be unique within the list before this runs.
            Dictionary<string, TrainItem> trainDic = new Dictionary<string, TrainItem>();

            if (bIsDown)
            {
                foreach (TrainItem item in trainsdown)
                {
                    trainDic.Add(item.ID, item);
                }
            }
            else
            {
                foreach (TrainItem item in trainsup)
                {
                    trainDic.Add(item.ID, item);
                }
            }

            List<string> newIDList = new List<string>();
            for (int n = 0; n < trnsidlist.Count; n++)
            {
                // IDs step by two from the start number: start 101 with letter "A" over three
                // trains gives 101A, 103A and 105A.
                string strNewID = ((nTrainID_Number + n * 2) + strTrainID_Alphabet);

                newIDList.Add(strNewID);
                // A train that already holds one of the new IDs gets a placeholder first. Each
                // rename is visible to the next GetNewTrainName call, so several clashes get
                // distinct placeholders. If the clashing train is itself selected, the second pass
                // gives it a new ID anyway.
                if (trainDic.ContainsKey(strNewID))
                {
                    TrainItem existingItem = trainDic[strNewID];
                    existingItem.ID = GetNewTrainName();
                    // The renamed train's position is found by reference, so it is reported even
                    // though its ID has just changed.
                    changedIDList.Add(GetTrainID(bIsDown, existingItem));
                }
            }

            // Assignment happens in a second pass so every clash is cleared before any selected
            // train takes its new ID.
            for (int n = 0; n < newIDList.Count; n++)
            {
                string strNewID = newIDList[n];
                // trnsidlist[n] pairs with newIDList[n], so the first selected position gets the
                // start number.
                TrainItem train = GetTrain(bIsDown, trnsidlist[n]);

                train.ID = strNewID;
                changedIDList.Add(trnsidlist[n]);

                // An empty name leaves Name and NameNum as they are. Otherwise name numbers also
                // step by two from nTrainName_Num, for example 1, 3, 5.
                if (strTrainName != "")
                {
                    int i_trainname_num = nTrainName_Num + n * 2;

                    train.Name = strTrainName;
                    train.NameNum = i_trainname_num;
                }
            }

            return changedIDList;
        }

        /// <summary>
        /// 列車ID番号を変更する（MyGridView版）
        /// </summary>
        /// <param name="bIsDown">上下線の情報</param>
        /// <param name="trnsIDArray">選択した列車番号リスト</param>
        /// <param name="nTrainID_Number">列車ID番号の初期値</param>
        /// <param name="strTrainID_Alphabet">列車ID番号末尾につくアルファベット</param>
        /// <param name="strTrainName">列車名</param>
        /// <param name="nTrainName_Num">列車名番号等の初期値</param>
        private void ModifyTrainIDsAutomatically_MyGridView(bool bIsDown, int[] trnsIDArray, int nTrainID_Number, string strTrainID_Alphabet, string strTrainName, int nTrainName_Num)
        {
            // Null input returns without changes.
            if (trnsIDArray == null) return;

            // A single selected train is returned unchanged, so renumbering only runs for two or
            // more trains.
            if (trnsIDArray.Length == 1) return;

            Dictionary<string, TrainItem> trainDic = new Dictionary<string, TrainItem>();

            if (bIsDown)
            {
                foreach (TrainItem item in trainsdown)
                {
                    // Indexer assignment means duplicate IDs do not throw as in the list version;
                    // the last train with a given ID is the one the dictionary can find and
                    // rename.
                    trainDic[item.ID] = item;
                }
            }
            else
            {
                foreach (TrainItem item in trainsup)
                {
                    trainDic[item.ID] = item;
                }
            }

            string[] newIDArray = null;

            //並べ替え後のIDを作る
            for (int n = 0; n < trnsIDArray.Length; n++)
            {
                string strNewID = ((nTrainID_Number + n * 2) + strTrainID_Alphabet);

                // The array grows by one slot per selected train, so after the loop it holds one
                // new ID per entry of trnsIDArray, in the same order.
                if (newIDArray == null)
                {
                    newIDArray = new string[1];
                    newIDArray[0] = strNewID;
                }
                else
                {
                    Array.Resize(ref newIDArray, newIDArray.Length + 1);

                    newIDArray[newIDArray.Length - 1] = strNewID;
                }

                if (trainDic.ContainsKey(strNewID))
                {
                    // A train already using the new ID gets a placeholder before any selected
                    // train is relabeled below.
                    trainDic[strNewID].ID = GetNewTrainName();
                }
            }

            for (int n = 0; n < newIDArray.Length; n++)
            {
                string strNewID = newIDArray[n];
                // Each selected position takes the ID built at the same index, so the first
                // position gets nTrainID_Number.
                TrainItem train = GetTrain(bIsDown, trnsIDArray[n]);

                train.ID = strNewID;

                if (strTrainName != "")
                {
                    int i_trainname_num = nTrainName_Num + n * 2;

                    train.Name = strTrainName;
                    train.NameNum = i_trainname_num;
                }
            }
        }

        /// <summary>
        ///  パターンダイヤ作成処理
        /// </summary>
        /// <param name="bIsDown">上下線情報</param>
        /// <param name="trnsidlist">パターンダイヤ作成の対象とする列車番号リスト</param>
        /// <param name="selectedTrnIDList">選択された列車等のID一覧</param>
        /// <param name="nMinute">時間の移動分</param>
        /// <param name="nSecond">時間の移動秒</param>
        /// <param name="nRepetitionID">現在の繰り返し数</param>
        /// <param name="lineInfoList">路線情報リスト</param>
        private void CreatePatternDiagram(bool bIsDown, List<int> trnsidlist, List<string> selectedTrnIDList, int nMinute, int nSecond, int nRepetitionID, List<LineInfo> lineInfoList)
        {
            // Each call makes exactly one copy of each listed train; the caller runs it once per
            // repetition with nRepetitionID counting up from 1.
            for (int n = 0; n < trnsidlist.Count; n++)
            {
                // Indices still point at the originals, because copies made earlier are appended
                // after them.
                TrainItem OriItem = GetTrain(bIsDown, trnsidlist[n]);

                //IDは列車名から同じ情報を抜き出す
                string strNewID = GetNewTrainIDForPatternDiagram(OriItem, nRepetitionID, selectedTrnIDList);

                //列車名
                string strName = OriItem.Name;

                //列車名番号
                int nNameNum;
                // A copy gets a fresh name number only when the original has both a name and a
                // nonzero number; otherwise the copy's number is 0.
                if (strName != "" && OriItem.NameNum != 0)
                {
                    nNameNum = GetNewTrainNameNumForPatternDiagram(OriItem, nRepetitionID);
                }
                else
                {
                    nNameNum = 0;
                }

                //電車のタイプ
                DiagramEnums.PowerType pwType = OriItem.PwType;

                //輸送種類
                DiagramEnums.TransportationType trptType = OriItem.TrptType;

                //列車の種類
                int nCarType = OriItem.Type;

                //他路線設定情報
                bool bToOtherBegin = OriItem.ToOther_Begin;
                bool bToOtherBeginReverse = OriItem.ToOther_Begin_Reverse;
                bool bToOtherEnd = OriItem.ToOther_End;
                bool bToOtherEndReverse = OriItem.ToOther_End_Reverse;
                bool bToOtherMiddle = OriItem.ToOther_Middle;

                // The copy keeps the original's type, power, transport and through-running flags,
                // but it is always created as an everyday train, whatever the original's operation
                // date type.
                TrainItem newItem = new TrainItem(strNewID, strName, nNameNum, pwType, trptType,
                    nCarType, DiagramEnums.OperationDateType.EverydayOperation,
                    bToOtherBegin, bToOtherBeginReverse, bToOtherEnd, bToOtherEndReverse, bToOtherMiddle, bIsDown);

                // Appending puts the copy after every existing train, so the indices in trnsidlist
                // stay valid for the rest of this loop and for later repetitions.
                AddTrain(bIsDown, newItem);
                // The copy's timetable comes from the original before the time offset is applied.
                newItem.CopyAllTimeTables((OriItem));
                // The offset grows with the repetition number: with a step of 10 minutes 30
                // seconds, repetition 3 passes 30 minutes and 90 seconds.
                newItem.SetTimeDown(0, nMinute * nRepetitionID, nSecond * nRepetitionID);
                // Start and stop station info is set up last, after the copied times have been
                // shifted.
                newItem.SetupStartStopStationsInfo(lineInfoList);
            }

        }

        /// <summary>
        ///  パターンダイヤ作成処理
        /// </summary>
        /// <param name="bIsDown">上下線情報</param>
        /// <param name="selectedTrnIndexArray">選択された列車</param>
        /// <param name="selectedTrnIDArray">選択された列車等のID一覧</param>
        /// <param name="nMinute">時間の移動分</param>
        /// <param name="nSecond">時間の移動秒</param>
        /// <param name="nRepetitionID">現在の繰り返し数</param>
        /// <param name="lineInfoList">路線情報リスト</param>
        private void CreatePatternDiagram_MyGridView(bool bIsDown, int[] selectedTrnIndexArray, ref string[] selectedTrnIDArray, int nMinute, int nSecond, int nRepetitionID, List<LineInfo> lineInfoList)
        {
            // This follows the same steps as the list version; the only difference is that the
            // taken-ID collection is an array passed by reference.
            for (int n = 0; n < selectedTrnIndexArray.Length; n++)
            {
                TrainItem OriItem = GetTrain(bIsDown, selectedTrnIndexArray[n]);

                //IDは列車名から同じ情報を抜き出す
                string strNewID = GetNewTrainIDForPatternDiagram_MyGridView(OriItem, nRepetitionID, ref selectedTrnIDArray);

                //列車名
                string strName = OriItem.Name;

                //列車名番号
                int nNameNum;
                if (strName != "" && OriItem.NameNum != 0)
                {
                    // The name number is searched among trains of the same direction, and that
                    // search includes copies from earlier iterations, so successive copies get
                    // increasing numbers.
                    nNameNum = GetNewTrainNameNumForPatternDiagram(OriItem, nRepetitionID);
                }
                else
                {
                    nNameNum = 0;
                }

                //電車のタイプ
                DiagramEnums.PowerType pwType = OriItem.PwType;

                //輸送種類
                DiagramEnums.TransportationType trptType = OriItem.TrptType;

                //列車の種類
                int nCarType = OriItem.Type;

                //他路線設定情報
                bool bToOtherBegin = OriItem.ToOther_Begin;
                bool bToOtherBeginReverse = OriItem.ToOther_Begin_Reverse;
                bool bToOtherEnd = OriItem.ToOther_End;
                bool bToOtherEndReverse = OriItem.ToOther_End_Reverse;
                bool bToOtherMiddle = OriItem.ToOther_Middle;

                TrainItem newItem = new TrainItem(strNewID, strName, nNameNum, pwType, trptType,
                    nCarType, DiagramEnums.OperationDateType.EverydayOperation,
                    bToOtherBegin, bToOtherBeginReverse, bToOtherEnd, bToOtherEndReverse, bToOtherMiddle, bIsDown);

                // Appended at the end so selectedTrnIndexArray keeps pointing at the originals.
                AddTrain(bIsDown, newItem);
                newItem.CopyAllTimeTables((OriItem));
                // As in the list version, the shift equals the step times the repetition number.
                newItem.SetTimeDown(0, nMinute * nRepetitionID, nSecond * nRepetitionID);
                newItem.SetupStartStopStationsInfo(lineInfoList);
            }
        }

        /// <summary>
        /// パターンダイヤ作成の処理の中から特に、列車番との関係示すトレーNum、アルファベットの情報を取得する
        /// </summary>
        /// <param name="item">コピー対象の列車オブジェクト</param>
        /// <param name="nRepetitionID">パターンダイヤ作成回数</param>
        /// <param name="selectedTrnIDList">選択された列車等のID一覧</param>
        /// <returns>パターンダイヤ作成の追加分の列車名</returns>
        private string GetNewTrainIDForPatternDiagram(TrainItem item, int nRepetitionID, List<string> selectedTrnIDList)
        {
            string trnid;
            // For ID "101A" this gives number 101 and letter "A". An ID without a leading number
            // gives -1 and an empty letter, which leads to the placeholder branch below.
            int nCurTrainIDNum = GetTrainIDNumFromTrainID(item.ID);
            string strCurTrainIDAlphabet = GetTrainIDAlphabetFromTrainID(item.ID, nCurTrainIDNum);

            // The number is two past the original's, moved further up past any number with the
            // same letter already in selectedTrnIDList.
            int nNewTrainIDNum = GetNewTrainIDNumForPatternDiagram(nCurTrainIDNum, strCurTrainIDAlphabet, selectedTrnIDList);
            if (nNewTrainIDNum == -1)
            {
                // A placeholder ID is not recorded in the list, because it has no number to
                // compare against.
                trnid = GetNewTrainName();
            }
            else
            {
                // Recording the new ID makes later copies, in this repetition and the following
                // ones, step past it. For example, after 103A is created, the next copy of 101A
                // becomes 105A.
                trnid = (nNewTrainIDNum.ToString()) + strCurTrainIDAlphabet;

                //新しく作った列車IDを記録しておく
                selectedTrnIDList.Add(trnid);
            }

            //既に存在する列車IDであれば、恣意的な文字列にする
            if (IsExistedThisTrainID(trnid)) trnid = GetNewTrainName();

            // A recorded number stays recorded even when the taken-ID check above swapped the ID
            // for a placeholder, so later copies skip that number too.
            return trnid;
        }

        /// <summary>
        /// パターンダイヤ作成の処理の中から特に、列車番との関係示すトレーNum、アルファベットの情報を取得する（MyGridView版）
        /// </summary>
        /// <param name="item">コピー対象の列車オブジェクト</param>
        /// <param name="nRepetitionID">パターンダイヤ作成回数</param>
        /// <param name="selectedTrnIDArray">選択された列車等のID一覧</param>
        /// <returns>パターンダイヤ作成の追加分の列車名</returns>
        private string GetNewTrainIDForPatternDiagram_MyGridView(TrainItem item, int nRepetitionID, ref string[] selectedTrnIDArray)
        {
            // A null array yields an empty ID; the public CreatePatternDiagram_MyGridView fills
            // the array before the first call whenever any train is selected.
            if (selectedTrnIDArray == null) return "";

            string trnid;
            int nCurTrainIDNum = GetTrainIDNumFromTrainID(item.ID);
            string strCurTrainIDAlphabet = GetTrainIDAlphabetFromTrainID(item.ID, nCurTrainIDNum);

            // The search runs over the array as it stands, including IDs recorded by earlier
            // calls.
            int nNewTrainIDNum = GetNewTrainIDNumForPatternDiagram_MyGridView(nCurTrainIDNum, strCurTrainIDAlphabet, selectedTrnIDArray);
            if (nNewTrainIDNum == -1)
            {
                trnid = GetNewTrainName();
            }
            else
            {
                trnid = (nNewTrainIDNum.ToString()) + strCurTrainIDAlphabet;

                //新しく作った列車IDを記録しておく
                Array.Resize(ref selectedTrnIDArray, selectedTrnIDArray.Length + 1);
                // The caller's array now ends with the new ID.
                selectedTrnIDArray[selectedTrnIDArray.Length - 1] = trnid;

            }

            //既に存在する列車IDであれば、恣意的な文字列にする
            if (IsExistedThisTrainID(trnid)) trnid = GetNewTrainName();

            return trnid;
        }

        /// <summary>
        /// パターンダイヤ作成の処理の中から特に、列車番との関係示すトレーNum、アルファベットの情報を取得する①
        /// </summary>
        /// <param name="strTrnID">検索したいトレインID</param>
        /// <returns>指定したトレインIDから抜き出したTrainIDNum</returns>
        private int GetTrainIDNumFromTrainID(string strTrnID)
        {
            int nTrainIDNum;

            // The whole ID is tried first, then the ID without its last character: "101" gives
            // 101, "101A" gives 101, and "AB" gives -1 because "A" is not a number either.
            if (!Int32.TryParse(strTrnID, out nTrainIDNum))
            {
                // Only one trailing character is removed, so an ID with two trailing letters such
                // as "101AB" also gives -1.
                if (!Int32.TryParse(strTrnID.Substring(0, strTrnID.Length - 1), out nTrainIDNum))
                {
                    nTrainIDNum = -1;
                }
            }

            return nTrainIDNum;
        }

        /// <summary>
        /// パターンダイヤ作成の処理の中から特に、列車番との関係示すトレーNum、アルファベットの情報を取得する②
        /// </summary>
        /// <param name="strTrnID">検索したいトレインID</param>
        /// <param name="nTrainIDNum">検索したいトレインID</param>
        /// <returns>指定したトレインIDから抜き出したTrainIDAlphabet</returns>
        private string GetTrainIDAlphabetFromTrainID(string strTrnID, int nTrainIDNum)
        {
            // -1 means no number was found, so there is no letter either.
            if (nTrainIDNum == -1) return "";

            // The letter is the single character right after the digits: for "101A" and 101 the
            // digit text has length 3, so the character at index 3, "A", is returned.
            int n_tID_len = nTrainIDNum.ToString().Length;
            string strTrainIDAlphabet;

            // An ID that is all digits has no letter.
            if (strTrnID.Length == n_tID_len)
                strTrainIDAlphabet = "";
            else
                strTrainIDAlphabet = strTrnID.Substring(n_tID_len, 1);

            return strTrainIDAlphabet;
        }

        /// <summary>
        /// パターンダイヤ作成の処理の中から特に、作成する列車IDの情報を取得する①
        /// </summary>
        /// <param name="nTrainIDNum">選択された列車番</param>
        /// <param name="strTrainIDAlphabet">列車の番号 + アルファベット</param>
        /// <param name="selectedTrnIDList">選択された列車IDリスト</param>
        /// <returns>新しく作成する列車IDの番号</returns>
        private int GetNewTrainIDNumForPatternDiagram(int nTrainIDNum, string strTrainIDAlphabet, List<string> selectedTrnIDList)
        {
            // A missing number propagates as -1, which makes the caller use a placeholder.
            if (nTrainIDNum == -1) return -1;

            // Numbers step by two; if a listed ID has that number with the same letter, the search
            // continues from that number, recursing until a free one is found.
            int nRetVal = nTrainIDNum + 2;

            for (int n = 0; n < selectedTrnIDList.Count; n++)
            {
                string strTrnID = selectedTrnIDList[n];

                int nTrainIDNumTmp = GetTrainIDNumFromTrainID(strTrnID);
                string strTrainIDAlphabetTmp = GetTrainIDAlphabetFromTrainID(strTrnID, nTrainIDNumTmp);

                // With 101A and 103A listed, starting from 101 checks 103, finds 103A, recurses
                // from 103 and returns 105. A listed 103B does not match, because the letters
                // differ.
                if (nTrainIDNumTmp == nRetVal && strTrainIDAlphabetTmp == strTrainIDAlphabet)
                {
                    //列車IDが重複する場合（先に作成した列車のIDと重複する場合）は、番号を再帰的に求める
                    nRetVal = GetNewTrainIDNumForPatternDiagram(nTrainIDNumTmp, strTrainIDAlphabet, selectedTrnIDList);
                    break;
                }
            }


            return nRetVal;
        }

        /// <summary>
        /// パターンダイヤ作成の処理の中から特に、作成する列車IDの情報を取得する①（MyGridView版）
        /// </summary>
        /// <param name="nTrainIDNum">選択された列車番</param>
        /// <param name="strTrainIDAlphabet">列車の番号 + アルファベット</param>
        /// <param name="selectedTrnIDArray">選択された列車IDの配列</param>
        /// <returns>新しく作成する列車IDの番号</returns>
        private int GetNewTrainIDNumForPatternDiagram_MyGridView(int nTrainIDNum, string strTrainIDAlphabet, string[] selectedTrnIDArray)
        {
            // Same stepping and recursion as the list version, run over the array.
            if (nTrainIDNum == -1) return -1;

            int nRetVal = nTrainIDNum + 2;

            for (int n = 0; n < selectedTrnIDArray.Length; n++)
            {
                string strTrnID = selectedTrnIDArray[n];

                int nTrainIDNumTmp = GetTrainIDNumFromTrainID(strTrnID);
                string strTrainIDAlphabetTmp = GetTrainIDAlphabetFromTrainID(strTrnID, nTrainIDNumTmp);

                // Both the number and the letter must match for a clash, so 103A and 103B do not
                // block each other.
                if (nTrainIDNumTmp == nRetVal && strTrainIDAlphabetTmp == strTrainIDAlphabet)
                {
                    //列車IDが重複する場合（先に作成した列車のIDと重複する場合）は、番号を再帰的に求める
                    nRetVal = GetNewTrainIDNumForPatternDiagram_MyGridView(nTrainIDNumTmp, strTrainIDAlphabet, selectedTrnIDArray);
                    break;
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// 作成するパターンダイヤの列車名についての処理
        /// </summary>
        /// <param name="item">コピー対象の列車オブジェクト</param>
        /// <param name="nRepetitionID">パターンダイヤ作成回数</param>
        /// <returns>作成した列車の列車名</returns>
        private int GetNewTrainNameNumForPatternDiagram(TrainItem item, int nRepetitionID)
        {
            // Only trains of the same direction with the same name count; the original is in that
            // list, so the maximum is at least its own number.
            int nTrnNameMaxNum = GetMaximumTrainNameNum(item.IsDown, item.Name);

            int nCurTrnNum = item.NameNum + 2;
            int nRetVal;

            // The result is two past the larger of the original's number and the highest existing
            // one. Original 3 with highest 7 gives 9, and original 7 with highest 7 also gives 9.
            if (nTrnNameMaxNum < nCurTrnNum)
            {
                nRetVal = nCurTrnNum;
            }
            else
            {
                nRetVal = nTrnNameMaxNum + 2;
            }

            return nRetVal;
        }

        /// <summary>
        /// 指定した列車IDが既に存在するかどうかを調べる
        /// </summary>
        /// <param name="ID">調べる列車ID</param>
        /// <returns>上下線のどちらかに存在すればtrue</returns>
        private bool IsExistedThisTrainID(string ID)
        {
            // Both directions are checked, so an ID used by an up train also blocks it for a down
            // copy.
            bool bExisted = false;

            for (int n = 0; n < GetTrainCount(true); n++)
            {
                if (GetTrain(true, n).ID == ID)
                {
                    bExisted = true;
                    break;
                }
            }

            for (int n = 0; n < GetTrainCount(false); n++)
            {
                if (GetTrain(false, n).ID == ID)
                {
                    bExisted = true;
                    break;
                }
            }

            return bExisted;
        }

        /// <summary>
        /// 作成するパターンダイヤの列車名についての処理の中から列車名の最大数を求める
        /// </summary>
        /// <param name="bIsDown">上下線の情報</param>
        /// <param name="trnname">列車名</param>
        /// <returns>与えられた列車名の最大数</returns>
        private int GetMaximumTrainNameNum(bool bIsDown, string trnname)
        {
            // -1 means no train in that direction has this name.
            int retVal = -1;

            for (int n = 0; n < GetTrainCount(bIsDown); n++)
            {
                // Names are compared with ordinal string equality, so names differing only in case
                // count as different.
                if (GetTrain(bIsDown, n).Name == trnname)
                {
                    if (GetTrain(bIsDown, n).NameNum > retVal)
                    {
                        retVal = GetTrain(bIsDown, n).NameNum;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// 列車情報をxmlファイルに保存するための情報を取得する
        /// </summary>
        /// <param name="doc">xml文書オブジェクト</param>
        /// <returns>xml文書オブジェクトの要素</returns>
        public XmlElement GetXml(XmlDocument doc)
        {
            // The down list is written first and the up list second; SetXml relies on this order
            // rather than on the element names.
            XmlElement root = doc.CreateElement("TrainItems");

            XmlElement downElem = doc.CreateElement("TrainsDown");
            for (int n = 0; n < trainsdown.Count; n++)
            {
                TrainItem item = trainsdown[n];
                // Each train writes its own element; list order is kept, so reloading restores the
                // same order.
                downElem.AppendChild(item.GetXml(doc));
            }
            root.AppendChild(downElem);

            XmlElement upElem = doc.CreateElement("TrainsUp");
            for (int n = 0; n < trainsup.Count; n++)
            {
                TrainItem item = trainsup[n];
                upElem.AppendChild(item.GetXml(doc));
            }
            root.AppendChild(upElem);

            return root;
        }

        /// <summary>
        /// xmlファイルから列車情報を読み込んで、列車情報のデータを設定する
        /// </summary>
        /// <param name="node">xmlからの要素</param>
        public void SetXml(XmlElement node, float fVersion)
        {
            // Both lists are emptied first, so loading replaces the current trains instead of
            // merging with them.
            trainsdown.Clear();
            trainsup.Clear();

            // The first child is read as the down trains and its next sibling as the up trains, as
            // GetXml writes them. Any child node that is not an element, such as whitespace or a
            // comment, fails the XmlElement cast.
            XmlElement downNode = (XmlElement)node.FirstChild;
            for (XmlNode nodetemp = downNode.FirstChild; nodetemp != null; nodetemp = nodetemp.NextSibling)
            {
                TrainItem item = new TrainItem();
                // The format version is passed through so each train can read its own element.
                item.SetXml((XmlElement)nodetemp, fVersion);
                // The direction is set from the list the element is read into, after the item has
                // read its data, so this flag decides the direction.
                item.IsDown = true;
                trainsdown.Add(item);
            }

            for (XmlNode nodetemp = ((XmlElement)downNode.NextSibling).FirstChild; nodetemp != null; nodetemp = nodetemp.NextSibling)
            {
                TrainItem item = new TrainItem();
                item.SetXml((XmlElement)nodetemp, fVersion);
                item.IsDown = false;
                trainsup.Add(item);
            }
        }

        /// <summary>
        /// 全列車情報を削除する
        /// </summary>
        public void ClearAllInfo()
        {
            trainsdown.Clear();
            trainsup.Clear();
        }

        /// <summary>
        /// 必要ではない時刻情報を削除する
        /// </summary>
        /// <param name="stnNames">選択された駅名リスト</param>
        public void CleanupUnnecessaryTimeInfo(List<string> stnNames)
        {
            // Each train in both directions trims its own timetable against the given station
            // names.
            for (int i = 0; i < trainsdown.Count; i++)
            {
                trainsdown[i].CleanupUnnecessaryTimetables(stnNames);
            }

            for (int i = 0; i < trainsup.Count; i++)
            {
                trainsup[i].CleanupUnnecessaryTimetables(stnNames);
            }
        }



        /// <summary>
        /// 各列車の起点駅と始発行駅の情報を設定する（一括）
        /// </summary>
        /// <param name="lineInfoList">路線情報リスト</param>
        public void SetupStartStopStationsInfo(List<LineInfo> lineInfoList)
        {
            foreach (TrainItem item in trainsup)
            {
                // Existing start and stop info is cleared before it is rebuilt from the line info,
                // so nothing from an earlier setup is left; up trains are processed before down
                // trains.
                item.ClearAllStSpStnInfo();
                item.SetupStartStopStationsInfo(lineInfoList);
            }

            foreach (TrainItem item in trainsdown)
            {
                item.ClearAllStSpStnInfo();
                item.SetupStartStopStationsInfo(lineInfoList);
            }
        }

        /// <summary>
        /// 指定した列車の起点駅と始発行駅の情報を設定する（一括）
        /// </summary>
        /// <param name="bIsDown">上下線情報</param>
        /// <param name="nTrnID">列車ID</param>
        /// <param name="lineInfoList">路線情報リスト</param>
        public void SetupStartStopStationsInfoForThisTrain(bool bIsDown, int nTrnID, List<LineInfo> lineInfoList)
        {
            // An index outside the chosen list makes GetTrain return null, and the method then
            // returns without changes.
            TrainItem item = GetTrain(bIsDown, nTrnID);
            if (item == null) return;

            item.ClearAllStSpStnInfo();
            item.SetupStartStopStationsInfo(lineInfoList);
        }

        /// <summary>
        /// 列車IDのリストを取得する
        /// </summary>
        /// <returns>列車IDのリスト（List型）</returns>
        public List<string> GetTrainIDs()
        {
            // Up train IDs come before down train IDs; the single-train editor receives this list
            // as the IDs currently in use.
            List<string> idList = new List<string>();

            foreach (TrainItem item in trainsup)
            {
                idList.Add(item.ID);
            }
            foreach (TrainItem item in trainsdown)
            {
                idList.Add(item.ID);
            }

            return idList;
        }

        /// <summary>
        /// idで指定した列車情報を取得する
        /// </summary>
        /// <param name="bIsDown">上下線情報</param>
        /// <param name="nID">検索する列車ID</param>
        /// <returns>上下線情報と列車のIDから求めた列車情報</returns>
        public TrainItem GetTrain(bool bIsDown, int nID)
        {
            // Indices outside the list, including negative ones, return null instead of throwing.
            if (bIsDown)
            {
                if (nID >= 0 && nID < trainsdown.Count)
                {
                    return trainsdown[nID];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                if (nID >= 0 && nID < trainsup.Count)
                {
                    return trainsup[nID];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 列車数（上下線のどちらか）を取得する
        /// </summary>
        /// <param name="bIsDown">上下線情報</param>
        /// <returns>列車数</returns>
        public int GetTrainCount(bool bIsDown)
        {
            if (bIsDown)
            {
                return trainsdown.Count;
            }
            else
            {
                return trainsup.Count;
            }
        }

        /// <summary>
        /// 全列車情報（上下線どちらか）を取得する
        /// </summary>
        /// <param name="bIsDown">上下線情報</param>
        /// <returns>全列車情報（上下線どちらか）</returns>
        public List<TrainItem> GetTrains(bool bIsDown)
        {
            if (bIsDown)
            {
                // The internal list itself is returned, so any change the caller makes changes
                // this object's trains.
                return trainsdown;
            }
            else
            {
                return trainsup;
            }
        }

        /// <summary>
        /// 名称で一致する列車情報を求める
        /// </summary>
        /// <param name="strTrnID">検索する列車ID</param>
        /// <returns>求めた列車情報</returns>
        public TrainItem FindTrain(string strTrnID)
        {
            TrainItem trainItem = null;
            /* 探索アルゴリズム：実列車を上り方面から一つずつ確認する。
             * 一致する列車が見つかった時点で、その列車情報オブジェクトを返して処理を終了する。*/
            foreach (TrainItem item in trainsup)
            {
                // Up trains are searched first, so if the same ID exists in both directions, the
                // up train is returned; null means no match.
                if (item.ID == strTrnID)
                {
                    return item;
                }
            }
            foreach (TrainItem item in trainsdown)
            {
                if (item.ID == strTrnID)
                {
                    trainItem = item;
                    break;
                }
            }
            return trainItem;
        }

        /// <summary>
        /// 列車名の情報の最大列車ID数を求める
        /// </summary>
        /// <returns>作成する列車登録情報の初期値</returns>
        public string GetNewTrainName()
        {
            // Placeholder IDs are the localized train word followed by a number in square
            // brackets; only IDs with exactly that prefix and a closing bracket at the end are
            // counted.
            string str_trn = new MultiLanguageInterface().Get_Train(m_Culture);

            List<int> idlist = new List<int>();
            foreach (TrainItem item in trainsup)
            {
                string sttrainid = item.ID;

                if (sttrainid.StartsWith(str_trn + "[") && sttrainid.EndsWith("]"))
                {
                    // The number is the text between the first "[" and the first "]".
                    int ilst = sttrainid.IndexOf("[");
                    int ilen = sttrainid.IndexOf("]");

                    // Int32.Parse throws FormatException if the text between the brackets is not
                    // an integer.
                    idlist.Add(Int32.Parse(sttrainid.Substring(ilst + 1, ilen - ilst - 1)));
                }
            }
            foreach (TrainItem item in trainsdown)
            {
                string sttrainid = item.ID;

                if (sttrainid.StartsWith(str_trn + "[") && sttrainid.EndsWith("]"))
                {
                    int ilst = sttrainid.IndexOf("[");
                    int ilen = sttrainid.IndexOf("]");

                    idlist.Add(Int32.Parse(sttrainid.Substring(ilst + 1, ilen - ilst - 1)));
                }
            }

            // Numbers are collected from both directions, so placeholders are unique across the
            // whole diagram.
            int maxid = -1;
            foreach (int val in idlist)
            {
                if (val > maxid)
                    maxid = val;
            }

            string strNewName;
            // With no placeholder in use, numbering starts at 1. Otherwise the highest number plus
            // one is used, so existing [2] and [5] give [6]; gaps are never reused.
            if (maxid == -1)
                strNewName = (str_trn + "[1]");
            else
                strNewName = (str_trn + "[" + (maxid + 1).ToString() + "]");

            return strNewName;
        }

        /// <summary>
        /// 列車情報を追加する（MyGridView版）
        /// </summary>
        /// <param name="bIsDown">上下線の情報</param>
        /// <param name="nSelectedTrainID">選択された列車の番号</param>
        /// <returns>列車の追加が成功したか</returns>
        public bool AddTrain_MyGridView(bool bIsDown, int nSelectedTrainID)
        {
            bool retVal = false;

            // A new train starts with a placeholder ID, no name, number 0, electric passenger
            // defaults, everyday operation and no through-running flags.
            TrainItem newItem = new TrainItem(GetNewTrainName(), "", 0,
                DiagramEnums.PowerType.ElectricPower,
                DiagramEnums.TransportationType.PassengerType,
                0, DiagramEnums.OperationDateType.EverydayOperation, false, false, false, false, false, bIsDown);


            // The new train goes right after the selected one, unless the selection is the last
            // train or outside the list, in which case it is appended. For 5 trains, selection 2
            // inserts at 3 and returns true, while selection 4 appends and returns false.
            if (GetTrainCount(bIsDown) > 0 && (nSelectedTrainID >= 0 && nSelectedTrainID < GetTrainCount(bIsDown) - 1))
            {
                InsertTrain(bIsDown, (nSelectedTrainID + 1), newItem);
                retVal = true;
            }
            else
            {
                AddTrain(bIsDown, newItem);
            }

            return retVal;
        }

        /// <summary>
        /// 列車情報を追加する
        /// </summary>
        /// <param name="bIsDown">上下線情報</param>
        /// <param name="item">追加する列車情報オブジェクト</param>
        public void AddTrain(bool bIsDown, TrainItem item)
        {
            if (bIsDown)
                trainsdown.Add(item);
            else
                trainsup.Add(item);
        }

        /// <summary>
        /// 全下り列車情報を削除する
        /// </summary>
        /// <returns>列車情報が削除されたかどうか</returns>
        public bool DeleteAllDownTrains()
        {
            // Returns whether there was anything to delete, so an already empty list reports
            // false.
            if (trainsdown.Count > 0)
            {
                trainsdown.Clear();
                return true;
            }

            return false;
        }

        /// <summary>
        /// 全上り列車情報を削除する
        /// </summary>
        /// <returns>列車情報が削除されたかどうか</returns>
        public bool DeleteAllUpTrains()
        {
            if (trainsup.Count > 0)
            {
                trainsup.Clear();
                return true;
            }

            return false;
        }

        /// <summary>
        /// 列車情報を削除する
        /// </summary>
        /// <param name="bIsDown">上下線情報</param>
        /// <param name="nID">削除したい列車ID</param>
        public void RemoveTrain(bool bIsDown, int nID)
        {
            // RemoveAt throws ArgumentOutOfRangeException for an index outside the chosen list.
            if (bIsDown)
                trainsdown.RemoveAt(nID);
            else
                trainsup.RemoveAt(nID);
        }

        /// <summary>
        /// 列車情報を修正する
        /// </summary>
        /// <param name="bIsDown">上下線情報</param>
        /// <param name="trainsIDArray">選択された列車のID配列</param>
        /// <param name="dgSetting">DiagramSettingクラスの情報</param>
        /// <param name="lineInfoList">路線情報リスト</param>
        /// <returns>列車の修正の決定ボタンが押されたかどければわかる</returns>
        public bool ModifyTrain_MyGridView(bool bIsDown, int[] trainsIDArray, DiagramSetting dgSetting, List<LineInfo> lineInfoList)
        {
            // A null or empty selection shows a localized error message and reports no change.
            if (trainsIDArray == null || (trainsIDArray != null && trainsIDArray.Length == 0))
            {
                string strMsg = m_MultiLanguage.Get_NoTrainSelected(m_Culture);
                string strCaption = m_MultiLanguage.Get_Error(m_Culture);

                MessageBox.Show(strMsg, strCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            bool isModifyTrainClicked = false;
            // One train opens the full editor, seeded with the train and all current IDs; several
            // trains open a blank editor and only the four fields below are copied.
            if (trainsIDArray.Length == 1)
            {
                TrainItem train = GetTrain(bIsDown, trainsIDArray[0]);
                FormTrain form = new FormTrain(GetTrainIDs(), train, dgSetting.GetTrainTypes());
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Fields are written only after OK; cancelling leaves the train untouched.
                    train.ID = form.ID;
                    train.Name = form.TrnName;
                    train.NameNum = form.NameNum;
                    train.Type = form.Type;
                    train.PwType = form.PwType;
                    train.TrptType = form.TrptType;
                    train.OpDateType = form.OpDateType;
                    train.ToOther_Begin = form.ToOther_Begin;
                    train.ToOther_Begin_Reverse = form.ToOther_Begin_Reverse;
                    train.ToOther_End = form.ToOther_End;
                    train.ToOther_End_Reverse = form.ToOther_End_Reverse;
                    train.ToOther_Middle = form.ToOther_Middle;

                    isModifyTrainClicked = true;
                }
            }
            else
            {
                // For a multi-selection, IDs, names, name numbers and through-running flags stay
                // as they were on each train.
                FormTrain form = new FormTrain(dgSetting.GetTrainTypes());
                if (form.ShowDialog() == DialogResult.OK)
                {
                    for (int n = 0; n < trainsIDArray.Length; n++)
                    {
                        TrainItem train = GetTrain(bIsDown, trainsIDArray[n]);

                        //列車名
                        //列車名番号 等々は変更しない
                        train.Type = form.Type;
                        train.PwType = form.PwType;
                        train.TrptType = form.TrptType;
                        train.OpDateType = form.OpDateType;
                    }

                    isModifyTrainClicked = true;
                }
            }

            return isModifyTrainClicked;
        }

        /// <summary>
        /// 列車情報を修正する（ダイヤグラム画面から）
        /// </summary>
        /// <param name="selectedTrains">選択された列車の情報オブジェクトリスト</param>
        /// <param name="dgSetting">DiagramSettingクラスの情報</param>
        /// <returns>列車の修正の決定ボタンが押されたかどければわかる</returns>
        public bool ModifyTrainFromDiagram(List<TrainItem> selectedTrains, DiagramSetting dgSetting)
        {
            // Unlike ModifyTrain_MyGridView, a null list returns false without a message, while an
            // empty list shows the error.
            MultiLanguageInterface MultiLang = new MultiLanguageInterface();
            string strMsg = MultiLang.Get_NoTrainSelected(m_Culture);
            string strCaption = MultiLang.Get_Error(m_Culture);

            if (selectedTrains == null)
                return false;

            if (selectedTrains.Count == 0)
            {

                MessageBox.Show(strMsg, strCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            bool isModifyTrainClicked = false;
            if (selectedTrains.Count == 1)
            {
                // The item from the list is edited in place; no index lookup is involved.
                TrainItem train = selectedTrains[0];
                FormTrain form = new FormTrain(GetTrainIDs(), train, dgSetting.GetTrainTypes());
                if (form.ShowDialog() == DialogResult.OK)
                {
                    train.ID = form.ID;
                    train.Name = form.TrnName;
                    train.NameNum = form.NameNum;
                    train.Type = form.Type;
                    train.PwType = form.PwType;
                    train.TrptType = form.TrptType;
                    train.OpDateType = form.OpDateType;
                    train.ToOther_Begin = form.ToOther_Begin;
                    train.ToOther_Begin_Reverse = form.ToOther_Begin_Reverse;
                    train.ToOther_End = form.ToOther_End;
                    train.ToOther_End_Reverse = form.ToOther_End_Reverse;
                    train.ToOther_Middle = form.ToOther_Middle;

                    isModifyTrainClicked = true;
                }
            }
            else
            {
                FormTrain form = new FormTrain(dgSetting.GetTrainTypes());
                if (form.ShowDialog() == DialogResult.OK)
                {
                    for (int n = 0; n < selectedTrains.Count; n++)
                    {
                        TrainItem train = selectedTrains[n];

                        //列車名
                        //列車名番号 等々は変更しない
                        train.Type = form.Type;
                        train.PwType = form.PwType;
                        train.TrptType = form.TrptType;
                        train.OpDateType = form.OpDateType;

                        // The flag is set inside the loop, so it becomes true once the first
                        // selected train is updated.
                        isModifyTrainClicked = true;
                    }
                }
            }

            return isModifyTrainClicked;
        }

        /// <summary>
        /// 指定した列車情報オブジェクトの情報を削除する
        /// </summary>
        /// <param name="item">削除したい列車情報オブジェクト</param>
        public void DeleteThisTrain(TrainItem item)
        {
            // Removal compares references and uses the list chosen by the item's IsDown flag; an
            // item not in that list is left alone without any report.
            if (item.IsDown) trainsdown.Remove(item);
            else trainsup.Remove(item);
        }

        /// <summary>
        /// 列車を上/下する
        /// </summary>
        /// <param name="bIsDown">上下線情報</param>
        /// <param name="bForward">列車を下(false)か上(true)か</param>
        /// <param name="selectedTrainID">選択された列車のID</param>
        /// <returns>常にtrue</returns>
        public bool MoveTrain_MyGridView(bool bIsDown, bool bForward, int selectedTrainID)
        {
            // Forward needs a train before the selection and backward needs one after it;
            // otherwise nothing moves, and true is returned either way.
            if ((bForward && selectedTrainID >= 1) || (!bForward && (selectedTrainID >= 0 && selectedTrainID < GetTrainCount(bIsDown) - 1)))
            {
                MoveTrain(bIsDown, selectedTrainID, bForward);
            }

            return true;
        }

        /// <summary>
        /// 全列車時刻情報の入力タブウィンドウを表示する
        /// </summary>
        /// <param name="bIsDown">上下線の情報</param>
        /// <param name="lineInfoList">路線情報リスト</param>
        /// <returns>列車情報操作タブウィンドウを終了した際、決定ボタンが押されたかどうか</returns>
        public bool AllTrainModification(bool bIsDown, List<LineInfo> lineInfoList)
        {
            bool retVal = false;

            // The dialog receives this instance together with the line info; the return value only
            // reports whether it closed with OK.
            FormTrainSequence form = new FormTrainSequence(bIsDown, lineInfoList, this);
            if (form.ShowDialog() == DialogResult.OK)
            {
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// 全列車の列車番/列車副番/列車名を設定する（指定した駅を通過する順番に）
        /// </summary>
        /// <param name="bIsDown">上下線の情報</param>
        /// <param name="stnNames">選択された駅名リスト</param>
        /// <param name="stnsDic">駅の集合Dictionary</param>
        /// <param name="lnInfoList">路線情報リスト</param>
        public bool AllTrainSequenceOnStation(bool bIsDown, List<string> stnNames, Dictionary<string, StationItem> stnsDic, List<LineInfo> lnInfoList)
        {
            bool retVal = false;

            // The dialog receives this instance, the station names and dictionary, and the line
            // info; true means it closed with OK.
            FormTrainSequenceOnStation form = new FormTrainSequenceOnStation(bIsDown, stnNames, stnsDic, this, lnInfoList);
            if (form.ShowDialog() == DialogResult.OK)
            {
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// 他路線接続設定をする（リスト型）
        /// </summary>
        /// <param name="bIsDown">上下線の情報</param>
        /// <param name="selectedTrainIDArray">選択された列車のIDの配列</param>
        /// <returns>タブウィンドウを表示したあと、終了がどのボタンで終了したか</returns>
        public bool ToOtherLineSetting_MyGridView(bool bIsDown, int[] selectedTrainIDArray)
        {
            // A null selection returns false without opening the dialog.
            if (selectedTrainIDArray == null) return false;

            // The dialog is prefilled from the first selected train; on OK the same five
            // through-running flags are written to every selected train.
            TrainItem train = GetTrain(bIsDown, selectedTrainIDArray[0]);
            if (train == null) return false;

            Form_ToOtherLine form = new Form_ToOtherLine(train.ToOther_Begin, train.ToOther_Begin_Reverse,
                                                        train.ToOther_End, train.ToOther_End_Reverse,
                                                        train.ToOther_Middle);
            if (form.ShowDialog() == DialogResult.OK)
            {
                foreach (int n in selectedTrainIDArray)
                {
                    train = GetTrain(bIsDown, n);
                    train.ToOther_Begin = form.ToOther_Begin;
                    train.ToOther_Begin_Reverse = form.ToOther_Begin_Reverse;
                    train.ToOther_End = form.ToOther_End;
                    train.ToOther_End_Reverse = form.ToOther_End_Reverse;
                    train.ToOther_Middle = form.ToOther_Middle;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// ID（番号＋アルファベット）以外の情報を自動で修正する（リスト型）
        /// </summary>
        /// <param name="bIsDown">上下線の情報</param>
        /// <param name="selectedTrainIDArray">選択された列車のIDの配列</param>
        /// <returns>処理を実行したかどうか</returns>
        public bool AutoTrainID_MyGridView(bool bIsDown, int[] selectedTrainIDArray)
        {
            FormAutoTrainID form = new FormAutoTrainID();

            if (form.ShowDialog() == DialogResult.OK)
            {
                // The dialog supplies the start number, the letter, and the optional name with its
                // start number, which drive the renumbering.
                int nTrainID_Number = form.nTrainID_Number;
                string strTrainID_Alphabet = form.strTrainID_Alphabet;
                string strTrainName = form.strTrainName;
                int nTrainName_Num = form.nTrainName_Num;

                ModifyTrainIDsAutomatically_MyGridView(bIsDown, selectedTrainIDArray, nTrainID_Number, strTrainID_Alphabet, strTrainName, nTrainName_Num);

                // True means only that the dialog was confirmed; with fewer than two selected
                // trains, nothing is renumbered.
                return true;
            }
            return false;
        }

        /// <summary>
        /// パターンダイヤを作成する（Grid版）
        /// </summary>
        /// <param name="bIsDown">上下線の情報</param>
        /// <param name="selectedTrainIndexArray">選択された列車</param>
        /// <param name="lineInfoList">路線情報リスト</param>
        /// <param name="nAddedTrainCount">追加された列車数</param>
        public bool CreatePatternDiagram_MyGridView(bool bIsDown, int[] selectedTrainIndexArray, List<LineInfo> lineInfoList, ref int nAddedTrainCount)
        {
            // A null selection returns false before the dialog opens.
            if (selectedTrainIndexArray == null) return false;

            FormPatternDiagram form = new FormPatternDiagram();
            if (form.ShowDialog() == DialogResult.OK)
            {
                string[] selectedTrnIDArray = null;
                // The original IDs of the selection seed the taken-ID array, so the first copy of
                // 101A skips 103A when that train is also selected.
                for (int n = 0; n < selectedTrainIndexArray.Length; n++)
                {
                    TrainItem train = GetTrain(bIsDown, selectedTrainIndexArray[n]);

                    if (selectedTrnIDArray == null)
                    {
                        selectedTrnIDArray = new string[1];
                        selectedTrnIDArray[0] = train.ID;
                    }
                    else
                    {
                        Array.Resize(ref selectedTrnIDArray, selectedTrnIDArray.Length + 1);

                        selectedTrnIDArray[selectedTrnIDArray.Length - 1] = train.ID;
                    }
                }

                // Repetitions start at 1, so repetition n shifts times by n steps and IDs keep
                // climbing from one repetition to the next.
                for (int n = 1; n <= form.Repetition; n++)
                {
                    // The same ID array is passed to every repetition, so IDs created in earlier
                    // passes are still counted as taken.
                    CreatePatternDiagram_MyGridView(bIsDown, selectedTrainIndexArray, ref selectedTrnIDArray,
                        form.Minute, form.Second, n, lineInfoList);
                }

                // Each selected train is copied once per repetition: 3 trains with 4 repetitions
                // add 12.
                nAddedTrainCount = (selectedTrainIndexArray.Length * form.Repetition);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 指定した列車IDリストを引数にして、上り/下り列車の順序を並び替える
        /// </summary>
        /// <param name="bIsDown">上り/下りデータリストか</param>
        /// <param name="trnsIDList">列車IDのリスト</param>
        public void ChangeTrainSequenceWithThisTrainIDList(bool bIsDown, List<int> trnsIDList)
        {
            // An empty list leaves the order unchanged.
            if (trnsIDList.Count == 0) return;

            List<TrainItem> newSequence = new List<TrainItem>();
            int nListIndex = 0;

            // Positions named in trnsIDList are refilled in ascending order with the trains at the
            // listed positions, taken in list order; all other positions keep their train. For 5
            // trains and list [3, 1], position 1 gets the train from 3 and position 3 the train
            // from 1.
            for (int n = 0; n < GetTrainCount(bIsDown); n++)
            {
                if (trnsIDList.Contains(n))
                {
                    newSequence.Add(GetTrain(bIsDown, trnsIDList[nListIndex]));
                    nListIndex++;
                }
                else
                {
                    newSequence.Add(GetTrain(bIsDown, n));
                }
            }

            // The new order is built completely before the live list is cleared, because the
            // lookups above read from that list.
            if (bIsDown)
            {
                trainsdown.Clear();
                for (int n = 0; n < newSequence.Count; n++)
                {
                    trainsdown.Add(newSequence[n]);
                }
            }
            else
            {
                trainsup.Clear();
                for (int n = 0; n < newSequence.Count; n++)
                {
                    trainsup.Add(newSequence[n]);
                }
            }
        }
    }
}
