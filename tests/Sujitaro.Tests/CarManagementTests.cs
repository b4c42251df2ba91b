/*
 * Exercises train split/merge and car management data through the main window's menus, context
 * menu and diagram clicks. Each test checks the in-memory CarMgmtLib state and then, where it
 * saves, that the same values come back after a SaveAndOpen round trip. The dialogs are answered
 * by DialogWatcher callbacks. These callbacks tell the dialogs apart by type, since one menu
 * command can open several in turn. The last test shows that the number editor keeps its dialog
 * open when a number already in use is entered. A timer then enters a free number.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DiagramInfo;
using DiagramPictureBox;
using Xunit;

namespace Sujitaro.Tests
{
    /// <summary>
    /// 分割/併合と車両運用
    /// </summary>
    public class CarManagementTests
    {
        [Fact]
        public void SplitMergeFromTheTimetableIsStoredShownAndSaved()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                // The item that follows is stored under 101, the train this selection picks for
                // the split/merge dialog.
                main.Select(true, (0, 0));
                using (DialogWatcher.Answering(dialog =>
                {
                    DialogWatcher.Find<ComboBox>(dialog, "StartStationComboBox").SelectedItem = "中央";
                    DialogWatcher.Find<ComboBox>(dialog, "EndStationComboBox").SelectedItem = "港";
                    DialogWatcher.Click(dialog, "AddButton");
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("MainMenuItem_EditSplitMerge");
                }

                TrainSplitMergeInfo info = main.DgInfo.CarMgmtLib.TrnSplitMergeInfo;
                Assert.Equal(1, info.GetItemCount("101"));
                Assert.Equal("中央", info.GetStartStnName("101", 0));
                Assert.Equal("港", info.GetEndStnName("101", 0));
                // Adding the item marks the diagram as changed.
                Assert.True(main.DgInfo.Modified);

                string[] row = null;
                using (DialogWatcher.Answering(dialog =>
                {
                    DataGridView view = DialogWatcher.AllControls(dialog).OfType<DataGridView>().Single();
                    row = DialogWatcher.Rows(view).Single();
                    DialogWatcher.Click(dialog, "CloseButton");
                }))
                {
                    main.ClickMenu("MainMenuItem_ViewTrainSplitMerge");
                }
                // The view's row gives the train, its direction, the item count and the start and
                // end stations.
                Assert.Equal(new[] { "101", "Down", "1", "中央", "港" }, row);

                // Reading back from the saved file shows that the split/merge item is written and
                // loaded.
                TrainSplitMergeInfo saved = TestDiagram.SaveAndOpen(main.DgInfo).CarMgmtLib.TrnSplitMergeInfo;
                Assert.Equal("中央", saved.GetStartStnName("101", 0));
            }
        }

        [Fact]
        public void CarManagementAddedFromTheDiagramIsRenumberedAndSaved()
        {
            DiagramInfoInterface source = TestDiagram.CreateSmall();
            // This split item is what gives 101 the attached set that appears below as 101S1.
            source.CarMgmtLib.TrnSplitMergeInfo.AddNewItem("101", "中央", "港");
            using (MainWindow main = new MainWindow(source))
            {
                DiagramPictureBoxInterface dgPct = main.Get<DiagramPictureBoxInterface>("dgPctIntfc");
                main.ClickDiagram(TestDiagram.X(6, 6), TestDiagram.Y(1));
                // With the control key flag set, the second click adds 102 to the selection
                // instead of replacing 101.
                dgPct.DDrawingInfo.IsControlKeyPushing = true;
                main.ClickDiagram(TestDiagram.X(6, 44), TestDiagram.Y(1));
                dgPct.DDrawingInfo.IsControlKeyPushing = false;
                Assert.Equal(2, dgPct.DDrawingInfo.GetSelectedTrainCount());

                // 101の付属編成を102の基本編成につなぐ
                using (DialogWatcher.Answering(dialog =>
                {
                    // Index 1 in the first list is 101's attached set and index 0 in the second is
                    // 102's main set, which produces the item 101S1 → 102.
                    DialogWatcher.Find<ListBox>(dialog, "Cars1ListBox").SelectedIndex = 1;
                    DialogWatcher.Find<ListBox>(dialog, "Cars2ListBox").SelectedIndex = 0;
                    DialogWatcher.Click(dialog, "OKButton");
                }))
                {
                    main.ClickMenu("contextMenuItem_CarMngmtAdd");
                }
                CarManagementInfo carInfo = main.DgInfo.CarMgmtLib.CarMgmtInfo;
                CarManagementItem item = carInfo.FindCarManagementItem("102");
                Assert.NotNull(item);
                Assert.Equal(new[] { "101S1", "102" }, item.GetTrainIDs().ToArray());
                // The index is taken now so the later list dialog selects this same item.
                int nIndex = carInfo.GetCarManagementItems().IndexOf(item);

                // すべての項目：選んだ車両運用の番号を変える
                using (DialogWatcher.Answering(dialog =>
                {
                    // The all-items editor opens first; its modify button opens a second dialog,
                    // which has one combo box for the new number.
                    if (dialog is FormCarMngmtEdit)
                    {
                        DialogWatcher.Find<ListBox>(dialog, "CarMgmtListBox").SelectedIndex = nIndex;
                        DialogWatcher.Click(dialog, "ModifyButton");
                        DialogWatcher.Click(dialog, "OKButton");
                    }
                    else
                    {
                        DialogWatcher.AllControls(dialog).OfType<ComboBox>().Single().Text = "A1";
                        DialogWatcher.Click(dialog, "OKButton");
                    }
                }))
                {
                    main.ClickMenu("MainMenuItem_EditCarManagementAllItems");
                }
                Assert.Equal("A1", main.DgInfo.CarMgmtLib.CarMgmtInfo.FindCarManagementItem("102").CarMgmtNumber);

                CarManagementItem saved = TestDiagram.SaveAndOpen(main.DgInfo).CarMgmtLib.CarMgmtInfo.FindCarManagementItem("102");
                Assert.Equal("A1", saved.CarMgmtNumber);
                Assert.Equal(new[] { "101S1", "102" }, saved.GetTrainIDs().ToArray());
            }
        }

        [Fact]
        public void ByTrainConnectionsEditsTheNumberAndRefusesOneInUse()
        {
            DiagramInfoInterface source = TestDiagram.CreateSmall();
            CarManagementInfo sourceCarInfo = source.CarMgmtLib.CarMgmtInfo;
            // Joins down train 0 and up train 0 (101 and 102) into one item before the window
            // opens.
            Assert.True(sourceCarInfo.AddCarManagementInfo(new[] { source.GetTrainInfo().GetTrain(true, 0), source.GetTrainInfo().GetTrain(false, 0) }.ToList(), -1, -1, source.CarMgmtLib.TrnSplitMergeInfo));
            // 103 gets an item of its own, and its number is the one the test later tries to
            // reuse.
            sourceCarInfo.AddCarConnectionInfoWithThisTrainOnly("103");
            string sInUse = sourceCarInfo.FindCarManagementItem("103").CarMgmtNumber;
            using (MainWindow main = new MainWindow(source))
            {
                bool bStayedOpen = false;
                // 港で下り→上りの折り返し（101→102）を選び、編集 > 変更で番号を指定する
                using (DialogWatcher watcher = DialogWatcher.Answering(dialog =>
                {
                    if (dialog is FormCarMngmtEditByTrainConnections)
                    {
                        DialogWatcher.Find<ComboBox>(dialog, "StationComboBox").SelectedItem = "港";
                        // Index 1 selects the direction that lists the 101 → 102 turnaround at 港.
                        DialogWatcher.Find<ComboBox>(dialog, "DirectionComboBox").SelectedIndex = 1;
                        DialogWatcher.Click(dialog, "SelectAllButton");
                        DialogWatcher.Click(dialog, "EditButton");
                        DialogWatcher.Click(dialog, "CloseButton");
                    }
                    else if (dialog is FormCarMgmtNumEdit)
                    {
                        DialogWatcher.Click(dialog, "ModifyButton");
                        DialogWatcher.Click(dialog, "CloseButton");
                    }
                    else if (dialog is FormCarMngmtNumSelect)
                    {
                        // 103の番号は使えない：少し後にもダイアログは開いたまま
                        ComboBox number = DialogWatcher.AllControls(dialog).OfType<ComboBox>().Single();
                        number.Text = sInUse;
                        DialogWatcher.Click(dialog, "OKButton");
                        // The duplicate number makes the program show a message, so the retry is
                        // queued on a WinForms timer, which runs on the UI thread once the message
                        // has been answered.
                        Timer later = new Timer { Interval = 300 };
                        later.Tick += (sender, e) =>
                        {
                            later.Stop();
                            // Visible still true after the refused OK shows the number dialog was
                            // not closed.
                            bStayedOpen = dialog.Visible;
                            number.Text = "A2";
                            DialogWatcher.Click(dialog, "OKButton");
                        };
                        later.Start();
                    }
                    else
                    {
                        dialog.Close();
                    }
                }))
                {
                    main.ClickMenu("MainMenuItem_EditCarManagementTrainsConnections");
                    // The refusal message must mention "duplicated".
                    Assert.Contains(watcher.Texts, text => text.Contains("duplicated"));
                }

                Assert.True(bStayedOpen);
                Assert.Equal("A2", main.DgInfo.CarMgmtLib.CarMgmtInfo.FindCarManagementItem("101").CarMgmtNumber);
                // 103 keeps its number, so the refused entry changed nothing.
                Assert.Equal(sInUse, main.DgInfo.CarMgmtLib.CarMgmtInfo.FindCarManagementItem("103").CarMgmtNumber);
            }
        }
    }
}
