using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DiagramInfo;
using Xunit;

namespace Sujitaro.Tests
{
    /// <summary>
    /// 路線・駅の編集と、時刻表グリッドへの時刻の入力
    /// </summary>
    public class LineStationTimeTests
    {
        private static object GetField(object target, string sName)
        {
            return target.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(target);
        }

        [Fact]
        public void LineIsAddedWithTheNameGivenInFormNewName()
        {
            DiagramInfoInterface dgInfo = TestDiagram.CreateStationsOnly();

            DialogResult result;
            using (new DialogWatcher(dialog =>
            {
                if (dialog is FormLines)
                {
                    // 路線を追加し、終わったらOK
                    dialog.BeginInvoke((Action)(() =>
                    {
                        DialogWatcher.Find<Button>(dialog, "AddButton").PerformClick();
                        DialogWatcher.Find<Button>(dialog, "OKButton").PerformClick();
                    }));
                }
                else
                {
                    DialogWatcher.Find<TextBox>(dialog, "textBox1").Text = "Branch";
                    DialogWatcher.ClickLater(dialog, "OKButton");
                }
                return true;
            }))
            {
                result = dgInfo.OnEditLines();
            }

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(2, dgInfo.GetLineCount());
            Assert.Equal("Branch", dgInfo.GetLineInfo(1).Name);
            Assert.True(dgInfo.Modified);
        }

        [Fact]
        public void StationsAddedInFormStationsShowInTheGrids()
        {
            using (Sujitaro.Form1 form = new Sujitaro.Form1())
            {
                form.Show();
                using (new DialogWatcher(dialog =>
                {
                    dialog.BeginInvoke((Action)(() =>
                    {
                        DialogWatcher.Find<Button>(dialog, "AddButton").PerformClick();
                        DialogWatcher.Find<Button>(dialog, "AddButton").PerformClick();
                        DialogWatcher.Find<Button>(dialog, "OkButton").PerformClick();
                    }));
                    return true;
                }))
                {
                    ((ToolStripMenuItem)GetField(form, "MainMenuItem_EditStation")).PerformClick();
                }

                DiagramInfoInterface dgInfo = (DiagramInfoInterface)GetField(form, "dgInfoIntfc");
                Assert.Equal(2, dgInfo.GetAllStationNames().Count);
                MyDataGridView.MyDataGridView down = (MyDataGridView.MyDataGridView)GetField(form, "MyDiagramGridViewDown");
                MyDataGridView.MyDataGridView up = (MyDataGridView.MyDataGridView)GetField(form, "MyDiagramGridViewUp");
                Assert.Equal(dgInfo.GetAllStationNames()[0], down.GetCellValue(1, 1));
                Assert.Equal(dgInfo.GetAllStationNames()[0], up.GetCellValue(1, 2));
                dgInfo.Modified = false;
                form.Close();
            }
        }

        [Fact]
        public void StationDrawingShowsTheLinkedImageOrSaysThereIsNone()
        {
            string sImage = System.IO.Path.Combine(TestDiagram.CreateTempFolder(), "drawing.png");
            using (Bitmap bitmap = new Bitmap(40, 20))
            {
                bitmap.Save(sImage);
            }
            DiagramInfoInterface dgInfo = TestDiagram.CreateStationsOnly();

            dgInfo.OnConfirmStationDrawing("中央", sImage);
            dgInfo.OnConfirmStationDrawing("港", "/no/such/drawing.jpg");

            Form[] drawings = Application.OpenForms.OfType<FormStationDrawing>().ToArray();
            Assert.Equal(2, drawings.Length);
            Assert.NotNull(DialogWatcher.Find<PictureBox>(drawings[0], "pictureBox1").Image);
            Assert.Null(DialogWatcher.Find<PictureBox>(drawings[1], "pictureBox1").Image);
            Assert.Contains("/no/such/drawing.jpg", DialogWatcher.Find<Label>(drawings[1], "MessageLabel").Text);
            foreach (Form drawing in drawings)
            {
                drawing.Close();
            }
        }

