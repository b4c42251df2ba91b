/*
 * Draws per-train annotations on a train diagram: the train ID label on every segment, plus
 * diesel, deadhead, locomotive, season and special-date marks depending on the train's power,
 * transportation and operation-date types. DrawSigns first builds a sorted, de-duplicated list of
 * key station indices from trains in both directions. TrainDrawingFunctions then narrows that list
 * to each drawn train's own key stations, and DrawSigns walks consecutive pairs that
 * ExternalFuncLib places on the given line. For each pair a private helper chooses a point by
 * distance (one third, two thirds or halfway along), finds the neighbouring stations around it,
 * and draws only when that pair lies outside the train's middle section. All rendering is
 * delegated to TrainDrawingFunctions, and the class keeps no state besides its two helper objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;


using DiagramInfo;

namespace DiagramPictureBox
{
    public class TrainSigns
    {
        /// <summary>
        /// Does the rendering and chooses each train's key stations from the shared list; every
        /// Draw helper below ends by calling its method of the same name.
        /// </summary>
        TrainDrawingFunctions trDrawingFunctions;
        /// <summary>
        /// Used only to decide whether a station pair of a train lies on the line being drawn.
        /// </summary>
        DiagramInfo.ExternalFuncLib diExternalFuncLib;
        public TrainSigns()
        {
            this.trDrawingFunctions = new TrainDrawingFunctions();
            diExternalFuncLib = new DiagramInfo.ExternalFuncLib();
        }

        #region 輔助函式：分段顯示

        /// <summary>
        /// Returns station indices (positions in stnNames) where any train in either direction
        /// starts, ends, or begins or ends its middle section. Each train contributes a pair only
        /// when both ends of that pair are known (not -1), so a train with one missing end adds
        /// nothing for that pair.
        /// </summary>
        List<int> GetKeyStationIDs(TrainInfo trnInfo, List<string> stnNames)
        {
            List<int> keystationids = new List<int>();

            // For direction true the endpoints come from the first and last stop. The loop below
            // for direction false uses the start and end station instead.
            for (int i = 0; i < trnInfo.GetTrainCount(true); i++)
            {
                DiagramInfo.TrainItem currTrain = trnInfo.GetTrain(true, i);
                int sttID = currTrain.GetFirstStopID(stnNames);
                int endID = currTrain.GetLastStopID(stnNames);

                int stt = currTrain.GetMiddleStartStnID(stnNames);
                int end = currTrain.GetMiddleEndStnID(stnNames);
                if (sttID != -1 && endID != -1)
                {
                    // Contains keeps the list free of duplicates, so a station shared by many
                    // trains appears once.
                    if (!keystationids.Contains(sttID))
                        keystationids.Add(sttID);
                    if (!keystationids.Contains(endID))
                        keystationids.Add(endID);
                }

                if (stt != -1 && end != -1)
                {
                    if (!keystationids.Contains(stt))
                        keystationids.Add(stt);

                    if (!keystationids.Contains(end))
                        keystationids.Add(end);
                }
            }
            // Same collection for the other direction, feeding the same list so one set of key
            // stations covers both directions.
            for (int i = 0; i < trnInfo.GetTrainCount(false); i++)
            {
                DiagramInfo.TrainItem currTrain = trnInfo.GetTrain(false, i);
                int sttID = currTrain.GetStartStnID(stnNames);
                int endID = currTrain.GetEndStnID(stnNames);

                int stt = currTrain.GetMiddleStartStnID(stnNames);
                int end = currTrain.GetMiddleEndStnID(stnNames);

                if (sttID != -1 && endID != -1)
                {
                    if (!keystationids.Contains(sttID))
                        keystationids.Add(sttID);

                    if (!keystationids.Contains(endID))
                        keystationids.Add(endID);
                }

                if (stt != -1 && end != -1)
                {
                    if (!keystationids.Contains(stt))
                        keystationids.Add(stt);

                    if (!keystationids.Contains(end))
                        keystationids.Add(end);
                }
            }

            // Ascending by index, whatever order the trains were scanned in. With no trains, or
            // none with known endpoints, the list stays empty.
            keystationids.Sort();

            return keystationids;
        }

        /// <summary>
        /// Places the train ID label on one segment between two key stations. Down trains use the
        /// point one third of the way from nStnID1, other trains two thirds. The label is then
        /// nudged toward stations where the train makes a normal stop, and is skipped inside the
        /// middle section on a main line.
        /// </summary>
        private void DrawTrainIDBetweenTheseStations(bool bIsMainLine, float fOffsetY, bool bstationnamesheader, DiagramInfo.TrainItem item, int nStnID1, int nStnID2, System.Drawing.Graphics g, bool bPrinting, float fFirstStnDistance, int nMiddleFirstStnID, int nMiddleLastStnID, DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnsDic)
        {
            // 計算 1/3 處與 2/3 處的位置的 Station 名稱:
            float fPos1;
            // Example: distances 0, 10, 20, 30 at indices 0 to 3, segment 0 to 3. A down train
            // gives 0 + 30 * 1 / 3 = 10, and an up train gives 20.
            if (item.IsDown)
            {
                fPos1 = stnsDic[stnNames[nStnID1]].Distance + (stnsDic[stnNames[nStnID2]].Distance - stnsDic[stnNames[nStnID1]].Distance) * 1 / 3;
            }

            else
            {
                fPos1 = stnsDic[stnNames[nStnID1]].Distance + (stnsDic[stnNames[nStnID2]].Distance - stnsDic[stnNames[nStnID1]].Distance) * 2 / 3;
            }

            int nPos1StnID1 = nStnID1, nPos1StnID2 = nStnID2;
            // Scans upward from nStnID1. Every station closer than fPos1 moves the lower bound,
            // the first station beyond fPos1 sets the upper bound and ends the scan, and a station
            // exactly at fPos1 matches neither. In the example, fPos1 = 10 gives the pair (0, 2),
            // with index 1 skipped. If no station lies beyond fPos1, the upper bound stays
            // nStnID2.
            for (int s = nStnID1; s <= nStnID2; s++)
            {
                if (stnsDic[stnNames[s]].Distance < fPos1)
                {
                    nPos1StnID1 = s;
                }
                else if (stnsDic[stnNames[s]].Distance > fPos1)
                {
                    nPos1StnID2 = s;
                    break;
                }
            }

            // If the pair runs from a normal stop into two stations that are not normal stops, the
            // pair moves one station up. The Count - 1 guard keeps nPos1StnID2 + 1 a valid index.
            if (nPos1StnID2 != stnNames.Count - 1 && item.IsNormalStop(stnNames[nPos1StnID1]) == true && item.IsNormalStop(stnNames[nPos1StnID2]) == false)
            {
                if (item.IsNormalStop(stnNames[nPos1StnID2 + 1]) == false)
                {
                    nPos1StnID1 = nPos1StnID1 + 1;
                    nPos1StnID2 = nPos1StnID2 + 1;
                }
            }
            else if (nPos1StnID1 != 0 && item.IsNormalStop(stnNames[nPos1StnID1]) == false && item.IsNormalStop(stnNames[nPos1StnID2]) == true && item.IsNormalStop(stnNames[nPos1StnID1-1]) == false)
            {
                // Mirror case: a normal stop at the upper end and two non-stops below it move the
                // pair one station down. The nPos1StnID1 != 0 check keeps the index - 1 read in
                // range.
                nPos1StnID1 = nPos1StnID1 - 1;
                nPos1StnID2 = nPos1StnID2 - 1;
            }

            bool bCanDrawStopTimeForTrain = false;
            if (bIsMainLine == true)
            {
                // && binds tighter than ||, so this reads (both at or before middle start) or
                // (both at or after middle end). Example with middle 3 to 7: pairs (2,3) and (7,8)
                // draw, while (3,4) and (4,5) do not.
                if (nPos1StnID1 <= nMiddleFirstStnID && nPos1StnID2 <= nMiddleFirstStnID
                    || nPos1StnID1 >= nMiddleLastStnID && nPos1StnID2 >= nMiddleLastStnID)
                {
                    bCanDrawStopTimeForTrain = true;
                }
                else if (nMiddleFirstStnID == -1 || nMiddleLastStnID == -1)
                {
                    // A train without a middle section (-1 from either lookup) draws anywhere.
                    bCanDrawStopTimeForTrain = true;
                }
            }
            else
            {
                // Off the main line the flag ends up true in both branches, so the middle-section
                // test only applies on a main line.
                if (nMiddleFirstStnID == -1 || nMiddleLastStnID == -1)
                    bCanDrawStopTimeForTrain = true;
                else
                {
                    if (bIsMainLine == false)
                    {
                        bCanDrawStopTimeForTrain = true;
                    }
                }
            }

            if (bCanDrawStopTimeForTrain == true)
            {
                // Receives the adjusted bracketing pair, not the original key-station segment.
                trDrawingFunctions.DrawTrainIDBetweenTheseStations(item, fOffsetY, bstationnamesheader, g, bPrinting, dgSetting, nStartHourForDrawing, nEndHourForDrawing, nPos1StnID1, nPos1StnID2, stnNames, stnsDic, fFirstStnDistance);
            }
        }

        /// <summary>
        /// Places the diesel arrow on one segment. The fractions are the reverse of the train ID
        /// helper: down trains use two thirds and others one third, so in the 0 to 30 example the
        /// arrow sits near 20 while a down train's label sits near 10. No stop-based nudge is
        /// applied, and the middle-section test holds on every line.
        /// </summary>
        private void DrawDieselArrowGraphicBetweenTheseStations(float fOffsetY, bool bstationnamesheader, DiagramInfo.TrainItem item, int nStnID1, int nStnID2, System.Drawing.Graphics g, float fFirstStnDistance, int nMiddleFirstStnID, int nMiddleLastStnID, DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnsDic)
        {
            // 計算 1/3 處與 2/3 處的位置的 Station 名稱:
            float fPos1;
            if (item.IsDown)
            {
                fPos1 = stnsDic[stnNames[nStnID1]].Distance + (stnsDic[stnNames[nStnID2]].Distance - stnsDic[stnNames[nStnID1]].Distance) * 2 / 3;
            }

            else
            {
                fPos1 = stnsDic[stnNames[nStnID1]].Distance + (stnsDic[stnNames[nStnID2]].Distance - stnsDic[stnNames[nStnID1]].Distance) * 1 / 3;
            }

            int nPos1StnID1 = nStnID1, nPos1StnID2 = nStnID2;
           
            // Same bracketing scan as for the train ID: the last station before fPos1 and the
            // first after it. An exact match is skipped.
            for (int s = nStnID1; s <= nStnID2; s++)
            {
                if (stnsDic[stnNames[s]].Distance < fPos1)
                {
                    nPos1StnID1 = s;
                }
                else if (stnsDic[stnNames[s]].Distance > fPos1)
                {
                    nPos1StnID2 = s;
                    break;
                }
            }

            bool bCanDrawStopTimeForTrain = false;
            // The pair must sit wholly on one side of the middle section, for example both at or
            // before nMiddleFirstStnID.
            if (nPos1StnID1 <= nMiddleFirstStnID && nPos1StnID2 <= nMiddleFirstStnID
                || nPos1StnID1 >= nMiddleLastStnID && nPos1StnID2 >= nMiddleLastStnID)
            {
                bCanDrawStopTimeForTrain = true;
            }
            else
            {
                // Reached only when the pair is not wholly outside the middle section. A missing
                // middle end still allows drawing.
                if (nMiddleFirstStnID == -1 || nMiddleLastStnID == -1)
                    bCanDrawStopTimeForTrain = true;
            }

            if (bCanDrawStopTimeForTrain == true)
            {
                // Gets the bracketing pair around the two-thirds or one-third point, with no stop
                // adjustment.
                trDrawingFunctions.DrawDieselArrowGraphicBetweenTheseStations(item, fOffsetY, bstationnamesheader, g, dgSetting, nStartHourForDrawing, nEndHourForDrawing, nPos1StnID1, nPos1StnID2, stnNames, stnsDic, fFirstStnDistance);
            }
        }

        /// <summary>
        /// Places the deadhead mark at the midpoint of the segment, the same for both directions.
        /// </summary>
        private void DrawDeadheadGraphicBetweenTheseStations(float fOffsetY, bool bstationnamesheader, DiagramInfo.TrainItem item, int nStnID1, int nStnID2, System.Drawing.Graphics g, float fFirstStnDistance, int nMiddleFirstStnID, int nMiddleLastStnID, DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnsDic)
        {
            int nPos1StnID1, nPos1StnID2;

            float fPos1;
            // 1f / 2 keeps the factor at 0.5; integer 1 / 2 would be 0. Example: distances 0 and
            // 30 give fPos1 = 15.
            fPos1 = stnsDic[stnNames[nStnID1]].Distance + (1f / 2) * (stnsDic[stnNames[nStnID2]].Distance - stnsDic[stnNames[nStnID1]].Distance);

            nPos1StnID1 = nStnID1; nPos1StnID2 = nStnID2;
            // With distances 0, 10, 20, 30 and fPos1 = 15, the pair becomes (1, 2). If a station
            // lies exactly at 15, it is passed over and its neighbours bracket it.
            for (int s = nStnID1; s <= nStnID2; s++)
            {
                if (stnsDic[stnNames[s]].Distance < fPos1)
                {
                    nPos1StnID1 = s;
                }
                else if (stnsDic[stnNames[s]].Distance > fPos1)
                {
                    nPos1StnID2 = s;
                    break;
                }
            }

            bool bCanDrawStopTimeForTrain = false;
            // When nMiddleLastStnID is -1, the second clause already holds for any non-negative
            // index. The -1 fallback below therefore matters mainly when only nMiddleFirstStnID is
            // -1.
            if (nPos1StnID1 <= nMiddleFirstStnID && nPos1StnID2 <= nMiddleFirstStnID
                || nPos1StnID1 >= nMiddleLastStnID && nPos1StnID2 >= nMiddleLastStnID)
            {
                bCanDrawStopTimeForTrain = true;
            }
            else
            {
                if (nMiddleFirstStnID == -1 || nMiddleLastStnID == -1)
                    bCanDrawStopTimeForTrain = true;
            }

            if (bCanDrawStopTimeForTrain == true)
            {
                // Deadhead drawing receives the midpoint bracketing pair.
                trDrawingFunctions.DrawDeadheadGraphicBetweenTheseStations(item, fOffsetY, bstationnamesheader, g, dgSetting, nStartHourForDrawing, nEndHourForDrawing, nPos1StnID1, nPos1StnID2, stnNames, stnsDic, fFirstStnDistance);
            }
        }

        /// <summary>
        /// Locomotive mark: the same midpoint bracketing and middle-section test as the deadhead
        /// helper, differing only in the drawing call.
        /// </summary>
        private void DrawLocomotiveGraphicBetweenTheseStations(float fOffsetY, bool bstationnamesheader, DiagramInfo.TrainItem item, int nStnID1, int nStnID2, System.Drawing.Graphics g, float fFirstStnDistance, int nMiddleFirstStnID, int nMiddleLastStnID, DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnsDic)
        {
            int nPos1StnID1, nPos1StnID2;

            float fPos1;
            // Midpoint by distance. For distances 5 and 25 this gives 15.
            fPos1 = stnsDic[stnNames[nStnID1]].Distance + (1f / 2) * (stnsDic[stnNames[nStnID2]].Distance - stnsDic[stnNames[nStnID1]].Distance);

            nPos1StnID1 = nStnID1; nPos1StnID2 = nStnID2;
            // The scan needs nStnID1 <= nStnID2. Otherwise the loop body never runs and the pair
            // stays the original segment.
            for (int s = nStnID1; s <= nStnID2; s++)
            {
                if (stnsDic[stnNames[s]].Distance < fPos1)
                {
                    nPos1StnID1 = s;
                }
                else if (stnsDic[stnNames[s]].Distance > fPos1)
                {
                    nPos1StnID2 = s;
                    break;
                }
            }

            // Skips pairs that straddle or sit inside the middle section, unless that section is
            // undefined.
            bool bCanDrawStopTimeForTrain = false;
            if (nPos1StnID1 <= nMiddleFirstStnID && nPos1StnID2 <= nMiddleFirstStnID
                || nPos1StnID1 >= nMiddleLastStnID && nPos1StnID2 >= nMiddleLastStnID)
            {
                bCanDrawStopTimeForTrain = true;
            }
            else
            {
                if (nMiddleFirstStnID == -1 || nMiddleLastStnID == -1)
                    bCanDrawStopTimeForTrain = true;
            }

            if (bCanDrawStopTimeForTrain == true)
            {
                // Locomotive drawing receives the midpoint bracketing pair.
                trDrawingFunctions.DrawLocomotiveGraphicBetweenTheseStations(item, fOffsetY, bstationnamesheader, g, dgSetting, nStartHourForDrawing, nEndHourForDrawing, nPos1StnID1, nPos1StnID2, stnNames, stnsDic, fFirstStnDistance);
            }
        }

        /// <summary>
        /// Season-operation mark placed at the segment midpoint, following the same steps as the
        /// deadhead helper.
        /// </summary>
        private void DrawSeasonOperationGraphicBetweenTheseStations(float fOffsetY, bool bstationnamesheader, DiagramInfo.TrainItem item, int nStnID1, int nStnID2, System.Drawing.Graphics g, float fFirstStnDistance, int nMiddleFirstStnID, int nMiddleLastStnID, DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnsDic)
        {
            int nPos1StnID1, nPos1StnID2;

            float fPos1;
            // Halfway between the two key stations' distances.
            fPos1 = stnsDic[stnNames[nStnID1]].Distance + (1f / 2) * (stnsDic[stnNames[nStnID2]].Distance - stnsDic[stnNames[nStnID1]].Distance);

            nPos1StnID1 = nStnID1; nPos1StnID2 = nStnID2;
            // Yields the stations immediately before and after the midpoint within the segment.
            for (int s = nStnID1; s <= nStnID2; s++)
            {
                if (stnsDic[stnNames[s]].Distance < fPos1)
                {
                    nPos1StnID1 = s;
                }
                else if (stnsDic[stnNames[s]].Distance > fPos1)
                {
                    nPos1StnID2 = s;
                    break;
                }
            }

            bool bCanDrawStopTimeForTrain = false;
            // Same grouping as the other helpers: both at or before the middle start, or both at
            // or after the middle end.
            if (nPos1StnID1 <= nMiddleFirstStnID && nPos1StnID2 <= nMiddleFirstStnID
                || nPos1StnID1 >= nMiddleLastStnID && nPos1StnID2 >= nMiddleLastStnID)
            {
                bCanDrawStopTimeForTrain = true;
            }
            else
            {
                if (nMiddleFirstStnID == -1 || nMiddleLastStnID == -1)
                    bCanDrawStopTimeForTrain = true;
            }

            if (bCanDrawStopTimeForTrain == true)
            {
                // Season-operation drawing uses the midpoint pair.
                trDrawingFunctions.DrawSeasonOperationGraphicBetweenTheseStations(item, fOffsetY, bstationnamesheader, g, dgSetting, nStartHourForDrawing, nEndHourForDrawing, nPos1StnID1, nPos1StnID2, stnNames, stnsDic, fFirstStnDistance);
            }

        }

        /// <summary>
        /// Special-date operation mark placed at the segment midpoint, following the same steps as
        /// the deadhead helper.
        /// </summary>
        private void DrawSpDateOperationGraphicBetweenTheseStations(float fOffsetY, bool bstationnamesheader, DiagramInfo.TrainItem item, int nStnID1, int nStnID2, System.Drawing.Graphics g, float fFirstStnDistance, int nMiddleFirstStnID, int nMiddleLastStnID, DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnsDic)
        {
            int nPos1StnID1, nPos1StnID2;

            float fPos1;
            // Halfway point by distance, independent of travel direction.
            fPos1 = stnsDic[stnNames[nStnID1]].Distance + (1f / 2) * (stnsDic[stnNames[nStnID2]].Distance - stnsDic[stnNames[nStnID1]].Distance);

            nPos1StnID1 = nStnID1; nPos1StnID2 = nStnID2;
            // Bracketing scan; the upper bound defaults to nStnID2 if nothing lies beyond the
            // midpoint.
            for (int s = nStnID1; s <= nStnID2; s++)
            {
                if (stnsDic[stnNames[s]].Distance < fPos1)
                {
                    nPos1StnID1 = s;
                }
                else if (stnsDic[stnNames[s]].Distance > fPos1)
                {
                    nPos1StnID2 = s;
                    break;
                }
            }

            bool bCanDrawStopTimeForTrain = false;
            // Draws only outside the middle section, or when the train has none.
            if (nPos1StnID1 <= nMiddleFirstStnID && nPos1StnID2 <= nMiddleFirstStnID
                || nPos1StnID1 >= nMiddleLastStnID && nPos1StnID2 >= nMiddleLastStnID)
            {
                bCanDrawStopTimeForTrain = true;
            }
            else
            {
                if (nMiddleFirstStnID == -1 || nMiddleLastStnID == -1)
                    bCanDrawStopTimeForTrain = true;
            }

            if (bCanDrawStopTimeForTrain == true)
            {
                // Special-date operation drawing uses the midpoint pair.
                trDrawingFunctions.DrawSpDateOperationGraphicBetweenTheseStations(item, fOffsetY, bstationnamesheader, g, dgSetting, nStartHourForDrawing, nEndHourForDrawing, nPos1StnID1, nPos1StnID2, stnNames, stnsDic, fFirstStnDistance);
            }

        }

        /// <summary>
        /// Special-date no-operation mark placed at the segment midpoint, following the same steps
        /// as the deadhead helper.
        /// </summary>
        private void DrawSpDateNoOperationGraphicBetweenTheseStations(float fOffsetY, bool bstationnamesheader, DiagramInfo.TrainItem item, int nStnID1, int nStnID2, System.Drawing.Graphics g, float fFirstStnDistance, int nMiddleFirstStnID, int nMiddleLastStnID, DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnsDic)
        {
            int nPos1StnID1, nPos1StnID2;

            float fPos1;
            // Midpoint of the segment by distance.
            fPos1 = stnsDic[stnNames[nStnID1]].Distance + (1f / 2) * (stnsDic[stnNames[nStnID2]].Distance - stnsDic[stnNames[nStnID1]].Distance);

            nPos1StnID1 = nStnID1; nPos1StnID2 = nStnID2;
            // Finds the adjacent stations around the midpoint.
            for (int s = nStnID1; s <= nStnID2; s++)
            {
                if (stnsDic[stnNames[s]].Distance < fPos1)
                {
                    nPos1StnID1 = s;
                }
                else if (stnsDic[stnNames[s]].Distance > fPos1)
                {
                    nPos1StnID2 = s;
                    break;
                }
            }

            bool bCanDrawStopTimeForTrain = false;
            // Middle-section test shared with the other midpoint helpers.
            if (nPos1StnID1 <= nMiddleFirstStnID && nPos1StnID2 <= nMiddleFirstStnID
                || nPos1StnID1 >= nMiddleLastStnID && nPos1StnID2 >= nMiddleLastStnID)
            {
                bCanDrawStopTimeForTrain = true;
            }
            else
            {
                if (nMiddleFirstStnID == -1 || nMiddleLastStnID == -1)
                    bCanDrawStopTimeForTrain = true;
            }

            if (bCanDrawStopTimeForTrain == true)
            {
                // Special-date no-operation drawing uses the midpoint pair.
                trDrawingFunctions.DrawSpDateNoOperationGraphicBetweenTheseStations(item, fOffsetY, bstationnamesheader, g, dgSetting, nStartHourForDrawing, nEndHourForDrawing, nPos1StnID1, nPos1StnID2, stnNames, stnsDic, fFirstStnDistance);
            }
        }
        #endregion


        /// <summary>
        /// Entry point. It draws the signs for trains of one direction (bIsDown) on one line, using
        /// the stations from nFirstStnID as the distance origin passed to every helper.
        /// </summary>
        public void DrawSigns(float fOffsetY, bool bstationnamesheader, DiagramInfo.LineInfo lnInfo, bool bIsDown, System.Drawing.Graphics g, bool bPrinting, int nFirstStnID, int nLastStnID, DiagramDrawingInfo diadrawinginfo, DiagramInfo.TrainInfo trnInfo, DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnsDic)
        {
            // Key stations are gathered from both directions on every call, even though only one
            // direction is drawn below.
            List<int> keysttnids = GetKeyStationIDs(trnInfo, stnNames);
            for (int i = 0; i < trnInfo.GetTrainCount(bIsDown); i++)
            {
                DiagramInfo.TrainItem currTrain = trnInfo.GetTrain(bIsDown, i);
                // Trains that diadrawinginfo does not report as drawn get no signs.
                if (diadrawinginfo.IsDrawn(currTrain) == false)
                {
                    continue;
                }

                int nMiddleFirstStnID = currTrain.GetMiddleStartStnID(stnNames);
                int nMiddleLastStnID = currTrain.GetMiddleEndStnID(stnNames);

                // Narrows the shared key stations to this train, given its middle section. Each
                // consecutive pair in the result becomes one segment.
                List<int> ids = trDrawingFunctions.GetKeyStationIDs(currTrain, keysttnids, nMiddleFirstStnID, nMiddleLastStnID, stnNames, stnsDic);
                // With N ids there are N - 1 segments. Fewer than two ids draws nothing for this
                // train.
                for (int s = 0; s < ids.Count - 1; s++)
                {
                    int nStnID1 = ids[s];
                    int nStnID2 = ids[s + 1];

                    // Segments that ExternalFuncLib does not place on lnInfo are skipped entirely,
                    // including the train ID.
                    if (diExternalFuncLib.IsOnThisLine(lnInfo, currTrain, nStnID1, nStnID2, stnNames) == true)
		            {
                        // The train ID is attempted on every segment on the line. Only this helper
                        // receives bPrinting and the main-line flag.
                        DrawTrainIDBetweenTheseStations(lnInfo.IsMainLine, fOffsetY, bstationnamesheader, currTrain, nStnID1, nStnID2, g, bPrinting, stnsDic[stnNames[nFirstStnID]].Distance, nMiddleFirstStnID, nMiddleLastStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnsDic);
                        if (currTrain.PwType == DiagramEnums.PowerType.DieselPower)
                        {
                            DrawDieselArrowGraphicBetweenTheseStations(fOffsetY, bstationnamesheader, currTrain, nStnID1, nStnID2, g, stnsDic[stnNames[nFirstStnID]].Distance, nMiddleFirstStnID, nMiddleLastStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnsDic);
                        }
                        // Each property is compared to single enum values, so a segment gets at
                        // most one transportation-type mark, and the operation-date checks below
                        // likewise add at most one mark.
                        if (currTrain.TrptType == DiagramEnums.TransportationType.DeadheadType)
                        {
                            DrawDeadheadGraphicBetweenTheseStations(fOffsetY, bstationnamesheader, currTrain, nStnID1, nStnID2, g, stnsDic[stnNames[nFirstStnID]].Distance, nMiddleFirstStnID, nMiddleLastStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnsDic);
                        }
                        if (currTrain.TrptType == DiagramEnums.TransportationType.LocomotiveType)
                        {
                            DrawLocomotiveGraphicBetweenTheseStations(fOffsetY, bstationnamesheader, currTrain, nStnID1, nStnID2, g, stnsDic[stnNames[nFirstStnID]].Distance, nMiddleFirstStnID, nMiddleLastStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnsDic);
                        }
                        if (currTrain.OpDateType == DiagramEnums.OperationDateType.SeasonOperation)
                        {
                            DrawSeasonOperationGraphicBetweenTheseStations(fOffsetY, bstationnamesheader, currTrain, nStnID1, nStnID2, g, stnsDic[stnNames[nFirstStnID]].Distance, nMiddleFirstStnID, nMiddleLastStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnsDic);
                        }
                        if (currTrain.OpDateType == DiagramEnums.OperationDateType.SpDateOperation)
                        {
                            DrawSpDateOperationGraphicBetweenTheseStations(fOffsetY, bstationnamesheader, currTrain, nStnID1, nStnID2, g, stnsDic[stnNames[nFirstStnID]].Distance, nMiddleFirstStnID, nMiddleLastStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnsDic);
                        }
                        if (currTrain.OpDateType == DiagramEnums.OperationDateType.SpDateNoOperation)
                        {
                            DrawSpDateNoOperationGraphicBetweenTheseStations(fOffsetY, bstationnamesheader, currTrain, nStnID1, nStnID2, g, stnsDic[stnNames[nFirstStnID]].Distance, nMiddleFirstStnID, nMiddleLastStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnsDic);
                        }
                        
		            }                 
                }
            }


        }
    }
}
