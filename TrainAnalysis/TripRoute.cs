using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DiagramInfo;
using FunctionLib;

namespace TrainAnalysis
{
    //Class for one item of TripRoute - a route on one line that consists of TripRoute from StartStation to EndStation
    public class TripRouteItem
    {
        /// <summary>
        /// True means the leg walks its line's station list from lower to higher index (see
        /// GetIsDown and CalculateRouteStationNames).
        /// </summary>
        private bool bIsDown;
        private int nLineID;
        private string strStartStnName;
        private string strEndStnName;

        /// <summary>
        /// A new leg defaults to direction down, line ID -1 and empty names until a builder method
        /// fills it in.
        /// </summary>
        public TripRouteItem()
        {
            bIsDown = true;
            nLineID = -1;
            strStartStnName = "";
            strEndStnName = "";
        }

        public Boolean IsDown
        {
            get { return bIsDown; }
            set { bIsDown = value; }
        }

        public int LineID
        {
            get { return nLineID; }
            set { nLineID = value; }
        }

        public String StartStnName
        {
            get { return strStartStnName; }
            set { strStartStnName = value; }
        }

        public String EndStnName
        {
            get { return strEndStnName; }
            set { strEndStnName = value; }
        }
    }

    //Class for TripRoute - a total route from StartStation to EndStation
    public class TripRoute
    {
        private String strStartStnName; //Start station name for calculate the route
        private String strEndStnName; //End station name for calculate the route
        private List<TripRouteItem> tripRouteItems; //List counts a number of the subroutes for make up the total TripRoute. Mutual contact on lines make up the subroutes
        private List<String> routeStnNames; //List of stations on the subroutes

        //Interfaces
        private DiagramInfoInterface dgInfoIntfc;
        private FunctionLibInterface funcLibIntfc;

        public TripRoute(DiagramInfoInterface dgInfoIntfc)
        {
            strStartStnName = "";
            strEndStnName = "";
            tripRouteItems = new List<TripRouteItem>();
            routeStnNames = new List<String>();

            this.dgInfoIntfc = dgInfoIntfc;
            // Used only by GetIsDown, to turn a station name into its index in a line's station
            // list.
            funcLibIntfc = new FunctionLibInterface();
        }

        public String StartStnName
        {
            get { return strStartStnName; }
            set { strStartStnName = value; }
        }

        public String EndStnName
        {
            get { return strEndStnName; }
            set { strEndStnName = value; }
        }

        private void InitializeRouteItems()
        {
            int nStartLineID = dgInfoIntfc.GetLineIDFromStationName(strStartStnName);
            int nEndLineID = dgInfoIntfc.GetLineIDFromStationName(strEndStnName);
            if (nStartLineID == nEndLineID)
            {
                //Case : there is no mutual contact between two loops
                InitializeRouteItemsOnOneLineOnly(nStartLineID);
            }
            else if (nStartLineID == 0 || nEndLineID == 0)
            {
                //Case : there is one mutual contact between two loops
                InitializeRouteItemsBetweenMainAndSubLine(nStartLineID, nEndLineID);
            }
            else
            {
                //Case : there are two mutual contact between two loops
                InitializeRouteItemsBetweenSubLines(nStartLineID, nEndLineID);
            }

            CalculateRouteStationNames();
        }

        /// <summary>
        /// One leg covers the whole trip, with its direction taken from GetIsDown on that line.
        /// </summary>
        private void InitializeRouteItemsOnOneLineOnly(int nLineID)
        {
            tripRouteItems.Clear();

            TripRouteItem routeitem = new TripRouteItem();
            routeitem.IsDown = GetIsDown(nLineID, strStartStnName, strEndStnName);
            routeitem.LineID = nLineID;
            routeitem.StartStnName = strStartStnName;
            routeitem.EndStnName = strEndStnName;
            tripRouteItems.Add(routeitem);
        }