        /// <summary>
        /// 時刻表グリッドの1列車目のセルに、グリッド自身の入力の流れ（テキストボックスからEnter）で文字を入れる
        /// </summary>
        private static void TypeIntoCell(MyDataGridView.MyDataGridView grid, int nTrainID, int nDataRow, string sText)
        {
            object gridArea = GetField(grid, "m_GridAreaControl");
            object textInput = GetField(gridArea, "m_TextInputLib");
            TextBox textBox = (TextBox)GetField(gridArea, "m_LocalTextBox");
            grid.DeselectAllCells();
            grid.SelectThisCell(nTrainID + 3, nDataRow + 1);
            textInput.GetType().GetMethod("StartTextModification").Invoke(textInput,
                new object[] { nTrainID + 3, nDataRow + 1, new Rectangle(0, 0, 60, 20), "", Color.White });
            textBox.Text = sText;
            textInput.GetType().GetMethod("OnEnterKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(textInput, new object[] { textBox });
        }

        private static Sujitaro.Form1 CreateFormWithOneTrain(out DiagramInfoInterface dgInfo, out MyDataGridView.MyDataGridView down)
        {
            Sujitaro.Form1 form = new Sujitaro.Form1();
            form.Show();
            dgInfo = (DiagramInfoInterface)GetField(form, "dgInfoIntfc");
            string sFile = System.IO.Path.Combine(TestDiagram.CreateTempFolder(), "one.xml");
            DiagramInfoInterface source = TestDiagram.CreateStationsOnly();
            TestDiagram.AddTrain(source, true, "101", 0);
            source.OnSave(sFile);
            dgInfo.OnOpenFile(sFile);
            ((DiagramGrid.DiagramGrid_MyGridView)GetField(form, "m_DgGrid_MyGridView")).OnUpdateGridViews(dgInfo);
            down = (MyDataGridView.MyDataGridView)GetField(form, "MyDiagramGridViewDown");
            return form;
        }

        [Fact]
        public void TimeTypedIntoTheGridLandsInTheTrainAndTheGrid()
        {
            DiagramInfoInterface dgInfo;
            MyDataGridView.MyDataGridView down;
            using (Sujitaro.Form1 form = CreateFormWithOneTrain(out dgInfo, out down))
            {
                TypeIntoCell(down, 0, 0, "605");
                TypeIntoCell(down, 0, 1, "(612)");

                TrainItem train = dgInfo.GetTrainInfo().GetTrain(true, 0);
                Assert.Equal(new DateTime(2009, 1, 1, 6, 5, 0), train.GetTime(true, "東町"));
                Assert.Equal(new DateTime(2009, 1, 1, 6, 12, 0), train.GetTime(true, "中央"));
                Assert.Equal("605", down.GetCellValue(3, 1));
                Assert.True(dgInfo.Modified);
                dgInfo.Modified = false;
                form.Close();
            }
        }

        [Fact]
        public void TextThatIsNotATimeDeletesTheTimeAndATimeOutOfRangeIsRefused()
        {
            DiagramInfoInterface dgInfo;
            MyDataGridView.MyDataGridView down;
            using (Sujitaro.Form1 form = CreateFormWithOneTrain(out dgInfo, out down))
            {
                TypeIntoCell(down, 0, 0, "605");
                TypeIntoCell(down, 0, 1, "612");
                TrainItem train = dgInfo.GetTrainInfo().GetTrain(true, 0);

                TypeIntoCell(down, 0, 0, "abc");
                Assert.False(train.FindThisTimeTableItem("東町"));

                using (DialogWatcher watcher = new DialogWatcher())
                {
                    TypeIntoCell(down, 0, 1, "2575");
                    Application.DoEvents();
                    Assert.Single(watcher.Texts);
                }
                Assert.Equal(new DateTime(2009, 1, 1, 6, 12, 0), train.GetTime(true, "中央"));
                dgInfo.Modified = false;
                form.Close();
            }
        }

        [Fact]
        public void AutomaticComplementTakesTheHourFromTheTimeAbove()
        {
            DiagramInfoInterface dgInfo;
            MyDataGridView.MyDataGridView down;
            using (Sujitaro.Form1 form = CreateFormWithOneTrain(out dgInfo, out down))
            {
                ((ToolStripMenuItem)GetField(form, "MainMenuItem_EditTimeAutomaticComplement")).PerformClick();

                TypeIntoCell(down, 0, 0, "655");
                TypeIntoCell(down, 0, 1, "58");
                TypeIntoCell(down, 0, 2, "3");

                TrainItem train = dgInfo.GetTrainInfo().GetTrain(true, 0);
                Assert.Equal(new DateTime(2009, 1, 1, 6, 58, 0), train.GetTime(true, "中央"));
                Assert.Equal(new DateTime(2009, 1, 1, 7, 3, 0), train.GetTime(false, "西浜"));
                dgInfo.Modified = false;
                form.Close();
            }
        }
    }
}
