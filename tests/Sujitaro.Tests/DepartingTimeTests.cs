/*
 * Tests for the DepartingTime form. Each test saves a diagram as dia.xml in a temp folder and
 * writes a Shift-JIS cfg.txt next to it, in which every bracketed section header is followed by a
 * single value line. The test then switches the working directory there and shows the form under a
 * DialogWatcher. It reads the form's curTrainItem and tripChances fields afterwards to check the
 * chances found, the train shown and any message raised by a broken config.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DiagramInfo;
using Xunit;

namespace Sujitaro.Tests
{
    /// <summary>
    /// DepartingTime：cfg.txtを読み、二駅間の乗車機会を求めて次の発車を示す
    /// </summary>
    public class DepartingTimeTests
    {
        /// <summary>
        /// Lines are joined with CRLF and end with a trailing CRLF. They are written as Shift-JIS
        /// so the Japanese headers and station names keep that encoding. The folder is returned so
        /// the call can wrap CreateFolderWithDiagram.
        /// </summary>
        private static string WriteConfig(string sFolder, params string[] lines)
        {
            File.WriteAllText(Path.Combine(sFolder, "cfg.txt"), string.Join("\r\n", lines) + "\r\n", Encoding.GetEncoding("shift-jis"));
            return sFolder;
        }

        /// <summary>
        /// cfg.txtのあるフォルダで開き、Load後の乗車機会（列車ID順の出発時刻）と表示されたメッセージ、表示中の列車を返す
        /// </summary>
        private static Dictionary<int, DateTime> OpenInFolder(string sFolder, List<string> messages, List<string> shownTrains = null)
        {
            // The test puts cfg.txt in sFolder, so the working directory is switched to it. The
            // finally block restores the old directory even if showing the form throws, so later
            // tests are not affected.
            string sCurrent = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(sFolder);
            try
            {
                // The watcher is created before the form, so it also catches a message box opened
                // while the form loads. The form is disposed first and the watcher last, after its
                // Texts have been copied.
                using (DialogWatcher watcher = new DialogWatcher())
                using (DepartingTime.Form1 form = new DepartingTime.Form1())
                {
                    // Show raises the form's Load event, and a modal box opened there runs its own
                    // message loop, in which the watcher's timer closes it. DoEvents then handles
                    // any messages still pending.
                    form.Show();
                    Application.DoEvents();
                    messages.AddRange(watcher.Texts);
                    TrainItem shown = (TrainItem)MainWindow.Field(form, "curTrainItem");
                    // Adds null when no train is shown, and adds nothing when the caller passed
                    // null.
                    shownTrains?.Add(shown?.ID);
                    return (Dictionary<int, DateTime>)MainWindow.Field(form, "tripChances");
                }
            }
            finally
            {
                Directory.SetCurrentDirectory(sCurrent);
            }
        }

        private static string CreateFolderWithDiagram(DiagramInfoInterface dgInfo = null)
        {
            // Uses the small default diagram when none is given; every config in these tests names
            // it as dia.xml.
            string sFolder = TestDiagram.CreateTempFolder();
            (dgInfo ?? TestDiagram.CreateSmall()).OnSave(Path.Combine(sFolder, "dia.xml"));
            return sFolder;
        }

        [Fact]
        public void TripChancesWithAChangeOfTrainAreFound()
        {
            // 201は西浜止まり、203に乗り換えて港へ。205は港まで直通
            DiagramInfoInterface dgInfo = TestDiagram.CreateStationsOnly();
            // 201 and 205 are expected as chances from 中央 at 6:06 and 7:06, in this order.
            TestDiagram.AddTrain(dgInfo, true, "201", 0, 6, 0, 6, 6, 6, 12);
            TestDiagram.AddTrain(dgInfo, true, "203", 0, -1, 0, -1, 0, 6, 20, 6, 26);
            TestDiagram.AddTrain(dgInfo, true, "205", 0, 7, 0, 7, 6, -1, 0, 7, 18);
            string sFolder = WriteConfig(CreateFolderWithDiagram(dgInfo), "[ファイル]", "dia.xml", "[出発駅]", "中央", "[到着駅]", "港", "[駅までの所要時間]", "00:05:00");

            Dictionary<int, DateTime> chances = OpenInFolder(sFolder, new List<string>());

            Assert.Equal(new[] { TestDiagram.At(6, 6), TestDiagram.At(7, 6) }, chances.Values.ToArray());
        }

        [Fact]
        public void AfterTheLastTripOfTheDayTheFirstOneOfTheNextDayIsShown()
        {
            // 中央を20分前に出た列車だけのダイヤグラム
            DateTime departure = DateTime.Now.AddMinutes(-20);
            // The 5-minute walk in the config already puts today's only departure from 中央 in the
            // past. So the shown train must come from the next day, and it is 301 again.
            DateTime arrival = departure.AddMinutes(1);
            DiagramInfoInterface dgInfo = TestDiagram.CreateStationsOnly();
            TestDiagram.AddTrain(dgInfo, true, "301", 0, -1, 0, departure.Hour, departure.Minute, -1, 0, arrival.Hour, arrival.Minute);
            string sFolder = WriteConfig(CreateFolderWithDiagram(dgInfo), "[ファイル]", "dia.xml", "[出発駅]", "中央", "[到着駅]", "港", "[駅までの所要時間]", "00:05:00");
            List<string> shownTrains = new List<string>();

            OpenInFolder(sFolder, new List<string>(), shownTrains);

            Assert.Equal(new[] { "301" }, shownTrains);
        }

        [Fact]
        public void TripChancesBetweenTwoStationsAreFoundInOrder()
        {
            string sFolder = WriteConfig(CreateFolderWithDiagram(), "[ファイル]", "dia.xml", "[出発駅]", "中央", "[到着駅]", "港", "[駅までの所要時間]", "00:05:00");
            List<string> messages = new List<string>();

            Dictionary<int, DateTime> chances = OpenInFolder(sFolder, messages);

            // A valid config must raise no dialog at all.
            Assert.Empty(messages);
            Assert.Equal(new[] { TestDiagram.At(6, 6), TestDiagram.At(7, 5) },
                new[] { chances[0], chances[1] });
            // Both the keys 0 and 1 and the count are checked, so there are exactly two chances.
            Assert.Equal(2, chances.Count);
        }

        /// <summary>
        /// A null config writes no cfg.txt at all; otherwise '|' separates the config lines. The
        /// cases are: no file, the travel-time section left out, 北町 as start station, and a travel
        /// time not written as hh:mm:ss.
        /// </summary>
        [Theory]
        [InlineData(null, "コンフィグファイルが見つかりません")]
        [InlineData("[ファイル]|dia.xml|[出発駅]|中央|[到着駅]|港", "コンフィグファイルの書式が間違っています")]
        [InlineData("[ファイル]|dia.xml|[出発駅]|北町|[到着駅]|港|[駅までの所要時間]|00:05:00", "開始駅の指定に誤りがあります")]
        [InlineData("[ファイル]|dia.xml|[出発駅]|中央|[到着駅]|港|[駅までの所要時間]|5分", "所要時間の指定が間違っています")]
        public void BrokenConfigShowsItsMessage(string sConfig, string sMessage)
        {
            string sFolder = CreateFolderWithDiagram();
            if (sConfig != null)
            {
                WriteConfig(sFolder, sConfig.Split('|'));
            }
            List<string> messages = new List<string>();

            Dictionary<int, DateTime> chances = OpenInFolder(sFolder, messages);

            // Contains is used because each recorded text is "title: message".
            Assert.Contains(messages, text => text.Contains(sMessage));
            Assert.Empty(chances);
        }
    }
}
