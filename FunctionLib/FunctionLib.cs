/*
 * Helper code for a Windows Forms main window. FixedValues holds a default date and short marker
 * strings. FunctionLibInterface shows, hides, enables and disables main-menu and context-menu
 * items by their list position, finds a station's index, splits packed integer times, orders clock
 * times across midnight and builds rectangles from two points. The time methods treat only the
 * time of day as meaningful, because their window checks are built on the DEFAULT_YEAR/MONTH/DAY
 * date. GetEarliestTime and GetLatestTime both rely on CompareTimes for every comparison.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace FunctionLib
{
	/// <summary>
	/// 不変値と不変文字列を定義するクラス
	/// </summary>
	public class FixedValues
	{
		/// <summary>
		/// Every member is static, so this constructor does nothing and an instance is never needed
		/// to read the values.
		/// </summary>
		public FixedValues()
		{
		}

		/// <summary>
		/// デフォルト日付 : 年
		/// </summary>
		public static int DEFAULT_YEAR = 2009;
		/// <summary>
		/// デフォルト日付 : 月
		/// </summary>
		public static int DEFAULT_MONTH = 1;
		/// <summary>
		/// デフォルト日付 : 日
		/// </summary>
		public static int DEFAULT_DAY = 1;
		/// <summary>
		/// SubCarsを示す日本語文字
		/// </summary>
		public static string SUBCARS_KEY_STRING_J = "付";
		/// <summary>
		/// SubCarsを示す欧字
		/// </summary>
		public static string SUBCARS_KEY_STRING = "S";
		/// <summary>
		/// The marker strings each begin with a space. They are static but not readonly, so any
		/// code can reassign them.
		/// </summary>
		public static string DIAGRAMGRID_TOOTHER_ARROW = " ↓";
		/// <summary>
		/// 記号文字（その他）
		/// </summary>
		public static string DIAGRAMGRID_TOOTHER_GRAPHIC = " ||";
		/// <summary>
		/// 記号文字（通過）
		/// </summary>
		public static string DIAGRAMGRID_PASSAGE_GRAPHIC = " レ";
	}

	/// <summary>
	/// MainFormに配置するstatic関数群の束
	/// </summary>
	public class FunctionLibInterface
	{
		/// <summary>
		/// メニューの表示・非表示制御
		/// </summary>
		/// <param name="menuStrip1">全体メニューストリップ</param>
		/// <param name="tabControl1">タブコントロール</param>
		/// <param name="menuItems">全体メニューストリップのサブアイテム</param>
		/// <param name="bNullInfo">情報を保持しているかどうかのフラグ</param>
		/// <param name="bModified">変更フラグ</param>
		public void MainMenuActivate(MenuStrip menuStrip1
			, TabControl tabControl1
			, List<ToolStripMenuItem> menuItems
			, bool bNullInfo
			, bool bModified)
		{
			// Tabs 0, 1, 3 and 4 count as diagram pages. Any other index hides the diagram-editing
			// items further down.
			bool bDiaPage = tabControl1.SelectedIndex == 0
			             || tabControl1.SelectedIndex == 1
			             || tabControl1.SelectedIndex == 3
			             || tabControl1.SelectedIndex == 4;
			// The list must hold at least 22 items in this fixed order, or indexing throws.
			// Overwrite-save depends only on the modified flag and ignores bNullInfo.
			menuItems[0].Enabled = bModified;       // 上書き保存メニュー
			menuItems[1].Enabled = !bNullInfo;      // 名前を付けて保存メニュー
			menuItems[2].Enabled = !bNullInfo;      // 印刷メニュー
			menuItems[3].Enabled = !bNullInfo;      // 印刷プレビューメニュー
			menuItems[4].Enabled = !bNullInfo;      // ページ設定メニュー
			menuItems[5].Visible = bDiaPage && !bNullInfo;     // [編集]-[ダイヤ線を増やす]メニュー
			menuItems[6].Visible = bDiaPage && !bNullInfo;     // [編集]-[ダイヤ線を減らす]メニュー
			// Items 7 and 8 split the diagram tabs between them: tabs 0 and 3 show item 7, and
			// tabs 1 and 4 show item 8. So at most one of the two is visible at a time.
			menuItems[7].Visible = (tabControl1.SelectedIndex == 0 || tabControl1.SelectedIndex == 3) && !bNullInfo;     // [編集]-[ダイヤ変化点を入力する]メニュー
			menuItems[8].Visible = (tabControl1.SelectedIndex == 1 || tabControl1.SelectedIndex == 4) && !bNullInfo;     // [編集]-[ダイヤ変化点を入力する]メニュー
			menuItems[9].Visible = !bNullInfo;     // [編集]-[ダイヤ情報を再読込する]メニュー
			menuItems[10].Visible = bDiaPage && !bNullInfo;    // [編集]-[一時退避]メニュー
			menuItems[11].Visible = bDiaPage && !bNullInfo;    // [編集]-[未登録に切り替えて保存]メニュー
			menuItems[12].Visible = bDiaPage && !bNullInfo;    // [編集]-[直前の状態に戻す]メニュー
			menuItems[13].Visible = !bNullInfo;    //　[列車検索]メニュー
			// The parent item is enabled or disabled, while its child items in the loop below are
			// shown or hidden on the same condition.
			menuItems[14].Enabled = bDiaPage && !bNullInfo;    // [編集]-[列車検索]メニュー
			for (int j = 0; j < menuItems[14].DropDownItems.Count; j++)
			{
				menuItems[14].DropDownItems[j].Visible = bDiaPage && !bNullInfo;    // [編集]-[列車検索]の各メニュー
			}
			menuItems[15].Enabled = !bNullInfo;    // [追加設定]-[休日ダイヤ情報の設定]メニュー
			menuItems[16].Enabled = !bNullInfo;    // [追加設定]-[列車ダイアグラム設定]メニュー
			menuItems[17].Enabled = !bNullInfo;    // [追加設定]-[ダイヤ線表示設定]メニュー
			menuItems[18].Enabled = !bNullInfo;    // [追加設定]-[ダイヤ線個別表示設定]メニュー
			menuItems[19].Enabled = !bNullInfo;    // [追加設定]-[横断線表示設定]メニュー
			menuItems[20].Enabled = !bNullInfo;    // [追加設定]-[駅表示設定]メニューバー
			menuItems[21].Enabled = !bNullInfo;    // [追加設定]-[駅ジャンプ設定]メニューバー
		}

		/// <summary>
		/// コンテキストメニュー制御
		/// </summary>
		/// <param name="nSelectedStationCount">選択駅の数</param>
		/// <param name="nSelectedTrainCount">選択列車の数</param>
		/// <param name="menuItems">コンテキストメニュー</param>
		public void ContextMenuOpening(int nSelectedStationCount
			, int nSelectedTrainCount
			, List<ToolStripMenuItem> menuItems)
		{
			// The list must hold at least 12 items. For example, with 2 trains selected, items
			// 3–7, 9 and 10 show, while 8 and 11 stay hidden because they need exactly one train.
			menuItems[0].Visible = (nSelectedStationCount > 0);    // [駅時刻表（開く）]メニュー
			menuItems[1].Visible = (nSelectedStationCount == 1);   // [この駅で列車検索]メニュー
			menuItems[2].Visible = (nSelectedStationCount == 1);   // [この駅の駅ジャンプ設定を開く]メニュー

			menuItems[3].Visible = (nSelectedTrainCount > 0);   // [列車時刻表（開く）]メニュー
			menuItems[4].Visible = (nSelectedTrainCount > 0);   // [この列車の列車名を上書き]メニュー
			menuItems[5].Visible = (nSelectedTrainCount > 0);   // [この列車を選択列車に対して上書き]メニュー
			menuItems[6].Visible = (nSelectedTrainCount >= 2);  // [駅編集（列車指定）]メニュー
			menuItems[7].Visible = (nSelectedTrainCount >= 2);  // [さらに重複候補一覧（列車指定）]メニュー
			menuItems[8].Visible = (nSelectedTrainCount == 1);  // [名称未決定列車一覧を検索]メニュー
			menuItems[9].Visible = (1 <= nSelectedTrainCount && nSelectedTrainCount <= 2);   // [この列車と比較]メニュー
			menuItems[10].Visible = (nSelectedTrainCount >= 1); // [上下・本支線データの編集]メニュー
			menuItems[11].Visible = (nSelectedTrainCount == 1); // [前後別のデータの編集]メニュー
		}

		/// <summary>
		/// 文字列から新しい駅番号（インデックス値）を取得
		/// </summary>
		/// <param name="stnname">配線名</param>
		/// <returns>駅番号（インデックス値, 見つからない場合は-1）</returns>
		public int GetStationIDFromName(string stnname, List<string> stnnames)
		{
			// The scan is linear and the first match wins when names repeat. String == compares
			// ordinally, so matching is case-sensitive. An empty list or an absent name returns
			// -1.
			int id = -1;
			for (int j = 0; j < stnnames.Count; j++)
			{
				if (stnnames[j] == stnname)
				{
					id = j;
					break;
				}
			}

			return id;
		}

		/// <summary>
		/// HHmmss形式（6桁）またはHHmm形式（4桁）の時刻をHH, mm, ss の自然数配列に変換
		/// </summary>
		public int[] SplitTimeValue(int nValue)
		{
			int HH, mm, ss;
			// Values below 10000 are read as HHmm and larger ones as HHmmss. For example, 930
			// gives {9, 30, 0} and 123456 gives {12, 34, 56}.
			if (nValue < 10000)
			{
				HH = nValue / 100;
				mm = nValue % 100;
				ss = 0;
			}
			else
			{
				HH = nValue / 10000;
				nValue = nValue % 10000;
				mm = nValue / 100;
				ss = nValue % 100;
			}

			return new int[] {HH, mm, ss};
		}

		/// <summary>
		/// 前提時刻 < 後提時刻になっているかどうかを判定
		/// </summary>
		public bool CompareTimes(DateTime earliertime, DateTime latertime, bool bequal)
		{
			bool bresult;
			// The result is true when latertime comes after earliertime; bequal also accepts equal
			// times. If earliertime falls between 23:00 and 23:59:59 and latertime falls before
			// 01:00, latertime is moved a day ahead. For example, 23:30 then 00:10 compares 00:10
			// next day against 23:30, giving true.
			if (earliertime >= new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 23, 0, 0)
			    && earliertime < new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 23, 59, 59)
			    && latertime >= new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 0, 0, 0)
			    && latertime < new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 1, 0, 0))
			{
				if (bequal)
				{
					bresult = (latertime + new TimeSpan(1, 0, 0, 0) >= earliertime);
				}
				else
				{
					bresult = (latertime + new TimeSpan(1, 0, 0, 0) > earliertime);
				}
			}
			else if (earliertime >= new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 0, 0, 0)
			    && earliertime < new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 1, 0, 0)
			    && latertime >= new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 23, 0, 0)
			    && latertime < new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 23, 59, 59))
			{
				if (bequal)
				{
					bresult = (latertime >= earliertime + new TimeSpan(1, 0, 0, 0));
				}
				else
				{
					bresult = (latertime > earliertime + new TimeSpan(1, 0, 0, 0));
				}
			}
			else
			{
				if (bequal)
				{
					bresult = (latertime >= earliertime);
				}
				else
				{
					bresult = (latertime > earliertime);
				}
			}
			return bresult;
		}

		/// <summary>
		/// 時刻の減算を行い、方向ベクトル（日付なし）で算出
		/// </summary>
		public TimeSpan SubtractTimes(DateTime A, DateTime B)
		{
			TimeSpan tsDifference;
			// The result is A minus B, except when B is after 20:00 and A is before 03:00; then A
			// is moved to the next day. For example, A 01:00 and B 22:30 gives 2h30m rather than
			// -21h30m. This window is wider than the one CompareTimes uses.
			if (B > new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 20, 0, 0)
			    && B <= new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 23, 59, 59)
			    && A >= new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 0, 0, 0)
			    && A < new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 3, 0, 0))
			{
				tsDifference = A.AddDays(1.0) - B;
			}
			else
			{
				tsDifference = A - B;
			}
			return tsDifference;
		}

		/// <summary>
		/// 時刻の比較を行い、早い時刻を返す
		/// </summary>
		public DateTime GetEarliestTime(DateTime A, DateTime B, DateTime C)
		{
			DateTime earliest;
			// CompareTimes(A, B, false) being true means B is strictly later, so A is the
			// candidate. Because the comparison is strict, a tie between A and B falls through to
			// the B/C branch and resolves to B or C.
			if (CompareTimes(A, B, false))
			{
				if (CompareTimes(A, C, false))
				{
					earliest = A;
				}
				else
				{
					earliest = C;
				}
			}
			else
			{
				if (CompareTimes(C, B, false))
				{
					earliest = C;
				}
				else
				{
					earliest = B;
				}
			}
			return earliest;
		}

		/// <summary>
		/// 時刻の比較を行い、遅い時刻を返す
		/// </summary>
		public DateTime GetLatestTime(DateTime A, DateTime B, DateTime C)
		{
			DateTime latest;
			// CompareTimes(B, A, false) being true means A is strictly later than B. A is then
			// kept only if it is also strictly later than C; otherwise C is returned.
			if (CompareTimes(B, A, false))
			{
				if (CompareTimes(C, A, false))
				{
					latest = A;
				}
				else
				{
					latest = C;
				}
			}
			else
			{
				// Here A is not later than B. C is returned when it is strictly later than B, and
				// B otherwise.
				if (CompareTimes(B, C, false))
				{
					latest = C;
				}
				else
				{
					latest = B;
				}
			}
			return latest;
		}

		/// <summary>
		/// 任意の二点から矩形を作成
		/// </summary>
		public Rectangle CreateRectangleFromPoints(Point p1, Point p2)
		{
			int point1, point2;
			// Ordering each axis makes the width and height non-negative whichever corner comes
			// first. For example, (50,10) and (20,40) give Rectangle(20, 10, 30, 30). A shared
			// coordinate gives a zero width or height.
			if (p1.X < p2.X)
			{
				point1 = p1.X;
				point2 = p2.X;
			}
			else
			{
				point1 = p2.X;
				point2 = p1.X;
			}

			int point3, point4;
			if (p1.Y < p2.Y)
			{
				point3 = p1.Y;
				point4 = p2.Y;
			}
			else
			{
				point3 = p2.Y;
				point4 = p1.Y;
			}

			return new Rectangle(point1, point3, point2 - point1, point4 - point3);
		}
	}
}
