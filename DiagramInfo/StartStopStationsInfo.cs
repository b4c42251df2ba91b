/*
 * Holds a train's start and end station names, a middle start and end pair, a midnight flag, and
 * two maps from line ID to a station name (the 'to' map and the 'from' map). The maps are filled
 * through the Add methods and read back by ID or by name. IsOnThisLine and IsOnThisStation combine
 * the maps with LineInfo station lists to decide whether the train touches a line or reaches a
 * named station. ClearAllInfo resets every field so one instance can be reused.
 */
using System;
using System.Collections.Generic;

namespace DiagramInfo
{
    public class StartStopStationsInfo
    {
        private String strStartStnName;
        private String strEndStnName;
        /// <summary>
        /// The middle names are not set by the constructor, so they stay null until assigned or
        /// until ClearAllInfo sets them to "".
        /// </summary>
        private String strMiddleStartStnName;
        private String strMiddleEndStnName;
        /// <summary>
        /// Keys are unique, so a second Add for the same line ID throws ArgumentException. The same
        /// name may still be stored under several IDs.
        /// </summary>
        private Dictionary<int, String> toOtherStnNameDic;
        private Dictionary<int, String> fromOtherStnNameDic;
        private bool bIsMidnightTrain;

        public StartStopStationsInfo()
        {
            strStartStnName = "";
            strEndStnName = "";
            toOtherStnNameDic = new Dictionary<int, String>();
            fromOtherStnNameDic = new Dictionary<int, String>();
            bIsMidnightTrain = false;
        }

        #region プロパティ Property
        public String StartStnName
        {
            set { strStartStnName = value; }
            get { return strStartStnName; }
        }

        public String EndStnName
        {
            set { strEndStnName = value; }
            get { return strEndStnName; }
        }

        public String MiddleStartStnName
        {
            set { strMiddleStartStnName = value; }
            get { return strMiddleStartStnName; }
        }

        public String MiddleEndStnName
        {
            set { strMiddleEndStnName = value; }
            get { return strMiddleEndStnName; }
        }

        public bool IsMidnightTrain
        {
            set { bIsMidnightTrain = value; }
            get { return bIsMidnightTrain; }
        }
        #endregion

        /// <summary>
        /// Returns to the constructor's state, except that the middle names become "" rather than
        /// null.
        /// </summary>
        public void ClearAllInfo()
        {
            strStartStnName = "";
            strEndStnName = "";
            strMiddleStartStnName = "";
            strMiddleEndStnName = "";
            toOtherStnNameDic.Clear();
            fromOtherStnNameDic.Clear();
            bIsMidnightTrain = false;
        }

        public void AddToOtherStationName(int nLineID, String strName)
        {
            toOtherStnNameDic.Add(nLineID, strName);
        }

        public void AddFromOtherStationName(int nLineID, String strName)
        {
            fromOtherStnNameDic.Add(nLineID, strName);
        }

        /// <summary>
        /// Returns "" for an unknown ID, so callers cannot tell a missing entry from one stored as
        /// "".
        /// </summary>
        public String GetToOtherStationName(int nLineID)
        {
            if (toOtherStnNameDic.ContainsKey(nLineID))
            { return toOtherStnNameDic[nLineID]; }
            return "";
        }

        public bool ContainsThisFromOtherStation(String strName)
        {
            return fromOtherStnNameDic.ContainsValue(strName);
        }

        public bool ContainsThisToOtherStation(String strName)
        {
            return toOtherStnNameDic.ContainsValue(strName);
        }

        /// <summary>
        /// Scans the keys linearly and returns the first one whose name matches, or -1 if none
        /// does. If a name is stored under several IDs, which one comes back follows Dictionary
        /// enumeration order.
        /// </summary>
        public int GetLineIDForThisFromOtherStation(String strName)
        {
            int index = -1;
            foreach (int val in fromOtherStnNameDic.Keys)
            {
                if (fromOtherStnNameDic[val] == strName)
                {
                    index = val;
                    break;
                }
            }
            return index;
        }

