/*
 * Shows the results of a trip analysis in a dialog, with a fixed summary panel on the left and a
 * per-result panel on the right that the user pages through with the forward and backward buttons.
 * The two-argument constructor stores the TripAnalysis object and sets the shared index
 * nCurResultID to 0. Load localizes the control texts and sets which buttons are enabled. Each
 * picture box's Paint handler redraws its panel from TripAnalysis, and each box resizes itself
 * during painting so that its AutoScroll panel can scroll. The button handlers change nCurResultID
 * and then call Refresh, so the individual panel is always drawn for the current index.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using DiagramInfo;
using MultiLanguage;

namespace TrainAnalysis
{
	/// <summary>
	/// 乗車区間分析結果（総合結果・個別結果）を表示するダイアログです。
	/// </summary>
	public class FormTripAnalysisResult : System.Windows.Forms.Form
	{
		#region Private constant

		/// <summary>
		/// Train blocks begin below the two header rows drawn at y=10 and y=30; rectangles start at
		/// 58 and text at 60, just past this 50-pixel offset.
		/// </summary>
		private const int INV_PICTUREBOX_HEADERSIZE = 50;	//個別結果ピクチャボックスの最初にヘッダ情報が入るため、位置を50ドットずらして書く

		/// <summary>
		/// Vertical distance between train blocks and the height added per train, so the box height
		/// is 50 + 100*n; three trains give 350 pixels.
		/// </summary>
		private const int INV_PICTUREBOX_HEIGHTFORRESULT = 100;	//個別結果ピクチャーボックスの高さ

		/// <summary>
		/// Also used as the width of every section frame in the summary panel, so those frames are
		/// 250 wide inside a 280-wide box.
		/// </summary>
		private const int INV_PICTUREBOX_WIDTH = 250;	//個別結果ピクチャボックスの幅

		/// <summary>
		/// The last summary row is row 22 at y=330, and one 15-pixel line ends it at 345, which
		/// fits inside 350.
		/// </summary>
		private const int TTL_PICTUREBOX_HEIGHT = 350;	//画面に収まるよう大きめに設定

		/// <summary>
		/// Summary rows are drawn from x=0 to x=30 plus the text width, so this width must hold the
		/// longest localized line.
		/// </summary>
		private const int TTL_PICTUREBOX_WIDTH = 280;	//文章が入りきるように適当に横幅を大きく指定

		/// <summary>
		/// Summary row k is drawn at y = 15*k, and each frame's height is a row count times this
		/// value.
		/// </summary>
		private const int TTL_PICTUREBOX_LINEHEIGHT = 15;	//テキストの各行の高さ

		#endregion Private constant

		#region Private field

		/// <summary>
		/// Culture captured once at construction and passed to every localized string lookup in
		/// this form.
		/// </summary>
		private CultureInfo m_Culture;

		private DiagramInfoInterface dgInfoIntfc;

		/// <summary>
		/// Source of every value drawn in both panels; the paint and button code reads it on each
		/// call.
		/// </summary>
		private TripAnalysis tripanalysis;

		/// <summary>
		/// Zero-based index of the result shown in the individual panel, shown to the user as
		/// index+1; it stays in the range 0 to GetTripCount()-1 only because the buttons are
		/// disabled at each end.
		/// </summary>
		private int nCurResultID;

		#endregion Private field

		/// <summary>
		/// The two panels have AutoScroll enabled and hold the picture boxes, so a box that grows
		/// taller than its panel during painting can be scrolled.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox IndividualResultPictureBox;
		private System.Windows.Forms.Label IndividualResultLabel;
		private System.Windows.Forms.Label TotalResultLabel;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.PictureBox TotalResultPictureBox;
		private System.Windows.Forms.Button ForwardButton;
		private System.Windows.Forms.Button BackwardButton;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds only the controls and leaves tripanalysis unset; painting and Load read it, so
		/// the dialog is shown through the two-argument constructor.
		/// </summary>
		public FormTripAnalysisResult()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		public FormTripAnalysisResult(DiagramInfoInterface dgInfoIntfc, TripAnalysis tripanalysis)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			
			m_Culture = CultureInfo.CurrentCulture;

			this.dgInfoIntfc = dgInfoIntfc;
			this.tripanalysis = tripanalysis;

			// The dialog always opens on the first result, which matches Load disabling the
			// backward button.
			nCurResultID = 0;   //個別結果の初期値は0
		}

        private void InitializeMessageInCurrentLanguage()
        {
            // Replaces the designer's Japanese texts with strings for m_Culture; it runs from
            // Load, after InitializeComponent has created the controls.
            MultiLanguageInterface multiLanguageIntfc = new MultiLanguageInterface();

            //dialogメッセージを現在の言語に合わせて設定する
            string title = multiLanguageIntfc.Get_TripAnalysisResultDialogTitle(m_Culture);
            string totalResultLabel = multiLanguageIntfc.Get_TotalResult(m_Culture);
            string eachResultLabel = multiLanguageIntfc.Get_EachResult(m_Culture);
            string backwardButton = multiLanguageIntfc.Get_BackwardOnTripAnalysisResultDialog(m_Culture);
            string forwardButton = multiLanguageIntfc.Get_ForwardOnTripAnalysisResultDialog(m_Culture);
            string closeButton = multiLanguageIntfc.Get_Close(m_Culture);

            //新しいメッセージをコントロールに設定する
            Text = title;
            TotalResultLabel.Text = totalResultLabel;
            IndividualResultLabel.Text = eachResultLabel;
            BackwardButton.Text = backwardButton;
            ForwardButton.Text = forwardButton;
            CloseButton.Text = closeButton;
        }

        /// <summary>
        /// 個別結果ピクチャーボックスのペイントメソッド
        /// </summary>
        /// <param name="g">個別結果ピクチャーボックスの状態（位置や寸法、形など）</param>
        private void DrawIndividualResult(Graphics g)
        {
            // Unit and label strings are looked up again on every paint, so a repaint always uses
            // m_Culture.
            MultiLanguageInterface multiLanguageIntfc = new MultiLanguageInterface();
            string result = multiLanguageIntfc.Get_Result(m_Culture);
            string departure = multiLanguageIntfc.Get_DepartureInTimeTable(m_Culture);
            string arrival = multiLanguageIntfc.Get_ArrivalInTimeTable(m_Culture);
            string hour = multiLanguageIntfc.Get_HoursOnTimeModificationDialog(m_Culture);
            string minute = multiLanguageIntfc.Get_MinuteOnTrainOperationDialog(m_Culture);
            string second = multiLanguageIntfc.Get_SecondOnTrainOperationDialog(m_Culture);

            //現在選択されている結果の編成数を取得
            int nTrainCount = tripanalysis.GetTrainCount(nCurResultID);

            //個別結果ピクチャーボックスの高さを設定（個別結果数によって変動する）
            IndividualResultPictureBox.Height = INV_PICTUREBOX_HEADERSIZE + INV_PICTUREBOX_HEIGHTFORRESULT * nTrainCount;

            //個別結果ピクチャーボックスの幅を設定
            IndividualResultPictureBox.Width = INV_PICTUREBOX_WIDTH;

            // Colour roles: black is used for station names and train IDs, red for departure and
            // arrival times and for connection times with a score of 0, and blue for the total
            // travel time and connection times with a nonzero score.
            Font stringFont = new Font("Arial", 10);
            Brush stringDrawBrush = new SolidBrush(Color.Black);
            Brush arrivalDepartureTimeDrawBrush = new SolidBrush(Color.Red);
            Brush resultTimeDrawBrush = new SolidBrush(Color.Blue);
            Pen rectanglePen = new Pen(Color.SkyBlue);

            //検索結果の前へ・後へ（矢印ボタン）の下あたりに結果文字列（発→着、　XX時間YY分）を描く
            g.DrawString(result + (nCurResultID + 1), stringFont, stringDrawBrush, 10, 10);
            // The second header row shows the start and end times from GetHeaderString, with the
            // total travel time in blue at x=140 on the same line.
            g.DrawString(GetHeaderString(nCurResultID), stringFont, stringDrawBrush, 10, 30);
            g.DrawString(GetRequiredTimeString(nCurResultID), stringFont, resultTimeDrawBrush, 140, 30);

            // Each train block is shifted down by 100*nTrainNo: frame at 58, departure at +60,
            // train ID at +90, arrival at +120 and connection time at +140, below the 80-pixel
            // frame. For nTrainNo=1 these are 158, 160, 190, 220 and 240.
            for (int nTrainNo = 0; nTrainNo < nTrainCount; nTrainNo++)
            {
                //矩形の線をSkyBlueで指定
                g.DrawRectangle(rectanglePen, new Rectangle(0, 58 + INV_PICTUREBOX_HEIGHTFORRESULT * nTrainNo, 240, 80));

                //発時刻・着時刻を赤色で、駅名・列車IDを黒色で描く。各列車ごとにINV_PICTUREBOX_HEIGHTFORRESULTずつ下にずらして書く
                g.DrawString(tripanalysis.GetTimeString(true, nCurResultID, nTrainNo) + " " + departure, stringFont, arrivalDepartureTimeDrawBrush, 10, 60 + INV_PICTUREBOX_HEIGHTFORRESULT * nTrainNo);
                // The departure station is drawn for every train, at x=90 beside its departure
                // time.
                g.DrawString(tripanalysis.GetStationString(true, nCurResultID, nTrainNo), stringFont, stringDrawBrush, 90, 60 + INV_PICTUREBOX_HEIGHTFORRESULT * nTrainNo);
                // The train ID is drawn in the middle row of the block, indented to x=70.
                g.DrawString(tripanalysis.GetTrainID(nCurResultID, nTrainNo), stringFont, stringDrawBrush, 70, 90 + INV_PICTUREBOX_HEIGHTFORRESULT * nTrainNo);
                // The arrival time is drawn for every train, while the arrival station appears
                // only for the last one.
                g.DrawString(tripanalysis.GetTimeString(false, nCurResultID, nTrainNo) + " " + arrival, stringFont, arrivalDepartureTimeDrawBrush, 10, 120 + INV_PICTUREBOX_HEIGHTFORRESULT * nTrainNo);

                //最後の列車なら着駅を描く
                if (nTrainNo == nTrainCount - 1)
                {
                    // Only the final train's arrival station is drawn; earlier trains show their
                    // arrival time without a station name.
                    g.DrawString(tripanalysis.GetStationString(false, nCurResultID, nTrainNo), stringFont, stringDrawBrush, 90, 120 + INV_PICTUREBOX_HEIGHTFORRESULT * nTrainNo);
                }

                //次の結果があれば、列車交換時間を描く。
                if (nTrainNo < nTrainCount - 1)
                {
                    // The connection time is read between train nTrainNo and the next train, so
                    // this branch is skipped for the last train.
                    TimeSpan connectionTimeSpan = tripanalysis.GetConnectionTime(nCurResultID, nTrainNo);   //列車交換時間を取得

                    string connectionTimeString = "";

                    //時間・秒は0でない場合のみ表示する
                    if (connectionTimeSpan.Hours != 0)
                    {
                        // Hours and seconds are omitted when zero and minutes are always shown;
                        // TimeSpan.Hours ignores whole days. Example: 0h 7m 30s gives "(7" +
                        // minute + "30" + second + ")".
                        connectionTimeString = connectionTimeString + connectionTimeSpan.Hours + hour;
                    }
                    connectionTimeString = connectionTimeString + connectionTimeSpan.Minutes + minute;
                    if (connectionTimeSpan.Seconds != 0)
                    {
                        connectionTimeString = connectionTimeString + connectionTimeSpan.Seconds + second;
                    }
                    // The parentheses mark this value as a connection time, distinguishing it from
                    // the travel time in the header.
                    connectionTimeString = "(" + connectionTimeString + ")";

                    //評価値が0でなければ列車交換時間を青く描く
                    if (tripanalysis.GetScoreOfConnectionTime(connectionTimeSpan) != 0)
                    {
                        // A nonzero score from GetScoreOfConnectionTime draws the connection time
                        // in blue, and a score of 0 draws it in red in the else branch.
                        g.DrawString(connectionTimeString, stringFont, resultTimeDrawBrush, 80 - 10, 140 + INV_PICTUREBOX_HEIGHTFORRESULT * nTrainNo);
                    }
                    //評価値が0なら赤く描く
                    else
                    {
                        g.DrawString(connectionTimeString, stringFont, arrivalDepartureTimeDrawBrush, 80 - 10, 140 + INV_PICTUREBOX_HEIGHTFORRESULT * nTrainNo);
                    }
                }

            }




        }

        /// <summary>
        /// 総合結果ピクチャーボックスのペイントメソッド
        /// </summary>
        /// <param name="g">総合結果ピクチャボックスの状態（位置や寸法、形など）</param>
        private void DrawTotalResult(Graphics g)
        {
            // Unlike the individual panel, the summary always prints hours, minutes and seconds,
            // including zeros.
            MultiLanguageInterface multiLanguageIntfc = new MultiLanguageInterface();
            string tripChance = multiLanguageIntfc.Get_TripChance(m_Culture);
            string tripChanceCount = multiLanguageIntfc.Get_TripChanceCount(m_Culture);
            string times = multiLanguageIntfc.Get_Times(m_Culture);
            string tripChanceSpan = multiLanguageIntfc.Get_TripChanceSpan(m_Culture);
            string minimum = multiLanguageIntfc.Get_Minimum(m_Culture);
            string hour = multiLanguageIntfc.Get_HoursOnTimeModificationDialog(m_Culture);
            string minute = multiLanguageIntfc.Get_MinuteOnTrainOperationDialog(m_Culture);
            string second = multiLanguageIntfc.Get_SecondOnTrainOperationDialog(m_Culture);
            string maximum = multiLanguageIntfc.Get_Maximum(m_Culture);
            string avarage = multiLanguageIntfc.Get_Average(m_Culture);
            string deviation = multiLanguageIntfc.Get_StandardDeviation(m_Culture);
            string timeToRun = multiLanguageIntfc.Get_TimeToRun(m_Culture);
            string tripChanceSpeed = multiLanguageIntfc.Get_TripChanceSpeed(m_Culture);
            string smoothedSpeed = multiLanguageIntfc.Get_SmoothedSpeed(m_Culture);

            //総合結果ピクチャーボックスの高さ・幅を設定
            TotalResultPictureBox.Height = TTL_PICTUREBOX_HEIGHT;
            // The box size is fixed because the summary always has the same rows, unlike the
            // individual panel, whose height depends on the train count.
            TotalResultPictureBox.Width = TTL_PICTUREBOX_WIDTH;

            Font stringFont = new Font("Arial", 10);
            Brush boldLetterDrawBrush = new SolidBrush(Color.Blue);   //Blue Bruash（見出し用）
            Brush letterDrawBrush = new SolidBrush(Color.Black);      //Black Bruash（内容用）
            // Red marks speed values whose score from GetScoreOfTripChanceSpeed is 0.
            Brush valueDrawBrush = new SolidBrush(Color.Red);         //Red Bruash（内容が入力値を満たさない場合に使用）
            Pen rectanglePen = new Pen(Color.Orange);                 //Orange Pen（矩形の枠線を描くときのペン）

            //列車交換時間（見出し）周り
            g.DrawString(tripChance, stringFont, boldLetterDrawBrush, 0, 0);
            // The heading goes on row 0 and the trip count on row 1; these two rows are drawn even
            // when there are no trips.
            g.DrawString(tripChanceCount + " : " + tripanalysis.GetTripCount() + " " + times, stringFont, letterDrawBrush, 10, 0 + TTL_PICTUREBOX_LINEHEIGHT);
            // Statistics need at least two trips; with 0 or 1 trips only the heading and count are
            // painted. Layout: interval rows 2–6 (frame 0–105), travel time rows 8–12 (frame
            // 120–195), speed rows 14–18 (frame 210–285) and smoothed speed rows 20–22 (frame
            // 300–345).
            if (tripanalysis.GetTripCount() >= 2)
            {
                g.DrawString(tripChanceSpan, stringFont, boldLetterDrawBrush, 20, 0 + TTL_PICTUREBOX_LINEHEIGHT * 2);

                //列車交換時間の最小値
                TimeSpan MinimumTripChanceSpan = tripanalysis.GetMinimumTripChanceSpan();
                // Interval rows are indented to x=30 under their subheading at x=20;
                // TimeSpan.Hours drops any whole days.
                g.DrawString(minimum + " : " + MinimumTripChanceSpan.Hours + hour + MinimumTripChanceSpan.Minutes + minute + MinimumTripChanceSpan.Seconds + second, stringFont, letterDrawBrush, 30, 0 + TTL_PICTUREBOX_LINEHEIGHT * 3);

                //列車交換時間の最大値
                TimeSpan MaximumTripChanceSpan = tripanalysis.GetMaximumTripChanceSpan();
                g.DrawString(maximum + " : " + MaximumTripChanceSpan.Hours + hour + MaximumTripChanceSpan.Minutes + minute + MaximumTripChanceSpan.Seconds + second, stringFont, letterDrawBrush, 30, 0 + TTL_PICTUREBOX_LINEHEIGHT * 4);

                //列車交換時間の平均値
                TimeSpan MeanTripChanceSpan = tripanalysis.GetMeanTripChanceSpan();
                g.DrawString(avarage + " : " + MeanTripChanceSpan.Hours + hour + MeanTripChanceSpan.Minutes + minute + MeanTripChanceSpan.Seconds + second, stringFont, letterDrawBrush, 30, 0 + TTL_PICTUREBOX_LINEHEIGHT * 5);

                //列車交換時間の標準偏差
                TimeSpan StandardDeviationTripChanceSpan = tripanalysis.GetStandardDeviationTripChanceSpan(MeanTripChanceSpan);
                // The standard deviation is computed from the mean passed in, so the mean must be
                // fetched first; travel time and speed follow the same order.
                g.DrawString(deviation + " : " + StandardDeviationTripChanceSpan.Hours + hour + StandardDeviationTripChanceSpan.Minutes + minute + StandardDeviationTripChanceSpan.Seconds + second, stringFont, letterDrawBrush, 30, 0 + TTL_PICTUREBOX_LINEHEIGHT * 6);

                //列車交換時間の矩形領域
                g.DrawRectangle(rectanglePen, new Rectangle(0, 0 + 0, INV_PICTUREBOX_WIDTH, 7 * TTL_PICTUREBOX_LINEHEIGHT));


                //所要時間（見出し）周り
                g.DrawString(timeToRun, stringFont, boldLetterDrawBrush, 0, 0 + TTL_PICTUREBOX_LINEHEIGHT * 8);

                //所要時間の最小値
                TimeSpan MinimumRequiredTime = tripanalysis.GetMinimumRequiredTime();
                // Travel time rows are indented to x=10 because this section has no subheading.
                g.DrawString(minimum + " : " + MinimumRequiredTime.Hours + hour + MinimumRequiredTime.Minutes + minute + MinimumRequiredTime.Seconds + second, stringFont, letterDrawBrush, 10, 0 + TTL_PICTUREBOX_LINEHEIGHT * 9);

                //所要時間の最大値
                TimeSpan MaximumRequiredTime = tripanalysis.GetMaximumRequiredTime();
                g.DrawString(maximum + " : " + MaximumRequiredTime.Hours + hour + MaximumRequiredTime.Minutes + minute + MaximumRequiredTime.Seconds + second, stringFont, letterDrawBrush, 10, 0 + TTL_PICTUREBOX_LINEHEIGHT * 10);

                //所要時間の平均値
                TimeSpan MeanRequiredTime = tripanalysis.GetMeanRequiredTime();
                g.DrawString(avarage + " : " + MeanRequiredTime.Hours + hour + MeanRequiredTime.Minutes + minute + MeanRequiredTime.Seconds + second, stringFont, letterDrawBrush, 10, 0 + TTL_PICTUREBOX_LINEHEIGHT * 11);

                //所要時間の標準偏差
                TimeSpan StandardDeviationRequiredTime = tripanalysis.GetStandardDeviationRequiredTime(MeanRequiredTime);
                g.DrawString(deviation + " : " + StandardDeviationRequiredTime.Hours + hour + StandardDeviationRequiredTime.Minutes + minute + StandardDeviationRequiredTime.Seconds + second, stringFont, letterDrawBrush, 10, 0 + TTL_PICTUREBOX_LINEHEIGHT * 12);

                //所要時間の矩形領域
                g.DrawRectangle(rectanglePen, new Rectangle(0, 0 + TTL_PICTUREBOX_LINEHEIGHT * 8, INV_PICTUREBOX_WIDTH, 5 * TTL_PICTUREBOX_LINEHEIGHT));

                //列車交換速度
                g.DrawString(tripChanceSpeed, stringFont, boldLetterDrawBrush, 0, 0 + TTL_PICTUREBOX_LINEHEIGHT * 14);

                //列車交換速度の最小値（評価値に応じて、範囲外の場合は色を変えて描く）
                float MinimumTripChanceSpeed = tripanalysis.GetMinimumTripChanceSpeed();
                //入力値を満たしていたら黒色で描く
                if (tripanalysis.GetScoreOfTripChanceSpeed(MinimumTripChanceSpeed, tripanalysis.GetEndStnName(), tripanalysis.GetStartStnName()) != 0)
                {
                    // The score is computed from the value and the station names, passed as end
                    // then start; a nonzero score draws black text.
                    g.DrawString(minimum + " : " + MinimumTripChanceSpeed + "km/h", stringFont, letterDrawBrush, 10, 0 + TTL_PICTUREBOX_LINEHEIGHT * 15);
                }
                //入力値を満たしていなかったら赤色で描く
                else
                {
                    // A score of 0 draws the same text in red.
                    g.DrawString(minimum + " : " + MinimumTripChanceSpeed + "km/h", stringFont, valueDrawBrush, 10, 0 + TTL_PICTUREBOX_LINEHEIGHT * 15);
                }

                //列車交換速度の最大値（評価値に応じて、範囲外の場合は色を変えて描く）
                float MaximumTripChanceSpeed = tripanalysis.GetMaximumTripChanceSpeed();
                //入力値を満たしていたら黒色で描く
                if (tripanalysis.GetScoreOfTripChanceSpeed(MaximumTripChanceSpeed, tripanalysis.GetEndStnName(), tripanalysis.GetStartStnName()) != 0)
                {
                    // The maximum speed uses the same score test and colour choice as the minimum.
                    g.DrawString(maximum + " : " + MaximumTripChanceSpeed + "km/h", stringFont, letterDrawBrush, 10, 0 + TTL_PICTUREBOX_LINEHEIGHT * 16);
                }
                //入力値が満たされていなかったら赤色で描く
                else
                {
                    g.DrawString(maximum + " : " + MaximumTripChanceSpeed + "km/h", stringFont, valueDrawBrush, 10, 0 + TTL_PICTUREBOX_LINEHEIGHT * 16);
                }

                //列車交換速度の平均値（評価値に応じて、範囲外の場合は色を変えて描く）
                float MeanTripChanceSpeed = tripanalysis.GetMeanTripChanceSpeed();
                //入力値を満たしていたら黒色で描く
                if (tripanalysis.GetScoreOfTripChanceSpeed(MeanTripChanceSpeed, tripanalysis.GetEndStnName(), tripanalysis.GetStartStnName()) != 0)
                {
                    // The mean speed uses the same score test, so any of the three values can be
                    // red on its own.
                    g.DrawString(avarage + " : " + MeanTripChanceSpeed + "km/h", stringFont, letterDrawBrush, 10, 0 + TTL_PICTUREBOX_LINEHEIGHT * 17);
                }
                //入力値を満たしていなかったら赤色で描く
                else
                {
                    g.DrawString(avarage + " : " + MeanTripChanceSpeed + "km/h", stringFont, valueDrawBrush, 10, 0 + TTL_PICTUREBOX_LINEHEIGHT * 17);
                }

                //列車交換速度の標準偏差
                float deviationTripChanceSpeed = tripanalysis.GetStandardDeviationTripChanceSpeed(MeanTripChanceSpeed);
                // The standard deviation is always drawn in black, with no score test.
                g.DrawString(deviation + " : " + deviationTripChanceSpeed + "km/h", stringFont, letterDrawBrush, 10, 0 + TTL_PICTUREBOX_LINEHEIGHT * 18);


                //列車交換速度
                g.DrawRectangle(rectanglePen, new Rectangle(0, 0 + TTL_PICTUREBOX_LINEHEIGHT * 14, INV_PICTUREBOX_WIDTH, 5 * TTL_PICTUREBOX_LINEHEIGHT));


                //平均速度（見出し）周り
                g.DrawString(smoothedSpeed, stringFont, boldLetterDrawBrush, 0, TTL_PICTUREBOX_LINEHEIGHT * 20);

                //平均速度の平均値
                float MeanTripSpeed = tripanalysis.GetMeanTripSpeed();
                // The float is converted with its default ToString, so the number of digits and
                // the decimal separator follow the thread culture.
                g.DrawString(avarage + " : " + MeanTripSpeed + "km/h", stringFont, letterDrawBrush, 10, 0 + TTL_PICTUREBOX_LINEHEIGHT * 21);

                //平均速度の標準偏差
                float deviationTripSpeed = tripanalysis.GetStandardDeviationTripSpeed(MeanTripSpeed);
                g.DrawString(deviation + " : " + deviationTripSpeed + "km/h", stringFont, letterDrawBrush, 10, 0 + TTL_PICTUREBOX_LINEHEIGHT * 22);


                //平均速度の矩形領域
                g.DrawRectangle(rectanglePen, new Rectangle(0, 0 + TTL_PICTUREBOX_LINEHEIGHT * 20, INV_PICTUREBOX_WIDTH, 3 * TTL_PICTUREBOX_LINEHEIGHT));
            }
        }


        /// <summary>
        /// 乗車区間ヘッダに表示するデータを取得する関数。
        /// HH:MM→HH:MM という形で返す。
        /// </summary>
        /// <param name="nID">結果のID</param>
        /// <returns>"XX:XX→XX:XX"という形の文字列を返す</returns>
        private string GetHeaderString(int nID)
        {
            // Returns the two times in the culture's short time pattern ("t") with an arrow
            // between them, plus trailing spaces.
            System.DateTime departureTime, arrivalTime;
            departureTime = tripanalysis.GetDepartureTime(nID);   //始発時間
            arrivalTime = tripanalysis.GetArrivalTime(nID);       //終着時間
            return (departureTime.ToString("t") + "→" + arrivalTime.ToString("t") + "   ");
        }

        /// <summary>
        /// 所要時刻を表示するデータを取得する関数。
        /// X時間Y分Z秒という形で返す。
        /// </summary>
        /// <param name="nID">結果のID</param>
        /// <returns>X時間Y分Z秒という形の文字列を返す</returns>
        private string GetRequiredTimeString(int nID)
        {
            // The travel time is the arrival time minus the departure time, corrected for crossing
            // midnight.
            MultiLanguageInterface multiLanguageIntfc = new MultiLanguageInterface();
            string hour = multiLanguageIntfc.Get_HoursOnTimeModificationDialog(m_Culture);
            string minute = multiLanguageIntfc.Get_MinuteOnTrainOperationDialog(m_Culture);
            string second = multiLanguageIntfc.Get_SecondOnTrainOperationDialog(m_Culture);

            TimeSpan tmpTimeSpan;
            System.DateTime departureTime, arrivalTime;

            departureTime = tripanalysis.GetDepartureTime(nID);   //始発時間
            arrivalTime = tripanalysis.GetArrivalTime(nID);       //終着時間

            // A negative difference means the arrival falls on the next day.
            if ((tmpTimeSpan = arrivalTime - departureTime) < new TimeSpan(0))
            {
                // One day is added to the arrival time before subtracting. Example: departure
                // 23:30 and arrival 00:15 give -23:15, and after the correction 0:45.
                tmpTimeSpan = (arrivalTime + new TimeSpan(1, 0, 0, 0)) - departureTime;   //日付をまたいだ場合は、終着時間に1日足して引く
            }

            //H時間M分S秒という形で値を返す
            return (tmpTimeSpan.Hours + hour + tmpTimeSpan.Minutes + minute + tmpTimeSpan.Seconds + second);
        }

		/// <summary>
		/// Load runs once before the dialog is shown and sets the localized texts and the initial
		/// button states.
		/// </summary>
		private void FormTripAnalysisResult_Load(object sender, System.EventArgs e)
		{
            //カレントカルチャに合わせて表示をローカライズ
            InitializeMessageInCurrentLanguage();
            
            // The dialog starts at index 0, so there is nothing before it.
            BackwardButton.Enabled = false;

			//結果が2つ以上あれば次へボタンを有効にする
			ForwardButton.Enabled = tripanalysis.GetTripCount() > 1;
		}

		/// <summary>
		/// Each repaint redraws the whole individual panel for the current nCurResultID.
		/// </summary>
		private void IndividualResultPictureBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			//個別結果を表示するメソッドを呼び出す
			DrawIndividualResult(e.Graphics);
		}


		/// <summary>
		/// The index is not range-checked here; this relies on the button being disabled at the
		/// last result. With 3 results, going from 1 to 2 disables Forward and enables Backward.
		/// </summary>
		private void ForwardButton_Click(object sender, System.EventArgs e)
		{
			//次の乗車区間結果へ移動
			nCurResultID++;

			//もし個別結果の最初なら戻すボタンを無効にする
			BackwardButton.Enabled = nCurResultID > 0;

			//もし個別結果の最後なら次へボタンを無効にする
			ForwardButton.Enabled = nCurResultID < tripanalysis.GetTripCount() - 1;

			//個別結果のピクチャーボックスを再描画
			IndividualResultPictureBox.Refresh();
		}

		/// <summary>
		/// Mirror of ForwardButton_Click; reaching index 0 disables Backward, and any index below
		/// the last enables Forward.
		/// </summary>
		private void BackwardButton_Click(object sender, System.EventArgs e)
		{
			//前の乗車区間結果へ移動
			nCurResultID--;

			//もし個別結果の最初なら戻すボタンを無効にする
			BackwardButton.Enabled = nCurResultID > 0;

			//もし個別結果の最後なら次へボタンを無効にする
			ForwardButton.Enabled = nCurResultID < tripanalysis.GetTripCount() - 1;

			//個別結果のピクチャーボックスを再描画
			IndividualResultPictureBox.Refresh();
		}

		/// <summary>
		/// The summary does not depend on nCurResultID, so the page buttons never refresh this box.
		/// </summary>
		private void TotalResultPictureBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			//総合結果を表示するメソッドを呼び出す
			DrawTotalResult(e.Graphics);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose; the base Form disposes
			// its child controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTripAnalysisResult));
            this.panel1 = new System.Windows.Forms.Panel();
            this.IndividualResultPictureBox = new System.Windows.Forms.PictureBox();
            this.IndividualResultLabel = new System.Windows.Forms.Label();
            this.TotalResultLabel = new System.Windows.Forms.Label();
            this.CloseButton = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.TotalResultPictureBox = new System.Windows.Forms.PictureBox();
            this.ForwardButton = new System.Windows.Forms.Button();
            this.BackwardButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IndividualResultPictureBox)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TotalResultPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.IndividualResultPictureBox);
            this.panel1.Location = new System.Drawing.Point(363, 98);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(267, 320);
            this.panel1.TabIndex = 10;
            // 
            // IndividualResultPictureBox
            // 
            this.IndividualResultPictureBox.Location = new System.Drawing.Point(3, 3);
            this.IndividualResultPictureBox.Name = "IndividualResultPictureBox";
            this.IndividualResultPictureBox.Size = new System.Drawing.Size(100, 50);
            this.IndividualResultPictureBox.TabIndex = 0;
            this.IndividualResultPictureBox.TabStop = false;
            this.IndividualResultPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.IndividualResultPictureBox_Paint);
            // 
            // IndividualResultLabel
            // 
            this.IndividualResultLabel.AutoSize = true;
            this.IndividualResultLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.IndividualResultLabel.Location = new System.Drawing.Point(365, 29);
            this.IndividualResultLabel.Name = "IndividualResultLabel";
            this.IndividualResultLabel.Size = new System.Drawing.Size(76, 16);
            this.IndividualResultLabel.TabIndex = 9;
            this.IndividualResultLabel.Text = "個別結果";
            // 
            // TotalResultLabel
            // 
            this.TotalResultLabel.AutoSize = true;
            this.TotalResultLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TotalResultLabel.Location = new System.Drawing.Point(23, 29);
            this.TotalResultLabel.Name = "TotalResultLabel";
            this.TotalResultLabel.Size = new System.Drawing.Size(76, 16);
            this.TotalResultLabel.TabIndex = 8;
            this.TotalResultLabel.Text = "総合結果";
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(655, 59);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 7;
            this.CloseButton.Text = "閉じる";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.TotalResultPictureBox);
            this.panel2.Location = new System.Drawing.Point(26, 59);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(310, 359);
            this.panel2.TabIndex = 13;
            // 
            // TotalResultPictureBox
            // 
            this.TotalResultPictureBox.Location = new System.Drawing.Point(3, 3);
            this.TotalResultPictureBox.Name = "TotalResultPictureBox";
            this.TotalResultPictureBox.Size = new System.Drawing.Size(100, 50);
            this.TotalResultPictureBox.TabIndex = 0;
            this.TotalResultPictureBox.TabStop = false;
            this.TotalResultPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.TotalResultPictureBox_Paint);
            // 
            // ForwardButton
            // 
            this.ForwardButton.Location = new System.Drawing.Point(542, 59);
            this.ForwardButton.Name = "ForwardButton";
            this.ForwardButton.Size = new System.Drawing.Size(75, 23);
            this.ForwardButton.TabIndex = 12;
            this.ForwardButton.Text = "次へ";
            this.ForwardButton.UseVisualStyleBackColor = true;
            this.ForwardButton.Click += new System.EventHandler(this.ForwardButton_Click);
            // 
            // BackwardButton
            // 
            this.BackwardButton.Location = new System.Drawing.Point(374, 59);
            this.BackwardButton.Name = "BackwardButton";
            this.BackwardButton.Size = new System.Drawing.Size(75, 23);
            this.BackwardButton.TabIndex = 11;
            this.BackwardButton.Text = "前へ";
            this.BackwardButton.UseVisualStyleBackColor = true;
            this.BackwardButton.Click += new System.EventHandler(this.BackwardButton_Click);
            // 
            // FormTripAnalysisResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(762, 438);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.IndividualResultLabel);
            this.Controls.Add(this.TotalResultLabel);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.ForwardButton);
            this.Controls.Add(this.BackwardButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormTripAnalysisResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "乗車区間分析結果";
            this.Load += new System.EventHandler(this.FormTripAnalysisResult_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IndividualResultPictureBox)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TotalResultPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
}
