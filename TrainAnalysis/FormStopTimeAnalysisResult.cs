/*
 * Shows stop-time analysis results in a two-tab dialog. One tab lists stop types and draws every
 * train having the selected type, with its stations. The other lists passenger train IDs and draws
 * that train's stations under all seven types. Load fills the localized captions and both lists
 * and selects the first entries. A selection change only refreshes the matching picture box, whose
 * Paint handler redraws from the StopTimeAnalysis object. Text is laid out on 15-pixel lines, and
 * each helper returns the lines it used so the caller can place the next block and size the
 * picture box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MultiLanguage;


namespace TrainAnalysis {
	/// <summary>
	/// FormStopTimeAnalysisResult の概要の説明です。
	/// </summary>
	public class FormStopTimeAnalysisResult : System.Windows.Forms.Form {

        //停車種類ごとの描画の幅や高さ
        //////////////////////////
        private const int STOPANALYSIS_STPTIMEPICTUREBOX_WIDTH = 300;
        /// <summary>
        /// Line height used to size the per-type picture box; a height of n lines is 15 * n pixels
        /// plus a margin.
        /// </summary>
        private const int STOPANALYSIS_STPTIMEPICTUREBOX_LINEHEIGHT = 15;
        //////////////////////////
        //列車ごと描画の幅や高さ
        //////////////////////////
        private const int STOPANALYSIS_TRNIDPICTUREBOX_WIDTH = 300;
        /// <summary>
        /// Line height used for the y position of every drawn text line in both tabs; line n is
        /// drawn at y = 15 * n.
        /// </summary>
        private const int STOPANALYSIS_TRNIDPICTUREBOX_LINEHEIGHT = 15;
        //////////////////////////

        //元データ
        /////////////////////////////  
        private StopTimeAnalysis stoptimeanalysis;
        /// <summary>
        /// Source of the train list for the per-train tab; read only in Load.
        /// </summary>
        private DiagramInfo.DiagramInfoInterface dgInfoIntfc;
        /// <summary>
        /// Passed unchanged to every GetScoreOf... call, so it can change the score and therefore
        /// the color of the same time.
        /// </summary>
        private bool bisurban;
        /// <summary>
        /// Captured once at construction; every MultiLanguageInterface lookup in this form uses it,
        /// so a later change to CurrentCulture does not reach this form.
        /// </summary>
        private System.Globalization.CultureInfo m_Culture;
        /////////////////////////////

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox TrainResultPictureBox;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Label TrainIDLabel;
		private System.Windows.Forms.ListBox TrainIDListBox;
		private System.Windows.Forms.Label TrainResultLabel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label StopTypeResultLabel;
        private System.Windows.Forms.Label StopTypeLabel;
        /// <summary>
        /// Its item order must match the index-to-type switch in GetCurTrainContactType.
        /// </summary>
        private System.Windows.Forms.ListBox StopTimeListBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox StopTimeResultPictureBox;
        private System.Windows.Forms.TabPage tabPage2;

        /// <summary>
        /// Builds only the controls; the analysis, diagram info and culture stay null, yet Load and
        /// both Paint handlers read them.
        /// </summary>
        public FormStopTimeAnalysisResult()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores references only; nothing is computed here, and results are read from the analysis
        /// on every paint.
        /// </summary>
        public FormStopTimeAnalysisResult(StopTimeAnalysis stoptimeanalysis, DiagramInfo.DiagramInfoInterface dgInfoIntfc, bool bisurban)
        {
            InitializeComponent();

            this.stoptimeanalysis = stoptimeanalysis;
            this.dgInfoIntfc = dgInfoIntfc;
            this.bisurban = bisurban;
            this.m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        //カレント言語でメッセージを表示する
        private void InitializeMessageInCurrentLanguage()
        {
            // Tab captions are set by index, so tab 0 must stay the per-stop-type page and tab 1
            // the per-train page.
            MultiLanguageInterface mi = new MultiLanguageInterface();
            string title = mi.Get_StopTimeAnalysisResultDialogTitle(m_Culture);
            string eachstoptypestring = mi.Get_EachStopType(m_Culture);
            string trainidstring = mi.Get_EachTrain(m_Culture);
            string stoptypestring = mi.Get_StopType(m_Culture);
            // One result caption is shared by the result labels of both tabs.
            string resultstring = mi.Get_Result(m_Culture);
            string trainidstring2 = mi.Get_TrainID(m_Culture);
            string closestring = mi.Get_Close(m_Culture);

            this.Text = title;
            this.tabControl1.TabPages[0].Text = eachstoptypestring;
            this.tabControl1.TabPages[1].Text = trainidstring;
            this.StopTypeLabel.Text = stoptypestring;
            this.StopTypeResultLabel.Text = resultstring;
            this.TrainIDLabel.Text = trainidstring2;
            this.TrainResultLabel.Text = resultstring;
            this.CloseButton.Text = closestring;
        }
        //カレント言語でメッセージを表示する
        private void InitializeStopTimeListBoxInCurrentLanguage()
        {
            MultiLanguageInterface mi = new MultiLanguageInterface();
            string sidingstring = mi.Get_Siding(m_Culture);
            string exchangestring = mi.Get_Exchange(m_Culture);
            string doublesidingstring = mi.Get_DoubleSiding(m_Culture);
            string doubleexchangestring = mi.Get_DoubleExchange(m_Culture);
            string triplesidingstring = mi.Get_TripleSiding(m_Culture);
            string splitmergestring = mi.Get_SplitMerge(m_Culture);
            string nomeaningstopstring = mi.Get_NoMeaningStop(m_Culture);

            // Clearing first replaces the designer's items, so the list holds exactly seven
            // localized entries in the order GetCurTrainContactType maps by index.
            this.StopTimeListBox.Items.Clear();
            this.StopTimeListBox.Items.Add(sidingstring);
            this.StopTimeListBox.Items.Add(exchangestring);
            this.StopTimeListBox.Items.Add(doublesidingstring);
            this.StopTimeListBox.Items.Add(doubleexchangestring);
            this.StopTimeListBox.Items.Add(triplesidingstring);
            this.StopTimeListBox.Items.Add(splitmergestring);
            this.StopTimeListBox.Items.Add(nomeaningstopstring);
        }

        private TrainContactType GetCurTrainContactType()
        {
            // Stays SidingContact when nothing is selected (SelectedIndex -1) or the index is
            // outside 0 to 6.
            TrainContactType trncontacttype = TrainContactType.SidingContact;
            switch (this.StopTimeListBox.SelectedIndex)
            {
                case 0:
                    trncontacttype = TrainContactType.SidingContact;
                    break;
                case 1:
                    trncontacttype = TrainContactType.ExchangeContact;
                    break;
                case 2:
                    trncontacttype = TrainContactType.DoubleSidingContact;
                    break;
                case 3:
                    trncontacttype = TrainContactType.DoubleExchangeContact;
                    break;
                case 4:
                    trncontacttype = TrainContactType.TripleSidingContact;
                    break;
                case 5:
                    trncontacttype = TrainContactType.SplitMergeStop;
                    break;
                case 6:
                    trncontacttype = TrainContactType.MeaninglessStop;
                    break;
                default:
                    //なにもしない
                    break;
            }
            return trncontacttype;
        }
        //停車時間結果を描く
        private void DrawStopTimeResult(System.Drawing.Graphics g)
        {
            //まず、停車全体の表示(列車が跨ってるときに、すっきりとわかるように)
            //幅を合わせる
            this.StopTimeResultPictureBox.Width = STOPANALYSIS_STPTIMEPICTUREBOX_WIDTH;

            //まず、カレントで指定される列車の種類で、列車番号があるタイプのを列挙する
            //図を描くとき、指定した列車が複数種類にまたがっている可能性があるので
            TrainContactType curType = GetCurTrainContactType();
            // Blocks are stacked in the order of this list, each starting on the line where the
            // previous one ended.
            List<string> trnids = this.stoptimeanalysis.GetTrainIDsForThisContactType(curType);

            //そして、その列車番号ごとに、もうDrawする
            int nCurStartLineNumber = 0;
            for (int i = 0; i < trnids.Count; i++)
            {
                nCurStartLineNumber += DrawStopTimeResultForThisType(g, trnids[i], nCurStartLineNumber, curType);
            }

            //描いた行数に合わせて高さを設定する
            this.StopTimeResultPictureBox.Height = STOPANALYSIS_STPTIMEPICTUREBOX_LINEHEIGHT * nCurStartLineNumber + 20;
        }

        /// <summary>
        /// Draws one train's block from line nStartLineNumber: the ID in blue brackets, then a name
        /// line and a result line per station, and returns 1 + 2 * station count.
        /// </summary>
        private int DrawStopTimeResultForThisType(Graphics g, string trnID, int nStartLineNumber, TrainContactType trncontacttype)
        {
            System.Drawing.Font regularFont = new System.Drawing.Font("Arial", 10);
            System.Drawing.SolidBrush nomalsolidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.SolidBrush blusolidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);
            System.Drawing.SolidBrush orangesolidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Orange);
            System.Drawing.SolidBrush redsolidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Red);

            //まず、列車番号を出す
            g.DrawString("[" + trnID + "]", regularFont, blusolidBrush, 0, STOPANALYSIS_TRNIDPICTUREBOX_LINEHEIGHT * nStartLineNumber);

            // Names are drawn in full here, unlike the per-train tab; an empty list draws only the
            // ID line and returns 1.
            List<string> stnnames = this.stoptimeanalysis.GetStationNames(trnID, trncontacttype);
            //車種ごとの結果
            //+++++++++++++++++++++++++++++

            int currentlinenumber = 0;
            for (int i = 0; i < stnnames.Count; i++)
            {
                g.DrawString(stnnames[i], regularFont, nomalsolidBrush, 0, STOPANALYSIS_TRNIDPICTUREBOX_LINEHEIGHT * (nStartLineNumber + 1 + currentlinenumber));
                currentlinenumber++;
                //駅名、停車時間、前後時間表示
                DrawAnalysisResultAtThisLocation(g, trnID, stnnames[i], trncontacttype, STOPANALYSIS_TRNIDPICTUREBOX_LINEHEIGHT * (nStartLineNumber + 2 * i + 2));
                currentlinenumber++;
            }

            // Equals the final currentlinenumber plus the ID line.
            return 1 + stnnames.Count * 2;
            //+++++++++++++++++++++++++++++
        }

        //列車番号ごとに結果を見る
        private void DrawTrainIDResult(System.Drawing.Graphics g)
        {

            //カレントで選ばれている列車番号を出す
            string id;
            // With no trains listed nothing is selected, and the empty ID is then passed to every
            // analysis lookup below.
            if (this.TrainIDListBox.SelectedItem != null)
            {
                id = this.TrainIDListBox.SelectedItem.ToString();
            }
            else
            {
                id = ""; //なんか選ばれてなかったら空になってる
            }

            //まず、列車全体の表示
            //幅を合わせる
            this.TrainResultPictureBox.Width = STOPANALYSIS_STPTIMEPICTUREBOX_WIDTH;
            // Two 15-pixel lines per result plus 20 spare lines, enough for seven headers and up
            // to seven none lines; for example 4 results give 15 * (8 + 20) = 420 pixels.
            this.TrainResultPictureBox.Height = STOPANALYSIS_STPTIMEPICTUREBOX_LINEHEIGHT * (this.stoptimeanalysis.GetTotalResultCount(id) * 2 + 20); //テキストなので2倍

            //すべての車種ごとに表示する
            int currentlinenumber = 0;
            currentlinenumber += DrawTrainIDResultForThisType(g, id, TrainContactType.SidingContact, 0);
            currentlinenumber += DrawTrainIDResultForThisType(g, id, TrainContactType.ExchangeContact, currentlinenumber + 1);
            currentlinenumber += DrawTrainIDResultForThisType(g, id, TrainContactType.DoubleSidingContact, currentlinenumber + 2);
            currentlinenumber += DrawTrainIDResultForThisType(g, id, TrainContactType.DoubleExchangeContact, currentlinenumber + 3);
            currentlinenumber += DrawTrainIDResultForThisType(g, id, TrainContactType.TripleSidingContact, currentlinenumber + 4);
            currentlinenumber += DrawTrainIDResultForThisType(g, id, TrainContactType.SplitMergeStop, currentlinenumber + 5);
            currentlinenumber += DrawTrainIDResultForThisType(g, id, TrainContactType.MeaninglessStop, currentlinenumber + 6);
        }

        //車種ごとに結果を描く
        private int DrawTrainIDResultForThisType(Graphics g, string ID, TrainContactType trncontacttype, int nStartLineNumber)
        {
            // Draws the header on nStartLineNumber and the body below it, and returns only the
            // body's lines: 1 for the none line, otherwise 2 per station. The caller adds the
            // header line itself.
            MultiLanguageInterface mi = new MultiLanguageInterface();
            string nonestring = mi.Get_Nothing(m_Culture);

            System.Drawing.Font regularFont = new System.Drawing.Font("Arial", 10);
            System.Drawing.SolidBrush nomalsolidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.SolidBrush blusolidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);
            
            //まずタイトル
            //この列車がどの車種で停車してるか
            DrawEachTrainIDResultHeader(g, regularFont, blusolidBrush, trncontacttype, nStartLineNumber);

            List<string> stnnames = this.stoptimeanalysis.GetStationNames(ID, trncontacttype);

            //車種ごとの結果
            //+++++++++++++++++++++++++++++
            int currentlinenumber = 0;
            // A null list and an empty list are treated alike: one localized none line directly
            // under the header.
            if (stnnames == null || (stnnames !=null && stnnames.Count==0))
            {
                //この車種で停車していないなら
                g.DrawString(nonestring, regularFont, nomalsolidBrush, 0, STOPANALYSIS_TRNIDPICTUREBOX_LINEHEIGHT * (nStartLineNumber + 1));
                currentlinenumber = 1;
            }
            else
            {
                //この車種で停車しているなら
                for (int i = 0; i < stnnames.Count; i++)
                {
                    //駅名表示
                    //10文字より長ければ省略する
                    string stnname = stnnames[i];
                    // A name over 10 characters is cut to 10 plus an ellipsis, so a 12-character
                    // name becomes 13 characters; the untruncated name is still passed to the
                    // lookups below.
                    if (stnname.Length > 10)
                    {
                        stnname = stnname.Substring(0, 10) + "...";
                    }
                    // Station i's name goes on nStart + 2i + 1 and its results on nStart + 2i + 2,
                    // directly after the header on nStart.
                    g.DrawString(stnname, regularFont, nomalsolidBrush, 0, STOPANALYSIS_TRNIDPICTUREBOX_LINEHEIGHT * (nStartLineNumber + 2 * i + 1));
                    currentlinenumber++;
                    //描画
                    DrawAnalysisResultAtThisLocation(g, ID, stnnames[i], trncontacttype, STOPANALYSIS_TRNIDPICTUREBOX_LINEHEIGHT * (nStartLineNumber + 2 * i + 2));
                    currentlinenumber++;
                }
            }

            return currentlinenumber;
            //+++++++++++++++++++++++++++++

        }

        //停車タイプヘッダ
        private void DrawEachTrainIDResultHeader(Graphics g, System.Drawing.Font font, System.Drawing.SolidBrush brush, TrainContactType trncontacttype, int nStartLineNumber)
        {
            // Writes the localized type name in angle brackets on line nStartLineNumber; a type
            // outside the seven cases draws nothing.
            MultiLanguageInterface mi = new MultiLanguageInterface();
            string sidingstring = mi.Get_Siding(m_Culture);
            string exchangestring = mi.Get_Exchange(m_Culture);
            string doublesidingstring = mi.Get_DoubleSiding(m_Culture);
            string doubleexchangestring = mi.Get_DoubleExchange(m_Culture);
            string triplesidingstring = mi.Get_TripleSiding(m_Culture);
            string splitmergestring = mi.Get_SplitMerge(m_Culture);
            string nomeaningstopstring = mi.Get_NoMeaningStop(m_Culture);

            switch (trncontacttype)
            {
                case TrainContactType.SidingContact:
                    g.DrawString("<" + sidingstring + ">", font, brush, 0, STOPANALYSIS_TRNIDPICTUREBOX_LINEHEIGHT * nStartLineNumber);
                    break;
                case TrainContactType.ExchangeContact:
                    g.DrawString("<" + exchangestring + ">", font, brush, 0, STOPANALYSIS_TRNIDPICTUREBOX_LINEHEIGHT * nStartLineNumber);
                    break;
                case TrainContactType.DoubleSidingContact:
                    g.DrawString("<" + doublesidingstring + ">", font, brush, 0, STOPANALYSIS_TRNIDPICTUREBOX_LINEHEIGHT * nStartLineNumber);
                    break;
                case TrainContactType.DoubleExchangeContact:
                    g.DrawString("<" + doubleexchangestring + ">", font, brush, 0, STOPANALYSIS_TRNIDPICTUREBOX_LINEHEIGHT * nStartLineNumber);
                    break;
                case TrainContactType.TripleSidingContact:
                    g.DrawString("<" + triplesidingstring + ">", font, brush, 0, STOPANALYSIS_TRNIDPICTUREBOX_LINEHEIGHT * nStartLineNumber);
                    break;
                case TrainContactType.SplitMergeStop:
                    g.DrawString("<" + splitmergestring + ">", font, brush, 0, STOPANALYSIS_TRNIDPICTUREBOX_LINEHEIGHT * nStartLineNumber);
                    break;
                case TrainContactType.MeaninglessStop:
                    g.DrawString("<" + nomeaningstopstring + ">", font, brush, 0, STOPANALYSIS_TRNIDPICTUREBOX_LINEHEIGHT * nStartLineNumber);
                    break;
                default:
                    break;
            }
        }

        //ある列車のある場所について、停車時間およびその前後時間を描く
        private void DrawAnalysisResultAtThisLocation(Graphics g, string ID, string stnName, TrainContactType trncontacttype, float y)
        {
            // Draws one result line at pixel y in up to three columns: stop time at x 0, before
            // time at x 110 and after time at x 190.
            MultiLanguageInterface mi = new MultiLanguageInterface();
            string stoptimestring = mi.Get_StopTime(m_Culture);
            string beforestring = mi.Get_Before(m_Culture);
            string afterstring = mi.Get_After(m_Culture);

            System.Drawing.Font regularFont = new System.Drawing.Font("Arial", 10);
            System.Drawing.SolidBrush nomalsolidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.SolidBrush blusolidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);
            System.Drawing.SolidBrush orangesolidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Orange);
            System.Drawing.SolidBrush redsolidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Red);

            //停車時間を描く
            System.TimeSpan ts1 = this.stoptimeanalysis.GetStopTime(ID, stnName);
            // Hours:Minutes:Seconds with no zero padding and the days part dropped: 1 min 5 s
            // gives 0:1:5, and 25 h gives 1:0:0.
            string strTimeSpan1 = "(" + stoptimestring + ")" + ts1.Hours.ToString() + ":" + ts1.Minutes.ToString() + ":" + ts1.Seconds.ToString();
            
            // These two types have no before and after times, so only for them is the stop time
            // itself scored and colored.
            if (trncontacttype == TrainContactType.SplitMergeStop || trncontacttype == TrainContactType.MeaninglessStop)
            {
                //分割併合・無意味な停車では、停車時間の時間を色で表現する
                //0.8以上は黒、0.3以上ならオレンジ、それ未満なら赤
                if (stoptimeanalysis.GetScoreOfStopTime(ts1, bisurban, trncontacttype) < 0.3)
                {
                    g.DrawString(strTimeSpan1, regularFont, redsolidBrush, 0, y);
                }
                else if (stoptimeanalysis.GetScoreOfStopTime(ts1, bisurban, trncontacttype) < 0.8)
                {
                    g.DrawString(strTimeSpan1, regularFont, orangesolidBrush, 0, y);
                }
                else
                {
                    g.DrawString(strTimeSpan1, regularFont, nomalsolidBrush, 0, y);
                }
            }
            else
            {
                //それ以外では停車時間は黒で描く
                g.DrawString(strTimeSpan1, regularFont, nomalsolidBrush, 0, y);
            }

            //分割併合・無意味な停車では、前後時間自体がないので省略する
            if (trncontacttype != TrainContactType.SplitMergeStop && trncontacttype != TrainContactType.MeaninglessStop)
            {
                //停車前時間を描く
                System.TimeSpan ts2 = this.stoptimeanalysis.GetBeforeTimeSpan(ID, stnName);
                // Same unpadded format, in the second column at x 110, colored by its own score
                // with the same bands.
                string strTimeSpan2 = "(" + beforestring + ")" + ts2.Hours.ToString() + ":" + ts2.Minutes.ToString() + ":" + ts2.Seconds.ToString();
                //0.8以上は黒、0.3以上ならオレンジ、それ未満なら赤
                if (stoptimeanalysis.GetScoreOfBeforeTimeSpan(ts2, bisurban, trncontacttype) < 0.3)
                {
                    g.DrawString(strTimeSpan2, regularFont, redsolidBrush, 110, y);
                }
                else if (stoptimeanalysis.GetScoreOfBeforeTimeSpan(ts2, bisurban, trncontacttype) < 0.8)
                {
                    g.DrawString(strTimeSpan2, regularFont, orangesolidBrush, 110, y);
                }
                else
                {
                    g.DrawString(strTimeSpan2, regularFont, nomalsolidBrush, 110, y);
                }

                //停車後時間を描く
                System.TimeSpan ts3 = this.stoptimeanalysis.GetAfterTimeSpan(ID, stnName);
                // Third column at x 190, colored with the same bands by the after-time score.
                string strTimeSpan3 = "(" + afterstring + ")" + ts3.Hours.ToString() + ":" + ts3.Minutes.ToString() + ":" + ts3.Seconds.ToString();
                //0.8以上は黒、0.3以上ならオレンジ、それ未満なら赤
                if (stoptimeanalysis.GetScoreOfAfterTimeSpan(ts3, bisurban, trncontacttype) < 0.3)
                {
                    g.DrawString(strTimeSpan3, regularFont, redsolidBrush, 190, y);
                }
                else if (stoptimeanalysis.GetScoreOfAfterTimeSpan(ts3, bisurban, trncontacttype) < 0.8)
                {
                    g.DrawString(strTimeSpan3, regularFont, orangesolidBrush, 190, y);
                }
                else
                {
                    g.DrawString(strTimeSpan3, regularFont, nomalsolidBrush, 190, y);
                }
            }
        }

        /// <summary>
        /// Texts are localized before the list is selected, because
        /// InitializeStopTimeListBoxInCurrentLanguage clears and refills the items that index 0
        /// then refers to.
        /// </summary>
        private void FormStopTimeAnalysisResult_Load(object sender, System.EventArgs e)
        {
            //言語によってメッセージを表示
            InitializeMessageInCurrentLanguage();
            InitializeStopTimeListBoxInCurrentLanguage();


            //停車種類のところ
            //最初の項目を選択しておく
            //選択しておかないと、最初描くにしてから選択したときに、もう一回リスナーが再描画をするので。
            this.StopTimeListBox.SelectedIndex = 0;

            //列車番号タブ
            //列車ごとに見るほう
            foreach (DiagramInfo.TrainItem titem in this.dgInfoIntfc.GetTrainInfo().GetTrains(true))
            {
                // Trains from GetTrains(true) are listed before those from GetTrains(false); any
                // transportation type other than passenger is left out of the per-train tab.
                if (titem.TrptType == DiagramInfo.DiagramEnums.TransportationType.PassengerType)
                {
                    this.TrainIDListBox.Items.Add(titem.ID);
                }
            }
            foreach (DiagramInfo.TrainItem titem in this.dgInfoIntfc.GetTrainInfo().GetTrains(false))
            {
                if (titem.TrptType == DiagramInfo.DiagramEnums.TransportationType.PassengerType)
                {
                    this.TrainIDListBox.Items.Add(titem.ID);
                }
            }
            // With an empty list nothing is selected, and the per-train picture is then drawn with
            // an empty ID.
            if (this.TrainIDListBox.Items.Count >=1)
            {
                //あったら、かならず一個は選ぶ
                //選択しておかないと、最初描くにしてから選択したときに、もう一回リスナーが再描画をするので。
                this.TrainIDListBox.SelectedIndex = 0;
            }
        }

        private void StopTimeListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //停車種類ごとの停車時間を更新する
            //再描画！するだけ
            this.StopTimeResultPictureBox.Refresh();
        }

        private void TrainIDListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //列車ごとの停車時間を更新する
            //再描画！するだけ
            this.TrainResultPictureBox.Refresh();
        }

        private void StopTimeResultPictureBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // All drawing happens in Paint, so the output is rebuilt on every repaint, and the
            // picture box is resized for its scrolling panel at the same time.
            DrawStopTimeResult(e.Graphics);
        }

        private void TrainResultPictureBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            DrawTrainIDResult(e.Graphics);
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never assigns components, so it remains null unless set
            // elsewhere, and only the base disposal runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStopTimeAnalysisResult));
            this.TrainResultPictureBox = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.CloseButton = new System.Windows.Forms.Button();
            this.TrainIDLabel = new System.Windows.Forms.Label();
            this.TrainIDListBox = new System.Windows.Forms.ListBox();
            this.TrainResultLabel = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.StopTypeResultLabel = new System.Windows.Forms.Label();
            this.StopTypeLabel = new System.Windows.Forms.Label();
            this.StopTimeListBox = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.StopTimeResultPictureBox = new System.Windows.Forms.PictureBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.TrainResultPictureBox)).BeginInit();
            this.panel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StopTimeResultPictureBox)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // TrainResultPictureBox
            // 
            this.TrainResultPictureBox.Location = new System.Drawing.Point(4, 4);
            this.TrainResultPictureBox.Name = "TrainResultPictureBox";
            this.TrainResultPictureBox.Size = new System.Drawing.Size(100, 50);
            this.TrainResultPictureBox.TabIndex = 0;
            this.TrainResultPictureBox.TabStop = false;
            this.TrainResultPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.TrainResultPictureBox_Paint);
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.TrainResultPictureBox);
            this.panel2.Location = new System.Drawing.Point(125, 31);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(351, 350);
            this.panel2.TabIndex = 2;
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(562, 40);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 8;
            this.CloseButton.Text = "閉じる";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // TrainIDLabel
            // 
            this.TrainIDLabel.AutoSize = true;
            this.TrainIDLabel.Location = new System.Drawing.Point(19, 14);
            this.TrainIDLabel.Name = "TrainIDLabel";
            this.TrainIDLabel.Size = new System.Drawing.Size(53, 12);
            this.TrainIDLabel.TabIndex = 5;
            this.TrainIDLabel.Text = "列車番号";
            // 
            // TrainIDListBox
            // 
            this.TrainIDListBox.FormattingEnabled = true;
            this.TrainIDListBox.ItemHeight = 12;
            this.TrainIDListBox.Location = new System.Drawing.Point(18, 31);
            this.TrainIDListBox.Name = "TrainIDListBox";
            this.TrainIDListBox.Size = new System.Drawing.Size(92, 352);
            this.TrainIDListBox.TabIndex = 4;
            this.TrainIDListBox.SelectedIndexChanged += new System.EventHandler(this.TrainIDListBox_SelectedIndexChanged);
            // 
            // TrainResultLabel
            // 
            this.TrainResultLabel.AutoSize = true;
            this.TrainResultLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TrainResultLabel.Location = new System.Drawing.Point(132, 10);
            this.TrainResultLabel.Name = "TrainResultLabel";
            this.TrainResultLabel.Size = new System.Drawing.Size(42, 16);
            this.TrainResultLabel.TabIndex = 6;
            this.TrainResultLabel.Text = "結果";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(22, 19);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(506, 427);
            this.tabControl1.TabIndex = 9;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.StopTypeResultLabel);
            this.tabPage1.Controls.Add(this.StopTypeLabel);
            this.tabPage1.Controls.Add(this.StopTimeListBox);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(498, 401);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "停車種類ごと";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // StopTypeResultLabel
            // 
            this.StopTypeResultLabel.AutoSize = true;
            this.StopTypeResultLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.StopTypeResultLabel.Location = new System.Drawing.Point(126, 7);
            this.StopTypeResultLabel.Name = "StopTypeResultLabel";
            this.StopTypeResultLabel.Size = new System.Drawing.Size(42, 16);
            this.StopTypeResultLabel.TabIndex = 7;
            this.StopTypeResultLabel.Text = "結果";
            // 
            // StopTypeLabel
            // 
            this.StopTypeLabel.AutoSize = true;
            this.StopTypeLabel.Location = new System.Drawing.Point(21, 10);
            this.StopTypeLabel.Name = "StopTypeLabel";
            this.StopTypeLabel.Size = new System.Drawing.Size(53, 12);
            this.StopTypeLabel.TabIndex = 6;
            this.StopTypeLabel.Text = "停車種類";
            // 
            // StopTimeListBox
            // 
            this.StopTimeListBox.FormattingEnabled = true;
            this.StopTimeListBox.ItemHeight = 12;
            this.StopTimeListBox.Items.AddRange(new object[] {
            "待避",
            "交換",
            "二重待避",
            "二重交換",
            "三重待避",
            "分割併合",
            "無意味な停車"});
            this.StopTimeListBox.Location = new System.Drawing.Point(19, 29);
            this.StopTimeListBox.Name = "StopTimeListBox";
            this.StopTimeListBox.Size = new System.Drawing.Size(92, 112);
            this.StopTimeListBox.TabIndex = 1;
            this.StopTimeListBox.SelectedIndexChanged += new System.EventHandler(this.StopTimeListBox_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.StopTimeResultPictureBox);
            this.panel1.Location = new System.Drawing.Point(124, 29);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(356, 353);
            this.panel1.TabIndex = 0;
            // 
            // StopTimeResultPictureBox
            // 
            this.StopTimeResultPictureBox.Location = new System.Drawing.Point(4, 4);
            this.StopTimeResultPictureBox.Name = "StopTimeResultPictureBox";
            this.StopTimeResultPictureBox.Size = new System.Drawing.Size(100, 50);
            this.StopTimeResultPictureBox.TabIndex = 0;
            this.StopTimeResultPictureBox.TabStop = false;
            this.StopTimeResultPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.StopTimeResultPictureBox_Paint);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.TrainIDLabel);
            this.tabPage2.Controls.Add(this.TrainIDListBox);
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Controls.Add(this.TrainResultLabel);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(498, 401);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "列車ごと";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // FormStopTimeAnalysisResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(663, 465);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormStopTimeAnalysisResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "停車時間分析結果";
            this.Load += new System.EventHandler(this.FormStopTimeAnalysisResult_Load);
            ((System.ComponentModel.ISupportInitialize)(this.TrainResultPictureBox)).EndInit();
            this.panel2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StopTimeResultPictureBox)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
