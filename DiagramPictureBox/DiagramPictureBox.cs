/*
 * Displays and edits a train diagram in a WinForms PictureBox, where the diagram is a vertical
 * stack of line sections of different heights. GetDiagramSize fills dgSizeYList with one height
 * per line, and GetOffsetY sums that list to find where each section starts. Drawing, frame setup,
 * hit testing and invalidation all read this list, so they rely on GetDiagramSize having run for
 * the current line range. Mouse and key handlers pass their work to a DiagramDrawingInfo that
 * keeps the selection, the drawing points and the modifier key flags, then repaint part or all of
 * the PictureBox. Printing recomputes the sizes for the printed range, then sets up the frame and
 * draws each line one at a time.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using FunctionLib;
using DiagramInfo;
using MultiLanguage;

namespace DiagramPictureBox
{
    /// <summary>
    /// Owns one DiagramFrame and hands that same instance to the train painter, the car management
    /// painter and the drawing info, so all of them share one geometry.
    /// </summary>
    public class DiagramPictureBoxInterface {

        PictureBox pictureBox;
        DiagramFrame dgFrame;
        TrainLines trnLines;
        CarManagementGraphics carmgmtGraphics;
        /// <summary>
        /// Holds one height per entry of the line list, indexed by line ID and already scaled by
        /// the zoom settings; lines outside the drawn range hold 0 so the indices stay aligned with
        /// line IDs.
        /// </summary>
        List<float> dgSizeYList;

        /// <summary>
        /// Direction filters: DrawDiagram reads them through the properties, and OnMouseUp reads
        /// them to decide which trains can be selected.
        /// </summary>
        bool isdowndrawing;
        bool isupdrawing;
        /// <summary>
        /// Set on mouse down when the click hits a selected station location; while set, a left
        /// drag moves the selection instead of drawing a selection rectangle, and OnMouseUp clears
        /// it.
        /// </summary>
        bool isrectangledrawing;

        DiagramDrawingInfo diadrawinginfo;
        /// <summary>
        /// The instance given to the constructor; the invalidate rectangle calls in OnMouseMove and
        /// OnKeyDown pass this field rather than their own parameter.
        /// </summary>
        AutomaticTrainInfo autotraininfo;

        /// <summary>
        /// Captured once at construction and used to choose the language of the confirmation
        /// messages.
        /// </summary>
        System.Globalization.CultureInfo m_Culture;

        /// <summary>
        /// Starts with both directions shown and no armed selection move; the drawing info gets the
        /// same frame as the painters so that hit tests match what is drawn.
        /// </summary>
        public DiagramPictureBoxInterface(PictureBox pictureBox, DiagramInfoInterface dgInfoIntfc, AutomaticTrainInfo autotraininfo) {
            this.pictureBox = pictureBox;
            dgFrame = new DiagramFrame();
            trnLines = new TrainLines(dgFrame);
            carmgmtGraphics = new CarManagementGraphics(dgFrame);
            dgSizeYList = new List<float>();

            isdowndrawing = true;
            isupdrawing = true;
            isrectangledrawing = false;
            this.autotraininfo = autotraininfo;

            diadrawinginfo = new DiagramDrawingInfo(dgInfoIntfc, dgFrame);

            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Read by DrawDiagram for every line; the OnView methods set it.
        /// </summary>
        public bool DownDrawing {
            get { return isdowndrawing; }
            set { isdowndrawing = value; }
        }

        public bool UpDrawing {
            get { return isupdrawing; }
            set { isupdrawing = value; }
        }

        public DiagramDrawingInfo DDrawingInfo {
            get { return diadrawinginfo; }
            set { diadrawinginfo = value; }
        }

        /// <summary>
        /// Paints one line section in layers: trains first, then car management, then the points
        /// used to edit the polyline, the optional time tooltip, and finally the selection signs,
        /// so each later layer appears on top of the earlier ones.
        /// </summary>
        private void DrawDiagram(bool bautotrainactivated, bool btimeviewchecked, float fOffsetY, float fTopY, Graphics g,
            bool bstationnamesheader, bool bstationnamesheaderbox, bool bPrinting,
            int nFirstStnID, int nLastStnID, DiagramInfoInterface dgInfoIntfc, AutomaticTrainInfo autoTrainInfo, LineInfo lnInfo, int nLineID,
            DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing) {

            // lnInfoにはnLineIDによるlnInfoが渡される（参照だが）
            List<string> stnNames = dgInfoIntfc.GetStationNamesForThisLineID( nLineID );
            // Station names and the station dictionary are fetched once per line and shared by the
            // train, car management and selection sign painters.
            Dictionary<string, StationItem> stnsDic = dgInfoIntfc.GetStationsDicForThisLineID( nLineID );

            // 列車を描く
            trnLines.DrawTrains( nLineID, fOffsetY, DownDrawing, UpDrawing, bstationnamesheader,
                g, bPrinting, 
                nFirstStnID, nLastStnID,
                dgInfoIntfc.GetTrainInfo(), lnInfo, dgInfoIntfc.dgSetting,
                nStartHourForDrawing, nEndHourForDrawing, DDrawingInfo, stnNames, stnsDic );

            // Car Management
            if(dgInfoIntfc.dgSetting.bCarMgmt) {
                // Drawn only when car management is turned on in the diagram settings.
                carmgmtGraphics.DrawCarManagementGraphic(fOffsetY, bstationnamesheader, g, nFirstStnID,
                    dgInfoIntfc.GetTrainInfo(), nLineID, lnInfo, dgInfoIntfc.CarMgmtLib.CarMgmtInfo,
                    dgInfoIntfc.CarMgmtLib.TrnSplitMergeInfo, DDrawingInfo, dgInfoIntfc.dgSetting,
                    nStartHourForDrawing, nEndHourForDrawing, stnNames, stnsDic);
            }

            //　折れ線の変更用の点を描く
            diadrawinginfo.DrawDiagramDrawingInfo(dgSizeYList, bautotrainactivated, dgInfoIntfc.ATrnInfo, g, dgInfoIntfc.dgSetting);

            // 時間軸が指定されている場合、描いておく
            if(btimeviewchecked) {
                // Drawn only when the caller reports that the time view option is checked.
                diadrawinginfo.DrawTimeToolTip(dgSizeYList, g, dgInfoIntfc.dgSetting);
            }
            // trainの上に選択された位置。
            diadrawinginfo.DrawTrainSelectionSigns(fOffsetY, nLineID, lnInfo, g, dgInfoIntfc.dgSetting, stnNames, stnsDic);
        }

        /// <summary>
        /// Returns the pixel height of one line section: -1 when the line or its station info is
        /// null, 0 when the line has no stations. For example, a distance span of 10 with
        /// StationsZoom 200 and Zoom 50 gives (10 × PICTUREDISTANCEZOOM × 2 + top margin + bottom
        /// margin) × 0.5.
        /// </summary>
        float GetDiagramSizeYForThisLineInfo(LineInfo lineInfo, int nFirstStnID, bool bstationnamesheader, bool bIsSubLine,
            DiagramSetting dgSetting) {

            if(lineInfo == null) {
                return -1f; //error
            }
            StationInfo stnInfo =lineInfo.GetStationInfo();
            if(stnInfo == null) {
                return -1f; //error
            }
            if(stnInfo.GetStationCount() == 0) {
                return 0;
            }

            float begdis;
            // The main line measures from the first station shown; a sub line uses its own
            // StartDis unless its start name is empty.
            if(!bIsSubLine) {
                begdis = stnInfo.GetDistance(nFirstStnID);
            } else {
                // An empty start name means the sub line covers the whole line, so the distance
                // comes from the station table as it does for the main line.
                if(lineInfo.StartStnName == "") {       // Is [Entire Line]
                    begdis = stnInfo.GetDistance(nFirstStnID);  //nFirstStnID is always 0.
                } else {
                    begdis = lineInfo.StartDis;
                }
            }
            float enddis;
            if(!bIsSubLine) {
                enddis = stnInfo.GetDistance(stnInfo.GetStationCount() - 1);
            } else {
                // The end follows the same rule: an empty end name means the last station of the
                // table, otherwise EndDis.
                if(lineInfo.EndStnName == "") {
                    enddis = stnInfo.GetDistance(stnInfo.GetStationCount() - 1);
                } else {
                    enddis = lineInfo.EndDis;
                }
            }
            // The margins are added before the overall Zoom is applied, so they scale with the
            // diagram while StationsZoom stretches only the distance part.
            float fSizeY = ((float)(enddis - begdis) * FixedValues.PICTUREDISTANCEZOOM * dgSetting.StationsZoom / 100f
                + FixedValues.PICTURETOPSIZEY + FixedValues.PICTUREBOTTOMSIZEY)*dgSetting.Zoom/100f;

            return fSizeY;
        }

        /// <summary>
        /// Returns the top of a section as the sum of the heights of all lower-indexed lines, or -1
        /// when the ID is outside the list. For example, with heights [300, 250, 200], ID 2 gives
        /// 550 and ID 0 gives 0.
        /// </summary>
        public float GetOffsetY(int nID) {
            if(nID >= 0 && nID < dgSizeYList.Count) {
                if(nID == 0) {
                    return 0;
                } else {
                    float fSizeY=0f;
                    for(int i = 0; i < nID; i++) {
                        fSizeY += dgSizeYList[i]; // nID - 1までのトータル値を計算している。
                    }
                    return fSizeY;
                }
            }
            return -1f; //error
        }

        /// <summary>
        /// Rebuilds dgSizeYList for every line and returns the total size: the height is the sum of
        /// the drawn lines, and the width is the scaled right margin plus the frame width for the
        /// given hour range.
        /// </summary>
        public Size GetDiagramSize(int nFirstLineID, int nLastLineID, int nFirstStnID, List<LineInfo> lineInfoList,
            bool bstationnamesheader, DiagramSetting dgSetting, int nStartHourForDrawing, int nEndHourForDrawing) {

            dgSizeYList.Clear();
            float fsizey = 0;
            for(int i = 0; i < lineInfoList.Count; i++) {
                // Lines outside the range are added as 0, so GetOffsetY of the first drawn line is
                // 0 and that section starts at the top of the picture.
                if(i >= nFirstLineID && i <= nLastLineID) {
                    LineInfo lnInfo = lineInfoList[i];
                    float y;

                    // 順序注意。 描く順番は nFirstLineID から nLastLineID になる。
                    if(i == nFirstLineID) {
                        // Only the first drawn line starts at nFirstStnID; every line after index
                        // 0 is measured as a sub line.
                        y = GetDiagramSizeYForThisLineInfo(lnInfo, nFirstStnID, bstationnamesheader, i>0, dgSetting);
                    } else {
                        y = GetDiagramSizeYForThisLineInfo(lnInfo, 0, bstationnamesheader, i > 0, dgSetting);
                    }

                    if(y != -1f) {
                        fsizey += y;
                        dgSizeYList.Add(y);
                    } else {
                        // An error ends the loop at once with a 100×100 fallback, which leaves
                        // dgSizeYList holding only the lines handled so far.
                        return new Size(100, 100);
                    }
                } else {
                    dgSizeYList.Add(0f);
                }
            }
            float fsizex = FixedValues.PICTURERIGHTSIZEX * dgSetting.Zoom / 100f + dgFrame.GetDiagramWidth(bstationnamesheader, dgSetting, nStartHourForDrawing, nEndHourForDrawing);
            // A zero height, for example when every drawn line has no stations, also falls back to
            // 100×100; the float sizes are truncated to int.
            if(fsizex > 0f && fsizey > 0f) {
                return new Size((int)fsizex, (int)fsizey);
            }
            return new Size(100, 100);
        }

        /// <summary>
        /// Passes the call to the shared frame so the hour labels line up with the drawn grid.
        /// </summary>
        public PointF GetHourStringPoint(float fOffsetY, bool bstationnamesheader, int nHour, int nStartHour, DiagramSetting dgSetting) {
            return dgFrame.GetHourStringPoint(fOffsetY, bstationnamesheader, nHour, nStartHour, dgSetting);
        }

        /// <summary>
        /// Passes the call to the shared frame; the result depends on the offset and the two zoom
        /// values given.
        /// </summary>
        public float GetStationLineY(float fOffsetY, int nStnID, int nFirstStnID, float fZoom, float fStationsZoom,
            List<string> stnNames, Dictionary<string, StationItem> stnsDic) {

            return dgFrame.GetStationLineY(fOffsetY, nStnID, nFirstStnID, fZoom, fStationsZoom, stnNames, stnsDic);
        }

        //  lnInfo は lit[nLineID] と置いておく。複線になったときなども考えて。
        public void OnUpdateDiagramPictBox(bool bautotrainactivated, bool btimeviewchecked, DiagramInfoInterface dgInfoIntfc, AutomaticTrainInfo autoTrainInfo,
            float fTopY, Graphics g, bool bstationnamesheader, int nFirstLineID, int nFirstStnID, int nLastLineID, int nLastStnID) {

            // The frame is drawn before the range check, so an invalid line range still leaves the
            // frame on screen with no trains.
            dgFrame.DrawDiagramFrame(g, false);

            List<LineInfo> lineInfoList = dgInfoIntfc.GetLineInfoList();
            TrainInfo trainInfo = dgInfoIntfc.GetTrainInfo();

            if(nFirstLineID < 0 || nFirstLineID >= lineInfoList.Count || nLastLineID < 0 || nLastLineID >= lineInfoList.Count) {
                return; // error
            }

            // Each section is placed with GetOffsetY, so this uses the heights from the last
            // GetDiagramSize call.
            for(int nLineID = nFirstLineID; nLineID <= nLastLineID; nLineID++) {
                LineInfo lnInfo = lineInfoList[nLineID];
                if(lnInfo != null) {
                    float fOffset = GetOffsetY(nLineID);

                    // 順序注意。 描く順番は nFirstLineID から nLastLineID になる。
                    if(nFirstLineID == nLastLineID) {   // 表が一行しかないとき.
                        DrawDiagram(bautotrainactivated, btimeviewchecked, fOffset, fTopY, g, bstationnamesheader, true, false,
                            nFirstStnID, nLastStnID, dgInfoIntfc, autoTrainInfo, lnInfo, nLineID, dgInfoIntfc.dgSetting,
                            dgInfoIntfc.dgSetting.StartHour, dgInfoIntfc.dgSetting.EndHour);
                    } else if(nLineID == nFirstLineID) {    // 描写範囲が複数の行にまたがるとき
                        DrawDiagram(bautotrainactivated, btimeviewchecked, fOffset, fTopY, g, bstationnamesheader, true, false,
                            nFirstStnID, dgInfoIntfc.GetStationCountForThisLineID(nLineID) - 1, dgInfoIntfc, autoTrainInfo, lnInfo, nLineID,
                            dgInfoIntfc.dgSetting, dgInfoIntfc.dgSetting.StartHour, dgInfoIntfc.dgSetting.EndHour);
                    } else if(nLineID == nLastLineID) {
                        DrawDiagram(bautotrainactivated, btimeviewchecked, fOffset, fTopY, g, bstationnamesheader, false, false,
                            0, nLastStnID, dgInfoIntfc, autoTrainInfo, lnInfo, nLineID, dgInfoIntfc.dgSetting,
                            dgInfoIntfc.dgSetting.StartHour, dgInfoIntfc.dgSetting.EndHour);
                    } else {
                        DrawDiagram(bautotrainactivated, btimeviewchecked, fOffset, fTopY, g, bstationnamesheader, false, false,
                            0, dgInfoIntfc.GetStationCountForThisLineID(nLineID) - 1, dgInfoIntfc, autoTrainInfo, lnInfo, nLineID,
                            dgInfoIntfc.dgSetting, dgInfoIntfc.dgSetting.StartHour, dgInfoIntfc.dgSetting.EndHour);
                    }
                }
            }
        }

        /// <summary>
        /// With Ctrl and Shift held, a left click adds a point to the polyline being drawn.
        /// Otherwise it starts a zero-size selection rectangle, selects the train under the cursor,
        /// and arms a selection move if the click hits a selected station location.
        /// </summary>
        public void OnMouseDown(ContextMenuStrip contextMenuStrip, MouseEventArgs e, DiagramInfoInterface dgInfoIntfc) {
            if(e.Button == MouseButtons.Left) {
                if(diadrawinginfo.IsControlKeyPushing && diadrawinginfo.IsShiftKeyPushing) {
                    diadrawinginfo.AddDrawingPoint(dgSizeYList, e.X, e.Y, dgInfoIntfc.dgSetting, dgInfoIntfc.GetAllStationNames(), dgInfoIntfc.GetStationsDic());
                } else {
                    diadrawinginfo.SelectionRectangleStartPoint = new Point(e.X, e.Y);
                    diadrawinginfo.SelectionRectangleEndPoint = new Point(e.X, e.Y);
                    diadrawinginfo.SetCurSelectedTrain(dgSizeYList, e.X, e.Y, dgInfoIntfc);
                    if(diadrawinginfo.IsSelectedStationLocation(dgSizeYList, e.X, e.Y, dgInfoIntfc.dgSetting)) {
                        isrectangledrawing = true;
                    }
                }
                // A left click clears the context menu flag; a right click sets it and shows the
                // menu, which stops hover tracking in OnMouseMove while the flag is set.
                diadrawinginfo.IsContextMenuActivated = false;
            } else if(e.Button == MouseButtons.Right) {
                diadrawinginfo.IsContextMenuActivated = true;
                contextMenuStrip.Show(pictureBox, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Takes the invalidate rectangle before and after updating the state and repaints their
        /// union, so both the old and the new positions of the cursor marks get redrawn.
        /// </summary>
        public void OnMouseMove(bool bautotrainactivated, bool btimeviewchecked, MouseEventArgs e, AutomaticTrainInfo autoTrnInfo, DiagramInfoInterface dgInfoIntfc) {
            Rectangle beforeinvalidrect;
            Rectangle afterinvalidrect;
            beforeinvalidrect = diadrawinginfo.GetInvalidateRectangle(dgSizeYList, e.X, e.Y, false, bautotrainactivated, autotraininfo, btimeviewchecked, dgInfoIntfc.dgSetting);
            // With no button pressed this only tracks hover; a left drag either moves the armed
            // selection with the cursor or stretches the selection rectangle to the cursor.
            if(e.Button == MouseButtons.None) {
                if(diadrawinginfo.IsContextMenuActivated == false) {
                    diadrawinginfo.SetCurMousePoint(dgSizeYList, e.X, e.Y, dgInfoIntfc.dgSetting);
                }
            } else if(e.Button == MouseButtons.Left) {
                if(isrectangledrawing) {
                    diadrawinginfo.SetCurMousePoint(dgSizeYList, e.X, e.Y, dgInfoIntfc.dgSetting);
                    diadrawinginfo.IsSelectionMoving = true;
                } else {
                    diadrawinginfo.SelectionRectangleEndPoint = new Point(e.X, e.Y);
                    diadrawinginfo.IsSelectionRectangleDrawing = true;
                }
            }

            afterinvalidrect = diadrawinginfo.GetInvalidateRectangle(dgSizeYList, e.X, e.Y, false, bautotrainactivated, autotraininfo, btimeviewchecked, dgInfoIntfc.dgSetting);
            Rectangle invalidrect = Rectangle.Union(beforeinvalidrect, afterinvalidrect);
            // An empty union means nothing needs repainting; Invalidate followed by Update
            // repaints just that area at once, instead of waiting for the message queue.
            if(invalidrect != new Rectangle(0, 0, 0, 0)) {
                pictureBox.Invalidate(invalidrect); // pictureBox.Refresh()では更新されない
                pictureBox.Update();
            }
        }

        /// <summary>
        /// Finishes a left button gesture in one of three ways: dropping a moved selection,
        /// selecting with a rectangle, or a plain click selection. The ref flags are only ever set
        /// to true here, so the caller must clear them beforehand.
        /// </summary>
        public void OnMouseUp(MouseEventArgs e,   
            DiagramInfoInterface dgInfoIntfc, ref bool bSelectedTrainTimeModified, ref bool bAnyTrainNewlySelected
            ) {

            MultiLanguageInterface multiLangIntfc = new MultiLanguageInterface();
            string mes = multiLangIntfc.Get_MovementForSelectionBoxWillBeFinalizedConfirmation(m_Culture);
            string cap = multiLangIntfc.Get_DeleteConfirmationTitle(m_Culture);

            if(e.Button == MouseButtons.Left) {
                if(diadrawinginfo.IsSelectionMoving) {  // 通常ここにはいる
                    // The new times are applied only if the user confirms; either way the move
                    // ends and the context menu flag is cleared.
                    if(MessageBox.Show(mes, cap, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        diadrawinginfo.SetNewTime(dgSizeYList, e.X, e.Y);
                        dgInfoIntfc.Modified = true;
                        bSelectedTrainTimeModified = true;
                    }
                    diadrawinginfo.IsContextMenuActivated = false;
                    diadrawinginfo.IsSelectionMoving = false;
                } else if(diadrawinginfo.IsSelectionRectangleDrawing) {
                    List<TrainItem> dTrnList;
                    // A hidden direction is passed as null, so rectangle selection only picks
                    // trains that are currently shown.
                    if(isdowndrawing) {
                        dTrnList = dgInfoIntfc.GetTrainInfo().GetTrains(true);  //下り
                    } else {
                        dTrnList = null;
                    }
                    List<TrainItem> uTrnList;
                    if(isupdrawing) {
                        uTrnList = dgInfoIntfc.GetTrainInfo().GetTrains(false); // 上り
                    } else {
                        uTrnList = null;
                    }
                    diadrawinginfo.SelectWithSelectionRectangle(dgSizeYList, dTrnList, uTrnList);
                    diadrawinginfo.IsSelectionRectangleDrawing = false;
                    bAnyTrainNewlySelected = true;
                } else {
                    // A click with both Ctrl and Shift held belongs to polyline drawing, so no
                    // nearest train selection happens then.
                    if(diadrawinginfo.IsControlKeyPushing == false || diadrawinginfo.IsShiftKeyPushing == false) {
                        List<TrainItem> dTrnList;
                        if(isdowndrawing) {
                            dTrnList = dgInfoIntfc.GetTrainInfo().GetTrains(true);  //下り
                        } else {
                            dTrnList = null;
                        }
                        List<TrainItem> uTrnList;
                        if(isupdrawing) {
                            uTrnList = dgInfoIntfc.GetTrainInfo().GetTrains(false); // 上り
                        } else {
                            uTrnList = null;
                        }
                        diadrawinginfo.SelectNearestTrain(dgSizeYList, e.X, e.Y, dgInfoIntfc, dTrnList, uTrnList);
                        bAnyTrainNewlySelected = true;
                    }
                }
                // Disarms the move and sets the rectangle start to (-1, -1), then repaints the
                // whole box because the selection may have changed anywhere.
                isrectangledrawing = false;
                diadrawinginfo.SelectionRectangleStartPoint = new Point(-1, -1);
                pictureBox.Refresh();
            }
        }

        // リターンは追加された列車
        public TrainItem OnLeftMouseDoubleClick(bool bautotrainactivated, int X, int Y, DiagramInfoInterface dgInfoIntfc) {
            TrainItem trnItem=null;
            if(diadrawinginfo.IsControlKeyPushing && diadrawinginfo.IsShiftKeyPushing) {
                diadrawinginfo.SetDrawingEndPoint(dgSizeYList, X, Y, dgInfoIntfc.dgSetting);
                trnItem = diadrawinginfo.AddTrainWithDrawingInfo(dgInfoIntfc.ATrnInfo, bautotrainactivated, 
                    dgInfoIntfc.GetTrainInfo(), dgInfoIntfc.dgSetting, dgInfoIntfc.GetLineInfoList(), dgInfoIntfc.GetStationsDic());
                dgInfoIntfc.Modified=true;
            }
            return trnItem;
        }

        public void OnKeyDown(KeyEventArgs e, bool btimeviewchecked, DiagramInfoInterface dgInfoIntfc) {
            Rectangle beforeinvalidrect;
            Rectangle afterinvalidrect;
            // Up and Down shift the selected station times, with true meaning Up; the repaint uses
            // the same before-and-after union as OnMouseMove.
            if(e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) {
                beforeinvalidrect = diadrawinginfo.GetInvalidateRectangle(dgSizeYList, 0, 0, true, false, autotraininfo, btimeviewchecked, dgInfoIntfc.dgSetting);
                diadrawinginfo.ChangeSelectedStationTime(e.KeyCode == Keys.Up);
                afterinvalidrect = diadrawinginfo.GetInvalidateRectangle(dgSizeYList, 0, 0, true, false, autotraininfo, btimeviewchecked, dgInfoIntfc.dgSetting);

                Rectangle invalidrect = Rectangle.Union(beforeinvalidrect, afterinvalidrect);
                if(invalidrect != new Rectangle(0, 0, 0, 0)) {
                    pictureBox.Invalidate(invalidrect); // pictureBox.Refresh()では更新されない
                    pictureBox.Update();
                }
                // The diagram counts as modified only if at least one station was selected to
                // move.
                if(diadrawinginfo.GetSelectedStationCount() > 0) {
                    dgInfoIntfc.Modified = true;
                }
            }
        }

        public void OnKeyUp(KeyEventArgs e, DiagramInfoInterface dgInfoIntfc) {
            // Escape clears the selection, cancels any polyline in progress and resets both
            // modifier flags, so drawing mode ends until the keys are flagged again.
            if(e.KeyCode == Keys.Escape) {
                diadrawinginfo.ClearSelections();
                diadrawinginfo.CancelDrawing();
                diadrawinginfo.IsControlKeyPushing = false;
                diadrawinginfo.IsShiftKeyPushing = false;
                pictureBox.Refresh();
            }
        }

        /// <summary>
        /// Opens the stop time dialog filled with the selected station's departure time, stop time
        /// and stop type; the changes are applied and true is returned only when the user presses
        /// OK.
        /// </summary>
        public bool OnModifyStopTime() {
            bool bok = false;
            DateTime deptime = diadrawinginfo.GetSelectedStationDepTime();
            TimeSpan stoptime = diadrawinginfo.GetSelectedStationStopTime();
            DiagramEnums.StopType stoptype = diadrawinginfo.GetSelectedStationStopType();
            FormStopTime frmStTimesTop = new FormStopTime(deptime, stoptime, stoptype);
            if(frmStTimesTop.ShowDialog() == DialogResult.OK) {
                deptime = frmStTimesTop.GetDepartureTime();
                stoptime = frmStTimesTop.GetStopTimeSpan();
                stoptype = frmStTimesTop.GetStopType();
                diadrawinginfo.ModifySelectedStationInfo(deptime, stoptime, stoptype);
                pictureBox.Refresh();
                bok = true;
            }
            return bok;
        }

        /// <summary>
        /// Deletes the selected stops only after a Yes answer, and returns true only in that case.
        /// </summary>
        public bool OnDeleteStops() {
            MultiLanguage.MultiLanguageInterface multiLangIntfc = new MultiLanguage.MultiLanguageInterface();
            string mes = multiLangIntfc.Get_SelectedStationWillBeDeletedConfirmation(m_Culture);
            string cap = multiLangIntfc.Get_DeleteConfirmationTitle(m_Culture);
            bool delok = false;
            if(MessageBox.Show(mes, cap, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                diadrawinginfo.DeleteSelectedStops();
                pictureBox.Refresh();
                delok = true;   // 駅が削除されたときだけ check する。
            }
            return delok;
        }

        /// <summary>
        /// Each direction switch also clears the drawn trains list that OnViewSelectedTrains
        /// updates, then repaints everything.
        /// </summary>
        public void OnViewBothTrains() {
            DownDrawing = true;
            UpDrawing = true;
            diadrawinginfo.ClearDrawnTrainsList();
            pictureBox.Refresh();
        }

        public void OnViewDownTrains() {
            DownDrawing = true;
            UpDrawing = false;
            diadrawinginfo.ClearDrawnTrainsList();
            pictureBox.Refresh();
        }

        public void OnViewUpTrains() {
            DownDrawing = false;
            UpDrawing = true;
            diadrawinginfo.ClearDrawnTrainsList();
            pictureBox.Refresh();
        }

        /// <summary>
        /// Updates the drawn trains list from the current selection and repaints.
        /// </summary>
        public void OnViewSelectedTrains() {
            diadrawinginfo.UpdateDrawnTrainsList();
            pictureBox.Refresh();
        }

        public void OnSelectAllStations(int nLineCount) {
            diadrawinginfo.SelectAllStationsOfSelectedTrains(0, nLineCount -1);
            pictureBox.Refresh();
        }

        /// <summary>
        /// Resets both modifier flags on entering the diagram, so a stale Ctrl+Shift state does not
        /// turn clicks into polyline drawing.
        /// </summary>
        public void OnGoIntoDiagram() {
            diadrawinginfo.IsControlKeyPushing = false;
            diadrawinginfo.IsShiftKeyPushing = false;
        }

        /// <summary>
        /// Recomputes the sizes for the printed range only, so offsets are measured from the first
        /// printed line. This overwrites dgSizeYList, so the screen offsets follow the print range
        /// until GetDiagramSize runs again.
        /// </summary>
        public void OnPrintPage(bool bstationnamesheader, bool bstationnamesheaderbox, AutomaticTrainInfo autoTrnInfo, Graphics g,
            int nFirstLineID, int nLastLineID, int nFirstStnID, int nLastStnID, DiagramInfoInterface dgInfoIntfc,
            bool isBeginEndNoDraw, int nStartHour, int nEndHour, int nNoDrawStartHour, int nNoDrawEndHour) {

            // Printする行だけでOffsetは指定されます。
            GetDiagramSize(nFirstLineID, nLastLineID, nFirstStnID, dgInfoIntfc.GetLineInfoList(), bstationnamesheader, dgInfoIntfc.dgSetting,
                nStartHour, nEndHour);

            for(int i = nFirstLineID; i <= nLastLineID; i++) {
                int nbegstaid;
                int nendstaid;
                 // Uses the same per-line station range rule as OnUpdateDiagramPictBox.
                 if(nFirstLineID == nLastLineID) {
                    nbegstaid=nFirstStnID;
                    nendstaid=nLastStnID;
                } else {
                    if(i == nFirstLineID) {
                        nbegstaid=nFirstStnID;
                        nendstaid=dgInfoIntfc.GetStationCountForThisLineID(i) - 1;
                    } else if(i == nLastLineID) {
                        nbegstaid=0;
                        nendstaid=nLastStnID;
                    } else {
                        nbegstaid=0;
                        nendstaid=dgInfoIntfc.GetStationCountForThisLineID(i) - 1;
                    }
                }

                 // stnURdic init
                InitializeDiagramFrame(0, 0, dgInfoIntfc,dgInfoIntfc.GetLineInfoList(), 0, bstationnamesheader, bstationnamesheaderbox, true, g, 
                    i, i, nbegstaid, nendstaid, dgInfoIntfc.dgSetting,autoTrnInfo, 
                    nStartHour, nEndHour );

                // The frame background is set up for each line alone, with width, height and top 0
                // and the printing Graphics, just before that line is drawn.
                LineInfo lnInfo = dgInfoIntfc.GetLineInfo(i);
                float offsety=GetOffsetY(i);
                if(i == 0) {
                    DrawDiagram(false, false, offsety, 0, g, bstationnamesheader, bstationnamesheaderbox, true, nbegstaid, nendstaid, dgInfoIntfc, autoTrnInfo, lnInfo, i, 
                        dgInfoIntfc.dgSetting, nStartHour, nEndHour );
                } else {
                    DrawDiagram(false, false, offsety, 0, g, bstationnamesheader, false, true, nbegstaid, nendstaid, dgInfoIntfc, autoTrnInfo, lnInfo, i, 
                        dgInfoIntfc.dgSetting, nStartHour, nEndHour );
                }
            }
        }

        /// <summary>
        /// Sets the frame color, then prepares the background of each non-null line in the range at
        /// its GetOffsetY position, so it depends on dgSizeYList being filled.
        /// </summary>
        public void InitializeDiagramFrame(int nWidth, int nHeight, DiagramInfoInterface dgInfoIntfc, List<LineInfo> lineInfoList, float fTopY,
            bool bstationnamesheader, bool bstationnamesheaderbox, bool bPrinting, Graphics graphicsForPrinting,
            int nFirstLineID, int nLastLineID, int nFirstStnID, int nLastStnID, // 各引数は ID
            DiagramSetting dgSetting, AutomaticTrainInfo autoTrainInfo,
            int nStartHour, int nEndHour) {


            dgFrame.SetFrameColor(dgSetting.FrameColor);

            for(int i = nFirstLineID; i <= nLastLineID; i++) {
                LineInfo lnInfo = lineInfoList[i];
                if(lnInfo != null) {
                    // The first line starts at nFirstStnID and later lines at 0; the last line
                    // ends at nLastStnID, and the others end at their last station.
                    int nbegstaid = nFirstStnID;
                    if(i != nFirstLineID) {
                        nbegstaid = 0;
                    }
                    // The last station index comes from the count of station names; for example, 5
                    // names give index 4.
                    int sid = dgInfoIntfc.GetStationNamesForThisLineID(i).Count - 1;
                    int nendstaid = sid;
                    if(i == nLastLineID) {
                        nendstaid = nLastStnID;
                    }

                    dgFrame.InitializeBackgroundBitmap(nWidth, nHeight, (i == nFirstLineID), GetOffsetY(i), fTopY, bstationnamesheader, bstationnamesheaderbox,
                        bPrinting, graphicsForPrinting, nbegstaid, nendstaid, lnInfo, dgSetting, autoTrainInfo, nStartHour, nEndHour,
                        dgInfoIntfc.GetStationNamesForThisLineID(i), dgInfoIntfc.GetStationsDicForThisLineID(i) );
                }
            }
        }

        /// <summary>
        /// Clears the background bitmap held by the shared frame.
        /// </summary>
        public void ClearDiagramFrame() {
            dgFrame.ClearBackgroundBitmap();
        }

    }
}
