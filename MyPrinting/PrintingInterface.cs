using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DiagramInfo;
using DiagramPictureBox;

namespace MyPrinting
{
    /// <summary>
    /// ダイヤグラムの印刷・印刷プレビュー
    /// 印刷ページには、DiagramPictureBoxInterface.OnPrintPageで全路線・全駅・ダイヤ設定の時間帯を描く
    /// </summary>
    public class PrintingInterface
    {
        private DiagramPictureBoxInterface dgPctIntfc;
        private DiagramInfoInterface dgInfoIntfc;

        public PrintingInterface(DiagramPictureBoxInterface dgPctIntfc, DiagramInfoInterface dgInfoIntfc)
        {
            this.dgPctIntfc = dgPctIntfc;
            this.dgInfoIntfc = dgInfoIntfc;
        }

        /// <summary>
        /// 印刷プレビュー
        /// </summary>
        public void OnPrintPreview(PrintDocument pd)
        {
            PrintPreviewDialog ppdlg = new PrintPreviewDialog();
            // Monoのプレビューは印刷ドキュメントに前の印刷制御が残っているとそれを使うので、プレビュー用にする
            pd.PrintController = new PreviewPrintController();
            ppdlg.Document = pd;
            ppdlg.ShowDialog();
        }

        /// <summary>
        /// 印刷
        /// </summary>
        public void OnPrint(PrintDocument pd)
        {
            PrintDialog pdlg = new PrintDialog();
            pdlg.Document = pd;
            // The document is printed only when the user confirms the print dialog.
            if (pdlg.ShowDialog() == DialogResult.OK)
            {
                // プレビューが残した印刷制御ではなく、プリンターへ送る
                pd.PrintController = new StandardPrintController();
                pd.Print();
            }
        }

        /// <summary>
        /// 印刷ページを描く（ダイヤグラム全体をビットマップに描き、用紙の余白の内側に収める）
        /// </summary>
        public void OnPrintPage(AutomaticTrainInfo autoTrnInfo, PrintPageEventArgs e)
        {
            List<LineInfo> lineList = dgInfoIntfc.GetLineInfoList();
            DiagramSetting dgSetting = dgInfoIntfc.dgSetting;
            // The last line's station count gives the last station index; if that line has no
            // stations, the index is -1 and nothing is drawn.
            int nLastLineID = lineList.Count - 1;
            int nLastStnID = dgInfoIntfc.GetStationCountForThisLineID(nLastLineID) - 1;
            if (nLastStnID < 0)
            {
                return;
            }

            Size siz = dgPctIntfc.GetDiagramSize(0, nLastLineID, 0, lineList, true, dgSetting, dgSetting.StartHour, dgSetting.EndHour);
            // One factor, capped at 1, keeps the aspect ratio and never enlarges the diagram; for
            // example, margins of 700 by 1000 and a diagram of 1400 by 800 give min(0.5, 1.25) =
            // 0.5, so it is drawn at 700 by 400.
            float fScale = Math.Min(1f, Math.Min((float)e.MarginBounds.Width / siz.Width, (float)e.MarginBounds.Height / siz.Height));
            using (Bitmap bmp = new Bitmap(siz.Width, siz.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // Fills the new bitmap with white so the page behind the diagram prints white.
                    g.Clear(Color.White);
                    dgPctIntfc.OnPrintPage(true, true, autoTrnInfo, g, 0, nLastLineID, 0, nLastStnID, dgInfoIntfc,
                        dgSetting.IsBeginEndNoDraw, dgSetting.StartHour, dgSetting.EndHour, dgSetting.NoDrawStartHour, dgSetting.NoDrawEndHour);
                }
                // The diagram is drawn at full size into the bitmap, and only this call scales it
                // to the margin area.
                e.Graphics.DrawImage(bmp, e.MarginBounds.Left, e.MarginBounds.Top, siz.Width * fScale, siz.Height * fScale);
            }
            // The whole diagram fits on one page, so printing ends after this page.
            e.HasMorePages = false;
        }
    }
}
