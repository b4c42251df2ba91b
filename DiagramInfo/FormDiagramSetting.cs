/*
 * Shows a modal dialog that edits a DiagramSetting object in place. The constructor keeps the
 * caller's object and the current culture. On Load, the control texts are localized through
 * MultiLanguageInterface and every control is filled from the setting. Clicking OK copies the
 * control values back into the same object. The Validating handlers block a start hour that is not
 * before the end hour. The Cancel button skips validation and closes without writing anything
 * back, since OkButton_Click is the only place that writes to the setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

using MultiLanguage;

namespace DiagramInfo {
	/// <summary>
	/// ダイヤグラム設定ダイアログ
	/// </summary>
	public class FormDiagramSetting : Form {
		
		//---ユーザ定義の変数と定数---
		private System.Globalization.CultureInfo m_Culture;	//カルチャー情報

		/// <summary>
		/// Caller-owned settings object, held by reference, so OkButton_Click changes the caller's
		/// data directly. It is null when the parameterless constructor is used alone, and
		/// FormDiagramSetting_Load reads it, so the form must be built through the DiagramSetting
		/// overload before it is shown.
		/// </summary>
		private DiagramSetting orgsetting;
		//-----

		/// <summary>
		/// Designer用のコンストラクタ
		/// </summary>
		public FormDiagramSetting() {
			// Builds only the controls; orgsetting and m_Culture stay null here.
			InitializeComponent();
		}

		/// <summary>
		/// ダイヤグラム設定ダイアログのコンストラクタ
		/// DiagramSettingから渡される情報をこのFormに割当
		/// </summary>
		/// <param name="orgSetting">呼び出し元（親）の設定情報</param>
		public FormDiagramSetting(DiagramSetting orgSetting) :this() {
			// Only the reference is stored. The culture is captured once here, and every later
			// text lookup uses it.
			orgsetting = orgSetting;	//親ウィンドウ情報確保
			//カルチャー情報を確保
			m_Culture		= System.Globalization.CultureInfo.CurrentCulture;
		}	

		/// <summary>
		/// ダイヤグラム設定ダイアログで表示される文字の初期化（アプリケーションの選択された言語にしたがい）
		/// </summary>
		private void IntializeMessageInCurrentLanguage() {
			// A fresh interface instance is created on each call; nothing from it is kept in a
			// field.
			MultiLanguageInterface _MultiLanguageInterface = new MultiLanguageInterface();
			/////////////////////////////////////////
			//文字の宣言
			string strDiagramSettingDialogTitle = _MultiLanguageInterface.Get_DiagramSettingDialogTitle(m_Culture);
			string strDiagramScaleTitle = _MultiLanguageInterface.Get_DiagramScaleTitle(m_Culture);
			string strTotalZoomTitle = _MultiLanguageInterface.Get_TotalZoomTitle(m_Culture);
			string strStationDistanceZoomTitle = _MultiLanguageInterface.Get_StationDistanceZoomTitle(m_Culture);
			string strDrawnRangeTitle = _MultiLanguageInterface.Get_DrawnRangeTitle(m_Culture);
			string strFromOclockMessage = _MultiLanguageInterface.Get_FromOclockMessage(m_Culture);
			string strToOclockMessage = _MultiLanguageInterface.Get_ToOclockMessage(m_Culture);
			string strFrameColorTitle = _MultiLanguageInterface.Get_FrameColorTitle(m_Culture);
			string strModify = _MultiLanguageInterface.Get_Modify(m_Culture);
			string strTrainAddingTitle = _MultiLanguageInterface.Get_TrainAddingTitle(m_Culture);
			string strDrawTrainIDSmallerTitle = _MultiLanguageInterface.Get_DrawTrainIDSmallerTitle(m_Culture);
			string strDrawStopCircleSmallerTitle = _MultiLanguageInterface.Get_DrawStopCircleSmallerTitle(m_Culture);
			string strDrawCarManagementInfoTitle = _MultiLanguageInterface.Get_DrawCarManagementInfoTitle(m_Culture);
			string strIncludingSubCarTitle = _MultiLanguageInterface.Get_IncludingSubCarTitle(m_Culture);
			string strTemporarySettingTitle = _MultiLanguageInterface.Get_TemporarySettingTitle(m_Culture);
			string strDrawSidingStationInRedTitle = _MultiLanguageInterface.Get_DrawSidingStationInRedTitle(m_Culture);
			string strDrawTimeOnDiagramTitle = _MultiLanguageInterface.Get_DrawTimeOnDiagramTitle(m_Culture);
			string strOneMinuteScale = _MultiLanguageInterface.Get_OneMinuteScale(m_Culture);
			string strTwoMinuteScale = _MultiLanguageInterface.Get_TwoMinuteScale(m_Culture);
			string strTenMinuteScale = _MultiLanguageInterface.Get_TenMinuteScale(m_Culture);
			string strOneHourScale = _MultiLanguageInterface.Get_OneHourScale(m_Culture);
			string strCancel = _MultiLanguageInterface.Get_Cancel(m_Culture);
	
			/////////////////////////////////////////
			//文字の割当
			this.Text = strDiagramSettingDialogTitle;
			this.DiagramScaleLabel.Text = strDiagramScaleTitle;
			this.TotalZoomLabel.Text = strTotalZoomTitle;
			this.StationDistanceZoomLabel.Text = strStationDistanceZoomTitle;
			this.DrawnRangeLabel.Text = strDrawnRangeTitle;
			this.FromOclockLabel.Text = strFromOclockMessage;
			this.ToOclockLabel.Text = strToOclockMessage;
			this.FrameColorLabel.Text = strFrameColorTitle;
			this.ColorButton.Text = strModify;
			this.TrainAddingLabel.Text = strTrainAddingTitle;
			this.SmallTrainIDCheckBox.Text = strDrawTrainIDSmallerTitle;
			this.SmallStopCircleCheckBox.Text = strDrawStopCircleSmallerTitle;
			this.CarManagementCheckBox.Text = strDrawCarManagementInfoTitle;
			this.SubCarManagementCheckBox.Text = strIncludingSubCarTitle;
			this.TemporarySettingGroupBox.Text = strTemporarySettingTitle;
			this.SidingCheckBox.Text = strDrawSidingStationInRedTitle;
			this.HourDrawingCheckBox.Text = strDrawTimeOnDiagramTitle;
			this.CancelButton.Text = strCancel;
			//////////////////////////////////////////
			//コンボボックスの初期化
			ScaleComboBox.Items.Clear();
			// Clear removes the four designer entries before these are added. The order of the
			// Adds fixes the index mapping used by both Load and OK: 0→1, 1→2, 2→10, 3→60 minutes.
			ScaleComboBox.Items.Add(strOneMinuteScale);
			ScaleComboBox.Items.Add(strTwoMinuteScale);
			ScaleComboBox.Items.Add(strTenMinuteScale);
			ScaleComboBox.Items.Add(strOneHourScale);
		}

		/// <summary>
		/// 枠線の色変更ボタンで変更された色(clr)を、実際にあらわす
		/// </summary>
		/// <param name="clr"></param>
		private void SetFrameColor(Color clr) {
			// Changes only the preview swatch; the color reaches orgsetting when OK copies
			// FrameColorPictureBox.BackColor.
			FrameColorPictureBox.BackColor = clr;
		}

		/// <summary>
		/// フォームを開いた時の動作。ユーザーの設定を各機能に割り当てる
		/// </summary>
		private void FormDiagramSetting_Load(object sender, EventArgs e) {
			// Must run before ScaleComboBox.SelectedIndex is set, because it clears and refills
			// the combo box, and the clear would drop any earlier selection.
			IntializeMessageInCurrentLanguage();
			
			//描画目盛
			if (orgsetting.Scale == 1) {
				// Maps the stored minutes to a combo index. Any Scale other than 1, 2, 10 or 60
				// matches no branch, so the index stays -1, and OkButton_Click then writes -1
				// back.
				ScaleComboBox.SelectedIndex = 0;
			}
			else if (orgsetting.Scale == 2) {
				ScaleComboBox.SelectedIndex = 1;
			}
			else if(orgsetting.Scale == 10) {
				ScaleComboBox.SelectedIndex = 2;
			}
			else if (orgsetting.Scale == 60) {
				ScaleComboBox.SelectedIndex = 3;
			}
			//全体倍率
			ZoomNumericUpDown.Value = orgsetting.Zoom;
			//駅間隔倍率
			StationsZoomNumericUpDown.Value = orgsetting.StationsZoom;
			//開始時刻
			StartHourNumericUpDown.Value = orgsetting.StartHour;
			//終了時刻
			EndHourNumericUpDown.Value = orgsetting.EndHour;
			//枠の色
			FrameColorPictureBox.BackColor = orgsetting.FrameColor;
			//列車番号を小さくするか
			SmallTrainIDCheckBox.Checked = orgsetting.bSmallTrnID;
			//停車記号を小さくするか
			SmallStopCircleCheckBox.Checked = orgsetting.bSmallStopCircle;
			//デフォルトの列車種別 comboBoxに列車種別をつめこむ
			foreach (string trnType in orgsetting.GetTrainTypes()) {
				// Items are appended without a Clear, so this list assumes Load runs once per form
				// instance.
				DefaultTrainTypeComboBox.Items.Add(trnType);
			}
			// The stored index must be -1 or less than the number of train types just added, or
			// the ComboBox throws ArgumentOutOfRangeException.
			DefaultTrainTypeComboBox.SelectedIndex = orgsetting.DefaultTrainType;
			//運用管理情報を描くか
			CarManagementCheckBox.Checked = orgsetting.bCarMgmt;
			//付属編成も描くか
			SubCarManagementCheckBox.Checked = orgsetting.bSubCarMgmt;
			//待避可能駅を赤く描画するか
			SidingCheckBox.Checked = orgsetting.bSidingDrawing;
			//描画部分に時刻文字を記入するか
			HourDrawingCheckBox.Checked = orgsetting.bHourDrawing;
			//高速モードで描くかどうか
			RapidDrawingModeCheckBox.Checked = orgsetting.bRapidDrawingMode;
		}

		/// <summary>
		/// OKボタンを押した時の動作
		/// </summary>
		private void OkButton_Click(object sender, EventArgs e) {
			//目盛
			int scale = -1;
			// Inverse of the Load mapping. With no selection (index -1), no case matches and scale
			// keeps its initial -1.
			switch (ScaleComboBox.SelectedIndex) {
				case 0:
					scale = 1;
					break;
				case 1:
					scale = 2;
					break;
				case 2:
					scale = 10;
					break;
				case 3:
					scale = 60;
					break;
			}
			// This value and all the fields below are written straight into the caller's object.
			// The OK button's DialogResult then closes the dialog.
			orgsetting.Scale = scale;

			//全体倍率
			orgsetting.Zoom = (int)ZoomNumericUpDown.Value;
			//駅間隔倍率
			orgsetting.StationsZoom = (int)StationsZoomNumericUpDown.Value;
			//開始時刻
			orgsetting.StartHour = (int)StartHourNumericUpDown.Value;
			//終了時刻
			orgsetting.EndHour = (int)EndHourNumericUpDown.Value;
			//枠の色
			orgsetting.FrameColor = FrameColorPictureBox.BackColor;
			//列車番号を小さくするか
			orgsetting.bSmallTrnID = SmallTrainIDCheckBox.Checked;
			//停車記号を小さくするか
			orgsetting.bSmallStopCircle = SmallStopCircleCheckBox.Checked;
			//デフォルトの列車種別
			orgsetting.DefaultTrainType = DefaultTrainTypeComboBox.SelectedIndex;
			//運用管理情報を描くか
			orgsetting.bCarMgmt = CarManagementCheckBox.Checked;
			//付属編成も描くか
			orgsetting.bSubCarMgmt = SubCarManagementCheckBox.Checked;
			//待避可能駅を赤く描画するか
			orgsetting.bSidingDrawing = SidingCheckBox.Checked;
			//描画部分に時刻文字を記入するか
			orgsetting.bHourDrawing = HourDrawingCheckBox.Checked;
			//高速モードで描くかどうか
			orgsetting.bRapidDrawingMode = RapidDrawingModeCheckBox.Checked;
		}

		/// <summary>
		/// 始点時刻が、終点時刻より大きいか、等しい場合に、警告を出す
		/// </summary>
		private void StartHourNumericUpDown_Validating(object sender, CancelEventArgs e) {
			// Runs when the start picker loses focus. The Cancel button has CausesValidation off,
			// so leaving through it skips this check.
			MultiLanguageInterface _MultiLanguageInterface = new MultiLanguageInterface();
			//警告情報
			string strMessage = _MultiLanguageInterface.Get_StartTimeAfterEndTimeErrorMessage(m_Culture);
			string strCaption = _MultiLanguageInterface.Get_Error(m_Culture);

			// Both pickers have no decimal places, so the casts are exact. Start ranges 0–23 and
			// end ranges 1–24, so for example 6 to 24 passes.
			int StarthourNum = (int)StartHourNumericUpDown.Value;
			int EndhourNum = (int)EndHourNumericUpDown.Value;
			// Equal hours are rejected too. For example, start 10 with end 10 shows the error, and
			// e.Cancel keeps focus on the picker.
			if (StarthourNum >= EndhourNum) {
				MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.Cancel = true;
			}
		}

		/// <summary>
		/// 終点時刻が、始点時刻より小さいか、等しい場合に、警告を出す
		/// </summary>
		private void EndHourNumericUpDown_Validating(object sender, CancelEventArgs e) {
			// Same test as the start-hour handler with a different message, so whichever picker is
			// being left reports the conflict.
			MultiLanguageInterface _MultiLanguageInterface = new MultiLanguageInterface();
			//警告情報
			string strMessage = _MultiLanguageInterface.Get_EndTimeBeforeStartTimeErrorMessage(m_Culture);
			string strCaption = _MultiLanguageInterface.Get_Error(m_Culture);
			
			int StarthourNum = (int)StartHourNumericUpDown.Value;
			int EndhourNum = (int)EndHourNumericUpDown.Value;
			if (StarthourNum >= EndhourNum) {
				MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.Cancel = true;
			}
		}


		//編成運用管理チェックボックスがチェックされているときだけ、付属編成運用チェックを有効にする
		private void CarManagementCheckBox_CheckedChanged(object sender, EventArgs e) {
			// Unchecking car management also clears the attached-formation box, so that flag is
			// false when OK saves it.
			if(!CarManagementCheckBox.Checked)
				SubCarManagementCheckBox.Checked = false;

			// CheckedChanged fires only on a real change. If Load keeps the designer's unchecked
			// state, the sub box stays disabled from the designer, even if Load checked it.
			SubCarManagementCheckBox.Enabled = CarManagementCheckBox.Checked;

		}

		//枠線の色変更ボタン
		private void ColorButton_Click(object sender, EventArgs e) {
			//変更後ダイアログが表示されていて、OKが押された場合
			if (colorDialog1.ShowDialog() == DialogResult.OK) {
				// Only an OK from the color dialog updates the swatch; cancelling keeps the
				// previous color.
				SetFrameColor(colorDialog1.Color);
			}
		}

		#region Windows フォーム デザイナで生成されたコード
		
		/// <summary>
		/// Windows フォーム デザイナのイベントが消費するリソース 
		/// </summary>
		private System.ComponentModel.IContainer components;


		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">
		///     マネージ リソースが破棄される場合は True。
		///     False の場合はアンマネージ リソースのみを破棄します。
		/// </param>
		protected override void Dispose(bool disposing) {
			// Disposes designer components only on an explicit Dispose, not from the finalizer
			// path.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designerサポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDiagramSetting));
			this.StationsZoomNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.StationDistanceZoomLabel = new System.Windows.Forms.Label();
			this.DrawnRangeLabel = new System.Windows.Forms.Label();
			this.ToOclockLabel = new System.Windows.Forms.Label();
			this.FromOclockLabel = new System.Windows.Forms.Label();
			this.StartHourNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.ColorButton = new System.Windows.Forms.Button();
			this.FrameColorPictureBox = new System.Windows.Forms.PictureBox();
			this.FrameColorLabel = new System.Windows.Forms.Label();
			this.SmallStopCircleCheckBox = new System.Windows.Forms.CheckBox();
			this.EndHourNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.RapidDrawingModeCheckBox = new System.Windows.Forms.CheckBox();
			this.HourDrawingCheckBox = new System.Windows.Forms.CheckBox();
			this.SidingCheckBox = new System.Windows.Forms.CheckBox();
			this.TemporarySettingGroupBox = new System.Windows.Forms.GroupBox();
			this.SubCarManagementCheckBox = new System.Windows.Forms.CheckBox();
			this.SmallTrainIDCheckBox = new System.Windows.Forms.CheckBox();
			this.CarManagementCheckBox = new System.Windows.Forms.CheckBox();
			this.DefaultTrainTypeComboBox = new System.Windows.Forms.ComboBox();
			this.TrainAddingLabel = new System.Windows.Forms.Label();
			this.CancelButton = new System.Windows.Forms.Button();
			this.OkButton = new System.Windows.Forms.Button();
			this.ZoomNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.TotalZoomLabel = new System.Windows.Forms.Label();
			this.DiagramScaleLabel = new System.Windows.Forms.Label();
			this.ScaleComboBox = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.StationsZoomNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.StartHourNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FrameColorPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EndHourNumericUpDown)).BeginInit();
			this.TemporarySettingGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ZoomNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// StationsZoomNumericUpDown
			// 
			this.StationsZoomNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.StationsZoomNumericUpDown.Location = new System.Drawing.Point(127, 104);
			this.StationsZoomNumericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.StationsZoomNumericUpDown.Name = "StationsZoomNumericUpDown";
			this.StationsZoomNumericUpDown.Size = new System.Drawing.Size(120, 19);
			this.StationsZoomNumericUpDown.TabIndex = 44;
			this.StationsZoomNumericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// StationDistanceZoomLabel
			// 
			this.StationDistanceZoomLabel.AutoSize = true;
			this.StationDistanceZoomLabel.Location = new System.Drawing.Point(28, 107);
			this.StationDistanceZoomLabel.Name = "StationDistanceZoomLabel";
			this.StationDistanceZoomLabel.Size = new System.Drawing.Size(65, 12);
			this.StationDistanceZoomLabel.TabIndex = 43;
			this.StationDistanceZoomLabel.Text = "駅間隔倍率";
			// 
			// DrawnRangeLabel
			// 
			this.DrawnRangeLabel.AutoSize = true;
			this.DrawnRangeLabel.Location = new System.Drawing.Point(30, 153);
			this.DrawnRangeLabel.Name = "DrawnRangeLabel";
			this.DrawnRangeLabel.Size = new System.Drawing.Size(72, 12);
			this.DrawnRangeLabel.TabIndex = 49;
			this.DrawnRangeLabel.Text = "描画する範囲";
			// 
			// ToOclockLabel
			// 
			this.ToOclockLabel.AutoSize = true;
			this.ToOclockLabel.Location = new System.Drawing.Point(362, 153);
			this.ToOclockLabel.Name = "ToOclockLabel";
			this.ToOclockLabel.Size = new System.Drawing.Size(36, 12);
			this.ToOclockLabel.TabIndex = 48;
			this.ToOclockLabel.Text = "時まで";
			// 
			// FromOclockLabel
			// 
			this.FromOclockLabel.AutoSize = true;
			this.FromOclockLabel.Location = new System.Drawing.Point(226, 153);
			this.FromOclockLabel.Name = "FromOclockLabel";
			this.FromOclockLabel.Size = new System.Drawing.Size(35, 12);
			this.FromOclockLabel.TabIndex = 47;
			this.FromOclockLabel.Text = "時から";
			// 
			// StartHourNumericUpDown
			// 
			this.StartHourNumericUpDown.Location = new System.Drawing.Point(143, 150);
			this.StartHourNumericUpDown.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
			this.StartHourNumericUpDown.Name = "StartHourNumericUpDown";
			this.StartHourNumericUpDown.Size = new System.Drawing.Size(66, 19);
			this.StartHourNumericUpDown.TabIndex = 45;
			this.StartHourNumericUpDown.Validating += new System.ComponentModel.CancelEventHandler(this.StartHourNumericUpDown_Validating);
			// 
			// ColorButton
			// 
			this.ColorButton.Location = new System.Drawing.Point(238, 197);
			this.ColorButton.Name = "ColorButton";
			this.ColorButton.Size = new System.Drawing.Size(75, 23);
			this.ColorButton.TabIndex = 42;
			this.ColorButton.Text = "変更";
			this.ColorButton.UseVisualStyleBackColor = true;
			this.ColorButton.Click += new System.EventHandler(this.ColorButton_Click);
			// 
			// FrameColorPictureBox
			// 
			this.FrameColorPictureBox.BackColor = System.Drawing.Color.Black;
			this.FrameColorPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.FrameColorPictureBox.Location = new System.Drawing.Point(135, 198);
			this.FrameColorPictureBox.Name = "FrameColorPictureBox";
			this.FrameColorPictureBox.Size = new System.Drawing.Size(54, 22);
			this.FrameColorPictureBox.TabIndex = 41;
			this.FrameColorPictureBox.TabStop = false;
			// 
			// FrameColorLabel
			// 
			this.FrameColorLabel.AutoSize = true;
			this.FrameColorLabel.Location = new System.Drawing.Point(30, 202);
			this.FrameColorLabel.Name = "FrameColorLabel";
			this.FrameColorLabel.Size = new System.Drawing.Size(63, 12);
			this.FrameColorLabel.TabIndex = 40;
			this.FrameColorLabel.Text = "枠の描画色";
			// 
			// SmallStopCircleCheckBox
			// 
			this.SmallStopCircleCheckBox.AutoSize = true;
			this.SmallStopCircleCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.SmallStopCircleCheckBox.Location = new System.Drawing.Point(28, 302);
			this.SmallStopCircleCheckBox.Name = "SmallStopCircleCheckBox";
			this.SmallStopCircleCheckBox.Size = new System.Drawing.Size(172, 16);
			this.SmallStopCircleCheckBox.TabIndex = 39;
			this.SmallStopCircleCheckBox.Text = "停車記号の円を小さく描画する";
			this.SmallStopCircleCheckBox.UseVisualStyleBackColor = true;
			// 
			// EndHourNumericUpDown
			// 
			this.EndHourNumericUpDown.Location = new System.Drawing.Point(279, 150);
			this.EndHourNumericUpDown.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
			this.EndHourNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.EndHourNumericUpDown.Name = "EndHourNumericUpDown";
			this.EndHourNumericUpDown.Size = new System.Drawing.Size(66, 19);
			this.EndHourNumericUpDown.TabIndex = 46;
			this.EndHourNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.EndHourNumericUpDown.Validating += new System.ComponentModel.CancelEventHandler(this.EndHourNumericUpDown_Validating);
			// 
			// RapidDrawingModeCheckBox
			// 
			this.RapidDrawingModeCheckBox.AutoSize = true;
			this.RapidDrawingModeCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.RapidDrawingModeCheckBox.Location = new System.Drawing.Point(11, 78);
			this.RapidDrawingModeCheckBox.Name = "RapidDrawingModeCheckBox";
			this.RapidDrawingModeCheckBox.Size = new System.Drawing.Size(100, 16);
			this.RapidDrawingModeCheckBox.TabIndex = 20;
			this.RapidDrawingModeCheckBox.Text = "高速描画モード";
			this.RapidDrawingModeCheckBox.UseVisualStyleBackColor = true;
			this.RapidDrawingModeCheckBox.Visible = false;
			// 
			// HourDrawingCheckBox
			// 
			this.HourDrawingCheckBox.AutoSize = true;
			this.HourDrawingCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.HourDrawingCheckBox.Location = new System.Drawing.Point(10, 49);
			this.HourDrawingCheckBox.Name = "HourDrawingCheckBox";
			this.HourDrawingCheckBox.Size = new System.Drawing.Size(162, 16);
			this.HourDrawingCheckBox.TabIndex = 13;
			this.HourDrawingCheckBox.Text = "描画部分に時刻文字を表示";
			this.HourDrawingCheckBox.UseVisualStyleBackColor = true;
			// 
			// SidingCheckBox
			// 
			this.SidingCheckBox.AutoSize = true;
			this.SidingCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.SidingCheckBox.Location = new System.Drawing.Point(11, 22);
			this.SidingCheckBox.Name = "SidingCheckBox";
			this.SidingCheckBox.Size = new System.Drawing.Size(151, 16);
			this.SidingCheckBox.TabIndex = 12;
			this.SidingCheckBox.Text = "待避可能駅を赤線で描画";
			this.SidingCheckBox.UseVisualStyleBackColor = true;
			// 
			// TemporarySettingGroupBox
			// 
			this.TemporarySettingGroupBox.Controls.Add(this.RapidDrawingModeCheckBox);
			this.TemporarySettingGroupBox.Controls.Add(this.HourDrawingCheckBox);
			this.TemporarySettingGroupBox.Controls.Add(this.SidingCheckBox);
			this.TemporarySettingGroupBox.Location = new System.Drawing.Point(32, 363);
			this.TemporarySettingGroupBox.Name = "TemporarySettingGroupBox";
			this.TemporarySettingGroupBox.Size = new System.Drawing.Size(283, 87);
			this.TemporarySettingGroupBox.TabIndex = 38;
			this.TemporarySettingGroupBox.TabStop = false;
			this.TemporarySettingGroupBox.Text = "一時的な設定";
			// 
			// SubCarManagementCheckBox
			// 
			this.SubCarManagementCheckBox.AutoSize = true;
			this.SubCarManagementCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.SubCarManagementCheckBox.Enabled = false;
			this.SubCarManagementCheckBox.Location = new System.Drawing.Point(176, 334);
			this.SubCarManagementCheckBox.Name = "SubCarManagementCheckBox";
			this.SubCarManagementCheckBox.Size = new System.Drawing.Size(103, 16);
			this.SubCarManagementCheckBox.TabIndex = 37;
			this.SubCarManagementCheckBox.Text = "付属編成も含む";
			this.SubCarManagementCheckBox.UseVisualStyleBackColor = true;
			// 
			// SmallTrainIDCheckBox
			// 
			this.SmallTrainIDCheckBox.AutoSize = true;
			this.SmallTrainIDCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.SmallTrainIDCheckBox.Location = new System.Drawing.Point(30, 274);
			this.SmallTrainIDCheckBox.Name = "SmallTrainIDCheckBox";
			this.SmallTrainIDCheckBox.Size = new System.Drawing.Size(150, 16);
			this.SmallTrainIDCheckBox.TabIndex = 36;
			this.SmallTrainIDCheckBox.Text = "列車番号を小さく描画する";
			this.SmallTrainIDCheckBox.UseVisualStyleBackColor = true;
			// 
			// CarManagementCheckBox
			// 
			this.CarManagementCheckBox.AutoSize = true;
			this.CarManagementCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CarManagementCheckBox.Location = new System.Drawing.Point(28, 334);
			this.CarManagementCheckBox.Name = "CarManagementCheckBox";
			this.CarManagementCheckBox.Size = new System.Drawing.Size(124, 16);
			this.CarManagementCheckBox.TabIndex = 35;
			this.CarManagementCheckBox.Text = "車両運用を描画する";
			this.CarManagementCheckBox.UseVisualStyleBackColor = true;
			this.CarManagementCheckBox.CheckedChanged += new System.EventHandler(this.CarManagementCheckBox_CheckedChanged);
			// 
			// DefaultTrainTypeComboBox
			// 
			this.DefaultTrainTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DefaultTrainTypeComboBox.FormattingEnabled = true;
			this.DefaultTrainTypeComboBox.Location = new System.Drawing.Point(135, 237);
			this.DefaultTrainTypeComboBox.Name = "DefaultTrainTypeComboBox";
			this.DefaultTrainTypeComboBox.Size = new System.Drawing.Size(121, 20);
			this.DefaultTrainTypeComboBox.TabIndex = 34;
			// 
			// TrainAddingLabel
			// 
			this.TrainAddingLabel.AutoSize = true;
			this.TrainAddingLabel.Location = new System.Drawing.Point(28, 241);
			this.TrainAddingLabel.Name = "TrainAddingLabel";
			this.TrainAddingLabel.Size = new System.Drawing.Size(81, 12);
			this.TrainAddingLabel.TabIndex = 33;
			this.TrainAddingLabel.Text = "追加される列車";
			// 
			// CancelButton
			// 
			this.CancelButton.CausesValidation = false;
			this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton.Location = new System.Drawing.Point(351, 64);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Size = new System.Drawing.Size(75, 23);
			this.CancelButton.TabIndex = 32;
			this.CancelButton.Text = "キャンセル";
			this.CancelButton.UseVisualStyleBackColor = true;
			// 
			// OkButton
			// 
			this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkButton.Location = new System.Drawing.Point(351, 16);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.TabIndex = 31;
			this.OkButton.Text = "OK";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// ZoomNumericUpDown
			// 
			this.ZoomNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.ZoomNumericUpDown.Location = new System.Drawing.Point(127, 67);
			this.ZoomNumericUpDown.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.ZoomNumericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.ZoomNumericUpDown.Name = "ZoomNumericUpDown";
			this.ZoomNumericUpDown.Size = new System.Drawing.Size(120, 19);
			this.ZoomNumericUpDown.TabIndex = 30;
			this.ZoomNumericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// TotalZoomLabel
			// 
			this.TotalZoomLabel.AutoSize = true;
			this.TotalZoomLabel.Location = new System.Drawing.Point(28, 70);
			this.TotalZoomLabel.Name = "TotalZoomLabel";
			this.TotalZoomLabel.Size = new System.Drawing.Size(53, 12);
			this.TotalZoomLabel.TabIndex = 29;
			this.TotalZoomLabel.Text = "全体倍率";
			// 
			// DiagramScaleLabel
			// 
			this.DiagramScaleLabel.AutoSize = true;
			this.DiagramScaleLabel.Location = new System.Drawing.Point(26, 27);
			this.DiagramScaleLabel.Name = "DiagramScaleLabel";
			this.DiagramScaleLabel.Size = new System.Drawing.Size(46, 12);
			this.DiagramScaleLabel.TabIndex = 28;
			this.DiagramScaleLabel.Text = "何分目?";
			// 
			// ScaleComboBox
			// 
			this.ScaleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ScaleComboBox.FormattingEnabled = true;
			this.ScaleComboBox.Items.AddRange(new object[] {
            "1分目",
            "2分目",
            "10分目",
            "1時間目"});
			this.ScaleComboBox.Location = new System.Drawing.Point(104, 21);
			this.ScaleComboBox.Name = "ScaleComboBox";
			this.ScaleComboBox.Size = new System.Drawing.Size(121, 20);
			this.ScaleComboBox.TabIndex = 27;
			// 
			// FormDiagramSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(455, 495);
			this.Controls.Add(this.StationsZoomNumericUpDown);
			this.Controls.Add(this.StationDistanceZoomLabel);
			this.Controls.Add(this.DrawnRangeLabel);
			this.Controls.Add(this.ToOclockLabel);
			this.Controls.Add(this.FromOclockLabel);
			this.Controls.Add(this.StartHourNumericUpDown);
			this.Controls.Add(this.ColorButton);
			this.Controls.Add(this.FrameColorPictureBox);
			this.Controls.Add(this.FrameColorLabel);
			this.Controls.Add(this.SmallStopCircleCheckBox);
			this.Controls.Add(this.EndHourNumericUpDown);
			this.Controls.Add(this.TemporarySettingGroupBox);
			this.Controls.Add(this.SubCarManagementCheckBox);
			this.Controls.Add(this.SmallTrainIDCheckBox);
			this.Controls.Add(this.CarManagementCheckBox);
			this.Controls.Add(this.DefaultTrainTypeComboBox);
			this.Controls.Add(this.TrainAddingLabel);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.ZoomNumericUpDown);
			this.Controls.Add(this.TotalZoomLabel);
			this.Controls.Add(this.DiagramScaleLabel);
			this.Controls.Add(this.ScaleComboBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormDiagramSetting";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ダイヤグラム設定";
			this.Load += new System.EventHandler(this.FormDiagramSetting_Load);
			((System.ComponentModel.ISupportInitialize)(this.StationsZoomNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.StartHourNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FrameColorPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EndHourNumericUpDown)).EndInit();
			this.TemporarySettingGroupBox.ResumeLayout(false);
			this.TemporarySettingGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ZoomNumericUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Range 10 to the NumericUpDown default maximum of 100, in steps of 10. A stored value
		/// outside this range throws when Load assigns it.
		/// </summary>
		private System.Windows.Forms.NumericUpDown StationsZoomNumericUpDown;
		private System.Windows.Forms.Label StationDistanceZoomLabel;
		private System.Windows.Forms.Label DrawnRangeLabel;
		private System.Windows.Forms.Label ToOclockLabel;
		private System.Windows.Forms.Label FromOclockLabel;
		/// <summary>
		/// Range 0–23, with the default minimum of 0.
		/// </summary>
		private System.Windows.Forms.NumericUpDown StartHourNumericUpDown;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.Button ColorButton;
		private System.Windows.Forms.PictureBox FrameColorPictureBox;
		private System.Windows.Forms.Label FrameColorLabel;
		private System.Windows.Forms.CheckBox SmallStopCircleCheckBox;
		/// <summary>
		/// Range 1–24, starting at 1.
		/// </summary>
		private System.Windows.Forms.NumericUpDown EndHourNumericUpDown;
		/// <summary>
		/// Hidden by the designer, but still loaded from and saved to bRapidDrawingMode.
		/// </summary>
		private System.Windows.Forms.CheckBox RapidDrawingModeCheckBox;
		private System.Windows.Forms.CheckBox HourDrawingCheckBox;
		private System.Windows.Forms.CheckBox SidingCheckBox;
		private System.Windows.Forms.GroupBox TemporarySettingGroupBox;
		/// <summary>
		/// Starts disabled and is enabled only by CarManagementCheckBox_CheckedChanged.
		/// </summary>
		private System.Windows.Forms.CheckBox SubCarManagementCheckBox;
		private System.Windows.Forms.CheckBox SmallTrainIDCheckBox;
		private System.Windows.Forms.CheckBox CarManagementCheckBox;
		private System.Windows.Forms.ComboBox DefaultTrainTypeComboBox;
		private System.Windows.Forms.Label TrainAddingLabel;
		/// <summary>
		/// DialogResult Cancel closes the dialog without running OkButton_Click.
		/// </summary>
		private System.Windows.Forms.Button CancelButton;
		private System.Windows.Forms.Button OkButton;
		/// <summary>
		/// Range 10–300 in steps of 10, starting at 100.
		/// </summary>
		private System.Windows.Forms.NumericUpDown ZoomNumericUpDown;
		private System.Windows.Forms.Label TotalZoomLabel;
		private System.Windows.Forms.Label DiagramScaleLabel;
		/// <summary>
		/// The designer's fixed Japanese items are replaced by localized ones on Load.
		/// </summary>
		private System.Windows.Forms.ComboBox ScaleComboBox;
	}
}
