/*
 * A modal dialog that edits an ordered list of train types, with one tab per type showing its
 * color, line style and stop/pass marker. Each tab stores its values in its own child controls:
 * the color as a panel's background, and the line and stop/pass types as localized text in hidden
 * labels. Other methods read these back by child position or name, so the order in which each
 * tab's controls are built must be kept. A parallel list of integers records, for each tab
 * position, the type's index in the list given to the constructor, and added types are numbered
 * past that list's count. The first three tabs cannot be moved, deleted or renamed, and only the
 * OK handler writes tab values back into the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using MultiLanguage;
using static DiagramInfo.DiagramEnums;
using FunctionLib;

namespace DiagramInfo
{
	/// <summary>
	/// Form for management of Train Types.
	/// </summary>
	public class FormTrainSetting : System.Windows.Forms.Form
	{

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Button LeftButton;
		private System.Windows.Forms.Button RightButton;
		private System.Windows.Forms.Button NameChangeButton;
		private System.Windows.Forms.Button CancelButton;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button DeleteButton;
		private System.Windows.Forms.Button AddButton;
		/// <summary>
		/// Working list exposed through TrainTypes. It is rewritten only by SetAllTrainTypes.
		/// </summary>
		private List<TrainTypeSetting> traintypes;
		/// <summary>
		/// For each tab position, the index the type had in the constructor's list. Values at or
		/// above that count mark types added in this dialog. Swaps and deletions keep it aligned
		/// with the tab pages.
		/// </summary>
		private List<int> traintypeids;
		private ColorDialog colorDialog1;
		private Button ColorButton;
		private GroupBox groupBox1;
		private Button StopPassButton;
		private Button LineTypeButton;
		/// <summary>
		/// Size in pixels of each preview panel. The drawing methods also use these values to
		/// center their graphics, so they must match the panels' real size.
		/// </summary>
		private int PANELWIDTH = 60;
		private int PANELHEIGHT = 20;
		/// <summary>
		/// Diameter of the stop circle and length of the pass arrow, in pixels.
		/// </summary>
		private int STOPCIRCLESIZE = 10;
		private int STOPARROWSIZE = 10;

		/// <summary>
		/// Culture for all localized text, set only by the list constructor. Line and stop/pass
		/// types are stored as text in this culture and parsed back with it.
		/// </summary>
		System.Globalization.CultureInfo m_Culture;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Constructor for this dialog box.
		/// </summary>
		public FormTrainSetting()
		{
			// 
			// Required to support the Windows Form Designer
			// 
			InitializeComponent();
		}

		/// <summary>
		/// Constructor for this dialog box.
		/// This constructor also displays the current data.
		/// </summary>
		/// <param name="trntypes">Current train type data.</param>
		public FormTrainSetting(List<TrainTypeSetting> trntypes)
		{
			// 
			// Required to support the Windows Form Designer
			// 
			InitializeComponent();

			//この時点ではコピー
			this.traintypes = new List<TrainTypeSetting>();
			// The list is new, so adding or removing entries here does not change the caller's
			// list.
			foreach (TrainTypeSetting ttSet in trntypes) {
				this.traintypes.Add(ttSet);
			}
			this.traintypeids = new List<int>();
			// Each tab starts mapped to its own original index: 0, 1, 2, ...
			for (int i = 0; i < trntypes.Count; i++) {
				this.traintypeids.Add(i);
			}
			this.m_Culture = System.Globalization.CultureInfo.CurrentCulture;
		}

		#region Properties

		/// <summary>
		/// Train Type Data edited.
		/// </summary>
		public List<TrainTypeSetting> TrainTypes
		{
			get
			{
				return this.traintypes;
			}
			set
			{
				this.traintypes = value;
			}
		}

		/// <summary>
		/// Train type number before editing, in the order of the edited data (new types are numbered after the old ones).
		/// </summary>
		public List<int> TrainTypeIDs
		{
			get
			{
				return this.traintypeids;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Display messages in accordance with current language.
		/// </summary>
		private void IntializeMessageInCurrentLanguage()
		{
			MultiLanguageInterface mli = new MultiLanguageInterface();

			string title = mli.Get_TrainSettingDialogTitle(this.m_Culture);
			string toLeft = mli.Get_ToLeft(this.m_Culture);
			string toRight = mli.Get_ToRight(this.m_Culture);
			string add = mli.Get_Add(this.m_Culture);
			string delete = mli.Get_Delete(this.m_Culture);
			string namechange = mli.Get_ChangeNameOnTrainSettingDialog(this.m_Culture);
			string modify = mli.Get_Modify(this.m_Culture);
			string color = mli.Get_Color(this.m_Culture);
			string linetype = mli.Get_LineTypeTitleOnStationModificationDialog(this.m_Culture);
			string stoppass = mli.Get_StopPassOnTrainSettingDialog(this.m_Culture);
			string cancel = mli.Get_Cancel(this.m_Culture);

			//次を追加
			this.Text = title;
			// Replaces the designer's fixed captions with text for m_Culture. The OK button keeps
			// its designer text.
			this.LeftButton.Text = toLeft;
			this.RightButton.Text = toRight;
			this.AddButton.Text = add;
			this.DeleteButton.Text = delete;
			this.NameChangeButton.Text = namechange;
			this.groupBox1.Text = modify;
			this.ColorButton.Text = color;
			this.LineTypeButton.Text = linetype;
			this.StopPassButton.Text = stoppass;
			this.CancelButton.Text = cancel;
		}

		/// <summary>
		/// Return a new name for an added new train type.
		/// </summary>
		/// <returns></returns>
		private string GetNewTabName()
		{
			MultiLanguageInterface mli = new MultiLanguageInterface();
			string ttypewithspace = mli.Get_TrainTypeOnTrainSettingDialog(this.m_Culture);
			int intNameSuffix = -1;

			// Finds the largest number following the localized train-type prefix among all tab
			// names, and the new name uses the next number. For example, tabs named prefix+1 and
			// prefix+3 give prefix+4, and with no such tab the result is prefix+1.
			for (int i = 0; i < this.tabControl1.TabPages.Count; i++) {
				string curName = this.tabControl1.TabPages[i].Text;
				if (curName.StartsWith(ttypewithspace)) {
					int nStartPoint;
					//日本語の場合、"種別"をサフィックスにできない
					if (this.m_Culture.Name == "ja-JP") nStartPoint = 2;
					else nStartPoint = 4;
					// The number is read from a fixed character offset, 2 under ja-JP and 4
					// otherwise, and int.Parse throws if the rest of the name is not an integer.
					int suffixnum = int.Parse(curName.Substring(nStartPoint, curName.Length - nStartPoint));
					if (suffixnum > intNameSuffix) {
						intNameSuffix = suffixnum;
					}
				}
			}

			string strReturn;
			if (intNameSuffix == -1) strReturn = ttypewithspace + "1";
			else strReturn = ttypewithspace + (intNameSuffix + 1).ToString();

			return strReturn;
		}

		/// <summary>
		/// Exchanges the selected edit tab and move train type data item order backward or forward.
		/// </summary>
		/// <param name="nIndex1">index of the first selected element.</param>
		/// <param name="nIndex2">index of the second selected element.</param>
		/// <param name="bIsRight">Specify whether data is moved to right or left.</param>
		private void ExchangeTabPages(int nIndex1, int nIndex2, bool bIsRight)
		{
			MultiLanguageInterface mli = new MultiLanguageInterface();
			string message = mli.Get_ThisElementCannotBeMoved(this.m_Culture);
			string title = mli.Get_Error(this.m_Culture);

			// Positions 0 to 2 are fixed, so any swap touching them is refused; moving tab 3 left
			// passes 2 here and is refused. A right move also needs a tab at nIndex2, while a left
			// move always passes the bounds check because nIndex1 is already above 2.
			if (nIndex1 <= 2 || nIndex2 <= 2) {
				MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			//tabPageの数を超えていないこと


			if ((bIsRight && nIndex2 < this.tabControl1.TabPages.Count) || (!bIsRight && nIndex1 >= 0)){

				//交換を正解に行うには、
				//列車種別名、色、線種、停車通過の4つの入れ替えを行う必要がある。

				//列車種別の入れ替え
				string sttmp = this.tabControl1.TabPages[nIndex1].Text;
				// Only the values are swapped, not the tab pages: the name, the color panel (child
				// 1), the hidden line-type label and the hidden stop/pass label (child 7).
				this.tabControl1.TabPages[nIndex1].Text = this.tabControl1.TabPages[nIndex2].Text;
				this.tabControl1.TabPages[nIndex2].Text = sttmp;

				//色
				Color clrtmp = this.tabControl1.TabPages[nIndex1].Controls[1].BackColor;
				this.tabControl1.TabPages[nIndex1].Controls[1].BackColor = this.tabControl1.TabPages[nIndex2].Controls[1].BackColor;
				this.tabControl1.TabPages[nIndex2].Controls[1].BackColor = clrtmp;

				//線種
				string strLineTypetmp = this.tabControl1.TabPages[nIndex1].Controls["LineTypeLabel"].Text;
				this.tabControl1.TabPages[nIndex1].Controls["LineTypeLabel"].Text = this.tabControl1.TabPages[nIndex2].Controls["LineTypeLabel"].Text;
				this.tabControl1.TabPages[nIndex2].Controls["LineTypeLabel"].Text = strLineTypetmp;

				//停車通過
				string strStopPasstmp = this.tabControl1.TabPages[nIndex1].Controls[7].Text;
				this.tabControl1.TabPages[nIndex1].Controls[7].Text = this.tabControl1.TabPages[nIndex2].Controls[7].Text;
				this.tabControl1.TabPages[nIndex2].Controls[7].Text = strStopPasstmp;

				// The ids are swapped along with the tab values so SetAllTrainTypes can still find
				// each tab's original entry.
				int inttmp = this.traintypeids[nIndex1];
				this.traintypeids[nIndex1] = this.traintypeids[nIndex2];
				this.traintypeids[nIndex2] = inttmp;

				//選択の変更
				if (bIsRight) {
					// The selection follows the moved type, so repeated clicks keep moving the
					// same type.
					this.tabControl1.SelectedIndex = nIndex2;
				} else {
					this.tabControl1.SelectedIndex = nIndex1;
				}
			}
		}

		/// <summary>
		/// Make controls and supply edit value on the selected edit tab.
		/// </summary>
		/// <param name="nIndex"></param>
		private void AddControlsOnThisTabPage(int nIndex)
		{
			//言語アクセスのため
			MultiLanguageInterface mli = new MultiLanguageInterface();
			string strColor = mli.Get_Color(this.m_Culture);
			string strLineTypeTitle = mli.Get_LineTypeTitleOnStationModificationDialog(this.m_Culture);
			string strStopPassTitle = mli.Get_StopPassOnTrainSettingDialog(this.m_Culture);

			//選択されたタブの中をクリア
			this.tabControl1.TabPages[nIndex].Controls.Clear();

			/*
			 * 以下の順で書いていく
			 * 上部
			 * ・色（Panelに反映）
			 */
			Label ColorLabel = new Label();
			// Controls are added in a fixed order that other methods reach by index: color caption
			// 0, color panel 1, line caption 2, line preview 3, hidden line value 4, stop/pass
			// caption 5, stop/pass preview 6 and hidden stop/pass value 7. Inserting or reordering
			// controls here breaks those lookups.
			ColorLabel.Text = strColor;
			ColorLabel.Location = new Point(20, 50);
			ColorLabel.Width = 80;
			this.tabControl1.TabPages[nIndex].Controls.Add(ColorLabel);

			Panel ColorDisplayPanel = new Panel();
			//現在の値をセット
			if (nIndex < this.traintypes.Count) {
				// A tab with a matching list entry takes its color, and any later position starts
				// black.
				ColorDisplayPanel.BackColor = this.traintypes[nIndex].DrwColor;
			} else {
				ColorDisplayPanel.BackColor = Color.Black;
			}
			ColorDisplayPanel.Location = new Point(110, 45);
			ColorDisplayPanel.Width = this.PANELWIDTH;
			ColorDisplayPanel.Height = this.PANELHEIGHT;
			this.tabControl1.TabPages[nIndex].Controls.Add(ColorDisplayPanel);

			Label LineTypeLabel = new Label();
			LineTypeLabel.Text = strLineTypeTitle;
			LineTypeLabel.Location = new Point(20, 100);
			LineTypeLabel.Width = 80;
			this.tabControl1.TabPages[nIndex].Controls.Add(LineTypeLabel);

			Panel LineGraphicPanel = new Panel();
			LineGraphicPanel.Location = new Point(110, 95);
			LineGraphicPanel.Width = this.PANELWIDTH;
			LineGraphicPanel.Height = this.PANELHEIGHT;
			// The preview keeps no state of its own; panel2_Paint redraws it from the selected
			// tab's values.
			LineGraphicPanel.Paint += new PaintEventHandler(this.panel2_Paint);
			this.tabControl1.TabPages[nIndex].Controls.Add(LineGraphicPanel);

			//TextBoxよりLabelのほうがパラメータ表示しやすい
			Label LineTypeParamLabel = new Label();
			// The name lets other methods find this label with Controls["LineTypeLabel"]. The
			// caption above has no name, so this is the label that lookup returns.
			LineTypeParamLabel.Name = "LineTypeLabel";
			//現在の値をセット
			if (nIndex < this.traintypes.Count) {
				// Holds the line type as localized text. New tabs leave it empty, which
				// GetLineType reads as NarrowSolid.
				LineTypeParamLabel.Text = this.GetLineTypeString(this.traintypes[nIndex].LnType);
			}
			this.tabControl1.TabPages[nIndex].Controls.Add(LineTypeParamLabel);

			Label StopPassLabel = new Label();
			StopPassLabel.Text = strStopPassTitle;
			StopPassLabel.Location = new Point(20, 150);
			StopPassLabel.Width = 80;
			this.tabControl1.TabPages[nIndex].Controls.Add(StopPassLabel);

			Panel StopPassGraphicPanel = new Panel();
			StopPassGraphicPanel.Location = new Point(110, 145);
			StopPassGraphicPanel.Width = this.PANELWIDTH;
			StopPassGraphicPanel.Height = this.PANELHEIGHT;
			StopPassGraphicPanel.Paint += new PaintEventHandler(this.panel3_Paint);
			this.tabControl1.TabPages[nIndex].Controls.Add(StopPassGraphicPanel);

			//TextBoxよりLabelのほうがパラメータ表示しやすい
			Label StopPassTypeParamLabel = new Label();
			StopPassTypeParamLabel.Name = "StopPassTypeLabel";
			//現在の値をセット
			if (nIndex < this.traintypes.Count) {
				// Left empty on new tabs, which GetStopPassType reads as CircleStopPass.
				StopPassTypeParamLabel.Text = this.GetStopPassTypeString(this.traintypes[nIndex].StpPsType);
			}
			this.tabControl1.TabPages[nIndex].Controls.Add(StopPassTypeParamLabel);

			//ない方がいいコントロールを非表示
			LineTypeParamLabel.Visible = false;
			StopPassTypeParamLabel.Visible = false;
		}

		/// <summary>
		/// Set edited data in edit tab to data to save.
		/// </summary>
		private void SetAllTrainTypes()
		{
			// Walks the tabs from left to right so that traintypes[i] ends up holding tab i's
			// data.
			for (int i = 0; i < this.tabControl1.TabPages.Count; i++) {
				// An id at or past the current count marks a type added in this dialog, and it is
				// appended. The count grows with each append.
				if (this.traintypeids[i] >= this.traintypes.Count) {
					//新規単純追加
					TrainTypeSetting ts = new TrainTypeSetting(
						this.tabControl1.TabPages[i].Text,
						this.tabControl1.TabPages[i].Controls[1].BackColor,
						this.GetLineType(i),
						this.GetStopPassType(i));
					this.traintypes.Add(ts);
				} else {
					//もし、既存の場所との交換ならば前を交換する
					if (this.traintypeids[i] > i) {
						// The original entry for this tab lies further right. The entry now at i
						// is swapped to the later position j whose tab carries id i. For example,
						// five types with tabs 3 and 4 swapped give ids [0,1,2,4,3]; at i=3, j=4
						// matches, entries 3 and 4 swap, and both are then overwritten from their
						// tabs.
						for (int j = i; j < this.tabControl1.TabPages.Count; j++) {
							if (this.traintypeids[j] == i) {
								TrainTypeSetting ttstmp = this.traintypes[i];
								this.traintypes[i] = this.traintypes[j];
								this.traintypes[j] = ttstmp;
								break;
							}
						}
					}
					// Overwrites the entry in place with the tab's name, color, line type and
					// stop/pass type.
					TrainTypeSetting ts = this.traintypes[i];
					ts.Type = this.tabControl1.TabPages[i].Text;
					ts.DrwColor = this.tabControl1.TabPages[i].Controls[1].BackColor;
					ts.LnType = this.GetLineType(i);
					ts.StpPsType = this.GetStopPassType(i);
				}
			}

			//最後に削除する行の処理
			for (int i = this.traintypes.Count - 1; i >= 0; i--) {
				// An entry whose index no id refers to belonged to a deleted tab. Going from the
				// end keeps lower indexes valid during removal. For example, five types with tab 4
				// deleted leave ids [0,1,2,3], so entry 4 is removed.
				if (!this.traintypeids.Contains(i)) {
					this.traintypes.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// Color of train type being edited is changed.
		/// </summary>
		/// <param name="clr">new color</param>
		private void SetTrainColor(Color clr)
		{
			// The selected tab's color panel (child 1) is where that tab's color is stored.
			int nIndex = tabControl1.SelectedIndex;
			this.tabControl1.TabPages[nIndex].Controls[1].BackColor = clr;
		}

		/// <summary>
		/// Update train type appearance if train appearance is changed.
		/// </summary>
		/// <param name="nIndex"></param>
		private void UpdateTrainGraphic(int nIndex)
		{
			// Children 3 and 6 are the line and stop/pass previews. Refresh makes their Paint
			// handlers redraw them with the new values.
			this.tabControl1.TabPages[nIndex].Controls[3].Refresh();
			this.tabControl1.TabPages[nIndex].Controls[6].Refresh();
		}

		/// <summary>
		/// Return a string corresponded to line type.
		/// </summary>
		/// <param name="lntype">Line Type</param>
		/// <returns>a string corresponded to line type.</returns>
		private string GetLineTypeString(LineType lntype)
		{
			MultiLanguageInterface mli = new MultiLanguageInterface();
			string ThinSolid = mli.Get_ThinSolidLine_LineType(this.m_Culture);
			string ThickSolid = mli.Get_ThickSolidLine_LineType(this.m_Culture);
			string ThinDotted = mli.Get_ThinDottedLine_LineType(this.m_Culture);
			string ThickDotted = mli.Get_ThickDottedLine_LineType(this.m_Culture);
			string Others = mli.Get_Others(this.m_Culture);

			// Values outside the four listed line types map to the localized "others" text.
			// GetLineType does not recognize that text and reads it back as NarrowSolid.
			switch (lntype) {
				case LineType.NarrowSolid:
					return ThinSolid;
				case LineType.ThickSolid:
					return ThickSolid;
				case LineType.NarrowDot:
					return ThinDotted;
				case LineType.ThickDot:
					return ThickDotted;
				default:
					return Others;
			}
		}

		/// <summary>
		/// Return line type data corresponded to index of edit tab
		/// </summary>
		/// <param name="nIndex"></param>
		/// <returns></returns>
		private LineType GetLineType(int nIndex)
		{
			MultiLanguageInterface mli = new MultiLanguageInterface();
			string ThinSolid = mli.Get_ThinSolidLine_LineType(this.m_Culture);
			string ThickSolid = mli.Get_ThickSolidLine_LineType(this.m_Culture);
			string ThinDotted = mli.Get_ThinDottedLine_LineType(this.m_Culture);
			string ThickDotted = mli.Get_ThickDottedLine_LineType(this.m_Culture);

			// Reverses GetLineTypeString by comparing the hidden label's text with the same
			// culture's strings.
			string lntype = tabControl1.TabPages[nIndex].Controls["LineTypeLabel"].Text;

			if (lntype == ThinSolid) {
				return LineType.NarrowSolid;
			}
			if (lntype == ThickSolid) {
				return LineType.ThickSolid;
			}
			if (lntype == ThinDotted) {
				return LineType.NarrowDot;
			}
			if (lntype == ThickDotted) {
				return LineType.ThickDot;
			}
			// Empty or unrecognized text falls back to NarrowSolid.
			return LineType.NarrowSolid;
		}

		/// <summary>
		/// Change line type of a edit tab.
		/// </summary>
		/// <param name="nIndex"></param>
		/// <param name="lntype"></param>
		private void ChangeLineType(int nIndex, LineType lntype)
		{
			tabControl1.TabPages[nIndex].Controls["LineTypeLabel"].Text = GetLineTypeString(lntype);
		}

		/// <summary>
		/// Return stop or pass type corresponded to index of edit tab.
		/// </summary>
		/// <param name="nIndex"></param>
		/// <returns></returns>
		private StopPassType GetStopPassType(int nIndex)
		{
			MultiLanguageInterface mli = new MultiLanguageInterface();
			string Arrow = mli.Get_Arrow(this.m_Culture);
			string Circle = mli.Get_Circle(this.m_Culture);
			// Child 7 is the hidden stop/pass label, reached here by index even though it also has
			// a name.
			string stppstype = tabControl1.TabPages[nIndex].Controls[7].Text;
			if (stppstype == Arrow) {
				return StopPassType.ArrowStopPass;
			}
			if (stppstype == Circle) {
				return StopPassType.CircleStopPass;
			}
			// Anything other than the arrow text, including empty text, counts as a circle, so
			// only these two values are returned.
			return StopPassType.CircleStopPass;
		}

		/// <summary>
		/// Return a string corresponted to train stop or pass type.
		/// </summary>
		/// <param name="stppstype"></param>
		/// <returns></returns>
		private string GetStopPassTypeString(StopPassType stppstype)
		{
			MultiLanguageInterface mli = new MultiLanguageInterface();
			string Arrow = mli.Get_Arrow(this.m_Culture);
			string Circle = mli.Get_Circle(this.m_Culture);
			string Others = mli.Get_Others(this.m_Culture);

			switch (stppstype) {
				case StopPassType.ArrowStopPass:
					return Arrow;
				case StopPassType.CircleStopPass:
					return Circle;
				default:
					return Others;
			}
		}

		/// <summary>
		/// Draw station train stop graphic.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="clr"></param>
		private void DrawCircleTypeGraphic(Graphics g, Color clr)
		{
			// Centers a circle of STOPCIRCLESIZE on the panel. With 60x20 panels and size 10, the
			// rectangle is (25,5,10,10).
			Point drawPt = new Point(PANELWIDTH / 2, PANELHEIGHT / 2);
			Rectangle CircleRect = new Rectangle(drawPt.X - STOPCIRCLESIZE / 2, drawPt.Y - STOPCIRCLESIZE / 2, STOPCIRCLESIZE, STOPCIRCLESIZE);

			Pen p = new Pen(clr, 2.0f);

			// The line is drawn first, the white fill then hides it inside the circle, and the
			// outline goes on top.
			g.DrawLine(p, 0, PANELHEIGHT / 2, PANELWIDTH, PANELHEIGHT / 2);
			SolidBrush sb = new SolidBrush(Color.White);
			g.FillEllipse(sb, CircleRect);
			g.DrawEllipse(p, CircleRect);
		}

		/// <summary>
		/// Draw station train pass graphic.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="clr"></param>
		private void DrawArrowTypeGraphic(Graphics g, Color clr)
		{
			Pen p = new Pen(clr, 1f);

			g.DrawLine(p, 0, PANELHEIGHT / 2, PANELWIDTH, PANELHEIGHT / 2);

			Point drawPt = new Point(PANELWIDTH / 2, PANELHEIGHT / 2);

			// Draws a half arrowhead above the center of the line. With the default sizes this is
			// a shaft from (25,8) to (35,8) and a barb back to (30,6).
			g.DrawLine(p, drawPt.X - STOPARROWSIZE / 2, drawPt.Y - 2, drawPt.X + STOPARROWSIZE / 2, drawPt.Y - 2);
			g.DrawLine(p, drawPt.X + STOPARROWSIZE / 2, drawPt.Y - 2, drawPt.X, drawPt.Y - 4);
		}

		/// <summary>
		/// Change stop or pass type of selected station.
		/// </summary>
		/// <param name="nIndex"></param>
		/// <param name="stppstype"></param>
		private void ChangeStopPassType(int nIndex, StopPassType stppstype)
		{
			tabControl1.TabPages[nIndex].Controls[7].Text = GetStopPassTypeString(stppstype);
		}
		#endregion

		#region Events

		/// <summary>
		///（追加）ボタンを押したときのイベント関数
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AddButton_Click(object sender, System.EventArgs e)
		{
			// The name is built before the tab is added, so it is compared only with existing
			// tabs.
			tabControl1.TabPages.Add(GetNewTabName());
			tabControl1.TabPages[tabControl1.TabPages.Count - 1].BackColor = Color.White;

			//名前以外は仮に入力していく
			AddControlsOnThisTabPage(tabControl1.TabPages.Count - 1);

			//現状のタイプ番号の最大値を求める
			int nmaxj = -1;
			// The new id is one above both the largest id in use and the last original index, so
			// it never matches an original entry, even after deletions. For example, five types
			// with tab 4 deleted: the largest id is 3, raised to 4, so the new id is 5.
			foreach (int j in this.traintypeids) {
				if (j > nmaxj) nmaxj = j;
			}
			if (nmaxj < this.traintypes.Count) {
				nmaxj = this.traintypes.Count - 1;
			}
			this.traintypeids.Add(nmaxj + 1);


			// Selects the new tab so the modify buttons act on it.
			tabControl1.SelectedIndex = tabControl1.TabPages.Count - 1;
		}

		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			MultiLanguageInterface mli = new MultiLanguageInterface();
			string strTitle = mli.Get_DeleteConfirmationTitle(this.m_Culture);
			string strMes = mli.Get_DeleteSelectedElementConfirmation(this.m_Culture);
			string strErr = mli.Get_Error(this.m_Culture);
			string strMes2 = mli.Get_ThisElementCannotBeDeleted(this.m_Culture);

			// The first three tabs cannot be deleted.
			if (this.tabControl1.SelectedIndex >= 3) {
				if (MessageBox.Show(strMes, strTitle,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
					// The id is removed before the tab so that both removals use the same
					// SelectedIndex; removing the tab first could change the selection.
					traintypeids.RemoveAt(tabControl1.SelectedIndex);
					tabControl1.TabPages.RemoveAt(tabControl1.SelectedIndex);

				}
			} else {
				MessageBox.Show(strMes2, strErr, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void NameChangeButton_Click(object sender, System.EventArgs e)
		{
			MultiLanguageInterface mli = new MultiLanguageInterface();
			string strErr = mli.Get_Error(this.m_Culture);
			string strTitle = strErr;
			string strMes2 = mli.Get_ThisElementCannotBeModified(this.m_Culture);
			string strMes = mli.Get_SpecifiedNameAlreadyExists(this.m_Culture);

			// Only tabs from index 3 onward can be renamed.
			if (this.tabControl1.SelectedIndex >= 3) {
				FormNewName f = new FormNewName();
				//フォーム初期化
				f.NewName = this.tabControl1.TabPages[this.tabControl1.SelectedIndex].Text;
				//ダイアログから名前を得る
				if (f.ShowDialog() == DialogResult.OK) {
					string newName = f.NewName;
					// The check includes the selected tab itself, so confirming the unchanged name
					// also reports a duplicate.
					for (int i = 0; i < this.tabControl1.TabPages.Count; i++) {
						if (this.tabControl1.TabPages[i].Text == newName) {
							MessageBox.Show(strMes, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
					}
					this.tabControl1.TabPages[this.tabControl1.SelectedIndex].Text = f.NewName;
				}
			} else {
				MessageBox.Show(strMes2, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void RightButton_Click(object sender, System.EventArgs e)
		{
			// Swaps the selected tab with its right neighbour; ExchangeTabPages refuses the move
			// past the last tab.
			ExchangeTabPages(this.tabControl1.SelectedIndex, this.tabControl1.SelectedIndex + 1, true);
		}

		private void LeftButton_Click(object sender, System.EventArgs e)
		{
			// Swaps the selected tab with its left neighbour; tab 3 cannot move left because that
			// would touch tab 2.
			ExchangeTabPages(this.tabControl1.SelectedIndex - 1, this.tabControl1.SelectedIndex, false);
		}

		private void OKButton_Click(object sender, System.EventArgs e)
		{
			// Writes every tab's values into TrainTypes, and the OK button's DialogResult then
			// ends the dialog. Cancel has no handler, so TrainTypes keeps the list built in the
			// constructor.
			SetAllTrainTypes();
		}

		private void ColorButton_Click(object sender, EventArgs e)
		{
			// Both previews are redrawn because they draw in the tab's color.
			if (colorDialog1.ShowDialog() == DialogResult.OK) {
				SetTrainColor(colorDialog1.Color);
				UpdateTrainGraphic(tabControl1.SelectedIndex);
			}
		}

		private void FormTrainSetting_Load(object sender, EventArgs e)
		{
			this.IntializeMessageInCurrentLanguage();

			//現在の路線の列車種別数だけtabPageを追加
			for (int i = 0; i < this.traintypes.Count; i++) {
				// The three designer tabs are reused for the first three types, and later types
				// get new tabs.
				if (i >= 3) {
					tabControl1.TabPages.Add(this.traintypes[i].Type);
					tabControl1.TabPages[i].BackColor = Color.White;
				} else {
					tabControl1.TabPages[i].Text = this.traintypes[i].Type;
				}
				AddControlsOnThisTabPage(i);
			}
			//列車種別の数を超えるtabPageを削除
			while (tabControl1.TabPages.Count > this.traintypes.Count) {
				// With fewer than three types the unused designer tabs are removed; for example,
				// two types leave tab 2 removed.
				tabControl1.TabPages.RemoveAt(tabControl1.TabPages.Count - 1);
			}
		}

		private void LineTypeButton_Click(object sender, EventArgs e)
		{
			// The dialog starts from the tab's current line type. On OK the hidden label is
			// rewritten and the previews repainted.
			FormLineType f = new FormLineType(GetLineType(tabControl1.SelectedIndex));
			if (f.ShowDialog() == DialogResult.OK) {
				ChangeLineType(tabControl1.SelectedIndex, f.LnType);
				UpdateTrainGraphic(tabControl1.SelectedIndex);
			}
		}

		private void StopPassButton_Click(object sender, EventArgs e)
		{
			FormStopPass f = new FormStopPass(GetStopPassType(tabControl1.SelectedIndex));
			if (f.ShowDialog() == DialogResult.OK) {
				ChangeStopPassType(tabControl1.SelectedIndex, f.StpPass);
				UpdateTrainGraphic(tabControl1.SelectedIndex);
			}
		}

		private void panel2_Paint(object sender, PaintEventArgs e)
		{
			// Draws from the selected tab rather than from the sender's tab. Thick types get width
			// 2 and dotted types a dash, so ThickDot gives a 2-pixel dashed line.
			Pen p = new Pen(tabControl1.TabPages[tabControl1.SelectedIndex].Controls[1].BackColor, 1.0f);
			if (GetLineType(tabControl1.SelectedIndex) == LineType.ThickSolid
				 || GetLineType(tabControl1.SelectedIndex) == LineType.ThickDot) {
				p.Width = 2.0f;
			}
			if (GetLineType(tabControl1.SelectedIndex) == LineType.NarrowDot
				 || GetLineType(tabControl1.SelectedIndex) == LineType.ThickDot) {
				p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			}
			e.Graphics.DrawLine(p, 0, PANELHEIGHT / 2, PANELWIDTH, PANELHEIGHT / 2);
		}

		private void panel3_Paint(object sender, PaintEventArgs e)
		{
			Color clr = tabControl1.TabPages[tabControl1.SelectedIndex].Controls[1].BackColor;
			// GetStopPassType returns only the arrow or the circle value, so one of the two cases
			// always draws.
			switch (GetStopPassType(tabControl1.SelectedIndex)) {
				case StopPassType.ArrowStopPass:
					DrawArrowTypeGraphic(e.Graphics,clr);
					break;
				case StopPassType.CircleStopPass:
					DrawCircleTypeGraphic(e.Graphics, clr);
					break;
			}
		}

		#endregion

		#region Windows フォーム デザイナで生成されたコード 

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container, then lets the base form dispose its own
			// resources.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTrainSetting));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.LeftButton = new System.Windows.Forms.Button();
			this.RightButton = new System.Windows.Forms.Button();
			this.NameChangeButton = new System.Windows.Forms.Button();
			this.CancelButton = new System.Windows.Forms.Button();
			this.OKButton = new System.Windows.Forms.Button();
			this.DeleteButton = new System.Windows.Forms.Button();
			this.AddButton = new System.Windows.Forms.Button();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.ColorButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.StopPassButton = new System.Windows.Forms.Button();
			this.LineTypeButton = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Location = new System.Drawing.Point(22, 24);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(298, 238);
			this.tabControl1.TabIndex = 10;
			// 
			// tabPage1
			// 
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(290, 212);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "普通";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(290, 212);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "急行";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// tabPage3
			// 
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(290, 212);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "特急";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// LeftButton
			// 
			this.LeftButton.Location = new System.Drawing.Point(26, 269);
			this.LeftButton.Name = "LeftButton";
			this.LeftButton.Size = new System.Drawing.Size(75, 23);
			this.LeftButton.TabIndex = 17;
			this.LeftButton.Text = "左へ";
			this.LeftButton.UseVisualStyleBackColor = true;
			this.LeftButton.Click += new System.EventHandler(this.LeftButton_Click);
			// 
			// RightButton
			// 
			this.RightButton.Location = new System.Drawing.Point(245, 269);
			this.RightButton.Name = "RightButton";
			this.RightButton.Size = new System.Drawing.Size(75, 23);
			this.RightButton.TabIndex = 16;
			this.RightButton.Text = "右へ";
			this.RightButton.UseVisualStyleBackColor = true;
			this.RightButton.Click += new System.EventHandler(this.RightButton_Click);
			// 
			// NameChangeButton
			// 
			this.NameChangeButton.Location = new System.Drawing.Point(220, 314);
			this.NameChangeButton.Name = "NameChangeButton";
			this.NameChangeButton.Size = new System.Drawing.Size(99, 23);
			this.NameChangeButton.TabIndex = 15;
			this.NameChangeButton.Text = "名前変更";
			this.NameChangeButton.UseVisualStyleBackColor = true;
			this.NameChangeButton.Click += new System.EventHandler(this.NameChangeButton_Click);
			// 
			// CancelButton
			// 
			this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton.Location = new System.Drawing.Point(408, 92);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Size = new System.Drawing.Size(75, 23);
			this.CancelButton.TabIndex = 14;
			this.CancelButton.Text = "キャンセル";
			this.CancelButton.UseVisualStyleBackColor = true;
			// 
			// OKButton
			// 
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(408, 46);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 13;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// DeleteButton
			// 
			this.DeleteButton.Location = new System.Drawing.Point(124, 314);
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Size = new System.Drawing.Size(75, 23);
			this.DeleteButton.TabIndex = 12;
			this.DeleteButton.Text = "削除";
			this.DeleteButton.UseVisualStyleBackColor = true;
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// AddButton
			// 
			this.AddButton.Location = new System.Drawing.Point(25, 314);
			this.AddButton.Name = "AddButton";
			this.AddButton.Size = new System.Drawing.Size(75, 23);
			this.AddButton.TabIndex = 11;
			this.AddButton.Text = "追加";
			this.AddButton.UseVisualStyleBackColor = true;
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// ColorButton
			// 
			this.ColorButton.Location = new System.Drawing.Point(38, 18);
			this.ColorButton.Name = "ColorButton";
			this.ColorButton.Size = new System.Drawing.Size(75, 23);
			this.ColorButton.TabIndex = 8;
			this.ColorButton.Text = "色";
			this.ColorButton.UseVisualStyleBackColor = true;
			this.ColorButton.Click += new System.EventHandler(this.ColorButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.StopPassButton);
			this.groupBox1.Controls.Add(this.LineTypeButton);
			this.groupBox1.Controls.Add(this.ColorButton);
			this.groupBox1.Location = new System.Drawing.Point(344, 144);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(139, 114);
			this.groupBox1.TabIndex = 18;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "変更";
			// 
			// StopPassButton
			// 
			this.StopPassButton.Location = new System.Drawing.Point(38, 77);
			this.StopPassButton.Name = "StopPassButton";
			this.StopPassButton.Size = new System.Drawing.Size(75, 23);
			this.StopPassButton.TabIndex = 10;
			this.StopPassButton.Text = "通過/停車";
			this.StopPassButton.UseVisualStyleBackColor = true;
			this.StopPassButton.Click += new System.EventHandler(this.StopPassButton_Click);
			// 
			// LineTypeButton
			// 
			this.LineTypeButton.Location = new System.Drawing.Point(38, 47);
			this.LineTypeButton.Name = "LineTypeButton";
			this.LineTypeButton.Size = new System.Drawing.Size(75, 23);
			this.LineTypeButton.TabIndex = 9;
			this.LineTypeButton.Text = "線種";
			this.LineTypeButton.UseVisualStyleBackColor = true;
			this.LineTypeButton.Click += new System.EventHandler(this.LineTypeButton_Click);
			// 
			// FormTrainSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(515, 356);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.LeftButton);
			this.Controls.Add(this.RightButton);
			this.Controls.Add(this.NameChangeButton);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.DeleteButton);
			this.Controls.Add(this.AddButton);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormTrainSetting";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "列車種別設定";
			this.Load += new System.EventHandler(this.FormTrainSetting_Load);
			this.tabControl1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
