/*
 * Collects loaded trains into two lists, one for down trains and one for up trains, and a bool
 * flag picks the list in every method. AddNewTrain builds a LoadedTrainElement, lets it take the
 * raw parameters, and stores it only when ApplyParameters returns true. Later code reads trains
 * back by direction and index, or asks whether any train in either direction satisfies
 * DoRunAmongTheseStations for three station indices. Both lists are created in the constructor and
 * ClearAll only empties them, so neither list is ever null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DiagramInfo;
using System.Windows.Forms;

namespace OuDiaInterface
{
    class LoadedTrainInfo
    {
        public LoadedTrainInfo()
        {
            m_DownTrains = new List<LoadedTrainElement>();
            m_UpTrains = new List<LoadedTrainElement>();
        }

        public void ClearAll()
        {
            m_DownTrains.Clear();
            m_UpTrains.Clear();
        }

        /// <summary>
        /// A false result from ApplyParameters returns false and leaves both lists unchanged.
        /// Otherwise the element goes to the down list when bIsDown is true and to the up list when
        /// it is false. Any exception is shown in a message box and then rethrown.
        /// </summary>
        public bool AddNewTrain(bool bIsDown, int nTrainType, string strTrainID, string strTrainName, int nTrainNameNum, string strTimeCSV, int nStationNameCount)
        {
            try
            {
                LoadedTrainElement loadedTrainElement = new LoadedTrainElement();
                if (!loadedTrainElement.ApplyParameters(nTrainType, strTrainID, strTrainName, nTrainNameNum, strTimeCSV, nStationNameCount))
                {
                    return false;
                }
                if (bIsDown)
                {
                    m_DownTrains.Add(loadedTrainElement);
                }
                else
                {
                    m_UpTrains.Add(loadedTrainElement);
                }
                return true;
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Exception Occured at LoadedTrainInfo.AddNewTrain : " + exc.Message,
                                                        "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                throw;
            }

        }

        /// <summary>
        /// Checks down trains first, passing true as the direction flag, then up trains, passing
        /// false. It stops at the first match. With both lists empty it returns false without
        /// calling any element.
        /// </summary>
        public bool DoExistTrainAmongTheseStations(int nIndex0, int nIndex1, int nIndex2)
        {
            try
            {
                for (int i = 0; i < m_DownTrains.Count; i++)
                {
                    if (m_DownTrains[i].DoRunAmongTheseStations(true, nIndex0, nIndex1, nIndex2))
                    {
                        return true;
                    }
                }
                for (int i = 0; i < m_UpTrains.Count; i++)
                {
                    if (m_UpTrains[i].DoRunAmongTheseStations(false, nIndex0, nIndex1, nIndex2))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Exception Occured at LoadedTrainInfo.DoExistTrainAmongTheseStations : " + exc.Message,
                                                        "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Returns the count of the list picked by bIsDown; this is the valid index range for
        /// GetThisTrainElement.
        /// </summary>
        public int GetTrainCount(bool bIsDown)
        {
            if (bIsDown)
            {
                return m_DownTrains.Count;
            }
            else
            {
                return m_UpTrains.Count;
            }
        }

        public LoadedTrainElement GetThisTrainElement(bool bIsDown, int nIndex)
        {
            // An out-of-range index returns null rather than throwing; for example, with three
            // down trains, index 3 returns null, so callers must check the result.
            if (bIsDown)
            {
                if (nIndex >= 0 && nIndex < m_DownTrains.Count)
                {
                    return m_DownTrains[nIndex];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                if (nIndex >= 0 && nIndex < m_UpTrains.Count)
                {
                    return m_UpTrains[nIndex];
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// Trains are kept in the order they were added, and that order is the order of the
        /// indices.
        /// </summary>
        private List<LoadedTrainElement> m_DownTrains;
        private List<LoadedTrainElement> m_UpTrains;

    }
}
