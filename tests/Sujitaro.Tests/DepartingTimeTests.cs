using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Sujitaro.Tests
{
    /// <summary>
    /// DepartingTime：cfg.txtを読み、二駅間の乗車機会を求めて次の発車を示す
    /// </summary>
    public class DepartingTimeTests
    {
        private static string WriteConfig(string sFolder, params string[] lines)
        {
            File.WriteAllText(Path.Combine(sFolder, "cfg.txt"), string.Join("\r\n", lines) + "\r\n", Encoding.GetEncoding("shift-jis"));
            return sFolder;
        }

        /// <summary>
        /// cfg.txtのあるフォルダで開き、Load後の乗車機会（列車ID順の出発時刻）と表示されたメッセージを返す
        /// </summary>
        private static Dictionary<int, DateTime> OpenInFolder(string sFolder, List<string> messages)
        {
            string sCurrent = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(sFolder);
            try
            {
                using (DialogWatcher watcher = new DialogWatcher())
                using (DepartingTime.Form1 form = new DepartingTime.Form1())
                {
                    form.Show();
                    Application.DoEvents();
                    messages.AddRange(watcher.Texts);
                    return (Dictionary<int, DateTime>)MainWindow.Field(form, "tripChances");
                }
            }
            finally
            {
                Directory.SetCurrentDirectory(sCurrent);
            }
        }

        private static string CreateFolderWithDiagram()
        {
            string sFolder = TestDiagram.CreateTempFolder();
            TestDiagram.CreateSmall().OnSave(Path.Combine(sFolder, "dia.xml"));
            return sFolder;
        }

        [Fact]
        public void TripChancesBetweenTwoStationsAreFoundInOrder()
        {
            string sFolder = WriteConfig(CreateFolderWithDiagram(), "[ファイル]", "dia.xml", "[出発駅]", "中央", "[到着駅]", "港", "[駅までの所要時間]", "00:05:00");
            List<string> messages = new List<string>();

            Dictionary<int, DateTime> chances = OpenInFolder(sFolder, messages);

            Assert.Empty(messages);
            Assert.Equal(new[] { TestDiagram.At(6, 6), TestDiagram.At(7, 5) },
                new[] { chances[0], chances[1] });
            Assert.Equal(2, chances.Count);
        }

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

            Assert.Contains(messages, text => text.Contains(sMessage));
            Assert.Empty(chances);
        }
    }
}
