/*
 * Drives the setting dialogs, the train operation view, the location calculation and the About
 * box, mostly through MainWindow menu clicks. Each modal dialog is answered by a
 * DialogWatcher.Answering handler that fills controls and clicks buttons, and its using block
 * wraps the menu click that opens the dialog. Results are read afterwards from main.DgInfo, from
 * the grids or from values the handler captured. The first test also saves and reopens the diagram
 * to show the settings reach the file, and TrainLocationFollowsTheTimetable uses
 * TrainLocationCalculation on its own, without a window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DiagramInfo;
using Xunit;

namespace Sujitaro.Tests
{
    /// <summary>
    /// 設定（時刻表・列車種別・ダイヤグラム・自動列車）、運行状況表示、バージョン情報
    /// </summary>
    public class SettingTests
    {
        /// <summary>
        /// Changes the time table, train type, diagram and automatic train settings in turn on one
        /// window, checks each change right away, then checks that the file keeps them.
        /// </summary>
        [Fact]
        public void SettingsChangeTheViewsAndSurviveSaveAndOpen()
        {
            // 列車種別が二つのダイヤグラム
            DiagramInfoInterface source = TestDiagram.CreateSmall();
            // Keeping only the first two train types makes the train type dialog show two tabs,
            // which is asserted below; the CreateSmall trains use only types 0 and 1, so no train
            // loses its type.
            source.dgSetting.UpdateTrainTypeSetting(source.dgSetting.GetTrainTypeSettings().Take(2).ToList());
            using (MainWindow main = new MainWindow(source))
            {
                // 時刻表：秒を表示する
                using (DialogWatcher.Answering(dialog =>
                {
                    // Choosing the seconds display makes times show with seconds, so 101's 6:00
                    // departure at 東町 reads "600-00" below.
                    DialogWatcher.Find<RadioButton>(dialog, "SecondRadioButton").Checked = true;
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("MainMenuItem_SettingTimeTable");
                }
                // Column 3 is the first train in these grids and row 1 its first station (row 0
                // holds the ID), so this cell is 101 at 東町.
                Assert.Equal("600-00", main.GridView(true).GetCellValue(3, 1));

                // 列車種別：種別ごとのタブで、普通の通過/停車表示を丸印にする
                int nPages = 0;
                // One handler answers two dialogs: the train type dialog itself, and the dialog
                // its StopPassButton opens, which the else branch answers by picking the circle
                // style.
                using (DialogWatcher.Answering(dialog =>
                {
                    if (dialog is FormTrainSetting)
                    {
                        // The tab count is read inside the handler because the dialog is gone once
                        // the menu click returns.
                        nPages = DialogWatcher.Find<TabControl>(dialog, "tabControl1").TabPages.Count;
                        DialogWatcher.Click(dialog, "StopPassButton");
                        DialogWatcher.Click(dialog, "OKButton");
                    }
                    else
                    {
                        DialogWatcher.Find<RadioButton>(dialog, "CircleRadioButton").Checked = true;
                        DialogWatcher.Click(dialog, "OKButton");
                    }
                }))
                {
                    main.ClickMenu("MainMenuItem_SettingTrainType");
                }
                // Type 0 is the first type, whose tab is the one open when StopPassButton is
                // clicked.
                Assert.Equal(DiagramEnums.StopPassType.CircleStopPass, main.DgInfo.dgSetting.GetTrainStopPassType(0));
                Assert.Equal(2, nPages);
                // The edit touches only the stop/pass style, so the list of types must still match
                // the source's.
                Assert.Equal(source.dgSetting.GetTrainTypes(), main.DgInfo.dgSetting.GetTrainTypes());

                // ダイヤグラム：目盛を10分、6時から
                using (DialogWatcher.Answering(dialog =>
                {
                    // Index 2 of the scale list is the one the assert below reads back as 10
                    // minutes.
                    DialogWatcher.Find<ComboBox>(dialog, "ScaleComboBox").SelectedIndex = 2;
                    DialogWatcher.Find<NumericUpDown>(dialog, "StartHourNumericUpDown").Value = 6;
                    DialogWatcher.Click(dialog, "OkButton");
                }))
                {
                    main.ClickMenu("MainMenuItem_SettingDiagram");
                }
                Assert.Equal(10, main.DgInfo.dgSetting.Scale);
                Assert.Equal(6, main.DgInfo.dgSetting.StartHour);

                // もう一度開いてそのままOKでも変わらない
                using (DialogWatcher.Answering(dialog => DialogWatcher.Click(dialog, "OkButton")))
                {
                    // Reopening and pressing OK unchanged checks that the dialog loads the stored
                    // start hour rather than a default.
                    main.ClickMenu("MainMenuItem_SettingDiagram");
                }
                Assert.Equal(6, main.DgInfo.dgSetting.StartHour);

                // 自動列車：路線と列車の設定はOKで閉じる
                List<string> titles = new List<string>();
                // The same handler closes both automatic train dialogs and records their names in
                // the order they open.
                using (DialogWatcher.Answering(dialog => { titles.Add(dialog.Name); DialogWatcher.Click(dialog, "OKButton"); }))
                {
                    main.ClickMenu("MainMenuItem_AutoTrainLine");
                    main.ClickMenu("MainMenuItem_AutoTrainTrain");
                }
                Assert.Equal(new[] { "FormAutomaticTrainLineSetting", "FormAutomaticTrainTrainSetting" }, titles.ToArray());

                // The saved file is read back into a new DiagramInfoInterface, so these asserts
                // cover writing and reading, not just the in-memory settings.
                DiagramInfoInterface opened = TestDiagram.SaveAndOpen(main.DgInfo);
                Assert.True(opened.TSetting.SecondDisplayType);
                Assert.Equal(DiagramEnums.StopPassType.CircleStopPass, opened.dgSetting.GetTrainStopPassType(0));
                Assert.Equal(10, opened.dgSetting.Scale);
                Assert.Equal(6, opened.dgSetting.StartHour);
            }
        }

        /// <summary>
        /// Sets times on the automatic train grid, marks 中央 as passed between 東町 and 西浜, then types
        /// 9 minutes for the joined section; the stored items must hold one 東町→西浜 entry of 9
        /// minutes and none starting at 中央.
        /// </summary>
        [Fact]
        public void AutomaticTrainRunningTimeAfterAPassageIsTheWholeSection()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                // 中央・西浜までの時間を入れ、東町から西浜まで中央を通過にして、西浜までの時間を9分にする
                using (DialogWatcher.Answering(dialog =>
                {
                    DataGridView view = DialogWatcher.Find<DataGridView>(dialog, "dataGridView1");
                    // Each edit goes through the grid's editing control with BeginEdit and
                    // EndEdit, as a user's typing would, so the dialog's end-of-edit handling
                    // runs.
                    Action<int, string> type = (nRow, sText) =>
                    {
                        view.CurrentCell = view[1, nRow];
                        view.BeginEdit(true);
                        view.EditingControl.Text = sText;
                        view.EndEdit();
                    };
                    type(1, "3-00");
                    type(2, "4-00");
                    // Clearing first leaves only rows 0 and 2 selected, the two ends of the
                    // section for PassageButton.
                    view.ClearSelection();
                    view[1, 0].Selected = true;
                    view[1, 2].Selected = true;
                    DialogWatcher.Click(dialog, "PassageButton");
                    // After the passage the section spans the whole run to 西浜, and this typed time
                    // becomes its time.
                    type(2, "9-00");
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("MainMenuItem_AutoTrainTrain");
                }

                // The items read are the down ones for the first train type, the type the dialog
                // edited.
                Dictionary<string, AutomaticTimeItem> times = main.DgInfo.ATrnInfo.GetAutoTrainItem(true, main.DgInfo.dgSetting.GetTrainTypes()[0]).GetAutoTimes();
                Assert.Equal(new TimeSpan(0, 9, 0), times.Values.Single(t => t.StartStnName == "東町" && t.EndStnName == "西浜").ReqTime);
                Assert.DoesNotContain(times.Values, t => t.StartStnName == "中央");
            }
        }

        /// <summary>
        /// Adds a fourth type at index 3 and a down train 105 of that type (third down train, index
        /// 2), deletes the type from its tab, and checks 105 falls back to type 0.
        /// </summary>
        [Fact]
        public void DeletedTrainTypeLeavesNoTrainOfIt()
        {
            // 4番目の種別（特急）の列車105
            DiagramInfoInterface source = TestDiagram.CreateSmall();
            List<TrainTypeSetting> types = source.dgSetting.GetTrainTypeSettings();
            types.Add(new TrainTypeSetting("特急", System.Drawing.Color.Red, DiagramEnums.LineType.ThickSolid, DiagramEnums.StopPassType.ArrowStopPass));
            source.dgSetting.UpdateTrainTypeSetting(types);
            TestDiagram.AddTrain(source, true, "105", 3, 8, 0, 8, 5, 8, 10, 8, 15);
            using (MainWindow main = new MainWindow(source))
            {
                using (DialogWatcher.Answering(dialog =>
                {
                    if (dialog is FormTrainSetting)
                    {
                        DialogWatcher.Find<TabControl>(dialog, "tabControl1").SelectedIndex = 3;
                        DialogWatcher.Click(dialog, "DeleteButton");
                        DialogWatcher.Click(dialog, "OKButton");
                    }
                    else
                    {
                        // The non-settings dialog is the confirmation for the deletion; answering
                        // Yes lets the delete go ahead.
                        dialog.DialogResult = DialogResult.Yes;
                    }
                }))
                {
                    main.ClickMenu("MainMenuItem_SettingTrainType");
                }

                Assert.Equal(3, main.DgInfo.dgSetting.GetTrainTypes().Count);
                // 105 is down train index 2 because CreateSmall already holds 101 and 103.
                Assert.Equal(0, main.Train(true, 2).Type);
            }
        }

        /// <summary>
        /// Locations are measured in station indexes along the line (0 = 東町 … 3 = 港), so a train
        /// halfway between two stations reads x.5 and up trains use the same scale.
        /// </summary>
        [Fact]
        public void TrainLocationFollowsTheTimetable()
        {
            DiagramInfoInterface dgInfo = TestDiagram.CreateSmall();
            TrainItem train101 = dgInfo.GetTrainInfo().GetTrain(true, 0);
            // A 2-minute stop at 西浜 turns the given 6:12 into arrival 6:10 and departure 6:12.
            train101.SetStopTime("西浜", new TimeSpan(0, 2, 0));
            TrainLocationCalculation calculation = new TrainLocationCalculation(dgInfo);

            // 東町6:00発→中央6:06着の間の6:03は、駅0と駅1の中間
            calculation.StartAnalysis(0, TestDiagram.At(6, 3));
            // At 6:03 only 101 runs: 102 starts at 6:30, 103 at 7:00, 104 at 8:00.
            Assert.Equal(new[] { "101" }, calculation.GetTrainIDs().ToArray());
            // 3 of the 6 minutes from 東町 (0) to 中央 (1): 0 + 3/6 = 0.5.
            Assert.Equal(0.5f, calculation.GetTrainLocation("101", TestDiagram.At(6, 3)), 3);
            Assert.True(calculation.GetTrainIsDown("101"));

            // 西浜に6:10着・6:12発で停車中
            calculation.StartAnalysis(0, TestDiagram.At(6, 11));
            // 6:11 lies inside the 6:10–6:12 stop, so 101 sits at 西浜, index 2.
            Assert.Equal(2f, calculation.GetTrainLocation("101", TestDiagram.At(6, 11)), 3);
            Assert.False(calculation.GetIsSiding("101"));

            // 上り102（港6:30発→西浜6:37着）は港から1/7だけ進んだところ
            calculation.StartAnalysis(0, TestDiagram.At(6, 31));
            // 1 of the 7 minutes from 港 (3) toward 西浜 (2): 3 − 1/7 ≈ 2.857.
            Assert.Equal(3f - 1f / 7f, calculation.GetTrainLocation("102", TestDiagram.At(6, 31)), 3);
            Assert.False(calculation.GetTrainIsDown("102"));

            // 始発前はどの列車もいない
            calculation.StartAnalysis(0, TestDiagram.At(5, 0));
            // 5:00 is before 101's 6:00 start, the earliest in CreateSmall.
            Assert.Empty(calculation.GetTrainIDs());

            // 23:00ちょうどに出て0時をまたぐ列車は、0:01には中央までの61/66のところ
            TestDiagram.AddTrain(dgInfo, true, "901", 0, 23, 0, 0, 6);
            calculation.StartAnalysis(0, TestDiagram.At(0, 1));
            Assert.Equal(new[] { "901" }, calculation.GetTrainIDs().ToArray());
            // 23:00 to 0:06 is 66 minutes and 0:01 is 61 minutes in, so 901 is 61/66 ≈ 0.924 of
            // the way to 中央.
            Assert.Equal(61f / 66f, calculation.GetTrainLocation("901", TestDiagram.At(0, 1)), 3);

            // 同じ分に着く駅間では、着いた駅にいる
            TestDiagram.AddTrain(dgInfo, true, "903", 0, 5, 0, 5, 0);
            calculation.StartAnalysis(0, TestDiagram.At(5, 0));
            // Both times are 5:00, so the section takes no time and the train is placed at the
            // arrival station, index 1.
            Assert.Equal(1f, calculation.GetTrainLocation("903", TestDiagram.At(5, 0)), 3);

            // 支線の駅B1に7:00から7:05まで停車する701を、702が7:02に追い越す
            TestDiagram.AddLine(dgInfo, "Harbor", "港", "", "B1", "B2");
            // 701 reaches B1 at 7:00 and leaves at 7:05 because of the 5-minute stop; 702 passes
            // B1 at 7:02 while 701 waits, so at 7:03 701 counts as siding.
            TestDiagram.AddTrainThrough(dgInfo, true, "701", 0, new[] { "港", "B1", "B2" }, 6, 55, 7, 5, 7, 15).SetStopTime("B1", new TimeSpan(0, 5, 0));
            TestDiagram.AddTrainThrough(dgInfo, true, "702", 0, new[] { "港", "B1", "B2" }, 6, 58, 7, 2, 7, 8);
            calculation.StartAnalysis(1, TestDiagram.At(7, 3));
            Assert.True(calculation.GetIsSiding("701"));
        }

        /// <summary>
        /// Sets the view to 6:40 and reads the train list from the dialog's calculation field; only
        /// 102 (6:30–6:51) is running then, since 101 ended at 6:18 and 103 starts at 7:00.
        /// </summary>
        [Fact]
        public void TrainOperationViewShowsTheTrainsAtTheChosenTime()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                List<string> ids = null;
                Timer timer = null;
                using (DialogWatcher.Answering(dialog =>
                {
                    DialogWatcher.Find<NumericUpDown>(dialog, "HourNumericUpDown").Value = 6;
                    DialogWatcher.Find<NumericUpDown>(dialog, "MinuteNumericUpDown").Value = 40;
                    DialogWatcher.Find<NumericUpDown>(dialog, "SecondNumericUpDown").Value = 0;
                    // The calculation and the timer are private, so they are read through
                    // MainWindow.Field while the dialog is open.
                    TrainLocationCalculation calculation = (TrainLocationCalculation)MainWindow.Field(dialog, "trainLocationCalc");
                    ids = calculation.GetTrainIDs();
                    // Refresh paints the picture box at once, so drawing at the chosen time runs
                    // inside the handler.
                    DialogWatcher.Find<PictureBox>(dialog, "pictureBox1").Refresh();
                    // 実時間の表示にしたまま閉じる
                    DialogWatcher.Find<CheckBox>(dialog, "RealTimeCheckBox").Checked = true;
                    timer = (Timer)MainWindow.Field(dialog, "timer1");
                    DialogWatcher.Click(dialog, "CloseButton");
                }))
                {
                    main.ClickMenu("MainMenuItem_ViewTrainOperation");
                }
                Assert.Equal(new[] { "102" }, ids.ToArray());
                // The timer was running for real-time display when the dialog closed; the assert
                // checks closing stops it.
                Assert.False(timer.Enabled);
            }
        }

        [Fact]
        public void AboutShowsTheNameAndVersion()
        {
            // The About box needs no diagram, so the window is built with null.
            using (MainWindow main = new MainWindow(null))
            {
                string sText = null;
                using (DialogWatcher.Answering(dialog =>
                {
                    // The title and version label are joined into one string so a single assert
                    // checks both.
                    sText = dialog.Text + " / " + DialogWatcher.Find<Label>(dialog, "VersionLabel").Text;
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("MainMenuItem_HelpAbout");
                }
                Assert.Equal("About Sujitaro / Sujitaro  Version 4.0.0", sText);
            }
        }
    }
}
