/*
 * Drives the route and station dialogs and typing into the timetable grids, then checks the
 * diagram data, the grid cells and a reopen. Typing goes through the grid's own private text-input
 * object, called by reflection. StartTyping opens the editor on a cell, and TypeIntoCell then
 * commits it the way the Enter key does. A cell is addressed by train index and data row, which
 * become grid column index + 3 and grid row row + 1, so data row -1 is the train-number row. Each
 * dialog that a menu opens is handled by a callback given to DialogWatcher.Answering.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DiagramInfo;
using Xunit;

namespace Sujitaro.Tests
{
    /// <summary>
    /// 路線・駅の編集と、時刻表グリッドへの時刻の入力
    /// </summary>
    public class LineStationTimeTests
    {
        /// <summary>
        /// 編集 > 路線で本線の駅から分岐する路線を加え、編集 > 駅でその路線に駅を加える
        /// </summary>
        private static void AddBranch(MainWindow main, string sName, string sStartStation)
        {
            // The callback sees every dialog opened by the menu. The route dialog is told to add a
            // route from sStartStation and is then confirmed, and any other dialog that appears is
            // given sName.
            using (DialogWatcher.Answering(dialog =>
            {
                if (dialog is FormLines)
                {
                    DialogWatcher.Click(dialog, "AddButton");
                    DialogWatcher.Find<ComboBox>(dialog, "StartStationComboBox").SelectedItem = sStartStation;
                    DialogWatcher.Click(dialog, "OKButton");
                }
                else
                {
                    DialogWatcher.Find<TextBox>(dialog, "textBox1").Text = sName;
                    DialogWatcher.Click(dialog, "OKButton");
                }
            }))
            {
                main.ClickMenu("MainMenuItem_EditLine");
            }
            using (DialogWatcher.Answering(dialog =>
            {
                // The last route in the list is the one just added, and a station is added to it.
                // This dialog's button is named OkButton, not OKButton.
                DialogWatcher.Find<ComboBox>(dialog, "LineComboBox").SelectedIndex = main.DgInfo.GetLineCount() - 1;
                DialogWatcher.Click(dialog, "AddButton");
                DialogWatcher.Click(dialog, "OkButton");
            }))
            {
                main.ClickMenu("MainMenuItem_EditStation");
            }
        }

        private static List<string> GridColumn(MyDataGridView.MyDataGridView grid, int nCol)
        {
            // Reads one grid column from top to bottom. Column 1 holds the station names.
            return Enumerable.Range(0, grid.RowCount).Select(nRow => grid.GetCellValue(nCol, nRow)).ToList();
        }

        [Fact]
        public void BranchFromTheFirstAndTheLastStationGetsItsStationsInBothGridsAndSurvivesSaveAndOpen()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateStationsOnly()))
            {
                // The two branches start from the last main-route station and from the first one.
                AddBranch(main, "Harbor", "港");
                AddBranch(main, "Hill", "東町");

                Assert.Equal(new[] { "Harbor", "Hill" }, new[] { main.DgInfo.GetLineInfo(1).Name, main.DgInfo.GetLineInfo(2).Name });
                Assert.Equal("港", main.DgInfo.GetLineInfo(1).StartStnName);
                // The station dialog picks the new station names, so they are read back from the
                // first station of each branch.
                string[] newStations = { main.DgInfo.GetLineInfo(1).GetStationInfo().GetStationNames()[0], main.DgInfo.GetLineInfo(2).GetStationInfo().GetStationNames()[0] };
                // The 4 main-route stations plus one station on each branch make 6.
                Assert.Equal(6, main.DgInfo.GetAllStationNames().Count);
                Assert.True(main.DgInfo.Modified);
                foreach (bool bIsDown in new[] { true, false })
                {
                    Assert.Contains(newStations[0], GridColumn(main.GridView(bIsDown), 1));
                    Assert.Contains(newStations[1], GridColumn(main.GridView(bIsDown), 1));
                }

                // A second window saves main's diagram and opens it again.
                using (MainWindow opened = new MainWindow(main.DgInfo))
                {
                    Assert.Equal(main.DgInfo.GetAllStationNames(), opened.DgInfo.GetAllStationNames());
                    Assert.Contains(newStations[0], GridColumn(opened.GridView(false), 1));
                }
            }
        }

        [Fact]
        public void RenamedStationKeepsTheTimesOfTheTrains()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                using (DialogWatcher.Answering(dialog =>
                {
                    // Row 1 is the second station, 中央, and its name cell is changed to 中央町.
                    DataGridView view = DialogWatcher.Find<DataGridView>(dialog, "dataGridView1");
                    view.CurrentCell = view[1, 1];
                    view.CurrentCell.Value = "中央町";
                    DialogWatcher.Click(dialog, "OkButton");
                }))
                {
                    main.ClickMenu("MainMenuItem_EditStation");
                }

                Assert.Equal(new[] { "東町", "中央町", "西浜", "港" }, main.DgInfo.GetAllStationNames().ToArray());
                // The trains keep their times at the renamed station: 6:06 for the down train and
                // 6:44 for the up train.
                Assert.Equal(TestDiagram.At(6, 6), main.Train(true, 0).GetTime(true, "中央町"));
                Assert.Equal(TestDiagram.At(6, 44), main.Train(false, 0).GetTime(true, "中央町"));
            }
        }

        [Fact]
        public void StationDrawingShowsTheLinkedImageOrSaysThereIsNone()
        {
            string sImage = System.IO.Path.Combine(TestDiagram.CreateTempFolder(), "drawing.png");
            // The drawing is a real 40×20 bitmap, so it can be loaded as an image.
            using (Bitmap bitmap = new Bitmap(40, 20))
            {
                bitmap.Save(sImage);
            }
            string sNotImage = System.IO.Path.Combine(TestDiagram.CreateTempFolder(), "drawing.pdf");
            // The file has a PDF header and cannot be loaded as an image.
            System.IO.File.WriteAllText(sNotImage, "%PDF-1.4");
            DiagramInfoInterface dgInfo = TestDiagram.CreateStationsOnly();

            // There are three cases: an existing image, a path that does not exist, and a file
            // that is not an image.
            dgInfo.OnConfirmStationDrawing("中央", sImage);
            dgInfo.OnConfirmStationDrawing("港", "/no/such/drawing.jpg");
            dgInfo.OnConfirmStationDrawing("西浜", sNotImage);

            // Each call opens its own FormStationDrawing. The indexes below assume the forms are
            // listed in the order the calls were made.
            Form[] drawings = Application.OpenForms.OfType<FormStationDrawing>().ToArray();
            Assert.Equal(3, drawings.Length);
            Assert.NotNull(DialogWatcher.Find<PictureBox>(drawings[0], "pictureBox1").Image);
            // When there is no image, the window shows no picture and names the path in
            // MessageLabel.
            Assert.Null(DialogWatcher.Find<PictureBox>(drawings[1], "pictureBox1").Image);
            Assert.Contains("/no/such/drawing.jpg", DialogWatcher.Find<Label>(drawings[1], "MessageLabel").Text);
            Assert.Null(DialogWatcher.Find<PictureBox>(drawings[2], "pictureBox1").Image);
            Assert.Contains(sNotImage, DialogWatcher.Find<Label>(drawings[2], "MessageLabel").Text);
            foreach (Form drawing in drawings)
            {
                // The drawing windows are closed so they are not counted by other tests that look
                // at Application.OpenForms.
                drawing.Close();
            }
        }

        /// <summary>
        /// 時刻表グリッドのセルの編集を始めて文字を打つ（確定はしない）
        /// </summary>
        private static TextBox StartTyping(MyDataGridView.MyDataGridView grid, int nTrainID, int nDataRow, string sText)
        {
            // The text-input object and the text box are private fields of the grid area, so they
            // are reached by reflection.
            object gridArea = MainWindow.Field(grid, "m_GridAreaControl");
            object textInput = MainWindow.Field(gridArea, "m_TextInputLib");
            TextBox textBox = (TextBox)MainWindow.Field(gridArea, "m_LocalTextBox");
            grid.DeselectAllCells();
            // The cell is selected first, with the same column and row offsets as
            // MainWindow.Select.
            grid.SelectThisCell(nTrainID + 3, nDataRow + 1);
            // StartTextModification opens the editor on the cell, given an empty starting text and
            // a white background.
            textInput.GetType().GetMethod("StartTextModification").Invoke(textInput,
                new object[] { nTrainID + 3, nDataRow + 1, new Rectangle(0, 0, 60, 20), "", Color.White });
            // The text is only put into the box. Nothing reaches the cell or the train until it is
            // committed.
            textBox.Text = sText;
            return textBox;
        }

        /// <summary>
        /// 時刻表グリッドのセルに、グリッド自身の入力の流れ（テキストボックスからEnter）で文字を入れる
        /// </summary>
        private static void TypeIntoCell(MyDataGridView.MyDataGridView grid, int nTrainID, int nDataRow, string sText)
        {
            TextBox textBox = StartTyping(grid, nTrainID, nDataRow, sText);
            object textInput = MainWindow.Field(MainWindow.Field(grid, "m_GridAreaControl"), "m_TextInputLib");
            // OnEnterKeyDown is private and takes the text box, and calling it commits the text
            // the way the Enter key does.
            textInput.GetType().GetMethod("OnEnterKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(textInput, new object[] { textBox });
        }

        /// <summary>
        /// 時刻のない列車101だけのダイヤグラムを開いたメインウィンドウ
        /// </summary>
        private static MainWindow OpenWithOneTrain()
        {
            // Train 101 is added with no times, so every time comes from typing.
            DiagramInfoInterface source = TestDiagram.CreateStationsOnly();
            TestDiagram.AddTrain(source, true, "101", 0);
            return new MainWindow(source);
        }

        [Fact]
        public void TimeTypedIntoTheGridLandsInTheTrainAndTheGrid()
        {
            using (MainWindow main = OpenWithOneTrain())
            {
                // 列車番号の行に打った数字は時刻にならない
                TypeIntoCell(main.GridView(true), 0, -1, "101");
                Assert.False(main.DgInfo.Modified);

                TypeIntoCell(main.GridView(true), 0, 0, "605");
                // The value in parentheses is still taken as 6:12.
                TypeIntoCell(main.GridView(true), 0, 1, "(612)");

                Assert.Equal(TestDiagram.At(6, 5), main.Train(true, 0).GetTime(true, "東町"));
                Assert.Equal(TestDiagram.At(6, 12), main.Train(true, 0).GetTime(true, "中央"));
                Assert.Equal("605", main.GridView(true).GetCellValue(3, 1));
                Assert.True(main.DgInfo.Modified);

                // 確定せずにダイヤグラムのタブへ移ると、打った文字はグリッドにも残らない
                StartTyping(main.GridView(true), 0, 0, "630");
                Application.DoEvents();
                // Tab index 2 is the diagram tab. Moving there must drop the pending text, so the
                // cell still shows 605 and the time stays 6:05.
                main.Get<TabControl>("tabControl1").SelectedIndex = 2;
                Application.DoEvents();
                Assert.Equal("605", main.GridView(true).GetCellValue(3, 1));
                Assert.Equal(TestDiagram.At(6, 5), main.Train(true, 0).GetTime(true, "東町"));
            }
        }

        [Fact]
        public void TimeTypedIntoTheGapOfATrainToAnotherLineJoinsItsLine()
        {
            DiagramInfoInterface source = TestDiagram.CreateStationsOnly();
            // The -1 pair leaves 西浜, the third station, without a time. That is the gap the later
            // typing fills, and ToOther_Middle marks the train as going to another route there.
            TestDiagram.AddTrain(source, true, "201", 0, 6, 0, 6, 6, -1, 0, 6, 20).ToOther_Middle = true;
            using (MainWindow main = new MainWindow(source))
            {
                Assert.True(main.Train(true, 0).IsMiddleStartStation("中央"));

                // Data row 2 is the 西浜 row.
                TypeIntoCell(main.GridView(true), 0, 2, "612");

                // Once the gap has a time, the train is no longer split at 中央 or at 港.
                Assert.False(main.Train(true, 0).IsMiddleStartStation("中央"));
                Assert.False(main.Train(true, 0).IsMiddleEndStation("港"));
            }
        }

        [Fact]
        public void TextThatIsNotATimeDeletesTheTimeAndATimeOutOfRangeIsRefused()
        {
            using (MainWindow main = OpenWithOneTrain())
            {
                TypeIntoCell(main.GridView(true), 0, 0, "605");
                TypeIntoCell(main.GridView(true), 0, 1, "612");
                TrainItem train = main.Train(true, 0);

                // Text that is not a time removes the station's timetable item completely.
                TypeIntoCell(main.GridView(true), 0, 0, "abc");
                Assert.False(train.FindThisTimeTableItem("東町"));

                using (DialogWatcher watcher = new DialogWatcher())
                {
                    // "2575" would be 25:75, which is out of range, so one message box appears and
                    // the old 6:12 is kept.
                    TypeIntoCell(main.GridView(true), 0, 1, "2575");
                    // Pending window messages are run before the dialog count is checked.
                    Application.DoEvents();
                    Assert.Single(watcher.Texts);
                }
                Assert.Equal(TestDiagram.At(6, 12), train.GetTime(true, "中央"));
            }
        }

        [Fact]
        public void AutomaticComplementTakesTheHourFromTheTimeAbove()
        {
            using (MainWindow main = OpenWithOneTrain())
            {
                // This menu turns on automatic complement, so a short entry takes its hour from
                // the time above.
                main.ClickMenu("MainMenuItem_EditTimeAutomaticComplement");

                TypeIntoCell(main.GridView(true), 0, 0, "655");
                // "58" takes hour 6 from 6:55, which gives 6:58.
                TypeIntoCell(main.GridView(true), 0, 1, "58");
                // 3 minutes is less than the 58 above, so the hour moves on by one and gives 7:03.
                TypeIntoCell(main.GridView(true), 0, 2, "3");

                Assert.Equal(TestDiagram.At(6, 58), main.Train(true, 0).GetTime(true, "中央"));
                Assert.Equal(TestDiagram.At(7, 3), main.Train(true, 0).GetTime(false, "西浜"));

                // 23時台のあとの分だけの入力は0時台
                TypeIntoCell(main.GridView(true), 0, 2, "2355");
                TypeIntoCell(main.GridView(true), 0, 4, "5");
                Assert.Equal(TestDiagram.At(0, 5), main.Train(true, 0).GetTime(true, "港"));
            }
        }

        [Fact]
        public void TimesShownWithSecondsAreTakenAsTheyAreShown()
        {
            DiagramInfoInterface source = TestDiagram.CreateStationsOnly();
            // With seconds shown, a cell shows hour and minute, then a dash and the seconds, for
            // example 630-00.
            source.TSetting.SecondDisplayType = true;
            TestDiagram.AddTrain(source, true, "101", 0, 6, 30);
            using (MainWindow main = new MainWindow(source))
            {
                main.ClickMenu("MainMenuItem_EditTimeAutomaticComplement");

                // セルの表示（630-00）のまま確定しても時刻は変わらない
                Assert.Equal("630-00", main.GridView(true).GetCellValue(3, 1));
                // Committing the text exactly as shown must not change the time.
                TypeIntoCell(main.GridView(true), 0, 0, "630-00");
                Assert.Equal(TestDiagram.At(6, 30), main.Train(true, 0).GetTime(true, "東町"));

                // 上の時刻（630-00）から時を補う
                TypeIntoCell(main.GridView(true), 0, 1, "45");
                Assert.Equal(TestDiagram.At(6, 45), main.Train(true, 0).GetTime(true, "中央"));
            }
        }
    }
}