        public int GetLineIDForThisToOtherStation(String strName)
        {
            int index = -1;
            foreach (int val in toOtherStnNameDic.Keys)
            {
                if (toOtherStnNameDic[val] == strName)
                {
                    index = val;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// If either map holds the ID, that decides the result and lnInfo is never read. Otherwise
        /// the train is on the line when its start or end name appears anywhere in that line's
        /// station list.
        /// </summary>
        public bool IsOnThisLine(int nLineID, LineInfo lnInfo)
        {
            bool bIsOnThisLine = false;
            if (toOtherStnNameDic.ContainsKey(nLineID))
            {
                bIsOnThisLine = true;
            }
            else if (fromOtherStnNameDic.ContainsKey(nLineID))
            {
                bIsOnThisLine = true;
            }
            else
            {
                List<string> strList = lnInfo.GetStationInfo().GetStationNames();
                if (strList.Contains(strStartStnName) || strList.Contains(strEndStnName))
                {
                    bIsOnThisLine = true;
                }
            }

            return bIsOnThisLine;
        }

        /// <summary>
        /// Picks the first line in lnInfoList that lists strName, or returns false if none does. It
        /// then walks that line's stations in order, switching an inside flag on and off, and
        /// returns true once strName is met while inside.
        /// </summary>
        public bool IsOnThisStation(bool bIsDown, String strName, List<LineInfo> lnInfoList)
        {
            int nLnCnt = -1;
            for (int j = 0; j < lnInfoList.Count; j++)
            {
                if (lnInfoList[j].GetStationInfo().GetStationNames().Contains(strName))
                {
                    nLnCnt = j;
                    break;
                }
            }
            if (nLnCnt == -1)
            {
                return false;
            }

            bool bIsIn = false;
            bool bIsDup = false;
            List<String> ststrnamelist = lnInfoList[nLnCnt].GetStationInfo().GetStationNames();
            // On the first line, the walk enters at the start station or at any station in the
            // 'from' map, and it exits at any station in the 'to' map.
            if (nLnCnt == 0)
            {
                // For example, take stations A, B, C, D with start B, end D and empty maps. For C,
                // B sets the flag and C returns true. For A, nothing is inside yet, so the walk
                // reaches D and returns false.
                for (int j = 0; j < ststrnamelist.Count; j++)
                {
                    if (ststrnamelist[j] == this.strStartStnName)
                    {
                        bIsIn = true;
                    }
                    // The end station stops the walk whether or not the flag is set. It gives true
                    // only when strName is the end itself, so the end counts even if the walk
                    // never entered.
                    if (ststrnamelist[j] == this.strEndStnName)
                    {
                        if (strEndStnName == strName)
                            bIsDup = true;
                        break;
                    }
                    if (bIsIn == false)
                    {
                        if (this.ContainsThisFromOtherStation(ststrnamelist[j]))
                        {
                            bIsIn = true;
                        }
                    }
                    if (bIsIn)
                    {
                        if (ststrnamelist[j] == strName)
                        {
                            bIsDup = true;
                            break;
                        }
                        else if (this.ContainsThisToOtherStation(ststrnamelist[j]))
                        {
                            bIsIn = false;
                        }
                    }
                }
            }
            else
            {
                // On any later line the maps swap roles: a 'to' station enters and a 'from'
                // station exits.
                for (int j = 0; j < ststrnamelist.Count; j++)
                {
                    if (ststrnamelist[j] == this.strStartStnName)
                    {
                        bIsIn = true;
                    }
                    if (ststrnamelist[j] == this.strEndStnName)
                    {
                        if (strEndStnName == strName)
                            bIsDup = true;
                        break;
                    }
                    if (bIsIn == false)
                    {
                        if (this.ContainsThisToOtherStation(ststrnamelist[j]))
                        {
                            bIsIn = true;
                        }
                    }
                    // This check ignores the current station, so once the start name is in the
                    // 'to' map the flag is set again on every step, even right after an exit.
                    if (bIsIn == false)
                    {
                        if (this.ContainsThisToOtherStation(this.strStartStnName))
                        {
                            bIsIn = true;
                        }
                    }
                    if (bIsIn)
                    {
                        if (ststrnamelist[j] == strName)
                        {
                            bIsDup = true;
                            break;
                        }
                        else if (this.ContainsThisFromOtherStation(ststrnamelist[j]))
                        {
                            bIsIn = false;
                        }
                    }
                }
            }

            return bIsDup;
        }
    }
}
