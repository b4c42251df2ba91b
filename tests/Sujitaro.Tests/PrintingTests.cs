/*
 * Checks that print preview draws the diagram page without sending anything to the printer, and
 * that printing sends exactly one job. Print jobs are counted by running the CUPS command lpstat
 * before and after each step. The preview is checked by rendering its control to a bitmap and
 * counting the pixels that are neither the background colour nor white. Both steps are run by
 * answering the dialog that each menu opens.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Sujitaro.Tests
{
    /// <summary>
    /// 印刷：ファイル > 印刷プレビューと印刷が、MyPrinting.PrintingInterfaceを通してダイヤグラムのページを描く
    /// </summary>
    public class PrintingTests
    {
        /// <summary>
        /// プリンター（CUPS）が受け付けた印刷ジョブの数
        /// </summary>
        private static int CountPrintJobs()
        {
            // "-W all -o" lists completed jobs as well as pending ones, so a job that has finished
            // is still counted.
            using (Process lpstat = Process.Start(new ProcessStartInfo("lpstat", "-W all -o") { RedirectStandardOutput = true, UseShellExecute = false }))
            {
                // All output is read before WaitForExit, so a full pipe cannot block the process.
                string sJobs = lpstat.StandardOutput.ReadToEnd();
                lpstat.WaitForExit();
                // There is one job per non-blank line.
                return sJobs.Split('\n').Count(line => line.Trim() != "");
            }
        }

        /// <summary>
        /// ファイル > 印刷プレビュー：プレビューの用紙に描かれた点（白でも背景でもない点）の数を返す
        /// </summary>
        private static int PrintPreview(MainWindow main)
        {
            int nDrawn = 0;
            using (DialogWatcher.Answering(dialog =>
            {
                // The dialog is enlarged before it is rendered, so the page is drawn at a size
                // where there is something to count.
                dialog.Size = new Size(1000, 800);
                PrintPreviewControl preview = ((PrintPreviewDialog)dialog).PrintPreviewControl;
                using (Bitmap image = new Bitmap(preview.Width, preview.Height))
                {
                    preview.DrawToBitmap(image, new Rectangle(0, 0, image.Width, image.Height));
                    // The top-left pixel is taken as the background colour.
                    int nBackground = image.GetPixel(0, 0).ToArgb();
                    for (int x = 0; x < image.Width; x++)
                    {
                        for (int y = 0; y < image.Height; y++)
                        {
                            int nColor = image.GetPixel(x, y).ToArgb();
                            nDrawn += (nColor != nBackground && nColor != Color.White.ToArgb()) ? 1 : 0;
                        }
                    }
                }
                // Closing the dialog lets the menu click return.
                dialog.Close();
            }))
            {
                main.ClickMenu("MainMenuItem_PrintPreview");
            }
            return nDrawn;
        }

        [Fact]
        public void PrintPreviewAndPrintEachGiveTheirPage()
        {
            using (MainWindow main = new MainWindow(TestDiagram.CreateSmall()))
            {
                int nJobs = CountPrintJobs();

                // More than 100 drawn pixels counts as a drawn page. The job count must not
                // change.
                Assert.True(PrintPreview(main) > 100);
                Assert.Equal(nJobs, CountPrintJobs());

                // 印刷ダイアログのOKでプリンターへ
                using (DialogWatcher.Answering(dialog => dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick()))
                {
                    main.ClickMenu("MainMenuItem_Print");
                }
                Assert.Equal(nJobs + 1, CountPrintJobs());

                // 印刷のあとのプレビューはプリンターへ送らない
                Assert.True(PrintPreview(main) > 100);
                Assert.Equal(nJobs + 1, CountPrintJobs());
            }
        }
    }
}
