using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using DiagramInfo;
using Xunit;

namespace Sujitaro.Tests
{
    /// <summary>
    /// 印刷：Form1の印刷ドキュメントがMyPrinting.PrintingInterfaceを通してダイヤグラムを描く
    /// </summary>
    public class PrintingTests
    {
        [Fact]
        public void PrintPageDrawsTheDiagram()
        {
            using (Sujitaro.Form1 form = new Sujitaro.Form1())
            {
                form.Show();
                string sFile = Path.Combine(TestDiagram.CreateTempFolder(), "small.xml");
                TestDiagram.CreateSmall().OnSave(sFile);
                DiagramInfoInterface dgInfo = (DiagramInfoInterface)typeof(Sujitaro.Form1)
                    .GetField("dgInfoIntfc", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                dgInfo.OnOpenFile(sFile);
                PrintDocument document = (PrintDocument)typeof(Sujitaro.Form1)
                    .GetField("printDocument1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

                PreviewPrintController controller = new PreviewPrintController();
                document.PrintController = controller;
                document.Print();

                PreviewPageInfo[] pages = controller.GetPreviewPageInfo();
                Assert.Single(pages);
                using (Bitmap page = new Bitmap(pages[0].Image))
                {
                    int nDark = 0;
                    for (int x = 0; x < page.Width; x++)
                    {
                        for (int y = 0; y < page.Height; y++)
                        {
                            Color color = page.GetPixel(x, y);
                            if (color.A > 0 && color.R + color.G + color.B < 384)
                            {
                                nDark++;
                            }
                        }
                    }
                    Assert.True(nDark > 100, "dark pixels: " + nDark);
                }
                form.Close();
            }
        }
    }
}
