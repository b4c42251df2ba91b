/*
 * Wraps a real Form1 for the tests: it shows the form, reads its private fields by reflection and
 * clicks its menu items. DgInfo is read once from the form, and tests read loaded data through it
 * after each Open. Open types the path into the file dialog and hands any other dialog to an
 * optional callback. Dispose clears the modified flag before closing, so closing does not ask.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DiagramInfo;

namespace Sujitaro.Tests
{
    /// <summary>
    /// Form1（メインウィンドウ）を開き、その部品にテストから触る
    /// </summary>
    public class MainWindow : IDisposable
    {
        public Sujitaro.Form1 Form { get; }
        public DiagramInfoInterface DgInfo { get; }

        /// <summary>
        /// ダイヤグラムを保存してからFile > Openと同じ手順で開いたメインウィンドウ
        /// </summary>
        public MainWindow(DiagramInfoInterface source)
        {
            // The form is shown before its fields are read or its menus are used.
            Form = new Sujitaro.Form1();
            Form.Show();
            // DgInfo is never read again, so later opens are seen through this same object.
            DgInfo = Get<DiagramInfoInterface>("dgInfoIntfc");
            if (source != null)
            {
                // Any source diagram is saved as diagram.xml in a fresh folder and opened through
                // the menu, so the test also covers the .xml round trip.
                string sFile = Path.Combine(TestDiagram.CreateTempFolder(), "diagram.xml");
                source.OnSave(sFile);
                Open(sFile);
            }
        }

        /// <summary>
        /// File > Open（またはファイルを選ぶほかのメニュー）：ファイルダイアログにファイル名を入れて開く。ほかのダイアログはanswerが操作する
        /// </summary>
        public void Open(string sFile, string sMenu = "MainMenuItem_FileOpen", Action<Form> answer = null)
        {
            using (DialogWatcher.Answering(dialog =>
            {
                // Monoのファイルダイアログ：上のコンボボックスがファイル名、[Open]ボタンで開く
                Button open = DialogWatcher.AllControls(dialog).OfType<Button>().FirstOrDefault(b => b.Text == "Open");
                if (open == null)
                {
                    answer(dialog);
                    return;
                }
                // The topmost control whose type is exactly ComboBox holds the file name. The
                // exact type check leaves out subclasses of ComboBox.
                DialogWatcher.AllControls(dialog).Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = sFile;
                open.PerformClick();
            }))
            {
                ClickMenu(sMenu);
            }
        }

        public T Get<T>(string sName)
        {
            return (T)Field(Form, sName);
        }

        /// <summary>
        /// 部品の内部のフィールドを名前で読む
        /// </summary>
        public static object Field(object target, string sName)
        {
            // Only non-public instance fields declared on the runtime type are found. A wrong name
            // makes GetField return null, and the next call then throws.
            return target.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public MyDataGridView.MyDataGridView GridView(bool bIsDown)
        {
            return Get<MyDataGridView.MyDataGridView>(bIsDown ? "MyDiagramGridViewDown" : "MyDiagramGridViewUp");
        }

        /// <summary>
        /// 時刻表グリッドのセルを選ぶ（列車番号と、見出しを除いた行番号で指定）
        /// </summary>
        public void Select(bool bIsDown, params (int nTrainID, int nDataRow)[] cells)
        {
            MyDataGridView.MyDataGridView view = GridView(bIsDown);
            view.DeselectAllCells();
            foreach (var cell in cells)
            {
                // A train index n becomes grid column n + 3, and a data row r becomes grid row r +
                // 1.
                view.SelectThisCell(cell.nTrainID + 3, cell.nDataRow + 1);
            }
        }

        /// <summary>
        /// Form1のダイヤグラムピクチャーボックスのイベント処理を呼ぶ
        /// </summary>
        public void InvokeDiagram(string sHandler, EventArgs e)
        {
            // The private handler is called with the diagram picture box as the sender.
            typeof(Sujitaro.Form1).GetMethod(sHandler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Form, new object[] { Get<PictureBox>("DiagramPictureBox"), e });
        }

        public void Mouse(string sHandler, int x, int y)
        {
            // The mouse event is a single left click at (x, y) with no wheel movement.
            InvokeDiagram(sHandler, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        /// <summary>
        /// ダイヤグラム上をクリックする
        /// </summary>
        public void ClickDiagram(int x, int y)
        {
            // The handlers are called as a press followed by a release at the same point.
            Mouse("DiagramPictureBox_MouseDown", x, y);
            Mouse("DiagramPictureBox_MouseUp", x, y);
        }

        public void ClickMenu(string sName)
        {
            Get<ToolStripMenuItem>(sName).PerformClick();
        }

        public TrainItem Train(bool bIsDown, int nID)
        {
            return DgInfo.GetTrainInfo().GetTrain(bIsDown, nID);
        }

        public void Dispose()
        {
            // Clearing the flag first keeps Close from asking whether to save.
            DgInfo.Modified = false;
            Form.Close();
            Form.Dispose();
        }
    }
}
