/*
 * Shows a dialog for editing the car management entries held in m_NewCarMgmtInfo. The user can
 * rename or delete entries, and the dialog draws a box diagram of the selected entry on screen and
 * for print or preview. The constructor builds a train lookup that also holds sub-car keys and
 * creates the working CarManagementInfo from the one passed in. Load fills the list box, and each
 * selection change repaints the picture box and updates the buttons. UpdateBoxDiagramPictureBox
 * gathers the start and end stations of the selected entry's trains and orders them by line
 * distance. It maps each station to a fraction of the width and draws one horizontal row per
 * train. Printing reuses that drawing, and pd_PrintPage moves m_nPrintingStartTrainID and
 * m_nPrintingPageID forward between pages so each page shows the next slice of rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Globalization;
using FunctionLib;
using MultiLanguage;

namespace DiagramInfo
{
	/// <summary>
	/// FormCarMngmtEdit の概要の説明です。
	/// </summary>
	public class FormCarMngmtEdit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label TrainHandlingLabel;
		/// <summary>
		/// Allows several selections, but the diagram, Modify, Print and Preview act only when
		/// exactly one entry is selected. List positions are used directly as indices into
		/// m_NewCarMgmtInfo.
		/// </summary>
		private System.Windows.Forms.ListBox CarMgmtListBox;
		private System.Windows.Forms.PictureBox BoxDiagramPictureBox;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label BoxDiagramLabel;
		private System.Windows.Forms.Button _CancelButton;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button PrintButton;
		private System.Windows.Forms.Button PrintPreviewButton;
		private System.Windows.Forms.Button ModifyButton;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button DeleteButton;

		/// <summary>
		/// Gives the per-train item counts that decide how many suffixed keys the constructor adds.
		/// It is also passed into every start and end station lookup.
		/// </summary>
		TrainSplitMergeInfo trnSplitMergeInfo;

		private TrainInfo trnInfo;
		private List<LineInfo> lineInfoList;
		private Dictionary<string, StationItem> stnsDic;
		/// <summary>
		/// Each train is stored under its plain ID and under ID + subCarsKey + 1..n, and all of
		/// these keys point to the same TrainItem. Dictionary.Add throws if a key repeats, for
		/// example if one ID is returned by both GetTrains calls.
		/// </summary>
		private Dictionary<string, TrainItem> trainsdic;

		/// <summary>
		/// The screen path never reads this value. Printing sets it to 0 and adds 48 after each
		/// page that is not the last.
		/// </summary>
		private int m_nPrintingStartTrainID = -1;	// 印刷において、今回印刷が始まる列車のインデックス
		/// <summary>
		/// Zero-based; DrawCarManagementNumber shows it plus one, so page 0 prints as "- 1".
		/// </summary>
		private int m_nPrintingPageID = 0;				// 印刷ページ数(割る48したその時の値を返す)

		ExternalFuncLib externalFuncLib;
		CultureInfo m_Culture;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Leaves m_NewCarMgmtInfo null and every data field unset. The methods that check for null
		/// therefore show an empty list and draw nothing.
		/// </summary>
		public FormCarMngmtEdit()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			m_nPrintingStartTrainID = -1;
			m_nPrintingPageID = 0;

			m_NewCarMgmtInfo = null;

		}

		public FormCarMngmtEdit(CarManagementInfo carmgmtinfo,
			TrainSplitMergeInfo trnSplitMergeInfo,
			TrainInfo trnInfo,
			List<LineInfo> lineInfoList,
			Dictionary<string, StationItem> stnsDic,
			ExternalFuncLib externalFuncLib)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			m_nPrintingStartTrainID = -1;
			m_nPrintingPageID = 0;

			// The thread culture sets the dialog captions and also chooses which FixedValues
			// constant joins a train ID to its sub-car number.
			m_Culture = System.Threading.Thread.CurrentThread.CurrentCulture;

			String subCarsKey = "";
			if (m_Culture.Name == "ja-JP")
			{
				subCarsKey = FunctionLib.FixedValues.SUBCARS_KEY_STRING_J;
			}
			else
			{
				subCarsKey = FunctionLib.FixedValues.SUBCARS_KEY_STRING;
			}

			this.trnSplitMergeInfo = trnSplitMergeInfo;

			this.trnInfo = trnInfo;
			this.lineInfoList = lineInfoList;
			this.stnsDic = stnsDic;
			trainsdic = new Dictionary<string, TrainItem>();
			List<TrainItem> trains = this.trnInfo.GetTrains(true);
			for (int i = 0; i < trains.Count;i++)
			{
				trainsdic.Add(trains[i].ID, trains[i]);
				if (this.trnSplitMergeInfo.GetItemCount(trains[i].ID) > 0)
				{
					// Example: train "123" with GetItemCount 2 gets the keys "123",
					// "123"+subCarsKey+"1" and "123"+subCarsKey+"2".
					for (int j = 0; j < this.trnSplitMergeInfo.GetItemCount(trains[i].ID); j++)
					{
						trainsdic.Add(trains[i].ID + subCarsKey + (j + 1).ToString(), trains[i]);
					}
				}
			}

			trains = this.trnInfo.GetTrains(false);
			for (int i = 0; i < trains.Count; i++)
			{
				trainsdic.Add(trains[i].ID, trains[i]);
				if (this.trnSplitMergeInfo.GetItemCount(trains[i].ID) > 0)
				{
					for (int j = 0; j < this.trnSplitMergeInfo.GetItemCount(trains[i].ID); j++)
					{
						trainsdic.Add(trains[i].ID + subCarsKey + (j + 1).ToString(), trains[i]);
					}
				}
			}

			this.externalFuncLib = externalFuncLib;

			// Every rename and delete in this dialog goes to this new object, which is exposed
			// through the public field below.
			m_NewCarMgmtInfo = new CarManagementInfo(this.externalFuncLib, carmgmtinfo);

		}

		/// <summary>
		/// Stays null when the parameterless constructor is used.
		/// </summary>
		public CarManagementInfo m_NewCarMgmtInfo;

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCarMngmtEdit));
			this.TrainHandlingLabel = new System.Windows.Forms.Label();
			this.CarMgmtListBox = new System.Windows.Forms.ListBox();
			this.BoxDiagramPictureBox = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.BoxDiagramLabel = new System.Windows.Forms.Label();
			this._CancelButton = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.OKButton = new System.Windows.Forms.Button();
			this.panel4 = new System.Windows.Forms.Panel();
			this.DeleteButton = new System.Windows.Forms.Button();
			this.ModifyButton = new System.Windows.Forms.Button();
			this.PrintPreviewButton = new System.Windows.Forms.Button();
			this.PrintButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.BoxDiagramPictureBox)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// TrainHandlingLabel
			// 
			this.TrainHandlingLabel.AutoSize = true;
			this.TrainHandlingLabel.Location = new System.Drawing.Point(48, 68);
			this.TrainHandlingLabel.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.TrainHandlingLabel.Name = "TrainHandlingLabel";
			this.TrainHandlingLabel.Size = new System.Drawing.Size(80, 18);
			this.TrainHandlingLabel.TabIndex = 7;
			this.TrainHandlingLabel.Text = "車両運用";
			// 
			// CarMgmtListBox
			// 
			this.CarMgmtListBox.FormattingEnabled = true;
			this.CarMgmtListBox.ItemHeight = 18;
			this.CarMgmtListBox.Location = new System.Drawing.Point(20, 9);
			this.CarMgmtListBox.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.CarMgmtListBox.Name = "CarMgmtListBox";
			this.CarMgmtListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.CarMgmtListBox.Size = new System.Drawing.Size(197, 724);
			this.CarMgmtListBox.TabIndex = 6;
			this.CarMgmtListBox.SelectedIndexChanged += new System.EventHandler(this.CarMgmtListBox_SelectedIndexChanged);
			// 
			// BoxDiagramPictureBox
			// 
			this.BoxDiagramPictureBox.Location = new System.Drawing.Point(0, 0);
			this.BoxDiagramPictureBox.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BoxDiagramPictureBox.Name = "BoxDiagramPictureBox";
			this.BoxDiagramPictureBox.Size = new System.Drawing.Size(1153, 638);
			this.BoxDiagramPictureBox.TabIndex = 2;
			this.BoxDiagramPictureBox.TabStop = false;
			this.BoxDiagramPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.BoxDiagramPictureBox_Paint);
			this.BoxDiagramPictureBox.Resize += new System.EventHandler(this.BoxDiagramPictureBox_Resize);
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.BoxDiagramPictureBox);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(240, 113);
			this.panel1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(843, 729);
			this.panel1.TabIndex = 10;
			// 
			// BoxDiagramLabel
			// 
			this.BoxDiagramLabel.AutoSize = true;
			this.BoxDiagramLabel.Location = new System.Drawing.Point(275, 68);
			this.BoxDiagramLabel.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.BoxDiagramLabel.Name = "BoxDiagramLabel";
			this.BoxDiagramLabel.Size = new System.Drawing.Size(67, 18);
			this.BoxDiagramLabel.TabIndex = 9;
			this.BoxDiagramLabel.Text = "箱ダイヤ";
			// 
			// _CancelButton
			// 
			this._CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._CancelButton.Location = new System.Drawing.Point(40, 98);
			this._CancelButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this._CancelButton.Name = "_CancelButton";
			this._CancelButton.Size = new System.Drawing.Size(125, 34);
			this._CancelButton.TabIndex = 8;
			this._CancelButton.Text = "キャンセル";
			this._CancelButton.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.CarMgmtListBox);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 113);
			this.panel2.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(240, 729);
			this.panel2.TabIndex = 11;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.OKButton);
			this.panel3.Controls.Add(this._CancelButton);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel3.Location = new System.Drawing.Point(1083, 113);
			this.panel3.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(202, 729);
			this.panel3.TabIndex = 12;
			// 
			// OKButton
			// 
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(40, 33);
			this.OKButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(125, 34);
			this.OKButton.TabIndex = 9;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.DeleteButton);
			this.panel4.Controls.Add(this.ModifyButton);
			this.panel4.Controls.Add(this.PrintPreviewButton);
			this.panel4.Controls.Add(this.PrintButton);
			this.panel4.Controls.Add(this.TrainHandlingLabel);
			this.panel4.Controls.Add(this.BoxDiagramLabel);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(1285, 113);
			this.panel4.TabIndex = 13;
			// 
			// DeleteButton
			// 
			this.DeleteButton.Enabled = false;
			this.DeleteButton.Location = new System.Drawing.Point(294, 13);
			this.DeleteButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Size = new System.Drawing.Size(130, 34);
			this.DeleteButton.TabIndex = 11;
			this.DeleteButton.Text = "削除";
			this.DeleteButton.UseVisualStyleBackColor = true;
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// ModifyButton
			// 
			this.ModifyButton.Enabled = false;
			this.ModifyButton.Location = new System.Drawing.Point(110, 13);
			this.ModifyButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.ModifyButton.Name = "ModifyButton";
			this.ModifyButton.Size = new System.Drawing.Size(130, 34);
			this.ModifyButton.TabIndex = 10;
			this.ModifyButton.Text = "変更";
			this.ModifyButton.UseVisualStyleBackColor = true;
			this.ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
			// 
			// PrintPreviewButton
			// 
			this.PrintPreviewButton.Enabled = false;
			this.PrintPreviewButton.Location = new System.Drawing.Point(542, 13);
			this.PrintPreviewButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.PrintPreviewButton.Name = "PrintPreviewButton";
			this.PrintPreviewButton.Size = new System.Drawing.Size(177, 34);
			this.PrintPreviewButton.TabIndex = 9;
			this.PrintPreviewButton.Text = "印刷プレビュー";
			this.PrintPreviewButton.UseVisualStyleBackColor = true;
			this.PrintPreviewButton.Click += new System.EventHandler(this.PrintPreviewButton_Click);
			// 
			// PrintButton
			// 
			this.PrintButton.Enabled = false;
			this.PrintButton.Location = new System.Drawing.Point(774, 13);
			this.PrintButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.PrintButton.Name = "PrintButton";
			this.PrintButton.Size = new System.Drawing.Size(125, 34);
			this.PrintButton.TabIndex = 9;
			this.PrintButton.Text = "印刷";
			this.PrintButton.UseVisualStyleBackColor = true;
			this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
			// 
			// FormCarMngmtEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(1285, 842);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel4);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.Name = "FormCarMngmtEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "車両運用編集";
			this.Load += new System.EventHandler(this.FormCarMngmtEdit_Load);
			((System.ComponentModel.ISupportInitialize)(this.BoxDiagramPictureBox)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Replaces the Japanese designer texts with strings for m_Culture. The train handling
		/// label gets the same string as the window title.
		/// </summary>
		private void IntializeMessageInCurrentLanguage()
		{
			MultiLanguage.MultiLanguageInterface multiLingual = new MultiLanguage.MultiLanguageInterface();
			this.Text = multiLingual.Get_CarManagementEditDialogTitle(m_Culture);
			this.ModifyButton.Text = multiLingual.Get_Modify(m_Culture);
			this.DeleteButton.Text = multiLingual.Get_Delete(m_Culture);
			this.TrainHandlingLabel.Text = multiLingual.Get_CarManagementEditDialogTitle(m_Culture);
			this.BoxDiagramLabel.Text = multiLingual.Get_BoxDiagram(m_Culture);
			this._CancelButton.Text = multiLingual.Get_Cancel(m_Culture);
			this.PrintPreviewButton.Text = multiLingual.Get_PrintPreviewDialogTitle(m_Culture);
			this.PrintButton.Text = multiLingual.Get_Print(m_Culture);
		}

		/// <summary>
		/// The list is rebuilt in the order GetCarManagementNumbers returns. Other methods rely on
		/// that order, because they pass list positions back into m_NewCarMgmtInfo.
		/// </summary>
		private void UpdateCarMgmtListBox()
		{
			if(m_NewCarMgmtInfo == null)
			{
				return;
			}

			CarMgmtListBox.Items.Clear();
			foreach(string str in m_NewCarMgmtInfo.GetCarManagementNumbers())
			{
				CarMgmtListBox.Items.Add(str);
			}
		}

		private const float BOXDIAGRAM_HEADERSIZE_TOP = 30;			// 箱ダイヤの上の部分のサイズ
		/// <summary>
		/// Taller than the screen header so the management number and page label fit above the
		/// station names.
		/// </summary>
		private const float BOXDIAGRAM_HEADERSIZE_TOP_PRINTING = 45;			// 箱ダイヤの上の部分のサイズ

		private const float BOXDIAGRAM_LINEDISTANCE = 20;				// 列車線と列車線の間の距離

		private const float BOXDIAGRAM_STARTCIRCLE_DIAMETER		= 8;	// 発車印の丸の直径
		private const float BOXDIAGRAM_ENDTRIANGLE_DISX			= 7;	// 到着印の三角の突出し距離
		private const float BOXDIAGRAM_ENDTRIANGLE_DISY			= 3;	// 到着印の三角の幅

		private const float BOXDIAGRAM_STNNAME_DISX				= 60;	// 時刻から中央線までの距離
		private const float BOXDIAGRAM_STNNAME_OFFSETY			= 2;	// 駅名の最下部位置のオフセット
		private const float BOXDIAGRAM_STNNAME_OFFSETY_PRINTING = 23;	// 駅名の最下部位置のオフセット(印刷専用)

		private const float BOXDIAGRAM_TIME_OFFSETY				= 4;	// 時刻の最下部位置のオフセット
		private const float BOXDIAGRAM_TIME_DISX				= 25;	// 時刻から中央線までの距離

		private const float BOXDIAGRAM_TRNID_DISX				= 55;	// 列車IDから中央線までの距離

		private const float BOXDIAGRAM_CARMNGMTNUM_OFFSETX		= 300;	// 車両運用番号のx座標
		private const float BOXDIAGRAM_CARMNGMTNUM_OFFSETY		= 10;	// 車両運用番号のy座標

		/// <summary>
		/// Kept as a float, so it is compared against int indices and cast to int when the start
		/// index moves forward.
		/// </summary>
		private const float TRAINCOUNT_PER_PRINTINGPAGE			= 48;	// 印刷の際に一度にまとめて印刷する線分の数
		/// <summary>
		/// Printing uses this fixed width in place of the picture box width for every x coordinate.
		/// </summary>
		private const float PAPERWIDTH_PRINTING					= 750;	// 印刷用箱ダイヤの幅

		/// <summary>
		/// Screen row i sits at y = 30 + 20*i. Printed row i sits at y = 45 + 20*(i -
		/// m_nPrintingStartTrainID). Each x is width times a station fraction. The Draw helpers
		/// each recompute these values from nID and bIsPrinting.
		/// </summary>
		private void UpdateBoxDiagramPictureBox(Graphics g, bool bIsPrinting)
		{
			if(m_NewCarMgmtInfo == null)
			{
				return;
			}

			if(CarMgmtListBox.SelectedIndices.Count != 1)
			{
				return;
			}

			int nSelectedIndex = CarMgmtListBox.SelectedIndices[0];
			List<string> trnids = m_NewCarMgmtInfo.GetTrainIDs(nSelectedIndex);
			if(trnids != null)
			{
				// Example: 5 trains give 30*2 + 20 + 20*5 = 180 pixels. The height changes only
				// when it differs, so the Resize-triggered refresh does not loop. This also runs
				// while printing, so printing resizes the on-screen box too.
				BoxDiagramPictureBox.Height = (int)(BOXDIAGRAM_HEADERSIZE_TOP * 2 + BOXDIAGRAM_LINEDISTANCE + BOXDIAGRAM_LINEDISTANCE * trnids.Count);

				Font font = new Font("Arial", 7);
				Brush brush = new SolidBrush(Color.Black);
				Brush brush2 = new SolidBrush(Color.White);
				Pen pen = new Pen(Color.Black);

				// 車両運用番号の描画
				DrawCarManagementNumber(g, font, brush,
					m_NewCarMgmtInfo.GetCarManagementNumber(nSelectedIndex), bIsPrinting);

				// 該当する列車群のつなぐ駅名称
				List<string> headerList = GetAllStartEndStationNames(trnids);

				// 該当する列車群のつなぐ駅名称に対する路線上の位置
				for(int i = 0; i < headerList.Count - 1; i++)
				{
					for(int j = i + 1; j < headerList.Count; j++)
					{
						// 駅名称から路線上の距離を割り出す
						float length1 = externalFuncLib.GetThisStationDistance(headerList[i], lineInfoList, stnsDic);
						float length2 = externalFuncLib.GetThisStationDistance(headerList[j], lineInfoList, stnsDic);
						if(length1 > length2)
						{
							// 入替え
							string buf = headerList[i];
							headerList[i] = headerList[j];
							headerList[j] = buf;
						}
					}
				}

				// Computed after sorting, so fraction k belongs to the k-th station in line order.
				List<float> headerLocationList = GetStationLocations(headerList);
				
				// 駅名称を描画
				for(int i = 0; i < headerList.Count; i++)
				{
					DrawStationNameString(g, font, brush, headerLocationList[i], headerList[i], bIsPrinting);
				}

				// 列車の描画
				int nTrainStartIndex = 0;
				if(bIsPrinting == true)
				{
					nTrainStartIndex = m_nPrintingStartTrainID;
				}
				for(int i = nTrainStartIndex; i < trnids.Count; i++)
				{
					string trnid = trnids[i];
					// An ID missing from trainsdic draws nothing but still uses up row i.
					if(trainsdic.ContainsKey(trnid))
					{
						TrainItem trninfo = trainsdic[trnid];
						string startStn = m_NewCarMgmtInfo.GetStartStnName(
							trninfo,
							this.trnSplitMergeInfo.GetCarsIDFromTrainID(trnid),
							this.trnSplitMergeInfo);
						// Every name here was collected by the same start and end lookups, so it
						// is found in headerList.
						float startloc = GetStationLocation(startStn,
							headerList, headerLocationList);

						string endStn = m_NewCarMgmtInfo.GetEndStnName(
							trninfo,
							this.trnSplitMergeInfo.GetCarsIDFromTrainID(trnid),
							this.trnSplitMergeInfo);
						float endloc = GetStationLocation(endStn,
							headerList, headerLocationList);
						
						// 列車線
						DrawTrainLine(g, pen, i, startloc, endloc, bIsPrinting);

						// 列車番号
						DrawTrainID(g, font, brush, i, trninfo.IsDown,
							startloc, endloc, trnid, bIsPrinting);

						// 時刻
						DrawTimeStrings(g, font, brush, i, trninfo.IsDown,
							startStn, startloc, endStn, endloc, trnid, bIsPrinting);

						// ターン線（一つ前の列車線との接続線）
						if(i > 0)
						{
							DrawTurningLine(g, pen, i, trninfo.IsDown, startloc, endloc, bIsPrinting);
						}

						// 発車印
						if(i == 0)
						{
							if (!trninfo.ToOther_Begin)
							{
								DrawStartSign(g, pen, i, trninfo.IsDown, startloc, endloc, bIsPrinting);
							}
							else
							{
								DrawFromOtherSign(g, pen, i, trninfo.IsDown, startloc, endloc, bIsPrinting);
							}
						}

						// 到着印
						if(i == trnids.Count - 1)
						{
							if (!trninfo.ToOther_End)
							{
								DrawEndSign(g, pen, i, trninfo.IsDown, startloc, endloc, bIsPrinting);
							}
							else
							{
								DrawToOtherSign(g, pen, i, trninfo.IsDown, startloc, endloc, bIsPrinting);
							}
						}
					}
					// With a start of 0, rows 0 through 48 are drawn before the loop breaks.
					// pd_PrintPage then sets the next start to 48.
					if(bIsPrinting == true)
					{
						if(i >= m_nPrintingStartTrainID + TRAINCOUNT_PER_PRINTINGPAGE)
						{
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// 該当する列車群のつなぐ駅名称のリストを取得
		/// </summary>
		/// <param name="trnids"></param>
		/// <returns></returns>
		private List<string> GetAllStartEndStationNames(List<string> trnids)
		{
			if(m_NewCarMgmtInfo == null)
			{
				return null;
			}

			if(trnids == null)
			{
				return null;
			}
			
			List<string> headerList = new List<string>();
			foreach(string trnid in trnids)
			{
				if(trainsdic.ContainsKey(trnid))
				{
					TrainItem trninfo = trainsdic[trnid];
					string startStn = m_NewCarMgmtInfo.GetStartStnName(
						trninfo,
						this.trnSplitMergeInfo.GetCarsIDFromTrainID(trnid),
						this.trnSplitMergeInfo);
					if(headerList.Contains(startStn) == false)
					{
						headerList.Add(startStn);
					}

					string endStn = m_NewCarMgmtInfo.GetEndStnName(
						trninfo,
						this.trnSplitMergeInfo.GetCarsIDFromTrainID(trnid),
						this.trnSplitMergeInfo);
					if(headerList.Contains(endStn) == false)
					{
						headerList.Add(endStn);
					}
				}
			}

			return headerList;
		}

		/// <summary>
		/// 対象時刻群の路線上での位置の割り出し
		/// </summary>
		/// <param name="stnNamesList"></param>
		/// <returns></returns>
		private List<float> GetStationLocations(List<string> stnNamesList)
		{
			List<float> retList = new List<float>();

			if(stnNamesList.Count == 2)
			{
				retList.Add(0.1f);
				retList.Add(0.9f);
			}
			else if(stnNamesList.Count == 3)
			{
				float length1 = externalFuncLib.GetThisStationDistance(stnNamesList[0], lineInfoList, stnsDic);
				float length2 = externalFuncLib.GetThisStationDistance(stnNamesList[1], lineInfoList, stnsDic);
				float length3 = externalFuncLib.GetThisStationDistance(stnNamesList[2], lineInfoList, stnsDic);
				if(length2 - length1 < length3 - length2)
				{
					retList.Add(0.1f);
					retList.Add(0.4f);
					retList.Add(0.9f);
				}
				else if(length2 - length1 == length3 - length2)
				{
					retList.Add(0.1f);
					retList.Add(0.5f);
					retList.Add(0.9f);
				}
				else
				{
					retList.Add(0.1f);
					retList.Add(0.7f);
					retList.Add(0.9f);
				}
			}
			else
			{
				// Any other count: index i ≥ 1 gets 0.1 + 0.8/n*i, and a final 0.9 is appended.
				// Example n = 4 gives 0.1, 0.3, 0.5, 0.7, 0.9, which is one more value than there
				// are names, so the last is never read. n = 1 gives [0.1, 0.9].
				for(int i = 0; i < stnNamesList.Count; i++)
				{
					if(i == 0)
					{
						retList.Add(0.1f);
					}
					else
					{
						retList.Add(0.1f + 0.8f / stnNamesList.Count * i);
					}
				}
				retList.Add(0.9f);
			}

			return retList;
		}

		/// <summary>
		/// 対象時刻群の路線上での位置の割り出し
		/// </summary>
		/// <param name="strName"></param>
		/// <param name="allStartEndStationNames"></param>
		/// <param name="stationLocations"></param>
		/// <returns></returns>
		private float GetStationLocation(string strName,
			List<string> allStartEndStationNames,
			List<float> stationLocations)
		{
			float loc = -1;

			for(int i = 0; i < allStartEndStationNames.Count; i++)
			{
				if(strName == allStartEndStationNames[i])
				{
					loc = stationLocations[i];
					break;
				}
			}

			return loc;
		}

		/// <summary>
		/// 車両運用番号を描画するための関数
		/// </summary>
		/// <param name="g"></param>
		/// <param name="font"></param>
		/// <param name="brush"></param>
		/// <param name="strCarMngmtNum"></param>
		/// <param name="bIsPrinting"></param>
		private void DrawCarManagementNumber(Graphics g, Font font, Brush brush, string strCarMngmtNum,
			bool bIsPrinting)
		{
			if(bIsPrinting == false)
			{
				return;
			}

			string strDrawStr
				= strCarMngmtNum + " - " + (m_nPrintingPageID + 1).ToString();

			PointF pt = new PointF(BOXDIAGRAM_CARMNGMTNUM_OFFSETX, BOXDIAGRAM_CARMNGMTNUM_OFFSETY);
			g.DrawString(strDrawStr, font, brush, pt);
		}


		/// <summary>
		/// 対象時刻駅名称を描画するための関数
		/// </summary>
		/// <param name="g"></param>
		/// <param name="fStnLocation"></param>
		/// <param name="strName"></param>
		private void DrawStationNameString(Graphics g, Font font, Brush brush,
			float fStnLocation, string strName, bool bIsPrinting)
		{
			SizeF textsize = g.MeasureString(strName, font);

			float width = this.BoxDiagramPictureBox.Width;
			if(bIsPrinting == true)
			{
				width = PAPERWIDTH_PRINTING;
			}

			float offsety = BOXDIAGRAM_STNNAME_OFFSETY;
			if(bIsPrinting == true)
			{
				offsety = BOXDIAGRAM_STNNAME_OFFSETY_PRINTING;
			}

			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Far;
			Rectangle rc = new Rectangle((int)(width * fStnLocation - BOXDIAGRAM_HEADERSIZE_TOP),
				(int)(offsety),
				60,
				(int)(textsize.Height));
			g.DrawString(strName, font, brush, rc, sf);
		}

		/// <summary>
		/// 対象時刻列車線を描画するための関数
		/// </summary>
		/// <param name="g"></param>
		/// <param name="pen"></param>
		/// <param name="nID"></param>
		/// <param name="fStartStnLocation"></param>
		/// <param name="fEndStnLocation"></param>
		/// <param name="bIsPrinting"></param>
		private void DrawTrainLine(Graphics g, Pen pen, int nID, float fStartStnLocation,
			float fEndStnLocation, bool bIsPrinting)
		{
			float width = this.BoxDiagramPictureBox.Width;
			if(bIsPrinting == true)
			{
				width = PAPERWIDTH_PRINTING;
			}

			float y = BOXDIAGRAM_HEADERSIZE_TOP + BOXDIAGRAM_LINEDISTANCE * nID;
			if(bIsPrinting == true)
			{
				y = BOXDIAGRAM_HEADERSIZE_TOP_PRINTING + BOXDIAGRAM_LINEDISTANCE * (nID - m_nPrintingStartTrainID);
			}

			g.DrawLine(pen,
				width * fStartStnLocation,
				y,
				width * fEndStnLocation,
				y);
		}

		/// <summary>
		/// 対象時刻に列車番号を入れるための関数
		/// </summary>
		/// <param name="g"></param>
		/// <param name="font"></param>
		/// <param name="brush"></param>
		/// <param name="nID"></param>
		/// <param name="bIsDown"></param>
		/// <param name="fStartStnLocation"></param>
		/// <param name="fEndStnLocation"></param>
		/// <param name="strTrnID"></param>
		private void DrawTrainID(Graphics g, Font font, Brush brush, int nID, bool bIsDown,
			float fStartStnLocation, float fEndStnLocation, string strTrnID, bool bIsPrinting)
		{
			float fLocationRatio;

			if(bIsDown == true)
			{
				fLocationRatio = fStartStnLocation
					+ (fEndStnLocation - fStartStnLocation) / 3;
			}
			else
			{
				fLocationRatio = fStartStnLocation
					+ (fEndStnLocation - fStartStnLocation) / 3 * 2;
			}
			SizeF strsize = g.MeasureString(strTrnID, font);

			float width = this.BoxDiagramPictureBox.Width;
			if(bIsPrinting == true)
			{
				width = PAPERWIDTH_PRINTING;
			}

			float offsety
				= BOXDIAGRAM_HEADERSIZE_TOP + BOXDIAGRAM_LINEDISTANCE * nID - strsize.Height;
			if(bIsPrinting == true)
			{
				offsety = BOXDIAGRAM_HEADERSIZE_TOP_PRINTING + BOXDIAGRAM_LINEDISTANCE * (nID - m_nPrintingStartTrainID)
					- strsize.Height;
			}

			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Far;
			Rectangle rc = new Rectangle(
				(int)(width * fLocationRatio - BOXDIAGRAM_TRNID_DISX / 2),
				(int)(offsety), (int)(Math.Ceiling(strsize.Width)), (int)(strsize.Height));
			g.DrawString(strTrnID, font, brush, rc, sf);
		}

		/// <summary>
		/// 対象時刻に時刻を入れるための関数
		/// </summary>
		/// <param name="g"></param>
		/// <param name="font"></param>
		/// <param name="brush"></param>
		/// <param name="nID"></param>
		/// <param name="bIsDown"></param>
		/// <param name="strStartStnName"></param>
		/// <param name="fStartStnLocation"></param>
		/// <param name="strEndStnName"></param>
		/// <param name="fEndStnLocation"></param>
		private void DrawTimeStrings(Graphics g, Font font, Brush brush, int nID,
			bool bIsDown, string strStartStnName, float fStartStnLocation,
			string strEndStnName, float fEndStnLocation, string trnid, bool bIsPrinting)
		{
			if(trainsdic.ContainsKey(trnid))
			{
				StringFormat sf = new StringFormat();

				sf.Alignment = StringAlignment.Far;
				sf.LineAlignment = StringAlignment.Near;

				TrainItem trninfo = trainsdic[trnid];
				// The direction flag is passed as is for the start station and inverted for the
				// end station.
				DateTime startTime = trninfo.GetTime(bIsDown, strStartStnName);
				DateTime endTime = trninfo.GetTime(!bIsDown, strEndStnName);

				string startTimeString = startTime.ToString("Hmm");
				SizeF startTimeSize = g.MeasureString(startTimeString, font);
				string endTimeString = endTime.ToString("Hmm");
				SizeF endTimeSize = g.MeasureString(endTimeString, font);

				float width = this.BoxDiagramPictureBox.Width;
				if(bIsPrinting == true)
				{
					width = PAPERWIDTH_PRINTING;
				}
				float offsety
					= BOXDIAGRAM_HEADERSIZE_TOP + BOXDIAGRAM_LINEDISTANCE * nID - BOXDIAGRAM_TIME_OFFSETY;
				if(bIsPrinting == true)
				{
					offsety = BOXDIAGRAM_HEADERSIZE_TOP_PRINTING + BOXDIAGRAM_LINEDISTANCE * (nID - m_nPrintingStartTrainID)
						- BOXDIAGRAM_TIME_OFFSETY;
				}

				Rectangle rc
					= new Rectangle((int)(width * fStartStnLocation - BOXDIAGRAM_STARTCIRCLE_DIAMETER - BOXDIAGRAM_TIME_DISX),
					(int)(offsety), (int)(Math.Ceiling(startTimeSize.Width)),
					(int)(startTimeSize.Height));
				g.DrawString(startTimeString, font, brush, rc, sf);

				rc = new Rectangle((int)(width * fEndStnLocation + BOXDIAGRAM_STARTCIRCLE_DIAMETER),
					(int)(offsety), (int)(Math.Ceiling(endTimeSize.Width)),
					(int)(endTimeSize.Height));
				g.DrawString(endTimeString, font, brush, rc, sf);
			}
		}

		/// <summary>
		/// 対象時刻にターン線を引くための関数
		/// ターン線とは２つの列車線の間を上から下、下から上につなぐ線
		/// </summary>
		/// <param name="g"></param>
		/// <param name="pen"></param>
		/// <param name="nID"></param>
		/// <param name="bIsDown"></param>
		/// <param name="fStartStnLocation"></param>
		/// <param name="fEndStnLocation"></param>
		private void DrawTurningLine(Graphics g, Pen pen, int nID, bool bIsDown,
			float fStartStnLocation, float fEndStnLocation, bool bIsPrinting)
		{
			float width = this.BoxDiagramPictureBox.Width;
			if(bIsPrinting == true)
			{
				width = PAPERWIDTH_PRINTING;
			}

			float offsety1
				= BOXDIAGRAM_HEADERSIZE_TOP + BOXDIAGRAM_LINEDISTANCE * (nID - 1);
			if(bIsPrinting == true)
			{
				offsety1 = BOXDIAGRAM_HEADERSIZE_TOP_PRINTING + BOXDIAGRAM_LINEDISTANCE * (nID - 1 - m_nPrintingStartTrainID);
			}
			float offsety2
				= BOXDIAGRAM_HEADERSIZE_TOP + BOXDIAGRAM_LINEDISTANCE * nID;
			if(bIsPrinting == true)
			{
				offsety2 = BOXDIAGRAM_HEADERSIZE_TOP_PRINTING + BOXDIAGRAM_LINEDISTANCE * (nID - m_nPrintingStartTrainID);
			}

			if(bIsDown == true)
			{
				g.DrawLine(pen, width * fStartStnLocation, offsety1,
					width * fStartStnLocation, offsety2);
			}
			else
			{
				g.DrawLine(pen, width * fEndStnLocation, offsety1,
					width * fEndStnLocation, offsety2);
			}
		}

		/// <summary>
		/// 対象時刻に発車印をつけるための関数
		/// </summary>
		/// <param name="g"></param>
		/// <param name="pen"></param>
		/// <param name="nID"></param>
		/// <param name="bIsDown"></param>
		/// <param name="fStartStnLocation"></param>
		/// <param name="fEndStnLocation"></param>
		private void DrawStartSign(Graphics g, Pen pen, int nID, bool bIsDown,
			float fStartStnLocation, float fEndStnLocation, bool bIsPrinting)
		{
			float width = this.BoxDiagramPictureBox.Width;
			if(bIsPrinting == true)
			{
				width = PAPERWIDTH_PRINTING;
			}

			float offsety
				= BOXDIAGRAM_HEADERSIZE_TOP + BOXDIAGRAM_LINEDISTANCE * nID - 4;
			if(bIsPrinting == true)
			{
				offsety = BOXDIAGRAM_HEADERSIZE_TOP_PRINTING + BOXDIAGRAM_LINEDISTANCE * (nID - m_nPrintingStartTrainID) - 4;
			}

			if(bIsDown == true)
			{
				g.DrawArc(pen, width * fStartStnLocation - BOXDIAGRAM_STARTCIRCLE_DIAMETER, offsety,
					BOXDIAGRAM_STARTCIRCLE_DIAMETER, BOXDIAGRAM_STARTCIRCLE_DIAMETER, 0, 360);
			}
			else
			{
				g.DrawArc(pen, width * fEndStnLocation, offsety,
					BOXDIAGRAM_STARTCIRCLE_DIAMETER, BOXDIAGRAM_STARTCIRCLE_DIAMETER, 0, 360);
			}
		}

		/// <summary>
		/// 対象時刻に他運用からの発車印をつけるための関数
		/// </summary>
		/// <param name="g"></param>
		/// <param name="pen"></param>
		/// <param name="nID"></param>
		/// <param name="bIsDown"></param>
		/// <param name="fStartStnLocation"></param>
		/// <param name="fEndStnLocation"></param>
		private void DrawFromOtherSign(Graphics g, Pen pen, int nID, bool bIsDown,
			float fStartStnLocation, float fEndStnLocation, bool bIsPrinting)
		{
			float width = this.BoxDiagramPictureBox.Width;
			if(bIsPrinting == true)
			{
				width = PAPERWIDTH_PRINTING;
			}

			float offsety0
				= BOXDIAGRAM_HEADERSIZE_TOP + BOXDIAGRAM_LINEDISTANCE * nID - 4;
			if(bIsPrinting == true)
			{
				offsety0 = BOXDIAGRAM_HEADERSIZE_TOP_PRINTING + BOXDIAGRAM_LINEDISTANCE * (nID - m_nPrintingStartTrainID) - 4;
			}
			float offsety1
				= BOXDIAGRAM_HEADERSIZE_TOP + BOXDIAGRAM_LINEDISTANCE * nID + 4;
			if(bIsPrinting == true)
			{
				offsety1 = BOXDIAGRAM_HEADERSIZE_TOP_PRINTING + BOXDIAGRAM_LINEDISTANCE * (nID - m_nPrintingStartTrainID) + 4;
			}
			float offsety2
				= BOXDIAGRAM_HEADERSIZE_TOP + BOXDIAGRAM_LINEDISTANCE * nID;
			if(bIsPrinting == true)
			{
				offsety2 = BOXDIAGRAM_HEADERSIZE_TOP_PRINTING + BOXDIAGRAM_LINEDISTANCE * (nID - m_nPrintingStartTrainID);
			}

			if(bIsDown == true)
			{
				g.DrawLine(pen,
					width * fStartStnLocation - BOXDIAGRAM_STARTCIRCLE_DIAMETER / 2,
					offsety0,
					width * fStartStnLocation,
					offsety2);
				g.DrawLine(pen,
					width * fStartStnLocation - BOXDIAGRAM_STARTCIRCLE_DIAMETER / 2,
					offsety1,
					width * fStartStnLocation,
					offsety2);
			}
			else
			{
				g.DrawLine(pen,
					width * fEndStnLocation + BOXDIAGRAM_STARTCIRCLE_DIAMETER / 2,
					offsety0,
					width * fEndStnLocation,
					offsety2);
				g.DrawLine(pen,
					width * fEndStnLocation + BOXDIAGRAM_STARTCIRCLE_DIAMETER / 2,
					offsety1,
					width * fEndStnLocation,
					offsety2);
			}
		}

		/// <summary>
		/// 対象時刻に到着印をつけるための関数
		/// </summary>
		/// <param name="g"></param>
		/// <param name="pen"></param>
		/// <param name="nID"></param>
		/// <param name="bIsDown"></param>
		/// <param name="fStartStnLocation"></param>
		/// <param name="fEndStnLocation"></param>
		private void DrawEndSign(Graphics g, Pen pen, int nID, bool bIsDown,
			float fStartStnLocation, float fEndStnLocation, bool bIsPrinting)
		{
			float width = this.BoxDiagramPictureBox.Width;
			if(bIsPrinting == true)
			{
				width = PAPERWIDTH_PRINTING;
			}

			float offsety
				= BOXDIAGRAM_HEADERSIZE_TOP + BOXDIAGRAM_LINEDISTANCE * nID;
			if(bIsPrinting == true)
			{
				offsety = BOXDIAGRAM_HEADERSIZE_TOP_PRINTING + BOXDIAGRAM_LINEDISTANCE * (nID - m_nPrintingStartTrainID);
			}

			if(bIsDown == true)
			{
				float x = width * fEndStnLocation;
				float y = offsety;
				Point[] points =
					new Point[]
					{
						new Point((int)x, (int)(y)),
						new Point((int)(x+BOXDIAGRAM_ENDTRIANGLE_DISX), (int)(y-BOXDIAGRAM_ENDTRIANGLE_DISY)),
						new Point((int)(x+BOXDIAGRAM_ENDTRIANGLE_DISX), (int)(y+BOXDIAGRAM_ENDTRIANGLE_DISY))
					};
				g.DrawPolygon(pen, points);
			}
			else
			{
				float x = width * fStartStnLocation;
				float y = offsety;
				Point[] points =
					new Point[]
					{
						new Point((int)x, (int)(y)),
						new Point((int)(x-BOXDIAGRAM_ENDTRIANGLE_DISX), (int)(y-BOXDIAGRAM_ENDTRIANGLE_DISY)),
						new Point((int)(x-BOXDIAGRAM_ENDTRIANGLE_DISX), (int)(y+BOXDIAGRAM_ENDTRIANGLE_DISY))
					};
				g.DrawPolygon(pen, points);
			}
		}

		/// <summary>
		/// 対象時刻に他運用への到着印をつけるための関数
		/// </summary>
		/// <param name="g"></param>
		/// <param name="pen"></param>
		/// <param name="nID"></param>
		/// <param name="bIsDown"></param>
		/// <param name="fStartStnLocation"></param>
		/// <param name="fEndStnLocation"></param>
		private void DrawToOtherSign(Graphics g, Pen pen, int nID, bool bIsDown,
			float fStartStnLocation, float fEndStnLocation, bool bIsPrinting)
		{
			float width = this.BoxDiagramPictureBox.Width;
			if(bIsPrinting == true)
			{
				width = PAPERWIDTH_PRINTING;
			}

			float offsety0
				= BOXDIAGRAM_HEADERSIZE_TOP + BOXDIAGRAM_LINEDISTANCE * nID - 4;
			if(bIsPrinting == true)
			{
				offsety0 = BOXDIAGRAM_HEADERSIZE_TOP_PRINTING + BOXDIAGRAM_LINEDISTANCE * (nID - m_nPrintingStartTrainID) - 4;
			}
			float offsety1
				= BOXDIAGRAM_HEADERSIZE_TOP + BOXDIAGRAM_LINEDISTANCE * nID + 4;
			if(bIsPrinting == true)
			{
				offsety1 = BOXDIAGRAM_HEADERSIZE_TOP_PRINTING + BOXDIAGRAM_LINEDISTANCE * (nID - m_nPrintingStartTrainID) + 4;
			}
			float offsety2
				= BOXDIAGRAM_HEADERSIZE_TOP + BOXDIAGRAM_LINEDISTANCE * nID;
			if(bIsPrinting == true)
			{
				offsety2 = BOXDIAGRAM_HEADERSIZE_TOP_PRINTING + BOXDIAGRAM_LINEDISTANCE * (nID - m_nPrintingStartTrainID);
			}

			if(bIsDown == true)
			{
				g.DrawLine(pen,
					width * fEndStnLocation - BOXDIAGRAM_STARTCIRCLE_DIAMETER / 2,
					offsety0,
					width * fEndStnLocation,
					offsety2);
				g.DrawLine(pen,
					width * fEndStnLocation - BOXDIAGRAM_STARTCIRCLE_DIAMETER / 2,
					offsety1,
					width * fEndStnLocation,
					offsety2);
			}
			else
			{
				g.DrawLine(pen,
					width * fStartStnLocation + BOXDIAGRAM_STARTCIRCLE_DIAMETER / 2,
					offsety0,
					width * fStartStnLocation,
					offsety2);
				g.DrawLine(pen,
					width * fStartStnLocation + BOXDIAGRAM_STARTCIRCLE_DIAMETER / 2,
					offsety1,
					width * fStartStnLocation,
					offsety2);
			}
		}


		/// <summary>
		/// ボタンの有効、無効を操作する
		/// </summary>
		private void UpdateButtonActivation()
		{
			ModifyButton.Enabled
				= (CarMgmtListBox.SelectedIndices.Count == 1) && (CarMgmtListBox.SelectedIndices[0] != -1);
			DeleteButton.Enabled
				= (CarMgmtListBox.SelectedIndices.Count >= 1);
			PrintPreviewButton.Enabled
				= (CarMgmtListBox.SelectedIndices.Count == 1) && (CarMgmtListBox.SelectedIndices[0] != -1);
			PrintButton.Enabled
				= (CarMgmtListBox.SelectedIndices.Count == 1) && (CarMgmtListBox.SelectedIndices[0] != -1);
		}
		
		/// <summary>
		/// 印刷プレビュー
		/// </summary>
		private void DoPrintPreview()
		{
			m_nPrintingPageID = 0;		// 印刷ページ初期化
			// コンポーネントがページを印刷する必要があるときのイベントハンドラ
			// 印刷対象となるページのグラフィック ページを定義する PrintPageEventArgs も
			// PrintDocument に渡す。
			m_nPrintingStartTrainID = 0;
			PrintDocument pd = new PrintDocument();
			pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);

			// PrintDocument を PrintPreviewDialog.Document プロパティに設定する。
			PrintPreviewDialog ppdlg = new PrintPreviewDialog();
			ppdlg.Document = pd;
			ppdlg.ShowDialog();
		}

		/// <summary>
		/// 印刷
		/// </summary>
		private void DoPrint()
		{
			m_nPrintingPageID = 0;		// 印刷ページ初期化
			// コンポーネントがページを印刷する必要があるときのイベントハンドラ
			// 印刷対象となるページのグラフィック ページを定義する PrintPageEventArgs も
			// PrintDocument に渡す。
			m_nPrintingStartTrainID = 0;
			PrintDocument pd = new PrintDocument();
			pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
			pd.Print();
		}


		/// <summary>
		/// Decides whether this is the last page before drawing, then advances the counters only
		/// after drawing, because the drawing reads m_nPrintingStartTrainID. Example with 100
		/// trains: start 0 (100 &gt; 48, more pages), start 48 (100 &gt; 96, more pages), start 96
		/// (100 ≤ 144, last page). That gives three pages labelled 1 to 3.
		/// </summary>
		private void pd_PrintPage(object sender, PrintPageEventArgs e)
		{
			if(m_NewCarMgmtInfo == null)
			{
				return;
			}

			if(CarMgmtListBox.SelectedIndices.Count != 1)
			{
				return;
			}

			int nSelectedIndex = CarMgmtListBox.SelectedIndices[0];
			bool isFinish = false;

			// 終了かどうかを判断
			if(m_NewCarMgmtInfo.GetTrainIDs(nSelectedIndex).Count <= m_nPrintingStartTrainID + TRAINCOUNT_PER_PRINTINGPAGE)
			{
				isFinish = true;
			}

			this.UpdateBoxDiagramPictureBox(e.Graphics, true);

			e.HasMorePages = !isFinish;
			if(isFinish == false)
			{
				m_nPrintingPageID++;
				m_nPrintingStartTrainID += (int)(TRAINCOUNT_PER_PRINTINGPAGE);
			}
		}

		/// <summary>
		/// Captions must be set first: m_Culture is assigned in the constructor, and the list is
		/// filled here rather than in the constructor.
		/// </summary>
		private void FormCarMngmtEdit_Load(object sender, System.EventArgs e)
		{
			IntializeMessageInCurrentLanguage();
			UpdateCarMgmtListBox();
		}

		/// <summary>
		/// Refresh raises Paint, which redraws the diagram for the new selection. The button states
		/// then follow the new selection count.
		/// </summary>
		private void CarMgmtListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.BoxDiagramPictureBox.Refresh();
			this.UpdateButtonActivation();
		}

		private void BoxDiagramPictureBox_Paint(object sender, PaintEventArgs e)
		{
			this.UpdateBoxDiagramPictureBox(e.Graphics, false);
		}

		/// <summary>
		/// The screen x coordinates are scaled by the picture box width, so any size change needs a
		/// full repaint.
		/// </summary>
		private void BoxDiagramPictureBox_Resize(object sender, System.EventArgs e)
		{
			this.BoxDiagramPictureBox.Refresh();
		}

		private void PrintPreviewButton_Click(object sender, System.EventArgs e)
		{
			this.DoPrintPreview();
		}

		private void PrintButton_Click(object sender, System.EventArgs e)
		{
			this.DoPrint();
		}

		/// <summary>
		/// 選択されている車両運用を変更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ModifyButton_Click(object sender, EventArgs e)
		{
			if(m_NewCarMgmtInfo == null)
			{
				return;
			}

			if(CarMgmtListBox.SelectedIndices.Count != 1)
			{
				return;
			}

			int nSelectedIndex = CarMgmtListBox.SelectedIndices[0];

			FormCarMngmtNumSelect dlg
				= new FormCarMngmtNumSelect(m_NewCarMgmtInfo.GetCarManagementNumber(nSelectedIndex),
				m_NewCarMgmtInfo);
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				// 選択されている車両運用の番号を変更する
				this.m_NewCarMgmtInfo.ModifyManagementNumber(nSelectedIndex, dlg.GetCarMngmtNum());

				this.UpdateCarMgmtListBox();
			}
		}

		/// <summary>
		/// 選択されている車両運用を削除
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DeleteButton_Click(object sender, EventArgs e)
		{
			if(m_NewCarMgmtInfo == null)
			{
				return;
			}

			if(CarMgmtListBox.SelectedIndices.Count == 0)
			{
				return;
			}

			// 車両運用情報を削除
			for(int i = CarMgmtListBox.SelectedIndices.Count - 1; i >= 0; i--)
			{
				int nSelectedIndex = CarMgmtListBox.SelectedIndices[i];
				string carmngmtnum = this.m_NewCarMgmtInfo.GetCarManagementNumber(nSelectedIndex);

				this.m_NewCarMgmtInfo.DeleteCarManagementInfo(carmngmtnum);
			}

			// After the rebuild nothing is selected, so the buttons are refreshed and the diagram
			// is redrawn.
			this.UpdateCarMgmtListBox();
			this.UpdateButtonActivation();
			this.BoxDiagramPictureBox.Refresh();
		}
	}
}
