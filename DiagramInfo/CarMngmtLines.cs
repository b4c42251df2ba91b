/*
 * Defines the five car-line direction kinds and a list of car lines for one direction. Each
 * element stores two integer ends and a selected flag. CarMngmtLines keeps elements in insertion
 * order. It adds by pair, deletes the first exactly matching pair, looks elements up by list
 * position and answers selection queries. AddNewCarMngmtLine fills the "index" properties with
 * train IDs, while GetThisCarMngmtLineElement takes a position in the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DiagramInfo
{
    /// <summary>
    /// 車線種類（以下の５種類)
    /// </summary>
    public class CarMngmtTypeEnum
    {
        /// <summary>
        /// None is 0 and the rest number on in declaration order: UpToDown 1, DownToUp 2,
        /// DownToDown 3, UpToUp 4.
        /// </summary>
        public enum CarMngmtType
        {
            None_CarMngmtType = 0,
            UpToDown_CarMngmtType,
            DownToUp_CarMngmtType,  
            DownToDown_CarMngmtType,
            UpToUp_CarMngmtType     
        };       
    }

    /// <summary>
    /// 車線列一つ分（片側一方向のみ）の情報
    /// </summary>
    public class CarMngmtLineElement
    {
        /// <summary>
        /// 車線の両端のインデックス
        /// </summary>
        private int m_nStartTrainIndex;
        /// <summary>
        /// The empty constructor sets nothing, so a new element has both ends 0 and is not selected
        /// until assigned.
        /// </summary>
        private int m_nEndTrainIndex;

        /// <summary>
        /// 選択状態は共通
        /// </summary>
        private bool m_bSelected;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CarMngmtLineElement()
        {
        }

        /// <summary>
        /// StartTrainIDのゲッタ
        /// </summary>
        public int StartTrainIndex
        {
            get
            {
                return m_nStartTrainIndex;
            }
            set
            {
                m_nStartTrainIndex = value;
            }
        }

        /// <summary>
        /// EndTrainIDのゲッタ
        /// </summary>
        public int EndTrainIndex
        {
            get
            {
                return m_nEndTrainIndex;
            }
            set
            {
                m_nEndTrainIndex = value;
            }
        }

        /// <summary>
        /// Selectedのゲッタ
        /// </summary>
        public bool Selected
        {
            get
            {
                return m_bSelected;
            }
            set
            {
                m_bSelected = value;
            }
        }
    }

    /// <summary>
    /// 車線列のリスト（片側一方向のみ）の情報
    /// </summary>
    public class CarMngmtLines
    {
        /// <summary>
        /// 車線１列ごとの情報（片側一方向のみ)
        /// </summary>
        private List<CarMngmtLineElement> m_CarMngmtLineElementList;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CarMngmtLines()
        {
            m_CarMngmtLineElementList = new List<CarMngmtLineElement>();
        }

        /// <summary>
        /// クリア
        /// </summary>
        public void Clear()
        {
            m_CarMngmtLineElementList.Clear();
        }

        /// <summary>
        /// 新しく車線列を作成
        /// ここでは列車ＩＤそのままを引数にしていることに注意
        /// </summary>
        /// <param name="nLeftTrainID"></param>
        /// <param name="nRightTrainID"></param>
        public void AddNewCarMngmtLine(int nLeftTrainID, int nRightTrainID)
        {
            CarMngmtLineElement elem = new CarMngmtLineElement();
            // The ends hold the train IDs exactly as passed. No duplicate check is made, so the
            // same pair can be added more than once.
            elem.StartTrainIndex = nLeftTrainID;
            elem.EndTrainIndex = nRightTrainID;
            m_CarMngmtLineElementList.Add(elem);
        }

        /// <summary>
        /// 指定された車線列を削除する
        /// ここでは列車ＩＤそのままを引数にしていることに注意
        /// </summary>
        /// <param name="nLeftTrainID"></param>
        /// <param name="nRightTrainID"></param>
        /// <returns></returns>
        public bool DeleteThisCarMngmtLine(int nLeftTrainID, int nRightTrainID)
        {
            try
            {
                bool bRet = false;
                // The match is ordered and exact: a line added as (3, 5) is not found by (5, 3).
                // Only the first match is removed, so each call removes one duplicate.
                for (int i = 0; i < m_CarMngmtLineElementList.Count; i++)
                {
                    CarMngmtLineElement carMngmtLineElement = m_CarMngmtLineElementList[i];
                    if (carMngmtLineElement.StartTrainIndex == nLeftTrainID && carMngmtLineElement.EndTrainIndex == nRightTrainID)
                    {
                        m_CarMngmtLineElementList.RemoveAt(i);
                        bRet = true;
                        break;
                    }
                }
                return bRet;
            }
            catch (Exception e)
            {
                // Any exception is shown to the user and reported as false, the same result as
                // "not found".
                MessageBox.Show("CarMngmtLines::DeleteThisCarMngmtLineで例外発生 " + e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// 車線列数を返す
        /// </summary>
        public int Count()
        {
            return m_CarMngmtLineElementList.Count;
        }

        /// <summary>
        /// 指定された車線列の情報を返す
        /// これも車線列のＩＤそのままなので注意
        /// </summary>
        /// <param name="nID"></param>
        /// <returns></returns>
        public CarMngmtLineElement GetThisCarMngmtLineElement(int nID)
        {
            // nID is a position in the list, not a train ID; with three lines, 0 to 2 are valid
            // and 3 or -1 give null.
            if (nID >= 0 && nID < m_CarMngmtLineElementList.Count)
            {
                return m_CarMngmtLineElementList[nID];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 車線列で選択状態にされているもののうち、最初に見つけたもの
        /// を返す。
        /// </summary>
        /// <returns></returns>
        public CarMngmtLineElement FindSelectedCarMngmtLineElement()
        {
            CarMngmtLineElement SelectedCarMngmtLine = null;
            // The scan runs in insertion order, so the earliest selected line wins; null if none
            // is selected.
            for (int i = 0; i < m_CarMngmtLineElementList.Count; i++)
            {
                CarMngmtLineElement carMngmtLineElement = m_CarMngmtLineElementList[i];
                if (carMngmtLineElement.Selected == true)
                {
                    SelectedCarMngmtLine = carMngmtLineElement;
                    break;
                }
            }
            return SelectedCarMngmtLine;
        }

        /// <summary>
        /// 選択状態にされている数をカウントする
        /// </summary>
        /// <returns></returns>
        public int SelectedElementCount()
        {
            // Every selected line is counted, so a caller can tell one selection from several
            // before using FindSelectedCarMngmtLineElement.
            int nSelectedCount = 0;
            for (int i = 0; i < m_CarMngmtLineElementList.Count; i++)
            {
                CarMngmtLineElement carMngmtLineElement = m_CarMngmtLineElementList[i];
                if (carMngmtLineElement.Selected == true)
                {
                    nSelectedCount++;
                }
            }
            return nSelectedCount;
        }

    }




}