        private void InitializeRouteItemsBetweenMainAndSubLine(int nStartLineID, int nEndLineID)
        {
            tripRouteItems.Clear();

            List<String> exchangestnNames = GetExchangeStationNames(nStartLineID, nEndLineID);
            bool bIsDown = GetIsDown(nStartLineID, strStartStnName, exchangestnNames[0]);
            TripRouteItem routeitem1 = new TripRouteItem();
            routeitem1.IsDown = bIsDown;
            routeitem1.LineID = nStartLineID; 
            routeitem1.StartStnName = strStartStnName;
            routeitem1.EndStnName = exchangestnNames[0];
            tripRouteItems.Add(routeitem1);

            bIsDown = GetIsDown(nEndLineID, exchangestnNames[0], strEndStnName);
            TripRouteItem routeitem2 = new TripRouteItem();
            routeitem2.IsDown = bIsDown;
            routeitem2.LineID = nEndLineID;
            routeitem2.StartStnName = exchangestnNames[0];
            routeitem2.EndStnName = strEndStnName;
            tripRouteItems.Add(routeitem2);
        }

        private void InitializeRouteItemsBetweenSubLines(int nStartLineID, int nEndLineID)
        {
            tripRouteItems.Clear();

            //Get exchange station names
            List<String> exchangestnNames = GetExchangeStationNames(nStartLineID, nEndLineID);
            if (exchangestnNames.Count < 2)
            {
                return;
            }

            //First
            bool bIsDown = GetIsDown(nStartLineID, strStartStnName, exchangestnNames[0]);
            // The direction worked out for this first leg is also given to the main-line and final
            // legs below.
            TripRouteItem routeitem1 = new TripRouteItem();
            routeitem1.IsDown = bIsDown;
            routeitem1.LineID = nStartLineID;
            routeitem1.StartStnName = strStartStnName;
            routeitem1.EndStnName = exchangestnNames[0];
            tripRouteItems.Add(routeitem1);

            //Second
            if (exchangestnNames[0] != exchangestnNames[1])
            {
                TripRouteItem routeitem2 = new TripRouteItem();
                routeitem2.IsDown = bIsDown;
                routeitem2.LineID = 0;
                routeitem2.StartStnName = exchangestnNames[0];
                routeitem2.EndStnName = exchangestnNames[1];
                tripRouteItems.Add(routeitem2);
            }

            //Third
            TripRouteItem routeitem3 = new TripRouteItem();
            routeitem3.IsDown = bIsDown;
            routeitem3.LineID = nEndLineID;
            routeitem3.StartStnName = exchangestnNames[1];
            routeitem3.EndStnName = strEndStnName;
            tripRouteItems.Add(routeitem3);
        }

        /// <summary>
        /// Gives one name when either line is 0, otherwise the pair (or empty list) from
        /// GetExchangeStationNamesBetweenSubLines.
        /// </summary>
        private List<string> GetExchangeStationNames(int nStartLineID, int nEndLineID)
        {
            List<String> strStnNames = new List<string>();

            if (nStartLineID == 0 || nEndLineID == 0)
            {
                strStnNames.Add(GetExchangeStationNameBetweenMainAndSubLine(nStartLineID, nEndLineID));
            }
            else
            {
                strStnNames = GetExchangeStationNamesBetweenSubLines(nStartLineID, nEndLineID);
            }

            return strStnNames;
        }

