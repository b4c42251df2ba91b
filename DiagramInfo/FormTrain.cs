/*
 * A modal dialog for editing one train's attributes, or for setting shared attributes for several
 * trains at once when no train identity is given. A constructor copies the input into private
 * fields. FormTrain_Load fills the combo boxes with localized text and then either shows the
 * stored values or hides the per-train fields. OKButton_Click copies the controls back into the
 * fields, and the caller reads them through the properties. FormTrain_FormClosing checks the train
 * ID before an OK close, and ToOtherSettingButton_Click edits the through-running flags in a child
 * dialog. Combo box indexes are cast straight to and from the DiagramEnums values, so the order of
 * the items must match the numeric order of each enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace DiagramInfo
{
	public class FormTrain : Form
	{
		/// <summary>
		/// Set false in both data constructors and true only as the last step of FormTrain_Load.
		/// </summary>
		private bool m_bInitialized;		//初期化終わっているかどうか（SelectIndexChange時に初期化終わる前に処理実行するのを防ぐ（運輸種別ソート入れたクラッシュ対策（暫定処置）））

		/// <summary>
		/// IDs of the other trains, used by FormClosing's duplicate check; the edited train's own
		/// ID is left out.
		/// </summary>
		private List<string> idlist;
		private string id;
		private string trnname;
		private int namenum;
		/// <summary>
		/// Index into traintypelist / TrainTypeComboBox, not a type code.
		/// </summary>
		private int type;
		private DiagramEnums.PowerType pwtype;
		private DiagramEnums.TransportationType trpttype;
		private DiagramEnums.OperationDateType opdatetype;

		/// <summary>
		/// Through-running flags, passed to and read back from Form_ToOtherLine.
		/// </summary>
		private bool toother_begin;
		private bool toother_begin_reverse;
		private bool toother_end;
		private bool toother_end_reverse;
		private bool toother_middle;

		/// <summary>
		/// The train type names shown in TrainTypeComboBox; Load replaces the designer items with
		/// these.
		/// </summary>
		private List<string> traintypelist;

		/// <summary>
		/// True when no train identity is given (empty ID, empty name, number 0): ID checks are
		/// skipped and the per-train controls are hidden.
		/// </summary>
		private bool m_bIsMultiple;

		/// <summary>
		/// Captured once at construction; chooses every localized string and the sub-car key string
		/// checked on close.
		/// </summary>
		private CultureInfo m_Culture;

		public FormTrain()
		{
			// Only builds the controls; none of the data fields is set.
			InitializeComponent();
		}
		//データを指定して初期化する場合
		public FormTrain(List<string> tps)
		{
			InitializeComponent();

			m_bInitialized = false;

			//初期化
			idlist = new List<string>();
			id = "";
			trnname = "";
			namenum = 0;
			type = 0;
			pwtype = DiagramEnums.PowerType.NoPower;
			trpttype = DiagramEnums.TransportationType.PassengerType;
			opdatetype = DiagramEnums.OperationDateType.EverydayOperation;

			traintypelist = new List<string>();
			// Copies the names into a new list owned by the dialog.
			foreach (string item in tps)
			{
				traintypelist.Add(item);
			}

			// With the values just assigned, this test always holds, so this constructor always
			// opens in multiple-train mode.
			if (id == "" && trnname == "" && namenum == 0)
			{
				m_bIsMultiple = true;
			}
			else
			{
				m_bIsMultiple = false;
			}

			m_Culture = CultureInfo.CurrentCulture;
		}
		//指定列車の設定で初期化する場合
		public FormTrain(List<string> ids, TrainItem item, List<string> tps)
		{
			InitializeComponent();

			m_bInitialized = false;

			//データを受け取る
			id = item.ID;
			// Leaves out every entry equal to the train's own ID, so keeping the ID unchanged
			// passes the duplicate check; e.g. ids {"101M","102M"} with ID "101M" gives {"102M"}.
			idlist = new List<string>();
			foreach (string item1 in ids)
			{
				if (item1 != id)
				{
					idlist.Add(item1);
				}
			}
			trnname = item.Name;
			namenum = item.NameNum;
			type = item.Type;
			pwtype = item.PwType;
			trpttype = item.TrptType;
			opdatetype = item.OpDateType;

			toother_begin = item.ToOther_Begin;
			toother_begin_reverse = item.ToOther_Begin_Reverse;
			toother_end = item.ToOther_End;
			toother_end_reverse = item.ToOther_End_Reverse;
			toother_middle = item.ToOther_Middle;

			traintypelist = new List<string>();
			foreach (string item1 in tps)
			{
				traintypelist.Add(item1);
			}

			// Multiple mode here only if the given item has an empty ID, an empty name and number
			// 0.
			if (id == "" && trnname == "" && namenum == 0)
			{
				m_bIsMultiple = true;
			}
			else
			{
				m_bIsMultiple = false;
			}

			m_Culture = CultureInfo.CurrentCulture;
		}

		//プロパティの設定
		public string ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		public string TrnName
		{
			get
			{
				return trnname;
			}
			set
			{
				trnname = value;
			}
		}
		public int NameNum
		{
			get
			{
				return namenum;
			}
			set
			{
				namenum = value;
			}
		}
		public int Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}
		public DiagramEnums.PowerType PwType
		{
			get
			{
				return pwtype;
			}
			set
			{
				pwtype = value;
			}
		}
		public DiagramEnums.TransportationType TrptType
		{
			get
			{
				return trpttype;
			}
			set
			{
				trpttype = value;
			}
		}
		public DiagramEnums.OperationDateType OpDateType
		{
			get
			{
				return opdatetype;
			}
			set
			{
				opdatetype = value;
			}
		}
		//他線直通設定
		public bool ToOther_Begin
		{
			get
			{
				return toother_begin;
			}
			set
			{
				toother_begin = value;
			}
		}
		public bool ToOther_Begin_Reverse
		{
			get
			{
				return toother_begin_reverse;
			}
			set
			{
				toother_begin_reverse = value;
			}
		}
		public bool ToOther_End
		{
			get
			{
				return toother_end;
			}
			set
			{
				toother_end = value;
			}
		}
		public bool ToOther_End_Reverse
		{
			get
			{
				return toother_end_reverse;
			}
			set
			{
				toother_end_reverse = value;
			}
		}
		public bool ToOther_Middle
		{
			get
			{
				return toother_middle;
			}
			set
			{
				toother_middle = value;
			}
		}

		//Dialogに使われる文字列を現在の設定言語で初期化
		private void IntializeMessageInCurrentLanguage()
		{
			// Reads every caption for m_Culture and applies it to the form, the group boxes, the
			// labels and the two buttons.
			MultiLanguage.MultiLanguageInterface multiLanguageInterface = new MultiLanguage.MultiLanguageInterface();
			string dialogTitle, basicSettingGroupBoxText, specialSettingGroupBoxText;
			string trainTypeLabelText, trainIDLabelText, trainNameLabelText, specialTrainNumberLabelText;
			string powerTypeLabelText, transportationTypeLabelText, operationDayLabelText, toOthersLabelText;
			string specifyButtonText, cancelButtonText;

			dialogTitle = multiLanguageInterface.Get_TrainDialogTitle(m_Culture);
			basicSettingGroupBoxText = multiLanguageInterface.Get_BasicSetting(m_Culture);
			specialSettingGroupBoxText = multiLanguageInterface.Get_SpecialSetting(m_Culture);
			trainTypeLabelText = multiLanguageInterface.Get_TrainType(m_Culture);
			trainIDLabelText = multiLanguageInterface.Get_TrainID(m_Culture);
			trainNameLabelText = multiLanguageInterface.Get_TrainName(m_Culture);
			specialTrainNumberLabelText = multiLanguageInterface.Get_SpecialTrainNumber(m_Culture);
			powerTypeLabelText = multiLanguageInterface.Get_PowerType(m_Culture);
			transportationTypeLabelText = multiLanguageInterface.Get_TransportationTypeOnTrainDialog(m_Culture);
			operationDayLabelText = multiLanguageInterface.Get_OperationDay(m_Culture);
			toOthersLabelText = multiLanguageInterface.Get_ToOtherLine(m_Culture);
			specifyButtonText = multiLanguageInterface.Get_Specify(m_Culture);
			cancelButtonText = multiLanguageInterface.Get_Cancel(m_Culture);

			this.Text = dialogTitle;
			basicSettingGroupBox.Text = basicSettingGroupBoxText;
			TrainTypeLabel.Text = trainTypeLabelText;
			TrainIDLabel.Text = trainIDLabelText;
			TrainNameLabel.Text = trainNameLabelText;
			SpecialTrainNumberLabel.Text = specialTrainNumberLabelText;
			specialSettingGroupBox.Text = specialSettingGroupBoxText;
			PowerTypeLabel.Text = powerTypeLabelText;
			TransportationTypeLabel.Text = transportationTypeLabelText;
			OperationDayLabel.Text = operationDayLabelText;
			ToOthersLabel.Text = toOthersLabelText;
			ToOtherSettingButton.Text = specifyButtonText;
			CancelButton.Text = cancelButtonText;
		}
		
		//動力種別のComboBoxを言語に沿って初期化
		private void InitializePowerTypeComboBoxInCurrentLanguage()
		{
			MultiLanguage.MultiLanguageInterface multiLanguageInterface = new MultiLanguage.MultiLanguageInterface();
			string noPowerText, electricPowerText, dieselPowerText;

			noPowerText = multiLanguageInterface.Get_NoPower_PowerType(m_Culture);
			electricPowerText = multiLanguageInterface.Get_ElectricPower_PowerType(m_Culture);
			dieselPowerText = multiLanguageInterface.Get_DieselPower_PowerType(m_Culture);

			// Clear drops the designer items. The add order must stay no power, electric, diesel,
			// because SelectedIndex is cast to PowerType.
			TrainPowerTypeComboBox.Items.Clear();
			TrainPowerTypeComboBox.Items.Add(noPowerText);
			TrainPowerTypeComboBox.Items.Add(electricPowerText);
			TrainPowerTypeComboBox.Items.Add(dieselPowerText);
		}
		//輸送種別のComboBoxを言語に沿って初期化
		private void InitializeTransporationTypeComboBoxInCurrentLanguage()
		{
			MultiLanguage.MultiLanguageInterface multiLanguageInterface = new MultiLanguage.MultiLanguageInterface();
			string passengerTypeText, fleightTypeText, deadheadTypeText, locomotiveTypeText;

			passengerTypeText = multiLanguageInterface.Get_PassengerType_TransporationType(m_Culture);
			fleightTypeText = multiLanguageInterface.Get_FreightType_TransporationType(m_Culture);
			deadheadTypeText = multiLanguageInterface.Get_DeadheadType_TransporationType(m_Culture);
			locomotiveTypeText = multiLanguageInterface.Get_LocomotiveType_TransporationType(m_Culture);

			// Add order must follow TransportationType's numeric order; Load and OKButton_Click
			// cast between index and enum.
			TrainTransportationTypeComboBox.Items.Clear();
			TrainTransportationTypeComboBox.Items.Add(passengerTypeText);
			TrainTransportationTypeComboBox.Items.Add(fleightTypeText);
			TrainTransportationTypeComboBox.Items.Add(deadheadTypeText);
			TrainTransportationTypeComboBox.Items.Add(locomotiveTypeText);
		}
		//運転日設定のComboBoxを言語に沿って初期化
		private void InitializeOperationDayComboBoxInCurrentLanguage()
		{
			MultiLanguage.MultiLanguageInterface multiLanguageInterface = new MultiLanguage.MultiLanguageInterface();
			string everydayText, seasonDayText, specifiedDayText, specifiedDayNoRunText;

			everydayText = multiLanguageInterface.Get_EverydayOperation_OperationDayType(m_Culture);
			seasonDayText = multiLanguageInterface.Get_SeasonOperation_OperationDayType(m_Culture);
			specifiedDayText = multiLanguageInterface.Get_SpecialDayOperation_OperationDayType(m_Culture);
			specifiedDayNoRunText = multiLanguageInterface.Get_SpecialDayNoOperation_OperationDayType(m_Culture);

			// Add order must follow OperationDateType's numeric order for the same index casts.
			OperationDateComboBox.Items.Clear();
			OperationDateComboBox.Items.Add(everydayText);
			OperationDateComboBox.Items.Add(seasonDayText);
			OperationDateComboBox.Items.Add(specifiedDayText);
			OperationDateComboBox.Items.Add(specifiedDayNoRunText);
		}

		//他線直通設定されているかどうか。
		private bool IsToOtherSpecified()
		{
			// The two reverse flags are not consulted, so they alone never make the display read
			// as specified.
			return (toother_begin || toother_end || toother_middle);
		}
		//他線直通設定状況によって、表示用文字列の取得
		private string GetToOtherSpecifiedString(bool bIsSpecified)
		{
			// Both localized strings are fetched on every call, and one is chosen by the flag.
			MultiLanguage.MultiLanguageInterface multiLanguageInterface = new MultiLanguage.MultiLanguageInterface();
			string specifiedText, notSpecifiedText;
			specifiedText = multiLanguageInterface.Get_Specified(m_Culture);
			notSpecifiedText = multiLanguageInterface.Get_NotSpecified(m_Culture);

			if (bIsSpecified)
			{
				return specifiedText;
			}
			else
			{
				return notSpecifiedText;
			}
		}

		private void FormTrain_Load(object sender, EventArgs e)
		{
			// The localized items must be in place before the SelectedIndex assignments below,
			// which index into them.
			IntializeMessageInCurrentLanguage();
			InitializePowerTypeComboBoxInCurrentLanguage();
			InitializeTransporationTypeComboBoxInCurrentLanguage();
			InitializeOperationDayComboBoxInCurrentLanguage();

			TrainTypeComboBox.Items.Clear();
			foreach (string item in traintypelist)
			{
				TrainTypeComboBox.Items.Add(item);
			}
			
			if (!m_bIsMultiple)
			{
				// Deadhead and locomotive trains get no train type, name or number: these controls
				// are disabled and left unfilled.
				if (trpttype == DiagramEnums.TransportationType.DeadheadType ||
				    trpttype == DiagramEnums.TransportationType.LocomotiveType)
				{
					TrainTypeComboBox.Enabled = false;

					NameTextBox.Enabled = false;
					NameNumericUpDown.Enabled = false;
				}
				else
				{
					//初期選択項目を入れる
					if (TrainTypeComboBox.Items.Count > type)
					{
						// Reached only for an index within the list; e.g. type 3 with three types
						// leaves no selection, and OK then stores 0.
						TrainTypeComboBox.SelectedIndex = type;
					}

					NameTextBox.Text = trnname;

					// The control allows 0 to 1000; an out-of-range namenum such as 1500 leaves
					// the control at its current value.
					if (namenum >= NameNumericUpDown.Minimum && namenum <= NameNumericUpDown.Maximum)
					{
						NameNumericUpDown.Value = namenum;
					}
				}

				if (trpttype == DiagramEnums.TransportationType.LocomotiveType)
				{
					// The power combo is left disabled with no selection, and OKButton_Click then
					// falls back to ElectricPower.
					TrainPowerTypeComboBox.Enabled = false;
				}
				else
				{
					TrainPowerTypeComboBox.SelectedIndex = (int)pwtype;
				}

				// This raises SelectedIndexChanged, but the handler returns at once because
				// m_bInitialized is still false.
				TrainTransportationTypeComboBox.SelectedIndex = (int)trpttype;

				OperationDateComboBox.SelectedIndex = (int)opdatetype;

				IDTextBox.Text = id;

				//他線直通設定表示
				ToOtherTextBox.Text = GetToOtherSpecifiedString(IsToOtherSpecified());
			}
			else
			{
				// Needs at least one train type in traintypelist, because index 0 is selected
				// directly.
				TrainTypeComboBox.SelectedIndex = 0;

				// In multiple mode the ID, name and number are hidden, and the defaults below are
				// preselected; index 1 is the second power item.
				IDTextBox.Visible = false;
				NameTextBox.Visible = false;
				NameNumericUpDown.Visible = false;

				TrainPowerTypeComboBox.SelectedIndex = 1;
				TrainTransportationTypeComboBox.SelectedIndex = 0;
				OperationDateComboBox.SelectedIndex = 0;

				ToOtherTextBox.Text = "";
				// Through-running cannot be edited for several trains at once.
				ToOtherSettingButton.Enabled = false;
			}
			
			// From here on, TrainTransportationTypeComboBox_SelectedIndexChanged acts on user
			// changes.
			m_bInitialized = true;
		}

		private void OKButton_Click(object sender, EventArgs e)
		{
			// -1 happens when the power combo was left unselected for a locomotive train;
			// ElectricPower is then stored.
			if (TrainPowerTypeComboBox.SelectedIndex == -1)
			{
				pwtype = DiagramEnums.PowerType.ElectricPower;
			}
			else
			{
				pwtype = (DiagramEnums.PowerType)TrainPowerTypeComboBox.SelectedIndex;
			}
			// No -1 fallback; Load selects an item in this combo on both paths.
			trpttype = (DiagramEnums.TransportationType)TrainTransportationTypeComboBox.SelectedIndex;

			if (TrainTypeComboBox.SelectedIndex == -1)
			{
				type = 0;
			}
			else
			{
				type = TrainTypeComboBox.SelectedIndex;
			}
			
			if (OperationDateComboBox.SelectedIndex == -1)
			{
				opdatetype = DiagramEnums.OperationDateType.EverydayOperation;
			}
			else
			{
				opdatetype = (DiagramEnums.OperationDateType)OperationDateComboBox.SelectedIndex;
			}

			// In multiple mode these hidden controls were never filled, so id and name come back
			// empty and namenum 0.
			id = IDTextBox.Text;
			trnname = NameTextBox.Text;
			namenum = (int)NameNumericUpDown.Value;
		}

		private void TrainTransportationTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_bInitialized)
			{
				return;
			}

			// Freight and locomotive force power index 0 and lock the combo.
			if (TrainTransportationTypeComboBox.SelectedIndex == (int)DiagramEnums.TransportationType.FreightType ||
			    TrainTransportationTypeComboBox.SelectedIndex == (int)DiagramEnums.TransportationType.LocomotiveType)
			{
				TrainPowerTypeComboBox.SelectedIndex = 0;
				TrainPowerTypeComboBox.Enabled = false;
			}
			else
			{
				TrainPowerTypeComboBox.Enabled = true;
				// Restores pwtype, which changes only in OKButton_Click, so the value from
				// construction or the last OK comes back.
				TrainPowerTypeComboBox.SelectedIndex = (int)pwtype;
			}
			// Only the controls are cleared here; the type, trnname and namenum fields are kept.
			// E.g. passenger → deadhead → passenger shows the original name and number again.
			if (TrainTransportationTypeComboBox.SelectedIndex == (int)DiagramEnums.TransportationType.DeadheadType ||
			    TrainTransportationTypeComboBox.SelectedIndex == (int)DiagramEnums.TransportationType.LocomotiveType)
			{
				//無し以外は選択不能にする
				TrainTypeComboBox.SelectedIndex = 0;
				TrainTypeComboBox.Enabled = false;

				//列車名も初期化して選択不能に
				NameTextBox.Text = "";
				NameTextBox.Enabled = false;

				//列車号数も初期化して選択不能に
				NameNumericUpDown.Value = (decimal)0;
				NameNumericUpDown.Enabled = false;
			}
			else
			{
				//列車種別もいじれるように
				TrainTypeComboBox.Enabled = true;
				//保存しておいた値を表示。
				if (TrainTypeComboBox.Items.Count > type)
				{
					TrainTypeComboBox.SelectedIndex = type;
				}

				//列車名もいじれるように
				NameTextBox.Enabled = true;
				NameTextBox.Text = trnname;

				//列車号数もいじれるように
				NameNumericUpDown.Enabled = true;
				if (namenum >= NameNumericUpDown.Minimum && namenum <= NameNumericUpDown.Maximum)
				{
					NameNumericUpDown.Value = namenum;
				}
			}
		}

		private void FormTrain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The error texts and title are fetched on every close attempt, whatever the result.
			MultiLanguage.MultiLanguageInterface multiLanguageInterface = new MultiLanguage.MultiLanguageInterface();
			string noTrainIDText, trainIDDuplicatedText;
			string trainIDWithSubCarIsInvalidText, errorOccurredTitleText;
			noTrainIDText = multiLanguageInterface.Get_NoTrainIDSpecified(m_Culture);
			trainIDDuplicatedText = multiLanguageInterface.Get_TrainIDDuplicated(m_Culture);
			trainIDWithSubCarIsInvalidText = multiLanguageInterface.Get_TrainIDWithSubCarIsInvalid(m_Culture);
			errorOccurredTitleText = multiLanguageInterface.Get_ErrorOccurredTitle(m_Culture);

			string sub_cars_key_str = "";
			// Only the key string for the current culture is checked: the Japanese one for ja-JP,
			// the other for any other culture.
			if (m_Culture.Name == "ja-JP")
			{
				sub_cars_key_str = FunctionLib.FixedValues.SUBCARS_KEY_STRING_J;
			}
			else
			{
				sub_cars_key_str = FunctionLib.FixedValues.SUBCARS_KEY_STRING;
			}

			// Checks run only for an OK close; Cancel or the window's close box closes without
			// them.
			if (this.DialogResult == DialogResult.OK)
			{
				//情報が複数であったらクローズ可能
				if (m_bIsMultiple)
				{
					return;
				}

				//IDが空は不正
				if (IDTextBox.Text == "")
				{
					// Setting e.Cancel keeps the dialog open so the user can correct the ID.
					MessageBox.Show(noTrainIDText, errorOccurredTitleText, 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					e.Cancel = true;
					return;
				}

				//IDが重複は不正
				if (idlist.Contains(IDTextBox.Text))
				{
					// List.Contains compares exactly (case-sensitive), so "101m" does not clash
					// with "101M".
					MessageBox.Show(trainIDDuplicatedText, errorOccurredTitleText, 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					e.Cancel = true;
					return;
				}

				//需要トレース機能のために付加部がついている場合は不正
				//00M999[++00-01][&&1-1]
				if (IDTextBox.Text.Contains(sub_cars_key_str))
				{
					// string.Contains is an ordinal, case-sensitive search for the key anywhere in
					// the ID.
					MessageBox.Show(trainIDWithSubCarIsInvalidText, errorOccurredTitleText, 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					e.Cancel = true;
					return;
				}
			}
		}
		
		private void ToOtherSettingButton_Click(object sender, EventArgs e)
		{
			// The child dialog starts from the current flags. Only an OK result writes them back
			// here, and the caller still reads them through the properties.
			Form_ToOtherLine form_ToOtherLine = new Form_ToOtherLine(toother_begin, toother_begin_reverse, toother_end, toother_end_reverse, toother_middle);

			DialogResult dialogResult = form_ToOtherLine.ShowDialog();

			//データ取り出し処理
			if (dialogResult == DialogResult.OK)
			{
				toother_begin = form_ToOtherLine.ToOther_Begin;
				toother_begin_reverse = form_ToOtherLine.ToOther_Begin_Reverse;
				toother_end = form_ToOtherLine.ToOther_End;
				toother_end_reverse = form_ToOtherLine.ToOther_End_Reverse;
				toother_middle = form_ToOtherLine.ToOther_Middle;

				ToOtherTextBox.Text = GetToOtherSpecifiedString(IsToOtherSpecified());
			}

		}
		
		//========================
		// Form デザイナで生成された領域
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox specialSettingGroupBox;
		private System.Windows.Forms.Button ToOtherSettingButton;
		private System.Windows.Forms.TextBox ToOtherTextBox;
		private System.Windows.Forms.Label ToOthersLabel;
		private System.Windows.Forms.Label TransportationTypeLabel;
		private System.Windows.Forms.ComboBox TrainTransportationTypeComboBox;
		private System.Windows.Forms.ComboBox TrainPowerTypeComboBox;
		private System.Windows.Forms.Label PowerTypeLabel;
		private System.Windows.Forms.Label OperationDayLabel;
		private System.Windows.Forms.ComboBox OperationDateComboBox;
		private System.Windows.Forms.GroupBox basicSettingGroupBox;
		private System.Windows.Forms.Label TrainTypeLabel;
		private System.Windows.Forms.ComboBox TrainTypeComboBox;
		private System.Windows.Forms.TextBox IDTextBox;
		private System.Windows.Forms.Label TrainIDLabel;
		private System.Windows.Forms.Label TrainNameLabel;
		private System.Windows.Forms.TextBox NameTextBox;
		private System.Windows.Forms.Label SpecialTrainNumberLabel;
		private System.Windows.Forms.NumericUpDown NameNumericUpDown;
		private System.Windows.Forms.Button CancelButton;
		private System.Windows.Forms.Button OKButton;
		/// <summary>
		/// Disposes the designer component container, if one was created, before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Creates and lays out the controls and wires the Load, FormClosing, Click and
		/// SelectedIndexChanged handlers. OK and Cancel carry DialogResult values, so clicking
		/// either closes a modal dialog with that result. NameNumericUpDown allows 0 to 1000, and
		/// Load replaces the Japanese design-time texts and items.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTrain));
			this.specialSettingGroupBox = new System.Windows.Forms.GroupBox();
			this.ToOtherSettingButton = new System.Windows.Forms.Button();
			this.ToOtherTextBox = new System.Windows.Forms.TextBox();
			this.ToOthersLabel = new System.Windows.Forms.Label();
			this.TransportationTypeLabel = new System.Windows.Forms.Label();
			this.TrainTransportationTypeComboBox = new System.Windows.Forms.ComboBox();
			this.TrainPowerTypeComboBox = new System.Windows.Forms.ComboBox();
			this.PowerTypeLabel = new System.Windows.Forms.Label();
			this.OperationDayLabel = new System.Windows.Forms.Label();
			this.OperationDateComboBox = new System.Windows.Forms.ComboBox();
			this.basicSettingGroupBox = new System.Windows.Forms.GroupBox();
			this.TrainTypeLabel = new System.Windows.Forms.Label();
			this.TrainTypeComboBox = new System.Windows.Forms.ComboBox();
			this.IDTextBox = new System.Windows.Forms.TextBox();
			this.TrainIDLabel = new System.Windows.Forms.Label();
			this.TrainNameLabel = new System.Windows.Forms.Label();
			this.NameTextBox = new System.Windows.Forms.TextBox();
			this.SpecialTrainNumberLabel = new System.Windows.Forms.Label();
			this.NameNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.CancelButton = new System.Windows.Forms.Button();
			this.OKButton = new System.Windows.Forms.Button();
			this.specialSettingGroupBox.SuspendLayout();
			this.basicSettingGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NameNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// specialSettingGroupBox
			// 
			this.specialSettingGroupBox.Controls.Add(this.ToOtherSettingButton);
			this.specialSettingGroupBox.Controls.Add(this.ToOtherTextBox);
			this.specialSettingGroupBox.Controls.Add(this.ToOthersLabel);
			this.specialSettingGroupBox.Controls.Add(this.TransportationTypeLabel);
			this.specialSettingGroupBox.Controls.Add(this.TrainTransportationTypeComboBox);
			this.specialSettingGroupBox.Controls.Add(this.TrainPowerTypeComboBox);
			this.specialSettingGroupBox.Controls.Add(this.PowerTypeLabel);
			this.specialSettingGroupBox.Controls.Add(this.OperationDayLabel);
			this.specialSettingGroupBox.Controls.Add(this.OperationDateComboBox);
			this.specialSettingGroupBox.Location = new System.Drawing.Point(16, 177);
			this.specialSettingGroupBox.Name = "specialSettingGroupBox";
			this.specialSettingGroupBox.Size = new System.Drawing.Size(525, 112);
			this.specialSettingGroupBox.TabIndex = 17;
			this.specialSettingGroupBox.TabStop = false;
			this.specialSettingGroupBox.Text = "特殊設定";
			// 
			// ToOtherSettingButton
			// 
			this.ToOtherSettingButton.Location = new System.Drawing.Point(426, 61);
			this.ToOtherSettingButton.Name = "ToOtherSettingButton";
			this.ToOtherSettingButton.Size = new System.Drawing.Size(75, 23);
			this.ToOtherSettingButton.TabIndex = 17;
			this.ToOtherSettingButton.Text = "設定";
			this.ToOtherSettingButton.UseVisualStyleBackColor = true;
			this.ToOtherSettingButton.Click += new System.EventHandler(this.ToOtherSettingButton_Click);
			// 
			// ToOtherTextBox
			// 
			this.ToOtherTextBox.Location = new System.Drawing.Point(306, 75);
			this.ToOtherTextBox.Name = "ToOtherTextBox";
			this.ToOtherTextBox.ReadOnly = true;
			this.ToOtherTextBox.Size = new System.Drawing.Size(97, 19);
			this.ToOtherTextBox.TabIndex = 16;
			// 
			// ToOthersLabel
			// 
			this.ToOthersLabel.AutoSize = true;
			this.ToOthersLabel.Location = new System.Drawing.Point(220, 78);
			this.ToOthersLabel.Name = "ToOthersLabel";
			this.ToOthersLabel.Size = new System.Drawing.Size(63, 12);
			this.ToOthersLabel.TabIndex = 15;
			this.ToOthersLabel.Text = "他線へ直通";
			// 
			// TransportationTypeLabel
			// 
			this.TransportationTypeLabel.AutoSize = true;
			this.TransportationTypeLabel.Location = new System.Drawing.Point(222, 35);
			this.TransportationTypeLabel.Name = "TransportationTypeLabel";
			this.TransportationTypeLabel.Size = new System.Drawing.Size(53, 12);
			this.TransportationTypeLabel.TabIndex = 13;
			this.TransportationTypeLabel.Text = "輸送種別";
			// 
			// TrainTransportationTypeComboBox
			// 
			this.TrainTransportationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TrainTransportationTypeComboBox.FormattingEnabled = true;
			this.TrainTransportationTypeComboBox.Items.AddRange(new object[] {
			"旅客列車",
			"貨物列車",
			"回送列車",
			"単行機関車列車"});
			this.TrainTransportationTypeComboBox.Location = new System.Drawing.Point(303, 31);
			this.TrainTransportationTypeComboBox.Name = "TrainTransportationTypeComboBox";
			this.TrainTransportationTypeComboBox.Size = new System.Drawing.Size(100, 20);
			this.TrainTransportationTypeComboBox.TabIndex = 7;
			this.TrainTransportationTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.TrainTransportationTypeComboBox_SelectedIndexChanged);
			// 
			// TrainPowerTypeComboBox
			// 
			this.TrainPowerTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TrainPowerTypeComboBox.FormattingEnabled = true;
			this.TrainPowerTypeComboBox.Items.AddRange(new object[] {
			"客車",
			"電車",
			"気動車"});
			this.TrainPowerTypeComboBox.Location = new System.Drawing.Point(100, 31);
			this.TrainPowerTypeComboBox.Name = "TrainPowerTypeComboBox";
			this.TrainPowerTypeComboBox.Size = new System.Drawing.Size(100, 20);
			this.TrainPowerTypeComboBox.TabIndex = 6;
			// 
			// PowerTypeLabel
			// 
			this.PowerTypeLabel.AutoSize = true;
			this.PowerTypeLabel.Location = new System.Drawing.Point(17, 35);
			this.PowerTypeLabel.Name = "PowerTypeLabel";
			this.PowerTypeLabel.Size = new System.Drawing.Size(53, 12);
			this.PowerTypeLabel.TabIndex = 11;
			this.PowerTypeLabel.Text = "動力種別";
			// 
			// OperationDayLabel
			// 
			this.OperationDayLabel.AutoSize = true;
			this.OperationDayLabel.Location = new System.Drawing.Point(17, 78);
			this.OperationDayLabel.Name = "OperationDayLabel";
			this.OperationDayLabel.Size = new System.Drawing.Size(41, 12);
			this.OperationDayLabel.TabIndex = 14;
			this.OperationDayLabel.Text = "運転日";
			// 
			// OperationDateComboBox
			// 
			this.OperationDateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.OperationDateComboBox.FormattingEnabled = true;
			this.OperationDateComboBox.Items.AddRange(new object[] {
			"毎日運転",
			"季節列車",
			"指定日運転",
			"指定日運休"});
			this.OperationDateComboBox.Location = new System.Drawing.Point(100, 74);
			this.OperationDateComboBox.Name = "OperationDateComboBox";
			this.OperationDateComboBox.Size = new System.Drawing.Size(100, 20);
			this.OperationDateComboBox.TabIndex = 8;
			// 
			// basicSettingGroupBox
			// 
			this.basicSettingGroupBox.Controls.Add(this.TrainTypeLabel);
			this.basicSettingGroupBox.Controls.Add(this.TrainTypeComboBox);
			this.basicSettingGroupBox.Controls.Add(this.IDTextBox);
			this.basicSettingGroupBox.Controls.Add(this.TrainIDLabel);
			this.basicSettingGroupBox.Controls.Add(this.TrainNameLabel);
			this.basicSettingGroupBox.Controls.Add(this.NameTextBox);
			this.basicSettingGroupBox.Controls.Add(this.SpecialTrainNumberLabel);
			this.basicSettingGroupBox.Controls.Add(this.NameNumericUpDown);
			this.basicSettingGroupBox.Location = new System.Drawing.Point(16, 18);
			this.basicSettingGroupBox.Name = "basicSettingGroupBox";
			this.basicSettingGroupBox.Size = new System.Drawing.Size(397, 139);
			this.basicSettingGroupBox.TabIndex = 16;
			this.basicSettingGroupBox.TabStop = false;
			this.basicSettingGroupBox.Text = "基本設定";
			// 
			// TrainTypeLabel
			// 
			this.TrainTypeLabel.AutoSize = true;
			this.TrainTypeLabel.Location = new System.Drawing.Point(17, 31);
			this.TrainTypeLabel.Name = "TrainTypeLabel";
			this.TrainTypeLabel.Size = new System.Drawing.Size(53, 12);
			this.TrainTypeLabel.TabIndex = 8;
			this.TrainTypeLabel.Text = "列車種別";
			// 
			// TrainTypeComboBox
			// 
			this.TrainTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TrainTypeComboBox.FormattingEnabled = true;
			this.TrainTypeComboBox.Items.AddRange(new object[] {
			"普通",
			"急行",
			"特急"});
			this.TrainTypeComboBox.Location = new System.Drawing.Point(90, 27);
			this.TrainTypeComboBox.Name = "TrainTypeComboBox";
			this.TrainTypeComboBox.Size = new System.Drawing.Size(100, 20);
			this.TrainTypeComboBox.TabIndex = 2;
			// 
			// IDTextBox
			// 
			this.IDTextBox.Location = new System.Drawing.Point(283, 28);
			this.IDTextBox.Name = "IDTextBox";
			this.IDTextBox.Size = new System.Drawing.Size(100, 19);
			this.IDTextBox.TabIndex = 3;
			// 
			// TrainIDLabel
			// 
			this.TrainIDLabel.AutoSize = true;
			this.TrainIDLabel.Location = new System.Drawing.Point(216, 31);
			this.TrainIDLabel.Name = "TrainIDLabel";
			this.TrainIDLabel.Size = new System.Drawing.Size(53, 12);
			this.TrainIDLabel.TabIndex = 2;
			this.TrainIDLabel.Text = "列車番号";
			// 
			// TrainNameLabel
			// 
			this.TrainNameLabel.AutoSize = true;
			this.TrainNameLabel.Location = new System.Drawing.Point(216, 67);
			this.TrainNameLabel.Name = "TrainNameLabel";
			this.TrainNameLabel.Size = new System.Drawing.Size(41, 12);
			this.TrainNameLabel.TabIndex = 3;
			this.TrainNameLabel.Text = "列車名";
			// 
			// NameTextBox
			// 
			this.NameTextBox.Location = new System.Drawing.Point(283, 64);
			this.NameTextBox.Name = "NameTextBox";
			this.NameTextBox.Size = new System.Drawing.Size(100, 19);
			this.NameTextBox.TabIndex = 4;
			// 
			// SpecialTrainNumberLabel
			// 
			this.SpecialTrainNumberLabel.AutoSize = true;
			this.SpecialTrainNumberLabel.Location = new System.Drawing.Point(347, 105);
			this.SpecialTrainNumberLabel.Name = "SpecialTrainNumberLabel";
			this.SpecialTrainNumberLabel.Size = new System.Drawing.Size(17, 12);
			this.SpecialTrainNumberLabel.TabIndex = 4;
			this.SpecialTrainNumberLabel.Text = "号";
			// 
			// NameNumericUpDown
			// 
			this.NameNumericUpDown.Location = new System.Drawing.Point(283, 101);
			this.NameNumericUpDown.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.NameNumericUpDown.Name = "NameNumericUpDown";
			this.NameNumericUpDown.Size = new System.Drawing.Size(58, 19);
			this.NameNumericUpDown.TabIndex = 5;
			// 
			// CancelButton
			// 
			this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton.Location = new System.Drawing.Point(458, 86);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Size = new System.Drawing.Size(75, 24);
			this.CancelButton.TabIndex = 15;
			this.CancelButton.Text = "キャンセル";
			this.CancelButton.UseVisualStyleBackColor = true;
			// 
			// OKButton
			// 
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(458, 37);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 24);
			this.OKButton.TabIndex = 14;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// FormTrain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(553, 306);
			this.Controls.Add(this.specialSettingGroupBox);
			this.Controls.Add(this.basicSettingGroupBox);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.OKButton);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormTrain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "列車情報変更";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormTrain_FormClosing);
			this.Load += new System.EventHandler(this.FormTrain_Load);
			this.specialSettingGroupBox.ResumeLayout(false);
			this.specialSettingGroupBox.PerformLayout();
			this.basicSettingGroupBox.ResumeLayout(false);
			this.basicSettingGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NameNumericUpDown)).EndInit();
			this.ResumeLayout(false);
			
		}
		// Form デザイナで生成された領域ーここまでーーー
		//=====================
		
	}
}
