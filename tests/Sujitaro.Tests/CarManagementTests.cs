using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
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
                main.Select(true, (0, 0));
                using (new DialogWatcher(dialog =>
                {
                    dialog.BeginInvoke((Action)(() =>
                    {
                        DialogWatcher.Find<ComboBox>(dialog, "StartStationComboBox").SelectedItem = "中央";
                        DialogWatcher.Find<ComboBox>(dialog, "EndStationComboBox").SelectedItem = "港";
                        DialogWatcher.Find<Button>(dialog, "AddButton").PerformClick();
                        DialogWatcher.Find<Button>(dialog, "OKButton").PerformClick();
                    }));
                    return true;
                }))
                {
                    main.ClickMenu("MainMenuItem_EditSplitMerge");
                }

                TrainSplitMergeInfo info = main.DgInfo.CarMgmtLib.TrnSplitMergeInfo;
                Assert.Equal(1, info.GetItemCount("101"));
                Assert.Equal("中央", info.GetStartStnName("101", 0));
                Assert.Equal("港", info.GetEndStnName("101", 0));
                Assert.True(main.DgInfo.Modified);

                string[] row = null;
                using (new DialogWatcher(dialog =>
                {
                    dialog.BeginInvoke((Action)(() =>
                    {
                        DataGridView view = DialogWatcher.AllControls(dialog).OfType<DataGridView>().Single();
                        row = view.Rows.Cast<DataGridViewRow>().Single().Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()).ToArray();
                        DialogWatcher.Find<Button>(dialog, "CloseButton").PerformClick();
                    }));
                    return true;
                }))
                {
                    main.ClickMenu("MainMenuItem_ViewTrainSplitMerge");
                }
                Assert.Equal(new[] { "101", "Down", "1", "中央", "港" }, row);

                TrainSplitMergeInfo saved = TestDiagram.SaveAndOpen(main.DgInfo).CarMgmtLib.TrnSplitMergeInfo;
                Assert.Equal("中央", saved.GetStartStnName("101", 0));
            }
        }

        [Fact]
        public void CarManagementAddedFromTheDiagramIsRenumberedAndSaved()
        {
            DiagramInfoInterface source = TestDiagram.CreateSmall();
            source.CarMgmtLib.TrnSplitMergeInfo.AddNewItem("101", "中央", "港");
            using (MainWindow main = new MainWindow(source))
            {
                DiagramPictureBoxInterface dgPct = main.Get<DiagramPictureBoxInterface>("dgPctIntfc");
                main.ClickDiagram(TestDiagram.X(6, 6), TestDiagram.Y(1));
                dgPct.DDrawingInfo.IsControlKeyPushing = true;
                main.ClickDiagram(TestDiagram.X(6, 44), TestDiagram.Y(1));
                dgPct.DDrawingInfo.IsControlKeyPushing = false;
                Assert.Equal(2, dgPct.DDrawingInfo.GetSelectedTrainCount());

                // 101の付属編成を102の基本編成につなぐ
                using (new DialogWatcher(dialog =>
                {
                    DialogWatcher.Find<ListBox>(dialog, "Cars1ListBox").SelectedIndex = 1;
                    DialogWatcher.Find<ListBox>(dialog, "Cars2ListBox").SelectedIndex = 0;
                    DialogWatcher.Find<Button>(dialog, "OKButton").PerformClick();
                    return true;
                }))
                {
                    main.Get<ToolStripMenuItem>("contextMenuItem_CarMngmtAdd").PerformClick();
                }
                CarManagementInfo carInfo = main.DgInfo.CarMgmtLib.CarMgmtInfo;
                CarManagementItem item = carInfo.FindCarManagementItem("102");
                Assert.NotNull(item);
                Assert.Equal(new[] { "101S1", "102" }, item.GetTrainIDs().ToArray());
                int nIndex = carInfo.GetCarManagementItems().IndexOf(item);

                // すべての項目：選んだ車両運用の番号を変える
                using (new DialogWatcher(dialog =>
                {
                    if (dialog is FormCarMngmtEdit)
                    {
                        dialog.BeginInvoke((Action)(() =>
                        {
                            DialogWatcher.Find<ListBox>(dialog, "CarMgmtListBox").SelectedIndex = nIndex;
                            DialogWatcher.Find<Button>(dialog, "ModifyButton").PerformClick();
                            DialogWatcher.Find<Button>(dialog, "OKButton").PerformClick();
                        }));
                    }
                    else
                    {
                        DialogWatcher.AllControls(dialog).OfType<ComboBox>().Single().Text = "A1";
                        DialogWatcher.Find<Button>(dialog, "OKButton").PerformClick();
                    }
                    return true;
                }))
                {
                    main.ClickMenu("MainMenuItem_EditCarManagementAllItems");
                }
                Assert.Equal("A1", main.DgInfo.CarMgmtLib.CarMgmtInfo.FindCarManagementItem("102").CarMgmtNumber);

                // 車両運用を描くダイヤグラム
                main.DgInfo.dgSetting.bCarMgmt = true;
                using (Bitmap bitmap = new Bitmap(2000, 300))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    typeof(Sujitaro.Form1).GetMethod("DiagramPictureBox_Paint", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(main.Form, new object[] { null, new PaintEventArgs(g, new Rectangle(0, 0, 2000, 300)) });
                }

                CarManagementItem saved = TestDiagram.SaveAndOpen(main.DgInfo).CarMgmtLib.CarMgmtInfo.FindCarManagementItem("102");
                Assert.Equal("A1", saved.CarMgmtNumber);
                Assert.Equal(new[] { "101S1", "102" }, saved.GetTrainIDs().ToArray());
            }
        }

        [Fact]
        public void CarManagementNumberInUseIsRefused()
        {
            DiagramInfoInterface dgInfo = TestDiagram.CreateSmall();
            CarManagementInfo carInfo = dgInfo.CarMgmtLib.CarMgmtInfo;
            carInfo.AddCarConnectionInfoWithThisTrainOnly("101");
            carInfo.AddCarConnectionInfoWithThisTrainOnly("103");
            string sOther = carInfo.GetCarManagementNumber(1);

            DialogResult result = DialogResult.None;
            using (DialogWatcher watcher = new DialogWatcher())
            using (FormCarMngmtNumSelect form = new FormCarMngmtNumSelect(carInfo.GetCarManagementNumber(0), carInfo))
            {
                form.Show();
                DialogWatcher.AllControls(form).OfType<ComboBox>().Single().Text = sOther;
                DialogWatcher.Find<Button>(form, "OKButton").PerformClick();
                Application.DoEvents();
                result = form.DialogResult;
                Assert.Single(watcher.Texts);
                Assert.Equal(carInfo.GetCarManagementNumber(0), form.GetCarMngmtNum());
            }
            Assert.NotEqual(DialogResult.OK, result);
        }

        [Fact]
        public void CarManagementByTrainConnectionsOpensAndCloses()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                using (new DialogWatcher(dialog =>
                {
                    DialogWatcher.Find<Button>(dialog, "CloseButton").PerformClick();
                    return true;
                }))
                {
                    main.ClickMenu("MainMenuItem_EditCarManagementTrainsConnections");
                }
                Assert.False(main.Form.IsDisposed);
            }
        }
    }
}
