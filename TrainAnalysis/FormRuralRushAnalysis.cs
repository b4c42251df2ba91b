/*
 * Collects, for each station, whether it has a high school plus morning and evening target times,
 * then analyzes only the checked stations. Load fills one row per station with defaults of 8:30
 * and 16:00. Analyze validates every checked row, builds three parallel lists in grid order, and
 * runs either TotalAnalysis, showing its result form, or a fresh RuralRushAnalysis, whose results
 * ShowResult lays out in a read-only grid in a new modal window. The btotal flag passed to the
 * constructor decides which path is taken.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MultiLanguage;
using DiagramInfo;
using TempDiagramInfo;
using FunctionLib;
using System.Globalization;

namespace TrainAnalysis
{
	/// <summary>
	/// 地方路線の混雑時間（通学時間）分析の設定ダイアログ（都会路線はFormUrbanRushAnalysis）
	/// 高校のある駅と、その駅の朝・夕方の目標時刻を指定して分析する
	/// </summary>
	public class FormRuralRushAnalysis : Form
	{
		private DiagramInfoInterface dgInfoIntfc = null;

		/// <summary>
		/// Fixed at construction. When true, the checked stations feed TotalAnalysis instead of the
		/// rural result grid.
		/// </summary>
		private bool btotal = false;
		/// <summary>
		/// Built once per dialog and reused on every Analyze click in total mode.
		/// </summary>
		private TotalAnalysis totalanalysis = null;

		private CultureInfo m_Culture;

		public FormRuralRushAnalysis(DiagramInfoInterface dgInfoIntfc,
				TempDiagramInfoInterface tempDgInfoIntfc, ExternalFuncLib externalFuncLib, bool btotal)
		{
			InitializeComponent();

			this.dgInfoIntfc = dgInfoIntfc;
			this.btotal = btotal;

			totalanalysis = new TotalAnalysis(dgInfoIntfc, tempDgInfoIntfc, externalFuncLib);
			m_Culture = CultureInfo.CurrentCulture;
		}

		private void InitializeMessageInCurrentLanguage()
		{
			MultiLanguageInterface m = new MultiLanguageInterface();

			this.Text = m.Get_RuralRushAnalysisSettingDialogTitle(m_Culture);
			HighSchoolColumn.HeaderText = m.Get_IfHighSchoolExists(m_Culture);
			StationColumn.HeaderText = m.Get_HighSchoolStation(m_Culture);
			MorningColumn.HeaderText = m.Get_Morning(m_Culture);
			EveningColumn.HeaderText = m.Get_Evening(m_Culture);
			AnalyzeButton.Text = m.Get_Analyze(m_Culture);
			CloseButton.Text = m.Get_Close(m_Culture);
		}

		/// <summary>
		/// 「H:MM」形式の目標時刻を読む（読めなければnew DateTime(0)）
		/// </summary>
		private DateTime GetSpecifiedTime(object value)
		{
			DateTime time;
			// Exact pattern H:mm in the invariant culture after trimming: "8:30", "08:30" and "
			// 16:00 " parse, while "8:5", "24:00" and "8.30" fail.
			if (value != null && DateTime.TryParseExact(value.ToString().Trim(), "H:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
			{
				// Only hour and minute are kept, on the FixedValues default date. So 0:00 gives
				// nonzero ticks and still counts as a valid time.
				return new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, time.Hour, time.Minute, 0);
			}
			// Zero ticks marks an empty or unreadable cell; the caller tests Ticks == 0.
			return new DateTime(0);
		}

		private void FormRuralRushAnalysis_Load(object sender, EventArgs e)
		{
			InitializeMessageInCurrentLanguage();

			// データ更新
			foreach (string a in dgInfoIntfc.GetAllStationNames())
			{
				// Cells follow column order: unchecked box, station name, morning time, evening
				// time.
				dataGridView1.Rows.Add(false, a, "8:30", "16:00");
			}
		}

		private void AnalyzeButton_Click(object sender, EventArgs e)
		{
			List<string> highschoolstnnames = new List<string>();
			List<DateTime> highschoolmorningtimes = new List<DateTime>();
			List<DateTime> highschooleveningtimes = new List<DateTime>();

			// Commits the cell being edited so that a just-typed time or tick is read below.
			dataGridView1.EndEdit();
			foreach (DataGridViewRow row in dataGridView1.Rows)
			{
				DateTime morningtime = GetSpecifiedTime(row.Cells[2].Value);
				DateTime eveningtime = GetSpecifiedTime(row.Cells[3].Value);
				// Cells[0] is cast straight to bool because every row is added with false. One bad
				// time on any checked row aborts the whole run; unchecked rows are not checked.
				if ((bool)row.Cells[0].Value && (morningtime.Ticks == 0 || eveningtime.Ticks == 0))
				{
					// 選んだ駅の目標時刻が読めなければ、分析せずにそう伝える
					MultiLanguageInterface m = new MultiLanguageInterface();
					MessageBox.Show(m.Get_WrongTimeSettingFound(m_Culture), m.Get_Error(m_Culture), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// Index i in each of the three lists refers to the same station, in grid order.
				if ((bool)row.Cells[0].Value)
				{
					highschoolstnnames.Add(row.Cells[1].Value.ToString());
					highschoolmorningtimes.Add(morningtime);
					highschooleveningtimes.Add(eveningtime);
				}
			}
			// With no station checked, the handler returns silently, without analysis or message.
			if (highschoolstnnames.Count == 0)
			{
				return;
			}

			// The wait cursor covers the blocking analysis and is reset to Default after the
			// result dialog closes.
			Cursor.Current = Cursors.WaitCursor;

			if (btotal)
			{
				// TotalAnalysis gets false, 0 and four zero DateTimes ahead of the three station
				// lists.
				totalanalysis.StartAnalysis(false, 0, new DateTime(0), new DateTime(0), new DateTime(0), new DateTime(0),
					highschoolstnnames, highschoolmorningtimes, highschooleveningtimes);

				FormTotalAnalysisResult form = new FormTotalAnalysisResult(totalanalysis, dgInfoIntfc);
				form.ShowDialog();
			}
			else
			{
				RuralRushAnalysis analysis = new RuralRushAnalysis(dgInfoIntfc);
				analysis.StartAnalysis(highschoolstnnames, highschoolmorningtimes, highschooleveningtimes);

				ShowResult(analysis);
			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// 分析結果（駅・方面ごとに、目標時刻に合う列車）を表示する
		/// </summary>
		private void ShowResult(RuralRushAnalysis analysis)
		{
			MultiLanguageInterface m = new MultiLanguageInterface();
			string strTrainCount = m.Get_TrainCountOnRuralRushAnalysisResultDialog(m_Culture);

			DataGridView resultGridView = new DataGridView();
			resultGridView.Dock = DockStyle.Fill;
			resultGridView.AllowUserToAddRows = false;
			resultGridView.ReadOnly = true;
			resultGridView.RowHeadersVisible = false;
			resultGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			resultGridView.Columns.Add("Station", m.Get_HighSchoolStation(m_Culture));
			resultGridView.Columns.Add("Direction", m.Get_Down(m_Culture) + "/" + m.Get_Up(m_Culture));
			resultGridView.Columns.Add("Morning", m.Get_ResultInMorning(m_Culture));
			resultGridView.Columns.Add("Evening", m.Get_ResultInEvening(m_Culture));

			foreach (string strStnName in analysis.GetHighSchoolStationNames())
			{
				// Each station yields two rows, down first, then up.
				foreach (bool bisdown in new bool[] { true, false })
				{
					// Example: a 7:45 target with two down trains gives "7:45 : 2", then the count
					// label, then " ID(h:mm)" for each train.
					string strMorning = analysis.GetTargetMorningTime(strStnName).ToString("H:mm") + " : "
						+ analysis.GetMorningResultCount(bisdown, strStnName).ToString() + strTrainCount;
					for (int i = 0; i < analysis.GetMorningResultCount(bisdown, strStnName); i++)
					{
						strMorning += " " + analysis.GetMorningResultTrainID(bisdown, strStnName, i)
							+ "(" + analysis.GetMorningResultTime(bisdown, strStnName, i).ToString("H:mm") + ")";
					}
					string strEvening = analysis.GetTargetEveningTime(strStnName).ToString("H:mm") + " : "
						+ analysis.GetEveningResultCount(bisdown, strStnName).ToString() + strTrainCount;
					for (int i = 0; i < analysis.GetEveningResultCount(bisdown, strStnName); i++)
					{
						strEvening += " " + analysis.GetEveningResultTrainID(bisdown, strStnName, i)
							+ "(" + analysis.GetEveningResultTime(bisdown, strStnName, i).ToString("H:mm") + ")";
					}
					resultGridView.Rows.Add(strStnName, bisdown ? m.Get_Down(m_Culture) : m.Get_Up(m_Culture), strMorning, strEvening);
				}
			}

			// A plain Form hosts the filled grid; ShowDialog blocks until the user closes it.
			Form form = new Form();
			form.Text = m.Get_RuralRushAnalysisResultDialogTitle(m_Culture);
			form.ClientSize = new Size(640, 300);
			form.StartPosition = FormStartPosition.CenterParent;
			form.Controls.Add(resultGridView);
			form.ShowDialog();
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#region Component Designer generated code
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.DataGridViewCheckBoxColumn HighSchoolColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn StationColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn MorningColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn EveningColumn;
		private System.Windows.Forms.Button AnalyzeButton;
		private System.Windows.Forms.Button CloseButton;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.HighSchoolColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.StationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.MorningColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.EveningColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AnalyzeButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.HighSchoolColumn,
			this.StationColumn,
			this.MorningColumn,
			this.EveningColumn});
			this.dataGridView1.Location = new System.Drawing.Point(12, 12);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.Size = new System.Drawing.Size(400, 260);
			this.dataGridView1.TabIndex = 0;
			// 
			// HighSchoolColumn
			// 
			this.HighSchoolColumn.HeaderText = "高校あり？";
			this.HighSchoolColumn.Name = "HighSchoolColumn";
			this.HighSchoolColumn.Width = 80;
			// 
			// StationColumn
			// 
			this.StationColumn.HeaderText = "高校のある駅";
			this.StationColumn.Name = "StationColumn";
			this.StationColumn.ReadOnly = true;
			this.StationColumn.Width = 140;
			// 
			// MorningColumn
			// 
			this.MorningColumn.HeaderText = "朝";
			this.MorningColumn.Name = "MorningColumn";
			this.MorningColumn.Width = 80;
			// 
			// EveningColumn
			// 
			this.EveningColumn.HeaderText = "夕方";
			this.EveningColumn.Name = "EveningColumn";
			this.EveningColumn.Width = 80;
			// 
			// AnalyzeButton
			// 
			this.AnalyzeButton.Location = new System.Drawing.Point(256, 282);
			this.AnalyzeButton.Name = "AnalyzeButton";
			this.AnalyzeButton.Size = new System.Drawing.Size(75, 23);
			this.AnalyzeButton.TabIndex = 1;
			this.AnalyzeButton.Text = "分析";
			this.AnalyzeButton.UseVisualStyleBackColor = true;
			this.AnalyzeButton.Click += new System.EventHandler(this.AnalyzeButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.Location = new System.Drawing.Point(337, 282);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(75, 23);
			this.CloseButton.TabIndex = 2;
			this.CloseButton.Text = "閉じる";
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// FormRuralRushAnalysis
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(424, 317);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.AnalyzeButton);
			this.Controls.Add(this.CloseButton);
			this.Name = "FormRuralRushAnalysis";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "混雑時間分析設定(地方路線)";
			this.Load += new System.EventHandler(this.FormRuralRushAnalysis_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
