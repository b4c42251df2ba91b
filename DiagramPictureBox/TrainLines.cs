/*
 * Draws the trains of one line view of a train diagram onto a GDI+ Graphics surface. The public
 * DrawTrains draws the down direction first and the up direction second, and after each direction
 * TrainSigns.DrawSigns draws that direction's signs. For each train that diaDrawingInfo marks as
 * drawn, the private DrawTrains first draws the line between each pair of consecutive stations. It
 * then adds overlays on top: seconds marks at the 5s and 10s scales, stop lines at NoLine
 * stations, and marks where the train runs to or from another line. Passenger trains also get pass
 * arrows or stop circles, plus operational-stop arrows. Clipping uses the x span of the start and
 * end hours and the y span of the first and last stations, both taken from DiagramFrame, and every
 * size is scaled by the Zoom and StationsZoom percentages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DiagramPictureBox
{
    /// <summary>
    /// Keeps no per-train state between calls: every drawing method takes the train, settings,
    /// station list and offsets as parameters, and only the helper objects below are held as
    /// fields.
    /// </summary>
    public class TrainLines
    {
        /// <summary>
        /// Frame that supplies hour-label x positions and station-line y positions; the clipping
        /// windows in this class are built from these values.
        /// </summary>
        DiagramFrame dgFrame;
        /// <summary>
        /// Draws the train signs after each direction's trains are drawn.
        /// </summary>
        TrainSigns trnSigns;
        /// <summary>
        /// Computes train line point pairs and station points from timetable times, and draws the
        /// seconds marks.
        /// </summary>
        TrainDrawingFunctions trDrawingFunctions;
        /// <summary>
        /// Used only for IsOnThisLine checks, which decide whether a segment or a train belongs to
        /// the line being drawn.
        /// </summary>
        private DiagramInfo.ExternalFuncLib diExternalFuncLib;
        /// <summary>
        /// Used only to turn the middle transfer station names into indexes into stnNames.
        /// </summary>
        private FunctionLib.FunctionLibInterface funcLibIntfc;

        /// <summary>
        /// The frame passed in must be the one whose coordinate system the other arguments (offset,
        /// zoom, hours) refer to, because every clipping bound is read from it.
        /// </summary>
        public TrainLines(DiagramFrame dgFrame)
        {
            this.dgFrame = dgFrame;
            trnSigns = new TrainSigns();
            trDrawingFunctions = new TrainDrawingFunctions();
            diExternalFuncLib = new DiagramInfo.ExternalFuncLib();
            funcLibIntfc = new FunctionLib.FunctionLibInterface();
        }

        /// <summary>
        /// Draws all trains of one direction. The order matters: segments are drawn first so that
        /// the white-filled stop circles and the other marks are painted over them. Station IDs
        /// everywhere in this class are indexes into stnNames, and stnDic is keyed by those names.
        /// </summary>
        private void DrawTrains(int nLineID, float fOffsetY, bool bstationnamesheader, bool bIsDown, System.Drawing.Graphics g, int nFirstStnID, int nLastStnID
            , DiagramInfo.TrainInfo trnInfo, DiagramInfo.LineInfo lnInfo, DiagramInfo.DiagramSetting dgSetting
            , int nStartHourForDrawing, int nEndHourForDrawing, DiagramDrawingInfo diaDrawingInfo, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnDic)
        {
            // The train count is read again on every pass; a direction with no trains draws
            // nothing.
            for (int nTrnID = 0; nTrnID < trnInfo.GetTrainCount(bIsDown); nTrnID++)
            {
                DiagramInfo.TrainItem trnItem = trnInfo.GetTrain(bIsDown, nTrnID);
                if (diaDrawingInfo.IsDrawn(trnItem))
                {
                    // The pen depends only on the train type, so every mark for this train shares
                    // one colour and style.
                    Pen pen = GetTrainPen(bIsDown, nTrnID, trnInfo, dgSetting);

                    // The train's stations, given as indexes into stnNames; the segment, arrow and
                    // operational-stop loops below pair each entry with the next one.
                    List<int> stationIDs = trnItem.GetStationIDsForDrawTrains(stnNames);

                    // Stops one short of the end so that i+1 stays in range; a train with zero or
                    // one station gets no segment.
                    for (int nStationIndex = 0; nStationIndex < stationIDs.Count - 1; nStationIndex++)
                    {
                        DrawTrainLine(fOffsetY, bstationnamesheader, g, nFirstStnID, nLastStnID, trnItem, pen, 
                            stationIDs[nStationIndex], stationIDs[nStationIndex+1], lnInfo, dgSetting
                            , nStartHourForDrawing, nEndHourForDrawing, stnNames, stnDic);
                    }

                    // Seconds marks are drawn only at the two finest time scales; at any other
                    // scale this step is skipped.
                    if (dgSetting.Scale == (int)DiagramInfo.DiagramEnums.Scale.TIME_SCALE_5S
                        || dgSetting.Scale == (int)DiagramInfo.DiagramEnums.Scale.TIME_SCALE_10S)
                    {
                        DrawSecondsGraphic(fOffsetY, bstationnamesheader, lnInfo, trnItem, g, stationIDs, nFirstStnID, nLastStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnDic);
                    }

                    DrawStopLineForNoLineStn(fOffsetY, bstationnamesheader, g, trnItem, stationIDs, nFirstStnID, nLastStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnDic);
                    DrawToOtherLineGraphic(fOffsetY, bstationnamesheader, lnInfo, g, trnItem, nFirstStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnDic);

                    // The stop/pass marks and operational-stop arrows are drawn only for passenger
                    // trains; other transport types end after the transfer marks.
                    if (trnItem.TrptType == DiagramInfo.DiagramEnums.TransportationType.PassengerType)
                    {
                        // The stop/pass style is set per train type; a type whose style is neither
                        // arrow nor circle gets no stop/pass mark, but it still gets
                        // operational-stop arrows.
                        switch (dgSetting.GetTrainStopPassType(trnItem.Type))
                        {
                            case DiagramInfo.DiagramEnums.StopPassType.ArrowStopPass:
                                DrawArrowStopPassGraphic(nLineID, fOffsetY, trnItem, bstationnamesheader, 
                                    lnInfo, g, stationIDs, nFirstStnID, nLastStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnDic);
                                break;
                            case DiagramInfo.DiagramEnums.StopPassType.CircleStopPass:
                                DrawCircleStopPassGraphic(fOffsetY, trnItem, bstationnamesheader,
                                    g, stationIDs, nFirstStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnDic);
                                break;
                        }
                        DrawOperationalStopGraphic(fOffsetY, trnItem, bstationnamesheader, g, stationIDs, nFirstStnID, nLastStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnDic);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the train by direction and index and returns the pen for its type.
        /// </summary>
        private Pen GetTrainPen(bool bIsDown, int nTrnID, DiagramInfo.TrainInfo trnInfo, DiagramInfo.DiagramSetting dgSetting)
        {
            return dgSetting.GetTrainPen(trnInfo.GetTrain(bIsDown, nTrnID).Type);
        }

        /// <summary>
        /// Returns the pen for a train object the caller already holds.
        /// </summary>
        private Pen GetTrainPen(DiagramInfo.TrainItem trnItem, DiagramInfo.DiagramSetting dgSetting)
        {
            return dgSetting.GetTrainPen(trnItem.Type);
        }

        /// <summary>
        /// Draws the segment from nStnID1 to nStnID2. GetTrainLinePoints returns a flat array in
        /// which each even/odd pair is one piece of line. A piece is drawn only when it is near the
        /// visible window and actually belongs to this line.
        /// </summary>
        private void DrawTrainLine(float fOffsetY, bool bstationnamesheader, System.Drawing.Graphics g, int nFirstStnID, int nLastStnID, DiagramInfo.TrainItem trnItem, Pen pen, int nStnID1, int nStnID2
            , DiagramInfo.LineInfo lnInfo, DiagramInfo.DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnsDic)
        {
            PointF[] pnts = trDrawingFunctions.GetTrainLinePoints(trnItem, fOffsetY, bstationnamesheader, dgSetting
                , stnNames, stnsDic
                , nStnID1, nStnID2, nStartHourForDrawing, stnsDic[stnNames[nFirstStnID]].Distance);

            // Reads the points two at a time; if the array has an odd length, the last point is
            // ignored.
            for (int i = 0; i < pnts.Length / 2; i++)
            {
                bool bFlag = false;
                PointF pnt = pnts[i * 2];
                PointF pnt2 = pnts[1 + i * 2];

                float fCommonZoom = dgSetting.Zoom;
                float fStationZoom = dgSetting.StationsZoom;
                bool bIsMainLine = lnInfo.IsMainLine;
                // The x bounds of the time window are the label positions of the start and end
                // hours; they are the same for every pair and are recomputed on each pass.
                float fPointX1 = this.dgFrame.GetHourStringPoint(fOffsetY, bstationnamesheader, nStartHourForDrawing, nStartHourForDrawing, dgSetting).X;
                float fPointX2 = this.dgFrame.GetHourStringPoint(fOffsetY, bstationnamesheader, nEndHourForDrawing, nStartHourForDrawing, dgSetting).X;

                // The y bounds are the lines of the first and last stations. The test below
                // expects the first line to lie above the last (Y1 <= Y2).
                float fPointY1 = this.dgFrame.GetStationLineY(fOffsetY, nFirstStnID, nFirstStnID, fCommonZoom, fStationZoom, stnNames, stnsDic);
                float fPointY2 = this.dgFrame.GetStationLineY(fOffsetY, nLastStnID, nFirstStnID, fCommonZoom, fStationZoom, stnNames, stnsDic);

                // A 10-pixel margin lets pieces that start just outside the window still be drawn.
                // A piece passes this test if either end lies inside the widened x range.
                if (((pnt.X >= fPointX1 - 10) && (pnt.X <= fPointX2 + 10)) || ((pnt2.X >= fPointX1 - 10) && (pnt2.X <= fPointX2 + 10)))
                {
                    // The same one-endpoint-with-margin test is applied to y, so that a piece
                    // crossing the top or bottom station line is kept.
                    if (((pnt.Y >= fPointY1 - 10) && (pnt.Y <= fPointY2 + 10)) || ((pnt2.Y >= fPointY1 - 10) && (pnt2.Y <= fPointY2 + 10)))
                    {
                        // A segment that IsOnThisLine rejects is never drawn, even when it lies
                        // inside the window.
                        if (diExternalFuncLib.IsOnThisLine(lnInfo, trnItem, nStnID1, nStnID2, stnNames) == false)
                        {
                            bFlag = false;
                        }
                        else if (trnItem.ToOther_Middle == false)
                        {
                            // A train that does not leave this line in the middle has every
                            // visible piece drawn.
                            bFlag = true;
                        }
                        else
                        {
                            // When the train leaves this line part-way and comes back, only pieces
                            // above the middle-start station or below the middle-end station are
                            // drawn, so the stretch in between stays empty.
                            int nMiddleStartStnID = trnItem.GetMiddleStartStnID(stnNames);
                            int nMiddleEndStnID = trnItem.GetMiddleEndStnID(stnNames);

                            // Both ends must lie at most 10 px below the middle-start line. For
                            // example, with that line at y=200, a piece from y=150 to y=205 passes
                            // (205 <= 210), but one reaching y=215 does not.
                            if (pnt.Y <= this.dgFrame.GetStationLineY(fOffsetY, nMiddleStartStnID, nFirstStnID, fCommonZoom, fStationZoom, stnNames, stnsDic) + 10
                                && pnt2.Y <= this.dgFrame.GetStationLineY(fOffsetY, nMiddleStartStnID, nFirstStnID, fCommonZoom, fStationZoom, stnNames, stnsDic) + 10)
                            {
                                bFlag = true;
                            }
                            else if (pnt.Y >= this.dgFrame.GetStationLineY(fOffsetY, nMiddleEndStnID, nFirstStnID, fCommonZoom, fStationZoom, stnNames, stnsDic) - 10
                                && pnt2.Y >= this.dgFrame.GetStationLineY(fOffsetY, nMiddleEndStnID, nFirstStnID, fCommonZoom, fStationZoom, stnNames, stnsDic) - 10)
                            {
                                bFlag = true;
                            }

                        }
                    }
                }

                // bFlag starts false for each pair, so any piece that fails a test above is
                // skipped without touching the Graphics.
                if (bFlag)
                {
                    g.DrawLine(pen, pnt, pnt2);
                }
            }
        }

        /// <summary>
        /// Adds seconds marks at each of the train's stations. Nothing is drawn if the train is not
        /// on this line between the first and last displayed stations, or if it has fewer than two
        /// stations.
        /// </summary>
        private void DrawSecondsGraphic(float fOffsetY, bool bstationnamesheader, DiagramInfo.LineInfo lnInfo, DiagramInfo.TrainItem trnItem, System.Drawing.Graphics g, List<int> stationids, int nFirstStnID, int nLastStnID
            , DiagramInfo.DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnsDic)
        {
            if ( diExternalFuncLib.IsOnThisLine(lnInfo, trnItem, nFirstStnID, nLastStnID, stnNames) == false)
            {
                return;
            }

            if (stationids.Count >= 2)
            {
                for (int nIndex = 0; nIndex < stationids.Count; nIndex++)
                { 
                    int nStationID = stationids[nIndex];
                    string stationName = stnNames[nStationID];
                    // The call with true is made at every station. The call with false below is
                    // added only where the train has a timetable entry for the station with a
                    // non-zero stop time.
                    this.trDrawingFunctions.DrawSecondsGraphic(trnItem, fOffsetY, bstationnamesheader, true, dgSetting, nStartHourForDrawing, nEndHourForDrawing, g, nStationID
                        , stnNames, stnsDic, stnsDic[stnNames[nFirstStnID]].Distance);

                    // A station with no timetable entry, or with a zero stop time, gets only the
                    // single call above.
                    if ((trnItem.FindThisTimeTableItem(stationName))
                        && trnItem.GetStopTimeSpan(stationName) != new TimeSpan(0))
                    {
                        this.trDrawingFunctions.DrawSecondsGraphic(trnItem, fOffsetY, bstationnamesheader, false, dgSetting, nStartHourForDrawing, nEndHourForDrawing, g, nStationID
                            , stnNames, stnsDic, stnsDic[stnNames[nFirstStnID]].Distance);
                    }
                }
            }

        }

        /// <summary>
        /// Checks every station of the train and adds a stop line only at stations whose line type
        /// is NoLine, because those stations have no station line of their own.
        /// </summary>
        private void DrawStopLineForNoLineStn(float fOffsetY, bool bstationnamesheader, System.Drawing.Graphics g, DiagramInfo.TrainItem trnItem, List<int> stationids, int nFirstStnID, int nLastStnID, DiagramInfo.DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnsDic)
        {
            for (int i = 0; i < stationids.Count; i++)
            {
                if (stnsDic[stnNames[stationids[i]]].LnType == DiagramInfo.DiagramEnums.LineType.NoLine)
                {
                    DrawStopLineForNoLineStnAtThisStation(fOffsetY, bstationnamesheader, g, trnItem, stationids[i], nFirstStnID, nLastStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnsDic);
                }
            }

        }

        /// <summary>
        /// Draws one short horizontal stroke at a NoLine station. pnt1 is the train point with the
        /// flag true and pnt2 the point with the flag false, both taken from TrainDrawingFunctions.
        /// </summary>
        private void DrawStopLineForNoLineStnAtThisStation(float fOffsetY, bool bstationnamesheader, System.Drawing.Graphics g, DiagramInfo.TrainItem trnItem,
            int nStnID, int nFirstStnID, int nLastStnID, DiagramInfo.DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing, List <string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnsDic)
        {
            PointF pnt1 = trDrawingFunctions.GetTrainLinePointForThisStation(trnItem, fOffsetY, bstationnamesheader, dgSetting, stnNames[nStnID], true, stnsDic, nStartHourForDrawing, stnsDic[stnNames[nFirstStnID]].Distance);
            PointF pnt2 = trDrawingFunctions.GetTrainLinePointForThisStation(trnItem, fOffsetY, bstationnamesheader, dgSetting, stnNames[nStnID], false, stnsDic, nStartHourForDrawing, stnsDic[stnNames[nFirstStnID]].Distance);

            float fPointX1 = this.dgFrame.GetHourStringPoint(fOffsetY, bstationnamesheader, nStartHourForDrawing, nStartHourForDrawing, dgSetting).X;
            float fPointX2 = this.dgFrame.GetHourStringPoint(fOffsetY, bstationnamesheader, nEndHourForDrawing, nStartHourForDrawing, dgSetting).X;

            float fPointY1 = this.dgFrame.GetStationLineY(fOffsetY, nFirstStnID, nFirstStnID, dgSetting.Zoom, dgSetting.StationsZoom, stnNames, stnsDic);
            float fPointY2 = this.dgFrame.GetStationLineY(fOffsetY, nLastStnID, nFirstStnID, dgSetting.Zoom, dgSetting.StationsZoom, stnNames, stnsDic);

            // Unlike DrawTrainLine, this test has no 10-pixel margin. At least one of the two
            // points must lie inside the exact x window, and one inside the exact y window.
            if ((pnt1.X >= fPointX1 && pnt1.X <= fPointX2) || (pnt2.X >= fPointX1 && pnt2.X <= fPointX2))
            {
                if ((pnt1.Y >= fPointY1 && pnt1.Y <= fPointY2) || (pnt2.Y >= fPointY1 && pnt2.Y <= fPointY2))
                {
                    // The stroke runs from pnt2, moved left, to pnt1, moved right, by
                    // PICTURELINESIZEFORNOLINESTOP scaled by Zoom. For example, a size of 5 at
                    // 200% zoom extends each end by 10 px.
                    g.DrawLine(GetTrainPen(trnItem, dgSetting), pnt2.X - FixedValues.PICTURELINESIZEFORNOLINESTOP * dgSetting.Zoom / 100
                        , pnt2.Y, pnt1.X + FixedValues.PICTURELINESIZEFORNOLINESTOP * dgSetting.Zoom / 100, pnt1.Y);
                }

            }
        }
                

        /// <summary>
        /// Draws the marks where a train comes from or goes to another line. It walks every station
        /// in stnNames, not just the train's own stations, and checks each one against the train's
        /// start, end, middle and from/to-other station names.
        /// </summary>
        private void DrawToOtherLineGraphic(float fOffsetY, bool bstationnamesheader, DiagramInfo.LineInfo lnInfo, System.Drawing.Graphics g, DiagramInfo.TrainItem trnItem
            , int nFirstStnID, DiagramInfo.DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnInfo)
        {
            // The check covers the whole station list (0 to Count-1), so a train that touches this
            // line anywhere is handled.
            if (diExternalFuncLib.IsOnThisLine(lnInfo, trnItem, 0, stnNames.Count - 1, stnNames) == false)
            {
                return;
            }

            // Main lines and other lines use different rules for the from-other and to-other marks
            // below.
            bool bFlag = lnInfo.IsMainLine;

            for (int i = 0; i < stnNames.Count; i++)
            {
                bool bIsEdge;

                // The first and last entries of stnNames count as edges; at an edge the mark is
                // drawn without its horizontal extension line.
                if (i == 0 || i == stnNames.Count - 1)
                {
                    bIsEdge = true;
                }
                else
                {
                    bIsEdge = false;
                }

                // The start/stop information does not depend on i; it is fetched again for each
                // station.
                DiagramInfo.StartStopStationsInfo stSt = trnItem.GetStartStopStationsInfo();
                // On a main line, every matching from-other station gets a mark with bbegin =
                // IsDown, and every to-other station gets one with bbegin = !IsDown.
                if (bFlag)
                {
                    if (stSt.ContainsThisFromOtherStation(stnNames[i]))
                    {
                        DrawToOtherLineGraphicAtThisStation(fOffsetY, stnNames[i], trnItem, bIsEdge, false, bstationnamesheader, nFirstStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, g, trnItem.IsDown, stnNames, stnInfo);
                    }
                    if (stSt.ContainsThisToOtherStation(stnNames[i]))
                    {
                        DrawToOtherLineGraphicAtThisStation(fOffsetY, stnNames[i], trnItem, bIsEdge, false, bstationnamesheader, nFirstStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, g, !trnItem.IsDown, stnNames, stnInfo);
                    }
                }
                else
                {
                    // On other lines the bbegin values are swapped. The from-other mark is skipped
                    // at the train's end station, and the to-other mark at its start station.
                    if (stSt.ContainsThisFromOtherStation(stnNames[i]) && stSt.EndStnName != stnNames[i])
                    {
                        DrawToOtherLineGraphicAtThisStation(fOffsetY, stnNames[i], trnItem, bIsEdge, false, bstationnamesheader, nFirstStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, g, !trnItem.IsDown, stnNames, stnInfo);
                    }
                    if (stSt.ContainsThisToOtherStation(stnNames[i]) && stSt.StartStnName != stnNames[i])
                    {
                        DrawToOtherLineGraphicAtThisStation(fOffsetY, stnNames[i], trnItem, bIsEdge, false, bstationnamesheader, nFirstStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, g, trnItem.IsDown, stnNames, stnInfo);
                    }
                }

                // Begin transfer: a down train is marked at its start station and an up train at
                // its end station, always with bbegin true. The flip comes from
                // ToOther_Begin_Reverse.
                if (trnItem.ToOther_Begin)
                {
                    if (trnItem.IsDown)
                    {
                        if (stSt.StartStnName == stnNames[i])
                        {
                            DrawToOtherLineGraphicAtThisStation(fOffsetY, stnNames[i], trnItem, bIsEdge, 
                                trnItem.ToOther_Begin_Reverse, bstationnamesheader, nFirstStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, g, true, stnNames, stnInfo);
                        }
                    }
                    else
                    {
                        if (stSt.EndStnName == stnNames[i])
                        {
                            DrawToOtherLineGraphicAtThisStation(fOffsetY, stnNames[i], trnItem, bIsEdge,
                                trnItem.ToOther_Begin_Reverse, bstationnamesheader, nFirstStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, g, true, stnNames, stnInfo);
                        }
                    }
                }

                // End transfer mirrors the begin case. A down train is marked at its end station
                // and an up train at its start station, with bbegin false and the flip from
                // ToOther_End_Reverse.
                if (trnItem.ToOther_End)
                {
                    if (trnItem.IsDown)
                    {
                        if (stSt.EndStnName == stnNames[i])
                        {
                            DrawToOtherLineGraphicAtThisStation(fOffsetY, stnNames[i], trnItem, bIsEdge, 
                                trnItem.ToOther_End_Reverse, bstationnamesheader, nFirstStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, g, false, stnNames, stnInfo);
                        }
                    }
                    else
                    {
                        if (stSt.StartStnName == stnNames[i])
                        {
                            DrawToOtherLineGraphicAtThisStation(fOffsetY, stnNames[i], trnItem, bIsEdge, 
                                trnItem.ToOther_End_Reverse, bstationnamesheader, nFirstStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, g, false, stnNames, stnInfo);
                        }
                    }
                }

                // Middle transfer draws two unflipped marks. For a down train: bbegin false at the
                // middle-start station, and bbegin true at the middle-end station. For an up train
                // the two stations are swapped.
                if (trnItem.ToOther_Middle)
                {
                    if (trnItem.IsDown)
                    {
                        if (stSt.MiddleStartStnName == stnNames[i])
                        {
                            DrawToOtherLineGraphicAtThisStation(fOffsetY, stnNames[i], trnItem, bIsEdge, false, bstationnamesheader, nFirstStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, g, false, stnNames, stnInfo);
                        }
                    }
                    else
                    {
                        if (stSt.MiddleEndStnName == stnNames[i])
                        {
                            DrawToOtherLineGraphicAtThisStation(fOffsetY, stnNames[i], trnItem, bIsEdge, false, bstationnamesheader, nFirstStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, g, false, stnNames, stnInfo);
                        }
                    }

                    if (trnItem.IsDown)
                    {
                        if (stSt.MiddleEndStnName == stnNames[i])
                        {
                            DrawToOtherLineGraphicAtThisStation(fOffsetY, stnNames[i], trnItem, bIsEdge, false, bstationnamesheader, nFirstStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, g, true, stnNames, stnInfo);
                        }
                    }
                    else
                    {
                        if (stSt.MiddleStartStnName == stnNames[i])
                        {
                            DrawToOtherLineGraphicAtThisStation(fOffsetY, stnNames[i], trnItem, bIsEdge, false, bstationnamesheader, nFirstStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, g, true, stnNames, stnInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws one transfer mark: a slanted stroke leaving the train point at 65 degrees, plus a
        /// horizontal extension unless the station is an edge. The bbegin and bflip flags, together
        /// with the train's direction, set which way the stroke points.
        /// </summary>
        private void DrawToOtherLineGraphicAtThisStation(float fOffsetY, string stnName, DiagramInfo.TrainItem trnItem, bool bedge, bool bflip, bool bstationnamesheader
            , int nFirstStnID, DiagramInfo.DiagramSetting setting, int nStartHourForDrawing, int nEndHourForDrawing, System.Drawing.Graphics g, bool bbegin, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stns)
        {
            List<float> nums = new List<float>();

            // bbegin chooses which timetable time the point uses: !IsDown when bbegin is true,
            // IsDown otherwise. The else-if branch is reached whenever bbegin is false, so nums
            // always holds the two values [x, y].
            if (bbegin == true)
            {
                nums = GetTrainLinePointForThisStation(fOffsetY, trnItem, bstationnamesheader, nFirstStnID, setting, stnName, !trnItem.IsDown, stnNames, stns, nStartHourForDrawing);
            }
            else if (bbegin == false)
            {
                nums = GetTrainLinePointForThisStation(fOffsetY, trnItem, bstationnamesheader, nFirstStnID, setting, stnName, trnItem.IsDown, stnNames, stns, nStartHourForDrawing);
            }

            // The angle sign sets whether the stroke slants up or down. A down train uses +65
            // without a flip and -65 with one; an up train uses the opposite signs.
            float dAngle;
            if (trnItem.IsDown)
            {
                if (bflip == false)
                {
                    dAngle = 65;	//in derection 
                }
                else
                {
                    dAngle = -65;	//out derection 
                }
            }
            else
            {
                if (bflip == false)
                {
                    dAngle = -65;	//in
                }
                else
                {
                    dAngle = 65;	//out
                }
            }

            // Only the x position is checked against the hour window; a mark at a station outside
            // the vertical range is still drawn.
            if (IsIncludedThisX(bstationnamesheader, nums[0], nStartHourForDrawing, nEndHourForDrawing, setting))
            {
                // Uses 3.14 as pi. For example, with size 20, Zoom 100 and StationsZoom 100,
                // fLength is about 20*cos65 ≈ 8.5 and fHeight about 20*sin65 ≈ 18.1. Only the
                // height is scaled by StationsZoom.
                float fLength = (float)(FixedValues.PICTURETOOTHERLINESIZE * setting.Zoom / 100f * Math.Cos(dAngle * 3.14 / 180));
                float fHeight = (float)(FixedValues.PICTURETOOTHERLINESIZE * setting.StationsZoom / 100f * setting.Zoom / 100f * Math.Sin(dAngle * 3.14 / 180));

                // This condition is true whenever bbegin differs from IsDown. It reverses the
                // stroke so that it points toward the other end of the train line.
                if (!bbegin && trnItem.IsDown || bbegin && !trnItem.IsDown)
                {
                    fLength *= -1;
                    fHeight *= -1;
                }

                float fExtensionLine;
                // The extension is a horizontal stroke of the full mark size at the current zoom.
                // Its sign follows the same bbegin/IsDown rule as the slant.
                fExtensionLine = FixedValues.PICTURETOOTHERLINESIZE * setting.Zoom / 100f;

                if (!bbegin && trnItem.IsDown || bbegin && !trnItem.IsDown)
                {
                    fExtensionLine *= -1;
                }

                Pen pen = setting.GetTrainPen(trnItem.Type);

                // Down trains subtract the offsets from the station point and up trains add them;
                // this mirrors the mark for the two directions.
                if (trnItem.IsDown)
                {
                    g.DrawLine(pen, nums[0], nums[1], (nums[0] - fLength), (nums[1] - fHeight));

                    // The extension continues from the end of the slanted stroke, so it must be
                    // drawn after the slant's end point is known.
                    if (!bedge)
                    {
                        g.DrawLine(pen, (nums[0] - fLength), (nums[1] - fHeight), nums[0] - fLength - fExtensionLine, nums[1] - fHeight);
                    }
                }
                else
                {
                    g.DrawLine(pen, nums[0], nums[1], (nums[0] + fLength), (nums[1] + fHeight));

                    if (!bedge)
                    {
                        g.DrawLine(pen, (nums[0] + fLength), (nums[1] + fHeight), nums[0] + fLength + fExtensionLine, nums[1] + fHeight);
                    }
                }
            }
        }

        /// <summary>
        /// Computes the train's point at one station without TrainDrawingFunctions and returns it
        /// as a two-element list [x, y]. isdpt is passed on to GetThisFloatTime to choose which of
        /// the station's times is used.
        /// </summary>
        private List<float> GetTrainLinePointForThisStation(float fOffsetY, DiagramInfo.TrainItem trnItem, bool bstationnamesheader, int nFirstStnID, DiagramInfo.DiagramSetting setting, string stnname, bool isdpt, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stns, int nStartHour)
        {
            // When the station-name header is shown, the station name, distance and cumulative
            // distance columns shift every x to the right.
            int iStationHeader;

            if (bstationnamesheader)
            {
                iStationHeader = 1;
            }
            else
            {
                iStationHeader = 0;
            }

            float dFirstKilo = stns[stnNames[nFirstStnID]].Distance;

            // x = (left margin + header columns + train time * hour width) * Zoom/100. The time is
            // multiplied by the hour width, so it is measured in hours.
            float x = (FixedValues.PICTURELEFTSIZEX + (FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * iStationHeader + trnItem.GetThisFloatTime(stnname, isdpt, nStartHour) * FixedValues.PICTUREHOURSIZEX) * setting.Zoom / 100f;

            // y = ((station distance - first displayed station's distance) * distance scale *
            // StationsZoom/100 + top margin) * Zoom/100, plus fOffsetY. The offset is added after
            // zooming, so it is not scaled.
            float y = (float)((stns[stnname].Distance - dFirstKilo) * FixedValues.PICTUREDISTANCEZOOM * setting.StationsZoom / 100f + FixedValues.PICTURETOPSIZEY) * setting.Zoom / 100f + fOffsetY;
            List<float> list = new List<float>() { x, y };
                return list;
        }

        /// <summary>
        /// Returns true when x lies between the left edge of the time area and the edge nEndHour -
        /// nStartHour hours further right, both scaled by Zoom. The ends are included. For example,
        /// hours 6 to 10 give a range four hour widths wide.
        /// </summary>
        private bool IsIncludedThisX(bool bstationnamesheader, float x, int nStartHour, int nEndHour, DiagramInfo.DiagramSetting setting)
        {
            int iStationHeader;

            if (bstationnamesheader)
            {
                iStationHeader = 1;
            }
            else
            {
                iStationHeader = 0;
            }

            if (x >= (FixedValues.PICTURELEFTSIZEX + (FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * iStationHeader) * setting.Zoom / 100f
                && x <= (FixedValues.PICTURELEFTSIZEX + (FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * iStationHeader + (nEndHour - nStartHour) * FixedValues.PICTUREHOURSIZEX) * setting.Zoom / 100f)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Draws pass arrows for a passenger train. Arrows go at stations the train skips between
        /// two consecutive timetable stations, and at stations marked as passages. Nothing is drawn
        /// unless the train's start/stop information says it is on this line.
        /// </summary>
        private void DrawArrowStopPassGraphic(int nLineID, float fOffsetY, DiagramInfo.TrainItem trnItem, bool bstationnamesheader, DiagramInfo.LineInfo lnInfo, System.Drawing.Graphics g
            , List<int> stnids, int nFirstStnID, int nLastStnID, DiagramInfo.DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnsDic)
        {
            DiagramInfo.StartStopStationsInfo stStopInfo = trnItem.GetStartStopStationsInfo();
            if (!stStopInfo.IsOnThisLine(nLineID , lnInfo))
            {
                return;
            }

            // Collects stations that are passages and have a time other than DateTime(0). The list
            // is only used with Contains, so the reverse loop order has no effect.
            List<int> nPASStnIDs = new List<int>();

            for (int nStationIndex = stnids.Count - 1; nStationIndex >= 0; nStationIndex--)
            {
                if (trnItem.IsPassage(stnNames[stnids[nStationIndex]]) && trnItem.GetTime(stnNames[stnids[nStationIndex]]) != new System.DateTime(0))
                {
                    nPASStnIDs.Add(stnids[nStationIndex]);
                }
            }

            // These are the stations where the train leaves and rejoins this line in the middle,
            // turned into indexes into stnNames so that segments can be compared with them by
            // number.
            string sMiddleTo = stStopInfo.MiddleStartStnName;
            int nMiddleStnSignID = funcLibIntfc.GetStationIDFromName(sMiddleTo, stnNames);
            string sMiddleFrom = stStopInfo.MiddleEndStnName;
            int nMiddleTrainSignID = funcLibIntfc.GetStationIDFromName(sMiddleFrom, stnNames);
            for (int i = 0; i < stnids.Count - 1; i++)
            {
                int nStnID1 = stnids[i];
                int nStnID2 = stnids[i + 1];
                bool bOutISMiddle = false;
                if (nLineID == 0 && stStopInfo.ContainsThisToOtherStation(stnNames[nStnID1]) && stStopInfo.ContainsThisFromOtherStation(stnNames[nStnID2]))
                {
                    bOutISMiddle = false;
                }
                else if (trnItem.IsDown)
                {
                    // A down segment lies outside the middle section when both its ends are before
                    // the middle-start index or both are after the middle-end index. Only segments
                    // outside it get skipped-station arrows.
                    if ((nStnID1 < nMiddleStnSignID && nStnID2 < nMiddleStnSignID) || (nStnID1 > nMiddleTrainSignID && nStnID2 > nMiddleTrainSignID))
                    {
                        bOutISMiddle = true;
                    }
                }
                else
                {
                    // For up trains the roles of the two middle indexes are swapped, because the
                    // station order runs the other way.
                    if ((nStnID1 < nMiddleTrainSignID && nStnID2 < nMiddleTrainSignID) || (nStnID1 > nMiddleStnSignID && nStnID2 > nMiddleStnSignID))
                    {
                        bOutISMiddle = true;
                    }
                }

                // A gap of more than one index means there are stations between the two the train
                // is timed at. For example, nStnID1=3 and nStnID2=6 give arrows at k=4 and 5,
                // unless a station is NoLine.
                if (bOutISMiddle && (nStnID2 - nStnID1 > 1))
                {
                    for (int k = nStnID1 + 1; k < nStnID2; k++)
                    {
                        if (stnsDic[stnNames[k]].LnType != DiagramInfo.DiagramEnums.LineType.NoLine)
                        {
                            DrawArrowGraphicAtThisStation(fOffsetY, trnItem, bstationnamesheader, g, nStnID1, nStnID2, k, false
                                , nFirstStnID, nLastStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnsDic);
                        }
                    }
                }

                // The segment's first station also gets an arrow if it was collected as a passage
                // and has a station line. The train's last station is never nStnID1, so it never
                // gets this arrow.
                if (nPASStnIDs.Contains(nStnID1) && (stnsDic[stnNames[nStnID1]].LnType != DiagramInfo.DiagramEnums.LineType.NoLine))
                {
                    DrawArrowGraphicAtThisStation(fOffsetY, trnItem, bstationnamesheader, g, nStnID1, nStnID2, nStnID1, false
                        , nFirstStnID, nLastStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnsDic);
                }
            }
        }

        /// <summary>
        /// Draws one arrow (or, for operational stops, a double-barbed arrow) at station nStnID
        /// along the segment from nStartStnID to nEndStnID. The arrow sits where that segment
        /// crosses the station's line.
        /// </summary>
        private void DrawArrowGraphicAtThisStation(float fOffsetY, DiagramInfo.TrainItem trnItem, bool bstationnamesheader, System.Drawing.Graphics g, int nStartStnID, int nEndStnID, int nStnID, 
            bool bIsOperational, int nFirstStnID, int nLastStnID, DiagramInfo.DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnsDic)
        {
            float fCommonZoom = dgSetting.Zoom;
            float fStationZoom = dgSetting.StationsZoom;

            PointF end1 = this.trDrawingFunctions.GetTrainLinePointForThisStation(trnItem, fOffsetY, bstationnamesheader, dgSetting, stnNames[nStartStnID], true, stnsDic, nStartHourForDrawing, stnsDic[stnNames[nFirstStnID]].Distance);
            PointF end2 = this.trDrawingFunctions.GetTrainLinePointForThisStation(trnItem, fOffsetY, bstationnamesheader, dgSetting, stnNames[nEndStnID], false, stnsDic, nStartHourForDrawing, stnsDic[stnNames[nFirstStnID]].Distance);

            // width and height are the x and y differences between the segment's two end points.
            // They are used both to interpolate x and as the arrow's direction.
            float width = end2.X - end1.X;
            float height = end2.Y - end1.Y;
            // Linear interpolation along the segment. For example, with end1 (100,50), end2
            // (140,130), a start line at y=50 and the station line at y=90: x = 100 +
            // 40*(90-50)/80 = 120. If height is zero, the float division gives infinity or NaN
            // instead of throwing.
            float fPointX = end1.X + (width * (dgFrame.GetStationLineY(fOffsetY, nStnID, nFirstStnID, fCommonZoom, fStationZoom, stnNames, stnsDic) - dgFrame.GetStationLineY(fOffsetY, nStartStnID, nFirstStnID, fCommonZoom, fStationZoom, stnNames, stnsDic)) / height);
            float fPointY = dgFrame.GetStationLineY(fOffsetY, nStnID, nFirstStnID, fCommonZoom, fStationZoom, stnNames, stnsDic);

            float AX1;
            float AY1;
            float AX2;
            float AY2;
            // The shaft is centred on the crossing point, points along the segment's unit
            // direction, and runs half the arrow size each way at the current zoom. It is shifted
            // in x by the arrow distance: right for down trains, left for up trains. AX2/AY2 is
            // the end that gets the barb.
            if (trnItem.IsDown)
            {
                AX1 = (float)(fPointX - FixedValues.PICTURESTOPPASSARROWSIZE * fCommonZoom / 100 * width / Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2)) + FixedValues.PICTURESTOPPASSARROWDISTANCE * fCommonZoom / 100);
                AY1 = (float)(fPointY - FixedValues.PICTURESTOPPASSARROWSIZE * fCommonZoom / 100 * height / Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2)));
                AX2 = (float)(fPointX + FixedValues.PICTURESTOPPASSARROWSIZE * fCommonZoom / 100 * width / Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2)) + FixedValues.PICTURESTOPPASSARROWDISTANCE * fCommonZoom / 100);
                AY2 = (float)(fPointY + FixedValues.PICTURESTOPPASSARROWSIZE * fCommonZoom / 100 * height / Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2)));
            }
            else
            {
                AX1 = (float)(fPointX + FixedValues.PICTURESTOPPASSARROWSIZE * fCommonZoom / 100 * width / Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2)) - FixedValues.PICTURESTOPPASSARROWDISTANCE * fCommonZoom / 100);
                AY1 = (float)(fPointY + FixedValues.PICTURESTOPPASSARROWSIZE * fCommonZoom / 100 * height / Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2)));
                AX2 = (float)(fPointX - FixedValues.PICTURESTOPPASSARROWSIZE * fCommonZoom / 100 * width / Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2)) - FixedValues.PICTURESTOPPASSARROWDISTANCE * fCommonZoom / 100);
                AY2 = (float)(fPointY - FixedValues.PICTURESTOPPASSARROWSIZE * fCommonZoom / 100 * height / Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2)));
            }

            float fPointX1 = dgFrame.GetHourStringPoint(fOffsetY, bstationnamesheader, nStartHourForDrawing, nStartHourForDrawing, dgSetting).X;
            float fPointX2 = dgFrame.GetHourStringPoint(fOffsetY, bstationnamesheader, nEndHourForDrawing, nStartHourForDrawing, dgSetting).X;

            // Both shaft ends must lie inside the hour window. Nothing is drawn if either end
            // falls outside, and y is not checked.
            if ((AX1 >= fPointX1 && AX1 <= fPointX2) && (AX2 >= fPointX1 && AX2 <= fPointX2))
            {
                g.DrawLine(GetTrainPen(trnItem, dgSetting), AX1, AY1, AX2, AY2);

                // Rotates (width, height) by 30 degrees, using 3.1416 as pi. The result is stored
                // with swapped names: height2 is the x part and width2 the y part, which is how
                // AX3/AY3 use them below.
                float height2 = (float)(width * Math.Cos(3.1416 / 6) - height * Math.Sin(3.1416 / 6));
                float width2 = (float)(width * Math.Sin(3.1416 / 6) + height * Math.Cos(3.1416 / 6));

                float AX3;
                float AY3;
                if (trnItem.IsDown)
                {
                    // The barb starts at the arrow's tip and runs back half the arrow size along
                    // the rotated direction, scaled by zoom. The sign follows the train direction,
                    // as for the shaft.
                    AX3 = (float)(AX2 - (height2 * FixedValues.PICTURESTOPPASSARROWSIZE / 2 / Math.Sqrt(Math.Pow(height2, 2) + Math.Pow(width2, 2)) * fCommonZoom / 100));
                    AY3 = (float)(AY2 - (width2 * FixedValues.PICTURESTOPPASSARROWSIZE / 2 / Math.Sqrt(Math.Pow(height2, 2) + Math.Pow(width2, 2)) * fCommonZoom / 100));
                }
                else
                {
                    AX3 = (float)(AX2 + (height2 * FixedValues.PICTURESTOPPASSARROWSIZE / 2 / Math.Sqrt(Math.Pow(height2, 2) + Math.Pow(width2, 2)) * fCommonZoom / 100));
                    AY3 = (float)(AY2 + (width2 * FixedValues.PICTURESTOPPASSARROWSIZE / 2 / Math.Sqrt(Math.Pow(height2, 2) + Math.Pow(width2, 2)) * fCommonZoom / 100));
                }
                g.DrawLine(GetTrainPen(trnItem, dgSetting), AX2, AY2, AX3, AY3);

                // For an operational stop, the tip and barb are both moved back along the shaft by
                // PICTUREOPSTOPSUBARROWDISTANCE, and the barb is drawn a second time. This gives a
                // second barb on the same shaft.
                if (bIsOperational)
                {
                    if (trnItem.IsDown)
                    {
                        AX2 = (float)(AX2 - (FixedValues.PICTUREOPSTOPSUBARROWDISTANCE * fCommonZoom / 100 * width / Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2))));
                        AY2 = (float)(AY2 - (FixedValues.PICTUREOPSTOPSUBARROWDISTANCE * fCommonZoom / 100 * height / Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2))));
                        AX3 = (float)(AX3 - (FixedValues.PICTUREOPSTOPSUBARROWDISTANCE * fCommonZoom / 100 * width / Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2))));
                        AY3 = (float)(AY3 - (FixedValues.PICTUREOPSTOPSUBARROWDISTANCE * fCommonZoom / 100 * height / Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2))));
                    }
                    else
                    {
                        AX2 = (float)(AX2 + (FixedValues.PICTUREOPSTOPSUBARROWDISTANCE * fCommonZoom / 100 * width / Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2))));
                        AY2 = (float)(AY2 + (FixedValues.PICTUREOPSTOPSUBARROWDISTANCE * fCommonZoom / 100 * height / Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2))));
                        AX3 = (float)(AX3 + (FixedValues.PICTUREOPSTOPSUBARROWDISTANCE * fCommonZoom / 100 * width / Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2))));
                        AY3 = (float)(AY3 + (FixedValues.PICTUREOPSTOPSUBARROWDISTANCE * fCommonZoom / 100 * height / Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2))));
                    }

                    g.DrawLine(GetTrainPen(trnItem, dgSetting), AX2, AY2, AX3, AY3);
                }
            }
        }

        /// <summary>
        /// Draws white-filled circles at the train's normal stops. It skips the first and last
        /// stations of the station list and the train's own first and last stations.
        /// </summary>
        private void DrawCircleStopPassGraphic(float fOffsetY, DiagramInfo.TrainItem trnItem, bool bstationnamesheader, System.Drawing.Graphics g
            , List<int> stnids, int nFirstStnID, DiagramInfo.DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnsDic)
        {
            if (stnids.Count <= 1)
            {
                return;
            }

            float fCommonZoom = dgSetting.Zoom;
            float dStationCircleSize = 0;

            // With bSmallStopCircle set, the circle diameter is halved before it is scaled by
            // Zoom.
            if (!dgSetting.bSmallStopCircle)
            {
                dStationCircleSize = FixedValues.PICTURESTOPPASSCIRCLESIZE;
            }
            else
            {
                dStationCircleSize = FixedValues.PICTURESTOPPASSCIRCLESIZE / 2;
            }

            for (int nStationIndex = 0; nStationIndex < stnids.Count; nStationIndex++)
            {
                // The first and last entries of stnNames never get a circle, whatever the train
                // does there.
                if (stnids[nStationIndex] != 0 && stnids[nStationIndex] != stnNames.Count - 1)
                {
                    if (trnItem.IsNormalStop(stnNames[stnids[nStationIndex]]))
                    {
                        // The circle is centred on the train point taken with the flag !IsDown.
                        PointF circlePoints = trDrawingFunctions.GetTrainLinePointForThisStation(trnItem, fOffsetY, bstationnamesheader, dgSetting
                            , stnNames[stnids[nStationIndex]], !trnItem.IsDown, stnsDic, nStartHourForDrawing, stnsDic[stnNames[nFirstStnID]].Distance);

                        float fPointX1 = dgFrame.GetHourStringPoint(fOffsetY, bstationnamesheader, nStartHourForDrawing, nStartHourForDrawing, dgSetting).X;
                        float fPointX2 = dgFrame.GetHourStringPoint(fOffsetY, bstationnamesheader, nEndHourForDrawing, nStartHourForDrawing, dgSetting).X;

                        // The whole circle, not just its centre, must fit inside the hour window.
                        // IsFirstStation and IsLastStation return false for a train with a single
                        // timetable entry, so such a train does not skip a circle here.
                        if ((circlePoints.X - dStationCircleSize / 2 * fCommonZoom / 100 >= fPointX1 && circlePoints.X + dStationCircleSize / 2 * fCommonZoom / 100 <= fPointX2)
                            && (IsFirstStation(trnItem, stnids[nStationIndex], stnNames) == false && IsLastStation(trnItem, stnids[nStationIndex], stnNames) == false))
                        {
                            RectangleF rect = new RectangleF(circlePoints.X - dStationCircleSize / 2 * fCommonZoom / 100, circlePoints.Y - dStationCircleSize / 2 * fCommonZoom / 100
                                , dStationCircleSize * fCommonZoom / 100, dStationCircleSize * fCommonZoom / 100);

                            // The white fill covers the train line that was drawn earlier; the
                            // outline is then drawn with the train's pen.
                            SolidBrush brushCircle = new SolidBrush(Color.White);
                            g.FillEllipse(brushCircle, rect);

                            g.DrawEllipse(GetTrainPen(trnItem, dgSetting), rect);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Draws an operational-stop arrow at the first station of each segment that is an
        /// operational stop. The arrow's direction comes from that segment, so the train's last
        /// station never gets one.
        /// </summary>
        private void DrawOperationalStopGraphic(float fOffsetY, DiagramInfo.TrainItem trnItem, bool bstationnamesheader, System.Drawing.Graphics g
            , List<int> stnids, int nFirstStnID, int nLastStnID, DiagramInfo.DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnsDic)
        {
            for (int i = 0; i < stnids.Count - 1; i++)
            {
                int nStnID1 = stnids[i];
                int nStnID2 = stnids[i + 1];

                if (trnItem.IsOperationalStop(stnNames[nStnID1]))
                {
                    DrawArrowGraphicAtThisStation(fOffsetY, trnItem, bstationnamesheader, g, nStnID1, nStnID2, nStnID1, true
                        , nFirstStnID, nLastStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnsDic);
                }
            }
        }

        /// <summary>
        /// Returns whether nStnID is the train's start station ID (for down trains) or its end
        /// station ID (for up trains). A train with exactly one timetable entry always returns
        /// false.
        /// </summary>
        private bool IsFirstStation(DiagramInfo.TrainItem item, int nStnID, List<string> stnNames)
        {
            if (item.GetTimetableCount() == 1)
            {
                return false;
            }

            int nFirstStnID;
            if (item.IsDown)
            {
                nFirstStnID = item.GetStartStnID(stnNames);
            }
            else
            {
                nFirstStnID = item.GetEndStnID(stnNames);
            }

            return nStnID == nFirstStnID;
        }

        /// <summary>
        /// Mirrors IsFirstStation: it uses the end station ID for down trains and the start station
        /// ID for up trains, and also returns false when there is only one timetable entry.
        /// </summary>
        private bool IsLastStation(DiagramInfo.TrainItem item, int nStnID, List<string> stnNames)
        {
            if (item.GetTimetableCount() == 1)
            {
                return false;
            }

            int nLastStnID;
            if (item.IsDown)
            {
                nLastStnID = item.GetEndStnID(stnNames);
            }
            else
            {
                nLastStnID = item.GetStartStnID(stnNames);
            }

            return nStnID == nLastStnID;
        }

        /// <summary>
        /// Entry point for drawing trains. Each enabled direction draws its trains and then its
        /// signs, so when both are enabled the up trains are painted over the down signs. bPrinting
        /// is passed only to the sign drawing.
        /// </summary>
        public void DrawTrains(int nLineID, float fOffsetY, bool bIsDownDrawing, bool bIsUpDrawing, bool bstationnamesheader, System.Drawing.Graphics g
            , bool bPrinting, int nFirstStnID, int nLastStnID, DiagramInfo.TrainInfo trnInfo, DiagramInfo.LineInfo lnInfo, DiagramInfo.DiagramSetting dgSetting
            , int nStartHourForDrawing, int nEndHourForDrawing, DiagramDrawingInfo diaDrawingInfo, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnDic)
        {
            if (bIsDownDrawing)
            {
                DrawTrains(nLineID, fOffsetY, bstationnamesheader, true, g, nFirstStnID, nLastStnID, trnInfo, lnInfo, dgSetting, nStartHourForDrawing, nEndHourForDrawing, diaDrawingInfo, stnNames, stnDic);
                trnSigns.DrawSigns(fOffsetY, bstationnamesheader, lnInfo, true, g, bPrinting, nFirstStnID, nLastStnID, diaDrawingInfo, trnInfo, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnDic);
            }

            if (bIsUpDrawing)
            {
                DrawTrains(nLineID, fOffsetY, bstationnamesheader, false, g, nFirstStnID, nLastStnID, trnInfo, lnInfo, dgSetting, nStartHourForDrawing, nEndHourForDrawing, diaDrawingInfo, stnNames, stnDic);
                trnSigns.DrawSigns(fOffsetY, bstationnamesheader, lnInfo, false, g, bPrinting, nFirstStnID, nLastStnID, diaDrawingInfo, trnInfo, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnDic);
            }
        }
    }
}
