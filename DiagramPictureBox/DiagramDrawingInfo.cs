/*
 * Holds the interactive editing state of a train diagram view: drawing a new train click by click,
 * selecting trains and their stop markers by click or rubber-band rectangle, and shifting selected
 * stops in time. Mouse positions become a diagram line through cumulative line heights, a station
 * through the station line Y positions from DiagramFrame, and a time of day through zoom-scaled X
 * margins; GetTimeX and GetDrawingPoint do the reverse for painting. The selection is a list of
 * trains plus, per train ID, marker strings "line,station,D", "A" or "DA" that later steps parse
 * back to move, delete, edit or report timetable entries. Drawing mode starts with the first
 * AddDrawingPoint and ends with SetDrawingEndPoint or CancelDrawing. Painting, tooltips,
 * invalidation and drag previews read the mouse station and time last stored by SetCurMousePoint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DiagramPictureBox
{
    /// <summary>
    /// One instance serves one diagram view and shares the DiagramInfoInterface it is given; most
    /// methods take the DiagramSetting as an argument, but the selection and time-shift methods
    /// read dgInfoIntfc.dgSetting directly.
    /// </summary>
    public class DiagramDrawingInfo
    {
        /// <summary>
        /// Tooltip font size in points at 100 % zoom; DrawTimeToolTip scales it by Zoom/100, so 8
        /// pt at 150 % zoom becomes 12 pt.
        /// </summary>
        private const float TIMETOOLTIPFONTSIZE = 8F;

        /// <summary>
        /// Tooltip box width in pixels at 100 % zoom; GetTimeToolTipRect scales it for drawing, and
        /// GetInvalidateRectangle widens the repaint area by the same scaled amount so the tooltip
        /// is repainted as well.
        /// </summary>
        private const float TIMETOOLTIPWIDTH = 50F;

        private const float STOPSELECTIONSIGNSIZE = 8F;

        /// <summary>
        /// True from the first AddDrawingPoint until SetDrawingEndPoint, CancelDrawing or
        /// ClearAllBoolValues; while set, painting and invalidation show the train being drawn and
        /// ignore the selection modes.
        /// </summary>
        bool isdrawing;

        bool isselectionmoving;
        bool isselectionrectangledrawing;

        /// <summary>
        /// Only stored and returned by its property in this class; ClearAllBoolValues leaves it
        /// unchanged.
        /// </summary>
        bool iscontextmenuactivated;

        /// <summary>
        /// With Control held, click and rectangle selection add to the existing selection instead
        /// of replacing it, and a stop-marker click adds its ID instead of replacing the train's
        /// marker list.
        /// </summary>
        bool iscontrolkeypushing;
        bool isshiftkeypushing;

        /// <summary>
        /// Display filter for trains: when empty every train counts as drawn (see IsDrawn);
        /// UpdateDrawnTrainsList fills it from the current selection.
        /// </summary>
        List<DiagramInfo.TrainItem> drawntrains;

        /// <summary>
        /// Stations clicked while drawing a new train, in click order, each with its line ID and
        /// times; entry 0 decides the line the whole drawing is painted on.
        /// </summary>
        List<DiagramDrawingStationInfo> stationinfos;
        /// <summary>
        /// Nearest station and time under the mouse, refreshed by SetCurMousePoint; they drive the
        /// rubber-band segment, the time tooltip and the shift previewed for a moving selection.
        /// </summary>
        string strStnNameAtMousePtr;
        DateTime curtimeAtMousePtr;

        /// <summary>
        /// Corners of the rubber-band rectangle in picture coordinates; a start point of (-1,-1)
        /// means no rectangle is active.
        /// </summary>
        Point selectionrectanglestartpt;
        Point selectionrectangleendpt;

        /// <summary>
        /// Selected trains in order; index 0 is the reference train whose time at the mouse station
        /// sets the shift applied to every selected train.
        /// </summary>
        List<DiagramInfo.TrainItem> selectedtrains;
        /// <summary>
        /// Selected stop markers per train ID: "line,station,D" for a departure marker,
        /// "line,station,A" for an arrival marker, or "line,station,DA" when
        /// SelectAllStationsOfThisTrain selected the whole stop.
        /// </summary>
        Dictionary<string , List<string>> selectedstnIDs;

        DiagramFrame dgFrame;

        /// <summary>
        /// Source of line and station lists, station distances, train times and the current
        /// DiagramSetting for methods that take no setting argument.
        /// </summary>
        DiagramInfo.DiagramInfoInterface dgInfoIntfc;

        FunctionLib.FunctionLibInterface funcLibIntfc;

        /// <summary>
        /// Captured once at construction; selects the language of the error message shown by
        /// AddAutomaticTrain.
        /// </summary>
        System.Globalization.CultureInfo m_Culture;

        #region Ctor
		/// <summary>
		/// Starts with no drawing and nothing selected. DateTime(0) serves as the "no time" marker
		/// throughout this class, and the start point (-1,-1) marks that no selection rectangle
		/// exists.
		/// </summary>
		public DiagramDrawingInfo( DiagramInfo.DiagramInfoInterface dgInfoIntfc , DiagramFrame dgFrame )
		{
            isdrawing = false;

            isselectionmoving = false;
            isselectionrectangledrawing = false;

            this.iscontrolkeypushing = false;
            this.isshiftkeypushing = false;

            this.drawntrains = new List<DiagramInfo.TrainItem>();

            this.stationinfos = new List<DiagramDrawingStationInfo>();
            this.strStnNameAtMousePtr = "";
            this.curtimeAtMousePtr = new DateTime( 0 );

            this.selectionrectanglestartpt = new Point( -1 , -1 );

            this.selectedtrains = new List<DiagramInfo.TrainItem>();
            this.selectedstnIDs = new Dictionary<string , List<string>>();

            this.dgFrame = dgFrame;

            // A private helper instance supplies station-ID lookup by name, rectangle building
            // from two points and time subtraction.
            this.funcLibIntfc = new FunctionLib.FunctionLibInterface();

            this.dgInfoIntfc = dgInfoIntfc;

            this.m_Culture = System.Globalization.CultureInfo.CurrentCulture;
		}
        #endregion

        #region pubric properties
        /// <summary>
        /// While set and no drawing is in progress, DrawDiagramDrawingInfo paints the dashed
        /// preview of the selected stops at their shifted times instead of the selection rectangle.
        /// </summary>
        public bool IsSelectionMoving
        {
            get { return isselectionmoving; }

            set { isselectionmoving = value; }
        }

        /// <summary>
        /// While set and no drawing is in progress, GetInvalidateRectangle returns the area between
        /// the two rectangle points instead of a train area.
        /// </summary>
        public bool IsSelectionRectangleDrawing
        {
            get { return isselectionrectangledrawing; }

            set { isselectionrectangledrawing = value; }
        }

        public bool IsContextMenuActivated
        {
            get { return iscontextmenuactivated; }

            set { iscontextmenuactivated = value; }
        }

        public bool IsControlKeyPushing
        {
            get { return iscontrolkeypushing; }

            set { iscontrolkeypushing = value; }
        }

        public bool IsShiftKeyPushing
        {
            get { return isshiftkeypushing; }

            set { isshiftkeypushing = value; }
        }

        /// <summary>
        /// Setting (-1,-1) cancels the rectangle: DrawDiagramDrawingInfo stops painting it and
        /// SelectWithSelectionRectangle returns at once; SelectWithSelectionRectangle itself resets
        /// it to that value when it finishes.
        /// </summary>
        public Point SelectionRectangleStartPoint
        {
            get { return selectionrectanglestartpt; }

            set { selectionrectanglestartpt = value; }
        }

        public Point SelectionRectangleEndPoint
        {
            get { return selectionrectangleendpt; }

            set { selectionrectangleendpt = value; }
        }
        #endregion

        private int GetLineIDFromY( List<float> dgSizeYList , int Y )
        {
            int lineid = -1;

            float localheight = 0;

            for ( int i = 0 ; i < dgSizeYList.Count ; i++ )
            {
                localheight += dgSizeYList[i];

                if ( localheight > Y )
                {
                    lineid = i;
                    break;
                }
            }

            return lineid;
        }

        private float GetOffsetY( List<float> dgSizeYList , int nLineID )
        {
            if ( nLineID == -1 ) return 0;

            float offsety = 0;

            for ( int i = 0 ; i < nLineID ; i++ )
            {
                offsety += dgSizeYList[i];
            }

            return offsety;
        }

        /// <summary>
        /// Linear search by name; AddDrawingPoint and SetDrawingEndPoint append a station only when
        /// this returns false, so each name appears at most once in the drawing list.
        /// </summary>
        private bool FindThisStationName( string strName )
        {
            bool isfound = false;

            foreach ( DiagramDrawingStationInfo stninfo in stationinfos )
            {
                if ( stninfo.Name == strName )
                {
                    isfound = true;
                    break;
                }
            }

            return isfound;
        }

        /// <summary>
        /// Looks at the first entry with this name and reports whether its departure (bisdpt true)
        /// or arrival time differs from the DateTime(0) marker; an absent name gives false.
        /// </summary>
        private bool FindThisStationNameAndTime( string strName , bool bisdpt )
        {
            bool isfound = false;

            foreach ( DiagramDrawingStationInfo stninfo in stationinfos )
            {
                if ( stninfo.Name == strName )
                {
                    if ( bisdpt == true )
                    {
                        isfound = ( stninfo.DptTime != new DateTime( 0 ) );
                        break;
                    }
                    else
                    {
                        isfound = ( stninfo.ArrTime != new DateTime( 0 ) );
                        break;
                    }
                }
            }

            return isfound;
        }

        /// <summary>
        /// Returns the first drawing station with this name, or null when none matches.
        /// </summary>
        private DiagramDrawingStationInfo GetDrawingStationInfo( string strName )
        {
            DiagramDrawingStationInfo stn = null;

            foreach ( DiagramDrawingStationInfo stninfo in stationinfos )
            {
                if ( stninfo.Name == strName )
                {
                    stn = stninfo;
                    break;
                }
            }

            return stn;
        }

        /// <summary>
        /// Finds the first line whose station list holds both names and reports down when the first
        /// name comes earlier in that list. If no line contains both, the result keeps its initial
        /// true, so an unknown pair counts as down.
        /// </summary>
        private bool IsDown( string strStnName1 , string strStnName2 )
        {
            bool isdown = true;

            int linecount = dgInfoIntfc.GetLineCount();

            for ( int lineid = 0 ; lineid < linecount ; lineid++ )
            {
                List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( lineid );

                if ( stnnames.Contains( strStnName1 ) && stnnames.Contains( strStnName2 ) )
                {
                    int stnid1 = funcLibIntfc.GetStationIDFromName( strStnName1 , stnnames );
                    int stnid2 = funcLibIntfc.GetStationIDFromName( strStnName2 , stnnames );

                    isdown = ( stnid1 < stnid2 );

                    break;
                }
            }

            return isdown;
        }

        /// <summary>
        /// Measures, in seconds, how far a train's line lies horizontally from a clicked point: it
        /// finds the time the train passes the clicked distance and returns the absolute difference
        /// from the clicked time. Between two stations the passing time is linearly interpolated
        /// from the train's time at the start station to its time at the end station; on a single
        /// station it is that station's time.
        /// </summary>
        private float GetDistanceToThisTrain( int nLineID , int nStartStnID , int nEndStnID , DiagramInfo.TrainItem item , float dis , DateTime time , DiagramInfo.DiagramInfoInterface dgInfoIntfc )
        {
            List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( nLineID );

            Dictionary<string , DiagramInfo.StationItem> stns = dgInfoIntfc.GetStationsDicForThisLineID( nLineID );

            DateTime drawntime;

            if ( nStartStnID != nEndStnID )
            {
                DateTime begintime = dgInfoIntfc.GetTimeAtThisStation( item.IsDown , stnnames[nStartStnID] , item , dgInfoIntfc.GetLineInfoList() , stnnames , stns );
                DateTime endtime = dgInfoIntfc.GetTimeAtThisStation( !item.IsDown , stnnames[nEndStnID] , item , dgInfoIntfc.GetLineInfoList() , stnnames , stns );

                // A missing time at either end yields 10000, which can still beat the 36000
                // starting value in the callers but never passes their 60-second selection test.
                if ( begintime == new DateTime( 0 ) || endtime == new DateTime( 0 ) ) return 10000;

                // Distances are taken relative to the line's first station so they match the
                // clicked distance the callers derive with GetDistanceFromY.
                float begindis = stns[stnnames[nStartStnID]].Distance - stns[stnnames[0]].Distance;
                float enddis = stns[stnnames[nEndStnID]].Distance - stns[stnnames[0]].Distance;

                // Example: start 8:00:00 at distance 2, end 8:10:00 at distance 7, clicked
                // distance 4 gives 600 s × (4 − 2) / (7 − 2) = 240 s, so the train passes at
                // 8:04:00. Only hours, minutes and seconds enter the span, so the date parts are
                // ignored.
                float drawntimespan = ( endtime.Hour * 3600 + endtime.Minute * 60 + endtime.Second - ( begintime.Hour * 3600 + begintime.Minute * 60 + begintime.Second ) ) * ( dis - begindis ) / ( enddis - begindis );

                drawntime = begintime.AddSeconds( drawntimespan );
            }
            else
            {
                drawntime = dgInfoIntfc.GetTimeAtThisStation( item.IsDown , stnnames[nStartStnID] , item , dgInfoIntfc.GetLineInfoList() , stnnames , stns );
            }

            // Whole days in the span are dropped; a train at 8:04:00 and a click at 8:04:30 give a
            // span of −30 s and a result of 30.
            TimeSpan span = drawntime - time;

            float diff = span.Hours * 3600 + span.Minutes * 60 + span.Seconds;
            if ( diff < 0 ) diff = -diff;

            return diff;
        }

        /// <summary>
        /// Keeps the selected-train list free of duplicates; a new train goes to the end, so the
        /// reference train at index 0 stays first.
        /// </summary>
        private void AddSelectedTrain( DiagramInfo.TrainItem item )
        {
            if ( selectedtrains.Contains( item ) == false )
            {
                selectedtrains.Add( item );
            }
        }

        private void AddSelectedStnID( string trnID , int nLineID , int nStnID , bool bisdpt )
        {
            string chdpt;
            if ( bisdpt == true ) chdpt = "D"; else chdpt = "A";

            string id = nLineID.ToString() + "," + nStnID.ToString() + "," + chdpt;
            List<string> ids;

            if ( selectedstnIDs.ContainsKey( trnID ) == false )
            {
                ids = new List<string>();
                ids.Add( id );
                selectedstnIDs.Add( trnID , ids );
            }
            else
            {
                ids = selectedstnIDs[trnID];
                if ( ids.Contains( id ) == false )
                {
                    ids.Add( id );
                    selectedstnIDs[trnID] = ids;
                }
            }
        }

        /// <summary>
        /// Replaces the train's whole marker list with this single ID, so a plain click leaves only
        /// the clicked marker selected for that train.
        /// </summary>
        private void ChangeSelectedStnID( string trnID , int nLineID , int nStnID , bool bisdpt )
        {
            string chdpt;
            if ( bisdpt == true ) chdpt = "D"; else chdpt = "A";

            string id = nLineID.ToString() + "," + nStnID.ToString() + "," + chdpt;
            List<string> ids = new List<string>();

            ids.Add( id );

            if ( selectedstnIDs.ContainsKey( trnID ) == false )
            {
                selectedstnIDs.Add( trnID , ids );
            }
            else
            {
                selectedstnIDs[trnID] = ids;
            }
        }

        /// <summary>
        /// Returns the stored list itself, or null when the train has no entry; callers that loop
        /// over it must handle null.
        /// </summary>
        private List<string> GetSelectedStationIDsForThisTrain( DiagramInfo.TrainItem item )
        {
            List<string> stnids = null;

            if ( selectedstnIDs.ContainsKey( item.ID ) == true )
            {
                stnids = selectedstnIDs[item.ID];
            }

            return stnids;
        }

        /// <summary>
        /// Marks every timed stop of the train on lines nFirstLineID to nLastLineID with a
        /// "line,station,DA" ID, which IsSelectedBox accepts for both the departure and the arrival
        /// marker. The train's previous marker list is replaced, not merged.
        /// </summary>
        private void SelectAllStationsOfThisTrain( DiagramInfo.TrainItem item , int nFirstLineID , int nLastLineID )
        {
            List<string> stnids = new List<string>();

            for ( int lineid = nFirstLineID ; lineid <= nLastLineID ; lineid++ )
            {
                List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( lineid );

                // Lines on which GetFirstStopID and GetLastStopID return the same value contribute
                // no markers.
                if ( item.GetFirstStopID( stnnames ) != item.GetLastStopID( stnnames ) )
                {
                    for ( int stnid = 0 ; stnid < stnnames.Count ; stnid++ )
                    {
                        if ( item.FindThisTimeTableItem( stnnames[stnid] ) == true )
                        {
                            // Only stations where GetTime(true, …) returns a real time are marked;
                            // entries holding the DateTime(0) marker are left out.
                            if ( item.GetTime( true , stnnames[stnid] ) != new DateTime( 0 ) )
                            {
                                string strstnid = lineid.ToString() + "," + stnid.ToString() + "," + "DA";

                                if ( stnids.Contains( strstnid ) == false )
                                {
                                    stnids.Add( strstnid );
                                }
                            }
                        }
                    }
                }
            }

            if ( selectedstnIDs.ContainsKey( item.ID ) )
            {
                selectedstnIDs[item.ID] = stnids;
            }
            else
            {
                selectedstnIDs.Add( item.ID , stnids );
            }
        }

        /// <summary>
        /// Converts an hour of day to an X pixel: the fixed left margins plus (hour − StartHour)
        /// hour widths, everything scaled by Zoom percent. At Zoom 200 every part doubles, and an
        /// hour before StartHour lands left of the time area.
        /// </summary>
        private float GetTimeX( float fHour , DiagramInfo.DiagramSetting dgsetting )
        {
            float offset = dgsetting.StartHour;

            return ( FixedValues.PICTURELEFTSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX
                                    + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX + FixedValues.PICTURESTATIONSIZEX
                                    + ( fHour - offset ) * FixedValues.PICTUREHOURSIZEX ) * dgsetting.Zoom / 100;
        }

        /// <summary>
        /// Maps Y to the closest station of the line under it: it walks the station line Y
        /// positions from DiagramFrame top to bottom and, at the first one below Y, picks whichever
        /// of it and the previous station is nearer. A Y above the first station picks station 0; a
        /// Y below the last station leaves the last one chosen.
        /// </summary>
        private string GetNearestStationName( List<float> dgSizeYList , int Y , DiagramInfo.DiagramSetting dgsetting )
        {
            int lineid = this.GetLineIDFromY( dgSizeYList , Y );

            List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( lineid );

            Dictionary<string , DiagramInfo.StationItem> stns = dgInfoIntfc.GetStationsDicForThisLineID( lineid );

            // An absent station list yields an empty name.
            if ( stnnames == null ) return "";

            float offsety = this.GetOffsetY( dgSizeYList , lineid );

            int stationid = stnnames.Count - 1;

            for ( int i = 0 ; i < stnnames.Count ; i++ )
            {
                float localy = dgFrame.GetStationLineY( offsety , i , 0 , dgsetting.Zoom , dgsetting.StationsZoom , stnnames , stns );

                if ( localy > Y )
                {
                    if ( i == 0 )
                    {
                        stationid = 0;
                        break;
                    }
                    else
                    {
                        float prevy = dgFrame.GetStationLineY( offsety , i - 1 , 0 , dgsetting.Zoom , dgsetting.StationsZoom , stnnames , stns );

                        // Ties go to the lower station: with the previous line at 100, the next at
                        // 140 and Y = 120, 20 < 20 fails and station i is chosen.
                        if ( Y - prevy < localy - Y )
                        {
                            stationid = i - 1;
                        }
                        else
                        {
                            stationid = i;
                        }
                        break;
                    }
                }
            }

            return stnnames[stationid];
        }

        /// <summary>
        /// Combines GetTimeX for the time of day, seconds included, with the station line Y for
        /// nStnID; both coordinates are truncated to whole pixels and the date part of the time is
        /// ignored.
        /// </summary>
        private Point GetDrawingPoint( float fOffsetY , int nStnID , DateTime time , DiagramInfo.DiagramSetting dgsetting , List<string> stnnames , Dictionary<string , DiagramInfo.StationItem> stns )
        {
            float x = GetTimeX( time.Hour + time.Minute / 60.0f + time.Second / 3600.0f , dgsetting );
            float y = dgFrame.GetStationLineY( fOffsetY , nStnID , 0 , dgsetting.Zoom , dgsetting.StationsZoom , stnnames , stns );

            Point p = new Point( (int)x , (int)y );
            return p;
        }

        /// <summary>
        /// Hour without padding and minute with two digits, such as 7:05 or 17:30; seconds are not
        /// shown.
        /// </summary>
        private string GetTimeToolTipString( DateTime time )
        {
            return time.Hour.ToString( "D" ) + ":" + time.Minute.ToString( "D2" );
        }

        /// <summary>
        /// Places the tooltip box with its bottom-left corner on the point for the given time at
        /// the mouse station, one font height tall and TIMETOOLTIPWIDTH wide at the current zoom.
        /// The line is the first whose station list holds strName; if none does, an empty rectangle
        /// comes back.
        /// </summary>
        private Rectangle GetTimeToolTipRect( List<float> dgSizeYList , string strName , DateTime time , Font font , DiagramInfo.DiagramSetting dgsetting )
        {
            int nLineID = -1;

            for ( int i = 0 ; i < dgInfoIntfc.GetLineCount() ; i++ )
            {
                if ( dgInfoIntfc.GetStationNamesForThisLineID( i ).Contains( strName ) )
                {
                    nLineID = i;
                    break;
                }
            }

            if ( nLineID == -1 ) return new Rectangle( 0 , 0 , 0 , 0 );

            float offsety = GetOffsetY( dgSizeYList , nLineID );

            List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( nLineID );
            Dictionary<string , DiagramInfo.StationItem> stns = dgInfoIntfc.GetStationsDicForThisLineID( nLineID );

            // The station index is looked up from the stored mouse station name rather than from
            // strName; DrawTimeToolTip passes that same name for both.
            int stnid = funcLibIntfc.GetStationIDFromName( strStnNameAtMousePtr , stnnames );

            Point p = this.GetDrawingPoint( offsety , stnid , time , dgsetting , stnnames , stns );

            // The box's bottom edge is the point's Y, so the text sits just above the station
            // line.
            return new Rectangle( p.X , p.Y - font.Height , (int)( TIMETOOLTIPWIDTH * dgsetting.Zoom / 100 ) , font.Height );
        }

        /// <summary>
        /// Turns Y into a distance along the line: it removes the line's top offset and the zoomed
        /// top margin, then divides by pixels per distance unit, which scales with both Zoom and
        /// StationsZoom. Callers compare the result with station distances measured from the line's
        /// first station.
        /// </summary>
        private float GetDistanceFromY( float fOffsetY , int Y , DiagramInfo.DiagramSetting dgsetting )
        {
            return ( Y - fOffsetY - FixedValues.PICTURETOPSIZEY * dgsetting.Zoom / 100 )
                                    / ( FixedValues.PICTUREDISTANCEZOOM * dgsetting.Zoom / 100 * dgsetting.StationsZoom / 100 );
        }

        /// <summary>
        /// Paints the rubber-band part of a train being drawn, from the last clicked station to the
        /// station under the mouse. Without automatic mode it is one straight line from the last
        /// station's departure to the mouse time; in automatic mode it follows the default train
        /// type's run and stop times leg by leg from the last station.
        /// </summary>
        private void DrawLastNewTrainDrawingInfo( List<float> dgSizeYList , bool bautotrainactivated , DiagramInfo.AutomaticTrainInfo autotraininfo , Graphics g , DiagramInfo.DiagramSetting dgsetting )
        {
            Pen pen1 = new Pen( Color.Black );

            // Requires at least one clicked station; the first clicked station's line is used for
            // the whole drawing, and a line ID of -1 stops painting.
            int lineid = stationinfos[0].LineID;
            if ( lineid == -1 ) return;

            string prevstnname = stationinfos[stationinfos.Count - 1].Name;
            string curstnname = strStnNameAtMousePtr;

            // Nothing is drawn when the last station has no name or the mouse is still on it.
            if ( prevstnname == "" || prevstnname == curstnname ) return;

            bool isdown = this.IsDown( prevstnname , curstnname );

            float offsety = GetOffsetY( dgSizeYList , lineid );

            List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( lineid );

            Dictionary<string , DiagramInfo.StationItem> stns = dgInfoIntfc.GetStationsDicForThisLineID( lineid );

            if ( bautotrainactivated == false )
            {
                int stnid1 = funcLibIntfc.GetStationIDFromName( stationinfos[stationinfos.Count - 1].Name , stnnames );
                int stnid2 = funcLibIntfc.GetStationIDFromName( curstnname , stnnames );

                if ( stnid1 != -1 && stnid2 != -1 )
                {
                    g.DrawLine( pen1
                            , this.GetDrawingPoint( offsety , stnid1 , GetDrawingStationTime( stationinfos.Count - 1 , true ) , dgsetting , stnnames , stns )
                            , this.GetDrawingPoint( offsety , stnid2 , curtimeAtMousePtr , dgsetting , stnnames , stns ) );
                }
            }
            else
            {
                // Run times come from the automatic train item for this direction and the default
                // train type; without such an item nothing is painted.
                DiagramInfo.AutomaticTrainItem traintype = autotraininfo.GetAutoTrainItem( isdown , dgsetting.GetTrainTypeString( dgsetting.DefaultTrainType ) );
                if ( traintype == null ) return;

                DiagramInfo.AutomaticTimeItem autotimeitem;

                DateTime starttime = this.GetDrawingStationTime( stationinfos.Count - 1 , true );

                string strstnname = prevstnname;

                // Each pass draws one leg from strstnname to the item's end station over ReqTime,
                // then moves the start time on by ReqTime plus StpTime, so the stop shows as a gap
                // before the next leg. Leaving at 9:00 with a 3-minute run and 1-minute stop, the
                // first leg ends at 9:03 and the next starts at 9:04.
                do
                {
                    autotimeitem = traintype.GetAutomaticTimeItem( strstnname , stnnames );
                    if ( autotimeitem == null ) break;

                    TimeSpan reqts = autotimeitem.ReqTime;
                    TimeSpan stpts = autotimeitem.StpTime;

                    int stnid1 = funcLibIntfc.GetStationIDFromName( strstnname , stnnames );
                    int stnid2 = funcLibIntfc.GetStationIDFromName( autotimeitem.EndStnName , stnnames );

                    if ( stnid1 != -1 && stnid2 != -1 )
                    {
                        g.DrawLine( pen1
                            , this.GetDrawingPoint( offsety , stnid1 , starttime , dgsetting , stnnames , stns )
                            , this.GetDrawingPoint( offsety , stnid2 , starttime + reqts , dgsetting , stnnames , stns ) );
                    }

                    starttime = starttime + reqts + stpts;

                    // The walk ends once it reaches the mouse station, when the end station is not
                    // in the line's list, or when no time item exists for the current station (the
                    // break above).
                    strstnname = autotimeitem.EndStnName;
                }
                while ( strstnname != curstnname && stnnames.Contains( strstnname ) );
            }
        }

        /// <summary>
        /// Draws an 8 × 8 pixel square centred on (X, Y) with a 2-pixel black outline; red fill
        /// marks a selected stop marker and blue an unselected one. The size stays fixed at any
        /// zoom.
        /// </summary>
        private void DrawStopSelectionSign( Graphics g , int X , int Y , DiagramInfo.DiagramSetting dgsetting , bool bisselectedbox )
        {
            Pen pen = new Pen( Color.Black , 2 );

            SolidBrush brush;

            if ( bisselectedbox == true )
            {
                brush = new SolidBrush( Color.Red );
            }
            else
            {
                brush = new SolidBrush( Color.Blue );
            }

            g.DrawRectangle( pen , X - 4.0f , Y - 4.0f , 8 , 8 );
            g.FillRectangle( brush , X - 4.0f , Y - 4.0f , 8 , 8 );
        }

        /// <summary>
        /// Chooses which marker of the clicked station to select, only when exactly one train is
        /// selected and it has an entry at that station. A click within one minute of the departure
        /// picks the departure marker; otherwise one within a minute of the arrival (departure
        /// minus stop time) picks the arrival marker. With Control the ID is added, otherwise the
        /// train's list is replaced.
        /// </summary>
        private void SelectNearestSelectionBox( int nLineID , int nStnID , DateTime time , List<string> stnnames )
        {
            if ( GetSelectedTrainCount() == 1 && GetSelectedTrain( 0 ).FindThisTimeTableItem( stnnames[nStnID] ) == true )
            {
                DateTime deptime = GetSelectedTrain( 0 ).GetTime( stnnames[nStnID] );
                DateTime arrtime = deptime - GetSelectedTrain( 0 ).GetStopTimeSpan( stnnames[nStnID] );

                // Departure 10:05 with a 2-minute stop gives arrival 10:03: a click at 10:05:40
                // picks the departure, one at 10:03:30 the arrival, and one at exactly 10:04:00 is
                // a full minute from both and picks neither.
                if ( ( time >= deptime && time - deptime < new TimeSpan( 0 , 1 , 0 ) ) ||
                    ( time < deptime && deptime - time < new TimeSpan( 0 , 1 , 0 ) ) )
                {
                    if ( this.iscontrolkeypushing == false )
                    {
                        this.ChangeSelectedStnID( this.GetSelectedTrain( 0 ).ID , nLineID , nStnID , true );
                    }
                    else
                    {
                        this.AddSelectedStnID( this.GetSelectedTrain( 0 ).ID , nLineID , nStnID , true );
                    }
                }
                else if ( ( arrtime >= time && arrtime - time < new TimeSpan( 0 , 1 , 0 ) ) ||
                    ( arrtime < time && time - arrtime < new TimeSpan( 0 , 1 , 0 ) ) )
                {
                    if ( this.iscontrolkeypushing == false )
                    {
                        this.ChangeSelectedStnID( this.GetSelectedTrain( 0 ).ID , nLineID , nStnID , false );
                    }
                    else
                    {
                        this.AddSelectedStnID( this.GetSelectedTrain( 0 ).ID , nLineID , nStnID , false );
                    }
                }
            }
        }

        /// <summary>
        /// A marker counts as selected when the train's list holds either the exact departure or
        /// arrival ID or the "DA" ID for the whole stop.
        /// </summary>
        private bool IsSelectedBox( string trnID , int nLineID , int nStnID , bool bisdpt )
        {
            bool isSelected = false;

            string chdpt;
            if ( bisdpt == true ) chdpt = "D"; else chdpt = "A";

            string id = nLineID.ToString() + "," + nStnID.ToString() + "," + chdpt;
            string id2 = nLineID.ToString() + "," + nStnID.ToString() + "," + "DA";

            if ( selectedstnIDs.ContainsKey( trnID ) == true )
            {
                List<string> ids = selectedstnIDs[trnID];

                if ( ids.Contains( id ) == true || ids.Contains( id2 ) == true )
                {
                    isSelected = true;
                }
            }

            return isSelected;
        }

        /// <summary>
        /// Same 8 × 8 square as a stop marker but filled yellow; DrawDiagramDrawingInfo places it
        /// at the shifted position of a stop being dragged.
        /// </summary>
        private void DrawMovingSelectionSign( Graphics g , int X , int Y , DiagramInfo.DiagramSetting dgsetting )
        {
            Pen pen = new Pen( Color.Black , 2 );
            SolidBrush brush = new SolidBrush( Color.Yellow );

            g.DrawRectangle( pen , X - 4.0f , Y - 4.0f , 8 , 8 );
            g.FillRectangle( brush , X - 4.0f , Y - 4.0f , 8 , 8 );
        }

        /// <summary>
        /// Draws the dashed grey preview of the leg arriving at a moved stop: from the nearest
        /// earlier station where the train makes a normal or operational stop, at its unchanged
        /// time, to this station at its time plus mod. It draws only when the station has no stop
        /// time or bdpt does not match the train's direction; station 0 has no earlier leg.
        /// </summary>
        private void DrawUpperMovingTrainLine( List<float> dgSizeYList , DiagramInfo.TrainItem item , int nLineID , int nStnID , TimeSpan mod , bool bdpt ,
                                                                        Graphics g , DiagramInfo.DiagramSetting dgsetting )
        {
            if ( nStnID == 0 ) return;

            float offset = GetOffsetY( dgSizeYList , nLineID );

            List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( nLineID );
            Dictionary<string , DiagramInfo.StationItem> stns = dgInfoIntfc.GetStationsDicForThisLineID( nLineID );

            if ( item.GetStopTimeSpan( stnnames[nStnID] ) == new TimeSpan( 0 )
                || ( item.IsDown == true && bdpt == false )
                || ( item.IsDown == false && bdpt == true ) )
            {
                Pen pen = new Pen( Color.Gray );
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                // If no earlier normal or operational stop is found, the immediately preceding
                // station is used.
                int prevstnid = nStnID - 1;

                for ( int prev = nStnID - 1 ; prev >= 0 ; prev-- )
                {
                    if ( item.FindThisTimeTableItem( stnnames[prev] ) )
                    {
                        if ( item.IsNormalStop( stnnames[prev] ) || item.IsOperationalStop( stnnames[prev] ) )
                        {
                            prevstnid = prev;
                            break;
                        }
                    }
                }

                // The earlier station is queried with the train's direction flag and the moved
                // station with the opposite flag; a DateTime(0) result from either skips the line.
                DateTime strtime = dgInfoIntfc.GetTimeAtThisStation( item.IsDown , stnnames[prevstnid] , item , dgInfoIntfc.GetLineInfoList() , stnnames , stns );
                DateTime endtime = dgInfoIntfc.GetTimeAtThisStation( !item.IsDown , stnnames[nStnID] , item , dgInfoIntfc.GetLineInfoList() , stnnames , stns );

                if ( strtime != new DateTime( 0 ) && endtime != new DateTime( 0 ) )
                {
                    g.DrawLine( pen , this.GetDrawingPoint( offset , prevstnid , strtime , dgsetting , stnnames , stns ) ,
                    this.GetDrawingPoint( offset , nStnID , endtime + mod , dgsetting , stnnames , stns ) );
                }
            }
        }

        /// <summary>
        /// Counterpart of the upper preview for the leg leaving a moved stop: from this station at
        /// its time plus mod to the next station below where the train stops normally or
        /// operationally, which keeps its time. The line's last station has no following leg, and
        /// the direction test on bdpt is the reverse of the upper one.
        /// </summary>
        private void DrawLowerMovingTrainLine( List<float> dgSizeYList , DiagramInfo.TrainItem item , int nLineID , int nStnID , TimeSpan mod , bool bdpt , Graphics g , DiagramInfo.DiagramSetting dgsetting )
        {
            float offset = GetOffsetY( dgSizeYList , nLineID );

            List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( nLineID );
            Dictionary<string , DiagramInfo.StationItem> stns = dgInfoIntfc.GetStationsDicForThisLineID( nLineID );

            if ( nStnID == stnnames.Count - 1 ) return;

            if ( item.GetStopTimeSpan( stnnames[nStnID] ) == new TimeSpan( 0 ) || ( item.IsDown == true && bdpt == true )
                || ( item.IsDown == false && bdpt == false ) )
            {
                Pen pen = new Pen( Color.Gray );
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                int nextstnid = nStnID + 1;

                for ( int next = nStnID + 1 ; next < stnnames.Count ; next++ )
                {
                    if ( item.FindThisTimeTableItem( stnnames[next] ) )
                    {
                        if ( item.IsNormalStop( stnnames[next] ) || item.IsOperationalStop( stnnames[next] ) )
                        {
                            nextstnid = next;
                            break;
                        }
                    }
                }

                DateTime strtime = dgInfoIntfc.GetTimeAtThisStation( !item.IsDown , stnnames[nStnID] , item , dgInfoIntfc.GetLineInfoList() , stnnames , stns );
                DateTime endtime = dgInfoIntfc.GetTimeAtThisStation( item.IsDown , stnnames[nextstnid] , item , dgInfoIntfc.GetLineInfoList() , stnnames , stns );

                if ( strtime != new DateTime( 0 ) && endtime != new DateTime( 0 ) )
                {
                    g.DrawLine( pen , this.GetDrawingPoint( offset , nStnID , strtime + mod , dgsetting , stnnames , stns ) ,
                    this.GetDrawingPoint( offset , nextstnid , endtime , dgsetting , stnnames , stns ) );
                }
            }
        }

        /// <summary>
        /// Draws a dashed leg between two stations with both ends shifted by mod; both times are
        /// queried with the train's own direction flag, and nothing is drawn if either is
        /// DateTime(0).
        /// </summary>
        private void DrawMiddleMovingTrainLine( List<float> dgSizeYList , DiagramInfo.TrainItem item , int nLineID , int nStnID1 , int nStnID2 , TimeSpan mod , bool bdpt ,
                                                                Graphics g , DiagramInfo.DiagramSetting dgsetting )
        {
            float offset = GetOffsetY( dgSizeYList , nLineID );

            List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( nLineID );
            Dictionary<string , DiagramInfo.StationItem> stns = dgInfoIntfc.GetStationsDicForThisLineID( nLineID );

            Pen pen = new Pen( Color.Gray );
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            DateTime strtime = dgInfoIntfc.GetTimeAtThisStation( item.IsDown , stnnames[nStnID1] , item , dgInfoIntfc.GetLineInfoList() , stnnames , stns );
            DateTime endtime = dgInfoIntfc.GetTimeAtThisStation( item.IsDown , stnnames[nStnID2] , item , dgInfoIntfc.GetLineInfoList() , stnnames , stns );

            if ( strtime != new DateTime( 0 ) && endtime != new DateTime( 0 ) )
            {
                g.DrawLine( pen , this.GetDrawingPoint( offset , nStnID1 , strtime + mod , dgsetting , stnnames , stns ) ,
                    this.GetDrawingPoint( offset , nStnID2 , endtime + mod , dgsetting , stnnames , stns ) );
            }
        }
        #region movingtrain
        private Rectangle GetInvalidateRectangleForThisTrain( DiagramInfo.TrainItem item , TimeSpan modtime , List<float> dgSizeYList )
        {
            Rectangle rect = new Rectangle( 0 , 0 , 0 , 0 );

            DiagramInfo.StartStopStationsInfo stnsinfo = item.GetStartStopStationsInfo();
            string strfirststnname = stnsinfo.StartStnName;
            string strlaststnname = stnsinfo.EndStnName;

            DateTime fsttime = item.GetTime( true , strfirststnname );
            DateTime lsttime = item.GetTime( false , strlaststnname );

            if ( fsttime == new DateTime( 0 ) || lsttime == new DateTime( 0 ) ) return rect;

            int lastlineid = dgInfoIntfc.GetLineCount() - 1;

            List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( 0 );
            if ( stnnames == null ) return rect;

            Dictionary<string , DiagramInfo.StationItem> stns = dgInfoIntfc.GetStationsDicForThisLineID( 0 );
            List<string> laststnnames = null;
            Dictionary<string , DiagramInfo.StationItem> laststns = null;

            if ( lastlineid >= 1 )
            {
                laststnnames = dgInfoIntfc.GetStationNamesForThisLineID( lastlineid );
                laststns = dgInfoIntfc.GetStationsDicForThisLineID( lastlineid );
            }

            float offset1 = 0;
            float offset2 = 0;
            float localoffset = 0;

            for ( int i = 0 ; i <= lastlineid ; i++ )
            {
                if ( i == 0 ) offset1 = localoffset;

                if ( i == lastlineid )
                {
                    offset2 = localoffset;
                    break;
                }

                localoffset += dgSizeYList[i];
            }

            Point pt1 = GetDrawingPoint( offset1 , 0 , fsttime + modtime , dgInfoIntfc.dgSetting , stnnames , stns );
            Point pt2;
            if ( laststnnames == null )
            {
                pt2 = GetDrawingPoint( offset2 , stnnames.Count - 1 , lsttime + modtime , dgInfoIntfc.dgSetting , stnnames , stns );
            }
            else
            {
                pt2 = GetDrawingPoint( offset2 , laststnnames.Count - 1 , lsttime + modtime , dgInfoIntfc.dgSetting , laststnnames , laststns );
            }

            rect = funcLibIntfc.CreateRectangleFromPoints( pt1 , pt2 );

            return rect;
        }

        /// <summary>
        /// Shifts every station named by the train's selected marker IDs by mod, moving arrival and
        /// departure together. A station named by several IDs, such as its D and A markers, is
        /// shifted once, tracked by stnnameslist. The train must have an entry in selectedstnIDs;
        /// both callers check this first.
        /// </summary>
        private void SetNewTimeForThisTrain( DiagramInfo.TrainItem item , TimeSpan mod )
        {
            List<string> ids = this.selectedstnIDs[item.ID];
            List<string> stnnameslist = new List<string>();

            foreach ( string id in ids )
            {
                string[] comp = id.Split( ',' );

                int nLineID = int.Parse( comp[0] );
                int nStnID = int.Parse( comp[1] );

                string dpt = comp[2];
                bool bdpt;

                if ( dpt == "D" ) bdpt = true;
                else
                    bdpt = false;

                List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( nLineID );
                Dictionary<string , DiagramInfo.StationItem> stns = dgInfoIntfc.GetStationsDicForThisLineID( nLineID );

                if ( item.FindThisTimeTableItem( stnnames[nStnID] ) && stnnameslist.Contains( stnnames[nStnID] ) == false )
                {
                    SetNewTimeForThisStation( false , false , item.IsDown , mod , item , nStnID , stnnames , stns );
                    stnnameslist.Add( stnnames[nStnID] );
                }
            }
        }

        /// <summary>
        /// Changes one station's time by mod. With keeparr and bisdpt set, only the departure moves
        /// and the stop lengthens by mod; with keepdpt set and bisdpt false, the stop shortens by
        /// mod; otherwise the departure moves by mod and the stop length is kept, so the whole stop
        /// shifts. Start and end stations always take the last path.
        /// </summary>
        private void SetNewTimeForThisStation( bool keeparr , bool keepdpt , bool bisdpt , TimeSpan mod , DiagramInfo.TrainItem item , int nStnID , List<string> stnnames , Dictionary<string , DiagramInfo.StationItem> stns )
        {
            if ( item.GetStartStnID( stnnames ) == nStnID || item.GetEndStnID( stnnames ) == nStnID )
            {
                keeparr = false;
                keepdpt = false;
            }

            DateTime curtime = item.GetTime( stnnames[nStnID] );
            TimeSpan curspan = item.GetStopTimeSpan( stnnames[nStnID] );

            // The shared station item's Departure and Arrival flags are set to true while the
            // timetable is modified and restored to their earlier values afterwards, so the
            // station settings end up unchanged.
            bool isdpt = stns[stnnames[nStnID]].Departure;
            stns[stnnames[nStnID]].Departure = true;

            bool isarr = stns[stnnames[nStnID]].Arrival;
            stns[stnnames[nStnID]].Arrival = true;

            if ( keeparr == true && bisdpt == true )
            {
                // Departure 9:10 with a 2-minute stop and mod +1 min gives departure 9:11 and a
                // 3-minute stop, so the arrival at 9:08 stays where it was.
                DateTime newtime = curtime + mod;
                TimeSpan newspan = curspan + mod;

                item.ModifyThisTimeTableItem( stnnames[nStnID] , bisdpt , newtime.Hour , newtime.Minute , newtime.Second , stns );
                item.SetStopTime( stnnames[nStnID] , newspan );
            }
            else if ( keepdpt == true && bisdpt == false )
            {
                // The departure stays and the arrival moves later by mod, so the stop shortens by
                // mod.
                TimeSpan newspan = curspan - mod;

                item.SetStopTime( stnnames[nStnID] , newspan );
            }
            else
            {
                // Departure 9:10, stop 2 min, mod −1 min gives departure 9:09 with the same
                // 2-minute stop, so the arrival moves to 9:07.
                DateTime newtime = curtime + mod;
                item.ModifyThisTimeTableItem( stnnames[nStnID] , true , newtime.Hour , newtime.Minute , newtime.Second , stns );
                item.SetStopTime( stnnames[nStnID] , curspan );
            }

            stns[stnnames[nStnID]].Departure = isdpt;
            stns[stnnames[nStnID]].Arrival = isarr;
        }
        #endregion

        /// <summary>
        /// Builds a train from clicked stops with run times from the automatic train data. It
        /// validates the span between the first and last clicked stations for this type and
        /// direction, showing a localized error box and returning null if invalid, and also returns
        /// null when no train type setting has this type name. Otherwise it creates the train with
        /// that setting's index as its type, registers it with trnInfo and lets AddTimetableItems
        /// fill the timetable from the clicked stops and the existing down and up trains.
        /// </summary>
        private DiagramInfo.TrainItem AddAutomaticTrain( DiagramInfo.AutomaticTrainInfo autotraininfo , DiagramInfo.TrainInfo trnInfo
            , string traintype , int nLineID , List<string> stopstnnames , List<DateTime> dpttimes , List<DateTime> arrtimes , bool biscrossingconsidered , DiagramInfo.DiagramSetting dgsetting )
        {
            MultiLanguage.MultiLanguageInterface mlIntfc = new MultiLanguage.MultiLanguageInterface();
            string msg = mlIntfc.Get_ImpossibleToAddTrainAutomatically_TimeMayNotExist( this.m_Culture );
            string caption = mlIntfc.Get_Error( this.m_Culture );

            // Direction comes from the first and last clicked station names; IsDown treats a pair
            // not found together on any line as down.
            bool isdown = this.IsDown( stopstnnames[0] , stopstnnames[stopstnnames.Count - 1] );

            List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( nLineID );

            Dictionary<string , DiagramInfo.StationItem> stns = dgInfoIntfc.GetStationsDicForThisLineID( nLineID );

            int stnid1 = funcLibIntfc.GetStationIDFromName( stopstnnames[0] , stnnames );
            int stnid2 = funcLibIntfc.GetStationIDFromName( stopstnnames[stopstnnames.Count - 1] , stnnames );

            if ( autotraininfo.IsValidTimeInfo( isdown , traintype , stnid1 , stnid2 , stnnames ) == false )
            {
                System.Windows.Forms.MessageBox.Show( msg , caption , System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Error );
                return null;
            }

            int ttid = -1;

            List<DiagramInfo.TrainTypeSetting> ttsets = dgsetting.GetTrainTypeSettings();

            for ( int i = 0 ; i < ttsets.Count ; i++ )
            {
                if ( ttsets[i].Type == traintype )
                {
                    ttid = i;
                    break;
                }
            }

            if ( ttid == -1 ) return null;

            DiagramInfo.TrainItem item = new DiagramInfo.TrainItem( trnInfo.GetNewTrainName() , "" , 0 , DiagramInfo.DiagramEnums.PowerType.ElectricPower , DiagramInfo.DiagramEnums.TransportationType.PassengerType ,
                                            ttid , DiagramInfo.DiagramEnums.OperationDateType.EverydayOperation , false , false , false , false , false , isdown );

            // The train is registered before its timetable is filled; the earlier null returns
            // leave trnInfo untouched.
            trnInfo.AddTrain( isdown , item );

            autotraininfo.AddTimetableItems( isdown , item.ID , traintype , item , trnInfo.GetTrains( true ) , trnInfo.GetTrains( false ) , stopstnnames , dpttimes , arrtimes , biscrossingconsidered , stnnames , stns );

            return item;
        }

        #region public infos about drawing info
        /// <summary>
        /// Line of the first clicked station; needs at least one clicked station, since the list
        /// indexer throws on an empty list.
        /// </summary>
        public int GetDrawingLineID()
        {
            return this.stationinfos[0].LineID;
        }

        public int GetDrawingStationCount()
        {
            return this.stationinfos.Count;
        }

        /// <summary>
        /// Indexes out of range give an empty name instead of throwing.
        /// </summary>
        public string GetDrawingStationName( int nID )
        {
            if ( nID >= 0 && nID < this.stationinfos.Count )
            {
                return this.stationinfos[nID].Name;
            }

            return "";
        }

        public List<string> GetDrawingStationNames()
        {
            List<string> ret = new List<string>();

            for ( int i = 0 ; i < this.stationinfos.Count ; i++ )
            {
                ret.Add( this.stationinfos[i].Name );
            }

            return ret;
        }

        /// <summary>
        /// Indexes out of range give DateTime(0), the no-time marker.
        /// </summary>
        public DateTime GetDrawingStationTime( int nID , bool bisdpt )
        {
            if ( nID >= 0 && nID < this.stationinfos.Count )
            {
                if ( bisdpt == true )
                {
                    return this.stationinfos[nID].DptTime;
                }
                else
                {
                    return this.stationinfos[nID].ArrTime;
                }
            }

            return new DateTime( 0 );
        }

        /// <summary>
        /// One entry per clicked station in click order, including DateTime(0) where a station has
        /// no time of that kind, so indexes line up with GetDrawingStationNames.
        /// </summary>
        public List<DateTime> GetDrawingStationTimes( bool bisdpt )
        {
            List<DateTime> times = new List<DateTime>();

            for ( int i = 0 ; i < this.stationinfos.Count ; i++ )
            {
                if ( bisdpt == true )
                {
                    times.Add( this.stationinfos[i].DptTime );
                }
                else
                {
                    times.Add( this.stationinfos[i].ArrTime );
                }
            }

            return times;
        }

        /// <summary>
        /// Direction of the drawn train, judged from its first and last clicked stations through
        /// IsDown.
        /// </summary>
        public bool GetIsDown()
        {
            string firststnname = this.GetDrawingStationName( 0 );
            string laststnname = this.GetDrawingStationName( this.stationinfos.Count - 1 );

            return this.IsDown( firststnname , laststnname );
        }
        #endregion

        /// <summary>
        /// Paints the overlay for the current interaction, checked in this order: the train being
        /// drawn, the dashed preview of selected stops being moved, or the grey selection
        /// rectangle. Only the first matching one is drawn per call.
        /// </summary>
        public void DrawDiagramDrawingInfo( List<float> dgSizeYList , bool bautotrainactivated , DiagramInfo.AutomaticTrainInfo autotraininfo , Graphics g , DiagramInfo.DiagramSetting dgsetting )
        {
            if ( this.isdrawing == true )
            {
                Pen pen1 = new Pen( Color.Black );

                // Everything is drawn on the first clicked station's line; stations not found in
                // that line's list are skipped in the loop below.
                int lineid = stationinfos[0].LineID;
                if ( lineid == -1 ) return;

                string stnname = stationinfos[0].Name;

                List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( lineid );

                Dictionary<string , DiagramInfo.StationItem> stns = dgInfoIntfc.GetStationsDicForThisLineID( lineid );

                float offsety = this.GetOffsetY( dgSizeYList , lineid );

                // Each segment runs from station i's departure to station i+1's arrival, or to its
                // departure when no arrival was recorded.
                for ( int i = 0 ; i < stationinfos.Count - 1 ; i++ )
                {
                    int stnid1 = funcLibIntfc.GetStationIDFromName( GetDrawingStationName( i ) , stnnames );
                    int stnid2 = funcLibIntfc.GetStationIDFromName( GetDrawingStationName( i + 1 ) , stnnames );

                    if ( stnid1 != -1 && stnid2 != -1 )
                    {
                        DateTime time1 = GetDrawingStationTime( i , true );
                        DateTime time2 = GetDrawingStationTime( i + 1 , false );
                        if ( time2 == new DateTime( 0 ) )
                        {
                            time2 = GetDrawingStationTime( i + 1 , true );
                        }

                        g.DrawLine( pen1
                            , this.GetDrawingPoint( offsety , stnid1 , time1 , dgsetting , stnnames , stns )
                            , this.GetDrawingPoint( offsety , stnid2 , time2 , dgsetting , stnnames , stns ) );
                    }
                }

                this.DrawLastNewTrainDrawingInfo( dgSizeYList , bautotrainactivated , autotraininfo , g , dgsetting );
            }
            else if ( this.isselectionmoving == true )
            {
                // Shift from the reference train's time at the mouse station to the mouse time,
                // cut to whole hours and minutes: a train at 8:10:00 with the mouse at 8:13:45
                // gives 3 minutes. If the reference train has no entry at that station the shift
                // stays zero.
                TimeSpan newmod = new TimeSpan( 0 );

                if ( this.GetSelectedTrain( 0 ).FindThisTimeTableItem( this.strStnNameAtMousePtr ) == true )
                {
                    newmod = this.curtimeAtMousePtr - this.GetSelectedTrain( 0 ).GetTime( this.strStnNameAtMousePtr );
                    newmod = new TimeSpan( newmod.Hours , newmod.Minutes , 0 );
                }

                for ( int trains = 0 ; trains < this.GetSelectedTrainCount() ; trains++ )
                {
                    List<string> ids = GetSelectedStationIDsForThisTrain( this.GetSelectedTrain( trains ) );

                    // A train without marker IDs ends painting for it and every later train.
                    if ( ids == null ) return;

                    int firstlineid = -1;
                    int lastlineid = -1;
                    int firststnid = -1;
                    int laststnid = -1;

                    // Finds the bounds of the train's selected stops: the first ID seeds both
                    // bounds; the first bound moves for an ID with a lower-or-equal line and lower
                    // station index, the last bound for a higher-or-equal line and higher station
                    // index.
                    for ( int i = 0 ; i < ids.Count ; i++ )
                    {
                        string[] comp = ids[i].Split( ',' );

                        int nLineID = int.Parse( comp[0] );
                        int nStnID = int.Parse( comp[1] );

                        if ( firstlineid == -1 && lastlineid == -1 && firststnid == -1 && laststnid == -1 )
                        {
                            firstlineid = nLineID;
                            lastlineid = nLineID;
                            firststnid = nStnID;
                            laststnid = nStnID;
                        }

                        if ( nLineID <= firstlineid && nStnID < firststnid )
                        {
                            firstlineid = nLineID;
                            firststnid = nStnID;
                        }
                        else if ( nLineID >= lastlineid && nStnID > laststnid )
                        {
                            lastlineid = nLineID;
                            laststnid = nStnID;
                        }
                    }

                    if ( firstlineid == -1 || lastlineid == -1 || firststnid == -1 || laststnid == -1 ) return;

                    List<string> firststnnames = dgInfoIntfc.GetStationNamesForThisLineID( firstlineid );
                    string firststnname = firststnnames[firststnid];

                    List<string> laststnnames = dgInfoIntfc.GetStationNamesForThisLineID( lastlineid );
                    string laststnname = laststnnames[laststnid];

                    Dictionary<string , DiagramInfo.StationItem> firststns = dgInfoIntfc.GetStationsDicForThisLineID( firstlineid );
                    Dictionary<string , DiagramInfo.StationItem> laststns = dgInfoIntfc.GetStationsDicForThisLineID( lastlineid );

                    for ( int i = 0 ; i < ids.Count ; i++ )
                    {
                        string[] comp = ids[i].Split( ',' );

                        int nLineID = int.Parse( comp[0] );
                        int nStnID = int.Parse( comp[1] );

                        // Upper and lower preview legs are drawn only for stops inside the train's
                        // own start and end stations; a stop at or past the end station falls back
                        // to DrawMiddleMovingTrainLine when another ID follows in the list.
                        if ( nStnID > this.GetSelectedTrain( trains ).GetStartStnID( firststnnames ) )
                            DrawUpperMovingTrainLine( dgSizeYList , GetSelectedTrain( trains ) , nLineID , nStnID , newmod , true , g , dgsetting );

                        if ( nStnID < this.GetSelectedTrain( trains ).GetEndStnID( laststnnames ) )
                        {
                            DrawLowerMovingTrainLine( dgSizeYList , GetSelectedTrain( trains ) , nLineID , nStnID , newmod , true , g , dgsetting );
                        }
                        else if ( i <= ids.Count - 2 )
                        {
                            string[] nextcomp = ids[i + 1].Split( ',' );
                            int nextnLineID = int.Parse( comp[0] );
                            int nextnStnID = int.Parse( comp[1] );

                            DrawMiddleMovingTrainLine( dgSizeYList , GetSelectedTrain( trains ) , nLineID , nStnID , nextnStnID , newmod , true , g , dgsetting );
                        }

                        // The yellow marker sits at the stop's current departure plus the shift,
                        // where the stop will land on drop.
                        List<string> movednames = dgInfoIntfc.GetStationNamesForThisLineID( nLineID );
                        Dictionary<string , DiagramInfo.StationItem> movedstns = dgInfoIntfc.GetStationsDicForThisLineID( nLineID );

                        DateTime olddeptime = GetSelectedTrain( trains ).GetTime( movednames[nStnID] );
                        float offsety = GetOffsetY( dgSizeYList , nLineID );

                        Point pt = GetDrawingPoint( offsety , nStnID , olddeptime + newmod , dgsetting , movednames , movedstns );

                        DrawMovingSelectionSign( g , pt.X , pt.Y , dgsetting );
                    }
                }
            }
            else if ( this.selectionrectanglestartpt != new Point( -1 , -1 ) )
            {
                // Width and height are end minus start, taken directly from the two stored points.
                Pen pen1 = new Pen( Color.Gray );
                g.DrawRectangle( pen1 , selectionrectanglestartpt.X , selectionrectanglestartpt.Y , this.selectionrectangleendpt.X - selectionrectanglestartpt.X ,
                                        this.selectionrectangleendpt.Y - this.selectionrectanglestartpt.Y );
            }
        }

        /// <summary>
        /// Returns the area to repaint after a mouse move so only the changed overlay is redrawn.
        /// By mode it covers the drawn train's segments plus the rubber band, the selection
        /// rectangle, every selected train at its shifted time, or a 10 × 10 box at the mouse. The
        /// result is then widened for the time tooltip when shown and by 5 pixels on every side.
        /// </summary>
        public Rectangle GetInvalidateRectangle( List<float> dgSizeYList , int X , int Y , bool bkeydown , bool bautotrainactivated , DiagramInfo.AutomaticTrainInfo autotraininfo , bool btimeviewchecked , DiagramInfo.DiagramSetting dgsetting )
        {
            Rectangle rect = new Rectangle( 0 , 0 , 0 , 0 );

            if ( this.isdrawing == true )
            {
                int lineid = stationinfos[0].LineID;
                if ( lineid == -1 ) return rect;

                for ( int i = 0 ; i < stationinfos.Count - 1 ; i++ )
                {
                    string stnname = stationinfos[i].Name;
                    string nxtstnname = stationinfos[i + 1].Name;

                    DateTime time1 = GetDrawingStationTime( i , true );
                    DateTime time2 = GetDrawingStationTime( i + 1 , false );
                    if ( time2 == new DateTime( 0 ) )
                    {
                        time2 = GetDrawingStationTime( i + 1 , true );
                    }

                    List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( lineid );

                    Dictionary<string , DiagramInfo.StationItem> stns = dgInfoIntfc.GetStationsDicForThisLineID( lineid );

                    int stnid = funcLibIntfc.GetStationIDFromName( stnname , stnnames );
                    int stnid2 = funcLibIntfc.GetStationIDFromName( nxtstnname , stnnames );

                    float offsety = GetOffsetY( dgSizeYList , lineid );

                    Point pt1 = GetDrawingPoint( offsety , stnid , time1 , dgsetting , stnnames , stns );
                    Point pt2 = GetDrawingPoint( offsety , stnid2 , time2 , dgsetting , stnnames , stns );

                    // The first segment starts the rectangle and later ones are unioned into it.
                    if ( i == 0 )
                        rect = funcLibIntfc.CreateRectangleFromPoints( pt1 , pt2 );
                    else
                    {
                        rect = Rectangle.Union( funcLibIntfc.CreateRectangleFromPoints( pt1 , pt2 ) , rect );
                    }
                }

                // Adds the rubber-band segment from the last clicked departure to the mouse point.
                if ( bautotrainactivated == false )
                {
                    string prevstnname = this.stationinfos[this.stationinfos.Count - 1].Name;
                    string curstnname = this.strStnNameAtMousePtr;

                    List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( lineid );

                    Dictionary<string , DiagramInfo.StationItem> stns = dgInfoIntfc.GetStationsDicForThisLineID( lineid );

                    int stnid1 = this.funcLibIntfc.GetStationIDFromName( prevstnname , stnnames );
                    int stnid2 = this.funcLibIntfc.GetStationIDFromName( curstnname , stnnames );

                    float offsety = this.GetOffsetY( dgSizeYList , lineid );

                    Point pt1 = this.GetDrawingPoint( offsety , stnid1 , GetDrawingStationTime( stationinfos.Count - 1 , true ) , dgsetting , stnnames , stns );
                    Point pt2 = this.GetDrawingPoint( offsety , stnid2 , curtimeAtMousePtr , dgsetting , stnnames , stns );

                    rect = Rectangle.Union( funcLibIntfc.CreateRectangleFromPoints( pt1 , pt2 ) , rect );
                }
                else
                {
                    string prevstnname = this.stationinfos[this.stationinfos.Count - 1].Name;
                    string curstnname = this.strStnNameAtMousePtr;

                    List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( lineid );

                    Dictionary<string , DiagramInfo.StationItem> stns = dgInfoIntfc.GetStationsDicForThisLineID( lineid );

                    int stnid1 = this.funcLibIntfc.GetStationIDFromName( prevstnname , stnnames );
                    int stnid2 = this.funcLibIntfc.GetStationIDFromName( curstnname , stnnames );

                    float offsety = this.GetOffsetY( dgSizeYList , lineid );

                    // In automatic mode the legs are not traced: the area spans from the line's
                    // first to its last station vertically and from the last clicked departure to
                    // that time plus the required run time horizontally. Missing automatic data
                    // returns the segments' area without either widening.
                    DiagramInfo.AutomaticTrainItem traintype = autotraininfo.GetAutoTrainItem( stnid1 < stnid2 , dgsetting.GetTrainTypeString( dgsetting.DefaultTrainType ) );
                    if ( traintype == null ) return rect;

                    TimeSpan drawingtime = traintype.GetRequiredTimeBetweenTheseStations( stnid1 , stnid2 , stnnames , stns );

                    Point pt1 = this.GetDrawingPoint( offsety , 0 , GetDrawingStationTime( stationinfos.Count - 1 , true ) , dgsetting , stnnames , stns );
                    Point pt2 = this.GetDrawingPoint( offsety , stnnames.Count - 1 , GetDrawingStationTime( stationinfos.Count - 1 , true ) + drawingtime , dgsetting , stnnames , stns );

                    rect = Rectangle.Union( funcLibIntfc.CreateRectangleFromPoints( pt1 , pt2 ) , rect );
                }
            }
            else if ( this.isselectionrectangledrawing == true )
            {
                rect.X = this.selectionrectanglestartpt.X;
                rect.Y = this.selectionrectanglestartpt.Y;
                rect.Width = this.selectionrectangleendpt.X - this.selectionrectanglestartpt.X;
                rect.Height = this.selectionrectangleendpt.Y - this.selectionrectanglestartpt.Y;
            }
            else if ( selectedstnIDs.Count >= 1 )
            {
                TimeSpan modtime = new TimeSpan( 0 );

                // With bkeydown set, no shift is applied and the selected trains are covered at
                // their current times.
                if ( bkeydown == false )
                {
                    DiagramInfo.TrainItem frstrain = this.GetSelectedTrain( 0 );

                    if ( frstrain != null )
                    {
                        DateTime fsttraintime = frstrain.GetTime( this.strStnNameAtMousePtr );

                        // A reference train without a time at the mouse station gives no shift.
                        if ( fsttraintime != new DateTime( 0 ) )
                        {
                            modtime = curtimeAtMousePtr - fsttraintime;
                        }
                        else
                        {
                            modtime = new TimeSpan( 0 );
                        }

                        // A negative shift larger than the reference time's seconds since midnight
                        // returns the empty rectangle at once, skipping both widenings; a train at
                        // 0:30 with a shift of −45 min (2700 s > 1800 s) is such a case.
                        if ( modtime.TotalSeconds < 0 && -modtime.TotalSeconds > fsttraintime.Hour * 3600 + fsttraintime.Minute * 60 + fsttraintime.Second )
                        {
                            return rect;
                        }
                    }
                }
                else
                {
                    modtime = new TimeSpan( 0 );
                }

                for ( int i = 0 ; i < this.GetSelectedTrainCount() ; i++ )
                {
                    DiagramInfo.TrainItem item = this.GetSelectedTrain( i );

                    rect = Rectangle.Union( GetInvalidateRectangleForThisTrain( item , modtime , dgSizeYList ) , rect );
                }
            }
            else
            {
                // No mode active: a 10 × 10 box at the mouse point, widened below.
                rect = new Rectangle( X , Y , 10 , 10 );
            }

            #region if show the time tooltip , expand rectangle region
            if ( btimeviewchecked == true )
            {
                // Tooltip padding scales with zoom: at Zoom 150 the rectangle grows by 75 px
                // horizontally and 30 px vertically on each side, before the final 5 px.
                float timetooltipwidth = TIMETOOLTIPWIDTH * dgsetting.Zoom / 100;
                float timetoolheight = 20 * dgsetting.Zoom / 100;
                rect.Inflate( (int)( timetooltipwidth ) , (int)( timetoolheight ) );
            }
            #endregion

            rect.Inflate( 5 , 5 );
            return rect;
        }
        #region public function about drawing diagram

        /// <summary>
        /// Paints stop markers for each selected train that is drawn and runs on this line: at
        /// every timetable station that is not a pass-through, one marker at the departure and,
        /// when the stop time is non-zero, another at the arrival (departure minus stop time). Each
        /// marker is red or blue according to IsSelectedBox for that station and kind.
        /// </summary>
        public void DrawTrainSelectionSigns( float fOffsetY , int nLineID , DiagramInfo.LineInfo lnInfo , Graphics g , DiagramInfo.DiagramSetting dgsetting , List<string> stnnames , Dictionary<string , DiagramInfo.StationItem> stns )
        {
            for ( int i = 0 ; i < this.selectedtrains.Count ; i++ )
            {
                DiagramInfo.TrainItem selectedtrain = this.GetSelectedTrain( i );

                if ( IsDrawn( selectedtrain ) == true && selectedtrain.GetStartStopStationsInfo().IsOnThisLine( nLineID , lnInfo ) == true )
                {
                    for ( int j = 0 ; j < stnnames.Count ; j++ )
                    {
                        if ( this.GetSelectedTrain( i ).FindThisTimeTableItem( stnnames[j] ) == true && this.GetSelectedTrain( i ).IsPassage( stnnames[j] ) == false )
                        {
                            DateTime deptime = this.GetSelectedTrain( i ).GetTime( stnnames[j] );
                            TimeSpan stopts = this.GetSelectedTrain( i ).GetStopTimeSpan( stnnames[j] );
                            Point ptdep = this.GetDrawingPoint( fOffsetY , j , deptime , dgsetting , stnnames , stns );

                            DrawStopSelectionSign( g , ptdep.X , ptdep.Y , dgsetting , IsSelectedBox( this.GetSelectedTrain( i ).ID , nLineID , j , true ) );

                            if ( stopts != new TimeSpan( 0 ) )
                            {

                                Point ptarr = this.GetDrawingPoint( fOffsetY , j , deptime - stopts , dgsetting , stnnames , stns );
                                DrawStopSelectionSign( g , ptarr.X , ptarr.Y , dgsetting , IsSelectedBox( this.GetSelectedTrain( i ).ID , nLineID , j , false ) );
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records one click of a new train being drawn. The first click enters drawing mode,
        /// empties the station list and clears the train selection unless exactly one train is
        /// selected. The click is snapped to the nearest station and to the nearest whole minute.
        /// </summary>
        public void AddDrawingPoint( List<float> dgSizeYList , int X , int Y , DiagramInfo.DiagramSetting dgsetting ,  List<string> stnnames , Dictionary< string, DiagramInfo.StationItem > stns )
        {
            if ( this.isdrawing == false )
            {
                if ( this.selectedtrains.Count != 1 ) this.selectedtrains.Clear();

                this.stationinfos.Clear();

                this.isdrawing = true;
            }

            int lineid = GetLineIDFromY( dgSizeYList , Y );
            string stationname = GetNearestStationName( dgSizeYList , Y , dgsetting );

            DateTime curtime = GetTimeFromX( X , dgsetting );
            // Seconds 0–30 round down and 31–59 round up: 8:14:30 becomes 8:14:00 and 8:14:45
            // becomes 8:15:00.
            if ( curtime.Second >= 0 && curtime.Second <= 30 ) curtime = new DateTime( curtime.Year , curtime.Month , curtime.Day , curtime.Hour , curtime.Minute , 0 );
            else curtime = new DateTime( curtime.Year , curtime.Month , curtime.Day , curtime.Hour , curtime.Minute , 0 ) + new TimeSpan( 0 , 1 , 0 );

            // A station not yet clicked is appended with DateTime(0) and the click time.
            if ( this.FindThisStationName( stationname ) == false )
            {
                DiagramDrawingStationInfo stninfo = new DiagramDrawingStationInfo( lineid , stationname , new DateTime( 0 ) , curtime );
                stationinfos.Add( stninfo );
            }
            else
            {
                // Clicking again at a station whose departure is set but arrival is not passes the
                // stored departure to SpecifyTime(false, …) and the new time to SpecifyTime(true,
                // …), turning the station into a stop with two times; further clicks there change
                // nothing.
                if ( this.FindThisStationNameAndTime( stationname , true ) == true && this.FindThisStationNameAndTime( stationname , false ) == false )
                {
                    DiagramDrawingStationInfo stninfo = this.GetDrawingStationInfo( stationname );

                    if ( stninfo != null )
                    {
                        DateTime dpttime = stninfo.DptTime;
                        stninfo.SpecifyTime( false , dpttime );
                        stninfo.SpecifyTime( true , curtime );
                    }
                }
            }
        }

        /// <summary>
        /// Stores the station nearest Y and the unrounded time at X; painting, tooltips,
        /// invalidation and drag previews read these two values.
        /// </summary>
        public void SetCurMousePoint( List<float>dgSizeYList ,int X , int Y , DiagramInfo.DiagramSetting dgsetting )
        {
            this.strStnNameAtMousePtr = this.GetNearestStationName( dgSizeYList , Y , dgsetting );
            this.curtimeAtMousePtr = GetTimeFromX( X , dgsetting );
        }

        /// <summary>
        /// Finishes drawing with the last click and leaves drawing mode. Unlike AddDrawingPoint the
        /// time is not rounded to a minute, and a station already clicked only gets a departure
        /// time if it has none yet.
        /// </summary>
        public void SetDrawingEndPoint( List<float> dgSizeYList , int X , int Y , DiagramInfo.DiagramSetting dgsetting )
        {
            int lineid = GetLineIDFromY( dgSizeYList , Y );
            string stationname = GetNearestStationName( dgSizeYList , Y , dgsetting );

            DateTime curtime = GetTimeFromX( X , dgsetting );

            if ( FindThisStationName( stationname ) == false )
            {
                DiagramDrawingStationInfo stninfo = new DiagramDrawingStationInfo( lineid , stationname , new DateTime( 0 ) , curtime );
                stationinfos.Add( stninfo );
            }
            else
            {
                if ( FindThisStationNameAndTime( stationname , true ) == false )
                {
                    this.GetDrawingStationInfo( stationname ).SpecifyTime( true , curtime );
                }
            }

            this.isdrawing = false;
        }

        #endregion

        /// <summary>
        /// Drops the clicked stations and leaves drawing mode; the train selection is kept.
        /// </summary>
        public void CancelDrawing()
        {
            this.stationinfos.Clear();

            this.isdrawing = false;
        }

        #region public functions infos on drawing info

        /// <summary>
        /// Reverses GetTimeX: removes the zoom, subtracts the left margins, divides by the hour
        /// width and adds StartHour. Hours outside 0 to 24 give DateTime(0). The fraction is split
        /// into truncated minutes and seconds: 7.51 h gives 7 h, 30 min (30.6 truncated) and about
        /// 36 s, subject to float rounding, on the fixed default date from FunctionLib.
        /// </summary>
        public DateTime GetTimeFromX( int X , DiagramInfo.DiagramSetting dgsetting )
        {
            float offset = dgsetting.StartHour;

            float flHour = ( X * 100.0f / dgsetting.Zoom -
                                FixedValues.PICTURELEFTSIZEX - FixedValues.PICTUREBETWEENKILOSIZEX - FixedValues.PICTUREFROMBEGINNINGKILOSIZEX - FixedValues.PICTURESTATIONSIZEX ) /
                                FixedValues.PICTUREHOURSIZEX;

            flHour += offset;

            if ( flHour < 0 || flHour >= 24 ) return new DateTime( 0 );

            int hour = (int)flHour;

            int minute = (int)( ( flHour - hour ) * 60 );
            int second = (int)( ( flHour - hour - minute / 60.0f ) * 3600 );

            DateTime time = new DateTime( FunctionLib.FixedValues.DEFAULT_YEAR , FunctionLib.FixedValues.DEFAULT_MONTH , FunctionLib.FixedValues.DEFAULT_DAY , hour , minute , second );

            return time;
        }

        /// <summary>
        /// Draws a yellow box above the mouse time at the mouse station, with the time as H:MM in
        /// black, centred horizontally and aligned to the bottom of the box; the font scales with
        /// zoom.
        /// </summary>
        public void DrawTimeToolTip( List<float> dgSizeYList , Graphics g , DiagramInfo.DiagramSetting dgsetting )
        {
            Pen p1 = new Pen( Color.Yellow );

            Font timefont = new Font( "Arial" , TIMETOOLTIPFONTSIZE * dgsetting.Zoom / 100 );

            g.DrawRectangle( p1 , this.GetTimeToolTipRect( dgSizeYList , strStnNameAtMousePtr , curtimeAtMousePtr , timefont , dgsetting ) );

            SolidBrush yellowBrush = new SolidBrush( Color.Yellow );
            g.FillRectangle( yellowBrush , this.GetTimeToolTipRect( dgSizeYList , strStnNameAtMousePtr , curtimeAtMousePtr , timefont , dgsetting ) );

            SolidBrush blackBrush = new SolidBrush( Color.Black );
            StringFormat timedrawformat = new StringFormat();

            timedrawformat.Alignment = StringAlignment.Center;
            timedrawformat.LineAlignment = StringAlignment.Far;

            g.DrawString( GetTimeToolTipString( curtimeAtMousePtr ) , timefont , blackBrush , this.GetTimeToolTipRect( dgSizeYList , strStnNameAtMousePtr , curtimeAtMousePtr , timefont , dgsetting ) , timedrawformat );
        }

        /// <summary>
        /// Resets the drawing, moving, rectangle and key flags; the context-menu flag, clicked
        /// stations and selections stay as they are.
        /// </summary>
        public void ClearAllBoolValues()
        {
            this.isdrawing = false;
            this.isselectionmoving = false;
            this.isselectionrectangledrawing = false;
            this.iscontrolkeypushing = false;
            this.isshiftkeypushing = false;
        }

        #region about selected trains

        /// <summary>
        /// Null when nID is past the end, so callers can ask for index 0 with nothing selected.
        /// </summary>
        public DiagramInfo.TrainItem GetSelectedTrain( int nID )
        {
            if ( this.selectedtrains.Count > nID )
            {
                return this.selectedtrains[nID];
            }
            else return null;
        }

        /// <summary>
        /// Returns a new list holding the same train objects, so callers can change the list
        /// without changing the selection.
        /// </summary>
        public List<DiagramInfo.TrainItem> GetSelectedTrainsList()
        {
            List<DiagramInfo.TrainItem> sellist = new List<DiagramInfo.TrainItem>();

            foreach ( DiagramInfo.TrainItem item in this.selectedtrains )
            {
                sellist.Add( item );
            }

            return sellist;
        }

        public int GetSelectedTrainCount()
        {
            return this.selectedtrains.Count;
        }

        /// <summary>
        /// Click selection: converts the click into a line, a distance along it and a time,
        /// brackets the distance between stations, and looks among drawn down and up trains on that
        /// line for the one passing nearest in time. Unless Control is held the old selection is
        /// cleared; the train is added only if it passes within 60 seconds, and then the marker
        /// under the click is chosen.
        /// </summary>
        public void SelectNearestTrain( List<float> dgSizeYList , int X , int Y , DiagramInfo.DiagramInfoInterface dgInfoIntfc , List<DiagramInfo.TrainItem> downtrains , List<DiagramInfo.TrainItem> uptrains )
        {
            int lineid = this.GetLineIDFromY( dgSizeYList , Y );
            if ( lineid == -1 ) return;

            float offsety = GetOffsetY( dgSizeYList , lineid );

            List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( lineid );

            Dictionary<string , DiagramInfo.StationItem> stns = dgInfoIntfc.GetStationsDicForThisLineID( lineid );

            float dis = GetDistanceFromY( offsety , Y , dgInfoIntfc.dgSetting );
            DateTime time = GetTimeFromX( X , dgInfoIntfc.dgSetting );

            int startid = -1;
            int endid = -1;

            // With stations at distances 0, 5 and 12, a click at 7 finds station 2 as the first
            // beyond it and brackets 1–2; a click at exactly 5 gives 1–1; a click beyond 12 leaves
            // both at -1 and falls through to the last station below.
            for ( int i = 0 ; i < stnnames.Count ; i++ )
            {
                float localdis = stns[stnnames[i]].Distance - stns[stnnames[0]].Distance;

                if ( localdis > dis )
                {
                    if ( i >= 1 )
                    {
                        startid = i - 1;
                        endid = i;
                        break;
                    }
                    else
                    {
                        startid = 0;
                        endid = 0;
                        break;
                    }
                }
                else if ( localdis >= dis )
                {
                    startid = i;
                    endid = i;
                    break;
                }
            }

            if ( startid == -1 && endid == -1 )
            {
                startid = stnnames.Count - 1;
                endid = stnnames.Count - 1;
            }

            // Starting best distance in seconds; only trains nearer than this become candidates.
            float curdis = 36000;
            DiagramInfo.TrainItem curitem = null;

            if ( downtrains != null )
            {
                foreach ( DiagramInfo.TrainItem item in downtrains )
                {
                    if ( IsDrawn( item ) == true && item.GetStartStopStationsInfo().IsOnThisLine( lineid , dgInfoIntfc.GetLineInfo( lineid ) ) == true )
                    {
                        float newdis = GetDistanceToThisTrain( lineid , startid , endid , item , dis , time , dgInfoIntfc );

                        if ( newdis < curdis )
                        {
                            curdis = newdis;
                            curitem = item;
                        }
                    }
                }
            }

            if ( uptrains != null )
            {
                foreach ( DiagramInfo.TrainItem item in uptrains )
                {
                    if ( IsDrawn( item ) == true && item.GetStartStopStationsInfo().IsOnThisLine( lineid , dgInfoIntfc.GetLineInfo( lineid ) ) == true )
                    {
                        float newdis = GetDistanceToThisTrain( lineid , startid , endid , item , dis , time , dgInfoIntfc );

                        if ( newdis < curdis )
                        {
                            curdis = newdis;
                            curitem = item;
                        }
                    }
                }
            }

            if ( curitem == null ) return;

            // The selection is cleared as soon as a candidate exists, even if it then fails the
            // 60-second test, so a click far from every train in time leaves nothing selected.
            if ( iscontrolkeypushing == false )
            {
                ClearSelections();
            }

            if ( curdis < ( 1 * 60 ) )
                AddSelectedTrain( curitem );

            // The marker choice uses the station nearest the click's Y, which can differ from the
            // bracketing pair used for the distance search.
            SelectNearestSelectionBox( lineid , funcLibIntfc.GetStationIDFromName( GetNearestStationName( dgSizeYList , Y , dgInfoIntfc.dgSetting ) , stnnames ) , time , stnnames );
        }

        /// <summary>
        /// Among the already selected trains, finds the one passing nearest in time to the click,
        /// with the same station bracketing as SelectNearestTrain, and if it is within 60 seconds
        /// moves it to index 0 so it becomes the reference train for time shifts. Drawn state and
        /// line membership are not checked here.
        /// </summary>
        public void SetCurSelectedTrain( List<float> dgSizeYList , int X , int Y , DiagramInfo.DiagramInfoInterface dgInfoIntfc )
        {
             int lineid = this.GetLineIDFromY( dgSizeYList , Y );
            if ( lineid == -1 ) return;

            float offsety = GetOffsetY( dgSizeYList , lineid );

            float dis = GetDistanceFromY( offsety , Y , dgInfoIntfc.dgSetting );

            List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( lineid );

            Dictionary<string , DiagramInfo.StationItem> stns = dgInfoIntfc.GetStationsDicForThisLineID( lineid );

            int startid = -1;
            int endid = -1;

            for ( int i = 0 ; i < stnnames.Count ; i++ )
            {
                float localdis = stns[stnnames[i]].Distance - stns[stnnames[0]].Distance;

                if ( localdis > dis )
                {
                    if ( i >= 1 )
                    {
                        startid = i - 1;
                        endid = i;
                        break;
                    }
                    else
                    {
                        startid = 0;
                        endid = 0;
                        break;
                    }
                }
                else if ( localdis >= dis )
                {
                    startid = i;
                    endid = i;
                    break;
                }
            }

            if ( startid == -1 && endid == -1 )
            {
                startid = stnnames.Count - 1;
                endid = stnnames.Count - 1;
            }

            DateTime time = GetTimeFromX( X , dgInfoIntfc.dgSetting );

            float curdis = 36000;
            DiagramInfo.TrainItem curitem = null;

            foreach ( DiagramInfo.TrainItem item in selectedtrains )
            {
                float newdis = GetDistanceToThisTrain( lineid , startid , endid , item , dis , time , dgInfoIntfc );

                if ( newdis < curdis )
                {
                    curdis = newdis;
                    curitem = item;
                }
            }

            if ( curitem == null ) return;

            // Only the chosen train moves to the front; the other trains keep their relative
            // order.
            if ( curdis < ( 1 * 60 ) )
            {
                int index = selectedtrains.IndexOf( curitem );

                if ( index != 0 )
                {
                    selectedtrains.RemoveAt( index );
                    selectedtrains.Insert( 0, curitem );
                }
            }

        }

        /// <summary>
        /// An empty filter means every train is drawn; otherwise only trains in the filter are.
        /// </summary>
        public bool IsDrawn( DiagramInfo.TrainItem item )
        {
            if ( this.drawntrains.Count == 0 ) return true;
            else
            {
                return this.drawntrains.Contains( item );
            }
        }

        /// <summary>
        /// Makes the current selection the display filter; with nothing selected the filter ends up
        /// empty, which again shows every train.
        /// </summary>
        public void UpdateDrawnTrainsList()
        {
            this.drawntrains.Clear();

            for ( int i = 0 ; i < this.GetSelectedTrainCount() ; i++ )
            {
                this.drawntrains.Add( this.GetSelectedTrain( i ) );
            }
        }

        public void ClearDrawnTrainsList()
        {
            this.drawntrains.Clear();
        }

        #endregion
        #endregion

        /// <summary>
        /// Counts marker IDs per train with duplicates removed, summed over trains; "1,3,D" and
        /// "1,3,DA" for the same train count as two.
        /// </summary>
        public int GetSelectedStationCount()
        {
            int count = 0;

            foreach ( string key in selectedstnIDs.Keys )
            {
                List<string> stnIDs = new List<string>();

                foreach ( string item in selectedstnIDs[key] )
                {
                    if ( stnIDs.Contains( item ) == false )
                    {
                        stnIDs.Add( item );
                    }
                }

                count += stnIDs.Count;
            }

            return count;
        }

        /// <summary>
        /// True when, for any selected train with an entry at the station nearest Y, the time at X
        /// lies within one minute of that train's departure there.
        /// </summary>
        public bool IsSelectedStationLocation( List<float> dgSizeYList , int X , int Y , DiagramInfo.DiagramSetting dgsetting )
        {
            string stnname = GetNearestStationName( dgSizeYList , Y , dgsetting );

            DateTime time = GetTimeFromX( X , dgsetting );

            bool isSelected = false;

            for ( int i = 0 ; i < GetSelectedTrainCount() ; i++ )
            {
                if ( this.GetSelectedTrain( i ).FindThisTimeTableItem( stnname ) == true )
                {
                    DateTime deptime = this.GetSelectedTrain( i ).GetTime( stnname );
                    DateTime arrtime = deptime - this.GetSelectedTrain( i ).GetStopTimeSpan( stnname );

                    if ( ( time >= deptime && time - deptime < new TimeSpan( 0 , 1 , 0 ) )
                        || ( time < deptime && deptime - time < new TimeSpan( 0 , 1 , 0 ) ) )
                    {
                        isSelected = true;
                        break;
                    }
                }
            }

            return isSelected;
        }

        /// <summary>
        /// Removes the timetable entry of every station named by each selected train's marker IDs;
        /// trains without IDs are skipped, and the IDs themselves stay in selectedstnIDs.
        /// </summary>
        public void DeleteSelectedStops()
        {
            for ( int trains = 0 ; trains < this.GetSelectedTrainCount() ; trains++ )
            {
                DiagramInfo.TrainItem item = this.GetSelectedTrain( trains );

                List<string> ids = GetSelectedStationIDsForThisTrain( item );
                if ( ids == null ) continue;

                foreach ( string id in ids )
                {
                    string[] comp = id.Split( ',' );

                    int nLineID = int.Parse( comp[0] );
                    int nStnID = int.Parse( comp[1] );

                    string dpt = comp[2];
                    bool bdpt;

                    if ( dpt == "D" ) bdpt = true;
                    else
                        bdpt = false;

                    List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( nLineID );

                    this.GetSelectedTrain( trains ).DeleteThisTimeTableItem( stnnames[nStnID] );
                }
            }
        }

        /// <summary>
        /// Replaces each selected train's markers with whole-stop "DA" markers over the given range
        /// of lines.
        /// </summary>
        public void SelectAllStationsOfSelectedTrains( int nFirstLineID , int nLastLineID )
        {
            for ( int trains = 0 ; trains < this.GetSelectedTrainCount() ; trains++ )
            {
                DiagramInfo.TrainItem item = this.GetSelectedTrain( trains );

                SelectAllStationsOfThisTrain( item , nFirstLineID , nLastLineID );
            }
        }

        /// <summary>
        /// Empties both the train list and the marker IDs; the drawn-train filter is kept.
        /// </summary>
        public void ClearSelections()
        {
            this.selectedtrains.Clear();
            this.selectedstnIDs.Clear();
        }

        /// <summary>
        /// Rubber-band selection: converts both corners to a line, a distance along that line and a
        /// time, then selects every drawn train with a departure inside both ranges at a station on
        /// any line from the start line to the end line, adding a departure marker per matching
        /// station. Control keeps the previous selection, and the start point is reset to (-1,-1)
        /// at the end.
        /// </summary>
        public void SelectWithSelectionRectangle( List<float> dgSizeYList , List<DiagramInfo.TrainItem> trainsdown , List<DiagramInfo.TrainItem> trainsup )
        {
            if ( selectionrectanglestartpt == new Point( -1 , -1 ) ) return;

            int startlineid = this.GetLineIDFromY( dgSizeYList , selectionrectanglestartpt.Y );
            int endlineid = this.GetLineIDFromY( dgSizeYList , selectionrectangleendpt.Y );

            float startoffsety = GetOffsetY( dgSizeYList , startlineid );
            float endoffsety = GetOffsetY( dgSizeYList , endlineid );

            // The ranges are used as given, so they are non-empty only when the start corner lies
            // above and left of the end corner.
            float startdis = GetDistanceFromY( startoffsety , selectionrectanglestartpt.Y , dgInfoIntfc.dgSetting );
            float enddis = GetDistanceFromY( endoffsety , selectionrectangleendpt.Y , dgInfoIntfc.dgSetting );

            DateTime startTime = GetTimeFromX( selectionrectanglestartpt.X , dgInfoIntfc.dgSetting );
            DateTime endTime = GetTimeFromX( selectionrectangleendpt.X , dgInfoIntfc.dgSetting );

            if ( this.iscontrolkeypushing == false )
            {
                ClearSelections();
            }

            if ( trainsdown != null )
            {
                foreach ( DiagramInfo.TrainItem item in trainsdown )
                {
                    if ( IsDrawn( item ) == true )
                    {
                        for ( int linecnt = startlineid ; linecnt <= endlineid ; linecnt++ )
                        {
                            if ( item.GetStartStopStationsInfo().IsOnThisLine( linecnt , dgInfoIntfc.GetLineInfo( linecnt ) ) == false ) continue;

                            List<string> stns = dgInfoIntfc.GetStationNamesForThisLineID( linecnt );
                            Dictionary<string , DiagramInfo.StationItem> nstns = dgInfoIntfc.GetStationsDicForThisLineID( linecnt );
                            for ( int stnscnt = 0 ; stnscnt < stns.Count ; stnscnt++ )
                            {
                                // Station distances are compared relative to the line's first
                                // station, matching GetDistanceFromY; the station also needs a
                                // real departure time between the two corner times.
                                if ( nstns[stns[stnscnt]].Distance >= startdis + nstns[stns[0]].Distance &&
                                    nstns[stns[stnscnt]].Distance <= enddis + nstns[stns[0]].Distance &&
                                     item.FindThisTimeTableItem( stns[stnscnt] ) == true )
                                {
                                    DateTime t = item.GetTime( stns[stnscnt] );
                                    if ( t != new DateTime( 0 ) && t >= startTime && t <= endTime )
                                    {
                                        AddSelectedTrain( item );
                                        AddSelectedStnID( item.ID , linecnt , stnscnt , true );
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if ( trainsup != null )
            {
                foreach ( DiagramInfo.TrainItem item in trainsup )
                {
                    if ( IsDrawn( item ) == true )
                    {
                        for ( int linecnt = startlineid ; linecnt <= endlineid ; linecnt++ )
                        {
                            if ( item.GetStartStopStationsInfo().IsOnThisLine( linecnt , dgInfoIntfc.GetLineInfo( linecnt ) ) == false ) continue;

                            List<string> stns = dgInfoIntfc.GetStationNamesForThisLineID( linecnt );
                            Dictionary<string , DiagramInfo.StationItem> nstns = dgInfoIntfc.GetStationsDicForThisLineID( linecnt );
                            for ( int stnscnt = 0 ; stnscnt < stns.Count ; stnscnt++ )
                            {
                                if ( nstns[stns[stnscnt]].Distance >= startdis + nstns[stns[0]].Distance &&
                                    nstns[stns[stnscnt]].Distance <= enddis + nstns[stns[0]].Distance &&
                                    item.FindThisTimeTableItem( stns[stnscnt] ) == true )
                                {
                                    DateTime t = item.GetTime( stns[stnscnt] );
                                    if ( t != new DateTime( 0 ) && t >= startTime && t <= endTime )
                                    {
                                        AddSelectedTrain( item );
                                        AddSelectedStnID( item.ID , linecnt , stnscnt , true );
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Marks the rectangle as finished so painting and repeated calls ignore it.
            selectionrectanglestartpt = new Point( -1 , -1 );
        }

        /// <summary>
        /// Departure time of the single selected marker of the single selected train; any other
        /// selection state, or no entry at that station, gives DateTime(0).
        /// </summary>
        public DateTime GetSelectedStationDepTime()
        {
            DateTime deptime = new DateTime( 0 );

            if ( GetSelectedTrainCount() == 1 )
            {
                List<string> ids = new List<string>();
                if ( selectedstnIDs.ContainsKey( this.GetSelectedTrain( 0 ).ID ) == true )
                {
                    ids = selectedstnIDs[this.GetSelectedTrain( 0 ).ID];
                }

                if ( ids.Count == 1 )
                {
                    string[] comp = ids[0].Split( ',' );

                    int nLineID = int.Parse( comp[0] );
                    int nStnID = int.Parse( comp[1] );

                    string dpt = comp[2];
                    bool bdpt;

                    if ( dpt == "D" ) bdpt = true;
                    else
                        bdpt = false;

                    List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( nLineID );

                    if ( GetSelectedTrain( 0 ).FindThisTimeTableItem( stnnames[nStnID] ) == true )
                    {
                        deptime = GetSelectedTrain( 0 ).GetTime( stnnames[nStnID] );
                    }
                }
            }

            return deptime;
        }

        /// <summary>
        /// Stop length at the single selected marker's station; zero unless exactly one train with
        /// exactly one marker is selected and it has an entry there.
        /// </summary>
        public TimeSpan GetSelectedStationStopTime()
        {
            TimeSpan stopspan = new TimeSpan( 0 );

            List<string> ids = new List<string>();

            if ( GetSelectedTrainCount() == 1 && selectedstnIDs.ContainsKey( this.GetSelectedTrain( 0 ).ID ) == true )
            {
                ids = selectedstnIDs[this.GetSelectedTrain( 0 ).ID];
            }

            if ( ids.Count == 1 )
            {
                string[] comp = ids[0].Split( ',' );

                int nLineID = int.Parse( comp[0] );
                int nStnID = int.Parse( comp[1] );

                string dpt = comp[2];
                bool bdpt;

                if ( dpt == "D" ) bdpt = true;
                else
                    bdpt = false;

                List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( nLineID );

                if ( GetSelectedTrain( 0 ).FindThisTimeTableItem( stnnames[nStnID] ) == true )
                {
                    stopspan = GetSelectedTrain( 0 ).GetStopTimeSpan( stnnames[nStnID] );
                }
            }

            return stopspan;
        }

        /// <summary>
        /// Operational when the single selected station is an operational stop of the train,
        /// otherwise normal, which also covers a pass-through or any other selection state.
        /// </summary>
        public DiagramInfo.DiagramEnums.StopType GetSelectedStationStopType()
        {
            DiagramInfo.DiagramEnums.StopType stoptype = DiagramInfo.DiagramEnums.StopType.NormalStopType;

            List<string> ids = new List<string>();

            if ( GetSelectedTrainCount() == 1 && selectedstnIDs.ContainsKey( this.GetSelectedTrain( 0 ).ID ) == true )
            {
                ids = selectedstnIDs[this.GetSelectedTrain( 0 ).ID];
            }

            if ( ids.Count == 1 )
            {
                string[] comp = ids[0].Split( ',' );

                int nLineID = int.Parse( comp[0] );
                int nStnID = int.Parse( comp[1] );

                string dpt = comp[2];
                bool bdpt;

                if ( dpt == "D" ) bdpt = true;
                else
                    bdpt = false;

                List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( nLineID );

                if ( GetSelectedTrain( 0 ).FindThisTimeTableItem( stnnames[nStnID] ) == true
                    && GetSelectedTrain( 0 ).IsOperationalStop(stnnames[nStnID]) == true )
                {
                    stoptype = DiagramInfo.DiagramEnums.StopType.OperationalStopType;
                }
            }

            return stoptype;
        }

        /// <summary>
        /// Name of the station item found through GetStationFromName for the single selected
        /// marker; empty when the selection is not exactly one marker or no station is found.
        /// </summary>
        public string GetSelectedStationName()
        {
            string stnname = "";

            List<string> ids = new List<string>();

            if ( GetSelectedTrainCount() == 1 && selectedstnIDs.ContainsKey( this.GetSelectedTrain( 0 ).ID ) == true )
            {
                ids = selectedstnIDs[this.GetSelectedTrain( 0 ).ID];
            }

            if ( ids.Count == 1 )
            {
                string[] comp = ids[0].Split( ',' );

                int nLineID = int.Parse( comp[0] );
                int nStnID = int.Parse( comp[1] );

                string dpt = comp[2];
                bool bdpt;

                if ( dpt == "D" ) bdpt = true;
                else
                    bdpt = false;

                List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( nLineID );

                DiagramInfo.StationItem stn = dgInfoIntfc.GetStationFromName( stnnames[nStnID] );
                if ( stn != null )
                {
                    stnname = stn.Name;
                }
            }

            return stnname;
        }

        /// <summary>
        /// Linked drawing path of the single selected station, under the same rules as
        /// GetSelectedStationName.
        /// </summary>
        public string GetSelectedStationDrawingPath()
        {
            string drwpath = "";

            List<string> ids = new List<string>();

            if ( GetSelectedTrainCount() == 1 && selectedstnIDs.ContainsKey( this.GetSelectedTrain( 0 ).ID ) == true )
            {
                ids = selectedstnIDs[this.GetSelectedTrain( 0 ).ID];
            }

            if ( ids.Count == 1 )
            {
                string[] comp = ids[0].Split( ',' );

                int nLineID = int.Parse( comp[0] );
                int nStnID = int.Parse( comp[1] );

                string dpt = comp[2];
                bool bdpt;

                if ( dpt == "D" ) bdpt = true;
                else
                    bdpt = false;

                List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( nLineID );

                DiagramInfo.StationItem stn = dgInfoIntfc.GetStationFromName( stnnames[nStnID] );
                if ( stn != null )
                {
                    drwpath = stn.LinkedDrawingPath;
                }
            }

            return drwpath;
        }

        /// <summary>
        /// Drop of a drag: the shift is the time at X minus the reference train's time at the
        /// station nearest Y, cut to whole hours and minutes, applied to the selected stops of
        /// every selected train. If the reference train has no entry at that station the shift is
        /// zero and nothing moves.
        /// </summary>
        public void SetNewTime( List<float> dgSizeYList , int X , int Y )
        {
            if ( this.GetSelectedTrainCount() == 0 ) return;

            DateTime newtime = GetTimeFromX( X , this.dgInfoIntfc.dgSetting );

            string stnname = this.GetNearestStationName( dgSizeYList , Y , dgInfoIntfc.dgSetting );

            TimeSpan newmod = new TimeSpan( 0 );

            if ( this.GetSelectedTrain( 0 ).FindThisTimeTableItem( stnname ) == true )
            {
                newmod = newtime - this.GetSelectedTrain( 0 ).GetTime( stnname );
                newmod = new TimeSpan( newmod.Hours , newmod.Minutes , 0 );
            }

            for ( int i = 0 ; i < this.GetSelectedTrainCount() ; i++ )
            {
                if ( selectedstnIDs.ContainsKey( this.GetSelectedTrain( i ).ID ) == true )
                    this.SetNewTimeForThisTrain( this.GetSelectedTrain( i ) , newmod );
            }
        }

        /// <summary>
        /// Edits the single selected station of the single selected train: its departure from
        /// deptime with the date ignored, its stop length and its stop kind. Nothing happens unless
        /// exactly one marker is selected.
        /// </summary>
        public void ModifySelectedStationInfo( DateTime deptime , TimeSpan stoptime , DiagramInfo.DiagramEnums.StopType stptype )
        {
            List<string> ids = new List<string>();

            if ( GetSelectedTrainCount() == 1 && selectedstnIDs.ContainsKey( this.GetSelectedTrain( 0 ).ID ) == true )
            {
                ids = selectedstnIDs[this.GetSelectedTrain( 0 ).ID];
            }

            if ( ids.Count == 1 )
            {
                string[] comp = ids[0].Split( ',' );

                int nLineID = int.Parse( comp[0] );
                int nStnID = int.Parse( comp[1] );

                string dpt = comp[2];
                bool bdpt;

                if ( dpt == "D" ) bdpt = true;
                else
                    bdpt = false;

                List<string> stnnames = dgInfoIntfc.GetStationNamesForThisLineID( nLineID );
                Dictionary<string, DiagramInfo.StationItem> stns = dgInfoIntfc.GetStationsDicForThisLineID( nLineID );

                if ( GetSelectedTrain( 0 ).FindThisTimeTableItem( stnnames[nStnID] ) == true )
                {
                    // The switch below leaves the stop kind unchanged for any other enum value.
                    GetSelectedTrain( 0 ).ModifyThisTimeTableItem( stnnames[nStnID] , true , deptime.Hour , deptime.Minute , deptime.Second , stns );

                    GetSelectedTrain( 0 ).SetStopTime( stnnames[nStnID] , stoptime );

                    switch ( stptype )
                    {
                        case DiagramInfo.DiagramEnums.StopType.NormalStopType:
                            GetSelectedTrain( 0 ).SetNormalStop( stnnames[nStnID] );
                            break;
                        case DiagramInfo.DiagramEnums.StopType.OperationalStopType:
                            GetSelectedTrain( 0 ).SetOperationalStop( stnnames[nStnID] );
                            break;
                        case DiagramInfo.DiagramEnums.StopType.PassageType:
                            GetSelectedTrain( 0 ).SetPassage( stnnames[nStnID] );
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes given stops into a train: each station gets its departure, a stop length of
        /// departure minus arrival (zero when the arrival is DateTime(0)) and normal-stop status.
        /// Then every station between the train's start and end in the given list that has no entry
        /// gets a 0:00:00 pass-through entry. dpttimes and arrtimes need at least as many entries
        /// as stnnames.
        /// </summary>
        public void AddStops( DiagramInfo.TrainItem item , List<string> stnnames , List<DateTime> dpttimes , List<DateTime> arrtimes )
        {
            for ( int i = 0 ; i < stnnames.Count ; i++ )
            {
                string stnname = stnnames[i];

                DateTime deptime = dpttimes[i];
                DateTime arrtime = arrtimes[i];

                Dictionary<string, DiagramInfo.StationItem> stns = dgInfoIntfc.GetStationsDic();

                TimeSpan span;

                // Arrival 9:58 and departure 10:01 give a 3-minute stop.
                if ( arrtime != new DateTime( 0 ) )
                {
                    span = this.funcLibIntfc.SubtractTimes( deptime, arrtime );
                }
                else
                {
                    span = new TimeSpan( 0 );
                }

                if ( item.FindThisTimeTableItem( stnname ) == true )
                {
                    item.ModifyThisTimeTableItem( stnname , true , deptime.Hour , deptime.Minute , deptime.Second , stns );
                }
                else
                {
                    item.AddThisTimeTableItem( stnname , deptime.Hour , deptime.Minute , deptime.Second );
                }

                item.SetStopTime( stnname , span );

                if ( item.IsNormalStop( stnname ) == false )
                {
                    item.SetNormalStop( stnname );
                }
            }

            int startstnid = item.GetStartStnID( stnnames );
            int endstnid = item.GetEndStnID( stnnames );

            // If the start or end station is not in the list, no pass-through entries are added.
            if ( startstnid == -1 || endstnid == -1 ) return;

            for ( int i = startstnid ; i <= endstnid ; i++ )
            {
                if ( item.FindThisTimeTableItem( stnnames[i] ) == false )
                {
                    item.AddThisTimeTableItem( stnnames[i] , 0 , 0 , 0 );
                    item.SetPassage( stnnames[i] );
                }
            }
        }

        /// <summary>
        /// Moves all selected stops by one minute: bup gives −1 minute, earlier on the diagram,
        /// otherwise +1 minute; each station is shifted as a whole through SetNewTimeForThisTrain.
        /// </summary>
        public void ChangeSelectedStationTime( bool bup )
        {
            // 1 min
            TimeSpan newmod;

            if ( bup == true )
            {
                newmod = new TimeSpan( 0 , -1 , 0 );
            }
            else
            {
                newmod = new TimeSpan( 0 , 1 , 0 );
            }

            for ( int i = 0 ; i < this.GetSelectedTrainCount() ; i++ )
            {
                if ( selectedstnIDs.ContainsKey( this.GetSelectedTrain( i ).ID ) == true )
                    this.SetNewTimeForThisTrain( this.GetSelectedTrain( i ) , newmod );
            }
        }

        /// <summary>
        /// Turns the finished drawing into a train added to trnInfo. In manual mode the train gets
        /// the default type and the drawing's direction, one timetable entry per clicked station
        /// with its stop length, and pass-through entries for skipped stations. In automatic mode
        /// AddAutomaticTrain builds it from the clicked stations and times without crossing
        /// consideration; a null return there is passed on.
        /// </summary>
        public DiagramInfo.TrainItem AddTrainWithDrawingInfo( DiagramInfo.AutomaticTrainInfo autotraininfo , bool bautotrainactivated , DiagramInfo.TrainInfo trnInfo , DiagramInfo.DiagramSetting dgsetting , List<DiagramInfo.LineInfo> lnInfoList , Dictionary< string , DiagramInfo.StationItem > stnsDic )
        {
            DiagramInfo.TrainItem item = null;

            bool isdown = GetIsDown();
            int traintypeid = dgsetting.DefaultTrainType;

            if ( bautotrainactivated == false )
            {
                item = new DiagramInfo.TrainItem( trnInfo.GetNewTrainName() , "" , 0 , DiagramInfo.DiagramEnums.PowerType.ElectricPower , DiagramInfo.DiagramEnums.TransportationType.PassengerType ,
                        traintypeid , DiagramInfo.DiagramEnums.OperationDateType.EverydayOperation , false , false , false , false , false , isdown );

                // The train is registered before its timetable is filled, as in AddAutomaticTrain.
                trnInfo.AddTrain( isdown , item );

                for ( int i = 0 ; i < this.GetDrawingStationCount() ; i++ )
                {
                    string stnname = GetDrawingStationName( i );
                    DateTime deptime = GetDrawingStationTime( i , true );
                    DateTime arrtime = GetDrawingStationTime( i , false );

                    TimeSpan spantime = new TimeSpan( 0 );

                    if ( arrtime != new DateTime( 0 ) )
                    {
                        // Stop length is departure minus arrival: arrival 9:58 and departure 10:01
                        // give 3 minutes, while stations clicked once keep zero.
                        spantime = deptime - arrtime;
                    }

                    if ( item.FindThisTimeTableItem( stnname ) == false )
                    {
                        item.AddThisTimeTableItem( stnname , deptime.Hour , deptime.Minute , deptime.Second );
                    }
                    else
                    {
                        item.ModifyThisTimeTableItem( stnname , true , deptime.Hour , deptime.Minute , deptime.Second , stnsDic );
                    }

                    item.SetStopTime( stnname , spantime );
                }

                // Start and end stations are derived from the timetable just written across all
                // lines; the pass-through filling below reads them.
                item.SetupStartStopStationsInfo( lnInfoList );

                string firststnname = item.GetStartStopStationsInfo().StartStnName;
                string laststnname = item.GetStartStopStationsInfo().EndStnName;

                // Each line's station order is rebuilt; lines after the first also get their
                // StartStnName and EndStnName at the ends, so terminals named there are found in
                // that line's list.
                for ( int i = 0 ; i < lnInfoList.Count ; i++ )
                {
                    List<string> lnstnnames = new List<string>();

                    for ( int j = 0 ; j < lnInfoList[i].GetStationInfo().GetStationCount() ; j++ )
                    {
                        lnstnnames.Add( lnInfoList[i].GetStationInfo().GetStation( j ).Name );
                    }

                    if ( i > 0 )
                    {
                        if ( lnInfoList[i].StartStnName != "" )
                        {
                            lnstnnames.Insert( 0 , lnInfoList[i].StartStnName );
                        }
                        if ( lnInfoList[i].EndStnName != "" )
                        {
                            lnstnnames.Add( lnInfoList[i].EndStnName );
                        }
                    }

                    // Only a line holding both terminals gets pass-through entries, walked from
                    // the lower to the higher index so the direction of travel does not matter.
                    if ( lnstnnames.Contains( firststnname ) == true && lnstnnames.Contains( laststnname ) == true )
                    {
                        int firstID = funcLibIntfc.GetStationIDFromName( firststnname , lnstnnames );
                        int lastID = funcLibIntfc.GetStationIDFromName( laststnname , lnstnnames );

                        if ( firstID < lastID )
                        {
                            for ( int j = firstID ; j <= lastID ; j++ )
                            {
                                if ( item.FindThisTimeTableItem( lnstnnames[j] ) == false )
                                {
                                    item.AddThisTimeTableItem( lnstnnames[j] , 0 , 0 , 0 );
                                    item.SetPassage( lnstnnames[j] );
                                }
                            }
                        }
                        else
                        {
                            for ( int j = lastID ; j <= firstID ; j++ )
                            {
                                if ( item.FindThisTimeTableItem( lnstnnames[j] ) == false )
                                {
                                    item.AddThisTimeTableItem( lnstnnames[j] , 0 , 0 , 0 );
                                    item.SetPassage( lnstnnames[j] );
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // The automatic path uses the first clicked station's line and skips
                // SetupStartStopStationsInfo when creation returned null.
                item = this.AddAutomaticTrain( autotraininfo , trnInfo , dgsetting.GetTrainTypeString( traintypeid ) , GetDrawingLineID() , GetDrawingStationNames() , GetDrawingStationTimes( true ) , GetDrawingStationTimes( false ) , false , dgInfoIntfc.dgSetting  );
                if ( item != null ) item.SetupStartStopStationsInfo( lnInfoList );
            }

            return item;
        }
    }
}
