/*
 * Shows a dialog that lists the car-rotation numbers supplied by CarManagementInfo and, for the
 * selected one, paints a box diagram with one row per train. The constructor builds a lookup of
 * train items by ID. The form's Load event fills the list box. A change of selection stores the
 * index and forces a repaint, and the Paint handler rebuilds the whole picture from that index.
 * Painting gathers the stations where the rotation's trains start and end, sorts them by distance,
 * and maps each to a horizontal fraction of the picture width. The per-train helpers then draw
 * lines, labels, times and start, end, turn-back and hand-over marks, each row 20 pixels below the
 * previous one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace DiagramInfo
{
	/// <summary>
	/// Every drawing helper depends on the state set by the constructor and on
	/// nCurSelectedCarMgmtIndex, so painting before the constructor finishes is not supported.
	/// </summary>
	public class FormTrainHandling : System.Windows.Forms.Form
	{
		#region フィールド
		#region ListBox 関連
		private ListBox        CarMgmtListBox;
		#endregion

		#region Label 関連
		private Label          label1;
		private Label          label2;
		#endregion

		#region PictureBox 関連
		private PictureBox     BoxDiagramPictureBox;
		#endregion

		#region Button 関連
		private Button	       CloseButton;
		#endregion

		#region Panel 関連
		private System.Windows.Forms.Panel panel1;
		#endregion

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region 変数
		private CarManagementInfo carmgmtinfo;
		private TrainSplitMergeInfo trnSplitMergeInfo;
		private TrainInfo trnInfo;
		private List<LineInfo> lineInfoList;
		private Dictionary<string, StationItem> stnsDic;
		/// <summary>
		/// Lookup from train ID to TrainItem, including the extra "付"-suffixed keys built in the
		/// constructor. Paint code skips any rotation entry whose ID is not a key here.
		/// </summary>
		private Dictionary<string, TrainItem> trainsdic;
		/// <summary>
		/// Index into the car-rotation list that is passed to CarManagementInfo.GetTrainIDs. It is
		/// -1 until the user selects a row.
		/// </summary>
		private int nCurSelectedCarMgmtIndex;
		private ExternalFuncLib externalFuncLib;
		#endregion

		#region コンストラクタ・デストラクタ
		/// <summary>
		/// FormTrainHandling クラスのコンストラクタのオーバーロードです
		/// </summary>
		/// <param name="carmgmtinfo">CarManagementInfo クラスのオブジェクト</param>
		/// <param name="trnSplitMergeInfo">TrainSplitMergeInfo クラスのオブジェクト</param>
		/// <param name="trnInfo">TrainInfo クラスのオブジェクト</param>
		/// <param name="lineInfoList">LineInfo クラスのオブジェクトのリスト</param>
		/// <param name="stnsDic">駅の情報を格納したディクショナリ</param>
		/// <param name="externalFuncLib">ExternalFuncLib クラスのオブジェクト</param>
		public FormTrainHandling(CarManagementInfo carmgmtinfo, TrainSplitMergeInfo trnSplitMergeInfo, TrainInfo trnInfo, List<LineInfo> lineInfoList, Dictionary<string, StationItem> stnsDic,ExternalFuncLib  externalFuncLib)
		{
			try
			{
				InitializeComponent();

				this.carmgmtinfo = carmgmtinfo;
				this.trnSplitMergeInfo = trnSplitMergeInfo;
				this.trnInfo = trnInfo;

				this.lineInfoList = lineInfoList;
				this.stnsDic = stnsDic;
				this.trainsdic = new Dictionary<string,TrainItem>();

				// Down trains are added before up trains. Dictionary.Add throws on a repeated key,
				// so an ID that appears twice in either list, or in both lists, aborts
				// construction through the catch block below.
				List<TrainItem> trains_down = this.trnInfo.GetTrains( true );
				for ( int i = 0; i < trains_down.Count; i++ )
				{
					this.trainsdic.Add( trains_down[i].ID, trains_down[i]);
					// A train with N split/merge entries also gets keys ID+"付1" … ID+"付N", all
					// mapping to the same TrainItem. For example, ID "101M" with 2 entries adds
					// "101M", "101M付1" and "101M付2". This lets rotation entries that carry these
					// suffixed IDs resolve to their base train.
					if ( this.trnSplitMergeInfo.GetItemCount(trains_down[i].ID) > 0 )
					{
						// GetItemCount is evaluated again on every iteration, so the loop bound
						// stays tied to the current count for this ID.
						for ( int j = 0; j < this.trnSplitMergeInfo.GetItemCount(trains_down[i].ID); j++ )
						{
							this.trainsdic.Add( trains_down[i].ID + "付" + (j+1).ToString(), trains_down[i] );
						}
					}
				}

				List<TrainItem> trains_up = this.trnInfo.GetTrains( false ); 
				for ( int i = 0; i < trains_up.Count; i++ )
				{
					this.trainsdic.Add( trains_up[i].ID, trains_up[i] );
					if ( this.trnSplitMergeInfo.GetItemCount(trains_up[i].ID) > 0 )
					{
						for ( int j = 0; j < this.trnSplitMergeInfo.GetItemCount(trains_up[i].ID); j++ )
						{
							this.trainsdic.Add( trains_up[i].ID + "付" + (j+1).ToString(), trains_up[i] );
						}
					}
				}

				// 現在の車輌運用インデックス番号は -1 で初期化。（車輌運用が未選択）
				this.nCurSelectedCarMgmtIndex = -1;
				this.externalFuncLib=externalFuncLib;
			}
			catch
			{
				// Releases the partly built form before rethrowing, so a failed construction does
				// not leave designer components alive. The original exception still reaches the
				// caller.
				this.Dispose();
				throw;
			}
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing is true. The finalizer path
			// (false) goes straight to the base class.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region #region コード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTrainHandling));
			this.CarMgmtListBox = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.BoxDiagramPictureBox = new System.Windows.Forms.PictureBox();
			this.CloseButton = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.BoxDiagramPictureBox)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// CarMgmtListBox
			// 
			this.CarMgmtListBox.FormattingEnabled = true;
			this.CarMgmtListBox.ItemHeight = 12;
			this.CarMgmtListBox.Location = new System.Drawing.Point(13, 49);
			this.CarMgmtListBox.Name = "CarMgmtListBox";
			this.CarMgmtListBox.Size = new System.Drawing.Size(120, 484);
			this.CarMgmtListBox.TabIndex = 0;
			this.CarMgmtListBox.SelectedIndexChanged += new System.EventHandler(this.CarMgmtListBox_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "車両運用";
			// 
			// BoxDiagramPictureBox
			// 
			this.BoxDiagramPictureBox.Location = new System.Drawing.Point(3, 3);
			this.BoxDiagramPictureBox.Name = "BoxDiagramPictureBox";
			this.BoxDiagramPictureBox.Size = new System.Drawing.Size(597, 101);
			this.BoxDiagramPictureBox.TabIndex = 2;
			this.BoxDiagramPictureBox.TabStop = false;
			this.BoxDiagramPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.BoxDiagramPictureBox_Paint);
			// 
			// CloseButton
			// 
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseButton.Location = new System.Drawing.Point(774, 49);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(75, 23);
			this.CloseButton.TabIndex = 3;
			this.CloseButton.Text = "閉じる";
			this.CloseButton.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(160, 13);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(45, 12);
			this.label2.TabIndex = 4;
			this.label2.Text = "箱ダイヤ";
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.BoxDiagramPictureBox);
			this.panel1.Location = new System.Drawing.Point(153, 49);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(603, 484);
			this.panel1.TabIndex = 5;
			// 
			// FormTrainHandling
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(861, 553);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.CarMgmtListBox);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormTrainHandling";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "車両運用";
			this.Load += new System.EventHandler(this.FormTrainHandling_Load);
			((System.ComponentModel.ISupportInitialize)(this.BoxDiagramPictureBox)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region 車両運用 ListBox の関数
		/// <summary>
		/// 車両運用識別番号の ListBox を更新します
		/// </summary>
		private void UpdateCarMgmtListBox()
		{
			string item = null;
			List<string> carmgmtnums = null;
			// Clearing first keeps the list from accumulating duplicates if this is called more
			// than once. List-box indexes then match the order returned by
			// GetCarManagementNumbers, which is what nCurSelectedCarMgmtIndex relies on.
			this.CarMgmtListBox.Items.Clear();
			carmgmtnums = this.carmgmtinfo.GetCarManagementNumbers();
			foreach ( string tmp in carmgmtnums )
			{
				item = tmp;
				this.CarMgmtListBox.Items.Add( item );
			}
		}
		#endregion

		#region 箱ダイヤ PictureBox の関数
		/// <summary>
		/// 箱ダイヤを更新します
		/// </summary>
		/// <param name="g">描画先の Graphics オブジェクト</param>
		private void UpdateBoxDiagramPictureBox( Graphics g )
		{
			// Runs on every Paint. When GetTrainIDs returns null (for example, with no selection),
			// nothing is drawn and the picture keeps its current height.
			List<string> trainids = this.carmgmtinfo.GetTrainIDs( this.nCurSelectedCarMgmtIndex );
			if ( trainids != null )
			{
				// Grows the picture box to fit all rows inside the scrolling panel. For example, 3
				// trains give 80 + 60 = 140 pixels. Row i's line sits at y = 30 + 20·i, so the
				// last row of 3 is at y = 70.
				this.BoxDiagramPictureBox.Height = 80 + (20 * trainids.Count);

				// フォントとブラシを作成します
				Font bsfont = new Font("Arial", 7 );
				SolidBrush bsbrush1 = new SolidBrush( Color.Black );
				SolidBrush bsbrush2 = new SolidBrush( Color.White );
				Pen bspen = new Pen( Color.Black );

				// 現在選択されている車両運用の全ての発着駅を取得します
				List<string> all_stns = GetAllStartEndStationNames( trainids );
				// Exchange sort in ascending order of GetThisStationDistance. After this, the
				// leftmost station label is the one with the smallest distance. The sort is O(n²)
				// in distance lookups, which is acceptable for the handful of terminal stations in
				// one rotation.
				for ( int i = 0; i < all_stns.Count - 1; i++ )
				{
					for ( int j = i + 1; j < all_stns.Count; j++ )
					{
						if (externalFuncLib .GetThisStationDistance(all_stns[i], this.lineInfoList,this.stnsDic) 
							> externalFuncLib.GetThisStationDistance(all_stns[j], this.lineInfoList,this.stnsDic) )
						{
							string tmp = all_stns[i];
							all_stns[i] = all_stns[j];
							all_stns[j] = tmp;
						}
					}
				}

				// The positions are parallel to all_stns. Index k of stn_locs is the fraction of
				// picture width for all_stns[k].
				List<float> stn_locs = GetStationLocations( all_stns );

				// 発着駅の駅名を描画します
				for ( int i = 0; i < all_stns.Count; i++ )
				{
					DrawStationNameString( g, bsfont, bsbrush1, stn_locs[i], all_stns[i] );
				}

				for ( int i = 0; i < trainids.Count; i++ )
				{
                    string trnid = trainids[i];
                    // Rotation entries missing from trainsdic draw nothing. Their row index i is
                    // still consumed, so a blank row is left in place.
                    if (this.trainsdic.ContainsKey( trnid ))
					{
                        TrainItem train = this.trainsdic[trnid];
                        // Start and end names come from CarManagementInfo rather than directly
                        // from the train, with the split/merge info passed along. They must match
                        // the names gathered by GetAllStartEndStationNames, or GetStationLocation
                        // returns -1 and the line lands off the left edge.
                        string start_name = this.carmgmtinfo.GetStartStnName(train, this.trnSplitMergeInfo.GetCarsIDFromTrainID(trnid), this.trnSplitMergeInfo);
						float start_loc = GetStationLocation( start_name, all_stns, stn_locs );
                        string end_name = this.carmgmtinfo.GetEndStnName(train, this.trnSplitMergeInfo.GetCarsIDFromTrainID(trnid), this.trnSplitMergeInfo);
						float end_loc = GetStationLocation( end_name, all_stns, stn_locs );
						DrawTrainLine( g, bspen, i, start_loc, end_loc );
                        DrawTrainID( g, bsfont, bsbrush2, i, train.IsDown, start_loc, end_loc, trnid );
                        DrawTimeStrings( g, bsfont, bsbrush2, i,train.IsDown, start_name, start_loc, end_name, end_loc, trnid );
						// A turn-back connector joins each row to the one above it, so row 0 has
						// none.
						if ( i > 0 )
						{
							DrawTurningLine( g, bspen, i, train.IsDown, start_loc, end_loc );
						}
						// The first row is marked either as originating here or as coming from
						// another train. The last row is marked either as terminating or as
						// continuing into another train. With a single train, row 0 gets both
						// kinds of mark.
						if ( i == 0 )
						{
                            if ( !train.ToOther_Begin )
							{
                                DrawStartSign( g, bspen, i, train.IsDown, start_loc, end_loc );
							}
							else
							{
                                DrawFromOtherSign( g, bspen, i, train.IsDown, start_loc, end_loc );
							}
						}
						if ( i == trainids.Count - 1 )
						{
                            if (!train.ToOther_End)
							{
                                DrawEndSign( g, bspen, i, train.IsDown, start_loc, end_loc );
							}
							else
							{
                                DrawToOtherSign( g, bspen, i, train.IsDown, start_loc, end_loc );
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 指定された列車の全ての発着駅を取得します
		/// </summary>
		/// <param name="trnids">列車番号のリスト</param>
		/// <returns>発着駅名のリスト</returns>
		private List<string> GetAllStartEndStationNames( List<string> trnids )
		{
			// Returns null for null input. Otherwise returns distinct start and end station names
			// in first-seen order. For example, trains A→B and B→C give [A, B, C].
			if ( trnids == null )
			{
				return null;
			}
			List<string> stns = new List<string>();
			foreach ( string trn in trnids )
			{
				if ( this.trainsdic.ContainsKey( trn ) )
				{
					TrainItem train = this.trainsdic[trn] as TrainItem;
					string st_name = this.carmgmtinfo.GetStartStnName( train, this.trnSplitMergeInfo.GetCarsIDFromTrainID(trn), this.trnSplitMergeInfo );
					if ( !stns.Contains( st_name ) )
					{
						stns.Add( st_name );
					}
					string end_name = this.carmgmtinfo.GetEndStnName( train, this.trnSplitMergeInfo.GetCarsIDFromTrainID(trn), this.trnSplitMergeInfo );
					if ( !stns.Contains( end_name ) )
					{
						stns.Add( end_name );
					}
				}
			}
			return stns;
		}

		/// <summary>
		/// 指定された駅名の水平位置を相対（0～1）で取得します
		/// </summary>
		/// <param name="stnNamesList">駅名のリスト</param>
		/// <returns>相対（0～1）による水平位置</returns>
		private List<float> GetStationLocations( List<string> stnNamesList )
		{
			List<float> stn_locs = new List<float>();
			// Fixed layouts place terminal stations at 0.1 and 0.9 of the width. With three
			// stations, the middle one is shifted toward the closer neighbour. For distances 0, 10
			// and 30, the first gap (10) is smaller than the second (20), so the positions are
			// 0.1, 0.4 and 0.9.
			if ( stnNamesList.Count == 2 )
			{
				stn_locs.Add( 0.1f );
				stn_locs.Add( 0.9f );
			}
			else if ( stnNamesList.Count == 3 )
			{
				float dist1 = externalFuncLib.GetThisStationDistance( stnNamesList[0], this.lineInfoList, this.stnsDic );
				float dist2 = externalFuncLib.GetThisStationDistance( stnNamesList[1], this.lineInfoList, this.stnsDic );
				float dist3 = externalFuncLib.GetThisStationDistance( stnNamesList[2], this.lineInfoList, this.stnsDic );
				if ( dist2 - dist1 < dist3 - dist2 )
				{
					stn_locs.Add( 0.1f );
					stn_locs.Add( 0.4f );
					stn_locs.Add( 0.9f );
				}
				else if ( dist2 - dist1 == dist3 - dist2 )
				{
					stn_locs.Add( 0.1f );
					stn_locs.Add( 0.5f );
					stn_locs.Add( 0.9f );
				}
				else
				{
					stn_locs.Add( 0.1f );
					stn_locs.Add( 0.7f );
					stn_locs.Add( 0.9f );
				}
			}
			else
			{
				// For other counts, name i > 0 sits at 0.1 + 0.8·i/Count, and an extra 0.9 is
				// appended, giving Count+1 entries. For 4 names, the positions are 0.1, 0.3, 0.5
				// and 0.7, plus a trailing 0.9 that GetStationLocation never reaches by index. For
				// 0 names, the list is just [0.9].
				for ( int i = 0; i < stnNamesList.Count; i++ )
				{
					if ( i == 0 )
					{
						stn_locs.Add( 0.1f );
					}
					else
					{
						stn_locs.Add( (float)(0.1f + 0.8f / stnNamesList.Count * i) );
					}
				}
				stn_locs.Add( 0.9f );
			}
			return stn_locs;
		}

		/// <summary>
		/// 指定された駅名の水平位置を取得します
		/// </summary>
		/// <param name="strName">駅名</param>
		/// <param name="allStartEndStationNames">全ての発着駅リスト</param>
		/// <param name="stationLocations">駅の水平位置リスト</param>
		/// <returns>水平位置</returns>
		private float GetStationLocation( string strName, List<string> allStartEndStationNames, List<float> stationLocations )
		{
			// -1 signals a name that is not in the list. Callers multiply it by the width without
			// checking, which places the drawing at a negative x.
			float fLocation = -1.0f;
			for ( int i = 0; i < allStartEndStationNames.Count; i++ )
			{
				if ( strName == allStartEndStationNames[i] )
				{
					fLocation = stationLocations[i];
					break;
				}
				else
				{
					continue;
				}
			}
			return fLocation;
		}

		/// <summary>
		/// 箱ダイヤの駅名を描画します
		/// </summary>
		/// <param name="g">描画先の Graphics オブジェクト</param>
		/// <param name="font">駅名文字列描画に使用する Font オブジェクト</param>
		/// <param name="brush">駅名文字列描画に使用する Brush オブジェクト</param>
		/// <param name="fStnLocation">駅の水平位置</param>
		/// <param name="strName">駅名</param>
		private void DrawStationNameString( Graphics g, Font font, Brush brush, float fStnLocation, string strName )
		{
			StringFormat strfmt = new StringFormat();
			strfmt.Alignment = StringAlignment.Center;
			strfmt.LineAlignment = StringAlignment.Far;

			// A 60-pixel box is centred on the station's x and placed 2 pixels from the top. With
			// Width 597 and position 0.1, the left edge is (int)(59.7 − 30) = 29.
			RectangleF rect = new Rectangle( (int)(this.BoxDiagramPictureBox.Width * fStnLocation - 30), 2, 60, font.Height );
			g.DrawString( strName, font, brush, rect, strfmt );
		}

		/// <summary>
		/// 箱ダイヤの列車の線を描画します
		/// </summary>
		/// <param name="g">描画先の Graphics オブジェクト</param>
		/// <param name="pen">列車線描画に使用する Pen オブジェクト</param>
		/// <param name="nID">線を描画する列インデックス</param>
		/// <param name="fStartStnLocation">開始駅の水平位置</param>
		/// <param name="fEndStnLocation">終着駅の水平位置</param>
		private void DrawTrainLine( Graphics g, Pen pen, int nID, float fStartStnLocation, float fEndStnLocation )
		{
			// A horizontal segment on the row's baseline, y = 30 + 20·nID. Both ends are scaled by
			// the current picture width, so a resize moves everything in proportion.
			g.DrawLine( pen,
						(float)(this.BoxDiagramPictureBox.Width * fStartStnLocation), (20 + 10 + (20 * nID)),
						(float)(this.BoxDiagramPictureBox.Width * fEndStnLocation), (20 + 10 + (20 * nID)) );
		}

		/// <summary>
		/// 箱ダイヤの列車番号を描画します
		/// </summary>
		/// <param name="g">描画先の Graphics オブジェクト</param>
		/// <param name="font">駅名文字列描画に使用する Font オブジェクト</param>
		/// <param name="brush">駅名文字列描画に使用する Brush オブジェクト</param>
		/// <param name="nID">描画する列インデックス</param>
		/// <param name="isDown">下り列車の場合は true</param>
		/// <param name="fStartStnLocation">開始駅の水平位置</param>
		/// <param name="fEndStnLocation">終着駅の水平位置</param>
		/// <param name="strTrnID">列車番号</param>
		private void DrawTrainID( Graphics g, Font font, Brush brush, int nID, bool isDown, float fStartStnLocation, float fEndStnLocation, string strTrnID )
		{
			float fPosX = 0.0f;
			if ( isDown == true )
			{
				// The ID label sits one third of the way from start to end for down trains and two
				// thirds for up trains. For a run from 0.1 to 0.9, that is about 0.367 (down) or
				// 0.633 (up).
				fPosX = (float)(fStartStnLocation + (fEndStnLocation - fStartStnLocation) / 3);
			}
			else
			{
				fPosX = (float)(fStartStnLocation + (fEndStnLocation - fStartStnLocation) / 3 * 2);
			}

			StringFormat strfmt = new StringFormat();
			strfmt.Alignment = StringAlignment.Center;
			strfmt.LineAlignment = StringAlignment.Far;

			// A 55-pixel box centred on fPosX and ending exactly at the baseline. With
			// LineAlignment Far, the text sits on top of the train line.
			RectangleF rect = new Rectangle( (int)(this.BoxDiagramPictureBox.Width * fPosX - 27.5), (20 + 10 + (20 * nID) - font.Height), 55, font.Height );
			g.DrawString( strTrnID, font, brush, rect, strfmt );
		}

		/// <summary>
		/// 箱ダイヤの時刻を描画します
		/// </summary>
		/// <param name="g">描画先の Graphics オブジェクト</param>
		/// <param name="font">駅名文字列描画に使用する Font オブジェクト</param>
		/// <param name="brush">駅名文字列描画に使用する Brush オブジェクト</param>
		/// <param name="nID">描画する列インデックス</param>
		/// <param name="isDown">下り列車の場合は true</param>
		/// <param name="strStartStnName">開始駅名</param>
		/// <param name="fStartStnLocation">開始駅の水平位置</param>
		/// <param name="strEndStnName">終着駅名</param>
		/// <param name="fEndStnLocation">終着駅の水平位置</param>
		/// <param name="trnid">列車番号</param>
		private void DrawTimeStrings( Graphics g, Font font, Brush brush, int nID, bool isDown, string strStartStnName, float fStartStnLocation, string strEndStnName, float fEndStnLocation, string trnid )
		{
			StringFormat strfmt = null;
            TrainItem trn = null;
			if ( this.trainsdic.ContainsKey( trnid ) )
			{
				strfmt = new StringFormat();
				strfmt.Alignment = StringAlignment.Far;
				strfmt.LineAlignment = StringAlignment.Near;

			    trn = this.trainsdic[trnid] as TrainItem;
			    // The flag passed to GetTime is isDown for the start station and its inverse for
			    // the end station, so each end of the line asks TrainItem for the opposite kind of
			    // time.
			    DateTime dt1 = trn.GetTime( (isDown == true ? true : false), strStartStnName );
			    DateTime dt2 = trn.GetTime( (isDown == false ? true : false), strEndStnName );

			    // The start time box is 25 pixels wide and ends 8 pixels left of the start x. The
			    // end time box starts 8 pixels right of the end x. Both tops sit 4 pixels above
			    // the baseline. The start side matches the 8-pixel start circle drawn by
			    // DrawStartSign.
			    RectangleF rect1 = new Rectangle( (int)(this.BoxDiagramPictureBox.Width * fStartStnLocation - 8 - 25),
									            (20 + 10 + (20 * nID - 4)),
									            25,
									            font.Height );
			    // The "Hmm" format gives hour without padding plus two-digit minutes. For example,
			    // 9:05 prints as "905" and 14:30 as "1430".
			    g.DrawString( dt1.ToString("Hmm"), font, brush, rect1, strfmt );
			    RectangleF rect2 = new Rectangle( (int)(this.BoxDiagramPictureBox.Width * fEndStnLocation + 8),
									            (20 + 10 + (20 * nID - 4)),
									            25,
									            font.Height );
			    g.DrawString( dt2.ToString("Hmm"), font, brush, rect2, strfmt );
		    }
        }

		/// <summary>
		/// 箱ダイヤの折り返しの線を描画します
		/// </summary>
		/// <param name="g">描画先の Graphics オブジェクト</param>
		/// <param name="pen">列車線描画に使用する Pen オブジェクト</param>
		/// <param name="nID">線を描画する列インデックス</param>
		/// <param name="isDown">下り列車の場合は true</param>
		/// <param name="fStartStnLocation">開始駅の水平位置</param>
		/// <param name="fEndStnLocation">終着駅の水平位置</param>
		private void DrawTurningLine( Graphics g, Pen pen, int nID, bool isDown, float fStartStnLocation, float fEndStnLocation )
		{
			// A vertical connector from the previous row's baseline to this row's baseline. It is
			// drawn at the start station for down trains and at the end station for up trains,
			// which is where that row meets the row above.
			if ( isDown == true )
			{
				g.DrawLine( pen,
							(float)(this.BoxDiagramPictureBox.Width * fStartStnLocation), (20 + 10 + (20 * (nID - 1))),
							(float)(this.BoxDiagramPictureBox.Width * fStartStnLocation), (20 + 10 + (20 * nID)) );
			}
			else
			{
				g.DrawLine( pen,
							(float)(this.BoxDiagramPictureBox.Width * fEndStnLocation), (20 + 10 + (20 * (nID - 1))),
							(float)(this.BoxDiagramPictureBox.Width * fEndStnLocation), (20 + 10 + (20 * nID)) );
			}

		}

		/// <summary>
		/// 箱ダイヤの始発記号を描画します
		/// </summary>
		/// <param name="g">描画先の Graphics オブジェクト</param>
		/// <param name="pen">列車線描画に使用する Pen オブジェクト</param>
		/// <param name="nID">線を描画する列インデックス</param>
		/// <param name="isDown">下り列車の場合は true</param>
		/// <param name="fStartStnLocation">開始駅の水平位置</param>
		/// <param name="fEndStnLocation">終着駅の水平位置</param>
		private void DrawStartSign( Graphics g, Pen pen, int nID, bool isDown, float fStartStnLocation, float fEndStnLocation )
		{
			if ( isDown == true )
			{
				// An 8×8 circle whose top is 4 pixels above the baseline, so it is centred on the
				// line. For down trains it lies just left of the start x. For up trains it lies
				// just right of the end x.
				g.DrawArc( pen,
							(float)(this.BoxDiagramPictureBox.Width * fStartStnLocation - 8), (20 + 10 + (20 * nID - 4)),
							8, 8,
							0, 360 );
			}
			else
			{
				g.DrawArc( pen,
							(float)(this.BoxDiagramPictureBox.Width * fEndStnLocation), (20 + 10 + (20 * nID - 4)),
							8, 8,
							0, 360 );
			}
		}

		/// <summary>
		/// 箱ダイヤの他列車から本列車記号を描画します
		/// </summary>
		/// <param name="g">描画先の Graphics オブジェクト</param>
		/// <param name="pen">列車線描画に使用する Pen オブジェクト</param>
		/// <param name="nID">線を描画する列インデックス</param>
		/// <param name="isDown">下り列車の場合は true</param>
		/// <param name="fStartStnLocation">開始駅の水平位置</param>
		/// <param name="fEndStnLocation">終着駅の水平位置</param>
		private void DrawFromOtherSign( Graphics g, Pen pen, int nID, bool isDown, float fStartStnLocation, float fEndStnLocation )
		{
			if ( isDown == true )
			{
				// Two 4-pixel strokes meet at the line's start point from the upper and lower
				// left, forming an arrowhead pointing into the line. The up-train branch mirrors
				// this at the end x with strokes from the right.
				g.DrawLine( pen,
							(float)(this.BoxDiagramPictureBox.Width * fStartStnLocation - 4), (20 + 10 + (20 * nID - 4)),
							(float)(this.BoxDiagramPictureBox.Width * fStartStnLocation), (20 + 10 + (20 * nID)) );
				g.DrawLine( pen,
							(float)(this.BoxDiagramPictureBox.Width * fStartStnLocation - 4), (20 + 10 + (20 * nID + 4)),
							(float)(this.BoxDiagramPictureBox.Width * fStartStnLocation), (20 + 10 + (20 * nID)) );
			}
			else
			{
				g.DrawLine( pen,
							(float)(this.BoxDiagramPictureBox.Width * fEndStnLocation + 4), (20 + 10 + (20 * nID - 4)),
							(float)(this.BoxDiagramPictureBox.Width * fEndStnLocation), (20 + 10 + (20 * nID)) );
				g.DrawLine( pen,
							(float)(this.BoxDiagramPictureBox.Width * fEndStnLocation + 4), (20 + 10 + (20 * nID + 4)),
							(float)(this.BoxDiagramPictureBox.Width * fEndStnLocation), (20 + 10 + (20 * nID)) );
			}
		}

		/// <summary>
		/// 箱ダイヤの終着記号を描画します
		/// </summary>
		/// <param name="g">描画先の Graphics オブジェクト</param>
		/// <param name="pen">列車線描画に使用する Pen オブジェクト</param>
		/// <param name="nID">線を描画する列インデックス</param>
		/// <param name="isDown">下り列車の場合は true</param>
		/// <param name="fStartStnLocation">開始駅の水平位置</param>
		/// <param name="fEndStnLocation">終着駅の水平位置</param>
		private void DrawEndSign( Graphics g, Pen pen, int nID, bool isDown, float fStartStnLocation, float fEndStnLocation )
		{
			Point[] points = null;
			if ( isDown == true )
			{
				// A triangle with its tip on the end station's x and a 6-pixel base 7 pixels to
				// the right. The up-train branch puts the tip at the start x with the base 7
				// pixels to the left. Coordinates are truncated to int because DrawPolygon here
				// takes Point values.
				float loc_x = (float)(this.BoxDiagramPictureBox.Width * fEndStnLocation);
				float loc_y = (float)(20 + 10 + (20 * nID));
				points = new Point[3];
				points[0] = new Point( (int)loc_x, (int)loc_y );
				points[1] = new Point( (int)(loc_x + 7), (int)(loc_y - 3) );
				points[2] = new Point( (int)(loc_x + 7), (int)(loc_y + 3) );
				g.DrawPolygon( pen, points );
			}
			else
			{
				float loc_x = (float)(this.BoxDiagramPictureBox.Width * fStartStnLocation);
				float loc_y = (float)(20 + 10 + (20 * nID));
				points = new Point[3];
				points[0] = new Point( (int)loc_x, (int)loc_y );
				points[1] = new Point( (int)(loc_x - 7), (int)(loc_y - 3) );
				points[2] = new Point( (int)(loc_x - 7), (int)(loc_y + 3) );
				g.DrawPolygon( pen, points );
			}

		}

		/// <summary>
		/// 箱ダイヤの他列車へ記号を描画します
		/// </summary>
		/// <param name="g">描画先の Graphics オブジェクト</param>
		/// <param name="pen">列車線描画に使用する Pen オブジェクト</param>
		/// <param name="nID">線を描画する列インデックス</param>
		/// <param name="isDown">下り列車の場合は true</param>
		/// <param name="fStartStnLocation">開始駅の水平位置</param>
		/// <param name="fEndStnLocation">終着駅の水平位置</param>
		private void DrawToOtherSign( Graphics g, Pen pen, int nID, bool isDown, float fStartStnLocation, float fEndStnLocation )
		{
			if ( isDown == true )
			{
				// Same arrowhead shape as DrawFromOtherSign, but drawn at the opposite end: at the
				// end x for down trains and at the start x for up trains.
				g.DrawLine( pen,
							(float)(this.BoxDiagramPictureBox.Width * fEndStnLocation - 4), (20 + 10 + (20 * nID - 4)),
							(float)(this.BoxDiagramPictureBox.Width * fEndStnLocation), (20 + 10 + (20 * nID)) );
				g.DrawLine( pen,
							(float)(this.BoxDiagramPictureBox.Width * fEndStnLocation - 4), (20 + 10 + (20 * nID + 4)),
							(float)(this.BoxDiagramPictureBox.Width * fEndStnLocation), (20 + 10 + (20 * nID)) );
			}
			else
			{
				g.DrawLine( pen,
							(float)(this.BoxDiagramPictureBox.Width * fStartStnLocation + 4), (20 + 10 + (20 * nID - 4)),
							(float)(this.BoxDiagramPictureBox.Width * fStartStnLocation), (20 + 10 + (20 * nID)) );
				g.DrawLine( pen,
							(float)(this.BoxDiagramPictureBox.Width * fStartStnLocation + 4), (20 + 10 + (20 * nID + 4)),
							(float)(this.BoxDiagramPictureBox.Width * fStartStnLocation), (20 + 10 + (20 * nID)) );
			}
		}
		#endregion

		#region #region イベント ハンドラ
		private void FormTrainHandling_Load(object sender, System.EventArgs e)
		{
			// The list is filled only on Load. The selection index, and with it the diagram, stays
			// at -1 until the user picks a row.
			UpdateCarMgmtListBox();
		}

		private void CarMgmtListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when the selection is cleared. Refresh forces an immediate
			// repaint, and the Paint handler re-reads this field.
			this.nCurSelectedCarMgmtIndex = this.CarMgmtListBox.SelectedIndex;
			this.BoxDiagramPictureBox.Refresh();
		}

		private void BoxDiagramPictureBox_Paint(object sender, PaintEventArgs e)
		{
			// The whole diagram is redrawn from scratch on every paint, using the Graphics object
			// supplied by the event.
			UpdateBoxDiagramPictureBox( e.Graphics );
		}
		#endregion
	}
}
