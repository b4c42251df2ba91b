/*
 * Checks that diagrams survive saving and reopening as .xml and as OuDia .oud, that a file which
 * cannot be read leaves the current diagram as it was, and that closing or starting a new diagram
 * asks first when there are unsaved changes. Describe turns a diagram into plain text, and most
 * tests compare that text before and after a round trip. MainWindow drives the real Form1 menus,
 * and DialogWatcher counts or answers the message boxes that appear. Each file is written into a
 * fresh folder from TestDiagram.CreateTempFolder.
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
    /// ファイル：.xmlの保存と読み込み、.oudの読み込みと保存、変更があるときの確認
    /// </summary>
    public class FileTests
    {
        /// <summary>
        /// 路線・駅・列車・時刻を比べられる文字列にする
        /// </summary>
        public static string Describe(DiagramInfoInterface dgInfo)
        {
            // The text has one line per route with its station names joined by commas, then one
            // line per train, all down trains first and then all up trains.
            StringBuilder sb = new StringBuilder();
            foreach (LineInfo line in dgInfo.GetLineInfoList())
            {
                sb.AppendLine(string.Join(",", line.GetStationInfo().GetStationNames()));
            }
            foreach (bool bIsDown in new[] { true, false })
            {
                foreach (TrainItem train in dgInfo.GetTrainInfo().GetTrains(bIsDown))
                {
                    // Each train line starts with its direction letter, ID and type index, for
                    // example "D 101 type0".
                    sb.Append(bIsDown ? "D " : "U ").Append(train.ID).Append(" type").Append(train.Type);
                    // The station names come in GetAllStationNames order and are kept only where
                    // the train has a timetable item, so stations without an entry leave nothing
                    // in the text.
                    foreach (string sName in dgInfo.GetAllStationNames().Where(train.FindThisTimeTableItem))
                    {
                        // Each station shows GetTime(false) and then GetTime(true) as HHmm, so
                        // seconds and the date are dropped. With a one-minute stop, 西浜 reads
                        // 0611/0612.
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
            // The one-minute stop makes the two times at 西浜 differ, so the round trip has to keep
            // both of them and not just one.
            dgInfo.GetTrainInfo().GetTrains(true)[0].SetStopTime("西浜", new TimeSpan(0, 1, 0));

            DiagramInfoInterface opened = TestDiagram.SaveAndOpen(dgInfo);

            Assert.Equal(Describe(dgInfo), Describe(opened));
            // Shows the stored times: the 1-minute stop at 西浜 gives 0611/0612, and stations with
            // no stop repeat the same time.
            Assert.Contains("D 101 type0 東町0600/0600 中央0606/0606 西浜0611/0612 港0618/0618", Describe(opened));
            // A diagram that has just been opened counts as unchanged.
            Assert.False(opened.Modified);
        }

        [Fact]
        public void FileThatIsNotADiagramIsRefusedAndChangesNothing()
        {
            DiagramInfoInterface dgInfo = TestDiagram.CreateSmall();
            string sBefore = Describe(dgInfo);
            string sFile = Path.Combine(TestDiagram.CreateTempFolder(), "other.xml");
            // The file is valid XML but is not a diagram, so it is refused before any train is
            // read.
            File.WriteAllText(sFile, "<html><body><p>not a diagram</p></body></html>");

            using (DialogWatcher watcher = new DialogWatcher())
            {
                // Opening returns false, and exactly one message box is expected.
                Assert.False(dgInfo.OnOpenFile(sFile));
                Assert.Single(watcher.Texts);
            }
            Assert.Equal(sBefore, Describe(dgInfo));

            // 列車の途中で読めなくなるダイヤグラムのファイル
            string sBroken = Path.Combine(TestDiagram.CreateTempFolder(), "broken.xml");
            // The same diagram is saved first so that the broken file starts out as a valid
            // diagram.
            dgInfo.OnSave(sBroken);
            // Every type value of 0 is replaced with the text x, which cannot be read as a type.
            File.WriteAllText(sBroken, File.ReadAllText(sBroken).Replace("<Typ>0</Typ>", "<Typ>x</Typ>"));
            using (DialogWatcher watcher = new DialogWatcher())
            {
                Assert.False(dgInfo.OnOpenFile(sBroken));
                Assert.Single(watcher.Texts);
            }
            // The diagram held before the open must be unchanged even though this file got past
            // its routes.
            Assert.Equal(sBefore, Describe(dgInfo));
        }

        /// <summary>
        /// 北・中・南の3駅、普通・快速の2種別の.oudファイルを書く（kudari、nobori：列車ごとの行）
        /// </summary>
        private static string WriteOuDia(string[] kudari, string[] nobori)
        {
            // The file has the stations 北, 中 and 南. Only 中 is given Hatsuchaku times, so it holds
            // both an arrival and a departure. The type 普通 is solid and bold, and 快速 is Hasen. The
            // kudari and nobori lines are placed inside the Kudari. and Nobori. sections of a
            // single Dia.
            string sFile = Path.Combine(TestDiagram.CreateTempFolder(), "small.oud");
            File.WriteAllText(sFile, string.Join("\r\n", new[] {
                "FileType=OuDia.1.02", "Rosen.", "Rosenmei=small",
                "Eki.", "Ekimei=北", "Ekijikokukeisiki=Jikokukeisiki_Hatsu", "Ekikibo=Ekikibo_Ippan", ".",
                "Eki.", "Ekimei=中", "Ekijikokukeisiki=Jikokukeisiki_Hatsuchaku", "Ekikibo=Ekikibo_Ippan", ".",
                "Eki.", "Ekimei=南", "Ekijikokukeisiki=Jikokukeisiki_Hatsu", "Ekikibo=Ekikibo_Ippan", ".",
                "Ressyasyubetsu.", "Syubetsumei=普通", "DiagramSenColor=FF000000", "DiagramSenStyle=SenStyle_Jissen", "DiagramSenIsBold=1", "StopMarkDrawType=EStopMarkDrawType_DrawOnStop", ".",
                "Ressyasyubetsu.", "Syubetsumei=快速", "DiagramSenColor=FF0000FF", "DiagramSenStyle=SenStyle_Hasen", "StopMarkDrawType=EStopMarkDrawType_DrawOnStop", ".",
                "Dia.", "DiaName=平日", "Kudari." }.Concat(kudari).Concat(new[] { ".", "Nobori." }).Concat(nobori).Concat(new[] {
                ".", ".", "KitenJikoku=000", "." })) + "\r\n", Encoding.GetEncoding("shift-jis"));
            // The lines are joined with CRLF, a CRLF is added at the end, and the text is written
            // as Shift-JIS.
            return sFile;
        }

        [Fact]
        public void OuDiaFileIsOpenedAndSavedInItsOwnFormat()
        {
            // In EkiJikoku, "1;/800" is a departure at 8:00, "1;808/810" is an arrival and a
            // departure, and "1;820/" is an arrival only. For the up train 202 the entries run 南,
            // 中, 北. So "2" marks 中 as passed, and 915 lands on 北, as the assertions below check.
            string sFile = WriteOuDia(
                new[] { "Ressya.", "Houkou=Kudari", "Syubetsu=1", "Ressyabangou=201", "Ressyamei=はまかぜ", "Gousuu=3", "EkiJikoku=1;/800,1;808/810,1;820/", ".",
                    "Ressya.", "Houkou=Kudari", "Syubetsu=0", "Ressyabangou=203", "EkiJikoku=1;/2340,1;2350/2355,1;2359/", "." },
                new[] { "Ressya.", "Houkou=Nobori", "Syubetsu=0", "Ressyabangou=202", "EkiJikoku=1;/900,2,1;915/", "." });
            // A null source opens an empty window, and Open then loads the .oud through the File >
            // Open dialog.
            using (MainWindow main = new MainWindow(null))
            {
                main.Open(sFile);

                DiagramInfoInterface dgInfo = main.DgInfo;
                Assert.Equal(new[] { "北", "中", "南" }, dgInfo.GetAllStationNames().ToArray());
                Assert.Equal(new[] { "普通", "快速" }, dgInfo.dgSetting.GetTrainTypes().ToArray());
                // 快速 is written as SenStyle_Hasen, and it must come in as NarrowDot.
                Assert.Equal(DiagramEnums.LineType.NarrowDot, dgInfo.dgSetting.GetTrainTypeSettings()[1].LnType);
                string sDescription = Describe(dgInfo);
                Assert.Contains("D 201 type1 北0800/0800 中0808/0810 南0820/0820", sDescription);
                Assert.Contains("U 202 type0 北0915/0915", sDescription);
                Assert.True(main.Train(false, 0).IsPassage("中"));
                // Train 203 arrives at 中 at 23:50 and leaves at 23:55, which is the 5-minute stop
                // checked here.
                Assert.Equal(new TimeSpan(0, 5, 0), main.Train(true, 1).GetStopTimeSpan("中"));

                // File > Save：開いた.oudにOuDia形式のまま保存する
                main.Train(true, 0).SetTimeDown(0, 1, 0);
                dgInfo.Modified = true;
                // Save writes back to the .oud file that was opened, not to an .xml file.
                main.ClickMenu("MainMenuItem_FileSave");

                Assert.False(dgInfo.Modified);
                string sSaved = File.ReadAllText(sFile, Encoding.GetEncoding("shift-jis"));
                Assert.StartsWith("FileType=OuDia", sSaved);
                Assert.Contains("Houkou=Nobori", sSaved);
                // Train 203 has no Gousuu line, and saving must not give it one with -1.
                Assert.DoesNotContain("Gousuu=-1", sSaved);
                DiagramInfoInterface opened = new DiagramInfoInterface();
                // The file is reopened through OuDiaInterface on its own, so what is checked comes
                // from the saved file and not from the open window.
                Assert.True(new OuDiaInterface.OuDiaInterface(opened).OnOpen(sFile));
                Assert.Equal(Describe(dgInfo), Describe(opened));
                Assert.Contains("D 201 type1 北0801/0801", Describe(opened));
                // The bold solid line of 普通 must come back as ThickSolid.
                Assert.Equal(DiagramEnums.LineType.ThickSolid, opened.dgSetting.GetTrainTypeSettings()[0].LnType);
                Assert.Equal(DiagramEnums.LineType.NarrowDot, opened.dgSetting.GetTrainTypeSettings()[1].LnType);
                Assert.Equal(new[] { "はまかぜ", "3" }, new[] { opened.GetTrainInfo().GetTrain(true, 0).Name, opened.GetTrainInfo().GetTrain(true, 0).NameNum.ToString() });

                // 書けなかったときは変更ありのまま
                dgInfo.Modified = true;
                // Deleting the folder makes the next save fail.
                Directory.Delete(Path.GetDirectoryName(sFile), true);
                using (DialogWatcher watcher = new DialogWatcher())
                {
                    main.ClickMenu("MainMenuItem_FileSave");
                    Assert.Single(watcher.Texts);
                }
                // A save that fails must not clear the modified flag.
                Assert.True(dgInfo.Modified);
            }
        }

        [Fact]
        public void OuDiaTrainsWithoutNumberAreOpenedEditedAndSaved()
        {
            // Neither train has a Ressyabangou, so both have an empty number.
            string sFile = WriteOuDia(
                new[] { "Ressya.", "Houkou=Kudari", "Syubetsu=0", "EkiJikoku=1;/800,1;808/810,1;820/", ".",
                    "Ressya.", "Houkou=Kudari", "Syubetsu=0", "EkiJikoku=1;/900,1;908/910,1;920/", "." },
                new string[0]);
            using (MainWindow main = new MainWindow(null))
            {
                main.Open(sFile);

                // Both trains are kept even though their numbers are the same empty value.
                Assert.Equal(2, main.DgInfo.GetTrainInfo().GetTrainCount(true));
                // Column 4 is the second train, because Select maps train index n to grid column n
                // + 3.
                Assert.Equal("900", main.GridView(true).GetCellValue(4, 2));

                // 番号のない列車のまま.xmlに保存して開き直す
                Assert.Equal(2, TestDiagram.SaveAndOpen(main.DgInfo).GetTrainInfo().GetTrainCount(true));

                // 番号のない列車どうしでも列車の変更・番号の一括付与ができる
                main.Select(true, (0, 0));
                // The train-modify dialog is confirmed without any change, which must work for a
                // train with no number.
                using (DialogWatcher.Answering(dialog => DialogWatcher.Click(dialog, "OKButton")))
                {
                    main.ClickMenu("MainMenuItem_EditTrainModify");
                }
                // Both unnumbered trains are selected so that they are numbered together.
                main.Select(true, (0, 0), (1, 0));
                using (DialogWatcher.Answering(dialog =>
                {
                    DialogWatcher.Find<TextBox>(dialog, "NumberTextBox").Text = "701";
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("MainMenuItem_EditTrainModifyAllTrainNumber");
                }
                // Numbering starts from 701, and the second train gets 703.
                Assert.Equal(new[] { "701", "703" }, main.DgInfo.GetTrainInfo().GetTrains(true).Select(t => t.ID).ToArray());
            }
        }

        [Fact]
        public void OuDiaFileThatIsRefusedChangesNothing()
        {
            string sFile = Path.Combine(TestDiagram.CreateTempFolder(), "broken.oud");
            // The file has the OuDia header but its Rosen. section has only an unknown key and is
            // never closed, so reading it must fail.
            File.WriteAllText(sFile, "FileType=OuDia.1.02\r\nRosen.\r\nFoo=1\r\n");
            // The constructor has already saved the small diagram as diagram.xml and opened it.
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                string sBefore = Describe(main.DgInfo);
                List<string> messages = new List<string>();

                // The answer callback handles every dialog except the file dialog. It records each
                // message and closes the dialog so the menu click can return.
                main.Open(sFile, "MainMenuItem_FileOpen", dialog => { messages.Add(dialog.Text); dialog.Close(); });

                Assert.NotEmpty(messages);
                Assert.Equal(sBefore, Describe(main.DgInfo));
                // The window title still names the file opened before.
                Assert.Equal("Sujitaro - diagram.xml", main.Form.Text);
            }
        }

        [Fact]
        public void SavedAsOuDiaReadsBackTheSameTrains()
        {
            DiagramInfoInterface dgInfo = TestDiagram.CreateSmall();
            string sFile = Path.Combine(TestDiagram.CreateTempFolder(), "small.oud");

            // A single-route diagram is converted to .oud and read back first, before the branch
            // routes are added.
            new OuDiaInterface.OuDiaInterface(dgInfo).OnSave(sFile, "small.xml");
            DiagramInfoInterface opened = new DiagramInfoInterface();

            Assert.True(new OuDiaInterface.OuDiaInterface(opened).OnOpen(sFile));
            Assert.Equal(Describe(dgInfo), Describe(opened));

            // 中央に入る路線と港に入る路線、その列車と、中央に停車する本線の列車
            TestDiagram.AddLine(dgInfo, "H1-中央", "", "中央", "H1", "H2");
            TestDiagram.AddLine(dgInfo, "M1-港", "", "港", "M1", "M2");
            // Trains 301 and 401 run from their branch stations onto the main route, with times at
            // 8:00, 8:05, 8:10 and 9:00, 9:05, 9:10.
            TestDiagram.AddTrainThrough(dgInfo, true, "301", 0, new[] { "H1", "H2", "中央" }, 8, 0, 8, 5, 8, 10);
            TestDiagram.AddTrainThrough(dgInfo, true, "401", 0, new[] { "M1", "M2", "港" }, 9, 0, 9, 5, 9, 10);
            // A 1-minute stop at 中央 for the first down train gives one main-route train two
            // different times at the junction.
            dgInfo.GetTrainInfo().GetTrains(true)[0].SetStopTime("中央", new TimeSpan(0, 1, 0));
            // The trains' start and stop station data is refreshed against the new route list
            // before saving.
            dgInfo.GetTrainInfo().SetupStartStopStationsInfo(dgInfo.GetLineInfoList());
            new OuDiaInterface.OuDiaInterface(dgInfo).OnSave(sFile, "small.xml");
            opened = new DiagramInfoInterface();

            Assert.True(new OuDiaInterface.OuDiaInterface(opened).OnOpen(sFile));
            // The branched diagram must come back from .oud with the same text as before.
            Assert.Equal(Describe(dgInfo), Describe(opened));
        }

        [Fact]
        public void ClosingAModifiedDiagramAsksFirst()
        {
            using (MainWindow main = new MainWindow(null))
            {
                // Setting the modified flag is what makes closing ask first.
                main.DgInfo.Modified = true;

                // [いいえ]なら閉じない
                using (DialogWatcher watcher = DialogWatcher.Answering(DialogResult.No))
                {
                    // The menu shows one question, and the answer No keeps the window open.
                    main.ClickMenu("MainMenuItem_FileClose");
                    Assert.Single(watcher.Texts);
                }
                Assert.True(main.Form.Visible);

                // [はい]なら閉じる
                using (DialogWatcher watcher = DialogWatcher.Answering(DialogResult.Yes))
                {
                    // The answer Yes lets the window close. Dispose later clears the flag before
                    // it closes the form again.
                    main.Form.Close();
                }
                Assert.False(main.Form.Visible);
            }
        }

        [Fact]
        public void NewAsksWhenModifiedThenClearsEverything()
        {
            DiagramInfoInterface source = TestDiagram.CreateSmall();
            // A split/merge entry is added for train 101 so that New has to clear more than the
            // routes and trains.
            source.CarMgmtLib.TrnSplitMergeInfo.AddNewItem("101", "中央", "港");
            using (MainWindow main = new MainWindow(source))
            {
                // The entry has to survive the save and reopen done by the MainWindow constructor.
                Assert.Equal(1, main.DgInfo.CarMgmtLib.TrnSplitMergeInfo.GetItemCount("101"));
                main.DgInfo.Modified = true;

                using (DialogWatcher watcher = DialogWatcher.Answering(DialogResult.Yes))
                {
                    // The answer Yes to the single question lets New go ahead.
                    main.ClickMenu("MainMenuItem_FileNew");
                    Assert.Single(watcher.Texts);
                }

                // After New there are no stations, no trains in either direction, no split/merge
                // entries and no pending changes.
                Assert.Empty(main.DgInfo.GetAllStationNames());
                Assert.Equal(0, main.DgInfo.GetTrainInfo().GetTrainCount(true) + main.DgInfo.GetTrainInfo().GetTrainCount(false));
                Assert.Empty(main.DgInfo.CarMgmtLib.TrnSplitMergeInfo.GetTrnSplitMergeItemsDic());
                Assert.False(main.DgInfo.Modified);
            }
        }
    }
}
