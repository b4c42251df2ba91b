/*
 * Holds one train: its type index, ID, name and name number, plus one LoadedTimeTableElement per
 * station, built in station order from a comma-separated row by ApplyParameters. The list is
 * stored in down-direction order. GetThisTimeTableElement reverses the index for the up direction,
 * and OnThisStation and DoRunAmongTheseStations use it to ask whether the train stops at or passes
 * given stations. Until ApplyParameters has filled the list, every query finds no element and
 * returns false or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DiagramInfo;
using System.Windows.Forms;

namespace OuDiaInterface
{
    class LoadedTrainElement
    {
        /// <summary>
        /// -1 marks the type index and name number as not yet applied.
        /// </summary>
        public LoadedTrainElement()
        {
            m_nTrainTypeIndex = -1;
            m_strTrainID = "";
            m_strTrainName = "";
            m_nTrainNameNum = -1;
            m_LoadedTimeTableElementList = new List<LoadedTimeTableElement>();
        }

        public int TrainTypeIndex
        {
            get { return m_nTrainTypeIndex; }
        }
        public string TrainID
        {
            get { return m_strTrainID; }
        }
        public string TrainName
        {
            get { return m_strTrainName; }
        }
        public int TrainNameNum
        {
            get { return m_nTrainNameNum; }
        }

        /// <summary>
        /// The list gains exactly nStationNameCount elements. Extra CSV fields are ignored, and
        /// missing ones become default elements with no stop type: 3 fields and a count of 5 give 3
        /// parsed and 2 default entries. Returns false at the first field with more than two ';'
        /// parts; elements added before that point stay in the list.
        /// </summary>
        public bool ApplyParameters(int nTrainType, string strTrainID, string strTrainName, int nTrainNameNum, string strTimeCSV, int nStationNameCount)
        {
            try
            {
                m_nTrainTypeIndex = nTrainType;
                m_strTrainID = strTrainID;
                m_strTrainName = strTrainName;
                m_nTrainNameNum = nTrainNameNum;
                string[] TimeCSVNames = strTimeCSV.Split(',');
                for (int i = 0; i < nStationNameCount; i++)
                {
                    LoadedTimeTableElement loadedTimeTableElement = new LoadedTimeTableElement();
                    if (i < TimeCSVNames.Length)
                    {
                        if (!loadedTimeTableElement.ApplyCSVValue(TimeCSVNames[i]))
                        {
                            return false;
                        }
                    }
                    m_LoadedTimeTableElementList.Add(loadedTimeTableElement);
                }
                return true;
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Exception Occured at LoadedTrainElement.ApplyParameters : " + exc.Message,
                                                        "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// When bIsDown is true the index counts from the start of the list, otherwise from the
        /// end: with 5 stations, up index 0 maps to element 4. Any index outside the list,
        /// including a negative one, gives null instead of throwing.
        /// </summary>
        public LoadedTimeTableElement GetThisTimeTableElement(bool bIsDown, int nIndex)
        {
            if (nIndex >= 0 && nIndex < m_LoadedTimeTableElementList.Count)
            {
                if (bIsDown)
                {
                    return m_LoadedTimeTableElementList[nIndex];
                }
                else
                {
                    return m_LoadedTimeTableElementList[m_LoadedTimeTableElementList.Count - nIndex - 1];
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// True only when all three stations are found and each is a NormalStop or a Passage. A
        /// None or OnOtherLine entry at any of them gives false. The three indexes are not checked
        /// for order or for being distinct.
        /// </summary>
        public bool DoRunAmongTheseStations(bool bIsDown, int nIndex0, int nIndex1, int nIndex2)
        {
            try
            {
                LoadedTimeTableElement loadedTimeTableE0 = GetThisTimeTableElement(bIsDown, nIndex0);
                LoadedTimeTableElement loadedTimeTableE1 = GetThisTimeTableElement(bIsDown, nIndex1);
                LoadedTimeTableElement loadedTimeTableE2 = GetThisTimeTableElement(bIsDown, nIndex2);

                if (loadedTimeTableE0 == null || loadedTimeTableE1 == null || loadedTimeTableE2 == null)
                {
                    return false;
                }

                bool b0IsComitted = (loadedTimeTableE0.StpTyp == StopType_TimeTableElement.NormalStop || loadedTimeTableE0.StpTyp == StopType_TimeTableElement.Passage);
                bool b1IsComitted = (loadedTimeTableE1.StpTyp == StopType_TimeTableElement.NormalStop || loadedTimeTableE1.StpTyp == StopType_TimeTableElement.Passage);
                bool b2IsComitted = (loadedTimeTableE2.StpTyp == StopType_TimeTableElement.NormalStop || loadedTimeTableE2.StpTyp == StopType_TimeTableElement.Passage);

                return (b0IsComitted && b1IsComitted && b2IsComitted);
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Exception Occured at LoadedTrainElement.DoRunAmongTheseStations : " + exc.Message,
                                                        "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Applies the same NormalStop-or-Passage test to a single station; an out-of-range index
        /// gives false.
        /// </summary>
        public bool OnThisStation(bool bIsDown, int nStationIndex)
        {
            LoadedTimeTableElement loadedTimeTableE = GetThisTimeTableElement(bIsDown, nStationIndex);
            if (loadedTimeTableE == null)
            {
                return false;
            }
            if (loadedTimeTableE.StpTyp == StopType_TimeTableElement.NormalStop || loadedTimeTableE.StpTyp == StopType_TimeTableElement.Passage)
            {
                return true;
            }
            return false;
        }


        private int m_nTrainTypeIndex;
        private string m_strTrainID;
        private string m_strTrainName;
        private int m_nTrainNameNum;
        /// <summary>
        /// One element per station in down order. ApplyParameters appends to this list without
        /// clearing it first.
        /// </summary>
        private List<LoadedTimeTableElement> m_LoadedTimeTableElementList;

    }
}
