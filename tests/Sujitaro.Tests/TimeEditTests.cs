/*
 * Checks the Edit > Time menu on the time table: stop and pass changes, clearing a passage time,
 * copy, paste and delete, and shifting times over midnight. Each test selects cells with
 * main.Select, where a pair is (train index, time row) as the asserts show, e.g. (0, 1) is 101 at
 * 中央 and (x, 4) is the 港 row. Dialogs are answered with DialogWatcher, and DgInfo.Modified shows
 * whether a step changed anything.
 */
using System;
using System.Windows.Forms;
using DiagramInfo;
using Xunit;

namespace Sujitaro.Tests
{
    /// <summary>
    /// 編集 > 時刻：停車/通過、通過時刻の初期化、コピー・貼り付け・削除、一括編集
    /// </summary>
    public class TimeEditTests
    {
        [Fact]
        public void StopTypeIsChangedForTheSelectedTimes()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                main.Select(true, (0, 1));
                main.ClickMenu("MainMenuItem_EditTimeStopPassPassage");
                Assert.True(main.Train(true, 0).IsPassage("中央"));
                // " レ" is the cell text for a passage, in the grid row below the ID row.
                Assert.Equal(" レ", main.GridView(true).GetCellValue(3, 2));

                // The selection still holds 101 at 中央, so its passage time is cleared; an empty
                // time reads back as DateTime(0).
                main.ClickMenu("MainMenuItem_EditTimeStopPassClearPassageTime");
                Assert.Equal(new DateTime(0), main.Train(true, 0).GetTime(true, "中央"));

                main.Select(true, (0, 2));
                main.ClickMenu("MainMenuItem_EditTimeStopPassOperationalStop");
                Assert.True(main.Train(true, 0).IsOperationalStop("西浜"));
                // The same 西浜 cell goes from operational stop back to a normal stop.
                main.ClickMenu("MainMenuItem_EditTimeStopPassNormalStop");
                Assert.True(main.Train(true, 0).IsNormalStop("西浜"));
                Assert.True(main.DgInfo.Modified);
            }
        }

        [Fact]
        public void TimesAreCopiedPastedAndDeleted()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                main.Select(true, (0, 0), (0, 1));
                main.ClickMenu("MainMenuItem_EditTimeCopy");
                // Pasting 101's 東町 and 中央 times onto 103's cells gives 103 6:00 and 6:06.
                main.Select(true, (1, 0), (1, 1));
                main.ClickMenu("MainMenuItem_EditTimePaste");
                Assert.Equal(TestDiagram.At(6, 0), main.Train(true, 1).GetTime(true, "東町"));
                Assert.Equal(TestDiagram.At(6, 6), main.Train(true, 1).GetTime(true, "中央"));

                main.Select(true, (1, 4));
                // Clearing the flag lets the next assert show that answering No to the
                // confirmation changes nothing.
                main.DgInfo.Modified = false;
                using (DialogWatcher.Answering(DialogResult.No))
                {
                    main.ClickMenu("MainMenuItem_EditTimeDelete");
                }
                Assert.False(main.DgInfo.Modified);
                using (DialogWatcher.Answering(DialogResult.Yes))
                {
                    main.ClickMenu("MainMenuItem_EditTimeDelete");
                }
                // After Yes, 103 has no timetable entry for 港.
                Assert.False(main.Train(true, 1).FindThisTimeTableItem("港"));
                Assert.True(main.DgInfo.Modified);
            }
        }

        [Fact]
        public void ModifyAllShiftsTheSelectedTimesAcrossMidnight()
        {
            DiagramInfoInterface source = TestDiagram.CreateStationsOnly();
            // 901 leaves 東町 at 23:50 and reaches 港 at 0:08 after midnight.
            TestDiagram.AddTrain(source, true, "901", 0, 23, 50, 23, 56, 0, 2, 0, 8);
            using (MainWindow main = new MainWindow(source))
            {
                // 取消なら何も変えない
                main.Select(true, (0, 0), (0, 1));
                using (DialogWatcher.Answering(dialog => DialogWatcher.Click(dialog, "CancelButton")))
                {
                    main.ClickMenu("MainMenuItem_EditTimeModifyAll");
                }
                Assert.False(main.DgInfo.Modified);

                // 繰り下げ 15分：23:50→0:05
                main.Select(true, (0, 0), (0, 1));
                using (DialogWatcher.Answering(dialog =>
                {
                    DialogWatcher.Find<NumericUpDown>(dialog, "MinuteNumericUpDown").Value = 15;
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("MainMenuItem_EditTimeModifyAll");
                }
                // 23:50 + 15 min wraps to 0:05 and 23:56 becomes 0:11, still on the date At uses.
                Assert.Equal(TestDiagram.At(0, 5), main.Train(true, 0).GetTime(true, "東町"));
                Assert.Equal(TestDiagram.At(0, 11), main.Train(true, 0).GetTime(true, "中央"));
                Assert.True(main.DgInfo.Modified);

                // 繰り上げ 1時間30秒：港0:08→23:07:30
                main.Select(true, (0, 4));
                using (DialogWatcher.Answering(dialog =>
                {
                    // The Up choice moves the time earlier: 港 0:08 − 1 h 0 min 30 s = 23:07:30.
                    DialogWatcher.Find<RadioButton>(dialog, "UpRadioButton").Checked = true;
                    DialogWatcher.Find<NumericUpDown>(dialog, "HourNumericUpDown").Value = 1;
                    DialogWatcher.Find<NumericUpDown>(dialog, "SecondNumericUpDown").Value = 30;
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("MainMenuItem_EditTimeModifyAll");
                }
                // The last station's time is its arrival, read with false.
                Assert.Equal(TestDiagram.At(23, 7, 30), main.Train(true, 0).GetTime(false, "港"));
            }
        }
    }
}
