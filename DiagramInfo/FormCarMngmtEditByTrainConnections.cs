/*
 * Shows, for one line, station and direction, the trains ending at that station on the left and
 * the trains starting there on the right, and draws existing car connections between them as
 * arrows that the user can select, delete, edit or create by dragging. Any combo box change calls
 * InitializeCarMngmtLines, which rebuilds both train lists, pads them with null rows so trains
 * line up by time, and recreates the row-index pairs in carMngmtLines from carmgmtinfo. The Paint
 * handler draws only from that shared state. Mouse down, move and up drive a drag from one
 * column's box to the other that ends in CreateNewCarMngmt. The lists are only rebuilt together
 * with the lines, so stored row indices always match the drawn rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace DiagramInfo
{
	/// <summary>
	/// 両数編成情報
	/// (列車間接続情報により編集)編集のためのビューと
	/// コントローラー
	/// </summary>
	public partial class FormCarMngmtEditByTrainConnections : Form
	{
#region フィールド
		/// <summary>
		/// Set once in the constructor; it picks the train-ID suffix and every localized string the
		/// form shows.
		/// </summary>
		private CultureInfo m_Culture;                                     // 言語切替

		/// <summary>
		/// Supplies CompareTimes, which decides both the ordering of the left and right lists and
		/// whether a new connection is allowed.
		/// </summary>
		private FunctionLib.FunctionLibInterface funcLibIntfc;

		//--------
		//  情報の保持
		//--------
		private CarManagementLib carmngmtLib;							   // 両数編成情報のデータ
		/// <summary>
		/// Existing arrows are read from and deleted from this object, while new connections are
		/// stored through carmngmtLib.
		/// </summary>
		private CarManagementInfo carmgmtinfo;                             // 両数編成情報
		/// <summary>
		/// Consulted in the constructor for how many suffixed keys each train gets, and passed on
		/// to the edit dialog.
		/// </summary>
		private TrainSplitMergeInfo trnSplitMergeInfo;					   // 列車の併合分割情報
		private List<LineInfo> lineInfoList;
		private TrainInfo trnInfo;

		/// <summary>
		/// Keyed by train ID and, for trains with split or merge entries, also by ID plus the
		/// language suffix and a 1-based number, every extra key mapping to the same train; with
		/// two entries a train gets ID, ID+suffix+1 and ID+suffix+2.
		/// </summary>
		private Dictionary<string, TrainItem> trainsdic;                    // 配線数編成情報が含まれる
		                                                                    // すべての列車情報

		//--------
		//描画関係
		//--------
		private Font m_FontForString;                                      // 文字列描画用フォント

		/// <summary>
		/// Row pitch in pixels: row i is drawn at y = 20 * i, and the same value turns a click's Y
		/// back into a row.
		/// </summary>
		private int TRAINIDANDTIME_HEIGHT = 20;							   // 列車番号および時刻
		                                                                   // 描画の高さ
		private int TRAINID_LOCATION_LEFT = 80;
		/// <summary>
		/// Never assigned, so it stays 0 and the left time column is the 70-pixel-wide rectangle
		/// starting at x 0, right-aligned.
		/// </summary>
		private int TRAINTIME_LOCATION_LEFT;
		private int TRAINTIME_LOCATION_RIGHT = 300;
		private int TRAINID_LOCATION_RIGHT = 380;
		private int TRAINTIME_WIDTH = 70;
		/// <summary>
		/// Fixed picture box width; only the height follows the number of rows.
		/// </summary>
		private int WIDTH_CARMNGMT_PICTBOX = 500;
		/// <summary>
		/// X centres of the left and right connection boxes; arrows run from 163 (160 plus half the
		/// box width) to 287 (290 minus 3).
		/// </summary>
		private int CARMNGMTBOX_LOCATION_LEFT = 160;
		private int CARMNGMTBOX_LOCATION_RIGHT = 290;
		/// <summary>
		/// Vertical offset of a box centre within its row, so row i's box centre is at y = 5 + 20 *
		/// i.
		/// </summary>
		private int OFFSETY_CARMNGMTBOX = 5;
		private int WIDTH_CARMNGMTBOX = 6;
		/// <summary>
		/// Arrowhead wings reach 8 pixels back along the line and 3 pixels out to each side.
		/// </summary>
		private int ARROWEDGESIZE_X_CARMNGMTLINE = 8;
		private int ARROWEDGESIZE_Y_CARMNGMTLINE = 3;

		/// <summary>
		/// Trains ending at the chosen station, with null entries inserted so that each row pairs
		/// with the same index in trainsForRight.
		/// </summary>
		private List<TrainItem> trainsForLeft;								// 左側に表示する
		                                                                    // 列車集合

		private List<TrainItem> trainsForRight;								// 右側に表示する
		                                                                    // 列車集合

		private int m_nCurComparedIDForLeft;
		/// <summary>
		/// Cursors used only inside InitializeTrainsRows while it walks and pads both lists.
		/// </summary>
		private int m_nCurComparedIDForRight;

		/// <summary>
		/// Each element holds a left row index, a right row index and a selection flag, so it is
		/// tied to the current contents of trainsForLeft and trainsForRight.
		/// </summary>
		private CarMngmtLines carMngmtLines;
		/// <summary>
		/// These pens, the font and the box brush stay null until the Load handler creates them,
		/// and painting needs them.
		/// </summary>
		private Pen m_PenForCarMngmtLine;                                  // 両数編成線描画用ペン
		private Pen m_PenForSelectedCarMngmtLine;                          // 選択された両数編成線描画用ペン
		private Pen m_PenForTemporaryCarMngmtLine;						   // マウスドラックによる両数編成設定用
		                                                                   // 暫定線描画用ペン
		private SolidBrush m_BrushForCarMngmtBox;

		//--------
		// その他
		//--------
		private bool m_bIsLeftSideTrainSelected = true;						// 左側の列車が選択されているか
		/// <summary>
		/// Row of the box where a drag began, or -1 when no drag is under way;
		/// m_bIsLeftSideTrainSelected tells which list it indexes.
		/// </summary>
		private int m_nSelectedTrainID;						 				// クリックで選択された列車のID
		/// <summary>
		/// Last mouse position seen during a drag; the provisional line is drawn to this point.
		/// </summary>
		private float m_fTmpCarMngmtLineEndPointX;							// 暫定線の終点 X 座標
		private float m_fTmpCarMngmtLineEndPointY;							// 暫定線の終点 Y 座標

#endregion

#region コンストラクタ
		/// <summary>
		/// Only builds the controls; all data fields stay unset.
		/// </summary>
		public FormCarMngmtEditByTrainConnections()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Stores the shared data objects and builds trainsdic from both directions' trains;
		/// drawing resources are left null until Load.
		/// </summary>
		public FormCarMngmtEditByTrainConnections(CarManagementLib carmngmtLib, CarManagementInfo carMgmtInfo, TrainSplitMergeInfo trnSplitMergeInfo, List<LineInfo> lineInfoList, TrainInfo trnInfo)
		{
			InitializeComponent();
			// 現在のカルチャーを調べるため
			m_Culture = CultureInfo.CurrentCulture;

			// 列車番号に付加する文字列は、言語により異なる
			string strSubString = "";
			// Only the exact culture name ja-JP selects the Japanese suffix; every other culture,
			// a bare ja included, gets the default one.
			if(m_Culture.Name == "ja-JP")
			{
				strSubString = FunctionLib.FixedValues.SUBCARS_KEY_STRING_J;
			}
			else
			{
				strSubString = FunctionLib.FixedValues.SUBCARS_KEY_STRING;
			}

			funcLibIntfc = new FunctionLib.FunctionLibInterface();

			this.carmngmtLib = carmngmtLib;
			carmgmtinfo = carMgmtInfo;
			this.trnSplitMergeInfo = trnSplitMergeInfo;
			this.lineInfoList = lineInfoList;
			this.trnInfo = trnInfo;

			//--------
			// 情報の取得と保持
			//--------
			trainsdic = new Dictionary<string, TrainItem>();

			// 上り列車
			List<TrainItem> trnItems = this.trnInfo.GetTrains(true);
			for(int i=0;i<trnItems.Count;i++)
			{
				// Dictionary.Add throws on a repeated key, so an ID appearing twice, or colliding
				// with another train's suffixed key, ends the constructor with an exception.
				trainsdic.Add(trnItems[i].ID, trnItems[i]);
				if(this.trnSplitMergeInfo.GetItemCount(trnItems[i].ID) > 0)
				{
					for(int j=0;j<this.trnSplitMergeInfo.GetItemCount(trnItems[i].ID);j++)
					{
						// Suffix numbers start at 1: for a count of 3 the keys end in 1, 2 and 3.
						trainsdic.Add(trnItems[i].ID + strSubString + (j+1).ToString(), trnItems[i]);
					}
				}
			}

			// 下り列車
			trnItems = this.trnInfo.GetTrains(false);
			for(int i=0; i<trnItems.Count; i++)
			{
				trainsdic.Add(trnItems[i].ID, trnItems[i]);
				if(this.trnSplitMergeInfo.GetItemCount(trnItems[i].ID) > 0)
				{
					for(int j=0;j<this.trnSplitMergeInfo.GetItemCount(trnItems[i].ID);j++)
					{
						trainsdic.Add(trnItems[i].ID + strSubString + (j+1).ToString(), trnItems[i]);
					}
				}
			}

			m_FontForString = null;

			trainsForLeft = new List<TrainItem>();
			trainsForRight = new List<TrainItem>();

			carMngmtLines = new CarMngmtLines();

			m_PenForCarMngmtLine = null;
			m_PenForSelectedCarMngmtLine = null;
			m_PenForTemporaryCarMngmtLine = null;
			m_BrushForCarMngmtBox = null;

			// Start with no drag in progress.
			m_bIsLeftSideTrainSelected = true;
			m_nSelectedTrainID = -1;
			m_fTmpCarMngmtLineEndPointX = -1.0f;
			m_fTmpCarMngmtLineEndPointY = -1.0f;
		}
#endregion

#region ビュー
//------
// 表示
//------
        /// <summary>
        /// このダイアログで使用されるメッセージを
        /// 選択言語に従って初期化する
        /// </summary>
		private void IntializeMessageInCurrentLanguage()
		{
			// Replaces the Japanese texts set in the designer with strings for m_Culture.
			MultiLanguage.MultiLanguageInterface multiLngIntfc = new MultiLanguage.MultiLanguageInterface();

			string strTitle = multiLngIntfc.Get_CarManagementEditByTrainConnectionsDialogTitle(m_Culture);
			string strLine = multiLngIntfc.Get_Line(m_Culture);
			string strStation = multiLngIntfc.Get_Station(m_Culture);
			string strDirection = multiLngIntfc.Get_Direction(m_Culture);
			string strEdit = multiLngIntfc.Get_Modify(m_Culture);
			string strDelete = multiLngIntfc.Get_Delete(m_Culture);
			string strSelectAll = multiLngIntfc.Get_SelectAll(m_Culture);
			string strClose = multiLngIntfc.Get_Close(m_Culture);

			this.Text = strTitle;
			this.LineLabel.Text = strLine;
			this.StationLabel.Text = strStation;
			this.DirectionLabel.Text = strDirection;
			this.EditButton.Text = strEdit;
			this.DeleteButton.Text = strDelete;
			this.SelectAllButton.Text = strSelectAll;
			this.CloseButton.Text = strClose;
		}

		/// <summary>
		/// Replaces the designer's four items; their order must stay in step with the index switch
		/// in GetCurrentCarMngmtType (0 up to down, 1 down to up, 2 down to down, 3 up to up).
		/// </summary>
		private void InitializeDirectionComboBoxInCurrentLanguage()
		{
			MultiLanguage.MultiLanguageInterface multiLngIntfc = new MultiLanguage.MultiLanguageInterface();

			string strDown = multiLngIntfc.Get_Down(m_Culture);
			string strUp = multiLngIntfc.Get_Up(m_Culture);

			this.DirectionComboBox.Items.Clear();
			this.DirectionComboBox.Items.Add(strUp + "->" + strDown);
			this.DirectionComboBox.Items.Add(strDown + "->" + strUp);
			this.DirectionComboBox.Items.Add(strDown + "->" + strDown);
			this.DirectionComboBox.Items.Add(strUp + "->" + strUp);
		}

		/// <summary>
		/// LineComboBox の初期化
		/// </summary>
		private void InitializeLineComboBox()
		{
			// Names are added in list order, so a combo index is also an index into lineInfoList.
			for(int i=0; i<lineInfoList.Count; i++)
			{
				string strLineName = lineInfoList[i].Name;
				this.LineComboBox.Items.Add(strLineName);
			}
			if(lineInfoList.Count >= 1)
			{
				// Selecting the first line raises LineComboBox_SelectedIndexChanged, which builds
				// the chart for it.
				this.LineComboBox.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// StationComboBox の初期化
		/// </summary>
		private void InitializeStationComboBox()
		{
			// With no line selected the station list is left as it was.
			LineInfo lineInfo = GetCurrentLineInfo();
			if(lineInfo == null)
			{
				return;
			}
			StationInfo stationInfo = lineInfo.GetStationInfo();

			// Clearing first keeps each station's combo index equal to its position in the line's
			// StationInfo, which GetCurrentStationItem relies on.
			this.StationComboBox.Items.Clear();
			List<string> stationNamesList = stationInfo.GetStationNames();
			for(int i=0; i<stationNamesList.Count; i++)
			{
				string strStationName = stationNamesList[i];
				this.StationComboBox.Items.Add(strStationName);

			}
			if(stationNamesList.Count >= 1)
			{
				this.StationComboBox.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// DirectionComboBox の初期化
		/// </summary>
		private void InitializeDirectionComboBox()
		{
			// Resets to the first entry, up to down, on load and on every line change.
			this.DirectionComboBox.SelectedIndex = 0;
		}

        /// <summary>
        /// LineComboBox で指定された路線情報を返す
        /// 指定路線情報が見つからなければ null を返す
        /// </summary>
		private LineInfo GetCurrentLineInfo()
		{
			int nSelectedIndex;

			nSelectedIndex = this.LineComboBox.SelectedIndex;
			if(nSelectedIndex == -1)
			{
				return null;
			}
			// Guards against an index past the end of lineInfoList, e.g. index 3 when there are 3
			// lines.
			if(lineInfoList.Count < nSelectedIndex+1)
			{
				return null;
			}
			return lineInfoList[nSelectedIndex];
		}

		/// <summary>
		/// StationComboBox で指定された駅情報を返す
		/// 指定駅情報が見つからなければ null を返す
		/// </summary>
		private StationItem GetCurrentStationItem(LineInfo lineInfo)
		{
			int nSelectedIndex;

			nSelectedIndex = this.StationComboBox.SelectedIndex;
			if(nSelectedIndex == -1)
			{
				return null;
			}
			// lineInfo must not be null here; every caller checks it first.
			StationInfo stationInfo = lineInfo.GetStationInfo();
			if(stationInfo.GetStationCount() < nSelectedIndex+1)
			{
				return null;
			}
			return stationInfo.GetStation(nSelectedIndex);
		}

		/// <summary>
		/// 現在指定されている両数編成種別情報を返す
		/// </summary>
		private CarMngmtTypeEnum.CarMngmtType GetCurrentCarMngmtType()
		{
			// None is returned only when nothing is selected, which makes DrawCarMngmtLines skip
			// the arrows.
			CarMngmtTypeEnum.CarMngmtType carMngmtType = CarMngmtTypeEnum.CarMngmtType.None_CarMngmtType;
			switch(this.DirectionComboBox.SelectedIndex)
			{
			case 0:
				carMngmtType = CarMngmtTypeEnum.CarMngmtType.UpToDown_CarMngmtType;
				break;
			case 1:
				carMngmtType = CarMngmtTypeEnum.CarMngmtType.DownToUp_CarMngmtType;
				break;
			case 2:
				carMngmtType = CarMngmtTypeEnum.CarMngmtType.DownToDown_CarMngmtType;
				break;
			case 3:
				carMngmtType = CarMngmtTypeEnum.CarMngmtType.UpToUp_CarMngmtType;
				break;
			}
			return carMngmtType;
		}

		/// <summary>
		/// 列車の時刻を文字列に変換して返す
		/// </summary>
		private string GetTimeString(TrainItem trnItem, string strStnName, bool bIsDpt)
		{
			string strTime;
			DateTime time = trnItem.GetTime(bIsDpt, strStnName);
			// Hours 10 and later keep two digits, earlier hours drop the leading zero: 7:05:30
			// becomes 705-30 and 13:05:30 becomes 1305-30.
			if(time.Hour > 9)
			{
				strTime = time.ToString("HHmm-ss");
			}
			else
			{
				strTime = time.ToString("Hmm-ss");
			}
			return strTime;
		}

		/// <summary>
		/// PictureBox のサイズを決定する
		/// </summary>
		private void CalculatePictureBoxSize(float maxLocationY)
		{
			// Adds 50 pixels below the lowest row so the last box and its text are not clipped;
			// the width stays at 500.
			CarMngmtPictureBox.Size = new Size(WIDTH_CARMNGMT_PICTBOX, (int)maxLocationY+50);
		}

		/// <summary>
		/// trainForLeftを作成する
		/// </summary>
		private void InitializeTrainsForLeft(CarMngmtTypeEnum.CarMngmtType carMngmtType, string strStationName)
		{
			bool bIsDown = false;

			// The left side's direction comes from the first half of the type: DownToUp and
			// DownToDown ask GetTrains for true, the other types for false.
			if(carMngmtType == CarMngmtTypeEnum.CarMngmtType.DownToUp_CarMngmtType
				|| carMngmtType == CarMngmtTypeEnum.CarMngmtType.DownToDown_CarMngmtType)
			{
				bIsDown = true;
			}
			// Cleared before filling, because the list is rebuilt on every combo change.
			this.trainsForLeft.Clear();
			List<TrainItem> trainsForLeft_Tmp = trnInfo.GetTrains(bIsDown);

			bool bIsFirst = false;
			// trainsForLeft_Tmpから地合いを抽出する
			for(int i=0; i<trainsForLeft_Tmp.Count; i++)
			{
				TrainItem trnItem = trainsForLeft_Tmp[i];
				// Only trains whose last stop is this station and whose ToOther_End is false
				// appear on the left.
				if(trnItem.IsLastStation(strStationName)
					&& trnItem.ToOther_End == false)
				{
					int nInsertIndex = -1;
					// 最初の列車が「基準時間前やだ」「基準時間後じゃない」場合は地合がここで変わったのだと判断
					if(bIsFirst == false && (trnItem.GetTime(false, strStationName) >= new DateTime(FunctionLib.FixedValues.DEFAULT_YEAR, FunctionLib.FixedValues.DEFAULT_MONTH, FunctionLib.FixedValues.DEFAULT_DAY, 0,0,0) && trnItem.GetTime(false, strStationName) < new DateTime(FunctionLib.FixedValues.DEFAULT_YEAR, FunctionLib.FixedValues.DEFAULT_MONTH, FunctionLib.FixedValues.DEFAULT_DAY, 4,0,0)))
					{
						bIsFirst = true;
						// 何もしない
					}
					else
					{
						// Walks from the end: if CompareTimes(last entry, new train) holds the new
						// train is appended; otherwise it goes before the nearest entry, counting
						// from the end, for which CompareTimes(new train, entry) holds, and with
						// no such entry it is appended.
						for(int j=this.trainsForLeft.Count-1; j>=0; j--)
						{
							if(this.trainsForLeft[j] != null)
							{
								DateTime curTime = this.trainsForLeft[j].GetTime(false, strStationName);
								DateTime procTime = trnItem.GetTime(false, strStationName);
								if(j == (this.trainsForLeft.Count-1) && funcLibIntfc.CompareTimes(curTime,procTime, false))
								{ // 最大時刻より大きいならばループ抜ける
									break;
								}
								if(funcLibIntfc.CompareTimes(procTime,curTime, false))
								{ // より大きな最初の列車の直前に挿入する
									nInsertIndex = j;
									break;
								}
							}
						}
					}
					if(nInsertIndex == -1)
					{
						this.trainsForLeft.Add(trainsForLeft_Tmp[i]);
					}
					else
					{
						this.trainsForLeft.Insert(nInsertIndex, trainsForLeft_Tmp[i]);
					}
				}
			}
		}

		/// <summary>
		/// trainsForRight を作成する
		/// </summary>
		private void InitializeTrainsForRight(CarMngmtTypeEnum.CarMngmtType carMngmtType, string strStationName)
		{
			bool bIsDown = false;

			// The right side's direction comes from the second half of the type: UpToDown and
			// DownToDown ask GetTrains for true.
			if(carMngmtType == CarMngmtTypeEnum.CarMngmtType.UpToDown_CarMngmtType
				|| carMngmtType == CarMngmtTypeEnum.CarMngmtType.DownToDown_CarMngmtType)
			{
				bIsDown = true;
			}
			this.trainsForRight.Clear();
			List<TrainItem> trainsForRight_Tmp = trnInfo.GetTrains(bIsDown);

			bool bIsFirst = false;
			// trainsForRight_Tmp から地合いを抽出する
			for(int i=0; i<trainsForRight_Tmp.Count; i++)
			{
				TrainItem trnItem = trainsForRight_Tmp[i];
				// Only trains whose first stop is this station and whose ToOther_Begin is false
				// appear on the right.
				if(trnItem.IsFirstStation(strStationName)
					&& trnItem.ToOther_Begin == false)
				{
					int nInsertIndex = -1;
					// 最初の列車が「基準時間前やだ」「基準時間後じゃない」場合は地合がここで変わったのだと判断
					if(bIsFirst == false && (trnItem.GetTime(false, strStationName) >= new DateTime(FunctionLib.FixedValues.DEFAULT_YEAR, FunctionLib.FixedValues.DEFAULT_MONTH, FunctionLib.FixedValues.DEFAULT_DAY, 0,0,0) && trnItem.GetTime(false, strStationName) < new DateTime(FunctionLib.FixedValues.DEFAULT_YEAR, FunctionLib.FixedValues.DEFAULT_MONTH, FunctionLib.FixedValues.DEFAULT_DAY, 4,0,0)))
					{
						bIsFirst = true;
						// 何もしない
					}
					else
					{
						for(int j=this.trainsForRight.Count-1; j>=0; j--)
						{
							if(this.trainsForRight[j] != null)
							{
								DateTime curTime = this.trainsForRight[j].GetTime(true, strStationName);
								DateTime procTime = trnItem.GetTime(false, strStationName);
								if(j == (this.trainsForRight.Count-1) && funcLibIntfc.CompareTimes(curTime, procTime, false))
								{ // 最大時刻より大きいならばループ抜ける
									break;
								}
								if(funcLibIntfc.CompareTimes(procTime, curTime, false))
								{ // より大きな最初の列車の直前に挿入する
									nInsertIndex = j;
									break;
								}
							}
						}
					}
					if(nInsertIndex == -1)
					{
						this.trainsForRight.Add(trainsForRight_Tmp[i]);
					}
					else
					{
						this.trainsForRight.Insert(nInsertIndex, trainsForRight_Tmp[i]);
					}
				}
			}
		}

		/// <summary>
		/// Pads trainsForLeft and trainsForRight with nulls so that a left arrival and the right
		/// departure it can feed share a row, using a 2-minute gap. Example: left [10:30], right
		/// [10:00, 10:40]; 10:30 is not 2 minutes before 10:00, and 10:40 is more than 2 minutes
		/// after 10:30, so one null goes before the left train, giving rows (null, 10:00) and
		/// (10:30, 10:40).
		/// </summary>
		private void InitializeTrainsRows(string strStationName)
		{
			m_nCurComparedIDForLeft = 0;
			m_nCurComparedIDForRight = 0;

			while(this.trainsForLeft.Count > m_nCurComparedIDForLeft && this.trainsForRight.Count > m_nCurComparedIDForRight)
			{
				TrainItem curTrnItemLeft = this.trainsForLeft[m_nCurComparedIDForLeft];
				TrainItem curTrnItemRight = this.trainsForRight[m_nCurComparedIDForRight];
				// A null reached at either cursor ends the padding; the rows below it stay as they
				// are.
				if(curTrnItemLeft == null || curTrnItemRight == null)
				{
					return;
				}
				DateTime curTimeLeft = curTrnItemLeft.GetTime(false, strStationName);
				DateTime curTimeRight = curTrnItemRight.GetTime(true, strStationName);
				// Hours 0 and 1 are moved a day ahead so that, for example, 0:30 compares as later
				// than 23:50.
				if(curTimeLeft.Hour >= 0 && curTimeLeft.Hour <= 1)
				{
					curTimeLeft += new TimeSpan(1, 0, 0, 0);
				}
				if(curTimeRight.Hour >= 0 && curTimeRight.Hour <= 1)
				{
					curTimeRight += new TimeSpan(1, 0, 0, 0);
				}
				// The left train arrives at least 2 minutes before the right one departs, e.g.
				// 10:00 against 10:20.
				if(curTimeLeft <= (curTimeRight - new TimeSpan(0, 2, 0)))
				{
					if(this.trainsForLeft.Count > m_nCurComparedIDForLeft+1)
					{
						int addCount = 0;
						// Counts further left trains up to the first one that also arrives more
						// than 2 minutes before this departure, and inserts that many nulls into
						// the right list. Example: left [10:00, 10:30], right [10:20]; 10:20 is
						// not after 10:32, so addCount stays 0 and the rows become (10:00, 10:20)
						// and (10:30, nothing).
						for(int j=m_nCurComparedIDForLeft+1; j<this.trainsForLeft.Count; j++)
						{
							curTrnItemLeft = this.trainsForLeft[j];
							curTimeLeft = curTrnItemLeft.GetTime(false, strStationName);
							if(curTimeLeft.Hour >= 0 && curTimeLeft.Hour <= 1)
							{
								curTimeLeft += new TimeSpan(1, 0, 0, 0);
							}
							if(curTimeRight > (curTimeLeft + new TimeSpan(0, 2, 0)))
							{
								addCount = j - m_nCurComparedIDForLeft;
								break;
							}
						}
						
						for(int j=0; j<addCount; j++)
						{
							this.trainsForRight.Insert(m_nCurComparedIDForRight, null);
						}
						// Both cursors jump past the inserted nulls and the paired row, and the
						// left cursor is set equal to the right one.
						m_nCurComparedIDForRight = m_nCurComparedIDForRight + addCount + 1;
						m_nCurComparedIDForLeft = m_nCurComparedIDForRight;
					}
					else
					{
						m_nCurComparedIDForLeft++;
						m_nCurComparedIDForRight++;
					}
				}
				else if(this.trainsForRight.Count > m_nCurComparedIDForRight+1)
				{
					// The right train leaves too early for this left arrival, so the first later
					// right train departing more than 2 minutes after it is searched for, with one
					// left null per right train skipped.
					int addCount = 0;
					for(int j=m_nCurComparedIDForRight+1; j<this.trainsForRight.Count; j++)
					{
						curTrnItemRight = this.trainsForRight[j];
						curTimeRight = curTrnItemRight.GetTime(true, strStationName);
						if(curTimeRight.Hour >= 0 && curTimeRight.Hour <= 1)
						{
							curTimeRight += new TimeSpan(1, 0, 0, 0);
						}
						if(curTimeRight > (curTimeLeft + new TimeSpan(0, 2, 0)))
						{
							addCount = j - m_nCurComparedIDForRight;
							break;
						}
					}
					if(addCount > 0)
					{
						for (int j=0; j<addCount; j++)
						{
							this.trainsForLeft.Insert(m_nCurComparedIDForLeft, null);
						}
						m_nCurComparedIDForLeft++;
					}
					else
					{
						// No later right train qualifies, so each remaining right row from the
						// cursor on gets a null on the left, pushing the left train below all of
						// them.
						for(int j=0; j<this.trainsForRight.Count-m_nCurComparedIDForRight; j++)
						{
							this.trainsForLeft.Insert(m_nCurComparedIDForLeft, null);
						}
						m_nCurComparedIDForLeft = m_nCurComparedIDForLeft + this.trainsForRight.Count - m_nCurComparedIDForRight;
					}
					// Resynchronises the right cursor to the left one so both point at the same
					// row again.
					m_nCurComparedIDForRight = m_nCurComparedIDForLeft;
				}
				else
				{
					// The right list has no later train, so both cursors simply advance one row.
					m_nCurComparedIDForLeft++;
					m_nCurComparedIDForRight++;
				}
			}
		}

		/// <summary>
		/// 左側の列車情報を表示する
		/// </summary>
		private float DrawLeftSideTrainInfo(Graphics g, string strStationName)
		{
			// Returns the Y of the last non-null row (20 * index), or 0 when the list holds no
			// train, for sizing the picture box.
			int highestLeftID = 0;
			// 両数編成情報描画
			for(int i=0; i<trainsForLeft.Count; i++)
			{
				TrainItem trnItem = trainsForLeft[i];
				if(trnItem != null)
				{
					string strID = trnItem.ID;
					string strTime = GetTimeString(trnItem, strStationName, true);
					g.DrawString(strID, m_FontForString, Brushes.Black, TRAINID_LOCATION_LEFT, TRAINIDANDTIME_HEIGHT * i);
					RectangleF rectDrawStr = new RectangleF(TRAINTIME_LOCATION_LEFT, TRAINIDANDTIME_HEIGHT * i, TRAINTIME_WIDTH, TRAINIDANDTIME_HEIGHT);
					StringFormat sf = new StringFormat();
					sf.Alignment = StringAlignment.Far;
					g.DrawString(strTime, m_FontForString, Brushes.Black, rectDrawStr, sf);
					// Blue 6-pixel square centred on (160, 5 + 20 * i); hit testing and arrow ends
					// use the same centre.
					g.FillRectangle(m_BrushForCarMngmtBox, CARMNGMTBOX_LOCATION_LEFT - WIDTH_CARMNGMTBOX / 2.0f, OFFSETY_CARMNGMTBOX + TRAINIDANDTIME_HEIGHT * i - WIDTH_CARMNGMTBOX / 2.0f, WIDTH_CARMNGMTBOX, WIDTH_CARMNGMTBOX);
					highestLeftID = i;
				}
			}
			return TRAINIDANDTIME_HEIGHT * highestLeftID;
		}

		/// <summary>
		/// 右側の列車情報を表示する
		/// </summary>
		private float DrawRightSideTrainInfo(Graphics g, string strStationName)
		{
			int highestRightID = 0;
			// 両数編成情報描画
			for(int i=0; i<trainsForRight.Count; i++)
			{
				TrainItem trnItem = trainsForRight[i];
				if(trnItem != null)
				{
					string strID = trnItem.ID;
					string strTime = GetTimeString(trnItem, strStationName, true);
					g.DrawString(strID, m_FontForString, Brushes.Black, TRAINID_LOCATION_RIGHT, TRAINIDANDTIME_HEIGHT * i);
					RectangleF rectDrawStr = new RectangleF(TRAINTIME_LOCATION_RIGHT, TRAINIDANDTIME_HEIGHT * i, TRAINTIME_WIDTH, TRAINIDANDTIME_HEIGHT);
					StringFormat sf = new StringFormat();
					sf.Alignment = StringAlignment.Far;
					g.DrawString(strTime, m_FontForString, Brushes.Black, rectDrawStr, sf);
					g.FillRectangle(m_BrushForCarMngmtBox, CARMNGMTBOX_LOCATION_RIGHT - WIDTH_CARMNGMTBOX / 2.0f, OFFSETY_CARMNGMTBOX + TRAINIDANDTIME_HEIGHT * i - WIDTH_CARMNGMTBOX / 2.0f, WIDTH_CARMNGMTBOX, WIDTH_CARMNGMTBOX);
					highestRightID = i;
				}
			}
			return TRAINIDANDTIME_HEIGHT * highestRightID;
		}
#endregion // ビュー

#region 両数編成線の占有判定
		/// <summary>
		/// 両数編成線の左端点の X 座標を返す
		/// </summary>
		private float GetLineLeftPoint_X()
		{
			// Lines start at the right edge of the left box and end at the left edge of the right
			// box: x 163 and x 287.
			return CARMNGMTBOX_LOCATION_LEFT + WIDTH_CARMNGMTBOX / 2.0f;
		}

		/// <summary>
		/// 両数編成線の左端点の Y 座標を返す
		/// </summary>
		private float GetLineLeftPoint_Y(int nTrnIndex)
		{
			// Both ends use the same Y formula, so a line from row 0 to row 2 runs from y 5 to y
			// 45.
			return OFFSETY_CARMNGMTBOX + TRAINIDANDTIME_HEIGHT * nTrnIndex;
		}

		/// <summary>
		/// 両数編成線の右端点の X 座標を返す
		/// </summary>
		private float GetLineRightPoint_X()
		{
			return CARMNGMTBOX_LOCATION_RIGHT - WIDTH_CARMNGMTBOX / 2.0f;
		}

		/// <summary>
		/// 両数編成線の右端点の Y 座標を返す
		/// </summary>
		private float GetLineRightPoint_Y(int nTrnIndex)
		{
			return OFFSETY_CARMNGMTBOX + TRAINIDANDTIME_HEIGHT * nTrnIndex;
		}

		/// <summary>
		/// 両数編成線のリストを作成する
		/// </summary>
		private void InitializeCarMngmtLines()
		{
			// With no line or station selected nothing is rebuilt, and the previous lists and
			// arrows remain.
			LineInfo lineInfo = GetCurrentLineInfo();
			if(lineInfo == null)
			{
				return;
			}
			StationItem station = GetCurrentStationItem(lineInfo);
			if(station == null)
			{
				return;
			}
			string strStationName = station.Name;

			CarMngmtTypeEnum.CarMngmtType carMngmtType = GetCurrentCarMngmtType();

			// Order matters: both lists are filled before InitializeTrainsRows pads them, and
			// arrows are created only after padding so their indices match the drawn rows.
			InitializeTrainsForLeft(carMngmtType, strStationName);
			InitializeTrainsForRight(carMngmtType, strStationName);
			InitializeTrainsRows(strStationName);

			carMngmtLines.Clear();
			for(int i=0; i<trainsForLeft.Count; i++)
			{
				TrainItem trnItemLeft = this.trainsForLeft[i];
				if(trnItemLeft != null)
				{
					string strTrainID = trnItemLeft.ID;
					// An arrow is added only when the left train has a management item whose next
					// train ID is shown on the right; the first right row with that ID is used.
					CarManagementItem carMngmtItem = carmgmtinfo.FindCarManagementItem(strTrainID);
					if(carMngmtItem != null)
					{
						string strNextTrainID = carMngmtItem.GetNextTrainID(strTrainID);
						bool bFoundParr = false;
						int nRightIndex = -1;
						for(int j=0; j<this.trainsForRight.Count; j++)
						{
							TrainItem trnItemRight = this.trainsForRight[j];
							if(trnItemRight != null && trnItemRight.ID == strNextTrainID)
							{
								bFoundParr = true;
								nRightIndex = j;
								break;
							}
						}
						if(bFoundParr)
						{
							carMngmtLines.AddNewCarMngmtLine(i, nRightIndex);
						}
					}
				}
			}
		}

		/// <summary>
		/// 現在のインデックスで指定される両数編成線を画面上に描画する
		/// </summary>
		private void DrawThisCarMngmtLine(Graphics g, int nTrnIndexLeft, int nTrnIndexRight, bool bSelected)
		{
			float stX = GetLineLeftPoint_X();
			float stY = GetLineLeftPoint_Y(nTrnIndexLeft);
			float edX = GetLineRightPoint_X();
			float edY = GetLineRightPoint_Y(nTrnIndexRight);

			Point stPoint = new Point((int)stX, (int)stY);
			Point edPoint = new Point((int)edX, (int)edY);

			if(bSelected == false)
			{
				g.DrawLine(m_PenForCarMngmtLine, stPoint, edPoint);
			}
			else
			{
				g.DrawLine(m_PenForSelectedCarMngmtLine, stPoint, edPoint);
			}

			// 「▷」を描く
			
			double lineSize = Math.Sqrt(Math.Pow(edX-stX, 2.0) + Math.Pow(edY-stY, 2.0)); // 両数編成線ベクトルの大きさ
			// lineSize is at least 124 (287 minus 163), so this division never meets zero.
			float vecX = (float)((edX-stX) / lineSize);                                   // 両数編成線ベクトルの長さが 1 になる
			float vecY = (float)((edY-stY) / lineSize);                                   // ように正規化

			// Wing points lie 8 pixels back along the line and 3 pixels either side of it; for a
			// horizontal line ending at (287, 45) they are (279, 42) and (279, 48).
			float leftEndPointX  = edX - (ARROWEDGESIZE_X_CARMNGMTLINE*vecX - ARROWEDGESIZE_Y_CARMNGMTLINE*vecY);
			float leftEndPointY  = edY - (ARROWEDGESIZE_X_CARMNGMTLINE*vecY + ARROWEDGESIZE_Y_CARMNGMTLINE*vecX);
			float rightEndPointX = edX + (-ARROWEDGESIZE_X_CARMNGMTLINE*vecX - ARROWEDGESIZE_Y_CARMNGMTLINE*vecY);
			float rightEndPointY = edY + (-ARROWEDGESIZE_X_CARMNGMTLINE*vecY + ARROWEDGESIZE_Y_CARMNGMTLINE*vecX);
			Point leftEndPoint = new Point((int)leftEndPointX, (int)leftEndPointY);
			Point rightEndPoint = new Point((int)rightEndPointX, (int)rightEndPointY);

			if(bSelected == false)
			{
				g.DrawLine(m_PenForCarMngmtLine, edPoint, leftEndPoint);
				g.DrawLine(m_PenForCarMngmtLine, edPoint, rightEndPoint);
			}
			else
			{
				g.DrawLine(m_PenForSelectedCarMngmtLine, edPoint, leftEndPoint);
				g.DrawLine(m_PenForSelectedCarMngmtLine, edPoint, rightEndPoint);
			}
		}

		/// <summary>
		/// 両数編成線を描画する
		/// </summary>
		private void DrawCarMngmtLines(Graphics g, CarMngmtTypeEnum.CarMngmtType carMngmtType, string strStationName)
		{
			// No arrows are drawn while the direction box has no selection.
			if(carMngmtType == CarMngmtTypeEnum.CarMngmtType.None_CarMngmtType)
			{
				return;
			}
			for(int i=0; i<carMngmtLines.Count(); i++)
			{
				CarMngmtLineElement carMngmtLine = carMngmtLines.GetThisCarMngmtLineElement(i);
				if(carMngmtLine != null)
				{
					DrawThisCarMngmtLine(g, carMngmtLine.StartTrainIndex, carMngmtLine.EndTrainIndex, carMngmtLine.Selected);
				}
			}
		}

		/// <summary>
		/// 両数編成情報の表示
		/// </summary>
		private void DrawCarMngmtChart(Graphics g)
		{
			LineInfo lineInfo = GetCurrentLineInfo();
			if(lineInfo == null)
			{
				return;
			}
			StationItem station = GetCurrentStationItem(lineInfo);
			if(station == null)
			{
				return;
			}
			string strStationName = station.Name;

			CarMngmtTypeEnum.CarMngmtType carMngmtType = GetCurrentCarMngmtType();

			// Rows and boxes are drawn first, then arrows and the drag line on top; the picture
			// box height then follows whichever side reaches lower.
			float leftMaxLocationY = DrawLeftSideTrainInfo(g, strStationName);
			float rightMaxLocationY = DrawRightSideTrainInfo(g, strStationName);
			DrawCarMngmtLines(g, carMngmtType, strStationName);
			DrawTemporaryCarMngmtLine(g);
			if(rightMaxLocationY < leftMaxLocationY)
			{
				CalculatePictureBoxSize(leftMaxLocationY);
				return;
			}
			CalculatePictureBoxSize(rightMaxLocationY);
		}
#endregion // 両数編成線描画

#region コントローラ
		private void OnChangeLine()
		{
			// Repopulating the station list raises its change handler, which rebuilds the chart
			// for the new line's first station.
			this.InitializeStationComboBox();
			this.InitializeDirectionComboBox();
		}

		/// <summary>
		/// 現在選択されている両数編成種別,駅等で指定クリック位置から距離
		/// が 2.5 ピクセル未満の両数編成線を選択状態、それ以外の両数編成線
		/// を未選択状態にする
		/// </summary>
		private void SelectCarMngmtLineAtThisLocation(bool bIsCtrlPressed, float X, float Y)
		{
			CarMngmtLineElement selectedLine = null;
			for(int i=0; i<carMngmtLines.Count(); i++)
			{
				CarMngmtLineElement carMngmtLine = carMngmtLines.GetThisCarMngmtLineElement(i);
				if(carMngmtLine != null)
				{
					// 線分を構成する点とマウス位置から距離を計算する
					double dLeftX = GetLineLeftPoint_X();
					double dRightX = GetLineRightPoint_X();
					double dLeftY = GetLineLeftPoint_Y(carMngmtLine.StartTrainIndex);
					double dRightY = GetLineRightPoint_Y(carMngmtLine.EndTrainIndex);

					// 両数編成線と選択マウス位置点がなす外積の大きさと
					// 両数編成線の長さとの比
					ExternalFuncLib extFuncLib = new ExternalFuncLib();
					// The distance from the click to the infinite line through both ends is the
					// cross product's size divided by the line length, so clicks on the line's
					// extension past its ends also count, and the first hit in list order wins.
					double crossVec2 = Math.Abs(extFuncLib.CalculateCross2DVector((dRightX - dLeftX),
																				 (dRightY - dLeftY),
																				 (X - dLeftX),
																				 (Y - dLeftY)));
					double vecSize = Math.Sqrt(Math.Pow(dRightX - dLeftX, 2.0) + Math.Pow(dRightY - dLeftY, 2.0));

					// Example: line (163, 5) to (287, 5) and a click at (200, 7) give a cross of
					// 124 * 2 = 248, and 248 / 124 = 2 is under 2.5, so that line is hit.
					if((crossVec2 / vecSize) < 2.5)
					{
						selectedLine = carMngmtLine;
						break;
					}
				}
			}

			for(int i=0; i<carMngmtLines.Count(); i++)
			{
				CarMngmtLineElement carMngmtLine = carMngmtLines.GetThisCarMngmtLineElement(i);
				if(carMngmtLine != null)
				{
					// The hit line is always selected; with Ctrl the others keep their state,
					// without it they are cleared, so a plain click on empty space deselects every
					// line.
					if(selectedLine != null && carMngmtLine == selectedLine)
					{
						carMngmtLine.Selected = true;
						continue;
					}
					if(bIsCtrlPressed == false)
					{
						carMngmtLine.Selected = false;
					}
				}
			}

			// Repaints at once so the red selected arrows show; the caller updates the buttons.
			this.CarMngmtPictureBox.Refresh();
		}

		/// <summary>
		/// 現在選択されている両数編成線の本数によりボタンの動作可能性を決める
		/// </summary>
		private void UpdateButtonActivation()
		{
			// Edit needs exactly one selected arrow and Delete at least one; with two selected
			// only Delete is enabled.
			int selectedCount = this.carMngmtLines.SelectedElementCount();
			if(selectedCount == 1)
			{
				this.EditButton.Enabled = true;
			}
			else
			{
				this.EditButton.Enabled = false;
			}
			if(selectedCount >= 1)
			{
				this.DeleteButton.Enabled = true;
			}
			else
			{
				this.DeleteButton.Enabled = false;
			}
		}

		/// <summary>
		/// 現在選択されている両数編成線を削除する
		/// </summary>
		private void DeleteSelectedCarMngmtElements()
		{
			for(int i=0; i<carMngmtLines.Count(); i++)
			{
				CarMngmtLineElement carMngmtLine = carMngmtLines.GetThisCarMngmtLineElement(i);
				if(carMngmtLine != null && carMngmtLine.Selected)
				{
					// Row indices are turned back into train IDs; these rows hold trains because
					// arrows are only created between non-null rows.
					string strStartTrainID = trainsForLeft[carMngmtLine.StartTrainIndex].ID;
					string strEndTrainID = trainsForRight[carMngmtLine.EndTrainIndex].ID;
					CarManagementItem carMngmtItem = carmgmtinfo.FindCarManagementItem(strStartTrainID);
					if(carMngmtItem != null)
					{
						// Deletes only when the stored data still links these two trains; the
						// caller rebuilds the arrows afterwards.
						if(carMngmtItem.GetNextTrainID(strStartTrainID) == strEndTrainID)
						{
							carmgmtinfo.DeleteCarConnectionInfo(strStartTrainID, strEndTrainID);
						}
					}
				}
			}
		}

		/// <summary>
		/// 両数編成線をすべて選択する
		/// </summary>
		private void SelectAllCarMngmtElements()
		{
			// Changes selection only; the caller updates the buttons and repaints.
			for(int i=0; i<carMngmtLines.Count(); i++)
			{
				CarMngmtLineElement carMngmtLine = carMngmtLines.GetThisCarMngmtLineElement(i);
				if(carMngmtLine != null)
				{
					carMngmtLine.Selected = true;
				}
			}
		}

		/// <summary>
		/// 指定 X 座標が左側の列車アイコン上にあるかを返す
		/// </summary>
		private bool OnLeftTrainIcon(float X)
		{
			// True for X within 3 pixels of the left box centre, 157 to 163 inclusive.
			if(X >= CARMNGMTBOX_LOCATION_LEFT - WIDTH_CARMNGMTBOX / 2.0f
				&& X <= CARMNGMTBOX_LOCATION_LEFT + WIDTH_CARMNGMTBOX / 2.0f)
			{
				return true;
			}
			return false;
		}

		private bool OnRightTrainIcon(float X)
		{
			// Same test for the right column, 287 to 293 inclusive.
			if(X >= CARMNGMTBOX_LOCATION_RIGHT - WIDTH_CARMNGMTBOX / 2.0f
				&& X <= CARMNGMTBOX_LOCATION_RIGHT + WIDTH_CARMNGMTBOX / 2.0f)
			{
				return true;
			}
			return false;
		}

		private bool OnThisTrainIconFromY(int nIndex, float Y)
		{
			// Y must lie within 3 pixels of the row's box centre, e.g. 22 to 28 for row 1.
			if(Y >= OFFSETY_CARMNGMTBOX + TRAINIDANDTIME_HEIGHT * (float)nIndex - WIDTH_CARMNGMTBOX / 2.0f
				&& Y <= OFFSETY_CARMNGMTBOX + TRAINIDANDTIME_HEIGHT * (float)nIndex + WIDTH_CARMNGMTBOX / 2.0f)
			{
				return true;
			}
			return false;
		}

		private int GetTrainIDFromY(float Y)
		{
			// The floor of (Y - 5) / 20 gives the row whose centre is at or above Y, and the row
			// below is also tried because a box reaches 3 pixels above its centre. Example: Y = 24
			// gives 0; row 0 spans 2 to 8 and misses, row 1 spans 22 to 28 and hits, so 1 is
			// returned, while Y = 14 hits neither and gives -1.
			int prjMgmtIndex = (int)(Math.Floor((Y - OFFSETY_CARMNGMTBOX) / (double)TRAINIDANDTIME_HEIGHT));
			if(OnThisTrainIconFromY(prjMgmtIndex, Y))
			{
				return prjMgmtIndex;
			}
			else if(OnThisTrainIconFromY(prjMgmtIndex + 1, Y))
			{
				return (prjMgmtIndex + 1);
			}
			return -1;
		}

		/// <summary>
		/// 指定されたクリック位置の列車アイコンを選択する
		/// </summary>
		private void SelectTrainIconAtThisLocation(float X, float Y)
		{
			// A press starts a drag only on a box: the side is remembered and the row computed;
			// elsewhere the selection is cleared but the side flag keeps its last value.
			if(OnLeftTrainIcon(X))
			{
				// 現在, 左の列車が対象か否か
				m_bIsLeftSideTrainSelected = true;
				m_nSelectedTrainID = GetTrainIDFromY(Y);
			}
			else if(OnRightTrainIcon(X))
			{
				// 現在, 右の列車が対象か否か
				m_bIsLeftSideTrainSelected = false;
				m_nSelectedTrainID = GetTrainIDFromY(Y);
			}
			else
			{
				m_nSelectedTrainID = -1;
			}
			TrainItem trnItem = null;
			if(m_nSelectedTrainID != -1)
			{
				if(m_bIsLeftSideTrainSelected)
				{
					if(m_nSelectedTrainID < this.trainsForLeft.Count)
					{
						trnItem = this.trainsForLeft[m_nSelectedTrainID];
					}
				}
				else
				{
					if(m_nSelectedTrainID < this.trainsForRight.Count)
					{
						trnItem = this.trainsForRight[m_nSelectedTrainID];
					}
				}
			}
			// A row out of range or holding a null placeholder also cancels the selection, so a
			// drag can start only from a shown train.
			if(trnItem == null)
			{
				m_nSelectedTrainID = -1;
			}
		}

		/// <summary>
		/// マウスの動きによる両数編成暫定線
		/// </summary>
		private void SpecifyTemporaryCarMngmtLineEndPoint(float X, float Y)
		{
			// Only stored; MouseMove repaints afterwards.
			m_fTmpCarMngmtLineEndPointX = X;
			m_fTmpCarMngmtLineEndPointY = Y;
		}

		/// <summary>
		/// マウスの動きによる両数編成線を表示する
		/// </summary>
		private void DrawTemporaryCarMngmtLine(Graphics g)
		{
			// Drawn only while a drag that began on a box is under way, from that box's arrow end
			// point to the last mouse position.
			if(m_nSelectedTrainID == -1)
			{
				return;
			}
			float stPntX = 0.0f;
			float stPntY = 0.0f;
			if(m_bIsLeftSideTrainSelected)
			{
				stPntX = GetLineLeftPoint_X();
				stPntY = GetLineLeftPoint_Y(m_nSelectedTrainID);
			}
			else
			{
				stPntX = GetLineRightPoint_X();
				stPntY = GetLineRightPoint_Y(m_nSelectedTrainID);
			}
			Point stPnt = new Point((int)stPntX, (int)stPntY);
			Point edPnt = new Point((int)m_fTmpCarMngmtLineEndPointX, (int)m_fTmpCarMngmtLineEndPointY);
			g.DrawLine(m_PenForTemporaryCarMngmtLine, stPnt, edPnt);
		}

		private TrainItem FindTrainAtThisLocationForCarMngmtLine(float X, float Y)
		{
			TrainItem nearestTrain = null;
			// The release must land on the column opposite the drag's start; a release on the same
			// column returns null.
			if(m_bIsLeftSideTrainSelected)
			{
				if(OnRightTrainIcon(X))
				{
					int prjMgmtIndex = GetTrainIDFromY(Y);
					if(prjMgmtIndex != -1 && prjMgmtIndex < this.trainsForRight.Count)
					{
						nearestTrain = this.trainsForRight[prjMgmtIndex];
					}
				}
			}
			else
			{
				if(OnLeftTrainIcon(X))
				{
					int prjMgmtIndex = GetTrainIDFromY(Y);
					if(prjMgmtIndex != -1 && prjMgmtIndex < this.trainsForLeft.Count)
					{
						nearestTrain = this.trainsForLeft[prjMgmtIndex];
					}
				}
			}
			return nearestTrain;
		}

		/// <summary>
		/// 指定クリック位置の列車アイコンと現選択状態に
		/// よる両数編成設定を完了させる
		/// </summary>
		private void TerminateCarMngmtCreation(float X, float Y)
		{
			// A drag begun on the right makes that train the end and the left train under the
			// mouse the start, so arrows always run left to right.
			if(m_nSelectedTrainID != -1)
			{
				TrainItem stTrnItem = null;
				TrainItem edTrnItem = null;
				int nStID = -1;
				int edID = -1;
				if(m_bIsLeftSideTrainSelected)
				{
					stTrnItem = this.trainsForLeft[m_nSelectedTrainID];
					nStID = m_nSelectedTrainID;
					edTrnItem = FindTrainAtThisLocationForCarMngmtLine(X, Y);
					// The row is computed again here, giving the same row that
					// FindTrainAtThisLocationForCarMngmtLine used.
					edID = GetTrainIDFromY(Y);
				}
				else
				{
					edTrnItem = this.trainsForRight[m_nSelectedTrainID];
					edID = m_nSelectedTrainID;
					stTrnItem = FindTrainAtThisLocationForCarMngmtLine(X, Y);
					nStID = GetTrainIDFromY(Y);
				}
				if(stTrnItem != null && edTrnItem != null)
				{
					CreateNewCarMngmt(nStID, edID, stTrnItem, edTrnItem);
				}
			}
			// Cleared whether or not a connection was made, which also hides the provisional line
			// on the next paint.
			m_nSelectedTrainID = -1;
		}

		private bool IsConnectableAtCurrentStation(TrainItem startTrain, TrainItem endTrain)
		{
			if(startTrain == null || endTrain == null)
			{
				return false;
			}
			LineInfo lineInfo = GetCurrentLineInfo();
			if(lineInfo == null)
			{
				return false;
			}
			StationItem station = GetCurrentStationItem(lineInfo);
			if(station == null)
			{
				return false;
			}
			string strStationName = station.Name;
			// The start train's GetTime(false) and the end train's GetTime(true) at the selected
			// station are compared, and CompareTimes alone decides.
			DateTime startTime = startTrain.GetTime(false, strStationName);
			DateTime endTime = endTrain.GetTime(true, strStationName);

			return funcLibIntfc.CompareTimes(startTime, endTime, false);
		}

		private void CreateNewCarMngmt(int nStartTrainID, int nEndTrainID, TrainItem startTrain, TrainItem endTrain)
		{
			if(startTrain == null || endTrain == null)
			{
				return;
			}

			MultiLanguage.MultiLanguageInterface multiLanguageIntface = new MultiLanguage.MultiLanguageInterface();

			string strMsg1 = multiLanguageIntface.Get_ArrivalTimeAfterDepartureTimeErrorMessage(this.m_Culture);
			string strMsg2 = multiLanguageIntface.Get_ConectionError(this.m_Culture);

			// A pair that fails the time check is refused with a stop message, and nothing
			// changes.
			if(IsConnectableAtCurrentStation(startTrain, endTrain) == false)
			{
				MessageBox.Show(strMsg1, strMsg2, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			// An empty string means no existing link: the start train has no next train, or the
			// end train no previous one.
			string strTrnIDTst = carmgmtinfo.GetNextTrainID(startTrain.ID);
			string strTrnIDTed = carmgmtinfo.GetPreviousTrainID(endTrain.ID);
			// bFind is set when either train already has a link; when the two are already linked
			// to each other the method returns without asking.
			bool bFind = (strTrnIDTst != "") || (strTrnIDTed != "");
			// 両方 == 空ならば既存の配線数編成はない
			if(strTrnIDTed == startTrain.ID && strTrnIDTst == endTrain.ID)
			{
				return;
			}

			string strConfirmMsg = multiLanguageIntface.Get_ModifyCarConnectionConfirmation(this.m_Culture);
			string strConfirmMsg2 = multiLanguageIntface.Get_ModifyCarConnectionConfirmationDialogTitle(this.m_Culture);

			bool deleteOriginalCarConnection = false;
			if(bFind)
			{
				// The user must agree to replace the existing links; answering No leaves
				// everything unchanged.
				if(MessageBox.Show(strConfirmMsg, strConfirmMsg2, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					deleteOriginalCarConnection = true;
				}
				else
				{
					return;
				}
			}

			if(bFind && deleteOriginalCarConnection)
			{
				// それぞれ, 一両でもあったら削除する
				if(strTrnIDTst != "") // startTrain -> endTrain | startTrain -> strTrnIDTst と削除
				{
					// Removes the start train's old onward link and its arrow, located through the
					// old next train's row on the right.
					carmgmtinfo.DeleteCarConnectionInfo(startTrain.ID, strTrnIDTst);
					int msRline1i = -1;
					for(int i=0; i<trainsForRight.Count; i++)
					{
						if(this.trainsForRight[i] != null && this.trainsForRight[i].ID == strTrnIDTst)
						{
							msRline1i = i;
							break;
						}
					}
					if(msRline1i != -1)
					{
						this.carMngmtLines.DeleteThisCarMngmtLine(nStartTrainID, msRline1i);
					}
				}
				if(strTrnIDTed != "") // strTrnIDTed -> endTrain に削除
				{
					// Removes the end train's old incoming link and its arrow, located through the
					// old previous train's row on the left.
					carmgmtinfo.DeleteCarConnectionInfo(strTrnIDTed, endTrain.ID);
					int msLline2i = -1;
					for(int i=0; i<trainsForLeft.Count; i++)
					{
						if(this.trainsForLeft[i] != null && this.trainsForLeft[i].ID == strTrnIDTed)
						{
							msLline2i = i;
							break;
						}
					}
					if(msLline2i != -1)
					{
						this.carMngmtLines.DeleteThisCarMngmtLine(msLline2i, nEndTrainID);
					}
				}
				
			}

			List<TrainItem> TrainItemList = new List<TrainItem>(); // 引数
			// 始発
			TrainItemList.Add(startTrain);
			// 終着
			TrainItemList.Add(endTrain);

			
			// The new pair is stored through carmngmtLib, and an arrow is added only when it
			// reports success.
			if(carmngmtLib.AddCarManagementInfo(TrainItemList))
			{
				this.carMngmtLines.AddNewCarMngmtLine(nStartTrainID, nEndTrainID);
			}
		}
#endregion // コントローラ

#region コントローラ
		/// <summary>
		/// フォームロード時処理
		/// </summary>
		private void FormCarMngmtEditByTrainConnections_Load(object sender, EventArgs e)
		{
			// メッセージを現在の言語に合わせて初期化
			IntializeMessageInCurrentLanguage();
			// 方向コンボボックスを現在の言語に合わせて初期化,
			InitializeDirectionComboBoxInCurrentLanguage();

			// The font, pens and brush are made before the combo boxes are filled, because
			// selecting entries raises handlers that refresh and paint the chart.
			m_FontForString = new Font("MS UI Gothic", 10);
			m_PenForCarMngmtLine = new Pen(Color.Brown);
			m_PenForSelectedCarMngmtLine = new Pen(Color.Red);
			m_PenForTemporaryCarMngmtLine = new Pen(Color.Green);
			m_BrushForCarMngmtBox = new SolidBrush(Color.Blue);

			// 路線コンボボックスの初期化
			InitializeLineComboBox();
			// 駅コンボボックスの初期化
			InitializeStationComboBox();
			// 方向コンボボックスの初期化
			InitializeDirectionComboBox();

			// Builds the chart once more for the final line, station and direction selection.
			InitializeCarMngmtLines();
		}

		private void CarMngmtPictureBox_Paint(object sender, PaintEventArgs e)
		{
			// Paint only draws from the lists and arrows already built; it rebuilds nothing.
			DrawCarMngmtChart(e.Graphics);
		}

		private void LineComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Rebuilds with the new line but the old station index; OnChangeLine then resets the
			// station and direction boxes.
			InitializeCarMngmtLines();
			OnChangeLine();
			UpdateButtonActivation();
		}

		private void StationComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Rebuilding clears carMngmtLines when a station is selected, which drops any
			// selection, so the buttons are updated to match.
			InitializeCarMngmtLines();
			UpdateButtonActivation();
			this.CarMngmtPictureBox.Refresh();
		}

		private void DirectionComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			InitializeCarMngmtLines();
			UpdateButtonActivation();
			this.CarMngmtPictureBox.Refresh();
		}

		private void CarMngmtPictureBox_Click(object sender, EventArgs e)
		{
			bool bIsCtrlPressed = false;
			// Holding Ctrl during the click adds the hit line to the current selection instead of
			// replacing it.
			if((Control.ModifierKeys & Keys.Control) == Keys.Control)
			{
				bIsCtrlPressed = true;
			}
			// For mouse clicks the picture box raises Click with MouseEventArgs, which supplies
			// the click position.
			MouseEventArgs mEvent = (MouseEventArgs)e;
			SelectCarMngmtLineAtThisLocation(bIsCtrlPressed, mEvent.X, mEvent.Y);
			UpdateButtonActivation();
		}

		/// <summary>
		/// 選択されている両数編成線の編集
		/// </summary>
		private void EditButton_Click(object sender, EventArgs e)
		{
			// Opens the numeric edit dialog for the selected arrow's two trains; Edit is enabled
			// only while exactly one arrow is selected.
			CarMngmtLineElement carMngmtLine = carMngmtLines.FindSelectedCarMngmtLineElement();
			if(carMngmtLine == null)
			{
				return;
			}
			TrainItem stTrnItem = this.trainsForLeft[carMngmtLine.StartTrainIndex];
			TrainItem edTrnItem = this.trainsForRight[carMngmtLine.EndTrainIndex];

			FormCarMgmtNumEdit dlg = new FormCarMgmtNumEdit(this.carmgmtinfo, this.trnSplitMergeInfo, trnInfo, stTrnItem.ID, edTrnItem.ID);
			dlg.ShowDialog();
		}

		/// <summary>
		/// 選択されている両数編成線の削除
		/// </summary>
		private void DeleteButton_Click(object sender, EventArgs e)
		{
			MultiLanguage.MultiLanguageInterface multiLangIntface = new MultiLanguage.MultiLanguageInterface();
			
			string strConfirm = multiLangIntface.Get_DeleteCarManagementConfirmation(this.m_Culture);
			string strConfirm2 = multiLangIntface.Get_DeleteConfirmationTitle(this.m_Culture);

			// After deleting, the chart is rebuilt from carmgmtinfo, so removed links disappear
			// and selections are cleared.
			if(MessageBox.Show(strConfirm, strConfirm2, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				DeleteSelectedCarMngmtElements();
				InitializeCarMngmtLines();
				UpdateButtonActivation();
				this.CarMngmtPictureBox.Refresh();
			}
		}

		private void SelectAllButton_Click(object sender, EventArgs e)
		{
			SelectAllCarMngmtElements();
			UpdateButtonActivation();
			this.CarMngmtPictureBox.Refresh();
		}

		private void CarMngmtPictureBox_MouseDown(object sender, MouseEventArgs e)
		{
			// A press may begin a drag from a box; see SelectTrainIconAtThisLocation.
			SelectTrainIconAtThisLocation(e.X, e.Y);
		}

		private void CarMngmtPictureBox_MouseMove(object sender, MouseEventArgs e)
		{
			// The provisional line follows the mouse only while the left button is held.
			if((e.Button&MouseButtons.Left) == MouseButtons.Left) // マウスの左ボタンが押されていれば
			{
				SpecifyTemporaryCarMngmtLineEndPoint(e.X, e.Y);
				this.CarMngmtPictureBox.Refresh();
			}
		}

		private void CarMngmtPictureBox_MouseUp(object sender, MouseEventArgs e)
		{
			// Any release ends the drag, creating a connection when it lands on a train in the
			// opposite column.
			TerminateCarMngmtCreation(e.X, e.Y);
			this.CarMngmtPictureBox.Refresh();
		}
#endregion // コントローラ
	}
}