        private String GetExchangeStationNameBetweenMainAndSubLine(int nStartLineID, int nEndLineID)
        {
            String strStartStnName = "", strSubStnName = "";

            if (nStartLineID == 0)
            {
                strStartStnName = this.strStartStnName;
            }
            else if (nEndLineID == 0)
            {
                strStartStnName = this.strEndStnName;
            }

            int nSubLineID = -1;
            if (nStartLineID == 0)
            {
                nSubLineID = nEndLineID;
            }
            else if (nEndLineID == 0)
            {
                nSubLineID = nStartLineID;
            }
            LineInfo subLineInfo = dgInfoIntfc.GetLineInfo(nSubLineID);
            String strSubStartStnName = subLineInfo.StartStnName;
            String strSubEndStnName = subLineInfo.EndStnName;

            int nStartStnID = -1, nSubStartStnID = -1, nSubEndStnID = -1;
            List<String> strStationNames = dgInfoIntfc.GetLineInfo(0).GetStationInfo().GetStationNames();
            for (int i = 0; i < strStationNames.Count; i++)
            {
                if (strStationNames[i] == strStartStnName)
                {
                    nStartStnID = i;
                }
                if (strStationNames[i] == strSubStartStnName)
                {
                    nSubStartStnID = i;
                }
                if (strStationNames[i] == strSubEndStnName)
                {
                    nSubEndStnID = i;
                }
                // Ends the scan once the endpoint and both sub-line terminals have been located.
                if (nStartStnID != -1 && strSubStartStnName != "" && nSubStartStnID != -1 && strSubEndStnName != "" && nSubEndStnID != -1)
                {
                    break;
                }
            }

            strSubStnName = "";
            if (nSubStartStnID != -1 && nSubEndStnID != -1)
            {
                if (nStartStnID < nSubStartStnID)
                {
                    strSubStnName = strStationNames[nSubStartStnID];
                }
                else
                {
                    strSubStnName = strStationNames[nSubEndStnID];
                }
            }
            else if (nSubStartStnID != -1 || nSubEndStnID != -1)
            {
                if (nSubStartStnID != -1)
                {
                    strSubStnName = strStationNames[nSubStartStnID];
                }
                else
                {
                    strSubStnName = strStationNames[nSubEndStnID];
                }
            }

            return strSubStnName;
        }

        private List<String> GetExchangeStationNamesBetweenSubLines(int nStartLineID, int nEndLineID)
        {
            LineInfo startlineinfo = dgInfoIntfc.GetLineInfo(nStartLineID);
            LineInfo endlineinfo = dgInfoIntfc.GetLineInfo(nEndLineID);

            String strStartDn1StnName = startlineinfo.StartStnName;
            String strStartDn2StnName = startlineinfo.EndStnName;
            String strEndDn1StnName = endlineinfo.StartStnName;
            String strEndDn2StnName = endlineinfo.EndStnName;

            int nStartDn1StnID = -1, nStartDn2StnID = -1, nEndDn1StnID = -1, nEndDn2StnID = -1;
            List<String> strStationNames = dgInfoIntfc.GetLineInfo(0).GetStationInfo().GetStationNames();
            for (int i = 0; i < strStationNames.Count; i++)
            {
                if (strStationNames[i] == strStartDn1StnName)
                {
                    nStartDn1StnID = i;
                }
                if (strStationNames[i] == strStartDn2StnName)
                {
                    nStartDn2StnID = i;
                }
                if (strStationNames[i] == strEndDn1StnName)
                {
                    nEndDn1StnID = i;
                }
                if (strStationNames[i] == strEndDn2StnName)
                {
                    nEndDn2StnID = i;
                }
                // Ends the scan once all four terminals have been located.
                if (strStartDn1StnName != "" && nStartDn1StnID != -1 && 
                    strStartDn2StnName != "" && nStartDn2StnID != -1 && 
                    strEndDn1StnName != "" && nEndDn1StnID != -1 &&
                    strEndDn2StnName != "" && nEndDn2StnID != -1)
                {
                    break;
                }
            }

            List<String> stationnames = new List<string>();
            if (nStartDn2StnID <= nEndDn1StnID)
            {
                stationnames.Add(strStartDn2StnName);
                stationnames.Add(strEndDn1StnName);
            }
            else if (nStartDn1StnID >= nEndDn2StnID)
            {
                stationnames.Add(strStartDn1StnName);
                stationnames.Add(strEndDn2StnName);
            }
            return stationnames;
        }

