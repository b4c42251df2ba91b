/*
 * Shows the result of a total train-diagram analysis as a fixed-size dialog with three parts: a
 * final score whose colour depends on its band, a scrollable details picture listing each analysis
 * category as score/count pairs, and a scrollable comment picture holding advice lines. Everything
 * it shows is read from the TotalAnalysis passed to the constructor. The train-type list and
 * diagram lines come from the DiagramInfoInterface. The Load handler sets the localized captions,
 * refreshes both picture boxes and writes the final score. After that, every Paint of a picture
 * box redraws its whole contents from scratch. Drawing is line based: each text line sits at y =
 * line index × 15 px. The helpers take a starting line index and return either the number of lines
 * they used or the next free index, so the callers stack sections one after another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using DiagramInfo;
using FunctionLib;
using MultiLanguage;

namespace TrainAnalysis
{
	/// <summary>
	/// FormTotalAnalysisResult の概要の説明です。
	/// </summary>
	public class FormTotalAnalysisResult : System.Windows.Forms.Form
	{
		// 定数
		private const int CMT_PICTUREBOX_HEIGHT = 600;
		/// <summary>
		/// The comment picture is always sized to this width and the height above, however many
		/// comment lines are drawn; the surrounding auto-scroll panel scrolls over that fixed area.
		/// </summary>
		private const int CMT_PICTUREBOX_WIDTH = 450;
		/// <summary>
		/// Base height of the details picture; DrawDetails adds three lines per train type so the
		/// special-train block, which uses three lines per type, can still fit.
		/// </summary>
		private const int DTL_PICTUREBOX_HEIGHT = 400;
		private const int DTL_PICTUREBOX_WIDTH = 200;
		private const int DTL_PICTUREBOX_LINEHEIGHT = 15;
		// 変数
		private TotalAnalysis totalanalysis;
		/// <summary>
		/// Filled once in the constructor; the special-train code walks it from index 1, so entry 0
		/// is never treated as a special train type.
		/// </summary>
		private List<TrainTypeSetting> trntypesettings;
		/// <summary>
		/// Kept so the rural rush drawing can look up diagram lines and their station lists.
		/// </summary>
		private DiagramInfoInterface dgInfoIntfc;
		/// <summary>
		/// Used only to map a station name to its position in a line's station list.
		/// </summary>
		private FunctionLibInterface funcLibIntfc;
		/// <summary>
		/// Captured once at construction; every localized string in this form is fetched for this
		/// culture.
		/// </summary>
		private CultureInfo m_Culture;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Auto-scroll container of the details picture; its scroll range follows the picture size
		/// that DrawDetails sets.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Drawn only in its Paint handler; its size is assigned inside DrawDetails rather than in
		/// the designer.
		/// </summary>
		private System.Windows.Forms.PictureBox DetailsPictureBox;
		private System.Windows.Forms.Label DetailsLabel;
		/// <summary>
		/// Receives the final score text and the red, orange or green colour from DrawFinalScore.
		/// </summary>
		private System.Windows.Forms.Label FinalResultLabel;
		/// <summary>
		/// The designer gives this button a DialogResult of Cancel, so when the form is shown
		/// modally a click closes it without any handler here.
		/// </summary>
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Drawn only in its Paint handler, and resized to the fixed comment dimensions in
		/// DrawComments.
		/// </summary>
		private System.Windows.Forms.PictureBox CommentPictureBox;
		private System.Windows.Forms.Label CommentLabel;
		private System.Windows.Forms.Label TotalScoreLabel;
		#region コンストラクタ＆デストラクタ

		/// <summary>
		/// Designer-only constructor: it leaves totalanalysis and the settings unset, and the Load
		/// and Paint code reads them without checks.
		/// </summary>
		public FormTotalAnalysisResult()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// Constructor that prepares everything the drawing code reads: the analysis result, the
		/// train-type settings, the diagram interface and the helper library.
		/// </summary>
		public FormTotalAnalysisResult(TotalAnalysis totalanalysis, DiagramInfoInterface dgInfoIntfc)
		{
			InitializeComponent();
			this.totalanalysis = totalanalysis;
			// Reads through the parameter before the field is assigned; the settings list is taken
			// once here and is not refreshed later.
			trntypesettings = dgInfoIntfc.dgSetting.GetTrainTypeSettings();
			this.dgInfoIntfc = dgInfoIntfc;
			funcLibIntfc = new FunctionLibInterface();
			// The current culture is fixed at this moment, so a culture change after the form is
			// built does not affect its texts.
			m_Culture = CultureInfo.CurrentCulture;
		}
		#endregion
		#region メンバ関数

		/// <summary>
		/// Replaces the designer's Japanese captions of the title, the two section labels, the
		/// score label and the close button with strings for m_Culture.
		/// </summary>
		private void InitializeMessageInCurrentLanguage()
		{
			MultiLanguageInterface multilangintfc = new MultiLanguageInterface();
			string strTitle = multilangintfc.Get_TotalAnalysisResultDialogTitle(m_Culture);
			string strTotalScore = multilangintfc.Get_TotalScore(m_Culture);
			string strDetails = multilangintfc.Get_Details(m_Culture);
			string strComments = multilangintfc.Get_Comments(m_Culture);
			string strClose = multilangintfc.Get_Close(m_Culture);

			this.Text = strTitle;
			this.TotalScoreLabel.Text = strTotalScore;
			this.DetailsLabel.Text = strDetails;
			this.CommentLabel.Text = strComments;
			this.CloseButton.Text = strClose;
		}

		/// <summary>
		/// Asks the analysis for the final score, using the train-type settings, and shows it with
		/// a localized suffix. The colour is picked by band: below 20 is red, 20 to 69 is orange,
		/// and 70 or more is green. For example, 45 gives "45" plus the suffix in orange.
		/// </summary>
		private void DrawFinalScore()
		{
			MultiLanguageInterface multilangintfc = new MultiLanguageInterface();
			string strScore = multilangintfc.Get_ScoreOnTotalAnalysisResultDialog(m_Culture);

			int nJudge = totalanalysis.GetFinalScore(trntypesettings);

			FinalResultLabel.Text = nJudge.ToString() + strScore;

			// Bands are checked from the bottom up, so exactly one colour is chosen and the
			// designer's blue is always replaced.
			if (nJudge < 20)
			{
				FinalResultLabel.ForeColor = Color.Red;
			}
			else if (nJudge <70)
			{
				FinalResultLabel.ForeColor = Color.Orange;
			}
			else
			{
				FinalResultLabel.ForeColor = Color.Green;
			}
		}

		private void DrawDetails(Graphics g)
		{
			MultiLanguageInterface multilangintfc = new MultiLanguageInterface();
			string strTrainCrossingAnalysis = multilangintfc.Get_TrainCrossingAnalysis(m_Culture);
			string strNoProblemOnTotalAnalysisResultDialog = multilangintfc.Get_NoProblemOnTotalAnalysisResultDialog(m_Culture);
			string strPointsOnTotalAnalysisResultDialog = multilangintfc.Get_PointsOnTotalAnalysisResultDialog(m_Culture);
			string strRushAnalysis = multilangintfc.Get_RushAnalysis(m_Culture);
			string strSpecialTrainAnalysis = multilangintfc.Get_SpecialTrainAnalysis(m_Culture);
			string strTripChanceSpeedAnalysis = multilangintfc.Get_TripChanceSpeedAnalysis(m_Culture);
			string strStopTimeAnalysis = multilangintfc.Get_StopTimeAnalysis(m_Culture);

			// Setting the picture size here lets the auto-scroll panel follow the content. With 5
			// train types the height is 400 + 5 × 15 × 3 = 625 px.
			DetailsPictureBox.Width = DTL_PICTUREBOX_WIDTH;
			DetailsPictureBox.Height = DTL_PICTUREBOX_HEIGHT + trntypesettings.Count * DTL_PICTUREBOX_LINEHEIGHT * 3;
			//スクロールバーの最大値を設定する
			//（最大移動ピクセル数:=最大スクロールバー値-スクロールバー長+移動ピクセル可能幅）
			Font font = new Font("Arial", 10);
			SolidBrush sb = new SolidBrush(Color.Black);
			SolidBrush sb2 = new SolidBrush(Color.Red);
			SolidBrush sb3 = new SolidBrush(Color.Blue);

			// A count of zero means no crossing problems. Any other value is shown in red as a
			// number of points followed by a localized suffix.
			int nCount = totalanalysis.GetTrainCrossingResultCount();

			// Section headers are drawn in blue, enclosed in angle brackets, at the left edge.
			g.DrawString("<" + strTrainCrossingAnalysis + ">",
				font, sb3, 0, 0);
			if (nCount == 0)
			{
				g.DrawString(strNoProblemOnTotalAnalysisResultDialog,
					font, sb, 0, DTL_PICTUREBOX_LINEHEIGHT);
			}
			else
			{
				g.DrawString(nCount.ToString() + strPointsOnTotalAnalysisResultDialog,
					font, sb2, 0, DTL_PICTUREBOX_LINEHEIGHT);
			}

			// With crossing problems present, the rest of the details is left blank, so only two
			// lines are drawn.
			if (nCount != 0)
			{
				return;
			}

			g.DrawString("<" + strRushAnalysis + ">",
				font, sb3, 0, DTL_PICTUREBOX_LINEHEIGHT * 2);

			// ラッシュアワー解析時間情報の描画
			int nDrawLineCount;
			if( totalanalysis.IsUrban == true )
			{
				// 都市内
				nDrawLineCount = DrawUrbanResults(g);
			}
			else
			{
				// 都市間
				nDrawLineCount = DrawRuralResults(g);
			}

			g.DrawString("<" + strSpecialTrainAnalysis + ">",
				font, sb3, 0, DTL_PICTUREBOX_LINEHEIGHT * (nDrawLineCount + 3));

			// Results start one line below the header, at count+4, and the total becomes that
			// start plus the lines used. Urban with no special trains gives 8 + 4 + 1 = 13, which
			// is where the next header goes.
			nDrawLineCount =
				nDrawLineCount
				+ 4
				+ this.DrawSpecialTrainAnalysisResults(g, nDrawLineCount + 4);

			// nDrawLineCount now points at the first free line after the special-train block, so
			// this header takes that line.
			g.DrawString("<" + strTripChanceSpeedAnalysis + ">",
				font, sb3, 0, DTL_PICTUREBOX_LINEHEIGHT * nDrawLineCount);

			// Trip-chance results return 5 or 6. Continuing the example, 13 + 1 + 5 = 19 becomes
			// the line of the stop-time header.
			nDrawLineCount =
				nDrawLineCount
				+ 1
				+ this.DrawTripChanceAnalysisResults(g, nDrawLineCount + 1);

			g.DrawString("<" + strStopTimeAnalysis + ">",
				font, sb3, 0, DTL_PICTUREBOX_LINEHEIGHT * nDrawLineCount);

			// 列車停止条件解析時間情報の描画
			nDrawLineCount =
				nDrawLineCount
				+ 1
				+ this.DrawStopTimeAnalysisResults(g, nDrawLineCount + 1);
		}

		/// <summary>
		/// Builds the comment list by passing a running line index through each comment helper in a
		/// fixed order: crossing, rush (urban or rural), special trains, trip chance, stop time.
		/// Each helper draws zero or more lines and returns the next free index, so the comments
		/// stack with no gaps.
		/// </summary>
		private void DrawComments(Graphics g)
		{
			MultiLanguageInterface multilangintfc = new MultiLanguageInterface();
			string strCanNotOperate = multilangintfc.Get_ImpossibleToOperateAsDiagram(m_Culture);

			CommentPictureBox.Width = CMT_PICTUREBOX_WIDTH;
			CommentPictureBox.Height = CMT_PICTUREBOX_HEIGHT;
			//スクロールバーの最大値を設定する
			//（最大移動ピクセル数:=最大スクロールバー値-スクロールバー長+移動ピクセル可能幅）
			Font font = new Font("Arial", 10);
			SolidBrush sb = new SolidBrush(Color.Black);
			SolidBrush sb2 = new SolidBrush(Color.Red);
			SolidBrush sb3 = new SolidBrush(Color.Blue);

			int nLineCount = 0;

			// 抵触で列車が運転不能(0点),解析3項目
			if (totalanalysis.GetTrainCrossingResultCount() > 0)
			{
				// Unlike the details view, a crossing problem adds this red line and still lets
				// every later comment group be drawn.
				nLineCount = this.OutputCommentString(
					false,
					strCanNotOperate,
					g, font, sb2, nLineCount);
			}

			// Picks the rush comment rules matching how the analysis was classified; only one of
			// the two groups is ever drawn.
			if (totalanalysis.IsUrban == true)
			{
				// ラッシュアワー診断コメント
				nLineCount = this.OutputUrbanRushAnalysisComments(g, nLineCount);
			}
			else
			{
				// ラッシュアワー診断コメント
				nLineCount = this.OutputRuralRushAnalysisComments(g, nLineCount);
			}

			// Each remaining group is drawn regardless of earlier results, and its lines follow
			// directly after whatever came before.
			nLineCount = this.OutputSpecialTrainAnalysisComments(g, nLineCount);

			nLineCount = this.OutputTripChanceSpeedAnalysisComments(g, nLineCount);

			nLineCount = this.OutputStopTimeAnalysisComments(g, nLineCount);
		}

		/// <summary>
		/// Draws one comment line and returns the next line index. With tab set, the text is
		/// indented 30 px to mark it as a follow-up to the line above. For example, start 3 draws
		/// at y = 45 and returns 4.
		/// </summary>
		private int OutputCommentString(
			bool tab, string value,	Graphics g, Font font, SolidBrush brush, int nStartLineNumber)
		{
			float fScreenOriginX = 0;

			if (tab == true)
			{
				fScreenOriginX = 30;
			}
			g.DrawString(value,
				font, brush, fScreenOriginX, DTL_PICTUREBOX_LINEHEIGHT * nStartLineNumber);
			return nStartLineNumber + 1;
		}

		/// <summary>
		/// Urban rush comments, evaluated separately for morning and evening. The trip-chance-span
		/// total is compared with the number of applicable results. Equal to the count gives a
		/// black "enough trains" line, below half the count gives a red suggestion, and anything in
		/// between gives no line. A zero count gives a red "no train" line. Running-time comments
		/// use the speed-down-ratio total with the same thresholds, but produce nothing when the
		/// count is zero.
		/// </summary>
		private int OutputUrbanRushAnalysisComments(Graphics g, int nLineCount)
		{
			MultiLanguageInterface multilangintfc = new MultiLanguageInterface();
			string strUpTrainOk = multilangintfc.Get_EnoughTrainsInMorning(m_Culture);
			string strUpTrainSuggest = multilangintfc.Get_InsufficientTrainsAtStationInMorning(m_Culture);
			string strUpTrainNG = multilangintfc.Get_NoTrainInMorning(m_Culture);
			string strDownTrainOk = multilangintfc.Get_EnoughTrainsInEvening(m_Culture);
			string strDownTrainSuggest = multilangintfc.Get_InsufficientTrainsAtStationInEvening(m_Culture);
			string strDownTrainNG = multilangintfc.Get_NoTrainInEvening(m_Culture);
			string strUpSpeedAsDaytime = multilangintfc.Get_TrainSpeedInMorningSameAsDaytime(m_Culture);
			string strUpSpeedSuggest = multilangintfc.Get_TrainSpeedInMorningSlowerThanDaytime(m_Culture);
			string strDownSpeedAsDaytime = multilangintfc.Get_TrainSpeedInEveningSameAsDaytime(m_Culture);
			string strDownSpeedSuggest = multilangintfc.Get_TrainSpeedInEveningSlowerThanDaytime(m_Culture);

			Font font = new Font("Arial", 10);
			SolidBrush sb = new SolidBrush(Color.Black);
			SolidBrush sb2 = new SolidBrush(Color.Red);
			SolidBrush sb3 = new SolidBrush(Color.Blue);

			// 朝ラッシュ
			int nMorningCount = totalanalysis.GetAppropriateResultCount(true);
			float fMorningChanceSpanScore = totalanalysis.GetTotalScoreOfTripChanceSpan(true);
			float fMorningChanceSpeedScore = totalanalysis.GetTotalScoreOfTripChanceSpeed(true);
			float fMorningSpeedDownRatioScore = totalanalysis.GetTotalScoreOfSpeedDownRatio(true);
			// 夕ラッシュ
			int nEveningCount = totalanalysis.GetAppropriateResultCount(false);
			float fEveningChanceSpanScore = totalanalysis.GetTotalScoreOfTripChanceSpan(false);
			float fEveningChanceSpeedScore = totalanalysis.GetTotalScoreOfTripChanceSpeed(false);
			float fEveningSpeedDownRatioScore = totalanalysis.GetTotalScoreOfSpeedDownRatio(false);

			// 朝ラッシュ
			// 駅での本数
			if (nMorningCount != 0)
			{
				// Exact equality between a float total and an int count: only a total that exactly
				// matches the count counts as full. For example, with count 4, 4.0 is OK, 1.5 (<
				// 2) draws the suggestion, and 3.0 draws nothing.
				if (fMorningChanceSpanScore == nMorningCount)
				{
					nLineCount = this.OutputCommentString(
						false, strUpTrainOk,
						g, font, sb, nLineCount);
				}
				else if (fMorningChanceSpanScore < nMorningCount * 0.5)
				{
					nLineCount = this.OutputCommentString(
						false, strUpTrainSuggest,
						g, font, sb2, nLineCount);
				}
			}
			else
			{
				// No applicable morning results at all is reported in red in place of the span
				// check.
				nLineCount = this.OutputCommentString(
					false, strUpTrainNG,
					g, font, sb2, nLineCount);
			}
			//夕ラッシュ
			// 駅での本数
			if (nEveningCount != 0)
			{
				if (fEveningChanceSpanScore == nEveningCount)
				{
					nLineCount = this.OutputCommentString(
						false, strDownTrainOk,
						g, font, sb, nLineCount);
				}
				else if (fEveningChanceSpanScore < nEveningCount * 0.5)
				{
					nLineCount = this.OutputCommentString(
						false, strDownTrainSuggest,
						g, font, sb2, nLineCount);
				}
			}
			else
			{
				nLineCount = this.OutputCommentString(
					false, strDownTrainNG,
					g, font, sb2, nLineCount);
			}

			// 朝ラッシュ
			// ダウン方向運転時分
			if (nMorningCount != 0)
			{
				// The speed-down-ratio check has no else branch for a zero count, so an empty rush
				// period produces no running-time comment.
				if (fMorningSpeedDownRatioScore == nMorningCount)
				{
					nLineCount = this.OutputCommentString(
						false, strUpSpeedAsDaytime,
						g, font, sb, nLineCount);
				}
				else if (fMorningSpeedDownRatioScore < nMorningCount * 0.5)
				{
					nLineCount = this.OutputCommentString(
						false, strUpSpeedSuggest,
						g, font, sb2, nLineCount);
				}
			}

			//夕ラッシュ
			// アップ方向運転時分
			if (nEveningCount != 0)
			{
				if (fEveningSpeedDownRatioScore == nEveningCount)
				{
					nLineCount = this.OutputCommentString(
						false, strDownSpeedAsDaytime,
						g, font, sb, nLineCount);
				}
				else if (fEveningSpeedDownRatioScore < nEveningCount * 0.5)
				{
					nLineCount = this.OutputCommentString(
						false, strDownSpeedSuggest,
						g, font, sb2, nLineCount);
				}
			}

			return nLineCount;
		}

		/// <summary>
		/// Rural rush comment: if any high-school station in the analysis has no high-school
		/// trains, one red line is added. Only one line is drawn no matter how many stations fail.
		/// A null list or an empty list adds nothing.
		/// </summary>
		private int OutputRuralRushAnalysisComments(Graphics g, int nLineCount)
		{
			MultiLanguageInterface multilangintfc = new MultiLanguageInterface();
			string strNoTrainsStopping = multilangintfc.Get_StationWithoutTrainForHighSchool(m_Culture);

			List<string> strStationNames = new List<string>();
			Font font = new Font("Arial", 10);
			SolidBrush sb = new SolidBrush(System.Drawing.Color.Black);
			SolidBrush sb2 = new SolidBrush(Color.Red);
			SolidBrush sb3 = new SolidBrush(Color.Blue);

			// 列車の停車駅情報が存在しない、高校の地名情報を最大まで取得して、停車駅情報が無い場合はメッセージを表示する
			bool bChkStn = true;
			List<string> hschoolstnnames = totalanalysis.GetHighSchoolStationNames();
			if (hschoolstnnames != null)
			{
				foreach (string strName in hschoolstnnames)
				{
					// The flag is ANDed over every station, so one false result makes it false,
					// and the loop still visits the remaining stations.
					bChkStn = bChkStn && totalanalysis.ContainsHighSchoolTrains(strName);
				}
				if (bChkStn == false)
				{
					nLineCount = this.OutputCommentString(
						false, strNoTrainsStopping,
						g, font, sb2, nLineCount);
				}
			}

			return nLineCount;
		}

		/// <summary>
		/// Special-train comments. It first collects the train-type indices, starting from 1, that
		/// have at least one special train. Each collected type is then checked against its own
		/// train count. A stop-ratio score below 20 % of the count sets one flag. A speed score
		/// below 20 % sets another, and a speed score above 90 % sets a third. Each message is
		/// drawn at most once, in a fixed order. A low-speed line and an enough-speed line can both
		/// appear when different types land at opposite ends.
		/// </summary>
		private int OutputSpecialTrainAnalysisComments(Graphics g, int nLineCount)
		{
			MultiLanguageInterface multilangintfc = new MultiLanguageInterface();
			string strStopRatioFew = multilangintfc.Get_SpecialTrainAtHighStopRatioFound(m_Culture);
			string strSpeedFail = multilangintfc.Get_SpecialTrainAtLowSpeedFound(m_Culture);
			string strSpeedOK = multilangintfc.Get_EnoughSpecialTrainSpeed(m_Culture);

			Font font = new Font("Arial", 10);
			SolidBrush sb = new SolidBrush(Color.Black);
			SolidBrush sb2 = new SolidBrush(Color.Red);
			SolidBrush sb3 = new SolidBrush(Color.Blue);

			List<int> lstSpTrnTypeIdx = new List<int>();
			for (int nTrnTypeIdx = 1; nTrnTypeIdx < trntypesettings.Count; ++nTrnTypeIdx)
			{
				if (totalanalysis.GetSpecialTrainCount(nTrnTypeIdx) > 0)
				{
					lstSpTrnTypeIdx.Add(nTrnTypeIdx);
				}
			}
			bool bEnableStopRatio = false;
			bool bEnableSpeed = false;
			bool bEnableSpeedOk = false;
			for (int iSpIdx = 0; iSpIdx < lstSpTrnTypeIdx.Count; ++iSpIdx)
			{
				string strType = trntypesettings[lstSpTrnTypeIdx[iSpIdx]].Type;
				int nSpCount = totalanalysis.GetSpecialTrainCount(lstSpTrnTypeIdx[iSpIdx]);
				// Example: a type with 10 trains triggers the stop-ratio message when its score is
				// below 2.0.
				if (totalanalysis.GetScoreOfSpecialTrainStopRatio(strType) < nSpCount * 0.2)
				{
					bEnableStopRatio = true;
				}

				// The same speed score is tested against both thresholds. With 10 trains, a score
				// of 9.5 sets the OK flag and 1.0 sets the fail flag.
				float score = totalanalysis.GetScoreOfSpecialTrainSpeed(strType);
				if (score < nSpCount * 0.2)
				{
					bEnableSpeed = true;
				}
				if (score > nSpCount * 0.9)
				{
					bEnableSpeedOk = true;
				}
			}
			if (bEnableStopRatio == true)
			{
				// 停車率表記メッセージ
				nLineCount = this.OutputCommentString(
					false, strStopRatioFew,
					g, font, sb2, nLineCount);
			}
			if (bEnableSpeed == true)
			{
				// 表定速度が不十分
				nLineCount = this.OutputCommentString(
					false, strSpeedFail,
					g, font, sb2, nLineCount);
			}
			if (bEnableSpeedOk == true)
			{
				// 表定速度が十分
				nLineCount = this.OutputCommentString(
					false, strSpeedOK,
					g, font, sb3, nLineCount);
			}

			return nLineCount;
		}

		/// <summary>
		/// Trip-chance comments. A red line is drawn first if any connection time scored zero. Then
		/// one if/else chain checks the minimum, mean and maximum span scores, in that order,
		/// against half the count. The first score below its threshold gives an orange line plus an
		/// indented black follow-up. If none is below, a minimum above 80 % of the count gives a
		/// blue "very good" line.
		/// </summary>
		private int OutputTripChanceSpeedAnalysisComments(Graphics g, int nLineCount)
		{
			MultiLanguageInterface multilangintfc = new MultiLanguageInterface();
			string strInappropriateConnectTime = multilangintfc.Get_InappropriateConnectionTime(m_Culture);
			string strMinTripChanceBad = multilangintfc.Get_InsufficientMinimumTripChanceSpeed(m_Culture);
			string strLongestTripChanceBad = multilangintfc.Get_AnyCaseWithLongTripChance(m_Culture);
			string strMeanTripChanceBad = multilangintfc.Get_InsufficientAverageTripChanceSpeed(m_Culture);
			string strMaxTripChanceBad = multilangintfc.Get_InsufficientMaximumTripChanceSpeed(m_Culture);
			string strTripChanceOk = multilangintfc.Get_TripChanceSpeedVeryGood(m_Culture);

			Font font = new Font("Arial", 10);
			SolidBrush sb = new SolidBrush(Color.Black);
			SolidBrush sb2 = new SolidBrush(Color.Red);
			SolidBrush sb3 = new SolidBrush(Color.Blue);
			SolidBrush sb4 = new SolidBrush(Color.Orange);

			if (totalanalysis.ContainsZeroScoreConnectionTime() == true)
			{
				nLineCount = this.OutputCommentString(
					false, strInappropriateConnectTime,
					g, font, sb2, nLineCount);
			}

			// All thresholds are fractions of this count. With count 0, every comparison is 0 < 0
			// or 0 > 0 and is false, so only the connection-time line can appear.
			int nTripChanceSpeedCount = totalanalysis.GetAppropriateTripChanceSpeedCount();
			float fMeanTripChanceSpan = totalanalysis.GetScoreOfMeanTripChanceSpan();
			float fMaxTripChanceSpan = totalanalysis.GetScoreOfMaximumTripChanceSpan();
			float fMinTripChanceSpan = totalanalysis.GetScoreOfMinimumTripChanceSpan();
			// 最短乗継ぎ不十分
			if (fMinTripChanceSpan < nTripChanceSpeedCount * 0.5)
			{
				// Example with count 10: minimum 4 is below 5, so this branch is taken and the
				// mean and maximum are not checked, even if they are also low.
				nLineCount = this.OutputCommentString(
					false, strMinTripChanceBad,
					g, font, sb4, nLineCount);

				// The indented follow-up line is shared by all three insufficiency branches.
				nLineCount = this.OutputCommentString(
					true, strLongestTripChanceBad,
					g, font, sb, nLineCount);
			}
			// 平均乗継ぎ不十分
			else if( fMeanTripChanceSpan < nTripChanceSpeedCount * 0.5 )
			{
				nLineCount = this.OutputCommentString(
					false, strMeanTripChanceBad,
					g, font, sb4, nLineCount);

				nLineCount = this.OutputCommentString(
					true, strLongestTripChanceBad,
					g, font, sb, nLineCount);
			}
			// 最大連絡不十分
			else if (fMaxTripChanceSpan < nTripChanceSpeedCount * 0.5)
			{
				nLineCount = this.OutputCommentString(
					false, strMaxTripChanceBad,
					g, font, sb4, nLineCount);

				nLineCount = this.OutputCommentString(
					true, strLongestTripChanceBad,
					g, font, sb, nLineCount);
			}
			// 最短乗継ぎ十分
			else if (fMinTripChanceSpan > nTripChanceSpeedCount * 0.8)
			{
				// Only reached when min, mean and max are all at least half the count; a minimum
				// between 50 % and 80 % gives no line.
				nLineCount = this.OutputCommentString(
					false, strTripChanceOk,
					g, font, sb3, nLineCount);
			}

			return nLineCount;
		}

		/// <summary>
		/// Stop-time comments. Every condition is tested independently, so any combination of
		/// messages can appear, always in this order. The double siding, triple siding, double
		/// exchange, meaningless stop and split/merge findings each add the same indented "possible
		/// to avoid" line under their heading. The two long-waiting findings add a single red line
		/// each.
		/// </summary>
		private int OutputStopTimeAnalysisComments(Graphics g, int nLineCount)
		{
			MultiLanguageInterface multilangintfc = new MultiLanguageInterface();
			string strExistDoubleSiding = multilangintfc.Get_DoubleSidingExists(m_Culture);
			string strChangeToPass = multilangintfc.Get_PossibleToAvoid(m_Culture);
			string strExistTripleSiding = multilangintfc.Get_TripleSidingExists(m_Culture);
			string strExistDoubleExchange = multilangintfc.Get_DoubleExchangeExists(m_Culture);
			string strNoDoingStop = multilangintfc.Get_NoMeaningStopExists(m_Culture);
			string strTimeAfterExchangeIsTooLong = multilangintfc.Get_WaitingTimeAfterExchangeLong(m_Culture);
			string strStopTimeBeforeSidingIsTooLong =multilangintfc.Get_WaitingTimeBeforeSidingLong(m_Culture);
			string strStopTimeOfSplitMergeStationInappropriate = multilangintfc.Get_InappropriateWaitingTimeForSplitMerge(m_Culture);


			Font font = new Font("Arial", 10);
			SolidBrush sb = new SolidBrush(Color.Black);
			SolidBrush sb2 = new SolidBrush(Color.Red);
			SolidBrush sb3 = new SolidBrush(Color.Blue);
			SolidBrush sb4 = new SolidBrush(Color.Orange);

			// 同方向２重副本線
			if (totalanalysis.ContainsDoubleSiding() == true)
			{
				// Orange marks a finding that comes with the indented avoidance hint below it.
				nLineCount = this.OutputCommentString(
					false, strExistDoubleSiding,
					g, font, sb4, nLineCount);

				nLineCount = this.OutputCommentString(
					true, strChangeToPass,
					g, font, sb, nLineCount);
			}
			// ３重副本線
			if (totalanalysis.ContainsTripleSiding() == true)
			{
				nLineCount = this.OutputCommentString(
					false, strExistTripleSiding,
					g, font, sb4, nLineCount);

				nLineCount = this.OutputCommentString(
					true, strChangeToPass,
					g, font, sb, nLineCount);
			}
			// ２重交換
			if (totalanalysis.ContainsDoubleExchange() == true)
			{
				nLineCount = this.OutputCommentString(
					false, strExistDoubleExchange,
					g, font, sb4, nLineCount);

				nLineCount = this.OutputCommentString(
					true, strChangeToPass,
					g, font, sb, nLineCount);
			}
			// 運転上の必要性のない停車
			if (totalanalysis.ContainsMeaninglessStop() == true)
			{
				nLineCount = this.OutputCommentString(
					false, strNoDoingStop,
					g, font, sb4, nLineCount);

				nLineCount = this.OutputCommentString(
					true, strChangeToPass,
					g, font, sb, nLineCount);
			}

			// 交換の停車時間過大
			if (totalanalysis.ContainsLongAfterExchangeTime() == true)
			{
				// Long waiting after an exchange gets no follow-up line, unlike the stop-type
				// findings above.
				nLineCount = this.OutputCommentString(
					false, strTimeAfterExchangeIsTooLong,
					g, font, sb2, nLineCount);
			}
			// 信号停車時間過大
			if (totalanalysis.ContainsLongBeforeSidingTime() == true)
			{
				nLineCount = this.OutputCommentString(
					false, strStopTimeBeforeSidingIsTooLong,
					g, font, sb2, nLineCount);
			}
			// 併結分割の停車時間不適正
			if (totalanalysis.ContainsIncorrectSplitMergeStop() == true)
			{
				// Split/merge timing is the only red finding that also gets the indented avoidance
				// line.
				nLineCount = this.OutputCommentString(
					false, strStopTimeOfSplitMergeStationInappropriate,
					g, font, sb2, nLineCount);
				nLineCount = this.OutputCommentString(
					true, strChangeToPass,
					g, font, sb, nLineCount);
			}

			return nLineCount;
		}

		private int DrawUrbanResults(Graphics g)
		{
			MultiLanguageInterface multilangintfc = new MultiLanguageInterface();
			string strMorning = multilangintfc.Get_Morning(m_Culture);
			string strInterval = multilangintfc.Get_TripChanceSpan(m_Culture);
			string strSpeed = multilangintfc.Get_TripChanceSpeed(m_Culture);
			string strRunTime = multilangintfc.Get_SpeedDownRatio(m_Culture);
			string strEvening = multilangintfc.Get_Evening(m_Culture);

			Font font = new Font("Arial", 10);
			SolidBrush sb = new SolidBrush(System.Drawing.Color.Black);
			SolidBrush sb2 = new SolidBrush(System.Drawing.Color.Brown);
			// 朝ラッシュ
			int nMorningCount = totalanalysis.GetAppropriateResultCount(true);
			float fMorningChanceSpanScore = totalanalysis.GetTotalScoreOfTripChanceSpan(true);
			float fMorningChanceSpeedScore = totalanalysis.GetTotalScoreOfTripChanceSpeed(true);
			float fMorningSpeedDownRatioScore = totalanalysis.GetTotalScoreOfSpeedDownRatio(true);
			// 夕ラッシュ
			int nEveningCount = totalanalysis.GetAppropriateResultCount(false);
			float fEveningChanceSpanScore = totalanalysis.GetTotalScoreOfTripChanceSpan(false);
			float fEveningChanceSpeedScore = totalanalysis.GetTotalScoreOfTripChanceSpeed(false);
			float fEveningSpeedDownRatioScore = totalanalysis.GetTotalScoreOfSpeedDownRatio(false);

			g.DrawString(strMorning + " : ",
				font, sb2, 0, DTL_PICTUREBOX_LINEHEIGHT * 3);
			g.DrawString(strInterval + " : " + fMorningChanceSpanScore.ToString("F3") + " / " + nMorningCount.ToString(),
				font, sb, 0, DTL_PICTUREBOX_LINEHEIGHT * 4);
			g.DrawString(strSpeed + " : " + fMorningChanceSpeedScore.ToString("F3") + " / " + nMorningCount.ToString(),
				font, sb, 0, DTL_PICTUREBOX_LINEHEIGHT * 5);
			g.DrawString(strRunTime + " : " + fMorningSpeedDownRatioScore.ToString("F3") + " / " + nMorningCount.ToString(),
				font, sb, 0, DTL_PICTUREBOX_LINEHEIGHT * 6);

			g.DrawString(strEvening + " : ",
				font, sb2, 0, DTL_PICTUREBOX_LINEHEIGHT * 7);
			g.DrawString(strInterval + " : " + fEveningChanceSpanScore.ToString("F3") + " / " + nEveningCount.ToString(),
				font, sb, 0, DTL_PICTUREBOX_LINEHEIGHT * 8);
			g.DrawString(strSpeed + " : " + fEveningChanceSpeedScore.ToString("F3") + " / " + nEveningCount.ToString(),
				font, sb, 0, DTL_PICTUREBOX_LINEHEIGHT * 9);
			g.DrawString(strRunTime + " : " + fEveningSpeedDownRatioScore.ToString("F3") + " / " + nEveningCount.ToString(),
				font, sb, 0, DTL_PICTUREBOX_LINEHEIGHT * 10);

			// The value is fixed and must stay equal to the number of lines drawn above, or the
			// later sections would overlap or leave gaps.
			return 8;
		}

		private int DrawRuralResults(Graphics g)
		{
			MultiLanguageInterface multilangintfc = new MultiLanguageInterface();
			string strMorning = multilangintfc.Get_Morning(m_Culture);
			string strDown = multilangintfc.Get_Down(m_Culture);
			string strUp = multilangintfc.Get_Up(m_Culture);
			string strTrainCount = multilangintfc.Get_TrainCountOnRuralRushAnalysisResultDialog(m_Culture);	// NOTE:ここには、半角スペースがつく
			string strEvening = multilangintfc.Get_Evening(m_Culture);

			Font font = new Font("Arial", 10);
			SolidBrush sb = new SolidBrush(System.Drawing.Color.Black);
			SolidBrush sb2 = new SolidBrush(System.Drawing.Color.Brown);
			// 高校名を最大数まで取得
			List<string> hsnames = totalanalysis.GetHighSchoolStationNames();
			g.DrawString(strMorning + " : ", font, sb2, 0, DTL_PICTUREBOX_LINEHEIGHT * 3);
			for (int i = 0; i < hsnames.Count; ++i)
			{
				string strStnName = hsnames[i];
				// Down and up train counts for this station in the morning; the evening loop below
				// fetches the matching evening counts.
				int nDown = totalanalysis.GetMorningResultCount(true, strStnName);
				int nUp = totalanalysis.GetMorningResultCount(false, strStnName);
				bool bIsStartLine = false;
				bool bIsEndLine = false;
				// 全線ループ
				for (int iLine = 0; iLine < dgInfoIntfc.GetLineCount(); ++iLine)
				{
					// 始発線、終着線の場合
					LineInfo line = dgInfoIntfc.GetLineInfo(iLine);
					List<string> stationNames = line.GetStationInfo().GetStationNames();
					string startStationName = "";
					string endStationName = "";
					// 始発線、終着線の場合は始発駅終着駅が入る
					if (iLine > 0)
					{
						startStationName = line.StartStnName;
						endStationName = line.EndStnName;
					}
					// Position 0 in a line with no start name marks a start station, and the last
					// position marks an end station. The first line that matches decides, and the
					// search stops there.
					if (startStationName == "" && funcLibIntfc.GetStationIDFromName(strStnName, stationNames) == 0)
					{
						bIsStartLine = true;
						break;
					}
					else if (endStationName == "" && funcLibIntfc.GetStationIDFromName(strStnName, stationNames) == stationNames.Count-1)
					{
						bIsEndLine = true;
						break;
					}
					else if (startStationName != "" && startStationName == strStnName)
					{
						bIsStartLine = true;
						break;
					}
					else if (endStationName != "" && endStationName == strStnName)
					{
						bIsEndLine = true;
						break;
					}
				}
				// A start-line station shows only the up count in the morning, and an end-line
				// station only the down count. Any other station shows both counts joined by "-".
				if (bIsStartLine == true)
				{
					g.DrawString(strStnName + " : " + strUp + " " + nUp.ToString() + " " + strTrainCount, font, sb, 0, DTL_PICTUREBOX_LINEHEIGHT * (4 + i));
				}
				else if (bIsEndLine == true)
				{
					g.DrawString(strStnName + " : " + strDown + " " + nDown.ToString() + " " + strTrainCount, font, sb, 0, DTL_PICTUREBOX_LINEHEIGHT * (4 + i));
				}
				else
				{
					g.DrawString(strStnName + " : " + strDown + " " + nDown.ToString() + " " + strTrainCount + "-" + strUp + " " + nUp.ToString() + " " + strTrainCount, font, sb, 0, DTL_PICTUREBOX_LINEHEIGHT * (4 + i));
				}
			}
			g.DrawString(strEvening + " : ", font, sb2, 0, DTL_PICTUREBOX_LINEHEIGHT * (4 + hsnames.Count));
			for (int i = 0; i < hsnames.Count; ++i)
			{
				string strStnName = hsnames[i];
				int nDown = totalanalysis.GetEveningResultCount(true, strStnName);
				int nUp = totalanalysis.GetEveningResultCount(false, strStnName);
				bool bIsStartLine = false;
				bool bIsEndLine = false;
				// 全線ループ
				for (int iLine = 0; iLine < dgInfoIntfc.GetLineCount(); ++iLine)
				{
					// 始発線、終着線の場合
					LineInfo line = dgInfoIntfc.GetLineInfo(iLine);
					List<string> stationNames = line.GetStationInfo().GetStationNames();
					string startStationName = "";
					string endStationName = "";
					// 始発線、終着線の場合は始発駅終着駅が入る
					if (iLine > 0)
					{
						startStationName = line.StartStnName;
						endStationName = line.EndStnName;
					}
					if (startStationName == "" && funcLibIntfc.GetStationIDFromName(strStnName, stationNames) == 0)
					{
						bIsStartLine = true;
						break;
					}
					else if (endStationName == "" && funcLibIntfc.GetStationIDFromName(strStnName, stationNames) == stationNames.Count - 1)
					{
						bIsEndLine = true;
						break;
					}
					else if (startStationName != "" && startStationName == strStnName)
					{
						bIsStartLine = true;
						break;
					}
					else if (endStationName != "" && endStationName == strStnName)
					{
						bIsEndLine = true;
						break;
					}
				}
				if (bIsStartLine == true)
				{
					// In the evening the pairing is reversed: a start-line station shows only its
					// down count, and an end-line station only its up count.
					g.DrawString(strStnName + " : " + strDown + " " + nDown.ToString() + " " + strTrainCount, font, sb, 0, DTL_PICTUREBOX_LINEHEIGHT * (5 + hsnames.Count + i));
				}
				else if (bIsEndLine == true)
				{
					g.DrawString(strStnName + " : " + strUp + " " + nUp.ToString() + " " + strTrainCount, font, sb, 0, DTL_PICTUREBOX_LINEHEIGHT * (5 + hsnames.Count + i));
				}
				else
				{
					g.DrawString(strStnName + " : " + strDown + " " + nDown.ToString() + " " + strTrainCount + "-" + strUp + " " + nUp.ToString() + " " + strTrainCount, font, sb, 0, DTL_PICTUREBOX_LINEHEIGHT * (5 + hsnames.Count + i));
				}
			}

			return 2*hsnames.Count+2;
		}

		private int DrawSpecialTrainAnalysisResults(Graphics g, int nStartLineNum)
		{
			MultiLanguageInterface multilangintfc = new MultiLanguageInterface();
			string strNoSpecialTrain = multilangintfc.Get_NoSpecialTrain(m_Culture);	// NOTE:ここにはスペースを入れない
			string strStopRatio = multilangintfc.Get_StopRatio(m_Culture);
			string strSpeed = multilangintfc.Get_SmoothedSpeed(m_Culture);

			Font font = new Font("Arial", 10);
			SolidBrush sb = new SolidBrush(System.Drawing.Color.Black);
			SolidBrush sb2 = new SolidBrush(System.Drawing.Color.Brown);

			int nSpecialTrainCount = 0;
			List<int> lstSpTrnTypeIdx = new List<int>();
			for (int nTrnTypeIdx = 1; nTrnTypeIdx < trntypesettings.Count; ++nTrnTypeIdx)
			{
				int nCount = totalanalysis.GetSpecialTrainCount(nTrnTypeIdx); // 通過を除く
				nSpecialTrainCount += nCount;
				if (nCount > 0)
				{
					lstSpTrnTypeIdx.Add(nTrnTypeIdx);
				}
			}
			// The total over all types is zero exactly when the index list is empty, so both tests
			// pick the same branch.
			if (nSpecialTrainCount == 0)
			{
				// 「特別列車無し」
				g.DrawString(strNoSpecialTrain,
					font, sb,
					0, DTL_PICTUREBOX_LINEHEIGHT * nStartLineNum);
			}
			else
			{
				for (int i = 0; i < lstSpTrnTypeIdx.Count; ++i)
				{
					string strType = trntypesettings[lstSpTrnTypeIdx[i]].Type;
					int nTrnCount = totalanalysis.GetSpecialTrainCount(lstSpTrnTypeIdx[i]);
					float score1 = totalanalysis.GetScoreOfSpecialTrainStopRatio(strType);
					float score2 = totalanalysis.GetScoreOfSpecialTrainSpeed(strType);

					// Each type's block begins at start + 3 × i, so the blocks of different types
					// never overlap.
					g.DrawString(strType + ":",
						font, sb2,
						0, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 3 * i));
					g.DrawString(strStopRatio + " : " + score1.ToString("F3") + "/" + nTrnCount.ToString(),
						font, sb,
						0, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 3 * i + 1));
					g.DrawString(strSpeed + " : " + score2.ToString("F3") + "/" + nTrnCount.ToString(),
						font, sb,
						0, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 3 * i + 2));
				}
			}

			if (nSpecialTrainCount == 0)
			{
				return 1;
			}
			else
			{
				return lstSpTrnTypeIdx.Count * 3;
			}
		}

		/// <summary>
		/// Draws the trip-chance block: a brown header, then the average, maximum and minimum span
		/// scores against the applicable count, on four lines. When some connection times exist,
		/// two more lines follow: a header, and the score/count indented 30 px. It returns 6 in
		/// that case. Otherwise it returns 5, which leaves one empty line before the stop-time
		/// header.
		/// </summary>
		private int DrawTripChanceAnalysisResults(Graphics g, int nStartLineNum)
		{
			MultiLanguageInterface multilangintfc = new MultiLanguageInterface();
			string strTripChanceSpeed = multilangintfc.Get_TripChanceSpeed(m_Culture);
			string strAverage = multilangintfc.Get_Average(m_Culture);
			string strMaximum = multilangintfc.Get_Maximum(m_Culture);
			string strMinimum = multilangintfc.Get_Minimum(m_Culture);
			string strConnectionTime = multilangintfc.Get_ConnectionTime(m_Culture);

			Font font = new Font("Arial", 10);
			SolidBrush sb = new SolidBrush(System.Drawing.Color.Black);
			SolidBrush sb2 = new SolidBrush(System.Drawing.Color.Brown);

			// Connection-time figures are read even when no connection exists, but they are only
			// drawn when the count is positive.
			int nConnectionTimeCount = totalanalysis.GetAppropriateConnectionTimesCount();
			float fConnectionTimeScore = totalanalysis.GetScoreOfConnectionTime();
			int nTripChanceSpeedCount = totalanalysis.GetAppropriateTripChanceSpeedCount();
			float fMeanTripChanceSpan = totalanalysis.GetScoreOfMeanTripChanceSpan();
			float fMaxTripChanceSpan = totalanalysis.GetScoreOfMaximumTripChanceSpan();
			float fMinTripChanceSpan = totalanalysis.GetScoreOfMinimumTripChanceSpan();

			// 列車相互の連絡(Excelの首都圏の区間総合解析(Excel)の"4.列車相互の連絡"を参照)
			// 見出し
			g.DrawString(
				strTripChanceSpeed + " : ",
				font, sb2,
				0, DTL_PICTUREBOX_LINEHEIGHT * nStartLineNum);

			// 平均乗り継ぎ時間
			g.DrawString(
				strAverage + " : " + fMeanTripChanceSpan.ToString("F3") + "/" + nTripChanceSpeedCount.ToString(),
				font, sb,
				0, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 1));

			// 最大乗り継ぎ時間
			g.DrawString(
				strMaximum + " : " + fMaxTripChanceSpan.ToString("F3") + "/" + nTripChanceSpeedCount.ToString(),
				font, sb,
				0, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 2));

			// 最小乗り継ぎ時間
			g.DrawString(
				strMinimum + " : " + fMinTripChanceSpan.ToString("F3") + "/" + nTripChanceSpeedCount.ToString(),
				font, sb,
				0, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 3));


			// 連絡時分
			if (nConnectionTimeCount > 0)
			{
				g.DrawString(
					strConnectionTime + " : ",
					font, sb2,
					0, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 4));
				// This score line is indented 30 px, the same indent that OutputCommentString uses
				// for follow-up lines.
				g.DrawString(
					fConnectionTimeScore.ToString("F3") + "/" + nConnectionTimeCount.ToString(),
					font, sb,
					30, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 5));
			}

			// The returned count repeats the condition above, so it must change together with the
			// drawing branch.
			if (nConnectionTimeCount > 0)
			{
				return 6;
			}
			else
			{
				return 5;
			}
		}

		/// <summary>
		/// Draws seven fixed rows, one per stop contact type: siding, exchange, double siding,
		/// double exchange, triple siding, split/merge and meaningless stop. Each row shows the
		/// score/count for that type, or the localized "nothing" text when no station qualifies. It
		/// always returns 7.
		/// </summary>
		private int DrawStopTimeAnalysisResults(Graphics g, int nStartLineNum)
		{
			MultiLanguageInterface multilangintfc = new MultiLanguageInterface();
			string strSiding = multilangintfc.Get_Siding(m_Culture);
			string strNothing = multilangintfc.Get_Nothing(m_Culture);
			string strExchange = multilangintfc.Get_Exchange(m_Culture);
			string strDoubleSiding = multilangintfc.Get_DoubleSiding(m_Culture);
			string strDoubleExchange = multilangintfc.Get_DoubleExchange(m_Culture);
			string strTripleSiding = multilangintfc.Get_TripleSiding(m_Culture);
			string strSplitMerge = multilangintfc.Get_StopForSplitOrMerge(m_Culture);
			string strMeaningless = multilangintfc.Get_NoMeaningStop(m_Culture);

			Font font = new Font("Arial", 10);
			SolidBrush sb = new SolidBrush(System.Drawing.Color.Black);
			SolidBrush sb2 = new SolidBrush(System.Drawing.Color.Brown);

			// Candidate station counts per contact type. A zero count selects the "nothing" text
			// for that row instead of a score.
			int candidateCountOfSiding = totalanalysis.GetStopTimeStationIDCount(TrainContactType.SidingContact);
			int candidateCountOfExchange = totalanalysis.GetStopTimeStationIDCount(TrainContactType.ExchangeContact);
			int candidateCountOfDoubleSiding = totalanalysis.GetStopTimeStationIDCount(TrainContactType.DoubleSidingContact);
			int candidateCountOfDoubleExchange = totalanalysis.GetStopTimeStationIDCount(TrainContactType.DoubleExchangeContact);
			int candidateCountOfTripleSiding = totalanalysis.GetStopTimeStationIDCount(TrainContactType.TripleSidingContact);
			int candidateCountOfSplitMerge = totalanalysis.GetStopTimeStationIDCount(TrainContactType.SplitMergeStop);
			int candidateCountOfMeaningless = totalanalysis.GetStopTimeStationIDCount(TrainContactType.MeaninglessStop);

			// Stop-time scores per contact type, drawn with three decimals next to the matching
			// candidate count.
			float scoreSiding = totalanalysis.GetScoreOfStopTime(TrainContactType.SidingContact);
			float scoreExchange = totalanalysis.GetScoreOfStopTime(TrainContactType.ExchangeContact);
			float scoreDoubleSiding = totalanalysis.GetScoreOfStopTime(TrainContactType.DoubleSidingContact);
			float scoreDoubleExchange = totalanalysis.GetScoreOfStopTime(TrainContactType.DoubleExchangeContact);
			float scoreTripleSiding = totalanalysis.GetScoreOfStopTime(TrainContactType.TripleSidingContact);
			float scoreSplitMerge = totalanalysis.GetScoreOfStopTime(TrainContactType.SplitMergeStop);
			float scoreMeaningless = totalanalysis.GetScoreOfStopTime(TrainContactType.MeaninglessStop);

			// 解析結果
			if (candidateCountOfSiding != 0)
			{ //	副本対象の駅が存在した（0ではない）場合
				// 副本	:	点/総移動時分
				g.DrawString(strSiding + " : " + scoreSiding.ToString("F3") + "/" + candidateCountOfSiding.ToString(),
					font, sb,
					0, DTL_PICTUREBOX_LINEHEIGHT * nStartLineNum);
			}
			else
			{
				// 副本	:	無し
				g.DrawString(strSiding + " : " + strNothing,
					font, sb,
					0, DTL_PICTUREBOX_LINEHEIGHT * nStartLineNum);
			}

			// Each row uses a fixed offset from nStartLineNum (0 to 6), so a row with no
			// candidates still takes its line.
			if (candidateCountOfExchange != 0)
			{
				// 交換	:	点/総移動時分
				g.DrawString(strExchange + " : " + scoreExchange.ToString("F3") + "/" + candidateCountOfExchange.ToString(),
					font, sb,
					0, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 1));
			}
			else
			{
				// 交換	:	無し
				g.DrawString(strExchange + " : " + strNothing,
					font, sb,
					0, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 1));
			}

			if (candidateCountOfDoubleSiding != 0)
			{
				// 副本副本	:	点/総移動時分
				g.DrawString(strDoubleSiding + " : " + scoreDoubleSiding.ToString("F3") + "/" + candidateCountOfDoubleSiding.ToString(),
					font, sb,
					0, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 2));
			}
			else
			{
				// 副本副本	:	無し
				g.DrawString(strDoubleSiding + " : " + strNothing,
					font, sb,
					0, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 2));
			}

			if (candidateCountOfDoubleExchange != 0)
			{
				// 交換交換	:	点/総移動時分
				g.DrawString(strDoubleExchange + " : " + scoreDoubleExchange.ToString("F3") + "/" + candidateCountOfDoubleExchange.ToString(),
					font, sb,
					0, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 3));
			}
			else
			{
				// 交換交換	:	無し
				g.DrawString(strDoubleExchange + " : " + strNothing,
					font, sb,
					0, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 3));
			}

			if (candidateCountOfTripleSiding != 0)
			{
				// ３重副本	:	点/総移動時分
				g.DrawString(strTripleSiding + " : " + scoreTripleSiding.ToString("F3") + "/" + candidateCountOfTripleSiding.ToString(),
					font, sb,
					0, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 4));
			}
			else
			{
				// ３重副本	:	無し
				g.DrawString(strTripleSiding + " : " + strNothing,
					font, sb,
					0, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 4));
			}

			if (candidateCountOfSplitMerge != 0)
			{
				// 併結分割	:	点/総移動時分
				g.DrawString(strSplitMerge + " : " + scoreSplitMerge.ToString("F3") + "/" + candidateCountOfSplitMerge.ToString(),
					font, sb,
					0, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 5));
			}
			else
			{
				// 併結分割	:	無し
				g.DrawString(strSplitMerge + " : " + strNothing,
					font, sb,
					0, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 5));
			}

			if (candidateCountOfMeaningless != 0)
			{
				// 不要停車	:	点/総移動時分
				g.DrawString(strMeaningless + " : " + scoreMeaningless.ToString("F3") + "/" + candidateCountOfMeaningless.ToString(),
					font, sb,
					0, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 6));
			}
			else
			{
				// 不要停車	:	無し
				g.DrawString(strMeaningless + " : " + strNothing,
					font, sb,
					0, DTL_PICTUREBOX_LINEHEIGHT * (nStartLineNum + 6));
			}

			// Matches the seven rows at offsets 0 to 6, so DrawDetails can rely on a constant
			// height for this block.
			return 7;
		}
		#endregion

		#region イベントハンドラ

		/// <summary>
		/// Texts are localized first, then both pictures are refreshed so their Paint handlers run,
		/// and the final score label is written last.
		/// </summary>
		private void FormTotalAnalysisResult_Load(object sender, System.EventArgs e)
		{
			InitializeMessageInCurrentLanguage();
			DetailsPictureBox.Refresh();
			CommentPictureBox.Refresh();
			DrawFinalScore();
		}

		/// <summary>
		/// Delegates to DrawDetails with the paint Graphics, so the details are rebuilt from the
		/// analysis on every repaint, including after scrolling.
		/// </summary>
		private void DetailsPictureBox_Paint(object sender, PaintEventArgs e)
		{
			DrawDetails(e.Graphics);
		}

		/// <summary>
		/// Same pattern for the comments: every repaint recomputes and redraws the whole comment
		/// list.
		/// </summary>
		private void CommentPictureBox_Paint(object sender, PaintEventArgs e)
		{
			DrawComments(e.Graphics);
		}

		#endregion

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed components are released, and only on an explicit Dispose; the base
			// class then disposes the form's own controls.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTotalAnalysisResult));
			this.panel1 = new System.Windows.Forms.Panel();
			this.DetailsPictureBox = new System.Windows.Forms.PictureBox();
			this.DetailsLabel = new System.Windows.Forms.Label();
			this.FinalResultLabel = new System.Windows.Forms.Label();
			this.CloseButton = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.CommentPictureBox = new System.Windows.Forms.PictureBox();
			this.CommentLabel = new System.Windows.Forms.Label();
			this.TotalScoreLabel = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DetailsPictureBox)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CommentPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.DetailsPictureBox);
			this.panel1.Location = new System.Drawing.Point(23, 91);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(250, 233);
			this.panel1.TabIndex = 10;
			// 
			// DetailsPictureBox
			// 
			this.DetailsPictureBox.Location = new System.Drawing.Point(4, 4);
			this.DetailsPictureBox.Name = "DetailsPictureBox";
			this.DetailsPictureBox.Size = new System.Drawing.Size(100, 50);
			this.DetailsPictureBox.TabIndex = 0;
			this.DetailsPictureBox.TabStop = false;
			this.DetailsPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.DetailsPictureBox_Paint);
			// 
			// DetailsLabel
			// 
			this.DetailsLabel.AutoSize = true;
			this.DetailsLabel.Location = new System.Drawing.Point(23, 63);
			this.DetailsLabel.Name = "DetailsLabel";
			this.DetailsLabel.Size = new System.Drawing.Size(29, 12);
			this.DetailsLabel.TabIndex = 9;
			this.DetailsLabel.Text = "詳細";
			// 
			// FinalResultLabel
			// 
			this.FinalResultLabel.AutoSize = true;
			this.FinalResultLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FinalResultLabel.ForeColor = System.Drawing.Color.Blue;
			this.FinalResultLabel.Location = new System.Drawing.Point(122, 26);
			this.FinalResultLabel.Name = "FinalResultLabel";
			this.FinalResultLabel.Size = new System.Drawing.Size(52, 16);
			this.FinalResultLabel.TabIndex = 8;
			this.FinalResultLabel.Text = "100点";
			// 
			// CloseButton
			// 
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseButton.Location = new System.Drawing.Point(802, 26);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(75, 23);
			this.CloseButton.TabIndex = 7;
			this.CloseButton.Text = "閉じる";
			this.CloseButton.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.AutoScroll = true;
			this.panel2.Controls.Add(this.CommentPictureBox);
			this.panel2.Location = new System.Drawing.Point(291, 52);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(480, 272);
			this.panel2.TabIndex = 12;
			// 
			// CommentPictureBox
			// 
			this.CommentPictureBox.Location = new System.Drawing.Point(4, 4);
			this.CommentPictureBox.Name = "CommentPictureBox";
			this.CommentPictureBox.Size = new System.Drawing.Size(100, 50);
			this.CommentPictureBox.TabIndex = 0;
			this.CommentPictureBox.TabStop = false;
			this.CommentPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.CommentPictureBox_Paint);
			// 
			// CommentLabel
			// 
			this.CommentLabel.AutoSize = true;
			this.CommentLabel.Location = new System.Drawing.Point(289, 24);
			this.CommentLabel.Name = "CommentLabel";
			this.CommentLabel.Size = new System.Drawing.Size(38, 12);
			this.CommentLabel.TabIndex = 11;
			this.CommentLabel.Text = "コメント";
			// 
			// TotalScoreLabel
			// 
			this.TotalScoreLabel.AutoSize = true;
			this.TotalScoreLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.TotalScoreLabel.Location = new System.Drawing.Point(25, 26);
			this.TotalScoreLabel.Name = "TotalScoreLabel";
			this.TotalScoreLabel.Size = new System.Drawing.Size(89, 16);
			this.TotalScoreLabel.TabIndex = 13;
			this.TotalScoreLabel.Text = "総合スコア：";
			// 
			// FormTotalAnalysisResult
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(899, 345);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.DetailsLabel);
			this.Controls.Add(this.FinalResultLabel);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.CommentLabel);
			this.Controls.Add(this.TotalScoreLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormTotalAnalysisResult";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "総合評価結果";
			this.Load += new System.EventHandler(this.FormTotalAnalysisResult_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DetailsPictureBox)).EndInit();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.CommentPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
