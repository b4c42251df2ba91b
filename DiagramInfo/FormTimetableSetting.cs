/*
 * Edits a TimeTableSetting passed to the constructor through two groups of radio buttons. On load
 * it localizes its captions for the culture captured at construction, then selects radio buttons
 * from the setting's two flags. Pressing OK writes the radio button state back into that same
 * setting object. Cancel closes without touching it. Each group maps its two buttons onto one
 * boolean.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MultiLanguage;
using System.Globalization;

namespace DiagramInfo
{
	public class FormTimetableSetting : System.Windows.Forms.Form
	{
		#region 構築/消滅
		/// <summary>
		/// Leaves setting and m_Culture unassigned, while the Load and OK handlers read them.
		/// </summary>
		public FormTimetableSetting()
		{
			InitializeComponent();
			
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormTimetableSetting( TimeTableSetting stg )
		{
			InitializeComponent();

			this.setting = stg;
			// The culture is fixed here, so captions follow the culture that was current at
			// construction, not at load.
			this.m_Culture = CultureInfo.CurrentCulture ;
		}

		#endregion

		/// <summary>
		/// Each fetched string replaces the Japanese text set in InitializeComponent, so this must
		/// run after that method has created the controls.
		/// </summary>
		private void IntializeMessageInCurrentLanguage()
		{
			MultiLanguageInterface mli_ = new MultiLanguageInterface();
			string title   = mli_.Get_TimeTableDialogTitle( m_Culture );
			string stopStr = mli_.Get_OperationalStop( m_Culture );
			string passage = mli_.Get_PassageOnTimetableSettingDialog( m_Culture );
			string time    = mli_.Get_TimeWithBracesOnTimetableSettingDialog( m_Culture );
			string second  = mli_.Get_MinuteOrSecondOnTimetableSettingDialog( m_Culture );
			string minute  = mli_.Get_MinuteOnTimetableSettingDialog( m_Culture );
			string seconde = mli_.Get_SecondOnTimetableSettingDialog( m_Culture );
			string cancel  = mli_.Get_Cancel( m_Culture );

			this.Text                          = title;
			this.operationalStopGroupBox.Text  = stopStr;
			this.PassageRadioButton.Text       = passage;
			this.TimeRadioButton.Text          = time;
			this.minuteSecondsGroupBox.Text    = second;
			this.MinuteRadioButton.Text        = minute;
			this.SecondRadioButton.Text        = seconde;
			this.CancelButton.Text             = cancel;
		}

		private void FormTimetableSetting_Load(object sender, System.EventArgs e)
		{
			IntializeMessageInCurrentLanguage();

			//ラジオボタン初期化処理
			if (!this.setting.OperationalStopType)//時刻と()
			{
				// The designer checks Passage by default, so only a false flag needs a change, and
				// selecting Time unchecks Passage.
				this.TimeRadioButton.Select();
			}

			// A true flag selects seconds; otherwise the designer's default of Minute stays
			// checked.
			if ( this.setting.SecondDisplayType )//秒表示
			{
				this.SecondRadioButton.Select();
			}
		}

		/// <summary>
		/// OKButton's DialogResult is OK, so the form closes after this handler runs. A checked
		/// Passage button stores true, and a checked Second button stores true.
		/// </summary>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			//運転停車コントロール
			if (this.PassageRadioButton.Checked)
			{
				this.setting.OperationalStopType = true;
			}
			else
			{
				this.setting.OperationalStopType = false;
			}
			//分/秒表示コントロール
			if (this.SecondRadioButton.Checked)
			{
				this.setting.SecondDisplayType = true;
			}
			else
			{
				this.setting.SecondDisplayType = false;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTimetableSetting));
			this.operationalStopGroupBox = new System.Windows.Forms.GroupBox();
			this.TimeRadioButton = new System.Windows.Forms.RadioButton();
			this.PassageRadioButton = new System.Windows.Forms.RadioButton();
			this.minuteSecondsGroupBox = new System.Windows.Forms.GroupBox();
			this.MinuteRadioButton = new System.Windows.Forms.RadioButton();
			this.SecondRadioButton = new System.Windows.Forms.RadioButton();
			this.CancelButton = new System.Windows.Forms.Button();
			this.OKButton = new System.Windows.Forms.Button();
			this.operationalStopGroupBox.SuspendLayout();
			this.minuteSecondsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// operationalStopGroupBox
			// 
			this.operationalStopGroupBox.Controls.Add(this.TimeRadioButton);
			this.operationalStopGroupBox.Controls.Add(this.PassageRadioButton);
			this.operationalStopGroupBox.Location = new System.Drawing.Point(22, 23);
			this.operationalStopGroupBox.Name = "operationalStopGroupBox";
			this.operationalStopGroupBox.Size = new System.Drawing.Size(146, 100);
			this.operationalStopGroupBox.TabIndex = 4;
			this.operationalStopGroupBox.TabStop = false;
			this.operationalStopGroupBox.Text = "運転停車";
			// 
			// TimeRadioButton
			// 
			this.TimeRadioButton.AutoSize = true;
			this.TimeRadioButton.Location = new System.Drawing.Point(17, 62);
			this.TimeRadioButton.Name = "TimeRadioButton";
			this.TimeRadioButton.Size = new System.Drawing.Size(107, 16);
			this.TimeRadioButton.TabIndex = 1;
			this.TimeRadioButton.Text = "括弧付時刻表示";
			this.TimeRadioButton.UseVisualStyleBackColor = true;
			// 
			// PassageRadioButton
			// 
			this.PassageRadioButton.AutoSize = true;
			this.PassageRadioButton.Checked = true;
			this.PassageRadioButton.Location = new System.Drawing.Point(17, 28);
			this.PassageRadioButton.Name = "PassageRadioButton";
			this.PassageRadioButton.Size = new System.Drawing.Size(71, 16);
			this.PassageRadioButton.TabIndex = 0;
			this.PassageRadioButton.TabStop = true;
			this.PassageRadioButton.Text = "通過表示";
			this.PassageRadioButton.UseVisualStyleBackColor = true;
			// 
			// minuteSecondsGroupBox
			// 
			this.minuteSecondsGroupBox.Controls.Add(this.MinuteRadioButton);
			this.minuteSecondsGroupBox.Controls.Add(this.SecondRadioButton);
			this.minuteSecondsGroupBox.Location = new System.Drawing.Point(22, 129);
			this.minuteSecondsGroupBox.Name = "minuteSecondsGroupBox";
			this.minuteSecondsGroupBox.Size = new System.Drawing.Size(146, 100);
			this.minuteSecondsGroupBox.TabIndex = 7;
			this.minuteSecondsGroupBox.TabStop = false;
			this.minuteSecondsGroupBox.Text = "分/秒表示";
			// 
			// MinuteRadioButton
			// 
			this.MinuteRadioButton.AutoSize = true;
			this.MinuteRadioButton.Checked = true;
			this.MinuteRadioButton.Location = new System.Drawing.Point(17, 29);
			this.MinuteRadioButton.Name = "MinuteRadioButton";
			this.MinuteRadioButton.Size = new System.Drawing.Size(59, 16);
			this.MinuteRadioButton.TabIndex = 1;
			this.MinuteRadioButton.TabStop = true;
			this.MinuteRadioButton.Text = "分表示";
			this.MinuteRadioButton.UseVisualStyleBackColor = true;
			// 
			// SecondRadioButton
			// 
			this.SecondRadioButton.AutoSize = true;
			this.SecondRadioButton.Location = new System.Drawing.Point(17, 63);
			this.SecondRadioButton.Name = "SecondRadioButton";
			this.SecondRadioButton.Size = new System.Drawing.Size(59, 16);
			this.SecondRadioButton.TabIndex = 0;
			this.SecondRadioButton.Text = "秒表示";
			this.SecondRadioButton.UseVisualStyleBackColor = true;
			// 
			// CancelButton
			// 
			this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton.Location = new System.Drawing.Point(207, 82);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Size = new System.Drawing.Size(75, 23);
			this.CancelButton.TabIndex = 6;
			this.CancelButton.Text = "キャンセル";
			this.CancelButton.UseVisualStyleBackColor = true;
			// 
			// OKButton
			// 
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(207, 36);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 5;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// FormTimetableSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(314, 252);
			this.Controls.Add(this.operationalStopGroupBox);
			this.Controls.Add(this.minuteSecondsGroupBox);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.OKButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormTimetableSetting";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "時刻表設定";
			this.Load += new System.EventHandler(this.FormTimetableSetting_Load);
			this.operationalStopGroupBox.ResumeLayout(false);
			this.operationalStopGroupBox.PerformLayout();
			this.minuteSecondsGroupBox.ResumeLayout(false);
			this.minuteSecondsGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region 部品

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		private GroupBox operationalStopGroupBox;
		private RadioButton TimeRadioButton;
		private RadioButton PassageRadioButton;
		private GroupBox minuteSecondsGroupBox;
		private RadioButton MinuteRadioButton;
		private RadioButton SecondRadioButton;

		/// <summary>
		/// Shared with the caller, because OKButton_Click changes this object in place.
		/// </summary>
		private TimeTableSetting setting;

		private CultureInfo m_Culture;
		private Button CancelButton;
		private Button OKButton;

		#endregion

	}
}