        /// <summary>
        /// Rebuilds routeStnNames leg by leg. For lines other than the main line, each leg's
        /// station copy is wrapped with the line's start and end terminal names, so legs that begin
        /// or end at an exchange station can find it. Names already listed are skipped, so an
        /// exchange station shared by two legs appears once.
        /// </summary>
        private void CalculateRouteStationNames()
        {
            routeStnNames.Clear();
            for (int i = 0; i < tripRouteItems.Count; i++)
            {
                TripRouteItem routeitem = tripRouteItems[i];

                bool bIsDown = routeitem.IsDown;
                int nLineID = routeitem.LineID;
                String strStartStnName = routeitem.StartStnName;
                String strEndStnName = routeitem.EndStnName;

                LineInfo lineinfo = dgInfoIntfc.GetLineInfo(nLineID);

                List<String> lineStnNames = lineinfo.GetStationInfo().GetStationNames();
                List<String> addStnNames = new List<string>();
                for (int j = 0; j < lineStnNames.Count; j++)
                {
                    addStnNames.Add(lineStnNames[j]);
                }
                if (lineinfo.IsMainLine == false)
                {
                    if (lineinfo.StartStnName != "")
                    {
                        addStnNames.Insert(0, lineinfo.StartStnName);
                    }
                    if (lineinfo.EndStnName != "")
                    {
                        addStnNames.Add(lineinfo.EndStnName);
                    }
                }

                bool bAppend = false;
                // Down legs walk forward from the leg's start name to its end name, appending. A
                // missing start name adds nothing, and a missing end name runs on to the last
                // station.
                if (bIsDown == true)
                {
                    for (int j = 0; j < addStnNames.Count; j++)
                    {
                        if (bAppend == false && addStnNames[j] == strStartStnName)
                        {
                            bAppend = true;
                        }
                        if (bAppend == true)
                        {
                            if (routeStnNames.Contains(addStnNames[j]) == false)
                            {
                                routeStnNames.Add(addStnNames[j]);
                            }
                        }
                        if (bAppend == true && addStnNames[j] == strEndStnName)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // Up legs walk backward and insert each new name at the front, so the list
                    // stays in line order rather than travel order. Example: stations A,B,C,D from
                    // D to B give D, then C,D, then B,C,D.
                    for (int j = addStnNames.Count - 1; j >= 0; j--)
                    {
                        if (bAppend == false && addStnNames[j] == strStartStnName)
                        {
                            bAppend = true;
                        }
                        if (bAppend == true)
                        {
                            if (routeStnNames.Count == 0)
                            {
                                routeStnNames.Add(addStnNames[j]);
                            }
                            else if (routeStnNames.Contains(addStnNames[j]) == false)
                            {
                                routeStnNames.Insert(0, addStnNames[j]);
                            }
                        }
                        if (bAppend == true && addStnNames[j] == strEndStnName)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Terminal names are tested first: leaving the line's start terminal or arriving at its
        /// end terminal is down, and the reverse is up. Only otherwise are the two names' indices
        /// in the line's station list compared, with down meaning the start index is lower.
        /// </summary>
        private bool GetIsDown(int nLineID, String strStartStnName, String strEndStnName)
        {
            LineInfo lineinfo = dgInfoIntfc.GetLineInfo(nLineID);

            if (lineinfo.StartStnName == strStartStnName || lineinfo.EndStnName == strEndStnName)
            {
                return true;
            }
            else if (lineinfo.StartStnName == strEndStnName || lineinfo.EndStnName == strStartStnName)
            {
                return false;
            }

            List<String> strStationNames = dgInfoIntfc.GetLineInfo(nLineID).GetStationInfo().GetStationNames();
            int nStartStnID = funcLibIntfc.GetStationIDFromName(strStartStnName, strStationNames);
            int nEndStnID = funcLibIntfc.GetStationIDFromName(strEndStnName, strStationNames);
            
            return nStartStnID < nEndStnID;
        }

        /// <summary>
        /// Stores both names and rebuilds legs and station list; the StartStnName and EndStnName
        /// setters alone rebuild nothing, so call this after any change.
        /// </summary>
        public void Initialize(String strStartStnName, String strEndStnName)
        {
            this.strStartStnName = strStartStnName;
            this.strEndStnName = strEndStnName;

            InitializeRouteItems();
        }

        /// <summary>
        /// Returns the internal list itself, which the next Initialize clears and refills; copy it
        /// to keep an earlier route.
        /// </summary>
        public List<String> GetRouteStationNames()
        {
            return routeStnNames;
        }
    }
}
