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
    /// ファイル：.xmlの保存と読み込み、.oudの読み込みと保存、変更があるときの確認
    /// </summary>
    public class FileTests
    {
        /// <summary>
        /// 路線・駅・列車・時刻を比べられる文字列にする
        /// </summary>
        public static string Describe(DiagramInfoInterface dgInfo)
        {
            StringBuilder sb = new StringBuilder();
            foreach (LineInfo line in dgInfo.GetLineInfoList())
            {
                sb.AppendLine(string.Join(",", line.GetStationInfo().GetStationNames()));
            }
            foreach (bool bIsDown in new[] { true, false })
            {
                foreach (TrainItem train in dgInfo.GetTrainInfo().GetTrains(bIsDown))
                {
                    sb.Append(bIsDown ? "D " : "U ").Append(train.ID).Append(" type").Append(train.Type);
                    foreach (string sName in dgInfo.GetAllStationNames().Where(train.FindThisTimeTableItem))
                    {
                        sb.Append(" ").Append(sName).Append(train.GetTime(false, sName).ToString("HHmm"))
                            .Append("/").Append(train.GetTime(true, sName).ToString("HHmm"));
                    }
                    sb.AppendLine();
                }
            }
            return sb.ToString();
        }

        [Fact]
        public void XmlSavedOpensAgainUnchanged()
        {
            DiagramInfoInterface dgInfo = TestDiagram.CreateSmall();
            dgInfo.GetTrainInfo().GetTrains(true)[0].SetStopTime("西浜", new TimeSpan(0, 1, 0));
            string sFile = Path.Combine(TestDiagram.CreateTempFolder(), "small.xml");

            dgInfo.OnSave(sFile);
            DiagramInfoInterface opened = new DiagramInfoInterface();

            Assert.True(opened.OnOpenFile(sFile));
            Assert.Equal(Describe(dgInfo), Describe(opened));
            Assert.Contains("D 101 type0 東町0600/0600 中央0606/0606 西浜0611/0612 港0618/0618", Describe(opened));
            Assert.False(opened.Modified);
        }

        [Fact]
        public void FileThatIsNotADiagramIsRefusedAndChangesNothing()
        {
            DiagramInfoInterface dgInfo = TestDiagram.CreateSmall();
            string sBefore = Describe(dgInfo);
            string sFile = Path.Combine(TestDiagram.CreateTempFolder(), "other.xml");
            File.WriteAllText(sFile, "<html><body><p>not a diagram</p></body></html>");

            using (DialogWatcher watcher = new DialogWatcher())
            {
                Assert.False(dgInfo.OnOpenFile(sFile));
                Assert.Single(watcher.Texts);
            }
            Assert.Equal(sBefore, Describe(dgInfo));
        }

        [Fact]
        public void OuDiaFileIsOpenedWithStationsTypesAndTrains()
        {
            string sFile = Path.Combine(TestDiagram.CreateTempFolder(), "small.oud");
            File.WriteAllText(sFile, string.Join("\r\n",
                "FileType=OuDia.1.02", "Rosen.", "Rosenmei=small",
                "Eki.", "Ekimei=北", "Ekijikokukeisiki=Jikokukeisiki_Hatsu", "Ekikibo=Ekikibo_Ippan", ".",
                "Eki.", "Ekimei=中", "Ekijikokukeisiki=Jikokukeisiki_Hatsuchaku", "Ekikibo=Ekikibo_Ippan", ".",
                "Eki.", "Ekimei=南", "Ekijikokukeisiki=Jikokukeisiki_Hatsu", "Ekikibo=Ekikibo_Ippan", ".",
                "Ressyasyubetsu.", "Syubetsumei=普通", "DiagramSenColor=FF000000", "DiagramSenStyle=SenStyle_Jissen", "StopMarkDrawType=EStopMarkDrawType_DrawOnStop", ".",
                "Ressyasyubetsu.", "Syubetsumei=快速", "DiagramSenColor=FF0000FF", "DiagramSenStyle=SenStyle_Hasen", "StopMarkDrawType=EStopMarkDrawType_DrawOnStop", ".",
                "Dia.", "DiaName=平日",
                "Kudari.", "Ressya.", "Houkou=Kudari", "Syubetsu=1", "Ressyabangou=201", "EkiJikoku=1;/800,1;808/810,1;820/", ".", ".",
                "Nobori.", "Ressya.", "Houkou=Nobori", "Syubetsu=0", "Ressyabangou=202", "EkiJikoku=1;/900,2,1;915/", ".", ".",
                ".", "KitenJikoku=000", ".") + "\r\n", Encoding.GetEncoding("shift-jis"));
            DiagramInfoInterface dgInfo = new DiagramInfoInterface();

            Assert.True(new OuDiaInterface.OuDiaInterface(dgInfo).OnOpen(sFile));

            Assert.Equal(new[] { "北", "中", "南" }, dgInfo.GetAllStationNames().ToArray());
            Assert.Equal(new[] { "普通", "快速" }, dgInfo.dgSetting.GetTrainTypes().ToArray());
            string sDescription = Describe(dgInfo);
            Assert.Contains("D 201 type1 北0800/0800 中0808/0810 南0820/0820", sDescription);
            Assert.Contains("U 202 type0 北0915/0915", sDescription);
            Assert.True(dgInfo.GetTrainInfo().GetTrains(false)[0].IsPassage("中"));
        }

        [Fact]
        public void SavedAsOuDiaReadsBackTheSameTrains()
        {
            DiagramInfoInterface dgInfo = TestDiagram.CreateSmall();
            string sFile = Path.Combine(TestDiagram.CreateTempFolder(), "small.oud");

            new OuDiaInterface.OuDiaInterface(dgInfo).OnSave(sFile, "small.xml");
            DiagramInfoInterface opened = new DiagramInfoInterface();

            Assert.True(new OuDiaInterface.OuDiaInterface(opened).OnOpen(sFile));
            Assert.Equal(Describe(dgInfo), Describe(opened));
        }

        private static DiagramInfoInterface GetDiagramInfo(Sujitaro.Form1 form)
        {
            return (DiagramInfoInterface)typeof(Sujitaro.Form1).GetField("dgInfoIntfc", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void ClickMenu(Sujitaro.Form1 form, string sName)
        {
            ((ToolStripMenuItem)typeof(Sujitaro.Form1).GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
        }

        [Fact]
        public void SaveKeepsTheFormatOfTheOpenedOuDiaFile()
        {
            using (Sujitaro.Form1 form = new Sujitaro.Form1())
            {
                form.Show();
                DiagramInfoInterface dgInfo = GetDiagramInfo(form);
                string sFile = Path.Combine(TestDiagram.CreateTempFolder(), "small.oud");
                new OuDiaInterface.OuDiaInterface(TestDiagram.CreateSmall()).OnSave(sFile, "small.xml");
                new OuDiaInterface.OuDiaInterface(dgInfo).OnOpen(sFile);
                typeof(Sujitaro.Form1).GetField("fileName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, sFile);
                dgInfo.GetTrainInfo().GetTrains(true)[0].SetTimeDown(0, 1, 0);
                dgInfo.Modified = true;

                ClickMenu(form, "MainMenuItem_FileSave");

                Assert.StartsWith("FileType=OuDia", File.ReadAllText(sFile, Encoding.GetEncoding("shift-jis")));
                DiagramInfoInterface opened = new DiagramInfoInterface();
                new OuDiaInterface.OuDiaInterface(opened).OnOpen(sFile);
                Assert.Contains("D 101 type0 東町0601/0601", Describe(opened));
                dgInfo.Modified = false;
                form.Close();
            }
        }

        [Fact]
        public void ClosingAModifiedDiagramAsksFirst()
        {
            using (Sujitaro.Form1 form = new Sujitaro.Form1())
            {
                form.Show();
                GetDiagramInfo(form).Modified = true;

                // [いいえ]なら閉じない
                using (DialogWatcher watcher = new DialogWatcher(dialog => { dialog.DialogResult = DialogResult.No; return true; }))
                {
                    ClickMenu(form, "MainMenuItem_FileClose");
                    Assert.Single(watcher.Texts);
                }
                Assert.True(form.Visible);

                // [はい]なら閉じる
                using (DialogWatcher watcher = new DialogWatcher(dialog => { dialog.DialogResult = DialogResult.Yes; return true; }))
                {
                    form.Close();
                }
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void NewAsksWhenModifiedThenClearsEverything()
        {
            using (Sujitaro.Form1 form = new Sujitaro.Form1())
            {
                form.Show();
                DiagramInfoInterface dgInfo = GetDiagramInfo(form);
                string sFile = Path.Combine(TestDiagram.CreateTempFolder(), "small.xml");
                TestDiagram.CreateSmall().OnSave(sFile);
                dgInfo.OnOpenFile(sFile);
                dgInfo.Modified = true;

                using (DialogWatcher watcher = new DialogWatcher(dialog => { dialog.DialogResult = DialogResult.Yes; return true; }))
                {
                    ClickMenu(form, "MainMenuItem_FileNew");
                    Assert.Single(watcher.Texts);
                }

                Assert.Empty(dgInfo.GetAllStationNames());
                Assert.Equal(0, dgInfo.GetTrainInfo().GetTrainCount(true) + dgInfo.GetTrainInfo().GetTrainCount(false));
                Assert.False(dgInfo.Modified);
                form.Close();
            }
        }
    }
}
