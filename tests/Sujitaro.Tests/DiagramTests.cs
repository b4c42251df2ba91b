/*
 * Tests of the diagram tab of the main window, driven through MainWindow, which calls the window's
 * handlers by name with made-up event args. Painting is checked by drawing into a bitmap and
 * counting red pixels inside rectangles. Their corners come from TestDiagram.X (hour, minute) and
 * TestDiagram.Y (station index). Clicks, drags, keys and context-menu commands are checked against
 * the train times, the timetable grid, the selection and the car-management info. A dialog that
 * such a command opens is answered by a DialogWatcher.Answering block placed around the call that
 * opens it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DiagramInfo;
using DiagramPictureBox;
using Xunit;

namespace Sujitaro.Tests
{
    /// <summary>
    /// ダイヤグラムタブ：描画、マウスでの選択とドラッグ、キー操作、コンテキストメニュー
    /// </summary>
    public class DiagramTests
    {
        /// <summary>
        /// 普通列車を赤で描く小さなダイヤグラム
        /// </summary>
        private static DiagramInfoInterface CreateRedDiagram()
        {
            DiagramInfoInterface dgInfo = TestDiagram.CreateSmall();
            // The settings list is changed and written back as a whole. Only the first type, the
            // ordinary train, changes colour to red; its type is kept. This lets CountRed tell its
            // lines from the black ones.
            List<TrainTypeSetting> types = dgInfo.dgSetting.GetTrainTypeSettings();
            types[0] = new TrainTypeSetting(types[0].Type, Color.Red, DiagramEnums.LineType.NarrowSolid, DiagramEnums.StopPassType.ArrowStopPass);
            dgInfo.dgSetting.UpdateTrainTypeSetting(types);
            return dgInfo;
        }

        private static Bitmap Paint(MainWindow main)
        {
            PictureBox box = main.Get<PictureBox>("DiagramPictureBox");
            // Draws at the picture box's current size by calling the Paint handler on a white
            // bitmap, so nothing needs to be on screen; the caller disposes the bitmap.
            Bitmap bitmap = new Bitmap(box.Width, box.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                main.InvokeDiagram("DiagramPictureBox_Paint", new PaintEventArgs(g, new Rectangle(0, 0, box.Width, box.Height)));
            }
            return bitmap;
        }

        private static int CountRed(Bitmap bitmap, int x1, int y1, int x2, int y2)
        {
            int nCount = 0;
            // The rectangle is half-open, [x1,x2) by [y1,y2), and clamped to the bitmap, which is
            // why callers add 1 to the far corner.
            for (int x = Math.Max(0, x1); x < Math.Min(bitmap.Width, x2); x++)
            {
                for (int y = Math.Max(0, y1); y < Math.Min(bitmap.Height, y2); y++)
                {
                    Color c = bitmap.GetPixel(x, y);
                    // Reddish here means R>200 with G and B below 80, so anti-aliased edges of the
                    // red line still count but black and grey do not. For example, (255,60,60)
                    // counts and (180,0,0) does not.
                    if (c.R > 200 && c.G < 80 && c.B < 80)
                    {
                        nCount++;
                    }
                }
            }
            return nCount;
        }

        [Fact]
        public void PaintDrawsTheTrainInItsColourWhereItsLineRuns()
        {
            using (MainWindow main = new MainWindow(CreateRedDiagram()))
            {
                using (Bitmap bitmap = Paint(main))
                {
                    // 101（普通、赤）は東町6:00→中央6:06、103（急行、黒）は7:00から
                    Assert.True(CountRed(bitmap, TestDiagram.X(6, 0), TestDiagram.Y(0), TestDiagram.X(6, 6) + 1, TestDiagram.Y(1) + 1) > 10);
                    // The rectangle sits 2 pixels inside 103's span, 7:00–7:05 between stations 0
                    // and 1, so edges of other lines cannot leak in; the black 103 must add no
                    // red.
                    Assert.Equal(0, CountRed(bitmap, TestDiagram.X(7, 0) + 2, TestDiagram.Y(0) + 2, TestDiagram.X(7, 5) - 2, TestDiagram.Y(1) - 2));
                    // Red must cover under 1% of the bitmap, so nothing else was filled red.
                    Assert.True(CountRed(bitmap, 0, 0, bitmap.Width, bitmap.Height) < bitmap.Width * bitmap.Height / 100);
                }

                // 表示を上りのみにすると下りの101は描かない
                main.ClickMenu("contextMenuItem_TrainViewUp");
                using (Bitmap bitmap = Paint(main))
                {
                    Assert.Equal(0, CountRed(bitmap, TestDiagram.X(6, 0), TestDiagram.Y(0), TestDiagram.X(6, 6) + 1, TestDiagram.Y(1) + 1));
                    // With only up trains shown, red must still appear in the 6:30–6:51 span
                    // across stations 0 to 3.
                    Assert.True(CountRed(bitmap, TestDiagram.X(6, 30), TestDiagram.Y(0), TestDiagram.X(6, 51) + 1, TestDiagram.Y(3) + 1) > 10);
                }
            }
        }

        [Fact]
        public void ClickSelectsTheTrainAndDragMovesItsTime()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                DiagramPictureBoxInterface dgPct = main.Get<DiagramPictureBoxInterface>("dgPctIntfc");

                // 何も選んでいないときの下キーは何も変えない
                main.Get<TabControl>("tabControl1").SelectedIndex = 2;
                main.InvokeDiagram("tabControl1_KeyDown", new KeyEventArgs(Keys.Down));
                Assert.False(main.DgInfo.Modified);

                // A click on 101's point at 中央 (6:06, station 1) selects that train and exactly
                // one of its stations, and the linked grid cell follows.
                main.ClickDiagram(TestDiagram.X(6, 6), TestDiagram.Y(1));
                Assert.Equal(new[] { "101" }, dgPct.DDrawingInfo.GetSelectedTrainsList().Select(t => t.ID).ToArray());
                Assert.Equal(1, dgPct.DDrawingInfo.GetSelectedStationCount());
                Assert.True(main.GridView(true).IsThisCellSelected(3, 1));

                // 選んだ駅の時刻を3分右へドラッグ（確認に[はい]）
                main.Mouse("DiagramPictureBox_MouseDown", TestDiagram.X(6, 6), TestDiagram.Y(1));
                main.Mouse("DiagramPictureBox_MouseMove", TestDiagram.X(6, 9), TestDiagram.Y(1));
                // The mouse-up opens the confirmation, so only that call is wrapped. A drag from
                // 6:06 to 6:09 moves 中央 by 3 minutes, and the grid shows "609".
                using (DialogWatcher.Answering(DialogResult.Yes))
                {
                    main.Mouse("DiagramPictureBox_MouseUp", TestDiagram.X(6, 9), TestDiagram.Y(1));
                }
                Assert.Equal(TestDiagram.At(6, 9), main.Train(true, 0).GetTime(true, "中央"));
                Assert.Equal("609", main.GridView(true).GetCellValue(3, 2));
                Assert.True(main.DgInfo.Modified);

                // 上キーで選んだ駅の時刻を動かす
                main.Get<TabControl>("tabControl1").SelectedIndex = 2;
                main.InvokeDiagram("tabControl1_KeyDown", new KeyEventArgs(Keys.Up));
                Assert.NotEqual(TestDiagram.At(6, 9), main.Train(true, 0).GetTime(true, "中央"));
            }
        }

        [Fact]
        public void ContextMenuShowsItemsByWhatIsSelected()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                // One CancelEventArgs is reused for both openings. With nothing selected, delete
                // is hidden; with one train selected, delete and time setting are shown, but merge
                // is not.
                var opening = new System.ComponentModel.CancelEventArgs();
                main.InvokeDiagram("contextMenuStrip1_Opening", opening);
                Assert.False(main.Get<ToolStripMenuItem>("contextMenuItem_TrainDelete").Available);

                main.ClickDiagram(TestDiagram.X(6, 6), TestDiagram.Y(1));
                main.InvokeDiagram("contextMenuStrip1_Opening", opening);
                Assert.True(main.Get<ToolStripMenuItem>("contextMenuItem_TrainDelete").Available);
                Assert.True(main.Get<ToolStripMenuItem>("contextMenuItem_StationTimeSetting").Available);
                Assert.False(main.Get<ToolStripMenuItem>("contextMenuItem_TrainMerge").Available);
            }
        }

        [Fact]
        public void ContextMenuSetsTheStopTimeAndDeletesStopsAndTrains()
        {
            DiagramInfoInterface source = TestDiagram.CreateSmall();
            // 101は港で102に折り返す
            Assert.True(source.CarMgmtLib.CarMgmtInfo.AddCarManagementInfo(new List<TrainItem> { source.GetTrainInfo().GetTrain(true, 0), source.GetTrainInfo().GetTrain(false, 0) }, -1, -1, source.CarMgmtLib.TrnSplitMergeInfo));
            using (MainWindow main = new MainWindow(source))
            {
                DiagramPictureBoxInterface dgPct = main.Get<DiagramPictureBoxInterface>("dgPctIntfc");
                main.ClickDiagram(TestDiagram.X(6, 6), TestDiagram.Y(1));

                // 時刻設定：発6:08、停車1分
                using (DialogWatcher.Answering(dialog =>
                {
                    // The callback runs after the dialog is shown and changes only the minutes;
                    // the hours stay 6. Departure 8 and arrival 7 give 6:08 and 6:07.
                    DialogWatcher.Find<NumericUpDown>(dialog, "DepMinuteNumericUpDown").Value = 8;
                    DialogWatcher.Find<NumericUpDown>(dialog, "ArrMinuteNumericUpDown").Value = 7;
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("contextMenuItem_StationTimeSetting");
                }
                Assert.Equal(TestDiagram.At(6, 8), main.Train(true, 0).GetTime(true, "中央"));
                Assert.Equal(TestDiagram.At(6, 7), main.Train(true, 0).GetTime(false, "中央"));

                // 停車駅の削除
                using (DialogWatcher.Answering(DialogResult.Yes))
                {
                    // Deletes the selected stop, 中央, of 101 after the Yes answer.
                    main.ClickMenu("contextMenuItem_StationDelete");
                }
                Assert.False(main.Train(true, 0).FindThisTimeTableItem("中央"));

                // 列車の削除
                using (DialogWatcher.Answering(DialogResult.Yes))
                {
                    main.ClickMenu("contextMenuItem_TrainDelete");
                }
                // After deletion only 103 is left going this way, the selection is empty and 101's
                // car-management entry is gone.
                Assert.Equal(new[] { "103" }, main.DgInfo.GetTrainInfo().GetTrains(true).Select(t => t.ID).ToArray());
                Assert.Equal(0, dgPct.DDrawingInfo.GetSelectedTrainCount());
                Assert.Null(main.DgInfo.CarMgmtLib.CarMgmtInfo.FindCarManagementItem("101"));
            }
        }
        [Fact]
        public void TimeSettingTakesHour24AsMidnight()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                main.ClickDiagram(TestDiagram.X(6, 6), TestDiagram.Y(1));
                using (DialogWatcher.Answering(dialog =>
                {
                    // Hour 24 with minute 6 unchanged is stored as At(0, 6).
                    DialogWatcher.Find<NumericUpDown>(dialog, "DepHourNumericUpDown").Value = 24;
                    DialogWatcher.Find<NumericUpDown>(dialog, "ArrHourNumericUpDown").Value = 24;
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("contextMenuItem_StationTimeSetting");
                }
                Assert.Equal(TestDiagram.At(0, 6), main.Train(true, 0).GetTime(true, "中央"));
            }
        }

        [Fact]
        public void StationDeleteWithASecondTrainSelectedDeletesTheSelectedStop()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                DiagramPictureBoxInterface dgPct = main.Get<DiagramPictureBoxInterface>("dgPctIntfc");
                main.ClickDiagram(TestDiagram.X(6, 6), TestDiagram.Y(1));
                // 102を駅と駅の間で加える（102の駅は選ばない）
                dgPct.DDrawingInfo.IsControlKeyPushing = true;
                main.ClickDiagram(TestDiagram.X(6, 40), (TestDiagram.Y(1) + TestDiagram.Y(2)) / 2);
                dgPct.DDrawingInfo.IsControlKeyPushing = false;
                Assert.Equal(2, dgPct.DDrawingInfo.GetSelectedTrainCount());

                using (DialogWatcher.Answering(DialogResult.Yes))
                {
                    // The stop that gets deleted is 101's 中央, picked by the first click, and its
                    // grid cell becomes empty.
                    main.ClickMenu("contextMenuItem_StationDelete");
                }
                Assert.False(main.Train(true, 0).FindThisTimeTableItem("中央"));
                Assert.Equal("", main.GridView(true).GetCellValue(3, 2));
            }
        }

        [Fact]
        public void StationDrawingOfABranchStopShowsThatStation()
        {
            DiagramInfoInterface source = TestDiagram.CreateStationsOnly();
            // Adds a branch line, Harbor, that leaves from 港 with stations B1 and B2, and a train
            // 501 that runs 港, B1, B2 at 7:00, 7:10, 7:20.
            TestDiagram.AddLine(source, "Harbor", "港", "", "B1", "B2");
            TestDiagram.AddTrainThrough(source, true, "501", 0, new[] { "港", "B1", "B2" }, 7, 0, 7, 10, 7, 20);
            using (MainWindow main = new MainWindow(source))
            {
                DiagramPictureBoxInterface dgPct = main.Get<DiagramPictureBoxInterface>("dgPctIntfc");
                foreach (int nStation in new[] { 1, 2 })
                {
                    // The y of branch station 1 or 2 is taken from the picture box for line ID 1,
                    // and x is that station's time, 7:10 or 7:20.
                    float y = dgPct.GetStationLineY(dgPct.GetOffsetY(1), nStation, 0, 100, 100,
                        main.DgInfo.GetStationNamesForThisLineID(1), main.DgInfo.GetStationsDicForThisLineID(1));
                    main.ClickDiagram(TestDiagram.X(7, nStation * 10), (int)y);
                    main.ClickMenu("contextMenuItem_StationStationDrawing");
                    // Single also checks that exactly one station-drawing form is open. It is
                    // closed before the assertion, so a failure leaves no window open.
                    Form drawing = Application.OpenForms.OfType<FormStationDrawing>().Single();
                    drawing.Close();
                    Assert.EndsWith(" - B" + nStation, drawing.Text);
                }
            }
        }

        [Fact]
        public void ConfirmTimeEditsOnlyTimesAndClosingWithoutOKKeepsTheOldTimes()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                main.ClickDiagram(TestDiagram.X(6, 6), TestDiagram.Y(1));
                // Starts as true, so the assertion proves BeginEdit ran and refused to edit the
                // first column.
                bool bDistanceEdited = true;
                DateTime edited = DateTime.MinValue;
                using (DialogWatcher.Answering(dialog =>
                {
                    DataGridView view = DialogWatcher.Find<DataGridView>(dialog, "dataGridView1");
                    int nRow = Enumerable.Range(0, view.RowCount).First(i => (string)view[1, i].Value == "中央");
                    view.CurrentCell = view[0, nRow];
                    bDistanceEdited = view.BeginEdit(true);
                    view.CurrentCell = view[3, nRow];
                    view.BeginEdit(true);
                    // The grid edit updates the train at once: edited reads 6:30. Closing without
                    // OK must then bring back 6:06.
                    view.EditingControl.Text = "630";
                    view.EndEdit();
                    edited = main.Train(true, 0).GetTime(true, "中央");
                    dialog.Close();
                }))
                {
                    main.ClickMenu("contextMenuItem_TrainConfirmTime");
                }
                Assert.False(bDistanceEdited);
                Assert.Equal(TestDiagram.At(6, 30), edited);
                Assert.Equal(TestDiagram.At(6, 6), main.Train(true, 0).GetTime(true, "中央"));
            }
        }

        [Fact]
        public void ContextMenuConfirmsTimesSetsToOthersAndMergesTrains()
        {
            DiagramInfoInterface source = TestDiagram.CreateStationsOnly();
            TestDiagram.AddTrain(source, true, "201", 0, 6, 0, 6, 6);
            TestDiagram.AddTrain(source, true, "202", 0, -1, 0, 6, 10, 6, 15, 6, 20);
            // 202は港で204に折り返す
            TrainItem train204 = TestDiagram.AddTrain(source, false, "204", 0, 6, 30, 6, 37, 6, 44, 6, 51);
            Assert.True(source.CarMgmtLib.CarMgmtInfo.AddCarManagementInfo(new List<TrainItem> { source.GetTrainInfo().GetTrain(true, 1), train204 }, -1, -1, source.CarMgmtLib.TrnSplitMergeInfo));
            using (MainWindow main = new MainWindow(source))
            {
                DiagramPictureBoxInterface dgPct = main.Get<DiagramPictureBoxInterface>("dgPctIntfc");
                // Clicks midway between stations 0 and 1 at 6:03, on 201's line rather than a
                // station.
                main.ClickDiagram(TestDiagram.X(6, 3), (TestDiagram.Y(0) + TestDiagram.Y(1)) / 2);
                Assert.Equal("201", dgPct.DDrawingInfo.GetSelectedTrain(0).ID);

                // 時刻確認：201の時刻が一覧に出る
                int nRows = 0;
                using (DialogWatcher.Answering(dialog =>
                {
                    nRows = DialogWatcher.Find<DataGridView>(dialog, "dataGridView1").Rows.Count;
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("contextMenuItem_TrainConfirmTime");
                }
                Assert.True(nRows >= 2);

                // 他線へ直通
                using (DialogWatcher.Answering(dialog =>
                {
                    // Ticking BeginCheckBox and pressing OK sets ToOther_Begin on 201.
                    DialogWatcher.Find<CheckBox>(dialog, "BeginCheckBox").Checked = true;
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("contextMenuItem_TrainToOthers");
                }
                Assert.True(main.Train(true, 0).ToOther_Begin);

                // 202も選んで合成し、201を残す
                dgPct.DDrawingInfo.IsControlKeyPushing = true;
                main.ClickDiagram(TestDiagram.X(6, 17), (TestDiagram.Y(2) + TestDiagram.Y(3)) / 2);
                dgPct.DDrawingInfo.IsControlKeyPushing = false;
                Assert.Equal(2, dgPct.DDrawingInfo.GetSelectedTrainCount());
                using (DialogWatcher.Answering(dialog =>
                {
                    // The merge dialog has one combo box, which names the train to keep. The
                    // expected line keeps 201's times up to its 0606 arrival at 中央 and takes 202's
                    // from the 0610 departure on. 202's car-management entry must be gone.
                    DialogWatcher.AllControls(dialog).OfType<ComboBox>().Single().SelectedItem = "201";
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("contextMenuItem_TrainMerge");
                }
                Assert.Contains("D 201 type0 東町0600/0600 中央0606/0610 西浜0615/0615 港0620/0620", FileTests.Describe(main.DgInfo));
                Assert.Null(main.DgInfo.CarMgmtLib.CarMgmtInfo.FindCarManagementItem("202"));
            }
        }
    }
}
