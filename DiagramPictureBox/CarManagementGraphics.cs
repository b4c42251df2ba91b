/*
 * Draws the car-rotation links on a train diagram, joining one train's end station to the next
 * train that the same car runs. DrawCarManagementGraphic maps every down and up train ID, plus one
 * extra key per split/merge item, to its TrainItem. It then follows each key to its successor in
 * CarManagementInfo and passes pairs where both trains are drawn to the per-pair method. That
 * method filters the pair, turns both stations into diagram points and draws either one arch for
 * trains of opposite direction or an S made of two half-arches for the same direction. Sub-car
 * links are red and regular links black.
 */
using DiagramInfo;
using FunctionLib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace DiagramPictureBox
{
    public class CarManagementGraphics
    {
        /// <summary>
        /// Supplies the hour-axis X positions used for clipping and for wrapping the 0 h and 24 h
        /// edges.
        /// </summary>
        private DiagramFrame dgFrame;

        #region TrainDrawingFunctions

        /// <summary>
        /// Resolves the point where a train's line meets a named station.
        /// </summary>
        private TrainDrawingFunctions trDrawingFunctions;

        #endregion
        #region コンストラクタ
        public CarManagementGraphics(DiagramFrame dgFrame)
        {
            this.dgFrame = dgFrame;

            trDrawingFunctions = new TrainDrawingFunctions();
            // The culture is read once here, and DrawCarManagementGraphic uses its Name to pick
            // the split-key separator, so a later change of current culture does not affect an
            // existing instance.
            m_Culture = CultureInfo.CurrentCulture;

        }


        #endregion コンストラクタ

        #region 車両運用情報を取得し描写
        /// <summary>
        /// Draws the link for one previous→next pair or returns early without drawing; a car ID of
        /// -1 stands for the whole train, and any other value marks the pair as a sub-car link.
        /// </summary>
        private void DrawCarManagementGraphicForTheseTrains(float fOffsetY,
                                                  TrainItem prevtrain, int nPrevCarID, 
                                                  TrainItem nxttrain, int nNextCarID,
                                                  bool bstationnamesheader, 
                                                  CarManagementInfo carMgmtInfo,
                                                  TrainSplitMergeInfo trnSplitMergeInfo,
                                                  int nLineID, LineInfo lnInfo, Graphics g,
                                                  int nFirstStnID,
                                                  DiagramSetting dgSetting,
                                                  int nStartHourForDrawing, int nEndHourForDrawing,
                                                  List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {
            // 表示対象の路線以外は処理を行わないようにする
            if (lnInfo.IsMainLine == false)
            {
                // On a branch line both trains must touch this line; on the main line every pair
                // goes on to the checks below.
                if (prevtrain.GetStartStopStationsInfo().IsOnThisLine(nLineID, lnInfo) == false || nxttrain.GetStartStopStationsInfo().IsOnThisLine(nLineID, lnInfo) == false)
                {
                    return;
                }

            }


            bool bIsSubCar = false;

            //発着情報の判定方法
            string strPrevArrStnName, strPrevDepStnName;
            string strNextArrStnName, strNextDepStnName;

            // A pair counts as sub-car if either side carries a car ID, and such links are drawn
            // only when bSubCarMgmt is set.
            if (nPrevCarID != -1 || nNextCarID != -1)
            {
                bIsSubCar = true;
                if (dgSetting.bSubCarMgmt == false)
                {
                    return;
                }
            }


            //下り列車の場合は、initstationが下側へ
            //上り列車の場合は、initstationが上側（selectTrainGraphics参照）へ
            //下り列車のとき、PrevArrStnName = 下側
            //上り列車のとき、PrevArrStnName = 上側
            if (prevtrain.IsDown)
            {
                strPrevArrStnName = carMgmtInfo.GetStartStnName(prevtrain, nPrevCarID, trnSplitMergeInfo);
                strPrevDepStnName = carMgmtInfo.GetEndStnName(prevtrain, nPrevCarID, trnSplitMergeInfo);
            }
            else
            {
                strPrevArrStnName = carMgmtInfo.GetEndStnName(prevtrain, nPrevCarID, trnSplitMergeInfo);
                strPrevDepStnName = carMgmtInfo.GetStartStnName(prevtrain, nPrevCarID, trnSplitMergeInfo);
            }
            //終着(下り) or 始発(上り) で回送の場合、非表示にする (且つ通常車両ではない)
            StartStopStationsInfo prevss = prevtrain.GetStartStopStationsInfo();
            // A regular car's link is dropped when the previous train's end (down) or start (up)
            // station equals its departure-side name and ToOther_End is set; the next-train checks
            // below mirror this with the start side and ToOther_Begin.
            if (prevtrain.IsDown && !bIsSubCar && prevss.EndStnName == strPrevDepStnName && prevtrain.ToOther_End)
            {
                return;
            }
            if (!prevtrain.IsDown && !bIsSubCar && prevss.StartStnName == strPrevDepStnName && prevtrain.ToOther_End)
            {
                return;
            }

            //線区最初の駅は描写しない
            if (strPrevArrStnName == strPrevDepStnName)
            {
                return;
            }

            // The point is computed only when the station is in stnNames; otherwise it stays at
            // (0,0).
            PointF prevpt = new(0, 0);
            //情報がない時は、描写しない
            if (stnNames.Contains(strPrevDepStnName))
            {
                // Positions are measured from the distance of the station at nFirstStnID; the
                // previous train passes !IsDown here while the next train passes its own IsDown.
                prevpt = trDrawingFunctions.GetTrainLinePointForThisStation(prevtrain, fOffsetY, bstationnamesheader,
                                                           dgSetting, strPrevDepStnName,
                                                        !prevtrain.IsDown, stnsDic, nStartHourForDrawing, stnsDic[stnNames[nFirstStnID]].Distance);
            }


            //下り列車の場合は、initstationが下側へ
            //上り列車の場合は、initstationが上側（selectTrainGraphics参照）へ
            //下り列車のとき、NextArrStnName = 下側
            //上り列車のとき、NextArrStnName = 上側
            if (nxttrain.IsDown)
            {
                strNextArrStnName = carMgmtInfo.GetStartStnName(nxttrain, nNextCarID, trnSplitMergeInfo);
                strNextDepStnName = carMgmtInfo.GetEndStnName(nxttrain, nNextCarID, trnSplitMergeInfo);
            }
            else
            {
                strNextArrStnName = carMgmtInfo.GetEndStnName(nxttrain, nNextCarID, trnSplitMergeInfo);
                strNextDepStnName = carMgmtInfo.GetStartStnName(nxttrain, nNextCarID, trnSplitMergeInfo);
            }
            //終着(下り) or 始発(上り) で回送の場合、非表示にする (且つ通常車両ではない)
            StartStopStationsInfo nextss = nxttrain.GetStartStopStationsInfo();
            if (nxttrain.IsDown && !bIsSubCar && nextss.StartStnName == strNextArrStnName && nxttrain.ToOther_Begin)
            {
                return;
            }

            if (!nxttrain.IsDown && !bIsSubCar && nextss.EndStnName == strNextArrStnName && nxttrain.ToOther_Begin)
            {
                return;
            }
            //線区最初の駅は描写しない
            if (strNextArrStnName == strNextDepStnName)
            {
                return;
            }

            PointF nextpt = new(0, 0);
            if (stnNames.Contains(strNextArrStnName))
            {
                nextpt = trDrawingFunctions.GetTrainLinePointForThisStation(nxttrain, fOffsetY, bstationnamesheader,
                                                 dgSetting, strNextArrStnName,
                                                nxttrain.IsDown, stnsDic, nStartHourForDrawing, stnsDic[stnNames[nFirstStnID]].Distance);
            }


            //ターン運転は駅名が同じ時のみ記入する。
            if (prevpt.Y != nextpt.Y)
            {
                // Equal Y means both points lie on the same station row; links between different
                // stations are not drawn.
                return;
            }


            float zoom = dgSetting.Zoom;
            //描写範囲の切り取りを行う
            float hourx1 = (float)dgFrame.GetHourStringPoint(fOffsetY, bstationnamesheader, nStartHourForDrawing, nStartHourForDrawing, dgSetting).X;
            float hourx2 = (float)dgFrame.GetHourStringPoint(fOffsetY, bstationnamesheader, nEndHourForDrawing, nStartHourForDrawing, dgSetting).X;

            // The pair is skipped only when both ends lie left of the start hour or both lie right
            // of the end hour, so a link spanning the visible range is still drawn.
            if ((prevpt.X < hourx1 && nextpt.X < hourx1) || (prevpt.X > hourx2 && nextpt.X > hourx2))
            {
                return;
            }


            //上側にターンだったら、bupper==true
            bool bupper;
            // The arch goes upward after an up train and downward after a down train.
            if (prevtrain.IsDown)
            {
                bupper = false;
            }
            else
            {
                bupper = true;
            }
            // Opposite directions mean the car turns back at the station and gets one arch; the
            // same direction means it continues onward and gets the two-part S from the connection
            // method.
            if (prevtrain.IsDown != nxttrain.IsDown)
            {
                DrawTurnCarManagementGraphicForTheseTrains(fOffsetY, g, bupper, bIsSubCar, prevpt, nextpt, bstationnamesheader, dgSetting, nStartHourForDrawing);
            }
            else
            {
                DrawConnectionCarManagementGraphicForTheseTrains(fOffsetY, g, bupper, bIsSubCar, prevpt, nextpt, bstationnamesheader, dgSetting, nStartHourForDrawing);
            }



        }
        /// <summary>
        /// Draws one arch from pt1 to pt2 whose peak lies CARMGMT_TURN_DISTANCE × zoom/100 above
        /// (bupper) or below the station row; pt1 and pt2 are PointF values, so changes to them
        /// stay inside this method.
        /// </summary>
        private void DrawTurnCarManagementGraphicForTheseTrains(float fOffsetY, Graphics g, bool bupper, bool bSubCar, PointF pt1, PointF pt2,
                                                                bool bstationnamesheader, DiagramSetting dgSetting, int nStartHourForDrawing)
        {
            Pen car_pen;
            // Regular links are drawn in black and sub-car links in red, both 1 pixel wide.
            if (bSubCar == false)
            {
                car_pen = new Pen(Color.Black, 1);
            }
            else
            {
                car_pen = new Pen(Color.Red, 1);
            }


            float zoom = dgSetting.Zoom;
            //上側へにターンを描写
            float bezierY;
            if (bupper == true)
            {
                bezierY = pt1.Y - (float)(FixedValues.CARMGMT_TURN_DISTANCE * zoom / 100);
                // Both ends are moved 0.5 × zoom/100 off the row, and pt2 takes pt1's Y so the two
                // ends are level.
                pt1.Y = pt1.Y - (float)(0.5 * zoom / 100);
                pt2.Y = pt1.Y;
            }
            else
            {
                bezierY = pt1.Y + (float)(FixedValues.CARMGMT_TURN_DISTANCE * zoom / 100);
                pt1.Y = pt1.Y + (float)(0.5 * zoom / 100);
                pt2.Y = pt1.Y;
            }


            // pt2 to the right of pt1 is the same-day case; otherwise the link crosses the end of
            // the time axis.
            if (pt2.X > pt1.X)
            {
                float mid = (pt2.X - pt1.X) / 2 + pt1.X;
                // With D = CARMGMT_TURN_LONGBEZIER_DIS at zoom 100, a gap of 3D gets one curve
                // with both control points at the middle. A gap of 10D gets a rise over [pt1,
                // pt1+2D], a flat line at bezierY and a fall over [pt2−2D, pt2].
                if ((pt2.X - pt1.X) < FixedValues.CARMGMT_TURN_LONGBEZIER_DIS * 4 * zoom / 100)
                {
                    g.DrawBezier(car_pen, new PointF(pt1.X, pt1.Y), new PointF(mid, bezierY), new PointF(mid, bezierY), new PointF(pt2.X, pt2.Y));
                }
                else
                {
                    float first = (float)(pt1.X + FixedValues.CARMGMT_TURN_LONGBEZIER_DIS * zoom / 100);
                    float second = (float)(pt1.X + FixedValues.CARMGMT_TURN_LONGBEZIER_DIS * 2 * zoom / 100);
                    g.DrawBezier(car_pen, new PointF(pt1.X, pt1.Y), new PointF(first, bezierY), new PointF(first, bezierY), new PointF(second, bezierY));
                    float end = (float)(pt2.X - FixedValues.CARMGMT_TURN_LONGBEZIER_DIS * zoom / 100);
                    float last = (float)(pt2.X - FixedValues.CARMGMT_TURN_LONGBEZIER_DIS * 2 * zoom / 100);
                    g.DrawBezier(car_pen, new PointF(last, bezierY), new PointF(end, bezierY), new PointF(end, bezierY), new PointF(pt2.X, pt2.Y));
                    g.DrawLine(car_pen, new PointF(second, bezierY), new PointF(last, bezierY));
                }
            }
            else
            {
                //終端へのターンで線区を跨ぐ場合、pt1は時間軸の終着位置に描写するようにする。(nextptも同様）
                float initx = (float)(dgFrame.GetHourStringPoint(fOffsetY, bstationnamesheader, 0, nStartHourForDrawing, dgSetting).X);
                // In the wrap case the arch runs from pt1 out to the 24 h position at peak height,
                // then starts again at the 0 h position and comes down to pt2.
                float maxx = (float)(dgFrame.GetHourStringPoint(fOffsetY, bstationnamesheader, 24, nStartHourForDrawing, dgSetting).X);
                float mid1 = (maxx - pt1.X) / 2 + pt1.X;
                float mid2 = (pt2.X - initx) / 2 + initx;
                g.DrawBezier(car_pen, new PointF(pt1.X, pt1.Y), new PointF(mid1, bezierY), new PointF(mid1, bezierY), new PointF(maxx, bezierY));
                g.DrawBezier(car_pen, new PointF(initx, bezierY), new PointF(mid2, bezierY), new PointF(mid2, bezierY), new PointF(pt2.X, pt2.Y));

            }
        }


        /// <summary>
        /// Draws a same-direction link as two half-arches that meet at mid: pt1→mid bends toward
        /// bupper, and mid→pt2 bends the other way.
        /// </summary>
        private void DrawConnectionCarManagementGraphicForTheseTrains(float fOffsetY, Graphics g, bool bupper, bool bSubCar, PointF pt1, PointF pt2,
                                                                      bool bstationnamesheader, DiagramSetting dgSetting, int nStartHourForDrawing)
        {
            float zoom = dgSetting.Zoom;
            float mid;
            if (pt2.X > pt1.X)
            {
                mid = (pt2.X - pt1.X) / 2 + pt1.X;

            }
            else
            {
                float initx = (float)(dgFrame.GetHourStringPoint(fOffsetY, bstationnamesheader, 0, nStartHourForDrawing, dgSetting).X);
                float maxx = (float)(dgFrame.GetHourStringPoint(fOffsetY, bstationnamesheader, 24, nStartHourForDrawing, dgSetting).X);
                // Half of the wrapped length is measured across the axis end. For example, with
                // initx 0, maxx 1000, pt1 900 and pt2 300, mid12 = (100+300)/2 = 200; since 100 <
                // 200, mid = 300−200 = 100, which lies after the wrap.
                float mid12 = (maxx - pt1.X + (pt2.X - initx)) / 2;
                if ((maxx - pt1.X) < mid12)
                {
                    mid = pt2.X - mid12;
                }
                else
                {
                    mid = pt1.X + mid12;
                }
            }
            PointF targetpt1 = new(pt1.X, pt1.Y);
            PointF targetpt2 = new(mid, pt1.Y);
            // When mid lies left of pt1, this first half-arch takes the wrap branch of the turn
            // method itself.
            DrawTurnCarManagementGraphicForTheseTrains(fOffsetY, g, bupper, bSubCar, targetpt1, targetpt2, bstationnamesheader, dgSetting, nStartHourForDrawing);
            targetpt1 = new(mid, pt2.Y);
            targetpt2 = new(pt2.X, pt2.Y);

            DrawTurnCarManagementGraphicForTheseTrains(fOffsetY, g, !bupper, bSubCar, targetpt1, targetpt2, bstationnamesheader, dgSetting, nStartHourForDrawing);

        }

        private CultureInfo m_Culture;

        /// <summary>
        /// Public entry that draws every car-rotation link for the given trains on this line.
        /// </summary>
        public void DrawCarManagementGraphic(float fOffsetY, bool bstationnamesheader, Graphics g, int nFirstStnID,
                                             TrainInfo trnInfo, int nLineID, LineInfo lnInfo, CarManagementInfo carMgmtInfo,
                                             TrainSplitMergeInfo trnSplitMergeInfo,
                                             DiagramDrawingInfo diaDrawingInfo, DiagramSetting dgSetting,
                                             int nStartHourForDrawing, int nEndHourForDrawing,
                                             List<string> stnNames, Dictionary<string, StationItem> stnsDic)
        {
            //描写するかどうか決める前
            //車両運用線をつなぐことは必要（回送の有無を含む）が、折り返しの有無で結ばないようにするのは下の段階で行う
            string splitString = "";
            // Split-car keys are built as train ID + separator + a 1-based index, and the ja-JP
            // culture uses the Japanese separator.
            if (m_Culture.Name == "ja-JP")
            {
                splitString = FunctionLib.FixedValues.SUBCARS_KEY_STRING_J;
            }
            else
            {
                splitString = FunctionLib.FixedValues.SUBCARS_KEY_STRING;
            }
            Dictionary<string, TrainItem> dicTrainIDs = new();
            foreach (TrainItem trn in trnInfo.GetTrains(true))
            {
                // Dictionary.Add throws on a duplicate key, so a train ID that appears twice, or
                // that equals a generated split key, aborts drawing.
                dicTrainIDs.Add(trn.ID, trn);
                if (trnSplitMergeInfo.GetItemCount(trn.ID) > 0)
                {
                    for (int i = 0; i < trnSplitMergeInfo.GetItemCount(trn.ID); i++)
                    {
                        // For example, train "101" with two split items also gets
                        // "101"+separator+"1" and "101"+separator+"2", and both map to the same
                        // TrainItem.
                        dicTrainIDs.Add(trn.ID + splitString + (i + 1).ToString(), trn);
                    }
                }
            }
            foreach (TrainItem trn in trnInfo.GetTrains(false))
            {
                dicTrainIDs.Add(trn.ID, trn);
                if (trnSplitMergeInfo.GetItemCount(trn.ID) > 0)
                {
                    for (int i = 0; i < trnSplitMergeInfo.GetItemCount(trn.ID); i++)
                    {
                        dicTrainIDs.Add(trn.ID + splitString + (i + 1).ToString(), trn);
                    }
                }
            }

            foreach (string currenttrainid in dicTrainIDs.Keys)
            {
                string nexttrainid = currenttrainid;
                TrainItem prevtrain = dicTrainIDs[currenttrainid];

                //prevtrainとnextの列車とで運用線を結ぶ
                string strtrainid = carMgmtInfo.GetNextTrainID(nexttrainid);
                // An empty next ID, or one that is not in the lookup, produces no link for this
                // key.
                if (strtrainid != "" && dicTrainIDs.ContainsKey(strtrainid))
                {
                    TrainItem nxttrain = dicTrainIDs[strtrainid];

                    // Both trains must be marked as drawn on the diagram.
                    if (diaDrawingInfo.IsDrawn(prevtrain) == false
                        || diaDrawingInfo.IsDrawn(nxttrain) == false)
                    {
                        continue;
                    }

                    // Car IDs are taken from the full keys, so a split key carries its sub-car
                    // identity into the pair drawing.
                    DrawCarManagementGraphicForTheseTrains(fOffsetY, prevtrain, trnSplitMergeInfo.GetCarsIDFromTrainID(currenttrainid), nxttrain, trnSplitMergeInfo.GetCarsIDFromTrainID(strtrainid), bstationnamesheader,
                                                            carMgmtInfo, trnSplitMergeInfo, nLineID, lnInfo, g, nFirstStnID, dgSetting, nStartHourForDrawing, nEndHourForDrawing, stnNames, stnsDic);

                }
            }

        }

        #endregion 描写
    }
}
