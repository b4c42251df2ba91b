/*
 * Implements a modal dialog that edits a stop's departure time, its dwell time and its stop type.
 * The caller passes the current values to the constructor, shows the dialog, and reads them back
 * through the three getters. On load, labels and combo items are filled with text for the current
 * culture, and the spin boxes are seeded from the departure time and from departure minus dwell
 * (arrival). Pressing OK rebuilds the three fields from the controls. After Cancel the getters
 * still return the constructor's values, because nothing else writes the fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

using DiagramInfo;
using MultiLanguage;
using FunctionLib;

namespace DiagramPictureBox
{
	/// <summary>
	/// Dialog for setting the arrival/departure time and the stop type of a stop.
	/// </summary>
	public class FormStopTime : System.Windows.Forms.Form
	{
		// member variables
		private DateTime deptime;
		/// <summary>
		/// Dwell span from arrival to departure; arrival is always derived as deptime minus this
		/// value, never stored.
		/// </summary>
		private TimeSpan stoptime;
		private DiagramEnums.StopType stptype;
		/// <summary>
		/// Culture used for every localized string lookup; it is assigned only by the
		/// three-argument constructor.
		/// </summary>
		private CultureInfo m_Culture;

		private System.Windows.Forms.Button _CancelButton;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.ComboBox StopTypeComboBox;
		private System.Windows.Forms.Label StopTypeLabel;
		private System.Windows.Forms.Label ArrivalSecondLabel;
		private System.Windows.Forms.NumericUpDown ArrSecondNumericUpDown;
		private System.Windows.Forms.Label ArrivalMinuteLabel;
		private System.Windows.Forms.Label ArrivalHourLabel;
		private System.Windows.Forms.NumericUpDown ArrMinuteNumericUpDown;
		private System.Windows.Forms.NumericUpDown ArrHourNumericUpDown;
		private System.Windows.Forms.Label ArrivalLabel;
		private System.Windows.Forms.Label DepartureSecondLabel;
		private System.Windows.Forms.NumericUpDown DepSecondNumericUpDown;
		private System.Windows.Forms.Label DepartureMinuteLabel;
		private System.Windows.Forms.Label DepartureHourLabel;
		private System.Windows.Forms.NumericUpDown DepMinuteNumericUpDown;
		private System.Windows.Forms.NumericUpDown DepHourNumericUpDown;
		private System.Windows.Forms.Label DepartureLabel;
		private System.ComponentModel.IContainer components;

		//==================
		// methods
		//==================
		// constructor
		public FormStopTime ()
		{
			InitializeComponent ();
		}
		public FormStopTime ( DateTime deptime, TimeSpan stoptime, DiagramEnums.StopType stptype )
		{
			InitializeComponent ();

			// The fields keep these inputs until OK is pressed, so a cancelled dialog hands them
			// back unchanged.
			this.deptime = deptime;
			this.stoptime = stoptime;
			this.stptype = stptype;
			
			m_Culture = CultureInfo.CurrentCulture ;
		}
		
		// initialization of Form Visualization
		private void InitializeMessageInCurrentLanguage ()
		{
			MultiLanguageInterface mlinterface = new MultiLanguageInterface ();

			string FormStopTimeTitle = mlinterface.Get_StopTimeDialogTitle ( m_Culture );
			string ArrivalLabelForm = mlinterface.Get_ArrivalTimeTitle ( m_Culture );
			string DepartureLabelForm = mlinterface.Get_DepartureTimeTitle ( m_Culture );
			string HourLabelForm = mlinterface.Get_HourOnTrainOperationDialog ( m_Culture );
			string MinuteLabelForm = mlinterface.Get_MinuteOnTrainOperationDialog ( m_Culture );
			string SecondLabelForm = mlinterface.Get_SecondOnTrainOperationDialog ( m_Culture );
			string StopTypeLabelForm = mlinterface.Get_StopType ( m_Culture );
			string CancelForm = mlinterface.Get_Cancel ( m_Culture );

			this.Text = FormStopTimeTitle;
			this.ArrivalLabel.Text = ArrivalLabelForm;
			this.DepartureLabel.Text = DepartureLabelForm;
			this.ArrivalHourLabel.Text = HourLabelForm;
			this.ArrivalMinuteLabel.Text = MinuteLabelForm;
			this.ArrivalSecondLabel.Text = SecondLabelForm;
			this.DepartureHourLabel.Text = HourLabelForm;
			this.DepartureMinuteLabel.Text = MinuteLabelForm;
			this.DepartureSecondLabel.Text = SecondLabelForm;
			this.StopTypeLabel.Text = StopTypeLabelForm;
			this._CancelButton.Text = CancelForm;

			return;
		}
		// initialization of StopTypeComboBox Visualization
		private void InitializeStopTypeComboBoxInCurrentLanguage ()
		{
			MultiLanguageInterface mlinterface = new MultiLanguageInterface ();

			// item list for StopType
			string NormalStop = mlinterface.Get_NormalStop ( m_Culture );
			string OperationalStop = mlinterface.Get_OperationalStop ( m_Culture );

			// Clearing replaces the designer's fixed items, so index 0 is always the normal stop
			// and index 1 the operational stop, matching the switches in the load and OK handlers.
			this.StopTypeComboBox.Items.Clear (); 
			this.StopTypeComboBox.Items.Add ( NormalStop );
			this.StopTypeComboBox.Items.Add ( OperationalStop );

			return;
		}

		// get parameters
		public DateTime GetDepartureTime ()
		{
			return deptime;
		}
		public TimeSpan GetStopTimeSpan ()
		{
			return stoptime;
		}
		public DiagramEnums.StopType GetStopType ()
		{
			return stptype;
		}

		// window-system event function
		private void FormStopTime_Load(object sender, System.EventArgs e)
		{
			// initialization of form visualization in current language
			InitializeMessageInCurrentLanguage ();

			// initialization of ComboBox message in current language
			InitializeStopTypeComboBoxInCurrentLanguage ();

			// initialization of NumericUpDown-elements
			DepHourNumericUpDown.Value = deptime.Hour;
			DepMinuteNumericUpDown.Value = deptime.Minute;
			DepSecondNumericUpDown.Value = deptime.Second;
			// DateTime minus TimeSpan handles crossing midnight: a departure at 10:05:00 with a
			// 00:02:30 dwell shows 10:02:30, and 00:01:00 with five minutes shows 23:56:00 from
			// the previous day.
			ArrHourNumericUpDown.Value = ( deptime - stoptime ).Hour;
			ArrMinuteNumericUpDown.Value = ( deptime - stoptime ).Minute;
			ArrSecondNumericUpDown.Value = ( deptime - stoptime ).Second;

			// initialization of ComboBox
			switch ( stptype ) {
				case DiagramEnums.StopType.NormalStopType :
					// This runs after the combo is repopulated, because clearing the items resets
					// the selection.
					StopTypeComboBox.SelectedIndex = 0;
					break;
				case DiagramEnums.StopType.OperationalStopType :
					StopTypeComboBox.SelectedIndex = 1;
					break;
				// Any other stop type is shown as a normal stop.
				default :
					StopTypeComboBox.SelectedIndex = 0;
					break;
			}
		}

		// BUTTON-EVENT HANDLINGS
		// determination of new parameters
		private void OKButton_Click( object sender, EventArgs e )
		{
			// The hour boxes allow up to 24, so the modulo maps 24 to 0 before DateTime rejects
			// it.
			deptime = new DateTime (
				FunctionLib.FixedValues.DEFAULT_YEAR, FunctionLib.FixedValues.DEFAULT_MONTH, FunctionLib.FixedValues.DEFAULT_DAY,
				(int)DepHourNumericUpDown.Value % 24, (int)DepMinuteNumericUpDown.Value, (int)DepSecondNumericUpDown.Value
				);
			// Both times share the same fixed date, so an arrival later than the departure, such
			// as 23:58 against 00:03, gives a negative span rather than one that wraps past
			// midnight.
			stoptime = deptime - new DateTime (
				FunctionLib.FixedValues.DEFAULT_YEAR, FunctionLib.FixedValues.DEFAULT_MONTH, FunctionLib.FixedValues.DEFAULT_DAY, 
				(int)ArrHourNumericUpDown.Value % 24, (int)ArrMinuteNumericUpDown.Value, (int)ArrSecondNumericUpDown.Value
				);

			switch ( StopTypeComboBox.SelectedIndex ) {
				case 0 :
					stptype = DiagramEnums.StopType.NormalStopType;
					break;
				case 1 :
					stptype = DiagramEnums.StopType.OperationalStopType;
					break;
				// With no selection (index -1), the type falls back to a normal stop.
				default :
					stptype = DiagramEnums.StopType.NormalStopType;
					break;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStopTime));
			this._CancelButton = new System.Windows.Forms.Button();
			this.OKButton = new System.Windows.Forms.Button();
			this.StopTypeComboBox = new System.Windows.Forms.ComboBox();
			this.StopTypeLabel = new System.Windows.Forms.Label();
			this.ArrivalSecondLabel = new System.Windows.Forms.Label();
			this.ArrSecondNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.ArrivalMinuteLabel = new System.Windows.Forms.Label();
			this.ArrivalHourLabel = new System.Windows.Forms.Label();
			this.ArrMinuteNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.ArrHourNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.ArrivalLabel = new System.Windows.Forms.Label();
			this.DepartureSecondLabel = new System.Windows.Forms.Label();
			this.DepSecondNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.DepartureMinuteLabel = new System.Windows.Forms.Label();
			this.DepartureHourLabel = new System.Windows.Forms.Label();
			this.DepMinuteNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.DepHourNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.DepartureLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ArrSecondNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ArrMinuteNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ArrHourNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DepSecondNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DepMinuteNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DepHourNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// _CancelButton
			// 
			this._CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._CancelButton.Location = new System.Drawing.Point(404, 71);
			this._CancelButton.Name = "_CancelButton";
			this._CancelButton.Size = new System.Drawing.Size(75, 23);
			this._CancelButton.TabIndex = 35;
			this._CancelButton.Text = "キャンセル";
			this._CancelButton.UseVisualStyleBackColor = true;
			// 
			// OKButton
			// 
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(404, 30);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 34;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// StopTypeComboBox
			// 
			this.StopTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.StopTypeComboBox.FormattingEnabled = true;
			this.StopTypeComboBox.Items.AddRange(new object[] {
            "通常停車",
            "運転停車"});
			this.StopTypeComboBox.Location = new System.Drawing.Point(106, 126);
			this.StopTypeComboBox.Name = "StopTypeComboBox";
			this.StopTypeComboBox.Size = new System.Drawing.Size(121, 20);
			this.StopTypeComboBox.TabIndex = 33;
			// 
			// StopTypeLabel
			// 
			this.StopTypeLabel.AutoSize = true;
			this.StopTypeLabel.Location = new System.Drawing.Point(30, 130);
			this.StopTypeLabel.Name = "StopTypeLabel";
			this.StopTypeLabel.Size = new System.Drawing.Size(53, 12);
			this.StopTypeLabel.TabIndex = 32;
			this.StopTypeLabel.Text = "停車種類";
			// 
			// ArrivalSecondLabel
			// 
			this.ArrivalSecondLabel.AutoSize = true;
			this.ArrivalSecondLabel.Location = new System.Drawing.Point(354, 38);
			this.ArrivalSecondLabel.Name = "ArrivalSecondLabel";
			this.ArrivalSecondLabel.Size = new System.Drawing.Size(17, 12);
			this.ArrivalSecondLabel.TabIndex = 31;
			this.ArrivalSecondLabel.Text = "秒";
			// 
			// ArrSecondNumericUpDown
			// 
			this.ArrSecondNumericUpDown.InterceptArrowKeys = false;
			this.ArrSecondNumericUpDown.Location = new System.Drawing.Point(289, 35);
			this.ArrSecondNumericUpDown.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
			this.ArrSecondNumericUpDown.Name = "ArrSecondNumericUpDown";
			this.ArrSecondNumericUpDown.Size = new System.Drawing.Size(58, 19);
			this.ArrSecondNumericUpDown.TabIndex = 30;
			// 
			// ArrivalMinuteLabel
			// 
			this.ArrivalMinuteLabel.AutoSize = true;
			this.ArrivalMinuteLabel.Location = new System.Drawing.Point(266, 38);
			this.ArrivalMinuteLabel.Name = "ArrivalMinuteLabel";
			this.ArrivalMinuteLabel.Size = new System.Drawing.Size(17, 12);
			this.ArrivalMinuteLabel.TabIndex = 29;
			this.ArrivalMinuteLabel.Text = "分";
			// 
			// ArrivalHourLabel
			// 
			this.ArrivalHourLabel.AutoSize = true;
			this.ArrivalHourLabel.Location = new System.Drawing.Point(171, 38);
			this.ArrivalHourLabel.Name = "ArrivalHourLabel";
			this.ArrivalHourLabel.Size = new System.Drawing.Size(17, 12);
			this.ArrivalHourLabel.TabIndex = 28;
			this.ArrivalHourLabel.Text = "時";
			// 
			// ArrMinuteNumericUpDown
			// 
			this.ArrMinuteNumericUpDown.InterceptArrowKeys = false;
			this.ArrMinuteNumericUpDown.Location = new System.Drawing.Point(201, 35);
			this.ArrMinuteNumericUpDown.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
			this.ArrMinuteNumericUpDown.Name = "ArrMinuteNumericUpDown";
			this.ArrMinuteNumericUpDown.Size = new System.Drawing.Size(58, 19);
			this.ArrMinuteNumericUpDown.TabIndex = 27;
			// 
			// ArrHourNumericUpDown
			// 
			this.ArrHourNumericUpDown.InterceptArrowKeys = false;
			this.ArrHourNumericUpDown.Location = new System.Drawing.Point(106, 35);
			this.ArrHourNumericUpDown.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
			this.ArrHourNumericUpDown.Name = "ArrHourNumericUpDown";
			this.ArrHourNumericUpDown.Size = new System.Drawing.Size(58, 19);
			this.ArrHourNumericUpDown.TabIndex = 26;
			// 
			// ArrivalLabel
			// 
			this.ArrivalLabel.AutoSize = true;
			this.ArrivalLabel.Location = new System.Drawing.Point(28, 38);
			this.ArrivalLabel.Name = "ArrivalLabel";
			this.ArrivalLabel.Size = new System.Drawing.Size(53, 12);
			this.ArrivalLabel.TabIndex = 25;
			this.ArrivalLabel.Text = "到着時刻";
			// 
			// DepartureSecondLabel
			// 
			this.DepartureSecondLabel.AutoSize = true;
			this.DepartureSecondLabel.Location = new System.Drawing.Point(354, 83);
			this.DepartureSecondLabel.Name = "DepartureSecondLabel";
			this.DepartureSecondLabel.Size = new System.Drawing.Size(17, 12);
			this.DepartureSecondLabel.TabIndex = 24;
			this.DepartureSecondLabel.Text = "秒";
			// 
			// DepSecondNumericUpDown
			// 
			this.DepSecondNumericUpDown.InterceptArrowKeys = false;
			this.DepSecondNumericUpDown.Location = new System.Drawing.Point(289, 80);
			this.DepSecondNumericUpDown.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
			this.DepSecondNumericUpDown.Name = "DepSecondNumericUpDown";
			this.DepSecondNumericUpDown.Size = new System.Drawing.Size(58, 19);
			this.DepSecondNumericUpDown.TabIndex = 23;
			// 
			// DepartureMinuteLabel
			// 
			this.DepartureMinuteLabel.AutoSize = true;
			this.DepartureMinuteLabel.Location = new System.Drawing.Point(266, 83);
			this.DepartureMinuteLabel.Name = "DepartureMinuteLabel";
			this.DepartureMinuteLabel.Size = new System.Drawing.Size(17, 12);
			this.DepartureMinuteLabel.TabIndex = 22;
			this.DepartureMinuteLabel.Text = "分";
			// 
			// DepartureHourLabel
			// 
			this.DepartureHourLabel.AutoSize = true;
			this.DepartureHourLabel.Location = new System.Drawing.Point(171, 83);
			this.DepartureHourLabel.Name = "DepartureHourLabel";
			this.DepartureHourLabel.Size = new System.Drawing.Size(17, 12);
			this.DepartureHourLabel.TabIndex = 21;
			this.DepartureHourLabel.Text = "時";
			// 
			// DepMinuteNumericUpDown
			// 
			this.DepMinuteNumericUpDown.InterceptArrowKeys = false;
			this.DepMinuteNumericUpDown.Location = new System.Drawing.Point(201, 80);
			this.DepMinuteNumericUpDown.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
			this.DepMinuteNumericUpDown.Name = "DepMinuteNumericUpDown";
			this.DepMinuteNumericUpDown.Size = new System.Drawing.Size(58, 19);
			this.DepMinuteNumericUpDown.TabIndex = 20;
			// 
			// DepHourNumericUpDown
			// 
			this.DepHourNumericUpDown.InterceptArrowKeys = false;
			this.DepHourNumericUpDown.Location = new System.Drawing.Point(106, 80);
			this.DepHourNumericUpDown.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
			this.DepHourNumericUpDown.Name = "DepHourNumericUpDown";
			this.DepHourNumericUpDown.Size = new System.Drawing.Size(58, 19);
			this.DepHourNumericUpDown.TabIndex = 19;
			// 
			// DepartureLabel
			// 
			this.DepartureLabel.AutoSize = true;
			this.DepartureLabel.Location = new System.Drawing.Point(28, 83);
			this.DepartureLabel.Name = "DepartureLabel";
			this.DepartureLabel.Size = new System.Drawing.Size(53, 12);
			this.DepartureLabel.TabIndex = 18;
			this.DepartureLabel.Text = "出発時刻";
			// 
			// FormStopTime
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(507, 180);
			this.Controls.Add(this._CancelButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.StopTypeComboBox);
			this.Controls.Add(this.StopTypeLabel);
			this.Controls.Add(this.ArrivalSecondLabel);
			this.Controls.Add(this.ArrSecondNumericUpDown);
			this.Controls.Add(this.ArrivalMinuteLabel);
			this.Controls.Add(this.ArrivalHourLabel);
			this.Controls.Add(this.ArrMinuteNumericUpDown);
			this.Controls.Add(this.ArrHourNumericUpDown);
			this.Controls.Add(this.ArrivalLabel);
			this.Controls.Add(this.DepartureSecondLabel);
			this.Controls.Add(this.DepSecondNumericUpDown);
			this.Controls.Add(this.DepartureMinuteLabel);
			this.Controls.Add(this.DepartureHourLabel);
			this.Controls.Add(this.DepMinuteNumericUpDown);
			this.Controls.Add(this.DepHourNumericUpDown);
			this.Controls.Add(this.DepartureLabel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormStopTime";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "時刻設定";
			this.Load += new System.EventHandler(this.FormStopTime_Load);
			((System.ComponentModel.ISupportInitialize)(this.ArrSecondNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ArrMinuteNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ArrHourNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DepSecondNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DepMinuteNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DepHourNumericUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
