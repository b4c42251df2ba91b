/*
 * Works out where a train's timetable lands on a time-distance diagram, then draws its line
 * points, ID label and small rotated marks with GDI+, using raw GDI for on-screen rotated text.
 * Every coordinate comes from one formula. x is the left margin, plus the header columns when
 * shown, plus hours after the start hour in hour widths; y is the station's distance from the
 * first station in scaled units plus the top margin. Both are multiplied by Zoom/100, and a
 * vertical offset is added last. Each DrawXBetweenTheseStations method finds the timetabled stops
 * around a section, interpolates a point a fixed fraction through it, checks that the point lies
 * in the plotted hours, takes the line's slope and then calls a private painter. Runs that cross
 * midnight are split at the point GetMidnightPoint returns, and both line points and slopes use
 * it; each helper that changes the Graphics transform undoes it before returning, so calls can
 * follow one another on one Graphics.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DiagramInfo;
using FunctionLib;

namespace DiagramPictureBox
{
    /// <summary>
    /// Has no fields; every method works only on its arguments and the Graphics it is given, so
    /// results depend solely on the train, the settings and the station tables passed in.
    /// </summary>
    public class TrainDrawingFunctions
    {
        //要素描画補助系関数
        public TrainDrawingFunctions()
        {
        }

        /// <summary>
        /// Reports whether the run from nStnID1's departure to nStnID2's arrival crosses midnight:
        /// one time must be after 22 and the other before 2, in either order, so both travel
        /// directions are caught. For example 23.5 and 0.25 give true, while 21.5 and 0.5 give
        /// false because neither bound is met; times of exactly 22 or 2 never count. Callers use
        /// the result to decide whether GetMidnightPoint must split the line.
        /// </summary>
        private bool IsDateChanged(TrainItem item, int nStnID1, int nStnID2, List<string> stnnames)
        {
            // The hour argument is 0 here, unlike the drawing calls that pass the diagram's start
            // hour, so the 22 and 2 thresholds are compared against times with no start hour
            // applied.
            float oldtime = item.GetThisFloatTime(stnnames[nStnID1], true, 0);
            float tartime = item.GetThisFloatTime(stnnames[nStnID2], false, 0);
            if ((oldtime > 22 && tartime < 2) || (oldtime < 2 && tartime > 22))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tests whether x lies inside the plotted time band. The band runs from the left margin
        /// (plus the station-name and distance columns when a header is shown) to that edge plus
        /// one hour width per drawn hour; both bounds are inclusive and scaled by Zoom/100. Every
        /// Draw method here calls it before painting, so marks outside the chosen hour range are
        /// skipped. With a start hour of 4 and an end of 28 the band is 24 hour widths wide, and
        /// doubling Zoom doubles both edges.
        /// </summary>
        private bool IsIncludedThisX(bool bheader, float x, DiagramSetting setting, int nStartHourForDrawing, int nEndHourForDrawing)
        {
            // 0 or 1, used as a multiplier so the header column widths are added only when the
            // header is present; every coordinate formula in this class uses the same trick, so
            // all of them agree on where the plot's left edge sits.
            int nIsHeader = bheader ? 1 : 0;
            return x >= (FixedValues.PICTURELEFTSIZEX + ((FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * nIsHeader)) * setting.Zoom / 100
                && x <= (FixedValues.PICTURELEFTSIZEX + ((FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * nIsHeader) + ((nEndHourForDrawing - nStartHourForDrawing) * FixedValues.PICTUREHOURSIZEX)) * setting.Zoom / 100;
        }

        /// <summary>
        /// Packs a colour into GDI's COLORREF order, with red in the low byte, then green, then
        /// blue, and drops alpha. Pure red (255,0,0) gives 255 and pure blue (0,0,255) gives
        /// 0xFF0000, that is 16711680; swapping the order would turn blue text red.
        /// </summary>
        private int GetCOLORREFFromColor(Color color)
        {
            return color.B * 0x100 * 0x100 + color.G * 0x100 + color.R;
        }

        /// <summary>
        /// Draws s rotated by angle degrees at (x,y). On screen it goes through GDI with an
        /// escapement font; for printing it uses GDI+ transforms instead. Both paths put the text
        /// above the point: GDI by bottom alignment, GDI+ by lifting the origin by 1.5 times the
        /// font size.
        /// </summary>
        unsafe private void DrawRotatedString(Graphics g, string s, Color color,
            DiagramSetting setting, float x, float y, float angle, bool bPrinting)
        {
            if (bPrinting == false)
            {
                LOGFONT LogFont;
                // This Font only seeds the LOGFONT with its face name and other defaults through
                // ToLogFont; its size is discarded when lfHeight is overwritten below.
                Font font = new Font("Times New Roman", 16f);
                // ToLogFont fills an object argument, so the struct is boxed, filled inside the
                // box and then unboxed; passing the struct itself would hand over a copy, and
                // LogFont would never see the filled values.
                object boxedLogFont = new LOGFONT();
                font.ToLogFont(boxedLogFont);
                LogFont = (LOGFONT)boxedLogFont;
                // Height uses the same 1.5 factor that the printing path uses for its lift; with
                // bSmallTrnID off and Zoom 100 the size is 8, so lfHeight becomes 12.
                LogFont.lfHeight = (int)(GetTrainIDFontSize(setting) * 1.5);
                LogFont.lfOrientation = 0;
                // GDI escapement is in tenths of a degree counterclockwise, whereas the GDI+
                // rotation used elsewhere turns clockwise on screen, hence the sign flip and the
                // factor ten: an angle of 30 becomes -300.
                LogFont.lfEscapement = (int)(-angle * 10);
                // CreateFontIndirect takes a pointer to the LOGFONT, which is why the method is
                // unsafe; the handle is freed by DeleteObject after drawing.
                IntPtr fHandle = GDI.CreateFontIndirect(&LogFont);
                // While the HDC is held, the Graphics must not be used for GDI+ drawing;
                // ReleaseHdc below ends that window and has to run before any later call on g.
                IntPtr dc = g.GetHdc();
                GDI.SelectObject(dc, fHandle);
                GDI.SetBkMode(dc, GDI.TRANSPARENT);
                // Bottom alignment puts y at the bottom of the text cell, so the label sits on the
                // train line instead of hanging below it.
                GDI.SetTextAlign(dc, GDI.TA_BOTTOM);
                GDI.SetTextColor(dc, GetCOLORREFFromColor(color));
                // The count handed to TextOut is the byte count of s under code page 932, not its
                // character count.
                int len = System.Text.Encoding.GetEncoding(932).GetByteCount(s);
                GDI.TextOut(dc, (int)x, (int)y, s.ToCharArray(), len);
                g.ReleaseHdc();
                GDI.DeleteObject(fHandle);
                font.Dispose();
            }
            else
            {
                // Translate, rotate, draw at the new origin, then undo the rotation and the
                // translation in reverse order so g returns to the transform it had on entry;
                // later marks drawn with the same Graphics would otherwise land rotated and
                // shifted.
                g.TranslateTransform(x, y);
                g.RotateTransform(angle);
                // Here the size goes straight to Font, so it is in points; the screen path instead
                // uses 1.5 times this value as the LOGFONT height.
                float fontsize = GetTrainIDFontSize(setting);
                Font font = new Font("Times New Roman", fontsize);
                SolidBrush brush = new SolidBrush(color);
                // The negative y offset of 1.5 font sizes lifts the text above the rotated origin,
                // matching the bottom-aligned placement of the screen path.
                g.DrawString(s, font, brush, new PointF(0, 0 - fontsize * 1.5f));
                g.RotateTransform(-angle);
                g.TranslateTransform(-x, -y);
                font.Dispose();
                brush.Dispose();
            }
        }

        /// <summary>
        /// Label size is 4 when small train IDs are requested and 8 otherwise, scaled by Zoom/100;
        /// at Zoom 150 that is 6 or 12.
        /// </summary>
        private float GetTrainIDFontSize(DiagramSetting setting)
        {
            if (setting.bSmallTrnID)
            {
                return 4f * setting.Zoom / 100;
            }
            else
            {
                return 8f * setting.Zoom / 100;
            }
        }

        /// <summary>
        /// Draws an open arrowhead with its tip at (x,y): two strokes of PICTUREDIESELARROWSIZE,
        /// scaled by Zoom, run back from the tip at angle+15 and angle-15 degrees. Subtracting the
        /// offsets puts the open ends behind the tip, so the head points along the train line
        /// toward increasing x.
        /// </summary>
        private void DrawDieselArrow(TrainItem item, DiagramSetting setting, Graphics g, float x, float y, float angle)
        {
            float diex1 = FixedValues.PICTUREDIESELARROWSIZE * setting.Zoom / 100 * (float)Math.Cos((angle + 15) * 3.14 / 180);
            float diey1 = FixedValues.PICTUREDIESELARROWSIZE * setting.Zoom / 100 * (float)Math.Sin((angle + 15) * 3.14 / 180);
            float diex2 = FixedValues.PICTUREDIESELARROWSIZE * setting.Zoom / 100 * (float)Math.Cos((angle - 15) * 3.14 / 180);
            float diey2 = FixedValues.PICTUREDIESELARROWSIZE * setting.Zoom / 100 * (float)Math.Sin((angle - 15) * 3.14 / 180);
            // The pen comes from the train type, as with every mark in this class, so the arrow
            // matches the train's line.
            Pen pen = setting.GetTrainPen(item.Type);
            g.DrawLine(pen, x, y, x - diex1, y - diey1);
            g.DrawLine(pen, x, y, x - diex2, y - diey2);
        }

        /// <summary>
        /// Paints a rectangle centred on (x,y) and rotated to the train line. It is filled white
        /// first to blank out the line beneath, then outlined with the train's pen. DEADRECTH is
        /// passed as the extent along the unrotated x axis, so it is the side that lies along the
        /// line; at a section edge that side is cut to two thirds, while DEADRECTW stays unchanged.
        /// </summary>
        private void DrawDeadheadGraphic(TrainItem item, DiagramSetting setting, Graphics g, float x, float y, float angle, bool bEdge)
        {
            float DEADRECTH, DEADRECTW;
            if (bEdge == false)
            {
                DEADRECTH = FixedValues.PICTUREDEADHEADRECTHEIGHT;
                DEADRECTW = FixedValues.PICTUREDEADHEADRECTWIDTH;
            }
            else
            {
                DEADRECTH = FixedValues.PICTUREDEADHEADRECTHEIGHT / 3 * 2;
                DEADRECTW = FixedValues.PICTUREDEADHEADRECTWIDTH;
            }

            // Fill comes before outline; reversing the order would let the white fill cover the
            // border.
            SolidBrush brush = new SolidBrush(Color.White);
            // The top-left corner is the centre minus half of each scaled side; because the
            // rotation helpers turn about the rectangle's own centre, the result stays centred on
            // (x,y).
            FillRotatedRectangle(g, brush, x - ((DEADRECTH / 2) * setting.Zoom / 100), y - ((DEADRECTW / 2) * setting.Zoom / 100), DEADRECTH * setting.Zoom / 100, DEADRECTW * setting.Zoom / 100, angle);
            Pen pen = setting.GetTrainPen(item.Type);
            DrawRotatedRectangle(g, pen, x - ((DEADRECTH / 2) * setting.Zoom / 100), y - ((DEADRECTW / 2) * setting.Zoom / 100), DEADRECTH * setting.Zoom / 100, DEADRECTW * setting.Zoom / 100, angle);
        }

        /// <summary>
        /// Draws the rectangle whose unrotated top-left corner is (x,y), sized dx by dy, rotated by
        /// angle degrees about its own centre. It moves the origin to the centre, rotates, draws
        /// centred on the origin, then undoes both steps in reverse order, which restores g's
        /// previous transform exactly.
        /// </summary>
        private void DrawRotatedRectangle(Graphics g, Pen pen, float x, float y, float dx, float dy, float angle)
        {
            g.TranslateTransform(x + (dx / 2), y + (dy / 2));
            g.RotateTransform(angle);
            g.DrawRectangle(pen, 0 - (dx / 2), 0 - (dy / 2), dx, dy);
            // Undo in reverse order; leaving out either step would leave every later drawing on g
            // rotated or offset.
            g.RotateTransform(-angle);
            g.TranslateTransform(-x - (dx / 2), -y - (dy / 2));
        }

        /// <summary>
        /// Same centre-rotation scheme as DrawRotatedRectangle, filling instead of outlining;
        /// callers pass identical arguments to both so the fill and the outline coincide.
        /// </summary>
        private void FillRotatedRectangle(Graphics g, Brush brush, float x, float y, float dx, float dy, float angle)
        {
            g.TranslateTransform(x + (dx / 2), y + (dy / 2));
            g.RotateTransform(angle);
            g.FillRectangle(brush, 0 - (dx / 2), 0 - (dy / 2), dx, dy);
            g.RotateTransform(-angle);
            g.TranslateTransform(-x - (dx / 2), -y - (dy / 2));
        }

        /// <summary>
        /// Draws an isosceles triangle centred on (x,y) and pointing along angle, filled white and
        /// outlined with the train's pen. The tip sits half the triangle height ahead of the centre
        /// along the line; the two base corners lie a full height back from the tip, offset by half
        /// the width to either side. At angle 0 the tip is (x+h/2, y) and the corners are (x-h/2,
        /// y-w) and (x-h/2, y+w).
        /// </summary>
        private void DrawLocomotiveGraphic(
            TrainItem item, DiagramSetting setting, Graphics g, float x, float y, float angle)
        {
            float tipX = (x + FixedValues.PICTURELOCOTRIANGLEHEIGHT * setting.Zoom / 100 / 2 * (float)Math.Cos(angle * 3.14 / 180));
            float tipY = (y + FixedValues.PICTURELOCOTRIANGLEHEIGHT * setting.Zoom / 100 / 2 * (float)Math.Sin(angle * 3.14 / 180));
            float h = FixedValues.PICTURELOCOTRIANGLEHEIGHT * setting.Zoom / 100;
            float w = FixedValues.PICTURELOCOTRIANGLEWIDTH * setting.Zoom / 100 / 2;
            // (cos·h − sin·w, sin·h + cos·w) is the vector (h, w) rotated by angle; subtracting it
            // from the tip gives one base corner, and using −w on the next two lines gives the
            // other.
            float x1 = (float)(tipX - ((Math.Cos(angle * 3.14 / 180) * h) - (Math.Sin(angle * 3.14 / 180) * w)));
            float y1 = (float)(tipY - ((Math.Sin(angle * 3.14 / 180) * h) + (Math.Cos(angle * 3.14 / 180) * w)));
            float x2 = (float)(tipX - ((Math.Cos(angle * 3.14 / 180) * h) - (Math.Sin(angle * 3.14 / 180) * -w)));
            float y2 = (float)(tipY - ((Math.Sin(angle * 3.14 / 180) * h) + (Math.Cos(angle * 3.14 / 180) * -w)));
            // Coordinates are truncated to whole pixels because the polygon takes Point values.
            Point[] points = { new Point((int)tipX, (int)tipY), new Point((int)x1, (int)y1), new Point((int)x2, (int)y2) };
            SolidBrush brush = new SolidBrush(Color.White);
            g.FillPolygon(brush, points);
            Pen pen = setting.GetTrainPen(item.Type);
            g.DrawPolygon(pen, points);
        }

        /// <summary>
        /// Draws a white square of side PICTURESEASONGRAPHICSIZE, scaled by Zoom, centred on (x,y)
        /// and rotated to the line, then crosses it with its two diagonals in the train's pen. The
        /// square is only filled, not outlined, so the visible mark is an X on a white patch that
        /// hides the train line.
        /// </summary>
        private void DrawSeasonOperationGraphic(
            TrainItem item, DiagramSetting setting, Graphics g, float x, float y, float angle)
        {
            SolidBrush brush = new SolidBrush(Color.White);
            FillRotatedRectangle(g, brush, x - ((FixedValues.PICTURESEASONGRAPHICSIZE / 2) * setting.Zoom / 100), y - ((FixedValues.PICTURESEASONGRAPHICSIZE / 2) * setting.Zoom / 100), FixedValues.PICTURESEASONGRAPHICSIZE * setting.Zoom / 100, FixedValues.PICTURESEASONGRAPHICSIZE * setting.Zoom / 100, angle);

            float d = FixedValues.PICTURESEASONGRAPHICSIZE / 2 * setting.Zoom / 100;
            Pen pen = setting.GetTrainPen(item.Type);

            // DEL is the corner vector (d, d) rotated by angle and DER is the vector (d, −d); each
            // line runs from centre plus the vector to centre minus it, that is from corner to
            // opposite corner. At angle 0 the first line goes from (x+d, y+d) to (x−d, y−d).
            float DELx = (float)(Math.Cos(angle * 3.14 / 180) * d) - (float)(Math.Sin(angle * 3.14 / 180) * d);
            float DELy = (float)(Math.Sin(angle * 3.14 / 180) * d) + (float)(Math.Cos(angle * 3.14 / 180) * d);
            g.DrawLine(pen, x + DELx, y + DELy, x - DELx, y - DELy);

            float DERx = (float)(Math.Cos(angle * 3.14 / 180) * d) + (float)(Math.Sin(angle * 3.14 / 180) * d);
            float DERy = (float)(Math.Sin(angle * 3.14 / 180) * d) - (float)(Math.Cos(angle * 3.14 / 180) * d);
            g.DrawLine(pen, x + DERx, y + DERy, x - DERx, y - DERy);
        }

        /// <summary>
        /// Builds four corners at plus or minus half the height along the line and half the width
        /// across it, rotated by angle, then fills and outlines them with the train's colour and
        /// pen. The corner order p1, p2, p4, p3 makes the outline cross itself at (x,y). At angle 0
        /// it runs (−h,−w), (h,w), (h,−w), (−h,w), giving two triangles that meet point to point at
        /// the centre, with their bases across the line.
        /// </summary>
        private void DrawSpDateOperationGraphic(
            TrainItem item, DiagramSetting setting, Graphics g, float x, float y, float angle)
        {
            // sph is half the length along the line and spw half the width across it, both scaled
            // by Zoom.
            float sph = FixedValues.PICTURESPDATEGRAPHICHEIGHT / 2 * setting.Zoom / 100;
            float spw = FixedValues.PICTURESPDATEGRAPHICWIDTH / 2 * setting.Zoom / 100;
            // Each pair of lines adds or subtracts a rotated (sph, ±spw) vector from the centre:
            // x1,y1 is minus (sph, spw), x2,y2 is plus (sph, spw), x3,y3 is minus (sph, −spw) and
            // x4,y4 is plus (sph, −spw).
            float x1 = (float)(x - ((Math.Cos(angle * 3.14 / 180) * sph) - (Math.Sin(angle * 3.14 / 180) * spw)));
            float y1 = (float)(y - ((Math.Sin(angle * 3.14 / 180) * sph) + (Math.Cos(angle * 3.14 / 180) * spw)));
            float x2 = (float)(x + ((Math.Cos(angle * 3.14 / 180) * sph) - (Math.Sin(angle * 3.14 / 180) * spw)));
            float y2 = (float)(y + ((Math.Sin(angle * 3.14 / 180) * sph) + (Math.Cos(angle * 3.14 / 180) * spw)));
            float x3 = (float)(x - ((Math.Cos(angle * 3.14 / 180) * sph) + (Math.Sin(angle * 3.14 / 180) * spw)));
            float y3 = (float)(y - ((Math.Sin(angle * 3.14 / 180) * sph) - (Math.Cos(angle * 3.14 / 180) * spw)));
            float x4 = (float)(x + ((Math.Cos(angle * 3.14 / 180) * sph) + (Math.Sin(angle * 3.14 / 180) * spw)));
            float y4 = (float)(y + ((Math.Sin(angle * 3.14 / 180) * sph) - (Math.Cos(angle * 3.14 / 180) * spw)));
            Point[] points = { new Point((int)x1, (int)y1), new Point((int)x2, (int)y2), new Point((int)x4, (int)y4), new Point((int)x3, (int)y3) };

            // Filled with the train's own colour; DrawSpDateNoOperationGraphic draws the same
            // shape filled white, which is what tells the two marks apart.
            SolidBrush brush = new SolidBrush(setting.GetTrainColor(item.Type));
            g.FillPolygon(brush, points);
            Pen pen = setting.GetTrainPen(item.Type);
            g.DrawPolygon(pen, points);
        }

        /// <summary>
        /// Same self-crossing two-triangle shape as DrawSpDateOperationGraphic, centred on (x,y)
        /// and rotated to angle, but filled white so only its outline in the train's pen shows.
        /// </summary>
        private void DrawSpDateNoOperationGraphic(
            TrainItem item, DiagramSetting setting, Graphics g, float x, float y, float angle)
        {
            float sph = FixedValues.PICTURESPDATEGRAPHICHEIGHT / 2 * setting.Zoom / 100;
            float spw = FixedValues.PICTURESPDATEGRAPHICWIDTH / 2 * setting.Zoom / 100;
            float x1 = (float)(x - ((Math.Cos(angle * 3.14 / 180) * sph) - (Math.Sin(angle * 3.14 / 180) * spw)));
            float y1 = (float)(y - ((Math.Sin(angle * 3.14 / 180) * sph) + (Math.Cos(angle * 3.14 / 180) * spw)));
            float x2 = (float)(x + ((Math.Cos(angle * 3.14 / 180) * sph) - (Math.Sin(angle * 3.14 / 180) * spw)));
            float y2 = (float)(y + ((Math.Sin(angle * 3.14 / 180) * sph) + (Math.Cos(angle * 3.14 / 180) * spw)));
            float x3 = (float)(x - ((Math.Cos(angle * 3.14 / 180) * sph) + (Math.Sin(angle * 3.14 / 180) * spw)));
            float y3 = (float)(y - ((Math.Sin(angle * 3.14 / 180) * sph) - (Math.Cos(angle * 3.14 / 180) * spw)));
            float x4 = (float)(x + ((Math.Cos(angle * 3.14 / 180) * sph) + (Math.Sin(angle * 3.14 / 180) * spw)));
            float y4 = (float)(y + ((Math.Sin(angle * 3.14 / 180) * sph) - (Math.Cos(angle * 3.14 / 180) * spw)));
            Point[] points = { new Point((int)x1, (int)y1), new Point((int)x2, (int)y2), new Point((int)x4, (int)y4), new Point((int)x3, (int)y3) };
            SolidBrush brush = new SolidBrush(Color.White);
            g.FillPolygon(brush, points);
            Pen pen = setting.GetTrainPen(item.Type);
            g.DrawPolygon(pen, points);
        }

        /// <summary>
        /// Maps a clock time at a station to diagram coordinates without going through the train's
        /// timetable, so a time adjusted for seconds marks can be placed. The time becomes hours
        /// after nStartHour; for example 7:30:00 with a start hour of 4 gives 3.5 hour widths to
        /// the right of the plot's left edge. The y formula matches
        /// GetTrainLinePointForThisStation, so marks drawn from this point line up with the train
        /// line.
        /// </summary>
        private PointF GetStationPointForThisTime(
            float fOffsetY, bool bstationnamesheader, DiagramSetting setting, int nStnID,
            float fHour, float fMinute, float fSecond, List<string> stnnames, Dictionary<string, StationItem> stns,
            int nStartHour, float fFirstStnDistance)
        {
            int nIsHeader = bstationnamesheader ? 1 : 0;

            // Minutes and seconds are divided as floats, so a minute of 60 passed by a caller
            // simply becomes the next hour's position.
            float relativeTime = fHour - nStartHour + (fMinute / 60) + (fSecond / 3600);
            float x = (FixedValues.PICTURELEFTSIZEX +
                    (FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * nIsHeader +
                    (relativeTime * FixedValues.PICTUREHOURSIZEX))
                    * setting.Zoom / 100;
            // Distance is measured from fFirstStnDistance, scaled by the distance and station
            // zoom, shifted by the top margin and then scaled by Zoom; fOffsetY is added after the
            // Zoom scaling, so it is in final pixels.
            float y = ((stns[stnnames[nStnID]].Distance - fFirstStnDistance) * FixedValues.PICTUREDISTANCEZOOM * setting.StationsZoom / 100 + FixedValues.PICTURETOPSIZEY) * setting.Zoom / 100 + fOffsetY;
            return new PointF(x, y);
        }

        /// <summary>
        /// Draws a seconds mark for the scale handled in DrawSecondsGraphic's first branch: a tick
        /// from pt of height h, then, for some seconds, a horizontal serif at its free end. The
        /// tick rises on screen for down trains and drops for other trains. Seconds 10 and 40 get a
        /// serif to the right, 20 and 50 one to the left, and 30 none, so together with the
        /// position chosen by the caller the second can be read off.
        /// </summary>
        private void DrawSecondsGraphicForOneMinuteDiagram(TrainItem item, bool bheader, bool bisdpt,
            DiagramSetting setting, int nStartHourForDrawing, int nEndHourForDrawing,
            Graphics g, PointF pt, int nSecondWidth)
        {
            // Nothing is drawn when the point falls outside the plotted hours.
            if (IsIncludedThisX(bheader, pt.X, setting, nStartHourForDrawing, nEndHourForDrawing) == true)
            {
                Pen pen = setting.GetTrainPen(item.Type);
                float h = FixedValues.PICTURESECONDGRAPHICSIZE * setting.Zoom / 100;
                if (bisdpt == true)
                {
                    // Departure ticks are two Zoom-scaled units longer than arrival ticks, so the
                    // two marks at one station can be told apart.
                    h += 2 * setting.Zoom / 100;
                }

                // Serif length is 1.5 minutes' worth of horizontal space: one hour width divided
                // by 60, times 1.5.
                float w = FixedValues.PICTUREHOURSIZEX * setting.Zoom / 100 / 60 * 1.5f;

                if (item.IsDown == false)
                {
                    // Negating h moves the tick's free end below pt, since pt.Y − h then lies
                    // under the line instead of above it.
                    h = -h;
                }

                // Tick from the station point straight up or down by h; the serif below starts at
                // its free end.
                g.DrawLine(pen, pt.X, pt.Y, pt.X, pt.Y - h);

                if (nSecondWidth == 10 || nSecondWidth == 40)
                {
                    g.DrawLine(pen, pt.X, pt.Y - h, pt.X + w, pt.Y - h);
                }
                else if (nSecondWidth == 20 || nSecondWidth == 50)
                {
                    g.DrawLine(pen, pt.X, pt.Y - h, pt.X - w, pt.Y - h);
                }
            }
        }

        /// <summary>
        /// Counterpart of DrawSecondsGraphicForOneMinuteDiagram for the other scale in
        /// DrawSecondsGraphic. Tick height is also scaled by StationsZoom, and the serif spans
        /// three minutes of width. Seconds 15 and 30 get a serif to the right and 45 one to the
        /// left; 30 also gets a small white circle ringed in the train's pen at the serif's end,
        /// and 0 gets only the tick.
        /// </summary>
        private void DrawSecondsGraphicForTwoMinuteDiagram(TrainItem item, bool bheader, bool bisdpt,
            DiagramSetting setting, int nStartHourForDrawing, int nEndHourForDrawing,
            Graphics g, PointF pt, int nMinuteWidth, int nSecondWidth)
        {
            if (IsIncludedThisX(bheader, pt.X, setting, nStartHourForDrawing, nEndHourForDrawing) == true)
            {
                Pen pen = setting.GetTrainPen(item.Type);
                float h = FixedValues.PICTURESECONDGRAPHICSIZE * setting.Zoom / 100 * setting.StationsZoom / 100;
                if (bisdpt == true)
                {
                    h += 2 * setting.Zoom / 100 * setting.StationsZoom / 100;
                }

                // Two minutes of width times 1.5, that is three minutes' worth: hour width / 60 ×
                // 2 × 1.5.
                float w = FixedValues.PICTUREHOURSIZEX * setting.Zoom / 100 * 2 / 60 * 1.5f;

                if (item.IsDown == false)
                {
                    h = -h;
                }

                g.DrawLine(pen, pt.X, pt.Y, pt.X, pt.Y - h);

                if (nSecondWidth == 15 || nSecondWidth == 30)
                {
                    g.DrawLine(pen, pt.X, pt.Y - h, pt.X + w, pt.Y - h);
                }
                else if (nSecondWidth == 45)
                {
                    g.DrawLine(pen, pt.X, pt.Y - h, pt.X - w, pt.Y - h);
                }

                // decollation
                if (nSecondWidth == 30)
                {
                    // Circle diameter is 4 Zoom-scaled units, centred on the far end of the
                    // right-hand serif; the white fill goes first so the outline stays visible.
                    float dw = 4f * setting.Zoom / 100;
                    RectangleF r = new RectangleF(pt.X + w - dw / 2, pt.Y - h - dw / 2, dw, dw);
                    SolidBrush whitebrush = new SolidBrush(Color.White);
                    g.FillEllipse(whitebrush, r);
                    g.DrawEllipse(pen, r);
                }
            }
        }

        /// <summary>
        /// Finds where a run that crosses midnight meets midnight. The two station times are put on
        /// one continuous scale by adding 24 to one of them, the distance at midnight is
        /// interpolated linearly in time, and that distance is turned into a y coordinate. The
        /// returned list holds the x of hour 0 (left side), the x of hour 24 (right side), both
        /// relative to nStartHour, and the y of the crossing. Callers split the train line there,
        /// ending one piece at one x and starting the next at the other.
        /// </summary>
        private List<float> GetMidnightPoint(TrainItem item, float fOffsetY, bool bheader,
            DiagramSetting setting, int nStnID1, int nStnID2, List<string> stnnames, Dictionary<string, StationItem> stns,
            int nStartHour, float fFirstStnDistance)
        {
            int nIsHeader = bheader ? 1 : 0;

            float oldtime = item.GetThisFloatTime(stnnames[nStnID1], true, nStartHour);
            float tartime = item.GetThisFloatTime(stnnames[nStnID2], false, nStartHour);

            // Down trains get 24 hours added to the nStnID2 time and all other trains to the
            // nStnID1 time; the interpolation below then treats the pair as one continuous span.
            if (item.IsDown == true)
            {
                tartime += 24;
            }
            else
            {
                oldtime += 24;
            }

            float oldkiro = stns[stnnames[nStnID1]].Distance;
            float tarkiro = stns[stnnames[nStnID2]].Distance;
            // Linear interpolation of distance at midnight, which lies at 24 − nStartHour on the
            // relative scale. With start hour 0, times 23.5 and 0.5 (made 24.5), and distances 40
            // and 60, the fraction is (24 − 23.5)/(24.5 − 23.5) = 0.5, so midKiro is 50.
            float midKiro = oldkiro + (tarkiro - oldkiro) * (24 - nStartHour - oldtime) / (tartime - oldtime);

            // x of midnight at the right side of the plot, 24 − nStartHour hour widths from the
            // left edge.
            float size = (FixedValues.PICTURELEFTSIZEX +
                    (FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * nIsHeader +
                    ((24 - nStartHour)* FixedValues.PICTUREHOURSIZEX))
                * setting.Zoom / 100;

            // Same distance-to-y formula as the station points, but without fOffsetY, which is
            // added when the list is built.
            float y = (
                (
                (midKiro - fFirstStnDistance)
                * FixedValues.PICTUREDISTANCEZOOM
                * setting.StationsZoom / 100
                ) + FixedValues.PICTURETOPSIZEY
                ) * setting.Zoom / 100;

            // x of midnight at the left side, hour 0, which lies nStartHour hour widths before the
            // plot's left edge.
            float x2 = (FixedValues.PICTURELEFTSIZEX +
                    (FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * nIsHeader +
                    ((0 - nStartHour) * FixedValues.PICTUREHOURSIZEX))
                * setting.Zoom / 100;

            // 戻り値
            List<float> pt = new List<float>() { x2, size, y + fOffsetY };
            // Index order matters to callers: [0] is the left x, [1] the right x and [2] the y.
            return pt;
        }

        /// <summary>
        /// Finds the stops that bracket the section nStnID1..nStnID2: s0 is the last station index
        /// with a timetable entry at or before nStnID1, and s1 is the first at or after nStnID2.
        /// Indices strictly between the two are passed over. Either value stays −1 when no such
        /// station is found, and each DrawXBetweenTheseStations method returns early in that case.
        /// If the loop received 0, 3 and then 7, a section 4..5 would yield s0 = 3 and s1 = 7.
        /// </summary>
        private List<int> GetTrainStopsForThisTrainIDDrawing(TrainItem item, int nStnID1, int nStnID2,
            List<string> stnnames, Dictionary<string, StationItem> stns)
        {
            List<int> stops = new List<int>();
            int s0 = -1;
            int s1 = -1;
            int nStnID = 0;
            // Each pass asks for a station index with a timetable entry, starting from nStnID,
            // then resumes just after the index returned; the loop stops on −1, on finding s1, or
            // when nStnID runs past the last station.
            do
            {
                int t = item.GetStationIDWithTimetableItemFromThisID(stnnames, nStnID);
                if (t == -1)
                {
                    break;
                }
                else if (t <= nStnID1)
                {
                    s0 = t;
                }
                else if (t >= nStnID2)
                {
                    s1 = t;
                    break;
                }
                nStnID = t + 1;
            } while (nStnID < stnnames.Count);
            // Always two entries: [0] is the stop before the section and [1] the stop after.
            stops.Add(s0);
            stops.Add(s1);
            return stops;
        }

        /// <summary>
        /// Returns the point on the train's line between stops nStartStnID and nEndStnID that lies
        /// a fraction ratio through the section nStnID1..nStnID2, measured by distance. For down
        /// trains the fraction runs from nStnID1; for others 1 − ratio is used, so it runs from
        /// nStnID2. That distance is turned into a fraction of the stop-to-stop distance, and the
        /// point is interpolated between the two stop points, or along one of the two pieces when
        /// the run crosses midnight.
        /// </summary>
        private PointF GetTrainLinePoint(TrainItem item, float fOffsetY, bool bheader, float ratio,
            DiagramSetting setting, int nStartHourForDrawing,
            int nStartStnID, int nEndStnID, int nStnID1, int nStnID2, List<string> stnnames, Dictionary<string, StationItem> stns,
            float fFirstStnDistance)
        {
            // ターゲット駅時刻座標取得
            PointF oldpt = GetTrainLinePointForThisStation(item, fOffsetY, bheader, setting, stnnames[nStartStnID], true, stns, nStartHourForDrawing, fFirstStnDistance);
            // The start stop uses its departure time and the end stop its arrival, both with the
            // drawing start hour, so the result lines up with the drawn train line.
            PointF tarpt = GetTrainLinePointForThisStation(item, fOffsetY, bheader, setting, stnnames[nEndStnID], false, stns, nStartHourForDrawing, fFirstStnDistance);

            // 日付変化点2点取得
            List<float> ptm = new List<float>();
            // ptm stays empty unless the run crosses midnight; it is only read in the matching
            // branch below, which repeats the same IsDateChanged test.
            if (IsDateChanged(item, nStartStnID, nEndStnID, stnnames) == true)
            {
                ptm = GetMidnightPoint(item, fOffsetY, bheader, setting, nStartStnID, nEndStnID, stnnames, stns, nStartHourForDrawing, fFirstStnDistance);
            }

            // 線位置のキロ程
            float oldkiro = stns[stnnames[nStnID1]].Distance;
            float tarkiro = stns[stnnames[nStnID2]].Distance;
            float keikaKiro;
            if (item.IsDown == true)
            {
                // Example: section distances 15 and 25 with ratio 0.25 give 17.5 for a down train;
                // an up train uses 0.75 and gets 22.5.
                keikaKiro = oldkiro + (tarkiro - oldkiro) * ratio;
            }
            else
            {
                keikaKiro = oldkiro + (tarkiro - oldkiro) * (1 - ratio);
            }

            float startkiro = stns[stnnames[nStartStnID]].Distance;
            float endkiro = stns[stnnames[nEndStnID]].Distance;
            // Fraction of the stop-to-stop distance reached at keikaKiro. Stops at 10 and 30 with
            // keikaKiro 17.5 give 0.375, so the point is placed 37.5% of the way from the start
            // stop's point to the end stop's point.
            float distanceRatio = (keikaKiro - startkiro) / (endkiro - startkiro);

            PointF pt = new PointF();
            if (IsDateChanged(item, nStartStnID, nEndStnID, stnnames) == false)
            {
                pt.X = oldpt.X + (((tarpt.X) - (oldpt.X)) * distanceRatio);
                pt.Y = oldpt.Y + (((tarpt.Y) - (oldpt.Y)) * distanceRatio);
            }
            else
            {
                // y is linear in distance, so the vertical fraction of the midnight point (mratio)
                // tells whether keikaKiro comes before or after midnight. Before it, the point is
                // interpolated from oldpt toward the right-side midnight point for down trains, or
                // the left-side one for others, scaled by distanceRatio / mratio.
                if (((ptm[2] - oldpt.Y) / (tarpt.Y - oldpt.Y)) > distanceRatio)
                {
                    float mratio = (ptm[2] - oldpt.Y) / (tarpt.Y - oldpt.Y);
                    if (item.IsDown == true)
                    {
                        pt.X = oldpt.X + (((ptm[1]) - (oldpt.X)) * distanceRatio / mratio);
                    }
                    else
                    {
                        pt.X = oldpt.X + (((ptm[0]) - (oldpt.X)) * distanceRatio / mratio);
                    }

                    pt.Y = oldpt.Y + (((ptm[2]) - (oldpt.Y)) * distanceRatio / mratio);
                }
                else
                {
                    // After midnight, mratio is the remaining fraction, and the point is
                    // interpolated back from tarpt toward the midnight point on the side opposite
                    // the one used above, by (1 − distanceRatio) / mratio. Example: mratio 0.4 and
                    // distanceRatio 0.8 give a point halfway between that midnight point and
                    // tarpt.
                    float mratio = (tarpt.Y - ptm[2]) / (tarpt.Y - oldpt.Y);
                    if (item.IsDown == true)
                    {
                        pt.X = tarpt.X - (((tarpt.X) - (ptm[0])) * (1 - distanceRatio) / mratio);
                    }
                    else
                    {
                        pt.X = tarpt.X - (((tarpt.X) - (ptm[1])) * (1 - distanceRatio) / mratio);
                    }
                    pt.Y = tarpt.Y - (((tarpt.Y) - (ptm[2])) * (1 - distanceRatio) / mratio);
                }
            }

            return pt;
        }

        /// <summary>
        /// Returns the slope of the train line between two stops in degrees, as the arctangent of
        /// dy/dx, so the value lies between −90 and 90 and labels and marks drawn at it follow the
        /// line. Start hour 0 and first-station distance 0 are passed; the distance shift would
        /// move both points by the same y and so cannot change the slope. When the run crosses
        /// midnight, the slope is taken from one of the two pieces only. A rise of 50 over a run of
        /// 50 gives 45.
        /// </summary>
        private float GetTrainIDAngle(TrainItem item, float fOffsetY, bool bheader,
            DiagramSetting setting, int nStartStnID, int nEndStnID, List<string> stnnames, Dictionary<string, StationItem> stns)
        {
            // ターゲット駅時刻座標取得
            PointF oldpt = GetTrainLinePointForThisStation(item, fOffsetY, bheader, setting, stnnames[nStartStnID], true, stns, 0, 0);
            PointF tarpt = GetTrainLinePointForThisStation(item, fOffsetY, bheader, setting, stnnames[nEndStnID], false, stns, 0, 0);

            // 日付変化点2点取得
            if (IsDateChanged(item, nStartStnID, nEndStnID, stnnames) == true)
            {
                List<float> ptm = GetMidnightPoint(item, fOffsetY, bheader, setting, nStartStnID, nEndStnID, stnnames, stns, 0, 0);
                // Compares the vertical extent before midnight with the extent after it and keeps
                // the longer piece: the end point moves to the midnight point when the first piece
                // is longer, otherwise the start point does.
                if (ptm[2] - oldpt.Y > tarpt.Y - ptm[2])
                {
                    if (item.IsDown == true)
                    {
                        tarpt.X = ptm[1];
                        tarpt.Y = ptm[2];
                    }
                    else
                    {
                        tarpt.X = ptm[0];
                        tarpt.Y = ptm[2];
                    }
                }
                else
                {
                    if (item.IsDown == true)
                    {
                        oldpt.X = ptm[0];
                        oldpt.Y = ptm[2];
                    }
                    else
                    {
                        oldpt.X = ptm[1];
                        oldpt.Y = ptm[2];
                    }
                }
            }

            // Degrees are obtained as radians / 3.14 × 180. If both points share an x but not a y,
            // dy/dx is infinite in float arithmetic and the result is about ±90.
            return (float)(Math.Atan((double)((tarpt.Y - oldpt.Y) / (tarpt.X - oldpt.X))) / 3.14 * 180);
        }

        /// <summary>
        /// Looks up the train's first stop (bbegin true) or last stop (bbegin false) and draws the
        /// off-line stroke there through DrawToOtherLineGraphicAtThisStation; bedge decides whether
        /// the horizontal tail is left out.
        /// </summary>
        private void DrawToOtherLineGraphicWithThisSetting(TrainItem item, float fOffsetY,
            bool bedge, bool bheader, DiagramSetting setting, int nStartHourForDrawing, int nEndHourForDrawing,
            Graphics g, bool bbegin, int nMiddleFirstStnID, int nMiddleLastStnID, List<string> stnnames, Dictionary<string, StationItem> stns,
            float fFirstStnDistance)
        {
            int nStnID = -1;

            if (bbegin == true)
            {
                nStnID = item.GetFirstStopID(stnnames);
            }
            else if(bbegin == false)
            {
                nStnID = item.GetLastStopID(stnnames);
            }

            DrawToOtherLineGraphicAtThisStation(item, fOffsetY, nStnID, bedge,
                bheader,setting, nStartHourForDrawing, nEndHourForDrawing,
                g, bbegin, stnnames, stns, fFirstStnDistance);
        }

        /// <summary>
        /// Draws a short stroke at 65 degrees from the train's point at nStnID, optionally followed
        /// by a horizontal tail of the same length. Strokes at a beginning go left (earlier in
        /// time) and strokes at an end go right. For down trains the stroke rises before a
        /// beginning and falls after an end, and for other trains it is the reverse. bedge true
        /// leaves out the tail, and nothing is drawn when the station point is outside the plotted
        /// time band.
        /// </summary>
        private void DrawToOtherLineGraphicAtThisStation(TrainItem item, float fOffsetY, int nStnID,
            bool bedge, bool bheader, DiagramSetting setting, int nStartHourForDrawing, int nEndHourForDrawing, 
            Graphics g,bool bbegin, List<string> stnnames, Dictionary<string, StationItem> stns,
            float fFirstStnDistance)
        {
            PointF pt = new PointF();
            if (bbegin == true)
            {
                // At a beginning the point uses the departure time for other trains and the
                // arrival time for down trains (isdpt = !IsDown); at an end, IsDown itself is the
                // flag.
                pt = GetTrainLinePointForThisStation(item, fOffsetY, bheader, setting, stnnames[nStnID], (!item.IsDown), stns, setting.StartHour, fFirstStnDistance);
            }
            else if (bbegin == false)
            {
                pt = GetTrainLinePointForThisStation(item, fOffsetY, bheader, setting, stnnames[nStnID], item.IsDown, stns, setting.StartHour, fFirstStnDistance);
            }

            float angle;
            if (item.IsDown == true)
            {
                angle = 65;
            }
            else
            {
                angle = -65;
            }

            if (IsIncludedThisX(bheader, pt.X, setting, nStartHourForDrawing, nEndHourForDrawing) == true)
            {
                // 始発線の傾きを計算
                float x1 = (float)(FixedValues.PICTURETOOTHERLINESIZE * setting.Zoom / 100 * Math.Cos(angle * 3.14 / 180));
                float y1 = (float)(FixedValues.PICTURETOOTHERLINESIZE * setting.Zoom / 100 * Math.Sin(angle * 3.14 / 180));
                // Flipping for the end of a down train or the beginning of another train reverses
                // the stroke; combined with the sign used in the drawing branch below, beginnings
                // always lead left and ends always lead right.
                if (bbegin == false && item.IsDown == true || bbegin == true && item.IsDown == false)
                {
                    x1 = -x1;
                    y1 = -y1;
                }

                // 他線折り返し線長さ計算
                float x2 = FixedValues.PICTURETOOTHERLINESIZE * setting.Zoom / 100;
                if (bbegin == false && item.IsDown == true || bbegin == true && item.IsDown == false)
                {
                    x2 = -x2;
                }

                Pen pen = setting.GetTrainPen(item.Type);
                if (item.IsDown == true)
                {
                    g.DrawLine(pen, pt.X, pt.Y, pt.X - x1, pt.Y - y1);
                    // The tail starts at the stroke's far end and keeps its y, so it is horizontal
                    // and extends further in the stroke's x direction.
                    if (bedge == false)
                    {
                        g.DrawLine(pen, pt.X - x1, pt.Y - y1, pt.X - x1 - x2, pt.Y - y1);
                    }
                }
                else
                {
                    g.DrawLine(pen, pt.X, pt.Y, pt.X + x1, pt.Y + y1);
                    if (bedge == false)
                    {
                        g.DrawLine(pen, pt.X + x1, pt.Y + y1, pt.X + x1 + x2, pt.Y + y1);
                    }
                }
            }
        }

        // 個別計算用関数募

        public List<int> GetKeyStationIDs(
            TrainItem item, List<int> keystnids, int nMiddleFirstStnID, int nMiddleLastStnID,
            List<string> stnnames, Dictionary<string, StationItem> stns)
        {
            // Keeps only the key stations where the train has a timetable entry, in their given
            // order, then thins them from the end backwards. An entry is dropped when the next one
            // is less than 20 distance units further on, unless it is the middle first or last
            // station. The first and last entries always remain. When the loop index differs from
            // nFirstStnID, entry 1 is also dropped if it lies under 20 from entry 0 and more than
            // two entries remain. With entries at distances 0, 5, 30 and 60, and nFirstStnID not
            // 1, only 5 is removed, leaving 0, 30 and 60.
            List<int> nstnids = new List<int>();

            //種別が停車する駅のkeystnidsを取り出す
            foreach (int i in keystnids)
            {
                // Key stations without a timetable entry for this train are left out of the
                // result.
                if (item.FindThisTimeTableItem(stnnames[i]) == true)
                {
                    nstnids.Add(i);
                }
            }

            // With no matching stations the empty list is returned at once, before nstnids[Count −
            // 1] would be read.
            if (nstnids.Count == 0)
            {
                return nstnids;
            }

            // nFirstStnID holds the value of the last entry; it is compared with the loop index
            // below.
            int nFirstStnID = nstnids[nstnids.Count - 1];

            //最初から
            for (int i = nstnids.Count - 2; i >= 1; i--)
            {
                //20kmに満たない区間を除外する
                if (stns[stnnames[nstnids[i + 1]]].Distance - stns[stnnames[nstnids[i]]].Distance < 20)
                {
                    // ただしFromOther→ToOtherの始終着駅は必ず判定する
                    if (nMiddleFirstStnID != nstnids[i] && nMiddleLastStnID != nstnids[i])
                    {
                        nstnids.RemoveAt(i); //ここが消されてもiは次のループで計算後引かれるので大丈夫
                    }
                    // continue skips the entry-1 check for this index, whether or not the entry
                    // was removed.
                    continue;
                }

                //始発駅セミ近接判定
                if (i != nFirstStnID)
                {
                    if (i == 1)
                    {
                        // This second test looks at the pair (0, 1), separately from the first
                        // test, which already looked at (1, 2) for i = 1.
                        if (stns[stnnames[nstnids[1]]].Distance - stns[stnnames[nstnids[0]]].Distance < 20)
                        {
                            // Requires more than two entries, so the removal still leaves at least
                            // two.
                            if (nstnids.Count > 2)
                            {
                                // ただしFromOther→ToOtherの始終着駅は必ず判定する
                                if (nMiddleFirstStnID != nstnids[1] && nMiddleLastStnID != nstnids[1])
                                {
                                    nstnids.RemoveAt(1);
                                }
                            }
                        }
                    }
                }
            }

            return nstnids;
        }

        /// <summary>
        /// Returns the points for drawing the train's line between two stations: two points
        /// (departure at nStnID1, arrival at nStnID2) when the run stays within one day, or four
        /// when it crosses midnight. In the four-point case ps[0]→ps[1] is the piece up to midnight
        /// on one side of the plot and ps[2]→ps[3] the piece from midnight on the other side. For
        /// down trains ps[1] is the right-side (hour 24) point and ps[2] the left-side (hour 0)
        /// point; for other trains the order is swapped.
        /// </summary>
        public PointF[] GetTrainLinePoints(TrainItem item, float fOffsetY, bool bheader,
            DiagramSetting setting, List<string> stnnames, Dictionary<string, StationItem> stns, int nStnID1, int nStnID2,
            int nStartHour, float fFirstStnDistance)
        {
            // Starts empty and is grown with Array.Resize, so the final length is exactly 2 or 4.
            PointF[] ps = new PointF[0];

            if (IsDateChanged(item, nStnID1, nStnID2, stnnames) == false)
            {
                PointF pt1 = GetTrainLinePointForThisStation(item, fOffsetY, bheader, setting, stnnames[nStnID1], true, stns, nStartHour, fFirstStnDistance);
                PointF pt2 = GetTrainLinePointForThisStation(item, fOffsetY, bheader, setting, stnnames[nStnID2], false, stns, nStartHour, fFirstStnDistance);
                Array.Resize(ref ps, ps.Length + 2);
                ps[ps.Length - 2] = pt1;
                ps[ps.Length - 1] = pt2;
            }
            else
            {
                // ターゲット駅時刻座標取得
                PointF oldpt = GetTrainLinePointForThisStation(item, fOffsetY, bheader, setting, stnnames[nStnID1], true, stns, nStartHour, fFirstStnDistance);
                PointF tarpt = GetTrainLinePointForThisStation(item, fOffsetY, bheader, setting, stnnames[nStnID2], false, stns, nStartHour, fFirstStnDistance);

                // 日付変化点2点取得
                Array.Resize(ref ps, ps.Length + 4);
                List<float> ptm = GetMidnightPoint(item, fOffsetY, bheader, setting, nStnID1, nStnID2, stnnames, stns, nStartHour, fFirstStnDistance);
                ps[ps.Length - 4] = oldpt;
                if (item.IsDown == true)
                {
                    ps[ps.Length - 3] = new PointF(ptm[1], ptm[2]);
                    ps[ps.Length - 2] = new PointF(ptm[0], ptm[2]);
                }
                else
                {
                    ps[ps.Length - 3] = new PointF(ptm[0], ptm[2]);
                    ps[ps.Length - 2] = new PointF(ptm[1], ptm[2]);
                }
                ps[ps.Length - 1] = tarpt;
            }

            return ps;
        }

        /// <summary>
        /// Maps a train's time at a station to diagram coordinates; isdpt picks the departure or
        /// the arrival time. x is the margin, plus the header columns when bheader is set, plus the
        /// GetThisFloatTime value (with nStartHour) in hour widths. y is the station's distance
        /// from fFirstStnDistance in scaled units plus the top margin. Both are multiplied by
        /// Zoom/100, and fOffsetY is then added to y. With Zoom 100, no header and a time of 2.5, x
        /// is PICTURELEFTSIZEX + 2.5 × PICTUREHOURSIZEX.
        /// </summary>
        public PointF GetTrainLinePointForThisStation(TrainItem item, float fOffsetY, bool bheader,
            DiagramSetting setting, string stnname, bool isdpt, Dictionary<string, StationItem> stns,
            int nStartHour, float fFirstStnDistance)
        {
            int nIsHeader = bheader ? 1 : 0;

            float x = (FixedValues.PICTURELEFTSIZEX +
                    (FixedValues.PICTURESTATIONSIZEX + FixedValues.PICTUREBETWEENKILOSIZEX + FixedValues.PICTUREFROMBEGINNINGKILOSIZEX) * nIsHeader +
                    (item.GetThisFloatTime(stnname, isdpt, nStartHour) * FixedValues.PICTUREHOURSIZEX))
                    * setting.Zoom / 100;
            // stns must contain stnname; the dictionary indexer throws KeyNotFoundException
            // otherwise.
            float y = ((stns[stnname].Distance - fFirstStnDistance) * FixedValues.PICTUREDISTANCEZOOM * setting.StationsZoom / 100 + FixedValues.PICTURETOPSIZEY)
                        * setting.Zoom / 100 + fOffsetY;
            return new PointF(x, y);
        }

        /// <summary>
        /// Writes the train ID along its line a quarter of the way through the section, at the
        /// slope of the line between the bracketing stops, in the train type's colour. bPrinting
        /// chooses between the GDI and GDI+ text paths of DrawRotatedString.
        /// </summary>
        public void DrawTrainIDBetweenTheseStations(TrainItem item, float fOffsetY, bool bheader, Graphics g, bool bPrinting,
            DiagramSetting setting, int nStartHourForDrawing, int nEndHourForDrawing, int nStnID1, int nStnID2,
            List<string> stnnames, Dictionary<string, StationItem> stns,
            float fFirstStnDistance)
        {
            // A stop both before and after the section is needed to interpolate; without either,
            // nothing is drawn.
            List<int> stops = GetTrainStopsForThisTrainIDDrawing(item, nStnID1, nStnID2, stnnames, stns);
            if (stops[0] == -1 || stops[1] == -1)
            {
                return;
            }

            // Ratio 0.25 keeps the label away from the marks this class places at 0.5 and 0.75 of
            // the section.
            PointF TrnID = GetTrainLinePoint(item, fOffsetY, bheader, 0.25f, setting, nStartHourForDrawing, stops[0], stops[1], nStnID1, nStnID2, stnnames, stns, fFirstStnDistance);
            if (IsIncludedThisX(bheader, TrnID.X, setting, nStartHourForDrawing, nEndHourForDrawing) == true)
            {
                float angle = GetTrainIDAngle(item, fOffsetY, bheader, setting, stops[0], stops[1], stnnames, stns);
                DrawRotatedString(g, item.ID, setting.GetTrainColor(item.Type), setting, TrnID.X, TrnID.Y, angle, bPrinting);
            }
        }

        /// <summary>
        /// Draws the arrowhead mark three quarters of the way through the section, pointing along
        /// the line.
        /// </summary>
        public void DrawDieselArrowGraphicBetweenTheseStations(TrainItem item, float fOffsetY, bool bheader, Graphics g,
            DiagramSetting setting, int nStartHourForDrawing, int nEndHourForDrawing, int nStnID1, int nStnID2,
            List<string> stnnames, Dictionary<string, StationItem> stns,
            float fFirstStnDistance)
        {
            List<int> stops = GetTrainStopsForThisTrainIDDrawing(item, nStnID1, nStnID2, stnnames, stns);
            if (stops[0] == -1 || stops[1] == -1)
            {
                return;
            }

            float ratio = 0.75f;
            // Deadhead trains and trains that do not run every day have their own marks from this
            // class at 0.5. For them the arrow moves to 0.9 when the bracketing stops are at most
            // two station indices apart: stops 3 and 5 qualify, 3 and 6 do not.
            if (item.TrptType == DiagramEnums.TransportationType.DeadheadType || item.OpDateType != DiagramEnums.OperationDateType.EverydayOperation)
            {
                if (stops[1] - stops[0] <= 2)
                {
                    ratio = 0.9f;
                }
            }

            PointF HousenMark = GetTrainLinePoint(item, fOffsetY, bheader, ratio, setting, nStartHourForDrawing, stops[0], stops[1], nStnID1, nStnID2, stnnames, stns, fFirstStnDistance);
            if (IsIncludedThisX(bheader, HousenMark.X, setting, nStartHourForDrawing, nEndHourForDrawing) == true)
            {
                float angle = GetTrainIDAngle(item, fOffsetY, bheader, setting, stops[0], stops[1], stnnames, stns);
                DrawDieselArrow(item, setting, g, HousenMark.X, HousenMark.Y, angle);
            }
        }

        /// <summary>
        /// Draws the deadhead rectangle at the middle of the section. It is drawn shorter (bedge)
        /// when either end of the section is the train's start or end station, or a station that
        /// ssinfo's ContainsThisFromOtherStation or ContainsThisToOtherStation accepts.
        /// </summary>
        public void DrawDeadheadGraphicBetweenTheseStations(TrainItem item, float fOffsetY, bool bheader, Graphics g,
            DiagramSetting setting, int nStartHourForDrawing, int nEndHourForDrawing, int nStnID1, int nStnID2,
            List<string> stnnames, Dictionary<string, StationItem> stns,
            float fFirstStnDistance)
        {
            List<int> stops = GetTrainStopsForThisTrainIDDrawing(item, nStnID1, nStnID2, stnnames, stns);
            if (stops[0] == -1 || stops[1] == -1)
            {
                return;
            }

            PointF HousenMark = GetTrainLinePoint(item, fOffsetY, bheader, 0.5f, setting, nStartHourForDrawing, stops[0], stops[1], nStnID1, nStnID2, stnnames, stns, fFirstStnDistance);
            bool bedge = false;
            StartStopStationsInfo ssinfo = item.GetStartStopStationsInfo();
            string StartStnName = ssinfo.StartStnName;
            string EndStnName = ssinfo.EndStnName;
            if (stnnames[nStnID1] == StartStnName || stnnames[nStnID1] == EndStnName ||
                stnnames[nStnID2] == StartStnName || stnnames[nStnID2] == EndStnName ||
                ssinfo.ContainsThisFromOtherStation(stnnames[nStnID1]) ||
                ssinfo.ContainsThisFromOtherStation(stnnames[nStnID2]) ||
                ssinfo.ContainsThisToOtherStation(stnnames[nStnID1]) ||
                ssinfo.ContainsThisToOtherStation(stnnames[nStnID2])
                )
            {
                bedge = true;
            }

            if (IsIncludedThisX(bheader, HousenMark.X, setting, nStartHourForDrawing, nEndHourForDrawing) == true)
            {
                float angle = GetTrainIDAngle(item, fOffsetY, bheader, setting, stops[0], stops[1], stnnames, stns);
                DrawDeadheadGraphic(item, setting, g, HousenMark.X, HousenMark.Y, angle, bedge);
            }
        }

        /// <summary>
        /// Draws the locomotive triangle at the middle of the section, pointing along the line;
        /// like the other mid-section marks, it needs both bracketing stops and an x inside the
        /// plotted band.
        /// </summary>
        public void DrawLocomotiveGraphicBetweenTheseStations(TrainItem item, float fOffsetY, bool bheader, Graphics g,
            DiagramSetting setting, int nStartHourForDrawing, int nEndHourForDrawing, int nStnID1, int nStnID2,
            List<string> stnnames, Dictionary<string, StationItem> stns,
            float fFirstStnDistance)
        {
            List<int> stops = GetTrainStopsForThisTrainIDDrawing(item, nStnID1, nStnID2, stnnames, stns);
            if (stops[0] == -1 || stops[1] == -1)
            {
                return;
            }

            PointF HousenMark = GetTrainLinePoint(item, fOffsetY, bheader, 0.5f, setting, nStartHourForDrawing, stops[0], stops[1], nStnID1, nStnID2, stnnames, stns, fFirstStnDistance);
            if (IsIncludedThisX(bheader, HousenMark.X, setting, nStartHourForDrawing, nEndHourForDrawing) == true)
            {
                float angle = GetTrainIDAngle(item, fOffsetY, bheader, setting, stops[0], stops[1], stnnames, stns);
                DrawLocomotiveGraphic(item, setting, g, HousenMark.X, HousenMark.Y, angle);
            }
        }

        /// <summary>
        /// Draws the X-in-square mark at the middle of the section, rotated to the slope of the
        /// line between the bracketing stops.
        /// </summary>
        public void DrawSeasonOperationGraphicBetweenTheseStations(TrainItem item, float fOffsetY, bool bheader, Graphics g,
            DiagramSetting setting, int nStartHourForDrawing, int nEndHourForDrawing, int nStnID1, int nStnID2,
            List<string> stnnames, Dictionary<string, StationItem> stns,
            float fFirstStnDistance)
        {
            List<int> stops = GetTrainStopsForThisTrainIDDrawing(item, nStnID1, nStnID2, stnnames, stns);
            if (stops[0] == -1 || stops[1] == -1)
            {
                return;
            }

            PointF HousenMark = GetTrainLinePoint(item, fOffsetY, bheader, 0.5f, setting, nStartHourForDrawing, stops[0], stops[1], nStnID1, nStnID2, stnnames, stns, fFirstStnDistance);
            if (IsIncludedThisX(bheader, HousenMark.X, setting, nStartHourForDrawing, nEndHourForDrawing) == true)
            {
                float angle = GetTrainIDAngle(item, fOffsetY, bheader, setting, stops[0], stops[1], stnnames, stns);
                DrawSeasonOperationGraphic(item, setting, g, HousenMark.X, HousenMark.Y, angle);
            }
        }

        /// <summary>
        /// Draws the filled two-triangle mark at the middle of the section; the white variant below
        /// is placed the same way.
        /// </summary>
        public void DrawSpDateOperationGraphicBetweenTheseStations(TrainItem item, float fOffsetY, bool bheader, Graphics g,
            DiagramSetting setting, int nStartHourForDrawing, int nEndHourForDrawing, int nStnID1, int nStnID2,
            List<string> stnnames, Dictionary<string, StationItem> stns,
            float fFirstStnDistance)
        {
            List<int> stops = GetTrainStopsForThisTrainIDDrawing(item, nStnID1, nStnID2, stnnames, stns);
            if (stops[0] == -1 || stops[1] == -1)
            {
                return;
            }

            PointF HousenMark = GetTrainLinePoint(item, fOffsetY, bheader, 0.5f, setting, nStartHourForDrawing, stops[0], stops[1], nStnID1, nStnID2, stnnames, stns, fFirstStnDistance);
            if (IsIncludedThisX(bheader, HousenMark.X, setting, nStartHourForDrawing, nEndHourForDrawing) == true)
            {
                float angle = GetTrainIDAngle(item, fOffsetY, bheader, setting, stops[0], stops[1], stnnames, stns);
                DrawSpDateOperationGraphic(item, setting, g, HousenMark.X, HousenMark.Y, angle);
            }
        }

        /// <summary>
        /// Draws the white two-triangle mark at the middle of the section, at the same place the
        /// filled variant uses.
        /// </summary>
        public void DrawSpDateNoOperationGraphicBetweenTheseStations(TrainItem item, float fOffsetY, bool bheader, Graphics g,
            DiagramSetting setting, int nStartHourForDrawing, int nEndHourForDrawing, int nStnID1, int nStnID2,
            List<string> stnnames, Dictionary<string, StationItem> stns,
            float fFirstStnDistance)
        {
            List<int> stops = GetTrainStopsForThisTrainIDDrawing(item, nStnID1, nStnID2, stnnames, stns);
            if (stops[0] == -1 || stops[1] == -1)
            {
                return;
            }

            PointF HousenMark = GetTrainLinePoint(item, fOffsetY, bheader, 0.5f, setting, nStartHourForDrawing, stops[0], stops[1], nStnID1, nStnID2, stnnames, stns, fFirstStnDistance);
            if (IsIncludedThisX(bheader, HousenMark.X, setting, nStartHourForDrawing, nEndHourForDrawing) == true)
            {
                float angle = GetTrainIDAngle(item, fOffsetY, bheader, setting, stops[0], stops[1], stnnames, stns);
                DrawSpDateNoOperationGraphic(item, setting, g, HousenMark.X, HousenMark.Y, angle);
            }
        }

        /// <summary>
        /// Draws the off-line stroke at the train's first stop (bbegin true) when ToOther_Begin is
        /// set, or at its last stop (bbegin false) when ToOther_End is set; if neither flag
        /// matches, nothing is drawn. For a beginning the tail is left out at index 0 for down
        /// trains and at the last index for others. For an end it is left out at the last index for
        /// down trains and at index 0 for others.
        /// </summary>
        public void DrawToOtherLineGraphic(TrainItem item, float fOffsetY, bool bheader, DiagramSetting setting, int nStartHourForDrawing, int nEndHourForDrawing, Graphics g,
            bool bbegin, int nMiddleFirstStnID, int nMiddleLastStnID,
            List<string> stnnames, Dictionary<string, StationItem> stns,
            float fFirstStnDistance)
        {
            int begnstnid = item.GetFirstStopID(stnnames);
            int endstnid = item.GetLastStopID(stnnames);
            int stationid = -1;
            bool bedge = false;

            if (bbegin == true)
            {
                stationid = begnstnid;
            }
            else
            {
                stationid = endstnid;
            }

            if (stationid == -1)
            {
                return; //表示駅なし or (行先線区間分割おかしい)
            }

            if (item.ToOther_Begin && bbegin == true)
            {
                if (item.IsDown == true && stationid == 0 || item.IsDown == false && stationid == stnnames.Count - 1)
                {
                    DrawToOtherLineGraphicWithThisSetting(item, fOffsetY, true, bheader, setting, nStartHourForDrawing, nEndHourForDrawing, g,
                        bbegin, nMiddleFirstStnID, nMiddleLastStnID,
                        stnnames, stns,
                        fFirstStnDistance);
                }
                else
                {
                    DrawToOtherLineGraphicWithThisSetting(item, fOffsetY, false, bheader, setting, nStartHourForDrawing, nEndHourForDrawing, g,
                        bbegin, nMiddleFirstStnID, nMiddleLastStnID,
                        stnnames, stns,
                        fFirstStnDistance);
                }
            }

            if (item.ToOther_End && bbegin == false)
            {
                if (item.IsDown == true && stationid == stnnames.Count - 1 || item.IsDown == false && stationid == 0)
                {
                    DrawToOtherLineGraphicWithThisSetting(item, fOffsetY, true, bheader, setting, nStartHourForDrawing, nEndHourForDrawing, g,
                        bbegin, nMiddleFirstStnID, nMiddleLastStnID,
                        stnnames, stns,
                        fFirstStnDistance);
                }
                else
                {
                    DrawToOtherLineGraphicWithThisSetting(item, fOffsetY, false, bheader, setting, nStartHourForDrawing, nEndHourForDrawing, g,
                        bbegin, nMiddleFirstStnID, nMiddleLastStnID,
                        stnnames, stns,
                        fFirstStnDistance);
                }
            }
        }

        /// <summary>
        /// Draws the off-line strokes around a middle stretch nMiddleFirstStnID..nMiddleLastStnID:
        /// an end stroke at the station just outside the first bound and a beginning stroke just
        /// outside the last. For a down train with a stretch 5..8 that means an end at 4 and a
        /// beginning at 9; other trains use first + 1 and last − 1. Both strokes keep their
        /// horizontal tail, and −1 for either bound skips drawing.
        /// </summary>
        public void DrawMiddleToOtherLineGraphic(TrainItem item, float fOffsetY, bool bheader, DiagramSetting setting, int nStartHourForDrawing, int nEndHourForDrawing, Graphics g,
                int nMiddleFirstStnID, int nMiddleLastStnID, List<string> stnnames, Dictionary<string, StationItem> stns,
                float fFirstStnDistance)
        {
            if (nMiddleFirstStnID == -1 || nMiddleLastStnID == -1)
            {
                return;
            }
            if (item.IsDown == true)
            {
                DrawToOtherLineGraphicAtThisStation(item, fOffsetY, nMiddleFirstStnID - 1, false, bheader, setting, nStartHourForDrawing, nEndHourForDrawing, g,
                    false, stnnames, stns, fFirstStnDistance);
                DrawToOtherLineGraphicAtThisStation(item, fOffsetY, nMiddleLastStnID + 1, false, bheader, setting, nStartHourForDrawing, nEndHourForDrawing, g,
                    true, stnnames, stns, fFirstStnDistance);
            }
            else
            {
                DrawToOtherLineGraphicAtThisStation(item, fOffsetY, nMiddleFirstStnID + 1, false, bheader, setting, nStartHourForDrawing, nEndHourForDrawing, g,
                    false, stnnames, stns, fFirstStnDistance);
                DrawToOtherLineGraphicAtThisStation(item, fOffsetY, nMiddleLastStnID - 1, false, bheader, setting, nStartHourForDrawing, nEndHourForDrawing, g,
                    true, stnnames, stns, fFirstStnDistance);
            }
        }

        /// <summary>
        /// Draws the seconds mark for a station's departure or arrival when the train has a
        /// timetable entry there. On the 5-second scale the mark sits at the whole minute for
        /// second 10, at half past for 20, 30 and 40, and at the next whole minute for 50, and the
        /// serif direction tells them apart. On the 10-second scale it sits on the minute, or on
        /// the next minute for second 45, and the minute's parity together with the second chooses
        /// the mark. Any other second, including 0 on an even minute, draws nothing.
        /// </summary>
        public void DrawSecondsGraphic(TrainItem item, float fOffsetY, bool bstationnamesheader, bool bisdpt,
            DiagramSetting setting, int nStartHourForDrawing, int nEndHourForDrawing, Graphics g, int nStnID,
            List<string> stnnames, Dictionary<string, StationItem> stns,
            float fFirstStnDistance)
        {
            if (item.FindThisTimeTableItem(stnnames[nStnID]) == true)
            {
                DateTime time;
                // The two branches differ only in the flag passed, so time is the departure when
                // bisdpt is set and the arrival otherwise.
                if (bisdpt == true)
                {
                    time = item.GetTime(true, stnnames[nStnID]);
                }
                else
                {
                    time = item.GetTime(false, stnnames[nStnID]);
                }

                // setting.Scale is compared as an int against the enum values; scales other than
                // these two get no seconds marks.
                if (setting.Scale == (int)DiagramEnums.Scale.TIME_SCALE_5S)
                {
                    if (time.Second == 10)
                    {
                        // Second 10 is placed at the whole minute (seconds argument 0) and given a
                        // right-hand serif.
                        PointF pt = GetStationPointForThisTime(fOffsetY, bstationnamesheader, setting, nStnID, time.Hour, time.Minute, 0, stnnames, stns, nStartHourForDrawing, fFirstStnDistance);
                        DrawSecondsGraphicForOneMinuteDiagram(item, bstationnamesheader, bisdpt, setting, nStartHourForDrawing, nEndHourForDrawing, g, pt, 10);
                    }
                    else if (time.Second == 20)
                    {
                        PointF pt = GetStationPointForThisTime(fOffsetY, bstationnamesheader, setting, nStnID, time.Hour, time.Minute, 30, stnnames, stns, nStartHourForDrawing, fFirstStnDistance);
                        DrawSecondsGraphicForOneMinuteDiagram(item, bstationnamesheader, bisdpt, setting, nStartHourForDrawing, nEndHourForDrawing, g, pt, 20);
                    }
                    else if (time.Second == 30)
                    {
                        PointF pt = GetStationPointForThisTime(fOffsetY, bstationnamesheader, setting, nStnID, time.Hour, time.Minute, 30, stnnames, stns, nStartHourForDrawing, fFirstStnDistance);
                        DrawSecondsGraphicForOneMinuteDiagram(item, bstationnamesheader, bisdpt, setting, nStartHourForDrawing, nEndHourForDrawing, g, pt, 30);
                    }
                    else if (time.Second == 40)
                    {
                        PointF pt = GetStationPointForThisTime(fOffsetY, bstationnamesheader, setting, nStnID, time.Hour, time.Minute, 30, stnnames, stns, nStartHourForDrawing, fFirstStnDistance);
                        DrawSecondsGraphicForOneMinuteDiagram(item, bstationnamesheader, bisdpt, setting, nStartHourForDrawing, nEndHourForDrawing, g, pt, 40);
                    }
                    else if (time.Second == 50)
                    {
                        // Second 50 is placed at the next whole minute; at minute 59 the value 60
                        // is passed and, divided by 60 as a float, lands on the next hour's
                        // position.
                        PointF pt = GetStationPointForThisTime(fOffsetY, bstationnamesheader, setting, nStnID, time.Hour, time.Minute + 1, 0, stnnames, stns, nStartHourForDrawing, fFirstStnDistance);
                        DrawSecondsGraphicForOneMinuteDiagram(item, bstationnamesheader, bisdpt, setting, nStartHourForDrawing, nEndHourForDrawing, g, pt, 50);
                    }
                }
                else if (setting.Scale == (int)DiagramEnums.Scale.TIME_SCALE_10S)
                {
                    if (time.Minute % 2 == 0 && time.Second == 15)
                    {
                        PointF pt = GetStationPointForThisTime(fOffsetY, bstationnamesheader, setting, nStnID, time.Hour, time.Minute, 0, stnnames, stns, nStartHourForDrawing, fFirstStnDistance);
                        // On this scale the nMinuteWidth argument is 0 for even minutes and 1 for
                        // odd ones, and the seconds passed for the point are always 0.
                        DrawSecondsGraphicForTwoMinuteDiagram(item, bstationnamesheader, bisdpt, setting, nStartHourForDrawing, nEndHourForDrawing, g, pt, 0, 15);
                    }
                    else if (time.Minute % 2 == 0 && time.Second == 30)
                    {
                        PointF pt = GetStationPointForThisTime(fOffsetY, bstationnamesheader, setting, nStnID, time.Hour, time.Minute, 0, stnnames, stns, nStartHourForDrawing, fFirstStnDistance);
                        DrawSecondsGraphicForTwoMinuteDiagram(item, bstationnamesheader, bisdpt, setting, nStartHourForDrawing, nEndHourForDrawing, g, pt, 0, 30);
                    }
                    else if (time.Minute % 2 == 0 && time.Second == 45)
                    {
                        // Second 45 of an even minute is moved to the following odd minute's
                        // position and gets a left-hand serif.
                        PointF pt = GetStationPointForThisTime(fOffsetY, bstationnamesheader, setting, nStnID, time.Hour, time.Minute + 1, 0, stnnames, stns, nStartHourForDrawing, fFirstStnDistance);
                        DrawSecondsGraphicForTwoMinuteDiagram(item, bstationnamesheader, bisdpt, setting, nStartHourForDrawing, nEndHourForDrawing, g, pt, 0, 45);
                    }
                    else if (time.Minute % 2 == 1 && time.Second == 0)
                    {
                        // Second 0 draws only on odd minutes; on an even minute it matches no
                        // branch.
                        PointF pt = GetStationPointForThisTime(fOffsetY, bstationnamesheader, setting, nStnID, time.Hour, time.Minute, 0, stnnames, stns, nStartHourForDrawing, fFirstStnDistance);
                        DrawSecondsGraphicForTwoMinuteDiagram(item, bstationnamesheader, bisdpt, setting, nStartHourForDrawing, nEndHourForDrawing, g, pt, 1, 0);
                    }
                    else if (time.Minute % 2 == 1 && time.Second == 15)
                    {
                        PointF pt = GetStationPointForThisTime(fOffsetY, bstationnamesheader, setting, nStnID, time.Hour, time.Minute, 0, stnnames, stns, nStartHourForDrawing, fFirstStnDistance);
                        DrawSecondsGraphicForTwoMinuteDiagram(item, bstationnamesheader, bisdpt, setting, nStartHourForDrawing, nEndHourForDrawing, g, pt, 1, 15);
                    }
                    else if (time.Minute % 2 == 1 && time.Second == 30)
                    {
                        PointF pt = GetStationPointForThisTime(fOffsetY, bstationnamesheader, setting, nStnID, time.Hour, time.Minute, 0, stnnames, stns, nStartHourForDrawing, fFirstStnDistance);
                        DrawSecondsGraphicForTwoMinuteDiagram(item, bstationnamesheader, bisdpt, setting, nStartHourForDrawing, nEndHourForDrawing, g, pt, 1, 30);
                    }
                    else if (time.Minute % 2 == 1 && time.Second == 45)
                    {
                        // Second 45 of an odd minute is placed at the following even minute.
                        PointF pt = GetStationPointForThisTime(fOffsetY, bstationnamesheader, setting, nStnID, time.Hour, time.Minute + 1, 0, stnnames, stns, nStartHourForDrawing, fFirstStnDistance);
                        DrawSecondsGraphicForTwoMinuteDiagram(item, bstationnamesheader, bisdpt, setting, nStartHourForDrawing, nEndHourForDrawing, g, pt, 1, 45);
                    }
                }
            }
        }
    }
}
