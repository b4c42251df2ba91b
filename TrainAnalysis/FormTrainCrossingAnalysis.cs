/*
 * Shows a train-crossing analysis that has already been computed and passed in, drawing it as text
 * on a picture box inside a scrolling panel. On load, the title, labels and button get strings for
 * the culture captured at construction. Each paint of the picture box calls UpdateResult, which
 * sizes the box from the three result counts. It then draws the too-near, siding and exchange
 * sections one below another, with each helper's first line taken from the line counts the earlier
 * sections return. Nothing is cached: every paint re-reads the counts and entries from the
 * analysis object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TrainAnalysis
{
    public partial class FormTrainCrossingAnalysis : Form
    {
        //テキスト文字列を表示する際のラインの移動幅
        const float TRAINCROSSINGANALYSIS_PICTUREBOX_LINEHEIGHT = 15F;

        //Horiz. size of the picture box
        const float TRAINCROSSINGANALYSIS_PICTUREBOX_WIDTH = 300F;

        private DiagramInfo.DiagramInfoInterface dgInfoIntfc;    //for interface_ofmainfrm
        private TrainCrossingAnalysis traincrossinganalysis; //分析結果を格納するクラスへの参照

        System.Globalization.CultureInfo m_Culture;  // 現在選択されている言語

        /// <summary>
        /// Builds the controls only and leaves the analysis reference and the culture null,
        /// although the drawing and localizing methods read both.
        /// </summary>
        public FormTrainCrossingAnalysis()
        {
                InitializeComponent();
        }

        //Constructor with info available to Diagram
        public FormTrainCrossingAnalysis(DiagramInfo.DiagramInfoInterface dgInfoIntfc, TrainCrossingAnalysis traincrossinganalysis)
        {
            InitializeComponent();

            this.dgInfoIntfc = dgInfoIntfc;
            this.traincrossinganalysis = traincrossinganalysis;

            // Captured once, so a later change of the thread culture does not change the strings
            // this form shows.
            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Called from the Load handler, so the designer's fixed texts are replaced before the form
        /// first appears.
        /// </summary>
        private void InitializeMessageInCurrentLanguage()
        {
            MultiLanguage.MultiLanguageInterface multiLanguageIntf = new MultiLanguage.MultiLanguageInterface();

            string DialogTitleStr = multiLanguageIntf.Get_TrainCrossingAnalysisDialogTitle(m_Culture);
            string ResultStr = multiLanguageIntf.Get_Result(m_Culture);
            string Condition1 = multiLanguageIntf.Get_ConditionMessage1OnTrainCrossingAnalysisDialog(m_Culture); 
            string Condition2 = multiLanguageIntf.Get_ConditionMessage2OnTrainCrossingAnalysisDialog(m_Culture);
            string CloseStr = multiLanguageIntf.Get_Close(m_Culture);

            this.Text = DialogTitleStr;
            ResultLabel.Text = ResultStr;
            Condition1Label.Text = Condition1;
            Condition2Label.Text = Condition2;
            CloseButton.Text = CloseStr;
        }

        /// <summary>
        /// 「接近しすぎ」の結果を描画する。結果を見てPictureBoxの画面縦幅を変更する。
        /// </summary>
        /// <param name="g"></param>
        /// <returns></returns>
        private int UpdateTooNearResult(Graphics g)
        {
            MultiLanguage.MultiLanguageInterface multiLanguageIntf = new MultiLanguage.MultiLanguageInterface();
            string TooNear = multiLanguageIntf.Get_TooNear(m_Culture);
            string Nothing = multiLanguageIntf.Get_Nothing(m_Culture);


            int iStrCount = this.traincrossinganalysis.GetTooNearResultCount();

            System.Drawing.Font fnt = new Font("Arial", 10);
            System.Drawing.SolidBrush Blkbr = new SolidBrush(Color.Black);
            System.Drawing.SolidBrush Bluebr = new SolidBrush(Color.Blue);
            System.Drawing.SolidBrush Redbr = new SolidBrush(Color.Red);

            g.DrawString("<" + TooNear + ">", fnt, Bluebr, 0, 0);
            if (iStrCount == 0)
            {
                g.DrawString(Nothing, fnt, Blkbr, 0, TRAINCROSSINGANALYSIS_PICTUREBOX_LINEHEIGHT);
            }
            else
            {
                for (int i = 0; i < iStrCount; ++i)
                {
                    TooNearTrainAnalysisInfo info = this.traincrossinganalysis.GetThisTooNearResult(i);
                    string ID1 = info.ID1;
                    string ID2 = info.ID2;
                    string Name = info.Name;
                    string strInfo = ID1 + "/" + ID2 + "[" + Name + "]";
                    // Entry i goes on line i + 1, so three entries land at y = 15, 30 and 45
                    // pixels.
                    g.DrawString(strInfo, fnt, Redbr, 0, TRAINCROSSINGANALYSIS_PICTUREBOX_LINEHEIGHT * (i + 1));
                }
            }


            // Returns how many lines the section takes, header included: 2 when empty (header plus
            // the 'nothing' line), otherwise count + 1; UpdateResult uses this to place the next
            // section.
            if (iStrCount == 0)
            {
                return 2;
            }
            else
            {
                return iStrCount + 1;
            }
        }

        /// <summary>
        /// 「 SIDING_PLATFORM_HOME_EX 」以外の「Y 側線着線」の結果を描画する。pictureBoxの高さ変更は行わない。
        /// </summary>
        /// <param name="g"></param>
        /// <param name="nFirstLineNum">この関数が描画する結果の、先頭ラインのライン番号</param>
        /// <returns></returns>
        private int UpdateIncorrectSidingResult(Graphics g, int nFirstLineNum)
        {
            MultiLanguage.MultiLanguageInterface multiLanguageIntf = new MultiLanguage.MultiLanguageInterface();
            string InvalidSiding = multiLanguageIntf.Get_InvalidSiding(m_Culture);
            string Nothing = multiLanguageIntf.Get_Nothing(m_Culture);


            // Same layout as the too-near section, shifted down by nFirstLineNum lines, and each
            // entry shows both names joined by a hyphen.
            int iStrCount = this.traincrossinganalysis.GetIncorrectSidingResultCount();

            System.Drawing.Font fnt = new Font("Arial", 10);
            System.Drawing.SolidBrush Blkbr = new SolidBrush(Color.Black);
            System.Drawing.SolidBrush Bluebr = new SolidBrush(Color.Blue);
            System.Drawing.SolidBrush Redbr = new SolidBrush(Color.Red);

            // With nFirstLineNum 3 the header is drawn at y = 3 × 15 = 45 pixels.
            g.DrawString("<" + InvalidSiding + ">", fnt, Bluebr, 0, TRAINCROSSINGANALYSIS_PICTUREBOX_LINEHEIGHT * nFirstLineNum);
            if (iStrCount == 0)
            {
                g.DrawString(Nothing, fnt, Blkbr, 0, TRAINCROSSINGANALYSIS_PICTUREBOX_LINEHEIGHT * (nFirstLineNum + 1));
            }
            else
            {
                for (int i = 0; i < iStrCount; ++i)
                {
                    IncorrectSidingTrainAnalysisInfo info = this.traincrossinganalysis.GetThisIncorrectSidingResult(i);
                    string ID1 = info.ID1;
                    string ID2 = info.ID2;
                    string Name1 = info.Name1;
                    string Name2 = info.Name2;
                    string strInfo = ID1 + "/" + ID2 + "[" + Name1 + "-" + Name2 + "]";
                    g.DrawString(strInfo, fnt, Redbr, 0, TRAINCROSSINGANALYSIS_PICTUREBOX_LINEHEIGHT * (nFirstLineNum + i + 1));
                }
            }

            // Line count of this section, by the same rule as UpdateTooNearResult: 2 when empty,
            // else count + 1.
            if (iStrCount == 0)
            {
                return 2;
            }
            else
            {
                return iStrCount + 1;
            }
        }


        /// <summary>
        /// 「 SIDING_PLATFORM_HOME_EX 以外」の「X 側線発車」の結果を描画する。pictureBoxの高さ変更は行わない。
        /// </summary>
        /// <param name="g"></param>
        /// <param name="nFirstLineNum">この関数が描画する結果の、先頭ラインのライン番号</param>
        /// <returns></returns>
        private int UpdateIncorrectExchangeResult(Graphics g, int nFirstLineNum)
        {
            MultiLanguage.MultiLanguageInterface multiLanguageIntf = new MultiLanguage.MultiLanguageInterface();
            string InvalidExchange = multiLanguageIntf.Get_InvalidExchange(m_Culture);
            string Nothing = multiLanguageIntf.Get_Nothing(m_Culture);

            // Draws like the siding section: header on line nFirstLineNum, then a 'nothing' line
            // or one red line per entry.
            int iStrCount = this.traincrossinganalysis.GetIncorrectExchangeResultCount();

            System.Drawing.Font fnt = new Font("Arial", 10);
            System.Drawing.SolidBrush Blkbr = new SolidBrush(Color.Black);
            System.Drawing.SolidBrush Bluebr = new SolidBrush(Color.Blue);
            System.Drawing.SolidBrush Redbr = new SolidBrush(Color.Red);

            g.DrawString("<" + InvalidExchange + ">", fnt, Bluebr, 0, TRAINCROSSINGANALYSIS_PICTUREBOX_LINEHEIGHT * nFirstLineNum);
            if (iStrCount == 0)
            {
                g.DrawString(Nothing, fnt, Blkbr, 0, TRAINCROSSINGANALYSIS_PICTUREBOX_LINEHEIGHT * (nFirstLineNum + 1));
            }
            else
            {
                for (int i = 0; i < iStrCount; ++i)
                {
                    IncorrectExchangeTrainAnalysisInfo info = this.traincrossinganalysis.GetThisIncorrectExchangeResult(i);
                    string ID1 = info.ID1;
                    string ID2 = info.ID2;
                    string Name1 = info.Name1;
                    string Name2 = info.Name2;
                    string strInfo = ID1 + "/" + ID2 + "[" + Name1 + "-" + Name2 + "]";
                    g.DrawString(strInfo, fnt, Redbr, 0, TRAINCROSSINGANALYSIS_PICTUREBOX_LINEHEIGHT * (nFirstLineNum + i + 1));
                }
            }

            return 2;
        }

        //描画する。分析結果を表示する。
        private void UpdateResult(Graphics g)
        {
            // The counts are read here only to size the picture box before anything is drawn.
            int iStrCountTooNear = this.traincrossinganalysis.GetTooNearResultCount();
            int iStrCountIncorrectSiding = this.traincrossinganalysis.GetIncorrectSidingResultCount();
            int iStrCountIncorrectExchange = this.traincrossinganalysis.GetIncorrectExchangeResultCount();

            // A section with c entries takes max(c, 1) + 1 lines, and two blank lines separate the
            // three sections, so the content needs at most the sum of counts plus 8 lines; the
            // factor of 9 leaves at least one spare line. With all sections empty the height is 15
            // × 9 = 135 pixels, and the panel's AutoScroll lets a taller box be scrolled.
            this.pictureBox1.Width = 300;
            this.pictureBox1.Height = (int)(TRAINCROSSINGANALYSIS_PICTUREBOX_LINEHEIGHT * (iStrCountTooNear + iStrCountIncorrectSiding + iStrCountIncorrectExchange + 9));

            int iLineNum = 0;
            iLineNum = this.UpdateTooNearResult(g);
            iLineNum += this.UpdateIncorrectSidingResult(g, iLineNum + 1);
            iLineNum += this.UpdateIncorrectExchangeResult(g, iLineNum + 2);
        }

        private void FormTrainCrossingAnalysis_Load(object sender, EventArgs e)
        {
            InitializeMessageInCurrentLanguage();
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // Redraws everything on each paint using the event's Graphics, whose origin is the
            // picture box's top-left corner.
            this.UpdateResult(e.Graphics);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
