/*
 * Drives each analysis in the program through its menu item or its class directly, and checks the
 * counts, times, speeds and scores on small test diagrams. Menu-driven tests open a MainWindow and
 * wrap ClickMenu in a DialogWatcher built by Answer, so each dialog shown during the click is
 * handled inside the callback. Data is read from grids or private fields before the dialog is
 * closed, and asserted only after the watcher is disposed. The tests that call analysis classes
 * directly build a fresh analysis object for each run. They rerun StartAnalysis to show that
 * settings or diagram changes made between runs are picked up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DiagramInfo;
using TrainAnalysis;
using Xunit;

namespace Sujitaro.Tests
{
    /// <summary>
    /// 分析：列車交差、混雑時間（都会・地方）、優等列車、乗車区間、乗車機会速度、停車時間、総合評価
    /// </summary>
    public class AnalysisTests
    {
        /// <summary>
        /// ダイアログが開くたびに、種類ごとの操作をする（操作がなければ記録して閉じる）
        /// </summary>
        private static DialogWatcher Answer(Dictionary<Type, Action<Form>> actions, List<Form> seen = null)
        {
            // The lookup uses the dialog's exact runtime type, so a handler keyed by a base type
            // never catches a subclass. Any dialog without its own handler is recorded in seen,
            // when given, and closed so the click can return.
            return DialogWatcher.Answering(dialog =>
            {
                seen?.Add(dialog);
                Action<Form> action;
                if (actions.TryGetValue(dialog.GetType(), out action))
                {
                    action(dialog);
                }
                else
                {
                    dialog.Close();
                }
            });
        }

        private static Action<Form> LineType(bool bIsUrban)
        {
            return dialog =>
            {
                // Picks urban or rural before OK, which decides whether the analysis that follows
                // is treated as urban or rural.
                DialogWatcher.Find<RadioButton>(dialog, bIsUrban ? "UrbanRadioButton" : "RuralRadioButton").Checked = true;
                DialogWatcher.Click(dialog, "OKButton");
            };
        }

        /// <summary>
        /// 103が東町6:02発で101（6:00発）を中央の手前で追い抜くダイヤグラム
        /// </summary>
        private static DiagramInfoInterface CreateOvertaking()
        {
            DiagramInfoInterface dgInfo = TestDiagram.CreateStationsOnly();
            // Going by the summary, 103 reaches the next stop at 6:08, two minutes ahead of 101's
            // 6:10, so the pass falls between stations rather than at one.
            TestDiagram.AddTrain(dgInfo, true, "101", 0, 6, 0, 6, 10, 6, 20, 6, 30);
            TestDiagram.AddTrain(dgInfo, true, "103", 1, 6, 2, 6, 8, 6, 14, 6, 20);
            return dgInfo;
        }

        [Fact]
        public void CrossingAnalysisFindsTheOvertakingBetweenStations()
        {
            using (MainWindow main = new MainWindow(CreateOvertaking()))
            {
                // The watcher answers only the line-type choice; the crossing result form is left
                // open so its analysis object can be read afterwards.
                using (Answer(new Dictionary<Type, Action<Form>> { { typeof(FormLineTypeSelection), LineType(true) } }))
                {
                    main.ClickMenu("MainMenuItem_AnalyzeIndivisuallyTrainCrossing");
                }

                // Single makes the test fail if the menu opened no result form or more than one.
                FormTrainCrossingAnalysis result = Application.OpenForms.OfType<FormTrainCrossingAnalysis>().Single();
                TrainCrossingAnalysis analysis = (TrainCrossingAnalysis)MainWindow.Field(result, "traincrossinganalysis");
                // Closed before asserting so a failed assertion does not leave the window open for
                // later tests.
                result.Close();
                Assert.True(analysis.GetIncorrectSidingResultCount() >= 1);
                // An overtaking between stations gives a final score of exactly 0.
                Assert.Equal(0f, analysis.GetFinalScore());
            }
        }

        [Fact]
        public void TripAnalysisGivesTheTripsAndTheirDuration()
        {
            DiagramInfoInterface dgInfo = TestDiagram.CreateSmall();
            TripAnalysis trip = new TripAnalysis(dgInfo, new TempDiagramInfo.TempDiagramInfoInterface(dgInfo));

            // The window runs from 0:00 to 24:00, so every train from 東町 to 港 counts.
            Assert.True(trip.StartAnalysis(true, "東町", "港", 0, 0, 24, 0));

            Assert.Equal(2, trip.GetTripCount());
            // The second index 0 reads the first train of each trip.
            Assert.Equal(new[] { "101", "103" }, new[] { trip.GetTrainID(0, 0), trip.GetTrainID(1, 0) });
            // The mean of the 18 and 15 minute runs is (18 + 15) / 2 = 16.5 minutes, which is
            // 16:30; the minimum is the 15 minute run.
            Assert.Equal(new TimeSpan(0, 16, 30), trip.GetMeanRequiredTime());
            Assert.Equal(new TimeSpan(0, 15, 0), trip.GetMinimumRequiredTime());

            // 時間帯の外の列車は数えない
            Assert.True(trip.StartAnalysis(true, "東町", "港", 6, 30, 24, 0));
            Assert.Equal(1, trip.GetTripCount());
        }

        [Fact]
        public void TripAnalysisWithFewerThanTwoTripsHasNoTripChanceSpeed()
        {
            DiagramInfoInterface dgInfo = TestDiagram.CreateStationsOnly();
            TripAnalysis trip = new TripAnalysis(dgInfo, new TempDiagramInfo.TempDiagramInfoInterface(dgInfo));

            Assert.True(trip.StartAnalysis(true, "東町", "港", 0, 0, 24, 0));
            Assert.Equal(0, trip.GetTripCount());
            // -1 marks that no chance speed exists, both with no trips and with one.
            Assert.Equal(-1f, trip.GetMeanTripChanceSpeed());

            // The train is added after the TripAnalysis was built, and the next run counts it, so
            // StartAnalysis reads the diagram on every call.
            TestDiagram.AddTrain(dgInfo, true, "101", 0, 6, 0, 6, 6, 6, 12, 6, 18);
            Assert.True(trip.StartAnalysis(true, "東町", "港", 0, 0, 24, 0));
            Assert.Equal(1, trip.GetTripCount());
            Assert.Equal(-1f, trip.GetMeanTripChanceSpeed());
        }

        [Fact]
        public void TripAnalysisFromTheMenuShowsItsResult()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                List<Form> seen = new List<Form>();
                using (Answer(new Dictionary<Type, Action<Form>>
                {
                    { typeof(FormTripAnalysis), dialog => { DialogWatcher.Click(dialog, "AnalyseButton"); dialog.Close(); } },
                }, seen))
                {
                    main.ClickMenu("MainMenuItem_AnalyzeIndivisuallyTrip");
                }
                Assert.Contains(seen, form => form is FormTripAnalysisResult);
            }
        }

        [Fact]
        public void TripChanceSpeedListsEachStationFromTheChosenOne()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                string[][] rows = null;
                using (Answer(new Dictionary<Type, Action<Form>>
                {
                    { typeof(FormTripChanceSpeedAnalysis), dialog =>
                        {
                            DialogWatcher.Click(dialog, "AnalyseButton");
                            // The grid is read inside the handler because the dialog is closed on
                            // the next line.
                            rows = DialogWatcher.Rows(DialogWatcher.Find<DataGridView>(dialog, "ResultGridView"));
                            dialog.Close();
                        } },
                }))
                {
                    main.ClickMenu("MainMenuItem_AnalyzeIndivisuallyTripChanceSpeed");
                }
                // Rows start at the station after 東町; 東町 itself gets no row.
                Assert.Equal(new[] { "中央", "西浜", "港" }, rows.Select(r => r[0]).ToArray());
                // The second column holds the two trips to 港.
                Assert.Equal("2", rows[2][1]);
                // 港まで12kmを101は18分、103は15分：表定速度の平均は(40+48)/2
                Assert.Equal("44.0", rows[2][5]);
            }
        }

        [Fact]
        public void TripChanceSpeedNeedsTwoTripsAndTakesEveryStartHour()
        {
            DiagramInfoInterface source = TestDiagram.CreateStationsOnly();
            TestDiagram.AddTrain(source, true, "101", 0, 6, 0, 6, 6, 6, 12, 6, 18);
            using (MainWindow main = new MainWindow(source))
            {
                string[][] rows = null;
                using (Answer(new Dictionary<Type, Action<Form>>
                {
                    { typeof(FormTripChanceSpeedAnalysis), dialog =>
                        {
                            DialogWatcher.Click(dialog, "AnalyseButton");
                            // Rows are taken from the first run; the second run only has to finish
                            // without failing.
                            rows = DialogWatcher.Rows(DialogWatcher.Find<DataGridView>(dialog, "ResultGridView"));
                            // 開始時刻は選べる最後の時でも分析できる
                            NumericUpDown start = DialogWatcher.Find<NumericUpDown>(dialog, "StartHourNumericUpDown");
                            // Maximum is the last start hour the control allows.
                            start.Value = start.Maximum;
                            DialogWatcher.Click(dialog, "AnalyseButton");
                            dialog.Close();
                        } },
                }))
                {
                    main.ClickMenu("MainMenuItem_AnalyzeIndivisuallyTripChanceSpeed");
                }
                // 1本だけでは乗車機会の速度はない
                Assert.Equal(new[] { "港", "1", "----", "----", "----", "40.0" }, rows[2]);
            }
        }

        [Fact]
        public void RuralRushFindsTheLocalTrainsArrivingBeforeTheTargetTime()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                string[][] rows = null;
                using (Answer(new Dictionary<Type, Action<Form>>
                {
                    { typeof(FormLineTypeSelection), LineType(false) },
                    { typeof(FormRuralRushAnalysis), dialog =>
                        {
                            DataGridView settings = DialogWatcher.Find<DataGridView>(dialog, "dataGridView1");
                            // Row 3 is the one reported as 港; column 0 enables it and column 2
                            // holds the target time.
                            settings.Rows[3].Cells[0].Value = true;
                            settings.Rows[3].Cells[2].Value = "6:30";
                            DialogWatcher.Click(dialog, "AnalyzeButton");
                            dialog.Close();
                        } },
                    { typeof(Form), dialog =>
                        {
                            // This key matches only dialogs whose runtime type is exactly Form,
                            // which here is the result window.
                            rows = DialogWatcher.Rows(DialogWatcher.AllControls(dialog).OfType<DataGridView>().Single());
                            dialog.Close();
                        } },
                }))
                {
                    main.ClickMenu("MainMenuItem_AnalyzeIndivisuallyCrowdedTime");
                }

                // 港に6:30までの30分間に着く普通列車は101（6:18着）だけ、103は急行
                Assert.Equal(new[] { "港", "Down", "6:30 : 1Trns 101(6:18)" }, rows[0].Take(3).ToArray());
                // The second result row for 港 finds no trains by the same 6:30 target.
                Assert.Equal("6:30 : 0Trns", rows[1][2]);

                // 読めない目標時刻（H:MMでない830）はそう伝えて分析しない
                rows = null;
                List<Form> seen = new List<Form>();
                using (Answer(new Dictionary<Type, Action<Form>>
                {
                    { typeof(FormLineTypeSelection), LineType(false) },
                    { typeof(FormRuralRushAnalysis), dialog =>
                        {
                            DataGridView settings = DialogWatcher.Find<DataGridView>(dialog, "dataGridView1");
                            settings.Rows[3].Cells[0].Value = true;
                            settings.Rows[3].Cells[2].Value = "830";
                            DialogWatcher.Click(dialog, "AnalyzeButton");
                            dialog.Close();
                        } },
                }, seen))
                {
                    main.ClickMenu("MainMenuItem_AnalyzeIndivisuallyCrowdedTime");
                }
                // The error box is found by its title text.
                Assert.Contains(seen, form => form.Text == "Error");
                // Only three dialogs appear: the line-type choice, the settings form and the
                // error, so no result window opens for the bad time.
                Assert.Equal(3, seen.Count);
            }
        }

        [Fact]
        public void RuralRushScoresTheTrainsByTheirTimeFromTheTarget()
        {
            // 港（終着駅）：朝は下りの101が6:18着、夕方は上りの102が6:30発
            DiagramInfoInterface dgInfo = TestDiagram.CreateSmall();
            Func<int, int, float> score = (nEveningHour, nEveningMinute) =>
            {
                // A new RuralRushAnalysis for each call keeps one score from carrying state into
                // the next.
                RuralRushAnalysis rural = new RuralRushAnalysis(dgInfo);
                rural.StartAnalysis(new List<string> { "港" }, new List<DateTime> { TestDiagram.At(6, 20) },
                    new List<DateTime> { TestDiagram.At(nEveningHour, nEveningMinute) });
                return rural.GetFinalScore();
            };

            // 朝は2分前、夕方は5分後：どちらも1点
            Assert.Equal(1f, score(6, 25), 3);
            // 夕方が25分後なら0.5点
            Assert.Equal(0.75f, score(6, 5), 3);
        }

        [Fact]
        public void UrbanRushAndStopTimeAnalysesShowTheirResults()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                List<Form> seen = new List<Form>();
                string[][] rows = null;
                using (Answer(new Dictionary<Type, Action<Form>>
                {
                    { typeof(FormLineTypeSelection), LineType(true) },
                    { typeof(FormUrbanRushAnalysis), dialog => { DialogWatcher.Click(dialog, "AnalyzeButton"); dialog.Close(); } },
                    { typeof(FormUrbanRushAnalysisResult), dialog =>
                        {
                            // The result grid is read before the dialog closes.
                            rows = DialogWatcher.Rows(DialogWatcher.AllControls(dialog).OfType<DataGridView>().Single());
                            dialog.Close();
                        } },
                }, seen))
                {
                    main.ClickMenu("MainMenuItem_AnalyzeIndivisuallyCrowdedTime");
                    // The stop-time menu runs under the same watcher; its result form has no
                    // handler, so the fallback records and closes it.
                    main.ClickMenu("MainMenuItem_AnalyzeIndivisuallyStopTime");
                }
                // 朝7:30から8:30に東町へ着くのは上りの104だけ：各駅から1本
                Assert.Equal(new[] { "中央", "1", "西浜", "1", "港", "1" }, rows.Skip(1).SelectMany(r => r.Take(2)).ToArray());
                Assert.Contains(seen, form => form is FormStopTimeAnalysisResult);
            }
        }

        [Fact]
        public void SpecialTrainAnalysisGivesTheSpeedOfTheExpress()
        {
            DiagramInfoInterface dgInfo = TestDiagram.CreateSmall();
            SpecialTrainAnalysis analysis = new SpecialTrainAnalysis(dgInfo, dgInfo.ExFuncLib);

            analysis.StartAnalysis();

            Assert.Equal(1, analysis.GetTotalResultCount());
            // 48 km/h is 12 km in 103's 15 minutes.
            Assert.Equal(48f, analysis.GetTrainSpeed(1, "103"), 1);
        }

        [Fact]
        public void SpecialTrainAnalysisWithoutExpressesSaysSo()
        {
            DiagramInfoInterface source = TestDiagram.CreateStationsOnly();
            TestDiagram.AddTrain(source, true, "101", 0, 6, 0, 6, 6, 6, 12, 6, 18);
            using (MainWindow main = new MainWindow(source))
            using (DialogWatcher watcher = new DialogWatcher())
            {
                main.ClickMenu("MainMenuItem_AnalyzeIndivisuallySpecialTrain");
                Assert.Contains(watcher.Texts, text => text.Contains("No special train"));
            }
        }

        /// <summary>
        /// 分析 > 総合（地方、港を対象）で[分析]を2回押し、結果ごとに交差の問題の数・接続時間の数・停車想定の駅数を返す
        /// </summary>
        private static List<string> AnalyzeTotalTwice(DiagramInfoInterface source)
        {
            List<string> results = new List<string>();
            using (MainWindow main = new MainWindow(source))
            using (Answer(new Dictionary<Type, Action<Form>>
            {
                { typeof(FormLineTypeSelection), LineType(false) },
                { typeof(FormRuralRushAnalysis), dialog =>
                    {
                        DialogWatcher.Find<DataGridView>(dialog, "dataGridView1").Rows[3].Cells[0].Value = true;
                        DialogWatcher.Click(dialog, "AnalyzeButton");
                        // The second click reruns the analysis on the same form, so results gets
                        // one entry per run and a second run that piles onto the first shows up as
                        // a different string.
                        DialogWatcher.Click(dialog, "AnalyzeButton");
                        dialog.Close();
                    } },
                { typeof(FormTotalAnalysisResult), dialog =>
                    {
                        TotalAnalysis total = (TotalAnalysis)MainWindow.Field(dialog, "totalanalysis");
                        results.Add(total.GetTrainCrossingResultCount() + " " + total.GetAppropriateConnectionTimesCount() + " "
                            + string.Join(",", Enum.GetValues(typeof(TrainContactType)).Cast<TrainContactType>().Select(t => total.GetStopTimeStationIDCount(t))));
                        dialog.Close();
                    } },
            }))
            {
                main.ClickMenu("MainMenuItem_AnalyzeTotalTotal");
            }
            return results;
        }

        [Fact]
        public void TotalAnalysisAnalyzedAgainGivesTheSameResult()
        {
            // 101は西浜で103を待ち、201と205は西浜止まりで203と207に乗り換えて港へ
            DiagramInfoInterface source = TestDiagram.CreateStationsOnly();
            TestDiagram.AddTrain(source, true, "101", 0, 6, 0, 6, 6, 6, 16, 6, 22).SetStopTime("西浜", new TimeSpan(0, 6, 0));
            TestDiagram.AddTrain(source, true, "103", 1, 6, 5, 6, 9, 6, 12, 6, 18);
            TestDiagram.AddTrain(source, true, "201", 0, 8, 0, 8, 6, 8, 12);
            TestDiagram.AddTrain(source, true, "203", 0, -1, 0, -1, 0, 8, 20, 8, 26);
            TestDiagram.AddTrain(source, true, "205", 0, 9, 0, 9, 6, 9, 12);
            TestDiagram.AddTrain(source, true, "207", 0, -1, 0, -1, 0, 9, 20, 9, 26);

            // 待避は西浜の1駅、乗り換えは東町と中央から港への2本ずつ
            Assert.Equal(new[] { "0 4 1,0,0,0,0,0,0", "0 4 1,0,0,0,0,0,0" }, AnalyzeTotalTwice(source).ToArray());
            // 駅間の追い抜き（運転できない）は1件
            Assert.Equal(new[] { "1 0 0,0,0,0,0,0,0", "1 0 0,0,0,0,0,0,0" }, AnalyzeTotalTwice(CreateOvertaking()).ToArray());
        }

        [Fact]
        public void TotalAnalysisShowsItsResultAndClosesTheStatusWindow()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                List<Form> seen = new List<Form>();
                using (Answer(new Dictionary<Type, Action<Form>>
                {
                    { typeof(FormLineTypeSelection), LineType(false) },
                    { typeof(FormRuralRushAnalysis), dialog =>
                        {
                            DataGridView settings = DialogWatcher.Find<DataGridView>(dialog, "dataGridView1");
                            settings.Rows[3].Cells[0].Value = true;
                            DialogWatcher.Click(dialog, "AnalyzeButton");
                            dialog.Close();
                        } },
                }, seen))
                {
                    main.ClickMenu("MainMenuItem_AnalyzeTotalTotal");
                }
                Assert.Contains(seen, form => form is FormTotalAnalysisResult);
                // Once the result has been shown, no FormStatusOutput window is left open.
                Assert.Empty(Application.OpenForms.OfType<FormStatusOutput>());
            }
        }
    }
}
