/*
 * Keeps a line's stations as an ordered list of names plus a dictionary from name to StationItem,
 * and the two must stay in step: each listed name appears once and is a key of the dictionary. The
 * list gives the order used by GetXml, GetStation, GetDistance and Sort, while the dictionary
 * gives lookup by name. GetStationNames and GetStations hand out the live collections, which
 * MergeTrains reads directly.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace DiagramInfo
{
    public class StationInfo
    {
        private List<string> stationnames;
        private Dictionary<string, StationItem> stations;

        public StationInfo()
        {
            stationnames = new List<string>();
            stations = new Dictionary<string, StationItem>();
        }

        #region 保存と読込 Save and Load
        public XmlElement GetXml(XmlDocument doc)
        {
            XmlElement staele = doc.CreateElement("StationItems");
            for (int i = 0; i < stationnames.Count; i++)
            {
                StationItem sitem = stations[stationnames[i]];
                staele.AppendChild(sitem.GetXml(doc));
            }
            return staele;
        }

        /// <summary>
        /// Rebuilds both collections from every child node in document order; a repeated station
        /// name makes Dictionary.Add throw ArgumentException after the name is already in the list.
        /// </summary>
        public void SetXml(XmlElement node, float fVersion)
        {
            stationnames.Clear();
            stations.Clear();
            for (XmlNode nd = node.FirstChild; nd != null; nd = nd.NextSibling)
            {
                StationItem sitem = new StationItem();
                sitem.SetXml((XmlElement)nd, fVersion);
                stationnames.Add(sitem.Name);
                stations.Add(sitem.Name, sitem);
            }
        }
        #endregion

        /// <summary>
        /// Each StationItem is copied into a new object, so this instance shares no items with the
        /// source.
        /// </summary>
        public void CopyAllItems(StationInfo info)
        {
            stationnames.Clear();
            stations.Clear();
            for (int i = 0; i < info.GetStationCount(); i++)
            {
                stationnames.Add(info.GetStation(i).Name);
                StationItem sitem = new StationItem();
                sitem.CopyAllItems(info.GetStation(i));
                stations.Add(info.GetStation(i).Name, sitem);
            }
        }

        #region 便利な関数 Useful Functions
        /// <summary>
        /// A name already present is ignored without notice, which keeps names unique.
        /// </summary>
        public void AddStation(StationItem item)
        {
            if (stationnames.Contains(item.Name) == false && stations.ContainsKey(item.Name) == false)
            {
                stationnames.Add(item.Name);
                stations.Add(item.Name, item);
            }
        }

        public void InsertStation(int nID, StationItem item)
        {
            if (stationnames.Contains(item.Name) == false && stations.ContainsKey(item.Name) == false)
            {
                // An index outside 0..Count makes List.Insert throw before the dictionary changes,
                // so the two collections stay matched.
                stationnames.Insert(nID, item.Name);
                stations.Add(item.Name, item);
            }
        }

        /// <summary>
        /// An index outside 0..Count-1 is ignored.
        /// </summary>
        public void DeleteStation(int nID)
{
            if (nID < 0 || nID >= stationnames.Count)
            {
                return;
            }
            string delstnstr = stationnames[nID];
            stations.Remove(delstnstr);
            stationnames.RemoveAt(nID);
        }

        public void Clear()
        {
            stationnames.Clear();
            stations.Clear();
        }

        public int GetStationCount()
        {
            return stationnames.Count;
        }

        /// <summary>
        /// nID must be a valid list index, or the list indexer throws ArgumentOutOfRangeException;
        /// null comes back only when a listed name has no dictionary entry.
        /// </summary>
        public StationItem GetStation(int nID)
        {
            if (stations.ContainsKey(stationnames[nID]))
            { return stations[stationnames[nID]]; }
            return null;
        }

        public StationItem GetStationFromName(string strName)
        {
            StationItem item;
            if (stations.ContainsKey(strName))
            { item = stations[strName]; }
            else
            { item = null; }
            return item;
        }

        public List<string> GetStationNames()
        {
            return stationnames;
        }

        public Dictionary<string, StationItem> GetStations()
        {
            return stations;
        }

        public float GetDistance(int nID)
        {
            return stations[stationnames[nID]].Distance;
        }

        /// <summary>
        /// Builds a new StationItem from the arguments, so nothing of the old item carries over;
        /// the name at nStnID changes in place and keeps its position.
        /// </summary>
        public void ModifyStationName(int nStnID, string stnoldname, string stnnewname, float dis, bool arr, bool dpt
            , DiagramEnums.LineType lntyp, DiagramEnums.StationType stntyp, float stnLineDistance, string strLinkedDrawingPath)
        {
            StationItem item = new StationItem(stnnewname, dis, arr, dpt, lntyp, stntyp, stnLineDistance, strLinkedDrawingPath);
            stationnames[nStnID] = stnnewname;
            stations.Remove(stnoldname);
            if (stations.ContainsKey(stnnewname) == false)
            {
                stations.Add(stnnewname, item);
            }
            else
            {
                stations[stnnewname] = item;
            }
        }

        /// <summary>
        /// Reorders only the name list by ascending Distance using pairwise swaps; the dictionary
        /// is untouched. Example with distances 5, 2, 8: the first pass swaps positions 0 and 1 to
        /// give 2, 5, 8, and no later comparison swaps.
        /// </summary>
        public void Sort()
        {
            for (int i = 0; i < stations.Count - 1; i++)
            {
                for (int j = i + 1; j < stations.Count; j++)
                {
                    // Read inside the inner loop because position i may have received a new name
                    // from an earlier swap.
                    float disprev = GetStation(i).Distance;
                    if (GetStation(j).Distance < disprev)
                    {
                        string sttemp = stationnames[i];
                        stationnames[i] = stationnames[j];
                        stationnames[j] = sttemp;
                    }
                }
            }
        }
        #endregion
    }
}
