/*
 * Checks the Edit > Train menu: adding, changing and deleting trains, merging two trains into one,
 * through running to another line, sorting, renumbering, pattern copies, CSV import and the train
 * count. Each test builds a diagram with TestDiagram, opens it in MainWindow, selects cells as
 * (train index, time row), answers the dialog that a menu item opens with DialogWatcher, and
 * checks the trains in main.DgInfo, the grid or a text description from FileTests.Describe. Car
 * management links made before the window opens show that removing a train also removes its link.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DiagramInfo;
using Xunit;

namespace Sujitaro.Tests
{
    /// <summary>
    /// 編集 > 列車：追加・変更・削除、合成、他線直通、並べ替え、一括編集、本数カウント
    /// </summary>
    public class TrainEditTests
    {
        [Fact]
        public void TrainsAreAddedModifiedAndDeleted()
        {
            DiagramInfoInterface source = TestDiagram.CreateSmall();
            // 103は港で104に折り返す
            Assert.True(source.CarMgmtLib.CarMgmtInfo.AddCarManagementInfo(new List<TrainItem> { source.GetTrainInfo().GetTrain(true, 1), source.GetTrainInfo().GetTrain(false, 1) }, -1, -1, source.CarMgmtLib.TrnSplitMergeInfo));
            using (MainWindow main = new MainWindow(source))
            {
                main.Select(true, (0, 0));
                main.ClickMenu("MainMenuItem_EditTrainAdd");
                Assert.Equal(3, main.DgInfo.GetTrainInfo().GetTrainCount(true));
                // The new empty train sits right after the selected 101 at index 1, and having no
                // times it has no start station.
                Assert.Equal("", main.Train(true, 1).GetStartStopStationsInfo().StartStnName);

                main.Select(true, (0, 0));
                using (DialogWatcher.Answering(dialog =>
                {
                    DialogWatcher.Find<TextBox>(dialog, "IDTextBox").Text = "201";
                    DialogWatcher.Find<ComboBox>(dialog, "TrainTypeComboBox").SelectedIndex = 2;
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("MainMenuItem_EditTrainModify");
                }
                Assert.Equal("201", main.Train(true, 0).ID);
                Assert.Equal(2, main.Train(true, 0).Type);
                Assert.Equal("201", main.GridView(true).GetCellValue(3, 0));

                // 103 is now index 2, since the added train took index 1.
                main.Select(true, (0, 0), (2, 0));
                using (DialogWatcher.Answering(DialogResult.Yes))
                {
                    main.ClickMenu("MainMenuItem_EditTrainDeleteSelectedItem");
                }
                // Only the added empty train remains, listed by its generated ID "Train[1]".
                Assert.Equal(new[] { "Train[1]" }, main.DgInfo.GetTrainInfo().GetTrains(true).Select(t => t.ID).ToArray());
                Assert.Null(main.DgInfo.CarMgmtLib.CarMgmtInfo.FindCarManagementItem("103"));

                // Tab 1 is the up time table, so the delete-all command applies to up trains.
                main.Get<TabControl>("tabControl1").SelectedIndex = 1;
                using (DialogWatcher.Answering(DialogResult.Yes))
                {
                    main.ClickMenu("MainMenuItem_EditTrainDeleteAllUpTrains");
                }
                Assert.Equal(0, main.DgInfo.GetTrainInfo().GetTrainCount(false));
                Assert.Equal(1, main.DgInfo.GetTrainInfo().GetTrainCount(true));

                // 最後の1本も列ごと消える
                main.Get<TabControl>("tabControl1").SelectedIndex = 0;
                using (DialogWatcher.Answering(DialogResult.Yes))
                {
                    main.ClickMenu("MainMenuItem_EditTrainDeleteAllDownTrains");
                }
                Assert.Equal(0, main.DgInfo.GetTrainInfo().GetTrainCount(true));
                // With no trains only the three header columns are left.
                Assert.Equal(3, main.GridView(true).ColCount);
            }
        }

        [Fact]
        public void TrainAddedAfterTheLastTrainGetsAnEmptyColumn()
        {
            DiagramInfoInterface other = TestDiagram.CreateStationsOnly();
            TestDiagram.AddTrain(other, true, "301", 0, 9, 0, 9, 6);
            string sOther = Path.Combine(TestDiagram.CreateTempFolder(), "other.xml");
            // The second diagram holds one down train 301, so after opening it a train added after
            // that train is the last one.
            other.OnSave(sOther);
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                main.Open(sOther);
                main.Select(true, (0, 0));
                main.ClickMenu("MainMenuItem_EditTrainAdd");

                Assert.Equal(2, main.DgInfo.GetTrainInfo().GetTrainCount(true));
                // Column 4 is the new second train, whose station cells are empty.
                Assert.Equal("", main.GridView(true).GetCellValue(4, 1));
                Assert.Equal("", main.GridView(true).GetCellValue(4, 2));
            }
        }

        [Fact]
        public void MergeKeepsTheChosenTrainWithBothTimetables()
        {
            DiagramInfoInterface source = TestDiagram.CreateStationsOnly();
            TestDiagram.AddTrain(source, true, "201", 0, 6, 0, 6, 6);
            // 202 skips 東町, so selecting 201 at 東町 and 202 at 中央 gives two trains that meet at 中央.
            TestDiagram.AddTrain(source, true, "202", 0, -1, 0, 6, 10, 6, 15, 6, 20);
            // 202は港で204に折り返す
            TrainItem train204 = TestDiagram.AddTrain(source, false, "204", 0, 6, 30, 6, 37, 6, 44, 6, 51);
            Assert.True(source.CarMgmtLib.CarMgmtInfo.AddCarManagementInfo(new List<TrainItem> { source.GetTrainInfo().GetTrain(true, 1), train204 }, -1, -1, source.CarMgmtLib.TrnSplitMergeInfo));
            using (MainWindow main = new MainWindow(source))
            {
                main.Select(true, (0, 0), (1, 1));
                using (DialogWatcher.Answering(dialog =>
                {
                    // The dialog has one combo box, the train to keep; index 0 is 201.
                    DialogWatcher.AllControls(dialog).OfType<ComboBox>().Single().SelectedIndex = 0;
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("MainMenuItem_EditTrainMerge");
                }

                Assert.Equal(1, main.DgInfo.GetTrainInfo().GetTrainCount(true));
                // At 中央 the merged train keeps 201's 6:06 arrival and 202's 6:10 departure, and
                // takes 202's later stations.
                Assert.Contains("D 201 type0 東町0600/0600 中央0606/0610 西浜0615/0615 港0620/0620", FileTests.Describe(main.DgInfo));
                // 202's link to 204 is removed with 202.
                Assert.Null(main.DgInfo.CarMgmtLib.CarMgmtInfo.FindCarManagementItem("202"));
            }
        }

        [Fact]
        public void MergeKeepsATrainThatRunsOntoABranch()
        {
            DiagramInfoInterface source = TestDiagram.CreateStationsOnly();
            // Hill branches off 中央, so 201 turns onto B1 after 中央 while 202 runs on the main line
            // from 西浜.
            TestDiagram.AddLine(source, "Hill", "中央", "", "B1");
            TestDiagram.AddTrainThrough(source, true, "201", 0, new[] { "東町", "中央", "B1" }, 6, 0, 6, 6, 6, 12);
            TestDiagram.AddTrain(source, true, "202", 0, -1, 0, -1, 0, 6, 15, 6, 20);
            using (MainWindow main = new MainWindow(source))
            {
                main.Select(true, (0, 0), (1, 2));
                using (DialogWatcher.Answering(dialog =>
                {
                    DialogWatcher.AllControls(dialog).OfType<ComboBox>().Single().SelectedIndex = 0;
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("MainMenuItem_EditTrainMerge");
                }

                Assert.Equal(new[] { "201" }, main.DgInfo.GetTrainInfo().GetTrains(true).Select(t => t.ID).ToArray());
                // The kept train gains 202's 西浜 time of 6:15 beside its branch times.
                Assert.Equal(TestDiagram.At(6, 15), main.Train(true, 0).GetTime(true, "西浜"));
            }
        }

        [Fact]
        public void ToOtherLineAndSortChangeTheSelectedTrains()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                main.Select(true, (1, 0));
                using (DialogWatcher.Answering(dialog =>
                {
                    DialogWatcher.Find<CheckBox>(dialog, "EndCheckBox").Checked = true;
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("MainMenuItem_EditTrainToOther");
                }
                Assert.True(main.Train(true, 1).ToOther_End);

                main.Select(true, (1, 0));
                // Moving 103 one place forward puts it before 101, in both the train list and the
                // grid's first train column.
                main.ClickMenu("MainMenuItem_EditTrainSortForward");
                Assert.Equal(new[] { "103", "101" }, main.DgInfo.GetTrainInfo().GetTrains(true).Select(t => t.ID).ToArray());
                Assert.Equal("103", main.GridView(true).GetCellValue(3, 0));

                // 各駅で一括：東町の時刻順
                using (DialogWatcher.Answering(dialog => DialogWatcher.Click(dialog, "OKButton")))
                {
                    // Pressing OK without changes sorts by the 東町 times, 101 at 6:00 before 103 at
                    // 7:00.
                    main.ClickMenu("MainMenuItem_EditTrainSortModifyAllOnEachStation");
                }
                Assert.Equal(new[] { "101", "103" }, main.DgInfo.GetTrainInfo().GetTrains(true).Select(t => t.ID).ToArray());

                // 各列車で一括：101の列を選んで[移動]、最後の103の列をクリックすると後ろへ
                using (DialogWatcher.Answering(dialog =>
                {
                    DataGridView grid = DialogWatcher.Find<DataGridView>(dialog, "dataGridView1");
                    grid.ClearSelection();
                    grid.Rows[0].Cells[1].Selected = true;
                    DialogWatcher.Click(dialog, "MoveButton");
                    grid.CurrentCell = grid.Rows[0].Cells[2];
                    // Setting CurrentCell does not raise CellClick, so the protected OnCellClick
                    // is invoked by reflection to make the dialog see a click on 103's column.
                    typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(2, 0) });
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("MainMenuItem_EditTrainSortModifyAllOnEachTrain");
                }
                Assert.Equal(new[] { "103", "101" }, main.DgInfo.GetTrainInfo().GetTrains(true).Select(t => t.ID).ToArray());
            }
        }

        [Fact]
        public void TrainNumbersAreGivenToTheSelectedTrains()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                main.Select(true, (0, 0), (1, 0));
                using (DialogWatcher.Answering(dialog =>
                {
                    DialogWatcher.Find<TextBox>(dialog, "NumberTextBox").Text = "501";
                    DialogWatcher.Find<TextBox>(dialog, "AlphabetTextBox").Text = "M";
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("MainMenuItem_EditTrainModifyAllTrainNumber");
                }

                // Given 501 and M, 101 becomes 501M and the second selected train 503M.
                Assert.Equal(new[] { "501M", "503M" }, main.DgInfo.GetTrainInfo().GetTrains(true).Select(t => t.ID).ToArray());
            }
        }

        [Fact]
        public void PatternDiagramRepeatsTheSelectedTrainsAtThePatternSpan()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                // 取消なら何も変えない
                main.Select(true, (0, 0));
                using (DialogWatcher.Answering(dialog => DialogWatcher.Click(dialog, "CancelButton")))
                {
                    main.ClickMenu("MainMenuItem_EditTrainModifyAllPatternDiagram");
                }
                Assert.False(main.DgInfo.Modified);

                main.Select(true, (0, 0));
                using (DialogWatcher.Answering(dialog =>
                {
                    DialogWatcher.Find<NumericUpDown>(dialog, "RepetitionNumericUpDown").Value = 2;
                    // Two copies 90 min 30 s apart: 6:00 → 7:30:30 and 9:01:00, and 港 6:18 → 9:19.
                    DialogWatcher.Find<NumericUpDown>(dialog, "MinuteNumericUpDown").Value = 90;
                    DialogWatcher.Find<NumericUpDown>(dialog, "SecondNumericUpDown").Value = 30;
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("MainMenuItem_EditTrainModifyAllPatternDiagram");
                }

                Assert.Equal(4, main.DgInfo.GetTrainInfo().GetTrainCount(true));
                // The copies follow 101 and 103, at indexes 2 and 3.
                TrainItem[] added = main.DgInfo.GetTrainInfo().GetTrains(true).Skip(2).ToArray();
                Assert.Equal(TestDiagram.At(7, 30, 30), added[0].GetTime(true, "東町"));
                Assert.Equal(TestDiagram.At(9, 1), added[1].GetTime(true, "東町"));
                Assert.Equal(TestDiagram.At(9, 19), added[1].GetTime(false, "港"));
            }
        }

        /// <summary>
        /// 編集 > 列車 > 一括編集 > CSVインポートでファイルを選び、読み込み結果の文字を返す（bOKならOKを押し、確認には[はい]）
        /// </summary>
        private static string ImportCSV(MainWindow main, string sCSV, bool bOK)
        {
            // The CSV goes into its own temporary folder and is written in Shift-JIS.
            string sFile = Path.Combine(TestDiagram.CreateTempFolder(), "trains.csv");
            File.WriteAllText(sFile, sCSV, Encoding.GetEncoding("shift-jis"));
            string sResult = null;
            main.Open(sFile, "MainMenuItem_EditTrainModifyAllCSVImport", dialog =>
            {
                // Result text is read before the dialog closes; any other dialog met during the
                // import is a confirmation and gets Yes.
                if (dialog is FormCSVTrainImport)
                {
                    sResult = DialogWatcher.Find<TextBox>(dialog, "ResultTextBox").Text;
                    DialogWatcher.Click(dialog, bOK ? "OKButton" : "CancelButton");
                }
                else
                {
                    dialog.DialogResult = DialogResult.Yes;
                }
            });
            return sResult;
        }

        [Fact]
        public void CSVImportAddsTheTrainsOfTheFileInPlaceOfThoseOfTheSameNumber()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                // The up tab is selected because the import file holds up trains, listed from 港.
                main.Get<TabControl>("tabControl1").SelectedIndex = 1;

                string sResult = ImportCSV(main,
                    "列車番号,102,304,101\r\n列車種別,Exp.,,\r\n港,8:00,0900,001530\r\n西浜,0806,レ,\r\n西浜,0807-30,,\r\n中央,,0912,\r\n東町,0818,0920,020-30\r\n", true);

                // 102 is already in the diagram, and the report says so.
                Assert.Contains("Existing train ID", sResult);
                // 102 keeps its place and its new times; 304 and 101 are added after 104.
                Assert.Equal(new[] { "102", "104", "304", "101" }, main.DgInfo.GetTrainInfo().GetTrains(false).Select(t => t.ID).ToArray());
                // 下りの101は上りの101に置き換わり、下りの時刻表からも消える
                Assert.Equal(new[] { "103" }, main.DgInfo.GetTrainInfo().GetTrains(true).Select(t => t.ID).ToArray());
                Assert.Equal(4, main.GridView(true).ColCount);
                Assert.Equal("103", main.GridView(true).GetCellValue(3, 0));
                // 0時台の秒つきの時刻
                Assert.Equal(TestDiagram.At(0, 15, 30), main.Train(false, 3).GetTime(true, "港"));
                Assert.Equal(TestDiagram.At(0, 20, 30), main.Train(false, 3).GetTime(true, "東町"));
                string sDescription = FileTests.Describe(main.DgInfo);
                // The described type is type1, and 西浜 shows arrival 0806 and departure 0807 from
                // its two rows.
                Assert.Contains("U 102 type1 東町0818/0818 西浜0806/0807 港0800/0800", sDescription);
                // "レ" makes 304 pass 西浜, described with zero times.
                Assert.Contains("U 304 type0 東町0920/0920 中央0912/0912 西浜0000/0000 港0900/0900", sDescription);
                Assert.True(main.Train(false, 2).IsPassage("西浜"));
                Assert.Equal("800", main.GridView(false).GetCellValue(3, 1));
                Assert.True(main.DgInfo.Modified);
            }
        }

        [Fact]
        public void CSVRowsThatDoNotParseAreReportedAndLeftOut()
        {
            DiagramInfoInterface source = TestDiagram.CreateStationsOnly();
            TestDiagram.AddTrain(source, true, "401", 0);
            using (MainWindow main = new MainWindow(source))
            {
                // Two columns with the same number are reported; Cancel leaves the diagram as it
                // was.
                string sDuplicated = ImportCSV(main, "列車番号,402,402\r\n列車種別,,\r\n東町,600,700\r\n", false);
                Assert.Contains("402 is duplicated in CSV file", sDuplicated);

                string sResult = ImportCSV(main,
                    "列車番号,403,404\r\n列車種別,Rapid,\r\n東町,6:00,7:00-30\r\n北町,610,710\r\n中央,2561,abc\r\n", true);

                Assert.Contains("Train type description is wrong", sResult);
                Assert.Contains("北町 is not station name", sResult);
                Assert.Contains("2561 is not time", sResult);
                Assert.Contains("abc is not time", sResult);
                Assert.Contains("7:00-30 includes both : and -", sResult);
                Assert.Contains("404 : No time info found", sResult);
                // 401 was added with no times; 403 follows it.
                Assert.Equal(new[] { "401", "403" }, main.DgInfo.GetTrainInfo().GetTrains(true).Select(t => t.ID).ToArray());
                Assert.Equal(1, main.Train(true, 1).GetTimetableCount());
            }
        }

        [Fact]
        public void TrainCountListsTheTrainsAtTheStation()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                int nRows = -1;
                using (DialogWatcher.Answering(dialog =>
                {
                    // Index 0 picks the main line and 東町, where all four CreateSmall trains have
                    // times.
                    DialogWatcher.Find<ComboBox>(dialog, "LineNameComboBox").SelectedIndex = 0;
                    DialogWatcher.Find<ComboBox>(dialog, "StationNameComboBox").SelectedIndex = 0;
                    DialogWatcher.Click(dialog, "ExecuteButton");
                    // The row count is read before CloseButton while the dialog is still open.
                    nRows = DialogWatcher.Find<DataGridView>(dialog, "dataGridView1").Rows.Count;
                    DialogWatcher.Click(dialog, "CloseButton");
                }))
                {
                    main.ClickMenu("MainMenuItem_EditTrainCount");
                }
                Assert.Equal(4, nRows);
            }
        }
    }
}
