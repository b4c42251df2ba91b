/*
 * Draws the fixed frame of a time-against-distance train diagram: a left header with distance and
 * station-name columns, one horizontal line per station, vertical hour lines and dashed or solid
 * minute ticks. The private helpers turn station distances, zoom percentages and FixedValues
 * constants into pixel positions and rectangles, and InitializeBackgroundBitmap calls them in turn
 * to paint everything either into a cached screen bitmap or straight onto a printing Graphics.
 * DrawDiagramFrame later blits that cached bitmap, and ClearBackgroundBitmap drops it. Stations
 * arrive as an ordered name list plus a dictionary from name to StationItem, and every index
 * argument refers to that list. SetFrameColor should run before painting, because all pens and
 * brushes except the siding red use the stored color.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MultiLanguage;
using DiagramInfo;
using FunctionLib;
using System.Globalization;
using DiagramLineType = DiagramInfo.DiagramEnums.LineType;
using StationType = DiagramInfo.DiagramEnums.StationType;

namespace DiagramPictureBox
{
    /// <summary>
    /// Holds the drawing state shared between calls: the frame color, the culture read at
    /// construction and the screen bitmap. The position and rectangle helpers depend only on their
    /// arguments and FixedValues constants.
    /// </summary>
    public class DiagramFrame
    {
        /// <summary>
        /// Frame color for every pen and brush except the red siding pen. Until SetFrameColor runs
        /// it holds default(Color), which is Color.Empty with alpha 0, so anything drawn with it
        /// would not show.
        /// </summary>
        private Color frcolor;
        /// <summary>
        /// Screen cache. InitializeBackgroundBitmap creates it only on a first initialization and
        /// paints into it on later calls. DrawDiagramFrame copies it to the screen, and
        /// ClearBackgroundBitmap sets it to null.
        /// </summary>
        private Bitmap m_BackgroundBitmap;
        /// <summary>
        /// Bitmap that DrawDiagramFrame draws when printing, if it is not null.
        /// ClearBackgroundBitmap resets it together with the screen cache.
        /// </summary>
        private Bitmap m_BackgroundBitmapForPrinting;
        /// <summary>
        /// Culture that picks the localized header titles and the smaller header-title font size
        /// for cultures other than ja-JP.
        /// </summary>
        CultureInfo m_Culture;

        public DiagramFrame()
        {
            this.m_BackgroundBitmap=null;
            this.m_BackgroundBitmapForPrinting=null;
            // The culture is read once, so later changes to the thread culture do not reach an
            // existing frame.
            m_Culture = CultureInfo.CurrentCulture;
        }

        #region ŠÖē”
        /// <summary>
        /// Maps a distance along the line to a screen y. The distance from the first drawn station
        /// is scaled by PICTUREDISTANCEZOOM and the percentage fStationsZoom, shifted down by the
        /// top margin PICTURETOPSIZEY, scaled by the overall percentage fZoom and finally moved by
        /// the scroll offset.
        /// </summary>
        private float GetStationLineYFromDistance(float fOffsetY,float fDis, float fStartDis, float fZoom, float fStationsZoom)
        {
            // At fZoom 100 and fStationsZoom 100 this reduces to (fDis - fStartDis) *
            // PICTUREDISTANCEZOOM + PICTURETOPSIZEY + fOffsetY. When fDis equals fStartDis it
            // gives the top-margin y that GetHourStringPoint also uses. fZoom 200 doubles every
            // term except fOffsetY.
            return (float)(((fDis - fStartDis) * FixedValues.PICTUREDISTANCEZOOM * fStationsZoom / 100 + FixedValues.PICTURETOPSIZEY) * fZoom / 100 + fOffsetY);
        }

        /// <summary>
        /// Top edge of the header band, PICTURESTATIONSIZEY above the first station line. From top
        /// to bottom the header lines are: this line, the kilo header line (two thirds of the band
        /// up), the station header line (half), the from-beginning line (one third), then the first
        /// station line.
        /// </summary>
        private float GetStationHeaderTopLineY(float fOffsetY, float fZoom,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            // An empty station list gives the sentinel -1, and these header helpers do not index
            // the dictionary in that case.
            if (stnNames.Count == 0) return -1;
            // The two distance terms subtract to zero, so the result is (PICTURETOPSIZEY -
            // PICTURESTATIONSIZEY) * fZoom / 100 + fOffsetY. It does not depend on which station
            // comes first.
            return (float)((stnsDic[stnNames[0]].Distance - stnsDic[stnNames[0]].Distance + FixedValues.PICTURETOPSIZEY - FixedValues.PICTURESTATIONSIZEY) * fZoom / 100 + fOffsetY);
        }

        /// <summary>
        /// Line that closes the "kilometers" title box and opens the two distance-column header
        /// boxes under it.
        /// </summary>
        private float GetKiloHeaderLineY(float fOffsetY, float fZoom,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            if (stnNames.Count == 0) return -1;
            // Sits two thirds of the header band above the first station line, that is, one third
            // of the way down from the header top.
            return (float)((stnsDic[stnNames[0]].Distance - stnsDic[stnNames[0]].Distance + FixedValues.PICTURETOPSIZEY - FixedValues.PICTURESTATIONSIZEY * 2 / 3) * fZoom / 100 + fOffsetY);
        }

        /// <summary>
        /// X of the vertical line that separates the between-stations distance column (left) from
        /// the from-the-beginning distance column (right). The left margin is not counted in the
        /// column widths.
        /// </summary>
        private float GetKiloFromBeginningLineX(float fZoom)
        {
            // Left margin plus the width of the between-stations column, scaled by the zoom
            // percentage.
            return (float)((FixedValues.PICTURELEFTSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX) * fZoom / 100);
        }

        /// <summary>
        /// Lower edge of the from-the-beginning header box. Station 0's cumulative distance label
        /// is drawn below this line.
        /// </summary>
        private float GetKiloFromBeginningLineY(float fOffsetY, float fZoom,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            if (stnNames.Count == 0) return -1;
            // Sits one third of the header band above the first station line.
            return (float)((stnsDic[stnNames[0]].Distance - stnsDic[stnNames[0]].Distance + FixedValues.PICTURETOPSIZEY - FixedValues.PICTURESTATIONSIZEY / 3) * fZoom / 100 + fOffsetY);
        }

        /// <summary>
        /// X where the station-name column starts, after the margin and both distance columns. The
        /// station-type sign and then the name are placed to its right.
        /// </summary>
        private float GetStationHeaderLineX(float fZoom)
        {
            return (float)((FixedValues.PICTURELEFTSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * fZoom / 100);
        }

        /// <summary>
        /// Lower edge of the station-name title box. Station 0's name and type sign hang down from
        /// this line to the first station line.
        /// </summary>
        private float GetStationHeaderLineY(float fOffsetY, float fZoom,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            if (stnNames.Count == 0) return -1;
            return (float)((stnsDic[stnNames[0]].Distance - stnsDic[stnNames[0]].Distance + FixedValues.PICTURETOPSIZEY - FixedValues.PICTURESTATIONSIZEY / 2) * fZoom / 100 + fOffsetY);
        }


        /// <summary>
        /// Box for the kilometers title. It spans both distance columns from the header top down to
        /// the kilo header line. An empty list yields an all-zero rectangle.
        /// </summary>
        private System.Drawing.RectangleF GetKiloHeaderRectangle(float fOffsetY, float fZoom,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            if (stnNames.Count == 0) return new RectangleF(0f, 0f, 0f, 0f);
            // Height = kilo header line minus header top = one third of PICTURESTATIONSIZEY scaled
            // by fZoom.
            return new System.Drawing.RectangleF((float)(FixedValues.PICTURELEFTSIZEX * fZoom / 100), (float)(GetStationHeaderTopLineY(fOffsetY, fZoom,stnNames,stnsDic)), (float)(GetStationHeaderLineX(fZoom) - FixedValues.PICTURELEFTSIZEX * fZoom / 100), (float)(GetKiloHeaderLineY(fOffsetY, fZoom,stnNames,stnsDic) - GetStationHeaderTopLineY(fOffsetY, fZoom,stnNames,stnsDic)));
        }

        /// <summary>
        /// Box for the station-name title. It runs across the station column from the header top
        /// down to the station header line, so it covers the upper half of the header band.
        /// </summary>
        private System.Drawing.RectangleF GetStopsHeaderRectangle(float fOffsetY, float fZoom,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            if (stnNames.Count == 0) return new RectangleF(0f, 0f, 0f, 0f);
            return new System.Drawing.RectangleF((float)GetStationHeaderLineX(fZoom), (float)GetStationHeaderTopLineY(fOffsetY, fZoom,stnNames,stnsDic), (float)((FixedValues.PICTURELEFTSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX + FixedValues.PICTURESTATIONSIZEX) * fZoom / 100 - GetStationHeaderLineX(fZoom)), (float)(GetStationHeaderLineY(fOffsetY, fZoom,stnNames,stnsDic) - GetStationHeaderTopLineY(fOffsetY, fZoom,stnNames,stnsDic)));
        }

        /// <summary>
        /// Box for the between-stations title in the left distance column. It runs from the kilo
        /// header line down to the first station line, which GetStationLineY(…, 0, 0, …) returns as
        /// the top-margin y.
        /// </summary>
        private System.Drawing.RectangleF GetBetweenHeaderRectangle(float fOffsetY, float fZoom, float fStationsZoom,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            return new System.Drawing.RectangleF((float)(FixedValues.PICTURELEFTSIZEX * fZoom / 100), (float)GetKiloHeaderLineY(fOffsetY, fZoom,stnNames,stnsDic), (float)GetKiloFromBeginningLineX(fZoom) - FixedValues.PICTURELEFTSIZEX * fZoom / 100, (float)(GetStationLineY(fOffsetY, 0, 0, fZoom, fStationsZoom,stnNames,stnsDic)) - GetKiloHeaderLineY(fOffsetY, fZoom,stnNames,stnsDic));
        }

        /// <summary>
        /// Box for the from-the-beginning title in the right distance column. It runs from the kilo
        /// header line down to the from-beginning line, the middle third of the band.
        /// </summary>
        private System.Drawing.RectangleF GetFromBeginningHeaderRectangle(float fOffsetY, float fZoom,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            return new System.Drawing.RectangleF((float)GetKiloFromBeginningLineX(fZoom), (float)GetKiloHeaderLineY(fOffsetY, fZoom,stnNames,stnsDic), (float)(GetStationHeaderLineX(fZoom) - (GetKiloFromBeginningLineX(fZoom))), (float)(GetKiloFromBeginningLineY(fOffsetY, fZoom,stnNames,stnsDic) - GetKiloHeaderLineY(fOffsetY, fZoom,stnNames,stnsDic)));
        }

        /// <summary>
        /// Builds frame line segments as consecutive point pairs, which InitializeBackgroundBitmap
        /// draws as points[2k] to points[2k+1] with the bold pen. First come the vertical
        /// header-column borders, then the four horizontal header lines when the header box is
        /// drawn, then one vertical line per drawn hour. Every vertical runs from the first to the
        /// last drawn station, or up to the header top when the header box applies.
        /// </summary>
        private PointF[] GetFrameLinePoints(float fOffsetY, bool bstationnamesheader, bool bstationnamesheaderbox, DiagramInfo.DiagramSetting dgSetting,int nStartHourForDrawing,int nEndHourForDrawing, int nFirstStnID, int nLastStnID, float fZoom, float fStationsZoom,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            int ilinedraw;
            // Used as a 0/1 multiplier: with 0, every header column width drops out of the x sums
            // and the frame starts right at the left margin.
            if (bstationnamesheader) ilinedraw = 1; else ilinedraw = 0;
            int iIsFirstStation;
            // The header box is drawn only when the visible range starts at station 0. A range
            // that starts further down has no header box.
            if (nFirstStnID == 0) iIsFirstStation = 1; else iIsFirstStation = 0;

            PointF[] points = new PointF[0];
            Array.Resize(ref points, 2);

            #region ’Ź²½ęåč³°

            // Distances of the first and last drawn stations set the y span of every vertical
            // frame line.
            float fBegDis = 0;
            if (stnNames.Count >= nFirstStnID)
            {
                fBegDis = stnsDic[stnNames[nFirstStnID]].Distance;
            }
            float fEndDis = 0;
            if (stnNames.Count >= nLastStnID)
            {
                fEndDis = stnsDic[stnNames[nLastStnID]].Distance;
            }
            // Vertical at the right edge of the header (with ilinedraw 0, at the left margin). It
            // is also where hour 0 sits, which is why the hour loops below start at i = 1.
            if (ilinedraw == 1 && iIsFirstStation == 1 && bstationnamesheaderbox != false)
            {
                points[0] = new PointF((FixedValues.PICTURELEFTSIZEX + (FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX + FixedValues.PICTURESTATIONSIZEX) * ilinedraw) * fZoom / 100, GetStationHeaderTopLineY(fOffsetY, fZoom,stnNames,stnsDic));
            }
            else
            {
                points[0] = new PointF((FixedValues.PICTURELEFTSIZEX + (FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX + FixedValues.PICTURESTATIONSIZEX) * ilinedraw) * fZoom / 100, GetStationLineYFromDistance(fOffsetY,fBegDis, fBegDis, fZoom, fStationsZoom));
            }
            points[1] = new PointF((FixedValues.PICTURELEFTSIZEX + (FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX + FixedValues.PICTURESTATIONSIZEX) * ilinedraw) * fZoom / 100, GetStationLineYFromDistance(fOffsetY, fEndDis, fBegDis, fZoom, fStationsZoom));


            // Adds three more verticals at the left margin, at the between/from-beginning border
            // and at the start of the station-name column. Each reaches up to the header top only
            // in the header-box case, except the border at points[4], which stops at the kilo
            // header line below the kilometers title.
            if (ilinedraw == 1)
            {
                Array.Resize(ref points, points.Length + 6);
                if (iIsFirstStation == 1 && bstationnamesheaderbox != false)
                {
                    points[2] = new PointF(FixedValues.PICTURELEFTSIZEX * fZoom / 100, GetStationHeaderTopLineY(fOffsetY, fZoom,stnNames,stnsDic));
                }
                else
                {
                    points[2] = new PointF(FixedValues.PICTURELEFTSIZEX * fZoom / 100, GetStationLineYFromDistance(fOffsetY,fBegDis, fBegDis, fZoom, fStationsZoom));
                }
                points[3] = new PointF(FixedValues.PICTURELEFTSIZEX * fZoom / 100, GetStationLineYFromDistance(fOffsetY, fEndDis, fBegDis, fZoom, fStationsZoom));
                if (iIsFirstStation == 1 && bstationnamesheaderbox != false)
                {
                    points[4] = new PointF((float)(GetKiloFromBeginningLineX(fZoom)), GetKiloHeaderLineY(fOffsetY, fZoom,stnNames,stnsDic));
                }
                else
                {
                    points[4] = new PointF((float)(GetKiloFromBeginningLineX(fZoom)), GetStationLineYFromDistance(fOffsetY, fBegDis, fBegDis, fZoom, fStationsZoom));
                }
                points[5] = new PointF((float)(GetKiloFromBeginningLineX(fZoom)), GetStationLineYFromDistance(fOffsetY, fEndDis, fBegDis, fZoom, fStationsZoom));
                if (iIsFirstStation == 1 && bstationnamesheaderbox != false)
                {
                    points[6] = new PointF((FixedValues.PICTURELEFTSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * fZoom / 100, GetStationHeaderTopLineY(fOffsetY, fZoom,stnNames,stnsDic));
                }
                else
                {
                    points[6] = new PointF((FixedValues.PICTURELEFTSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * fZoom / 100, GetStationLineYFromDistance(fOffsetY, fBegDis, fBegDis, fZoom, fStationsZoom));
                }
                points[7] = new PointF((FixedValues.PICTURELEFTSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * fZoom / 100, GetStationLineYFromDistance(fOffsetY,fEndDis, fBegDis, fZoom, fStationsZoom));
                if (iIsFirstStation == 1)
                {
                    if (bstationnamesheaderbox != false)
                    {
                        // Eight more points give four horizontals: the header top across all
                        // columns, the station header line across the station column, the kilo
                        // header line across both distance columns, and the from-beginning line
                        // across only the right distance column.
                        Array.Resize(ref points, points.Length + 8);
                        points[8] = new PointF(FixedValues.PICTURELEFTSIZEX * fZoom / 100, GetStationHeaderTopLineY(fOffsetY, fZoom,stnNames,stnsDic));
                        points[9] = new PointF((FixedValues.PICTURELEFTSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX + FixedValues.PICTURESTATIONSIZEX) * fZoom / 100, GetStationHeaderTopLineY(fOffsetY, fZoom,stnNames,stnsDic));

                        points[10] = new PointF((float)(GetStationHeaderLineX(fZoom)), GetStationHeaderLineY(fOffsetY, fZoom,stnNames,stnsDic));
                        points[11] = new PointF((FixedValues.PICTURELEFTSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX + FixedValues.PICTURESTATIONSIZEX) * fZoom / 100, GetStationHeaderLineY(fOffsetY, fZoom,stnNames,stnsDic));

                        points[12] = new PointF(FixedValues.PICTURELEFTSIZEX * fZoom / 100, GetKiloHeaderLineY(fOffsetY, fZoom,stnNames,stnsDic));
                        points[13] = new PointF((FixedValues.PICTURELEFTSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * fZoom / 100, GetKiloHeaderLineY(fOffsetY, fZoom,stnNames,stnsDic));

                        points[14] = new PointF((FixedValues.PICTURELEFTSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX) * fZoom / 100, GetKiloFromBeginningLineY(fOffsetY, fZoom,stnNames,stnsDic));
                        points[15] = new PointF((FixedValues.PICTURELEFTSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * fZoom / 100, GetKiloFromBeginningLineY(fOffsetY, fZoom,stnNames,stnsDic));
                    }
                }

            }
            #endregion

            #region ĆåčÓéčå„ā¢

            // Index where the hour-line pairs start, whether 2, 8 or 16 points were added above.
            int lenforstnline;
            lenforstnline = points.Length;
            // Continuous mode: hour lines sit one PICTUREHOURSIZEX apart, counted from the first
            // drawn hour.
            if (dgSetting.IsBeginEndNoDraw)
            {
                Array.Resize(ref points, points.Length + 2 * (dgSetting.EndHour - dgSetting.StartHour));
                // For nStartHourForDrawing 4 and nEndHourForDrawing 25 this adds 21 lines at
                // offsets 1 to 21 hour widths. Offset 0 is already the header's right border.
                for (int i = 1; i <= nEndHourForDrawing - nStartHourForDrawing; i++)
                {
                    int idx = lenforstnline + (i - 1) * 2;
                    points[idx] = new PointF((FixedValues.PICTURELEFTSIZEX + (FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * ilinedraw + i * FixedValues.PICTUREHOURSIZEX) * fZoom / 100, GetStationLineYFromDistance(fOffsetY, fBegDis, fBegDis, fZoom, fStationsZoom));
                    points[idx + 1] = new PointF((FixedValues.PICTURELEFTSIZEX + (FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * ilinedraw + i * FixedValues.PICTUREHOURSIZEX) * fZoom / 100, GetStationLineYFromDistance(fOffsetY, fEndDis, fBegDis, fZoom, fStationsZoom));
                }
            }
            else
            {
                // Gap mode: the 24-hour day is drawn with hours strictly between NoDrawStartHour
                // and NoDrawEndHour left out. The points kept are 24 - NoDrawEndHour +
                // NoDrawStartHour + 1 pairs. For example, start 1 and end 5 keep hours 1 and 5 to
                // 24, which is 21 pairs.
                int iSpaceCount = lenforstnline;
                Array.Resize(ref points, points.Length + 2 * (24 - dgSetting.NoDrawEndHour + dgSetting.NoDrawStartHour + 1));
                for (int i = 1; i <= 24; i++)
                {
                    // Hours inside the gap get no line and no slot; iSpaceCount does not advance
                    // for them.
                    if (i > dgSetting.NoDrawStartHour && i < dgSetting.NoDrawEndHour)
                    {
                    }
                    else
                    {
                        if (i <= dgSetting.NoDrawStartHour)
                        {
                            points[iSpaceCount] = new PointF((FixedValues.PICTURELEFTSIZEX + (FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * ilinedraw + i * FixedValues.PICTUREHOURSIZEX) * fZoom / 100, GetStationLineYFromDistance(fOffsetY, fBegDis, fBegDis, fZoom, fStationsZoom));
                            points[iSpaceCount + 1] = new PointF((FixedValues.PICTURELEFTSIZEX + (FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * ilinedraw + i * FixedValues.PICTUREHOURSIZEX) * fZoom / 100, GetStationLineYFromDistance(fOffsetY, fEndDis, fBegDis, fZoom, fStationsZoom));
                        }
                        else
                        {
                            // Hours at or after NoDrawEndHour are placed after NoDrawStartHour
                            // full hours plus the fixed gap width OFFSETX_NODRAWHOURS. Hour
                            // NoDrawEndHour therefore sits exactly OFFSETX_NODRAWHOURS to the
                            // right of hour NoDrawStartHour.
                            points[iSpaceCount] = new PointF((FixedValues.PICTURELEFTSIZEX + (FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * ilinedraw + dgSetting.NoDrawStartHour * FixedValues.PICTUREHOURSIZEX + FixedValues.OFFSETX_NODRAWHOURS + (i - dgSetting.NoDrawEndHour) * FixedValues.PICTUREHOURSIZEX) * fZoom / 100, GetStationLineYFromDistance(fOffsetY, fBegDis, fBegDis, fZoom, fStationsZoom));
                            points[iSpaceCount + 1] = new PointF((FixedValues.PICTURELEFTSIZEX + (FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * ilinedraw + dgSetting.NoDrawStartHour * FixedValues.PICTUREHOURSIZEX + FixedValues.OFFSETX_NODRAWHOURS + (i - dgSetting.NoDrawEndHour) * FixedValues.PICTUREHOURSIZEX) * fZoom / 100, GetStationLineYFromDistance(fOffsetY, fEndDis, fBegDis, fZoom, fStationsZoom));
                        }
                        iSpaceCount += 2;
                    }
                }
            }

            #endregion

            return points;
        }

        /// <summary>
        /// Minute ticks inside hour h, as vertical point pairs between the first and last drawn
        /// stations. A tick is placed at every minute 1 to 59 that is a multiple of nScale. For
        /// example, nScale 5 gives ticks at minutes 5, 10, …, 55, which is 11 pairs. Minute 0 and
        /// minute 60 are left to the hour lines.
        /// </summary>
        private PointF[] GetScaleLinePoints(float fOffsetY, bool bstationnamesheader, int h, DiagramInfo.DiagramSetting dgSetting, int nStartHourForDrawing, int nFirstStnID, int nLastStnID, float fZoom, float fStationsZoom,int nScale,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            PointF[] points = new PointF[0];
            float fBegDis = 0;
            float fEndDis = 0;
            // Without stations both distances stay 0, so every tick collapses to zero height at
            // the top margin.
            if (stnNames.Count >= 1)
            {
                fBegDis = stnsDic[stnNames[nFirstStnID]].Distance;
                fEndDis = stnsDic[stnNames[nLastStnID]].Distance;
            }
            // Width of one minute in pixels at the current zoom: one sixtieth of an hour width.
            float fScaleSize = (float)(FixedValues.PICTUREHOURSIZEX / 60 * fZoom / 100);
            for (int i = 1; i <= 59; i++)
            {
                if (i % nScale == 0)
                {
                    Array.Resize(ref points, points.Length + 2);
                    // Only the x of the hour point is used, so ticks follow the same continuous or
                    // gap layout as the hour labels.
                    points[points.Length - 2] = new PointF(GetHourStringPoint(fOffsetY,bstationnamesheader, h, nStartHourForDrawing, dgSetting).X + fScaleSize * i, GetStationLineYFromDistance(fOffsetY, fBegDis, fBegDis, fZoom, fStationsZoom));
                    points[points.Length - 1] = new PointF(GetHourStringPoint(fOffsetY, bstationnamesheader, h, nStartHourForDrawing, dgSetting).X + fScaleSize * i, GetStationLineYFromDistance(fOffsetY, fEndDis, fBegDis, fZoom, fStationsZoom));
                }
            }
            return points;
        }

        /// <summary>
        /// For a tick spacing nScale, returns how many ticks make up ten minutes, so that
        /// InitializeBackgroundBitmap can draw every ten-minute tick solid. Scale 1 gives every
        /// 10th tick, scale 2 every 5th and scale 10 every tick.
        /// </summary>
        private int GetTenMinuteIDForScaleLines(int nScale)
        {
            if (nScale == 1)
            {
                return 10;
            }
            if (nScale == 2)
            {
                return 5;
            }
            if (nScale == 10)
            {
                return 1;
            }
            // Any other scale gives -1. Every integer modulo -1 is 0, so with it every tick is
            // drawn solid.
            return -1;
        }

        /// <summary>
        /// Builds four points per station from nFirstStnID to nLastStnID, giving three segments: a
        /// header piece at the offset y (Distance + StnLineOffset), a sloped piece that joins it to
        /// the true-distance y at the header's right edge, and the line across the timetable. With
        /// StnLineOffset 0 the sloped piece is horizontal.
        /// </summary>
        private PointF[] GetStationLinePoints(float fOffsetY, bool bstationnamesheader, DiagramInfo.DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing, int nFirstStnID, int nLastStnID,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            int ilinedraw;
            if (bstationnamesheader) ilinedraw = 1; else ilinedraw = 0;
            PointF[] points = new PointF[0];
            // Station i occupies slots (i - nFirstStnID) * 4 to +3, so the array has four slots
            // per drawn station.
            Array.Resize(ref points, (nLastStnID - nFirstStnID + 1) * 4);

            for (int i = nFirstStnID; i <= nLastStnID; i++)
            {
                // The zoom values come from dgSetting rather than from separate parameters.
                points[(i - nFirstStnID) * 4] = new PointF((float)(FixedValues.PICTURELEFTSIZEX * dgSetting.Zoom / 100), GetStationLineYFromDistance(fOffsetY, stnsDic[stnNames[i]].Distance + stnsDic[stnNames[i]].StnLineOffset, stnsDic[stnNames[nFirstStnID]].Distance, dgSetting.Zoom, dgSetting.StationsZoom));
                float fXZoom = (FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX - FixedValues.DECLINEDLINEWIDTHX_STATIONLINEOFFSET) * ilinedraw * dgSetting.Zoom / 100;
                // Ends DECLINEDLINEWIDTHX_STATIONLINEOFFSET short of the header's right edge,
                // which leaves horizontal room for the sloped joining piece. Without a header,
                // ilinedraw makes fXZoom 0 and all three header points share the left-margin x.
                points[1 + (i - nFirstStnID) * 4] = new PointF((float)(FixedValues.PICTURELEFTSIZEX * dgSetting.Zoom / 100 + fXZoom), GetStationLineYFromDistance(fOffsetY, stnsDic[stnNames[i]].Distance + stnsDic[stnNames[i]].StnLineOffset, stnsDic[stnNames[nFirstStnID]].Distance, dgSetting.Zoom, dgSetting.StationsZoom));
                fXZoom = (FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * ilinedraw * dgSetting.Zoom / 100;
                points[2 + (i - nFirstStnID) * 4] = new PointF((float)(FixedValues.PICTURELEFTSIZEX * dgSetting.Zoom / 100 + fXZoom), GetStationLineYFromDistance(fOffsetY, stnsDic[stnNames[i]].Distance, stnsDic[stnNames[nFirstStnID]].Distance, dgSetting.Zoom, dgSetting.StationsZoom));
                // NoLine stations get a zero-length timetable segment, so only their header pieces
                // are drawn.
                if (stnsDic[stnNames[i]].LnType == DiagramLineType.NoLine)
                {
                    points[3 + (i - nFirstStnID) * 4] = points[2 + (i - nFirstStnID) * 4];
                }
                else
                {
                    // Full diagram width, header plus hour span, so the line ends at the last hour
                    // line.
                    float fXWholeZoom = GetDiagramWidth(bstationnamesheader, dgSetting, nStartHourForDrawing,nEndHourForDrawing);
                    points[3 + (i - nFirstStnID) * 4] = new PointF(FixedValues.PICTURELEFTSIZEX * dgSetting.Zoom / 100 + fXWholeZoom, GetStationLineYFromDistance(fOffsetY, stnsDic[stnNames[i]].Distance, stnsDic[stnNames[nFirstStnID]].Distance, dgSetting.Zoom, dgSetting.StationsZoom));
                }
            }
            return points;
        }

        /// <summary>
        /// Builds a new pen for one station line. It is red when siding drawing is on and
        /// autoTrainInfo reports a siding possible at that station, otherwise it uses the frame
        /// color. Width is 2 for the first and last station of the whole list (not of the drawn
        /// range) and for thick line types, otherwise 1.
        /// </summary>
        private Pen GetStationPen(int nStnID,bool bstationnamesheader,DiagramInfo.DiagramSetting dgSetting, DiagramInfo.AutomaticTrainInfo autoTrainInfo,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            DiagramInfo.DiagramEnums.LineType lntyp = stnsDic[stnNames[nStnID]].LnType;
            bool bsiding = dgSetting.bSidingDrawing;
            bool isidingpossible = autoTrainInfo.GetIsSidingPossible(stnNames[nStnID]);
            Pen pen;
            if (bsiding && isidingpossible != false)
            {
                pen = new Pen(Color.Red, 1);
            }
            else
            {
                pen = new Pen(frcolor, 1);

            }
            if (nStnID == 0 || nStnID==stnNames.Count-1)
            {
                pen.Width = 2;
            }
            else
            {
                if (lntyp == DiagramLineType.ThickSolid || lntyp==DiagramLineType.ThickDot)
                {
                    pen.Width = 2;
                }
                // InitializeBackgroundBitmap passes true for the two header pieces and false for
                // the timetable piece, so dot line types are dashed only across the timetable,
                // never in the header.
                if (!bstationnamesheader)
                {
                    if (lntyp == DiagramLineType.NarrowDot || lntyp == DiagramLineType.ThickDot)
                    {
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    }
                }
            }
            return pen;
        }

        /// <summary>
        /// Picks a base font size for station names from the mean distance between neighbouring
        /// stations: above 3 gives 10, above 2 gives 8.5, above 1 gives 7, anything else 5.5. A
        /// mean of exactly 3 falls to 8.5.
        /// </summary>
        private float GetDefaultStationFontSize(List<string> stnNames, Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            float fMeanBetDis = GetMeanBetweenStopDistance(stnNames, stnsDic);
            float defsize;
            if (fMeanBetDis > 3)
            {
                defsize = 10f;
            }
            else if (fMeanBetDis > 2)
            {
                defsize = 8.5f;
            }
            else if (fMeanBetDis > 1)
            {
                defsize = 7f;
            }
            else
            {
                defsize = 5.5f;
            }
            return defsize;
        }

        /// <summary>
        /// The sum of neighbour differences telescopes to last distance minus first distance. For
        /// example, stations at 0, 2.5 and 6 give 6 / 2 = 3.
        /// </summary>
        private float GetMeanBetweenStopDistance(List<string> stnNames, Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            float sum = 0;
            for (int i = 0; i < stnNames.Count - 1; i++)
            {
                float fPreDis = stnsDic[stnNames[i]].Distance;
                float fCurDis = stnsDic[stnNames[i + 1]].Distance;
                float fBet = fCurDis - fPreDis;
                sum += fBet;
            }

            // With a single station both the sum and the divisor are zero, and 0f / 0 is NaN. NaN
            // fails every comparison in GetDefaultStationFontSize, which then picks 5.5.
            return sum / (stnNames.Count - 1);
        }

        /// <summary>
        /// 12 points at 100% zoom, scaled linearly with the zoom percentage.
        /// </summary>
        private float GetHourFontSize(float fZoom)
        {
            return 12f * fZoom / 100;
        }

        /// <summary>
        /// Draws the hour numbers along the top line. In continuous mode it labels
        /// nStartHourForDrawing through nEndHourForDrawing inclusive. In gap mode it labels 0 to
        /// 24, skipping hours strictly inside the no-draw gap. The first label moves right by 0.9
        /// font size when the header is shown.
        /// </summary>
        private void DrawHourStrings(DiagramInfo.DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing, float fOffsetY, float fTopY, bool bstationnamesheader,Graphics g,SolidBrush defaultbrush)
        {
            Font hourfont = new System.Drawing.Font("Arial", GetHourFontSize(dgSetting.Zoom));
            if (dgSetting.IsBeginEndNoDraw)
            {
                for (int i = nStartHourForDrawing; i <= nEndHourForDrawing; i++)
                {
                    System.Drawing.PointF hourpoint = GetHourStringPoint(fOffsetY, bstationnamesheader, i,nStartHourForDrawing,dgSetting);
                    float fOffset;
                    if (i == nStartHourForDrawing && bstationnamesheader != false)
                    {
                        fOffset = 0.9f * hourfont.Size;
                    }
                    else
                    {
                        fOffset = 0;
                    }
                    DrawThisHourString(i, dgSetting, fTopY,hourpoint, fOffset, hourfont,g,defaultbrush);
                }
            }
            else
            {
                for (int i = 0; i <= 24; i++)
                {
                    if (i > dgSetting.NoDrawStartHour && i < dgSetting.NoDrawEndHour)
                    {
                        continue;
                    }
                    // In gap mode GetHourStringPoint ignores its nStartHour argument, so passing
                    // dgSetting.StartHour here does not shift positions.
                    PointF hourpoint = GetHourStringPoint(fOffsetY, bstationnamesheader, i,dgSetting.StartHour,dgSetting);
                    float fOffset;
                    if (i == 0 && bstationnamesheader != false)
                    {
                        fOffset = 0.9f * hourfont.Size;
                    }
                    else
                    {
                        fOffset = 0;
                    }
                    DrawThisHourString(i, dgSetting, fTopY,hourpoint, fOffset, hourfont,g,defaultbrush);

                }

            }
        }

        /// <summary>
        /// Draws one hour number above its hour point, one font height up. One-digit hours shift
        /// left by half the font size and two-digit hours by the full size, so the digits land
        /// roughly centered on the line. A second copy goes at fTopY when bHourDrawing is set and
        /// fTopY is greater than 100.
        /// </summary>
        private void DrawThisHourString(int h,DiagramSetting dgSetting,float fTopY,PointF hourpoint, float fOffset,Font hourfont,Graphics g,SolidBrush defaultbrush)
        {
            if (h < 10)
            {
                g.DrawString(h.ToString(), hourfont, defaultbrush, (float)hourpoint.X - hourfont.Size / 2 + fOffset, (float)(hourpoint.Y - hourfont.Height));
                if (dgSetting.bHourDrawing && (fTopY > 100))
                {
                    g.DrawString(h.ToString(), hourfont, defaultbrush, (float)(hourpoint.X - hourfont.Size / 2 + fOffset), fTopY);
                }
            }
            else
            {
                g.DrawString(h.ToString(), hourfont, defaultbrush, (float)(hourpoint.X - hourfont.Size + fOffset), (float)(hourpoint.Y - hourfont.Height));
                if (dgSetting.bHourDrawing && fTopY > 100)
                {
                    g.DrawString(h.ToString(), hourfont, defaultbrush, (float)(hourpoint.X - hourfont.Size + fOffset), fTopY);
                }

            }
        }
        /// <summary>
        /// Station font at defaultsize scaled by zoom. If its line height exceeds 80% of fHeight,
        /// it is rebuilt in proportion so the height comes to about 80%. For example, size 10 at
        /// 100% with height 15 in a 10-pixel box becomes 10 × 10 / 15 × 0.8 ≈ 5.3. A zero or
        /// negative fHeight skips the shrink.
        /// </summary>
        private Font GetStationFont(float fHeight, float defaultsize, float fZoom)
        {
            System.Drawing.Font sfontn = new System.Drawing.Font("Arial", (float)(defaultsize * fZoom / 100));
            if (fHeight > 0)
            {
                if (sfontn.Height > fHeight * 0.8)
                {
                    sfontn = new System.Drawing.Font("Arial", (float)(defaultsize * fZoom / 100 * fHeight / sfontn.Height * 0.8));
                }
            }
            return sfontn;
        }
        /// <summary>
        /// Font for distance labels and distance titles. Its base is 7 at 100% zoom, or 4 for
        /// header titles in any culture other than ja-JP. It shrinks in proportion until its height
        /// fits all of fHeight (no 80% margin here).
        /// </summary>
        private Font GetKiloHeaderFont(float fHeight, float fZoom, bool bIsHeaderTitle)
        {
            int fsize = 7;
            if(bIsHeaderTitle && m_Culture.Name != "ja-JP")
            {
                fsize = 4;
            }
            Font fontkilmtr = new Font("Arial", (float)(fsize * fZoom / 100));
            if (fHeight > 0)
            {
                if (fontkilmtr.Height > fHeight)
                {
                    fontkilmtr = new Font("Arial", (float)(fsize * fZoom / 100 * fHeight / fontkilmtr.Height));
                }
            }
            return fontkilmtr;
        }

        /// <summary>
        /// Right-aligns a number in a column by giving each character a fixed-width cell of
        /// PICTUREDEFAULTDSTSIZEX. The cells start at rect.X plus the slack left after the cells.
        /// For example, "12.5" starts four cell widths before the right edge. An empty string draws
        /// nothing.
        /// </summary>
        private void DrawDistanceString(string distance, RectangleF rect, System.Drawing.Graphics g, float fZoom)
        {
            float blank = (float)(rect.Width - FixedValues.PICTUREDEFAULTDSTSIZEX* fZoom / 100 * distance.Length);
            for (int c = 0; c < distance.Length; c++)
            {
                RectangleF rectn = new RectangleF((float)(rect.X + blank + FixedValues.PICTUREDEFAULTDSTSIZEX* fZoom / 100 * c), rect.Y, (float)(FixedValues.PICTUREDEFAULTDSTSIZEX* fZoom / 100), rect.Height);
                DrawDistanceInThisRectangle(distance.Substring(c, 1), rectn, g, fZoom);
            }
        }

        /// <summary>
        /// Draws one character centered horizontally and on the bottom of its cell, so labels sit
        /// just above the station line that closes the rectangle. The font is fitted to the cell
        /// height.
        /// </summary>
        private void DrawDistanceInThisRectangle(string s, RectangleF rect, System.Drawing.Graphics g, float fZoom)
        {
            SolidBrush branddist = new SolidBrush(frcolor);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center; sf.LineAlignment = StringAlignment.Far;
            g.DrawString(s, GetKiloHeaderFont(rect.Height, fZoom, false), branddist, rect, sf);
        }

        /// <summary>
        /// Cumulative distance with one decimal, formatted with the current culture's decimal
        /// separator.
        /// </summary>
        private string GetStationDistanceString(int nStnID,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            return stnsDic[stnNames[nStnID]].Distance.ToString("F1");
        }

        /// <summary>
        /// Cell for a station's cumulative distance in the right distance column, inset by 1/8 of
        /// the column width and 3/4 wide. It spans from the previous station's offset line down to
        /// this station's offset line. Station 0 starts at the from-beginning header line instead.
        /// </summary>
        private RectangleF GetFromBeginningDistanceRectangle(float fOffsetY, bool bstationnamesheaderbox, int nStnID, int nFirstStnID, float fZoom, float fStationsZoom,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            RectangleF rect;
            float fPreLineY;
            if (nStnID == 0)
            {
                fPreLineY = GetKiloFromBeginningLineY(fOffsetY, fZoom,stnNames,stnsDic);
            }
            else
            {
                fPreLineY = GetStationLineYFromDistance(fOffsetY, stnsDic[stnNames[nStnID-1]].Distance + stnsDic[stnNames[nStnID-1]].StnLineOffset, stnsDic[stnNames[nFirstStnID]].Distance, fZoom, fStationsZoom);
            }
            rect = new RectangleF((float)(GetKiloFromBeginningLineX(fZoom) + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX / 8 * fZoom / 100), fPreLineY, (float)(FixedValues.PICTUREFROMBEGINNINGKILOSIZEX * 3 / 4 * fZoom / 100), (float)(GetStationLineYFromDistance(fOffsetY, stnsDic[stnNames[nStnID]].Distance + stnsDic[stnNames[nStnID]].StnLineOffset, stnsDic[stnNames[nFirstStnID]].Distance, fZoom, fStationsZoom) - fPreLineY));
            // Without a header box, station 0's cell is stretched 10 pixels upward (unzoomed) so
            // the label has room above the first line.
            if (!bstationnamesheaderbox && nStnID == 0)
            {
                rect = new RectangleF(rect.X, rect.Y - 10, rect.Width, rect.Height + 10);
            }
            return rect;
        }

        /// <summary>
        /// Cell for the distance from the previous station, in the left distance column, between
        /// the previous and current station offset lines. Station 0 gets an empty rectangle, which
        /// matches the empty string GetBetweenStationsDistanceString returns for it.
        /// </summary>
        private RectangleF GetBetweenStationsDistanceRectangle(float fOffsetY, int nStnID, int nFirstStnID, float fZoom, float fStationsZoom,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            if (nStnID == 0)
            {
                return new RectangleF(0, 0, 0, 0);
            }
            float fBegDis = 0;
            if (stnNames.Count >= nFirstStnID)
            {
                fBegDis = stnsDic[stnNames[nFirstStnID]].Distance;
            }
            // The x inset uses one eighth of the from-beginning column width, and the width is
            // three quarters of the between-stations column.
            return new RectangleF((float)(FixedValues.PICTURELEFTSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX / 8) * fZoom / 100, GetStationLineYFromDistance(fOffsetY,stnsDic[stnNames[nStnID-1]].Distance + stnsDic[stnNames[nStnID-1]].StnLineOffset, fBegDis, fZoom, fStationsZoom), FixedValues.PICTUREBETWEENKILOSIZEX * 3 / 4 * fZoom / 100, GetStationLineYFromDistance(fOffsetY,stnsDic[stnNames[nStnID]].Distance + stnsDic[stnNames[nStnID]].StnLineOffset, fBegDis, fZoom, fStationsZoom) - GetStationLineYFromDistance(fOffsetY, stnsDic[stnNames[nStnID - 1]].Distance + stnsDic[stnNames[nStnID - 1]].StnLineOffset, fBegDis, fZoom, fStationsZoom));

        }

        /// <summary>
        /// Difference from the previous list entry with one decimal. For example, 12.3 minus 10.0
        /// gives "2.3".
        /// </summary>
        private string GetBetweenStationsDistanceString(int nStnID,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            if (nStnID == 0)
            {
                return "";
            }
            return (stnsDic[stnNames[nStnID]].Distance - stnsDic[stnNames[nStnID - 1]].Distance).ToString("F1");

        }

        /// <summary>
        /// Draws one station name spread across its cell in the station column.
        /// </summary>
        private void DrawStationNameString(float fOffsetY, bool bstationnamesheaderbox, System.Drawing.Graphics g, int nStnID, int nFirstStnID, float defaultsize, float fZoom, float fStationsZoom,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            string station = stnNames[nStnID];
            RectangleF rect = GetStationNameRectangle(fOffsetY, bstationnamesheaderbox, nStnID, nFirstStnID, fZoom, fStationsZoom,stnNames,stnsDic);
            DrawStationNameWithSpaces(station, rect, g, defaultsize, fZoom);
        }

        /// <summary>
        /// Places each character in a fixed-width cell. blank is the gap between cells when the
        /// first character touches the left edge and the last touches the right edge. For example,
        /// a width of 100, a cell of 10 and 3 characters give a gap of 35 and cells at 0, 45 and
        /// 90.
        /// </summary>
        private void DrawStationNameWithSpaces(string stnname, RectangleF rect, System.Drawing.Graphics g, float defaultsize, float fZoom)
        {
            if (stnname.Length > 1)
            {
                float blank =  (float)((rect.Width - stnname.Length * FixedValues.PICTUREDEFAULTSTNNAMESIZEX* fZoom / 100) / (stnname.Length - 1));
                if (blank > 0)
                {
                    for (int c = 0; c < stnname.Length; c++)
                    {
                        RectangleF rectn = new RectangleF((float)(rect.X + (FixedValues.PICTUREDEFAULTSTNNAMESIZEX* fZoom / 100 + blank) * c), rect.Y, (float)(FixedValues.PICTUREDEFAULTSTNNAMESIZEX* fZoom / 100), rect.Height);
                        DrawStationNameInThisRectangle(stnname.Substring(c, 1), rectn, g, defaultsize, fZoom);
                    }
                }
                else
                {
                    // When fixed cells do not fit, the width is split evenly instead, and each
                    // cell is truncated to whole pixels.
                    float eachwidth = (float)(rect.Width / stnname.Length);
                    float eachheight = rect.Height;
                    for (int c = 0; c < stnname.Length; c++)
                    {
                        Rectangle rectn = new Rectangle((int)(rect.X + eachwidth * c), (int)(rect.Y + rect.Height - eachheight), (int)eachwidth, (int)eachheight);
                        DrawStationNameInThisRectangle(stnname.Substring(c, 1), rectn, g, defaultsize, fZoom);

                    }
                }
            }
            else
            {
                // A single character (or an empty name) is centered in the cell.
                RectangleF rectn = new RectangleF(rect.X + rect.Width / 2 - FixedValues.PICTUREDEFAULTSTNNAMESIZEX* fZoom / 100 / 2, rect.Y, (float)(FixedValues.PICTUREDEFAULTSTNNAMESIZEX* fZoom / 100), rect.Height);
                DrawStationNameInThisRectangle(stnname, rectn, g, defaultsize, fZoom);
            }
        }

        /// <summary>
        /// Name cell to the right of the type-sign area. Vertically it is built like the distance
        /// cells, and station 0 starts at the station header line.
        /// </summary>
        private RectangleF GetStationNameRectangle(float fOffsetY, bool bstationnamesheaderbox, int nStnID, int nFirstStnID, float fZoom, float fStationsZoom,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            RectangleF rect;
            float fPreLineY;
            float fTopDis = stnsDic[stnNames[nFirstStnID]].Distance;
            if (nStnID == 0)
            {
                fPreLineY = GetStationHeaderLineY(fOffsetY, fZoom,stnNames,stnsDic);
            }
            else
            {
                fPreLineY = GetStationLineYFromDistance(fOffsetY, stnsDic[stnNames[nStnID - 1]].Distance + stnsDic[stnNames[nStnID - 1]].StnLineOffset, fTopDis, fZoom, fStationsZoom);
            }

            rect = new RectangleF((float)(GetStationHeaderLineX(fZoom) + FixedValues.PICTURESTATIONTYPESIGNSIZE * fZoom / 100), fPreLineY, (float)((FixedValues.PICTURESTATIONSIZEX - FixedValues.PICTURESTATIONTYPESIGNSIZE) * fZoom / 100), (float)(GetStationLineYFromDistance(fOffsetY, stnsDic[stnNames[nStnID]].Distance + stnsDic[stnNames[nStnID]].StnLineOffset, fTopDis, fZoom, fStationsZoom) - fPreLineY));
            if (!bstationnamesheaderbox && nStnID == 0)
            {
                rect = new RectangleF(rect.X, rect.Y - 10, rect.Width, rect.Height + 10);
            }
            return rect;

        }

        /// <summary>
        /// Draws one name character bottom-centered, with the font fitted to the cell height.
        /// </summary>
        private void DrawStationNameInThisRectangle(string s, RectangleF rect, System.Drawing.Graphics g, float defaultsize, float fZoom)
        {
            SolidBrush branddist = new SolidBrush(frcolor);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center; sf.LineAlignment = StringAlignment.Far;
            g.DrawString(s, GetStationFont(rect.Height, defaultsize, fZoom), branddist, rect, sf);
        }

        /// <summary>
        /// Draws the symbol for the station's StnType in the narrow sign area to the left of its
        /// name.
        /// </summary>
        private void DrawStationTypeSign(float fOffsetY, bool bstationnamesheaderbox, int nStnID, int nFirstStnID, System.Drawing.Graphics g, float defaultsize, float fZoom, float fStationsZoom,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            StationType stntyp = stnsDic[stnNames[nStnID]].StnType;
            RectangleF rect = GetStationTypeSignRectangle(fOffsetY, bstationnamesheaderbox, nStnID, nFirstStnID, fZoom, fStationsZoom,stnNames,stnsDic);
            DrawStationTypeSignInThisRectangle(stntyp, rect, g, defaultsize, fZoom);
        }

        /// <summary>
        /// Fits a square into the cell, bottom-aligned and horizontally centered. The square's side
        /// is the font height, or the smaller cell side when the cell is smaller than the font
        /// height in either direction. The square is then filled with the symbol for the station
        /// type.
        /// </summary>
        private void DrawStationTypeSignInThisRectangle(StationType stntyp, RectangleF rect, System.Drawing.Graphics g, float defaultsize, float fZoom)
        {
            Pen pen = new Pen(frcolor);
            SolidBrush branddist = new SolidBrush(frcolor);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center; sf.LineAlignment = StringAlignment.Far;
            Font sfontn = GetStationFont(rect.Height, defaultsize, fZoom);
            if (rect.Width < sfontn.Height || rect.Height < sfontn.Height)
            {
                float wholesize;
                if (rect.Width < rect.Height)
                {
                    wholesize = rect.Width;
                }
                else
                {
                    wholesize = rect.Height;
                }
                rect = new RectangleF(rect.X + rect.Width / 2 - wholesize / 2, rect.Y + rect.Height - wholesize, wholesize, wholesize);
            }
            else
            {
                rect = new RectangleF(rect.X + rect.Width / 2 - sfontn.Height / 2, rect.Y + rect.Height - sfontn.Height, sfontn.Height, sfontn.Height);
            }

            // NormalStationType, and any value not listed, draws nothing.
            switch (stntyp)
            {
                case StationType.NormalStationType:
                    break;

                case StationType.NoStaffStationType:
                    // Inflate with negative amounts takes 20% off each side, leaving a circle 60%
                    // of the square.
                    rect.Inflate(-rect.Width * 0.2f, -rect.Height * 0.2f);
                    g.FillPie(branddist, rect.X, rect.Y, rect.Width, rect.Height, 0, 360);
                    break;
                case StationType.TrustStationType:
                    rect.Inflate(-rect.Width * 0.2f, -rect.Height * 0.2f);
                    DrawTrustStationTypeSignInThisRectangle(g, rect);
                    break;
                case StationType.SignalStationType:
                    rect.Inflate(-rect.Width * 0.2f, -rect.Height * 0.2f);
                    DrawSignalStationTypeSignInThisRectangle(g, rect);
                    break;

                // Freight and switch-back stations get a letter instead of a shape.
                case StationType.FreightStationType:
                    g.DrawString("K", GetStationFont(rect.Height, defaultsize, fZoom), branddist, rect, sf);
                    break;
                case StationType.SwitchBackStationType:
                    g.DrawString("S", GetStationFont(rect.Height, defaultsize, fZoom), branddist, rect, sf);
                    break;

            }
        }

        /// <summary>
        /// Circle outline with one half filled.
        /// </summary>
        private void DrawTrustStationTypeSignInThisRectangle(System.Drawing.Graphics g, RectangleF rect)
        {
            Pen pen = new Pen(frcolor);
            g.DrawArc(pen, rect, 0, 360);
            float centerX = rect.X + rect.Width / 2;
            float centerY = rect.Y + rect.Height / 2;
            float angle = 90;
            // Translates to the center, rotates 90 degrees, fills a 0–180 degree pie, then undoes
            // both steps in reverse order so later drawing on g is not left rotated.
            g.TranslateTransform(centerX, centerY);
            g.RotateTransform(angle);
            SolidBrush branddist = new SolidBrush(frcolor);
            g.FillPie(branddist, -rect.Width / 2, -rect.Height / 2, rect.Width, rect.Height, 0, 180);
            g.RotateTransform(-angle);
            g.TranslateTransform(-centerX, -centerY);

        }

        /// <summary>
        /// Circle outline crossed by an X.
        /// </summary>
        private void DrawSignalStationTypeSignInThisRectangle(System.Drawing.Graphics g, RectangleF rect)
        {
            Pen pen = new Pen(frcolor);
            g.DrawArc(pen, rect, 0, 360);
            // Offsets of r/√2 from the center put the line ends on the circle at the 45-degree
            // points.
            float x1 = (float)(rect.X + rect.Width / 2 - (rect.Width / 2) / Math.Sqrt(2));
            float y1 = (float)(rect.Y + rect.Height / 2 - (rect.Height / 2) / Math.Sqrt(2));
            float wid1 = (float)(rect.Width / Math.Sqrt(2));
            float hei1 = (float)(rect.Height / Math.Sqrt(2));
            g.DrawLine(pen, x1, y1, x1 + wid1, y1 + hei1);

            y1 = (float)(rect.Y + rect.Height / 2 + (rect.Height / 2) / Math.Sqrt(2));
            hei1 = -hei1;
            g.DrawLine(pen, x1, y1, x1 + wid1, y1 + hei1);
        }

        /// <summary>
        /// Sign cell at the start of the station column, PICTURESTATIONTYPESIGNSIZE wide, with the
        /// same vertical span and station-0 rules as the name cell.
        /// </summary>
        private RectangleF GetStationTypeSignRectangle(float fOffsetY, bool bstationnamesheaderbox, int nStnID, int nFirstStnID, float fZoom, float fStationsZoom,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            RectangleF rect;
            float fTopDis = stnsDic[stnNames[nFirstStnID]].Distance;
            float fPreLineY;
            if (nStnID == 0)
            {
                fPreLineY = GetStationHeaderLineY(fOffsetY, fZoom,stnNames,stnsDic);
            }
            else
            {
                fPreLineY = GetStationLineYFromDistance(fOffsetY, stnsDic[stnNames[nStnID - 1]].Distance + stnsDic[stnNames[nStnID - 1]].StnLineOffset, fTopDis, fZoom, fStationsZoom);
            }

            rect = new RectangleF((float)(GetStationHeaderLineX(fZoom)), fPreLineY, (float)(FixedValues.PICTURESTATIONTYPESIGNSIZE * fZoom / 100), (float)(GetStationLineYFromDistance(fOffsetY, stnsDic[stnNames[nStnID]].Distance + stnsDic[stnNames[nStnID]].StnLineOffset, fTopDis, fZoom, fStationsZoom) - fPreLineY));
            if (!bstationnamesheaderbox && nStnID == 0)
            {
                rect = new RectangleF(rect.X, rect.Y - 10, rect.Width, rect.Height + 10);
            }
            return rect;
        }
        #endregion
        #region ćÆéč„ā¢

        /// <summary>
        /// Sets the color for all later pens and brushes. The bitmap already painted keeps its old
        /// color until it is repainted.
        /// </summary>
        public void SetFrameColor(Color color)
        {
            frcolor = color;
        }

        /// <summary>
        /// Width from the left margin to the last hour line: the header width (when shown) plus the
        /// x distance between the first and last hour points. The left margin is left out, so
        /// callers add it back.
        /// </summary>
        public float GetDiagramWidth(bool bstationnamesheader, DiagramInfo.DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing)
        {
            int ilinedraw;
            if (bstationnamesheader) ilinedraw = 1; else ilinedraw = 0;

            PointF pointlast;
            PointF pointend;
            // Continuous mode measures from the first to the last drawn hour. For example, hours 4
            // to 25 give 21 hour widths.
            if (dgSetting.IsBeginEndNoDraw)
            {
                pointlast = GetHourStringPoint(0f,bstationnamesheader, (int)nStartHourForDrawing,nStartHourForDrawing,dgSetting);
                pointend = GetHourStringPoint(0f,bstationnamesheader, (int)nEndHourForDrawing,nStartHourForDrawing,dgSetting);
            }
            else
            {
                // Gap mode measures from hour 0 to hour 24. For example, a gap from 1 to 5 at 100%
                // zoom gives 1 + 19 = 20 hour widths plus OFFSETX_NODRAWHOURS.
                pointlast = GetHourStringPoint(0f,bstationnamesheader, (int)(0),nStartHourForDrawing,dgSetting);
                pointend = GetHourStringPoint(0f,bstationnamesheader, (int)((24)),nStartHourForDrawing,dgSetting);
            }

            return (FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * ilinedraw * dgSetting.Zoom / 100 + (pointend.X - pointlast.X);
        }

        /// <summary>
        /// Point on the top line (the first station's y) at the x of hour nHour. Hour label
        /// positions, minute ticks and the diagram width all derive from it.
        /// </summary>
        public System.Drawing.PointF GetHourStringPoint(float fOffsetY, bool bstationnamesheader, int nHour,int nStartHour,DiagramInfo.DiagramSetting dgSetting)
        {
            int ilinedraw;
            if (bstationnamesheader) ilinedraw = 1; else ilinedraw = 0;

            PointF point = new PointF();

            if (dgSetting.IsBeginEndNoDraw)
            {
                // Continuous mode counts hour widths from nStartHour.
                point = new PointF((float)(FixedValues.PICTURELEFTSIZEX + (FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX + FixedValues.PICTURESTATIONSIZEX) * ilinedraw + (nHour - nStartHour) * FixedValues.PICTUREHOURSIZEX) * dgSetting.Zoom / 100, (float)(FixedValues.PICTURETOPSIZEY) * dgSetting.Zoom / 100 + fOffsetY);
            }
            else
            {
                // Gap mode puts hours up to NoDrawStartHour at full hour widths from hour 0. Later
                // hours come after the gap width, so hour NoDrawEndHour follows hour
                // NoDrawStartHour by OFFSETX_NODRAWHOURS. Hours inside the gap would land left of
                // that, and callers skip them.
                if (nHour <= dgSetting.NoDrawStartHour)
                {
                    point = new System.Drawing.PointF((FixedValues.PICTURELEFTSIZEX + (FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * ilinedraw + nHour * FixedValues.PICTUREHOURSIZEX) * dgSetting.Zoom / 100, (float)(FixedValues.PICTURETOPSIZEY) * dgSetting.Zoom / 100 + fOffsetY);
                }
                else
                {
                    point = new PointF((float)(FixedValues.PICTURELEFTSIZEX + (FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * ilinedraw + dgSetting.NoDrawStartHour * FixedValues.PICTUREHOURSIZEX + FixedValues.OFFSETX_NODRAWHOURS + (nHour - dgSetting.NoDrawEndHour) * FixedValues.PICTUREHOURSIZEX) * dgSetting.Zoom / 100, (float)(FixedValues.PICTURETOPSIZEY) * dgSetting.Zoom / 100 + fOffsetY);
                }
            }
            return point;
        }

        /// <summary>
        /// Same formula as GetStationLineYFromDistance, but it takes list indexes. It returns -1
        /// when either index is -1 or the list is empty.
        /// </summary>
        public float GetStationLineY(float fOffsetY, int nStnID, int nFirstStnID, float fZoom, float fStationsZoom, List<string> stnNames, Dictionary<string, DiagramInfo.StationItem> stnsDic)
        {
            if (nStnID == -1 || nFirstStnID == -1)
            {
                return -1f;
            }
            if (stnNames.Count == 0) return -1;


            float fDis = stnsDic[stnNames[nStnID]].Distance;
            float fStartDis = stnsDic[stnNames[nFirstStnID]].Distance;
            float fPictureMagnificationI = FixedValues.PICTUREDISTANCEZOOM * fStationsZoom / 100;
            return (float)(((fDis - fStartDis) * fPictureMagnificationI + FixedValues.PICTURETOPSIZEY) * fZoom / 100 + fOffsetY);
        }

        /// <summary>
        /// Copies the prepared screen or printing bitmap to the origin of g. When that bitmap is
        /// null it draws nothing.
        /// </summary>
        public void DrawDiagramFrame(System.Drawing.Graphics g, bool bPrinting)
        {
            if (bPrinting == false)
            {
                if (m_BackgroundBitmap != null)
                {
                    g.DrawImage((Image)m_BackgroundBitmap, 0, 0);
                }
            }
            else
            {
                if (m_BackgroundBitmapForPrinting != null)
                {
                    g.DrawImage((Image)m_BackgroundBitmapForPrinting, 0, 0);
                }
            }
        }

        /// <summary>
        /// Paints the whole frame. For the screen it paints into m_BackgroundBitmap; for printing
        /// it paints onto graphicsForPrinting. The order is bold frame lines, station lines, header
        /// titles and per-station labels, hour numbers, then minute ticks.
        /// </summary>
        public void InitializeBackgroundBitmap(int nWidth, int nHeight, bool bFirstInitialization, float fOffsetY, float fTopY, bool bstationnamesheader, bool bstationnamesheaderbox, bool bPrinting,Graphics graphicsForPrinting,int nFirstStnID,int nLastStnID,DiagramInfo.LineInfo lnInfo,DiagramInfo.DiagramSetting dgSetting,DiagramInfo.AutomaticTrainInfo autoTrainInfo,int nStartHour,int nEndHour,List<string> stnNames,Dictionary<string,DiagramInfo.StationItem> stnsDic)
        {
            // Without stations nothing is painted and the bitmap is not created.
            if (stnNames == null) return;
            if (stnNames.Count == 0) return;

            // The bitmap is allocated, at nWidth × nHeight, only on a first initialization. Later
            // calls paint over the existing bitmap without clearing it. After
            // ClearBackgroundBitmap the next screen call must be a first initialization, because
            // Graphics.FromImage throws on a null image.
            if (!bPrinting & bFirstInitialization)
            {
                m_BackgroundBitmap = new System.Drawing.Bitmap(nWidth, nHeight);
            }
            Graphics gFar;
            if (!bPrinting)
            {
                gFar = Graphics.FromImage((Image)m_BackgroundBitmap);
            }
            else
            {
                gFar = graphicsForPrinting;
            }
            // Text antialiasing applies to every string drawn below.
            gFar.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            int ilinedraw;
            if (bstationnamesheader) ilinedraw = 1; else ilinedraw = 0;
            int iIsFirstStation;
            if (nFirstStnID == 0) iIsFirstStation = 1; else iIsFirstStation = 0;
            Pen penbold = new Pen(frcolor, 2);
            SolidBrush branddefault = new SolidBrush(frcolor);
            Pen penLight = new Pen(frcolor, 1);
            Pen DashPenLight = new Pen(frcolor, 1);
            DashPenLight.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            // Frame points come as pairs, so there are points.Length / 2 bold segments.
            var points = GetFrameLinePoints(fOffsetY, bstationnamesheader, bstationnamesheaderbox, dgSetting, nStartHour, nEndHour, nFirstStnID, nLastStnID, dgSetting.Zoom, dgSetting.StationsZoom,stnNames,stnsDic);

            for (int i = 0; i < points.Length / 2; i++)
            {
                gFar.DrawLine(penbold, points[i * 2], points[1 + i * 2]);
            }

            #region ’Üīó²½Ģ¼

            points = GetStationLinePoints(fOffsetY, bstationnamesheader, dgSetting, nStartHour, nEndHour, nFirstStnID, nLastStnID,stnNames,stnsDic);

            // Three segments per station, matching the four points per station of
            // GetStationLinePoints. The true/false argument decides whether dot types may be
            // dashed.
            for (int i = 0; i < points.Length / 4; i++)
            {
                gFar.DrawLine(GetStationPen(i + nFirstStnID,true ,dgSetting, autoTrainInfo,stnNames,stnsDic), points[i * 4], points[1 + i * 4]);
                gFar.DrawLine(GetStationPen(i + nFirstStnID, true, dgSetting, autoTrainInfo,stnNames,stnsDic), points[1 + i * 4], points[2 + i * 4]);
                gFar.DrawLine(GetStationPen(i + nFirstStnID,false, dgSetting, autoTrainInfo,stnNames,stnsDic), points[2 + i * 4], points[3 + i * 4]);
            }
            #endregion
            #region ’Ü¢

            // Labels are drawn only with the header columns. Without them, only lines and hour
            // numbers appear.
            if (ilinedraw == 1)
            {
                // Computed once for the whole list and shared by the titles, names and signs.
                float defaultsize = GetDefaultStationFontSize(stnNames,stnsDic);

                StringFormat sf = new StringFormat();

                if (iIsFirstStation == 1)
                {
                    if (bstationnamesheaderbox)
                    {
                        // Titles come localized for m_Culture and are drawn bottom-centered in
                        // their boxes.
                        MultiLanguageInterface multilanguage = new MultiLanguageInterface();
                        string strKm = multilanguage.Get_KilometersInDiagramHeader(m_Culture);
                        string strStns = multilanguage.Get_StationNameInDiagramHeader(m_Culture);
                        string strBtws = multilanguage.Get_BetweenStationsInDiagramHeader(m_Culture);
                        string strFromB = multilanguage.Get_FromBeginningInDiagramHeader(m_Culture);
                        sf.Alignment = StringAlignment.Center; sf.LineAlignment = StringAlignment.Far;
                        RectangleF rect = GetKiloHeaderRectangle(fOffsetY, dgSetting.Zoom,stnNames,stnsDic);
                        gFar.DrawString(strKm, GetKiloHeaderFont(rect.Height, dgSetting.Zoom, true), branddefault, rect, sf);
                        rect = GetStopsHeaderRectangle(fOffsetY, dgSetting.Zoom,stnNames,stnsDic);
                        gFar.DrawString(strStns, GetStationFont(rect.Height, defaultsize, dgSetting.Zoom), branddefault, rect, sf);
                        rect = GetBetweenHeaderRectangle(fOffsetY, dgSetting.Zoom, dgSetting.StationsZoom,stnNames,stnsDic);
                        gFar.DrawString(strBtws, GetKiloHeaderFont(rect.Height, dgSetting.Zoom, true), branddefault, rect, sf);
                        rect = GetFromBeginningHeaderRectangle(fOffsetY, dgSetting.Zoom,stnNames,stnsDic);
                        gFar.DrawString(strFromB, GetKiloHeaderFont(rect.Height, dgSetting.Zoom, true), branddefault, rect, sf);
                    }
                }

                // This alignment is never used below, since the helpers build their own
                // StringFormat objects.
                sf.Alignment = StringAlignment.Far; sf.LineAlignment = StringAlignment.Far;

                // Each drawn station gets its cumulative distance, its distance from the previous
                // station, its name and its type sign.
                for (int i = (int)nFirstStnID; i <= (int)nLastStnID; i++)
                {
                    DrawDistanceString(GetStationDistanceString(i,stnNames,stnsDic),
                    GetFromBeginningDistanceRectangle(fOffsetY, bstationnamesheaderbox, i, nFirstStnID, dgSetting.Zoom, dgSetting.StationsZoom, stnNames, stnsDic)
                    , gFar, dgSetting.Zoom);
                    DrawDistanceString(GetBetweenStationsDistanceString(i,stnNames,stnsDic),
                        GetBetweenStationsDistanceRectangle(fOffsetY, i, nFirstStnID, dgSetting.Zoom, dgSetting.StationsZoom,stnNames,stnsDic)
                        , gFar, dgSetting.Zoom);
                    DrawStationNameString(fOffsetY, bstationnamesheaderbox, gFar, i, nFirstStnID, defaultsize, dgSetting.Zoom, dgSetting.StationsZoom,stnNames,stnsDic);
                    DrawStationTypeSign(fOffsetY, bstationnamesheaderbox, i, nFirstStnID, gFar, defaultsize, dgSetting.Zoom, dgSetting.StationsZoom,stnNames,stnsDic);
                }
            }

            #endregion

            // Hour numbers are drawn after the station lines, so they lie on top of them.
            DrawHourStrings(dgSetting, nStartHour, nEndHour, fOffsetY, fTopY, bstationnamesheader, gFar, branddefault);

            #region »łųōź¢

            // One set of ticks per hour from nStartHour up to but not including nEndHour, so no
            // ticks follow the last hour line.
            for (int h = (int)nStartHour; h < (int)nEndHour; h++)
            {
                points = GetScaleLinePoints(fOffsetY, bstationnamesheader, h, dgSetting, nStartHour, nFirstStnID, nLastStnID, dgSetting.Zoom, dgSetting.StationsZoom, dgSetting.Scale,stnNames,stnsDic);

                int nTenMinuteID = GetTenMinuteIDForScaleLines(dgSetting.Scale);

                for (int i = 0; i < points.Length / 2; i++)
                {
                    // Every ten-minute tick is solid and the rest are dashed. For example, scale 2
                    // makes ticks 5, 10, … solid, which are minutes 10, 20, 30, 40 and 50.
                    if ((i + 1) % nTenMinuteID == 0)
                    {
                        gFar.DrawLine(penLight, points[i * 2], points[1 + i * 2]);
                    }
                    else
                    {
                        gFar.DrawLine(DashPenLight, points[i * 2], points[1 + i * 2]);
                    }
                }
            }
            #endregion



            // Only the Graphics created here for the bitmap is disposed. The printing Graphics
            // belongs to the caller.
            if (bPrinting == false)
            {
                gFar.Dispose();
            }
        }

        /// <summary>
        /// Drops both bitmaps, so DrawDiagramFrame draws nothing until the frame is initialized
        /// again with bFirstInitialization set.
        /// </summary>
        public void ClearBackgroundBitmap()
        {
            this.m_BackgroundBitmap = null;
            this.m_BackgroundBitmapForPrinting = null;
        }


        #endregion
    }
}
